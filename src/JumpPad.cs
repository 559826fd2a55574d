/*
 * Launches the player upward when this collider touches the object named Player, at most once per
 * second.
 */
using UnityEngine;

public class JumpPad : MonoBehaviour
{
    public float JumpForce;
    private float TimeScinceLastJump;
    private PlayerMovement Player;
    private void FixedUpdate()
    {
        TimeScinceLastJump = TimeScinceLastJump + Time.deltaTime;
        if(GetComponent<Collider2D>().IsTouching(GameObject.Find("Player").GetComponent<Collider2D>()) && TimeScinceLastJump > 1)
        {
            GameObject.Find("Player").GetComponent<PlayerMovement>().JumpPad(JumpForce);
            // The timer keeps running while the player stands on the pad, so the launch repeats
            // after each second of contact.
            TimeScinceLastJump = 0;
        }
    }
}
