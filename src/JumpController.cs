/*
 * While the animator's State is 2, sets JumpState from the player's vertical velocity: 1 while
 * rising and 3 while falling. It also resets both parameters when a jump ends.
 */
using UnityEngine;

public class JumpController : MonoBehaviour
{
    public Rigidbody2D Player;
    public Collider2D Feet;
    public Collider2D Ground;
    public Animator Ani;
    // Update is called once per frame
    private void Update()
    {
        if (Ani.GetInteger("State") == 2)
        {
            if (Player.velocity.y > 0)
            {               
                Ani.SetInteger("JumpState", 1);
            }
            else if (Player.velocity.y < 0)
            {
                Ani.SetInteger("JumpState", 3);
            }
            // This check runs after the ones above and overrides them. A speed within 0.1 of zero
            // gives 4 on the ground or 2 in the air, so 0.05 first sets 1, then 4 or 2.
            if (Player.velocity.y < 0.1 && Player.velocity.y > -0.1)
            {
                if (Feet.IsTouching(Ground))
                {
                    Ani.SetInteger("JumpState", 4);
                }
                else
                {
                    Ani.SetInteger("JumpState", 2);
                }
            }
        }
    }
    public void EndJump()
    {
        // Returns State to 0 and JumpState to 1, the rising value, ready for the next jump.
        Ani.SetInteger("State", 0);
        Ani.SetInteger("JumpState", 1);
    }
}
