/*
 * Reads horizontal input and the jump button each physics step. It sets horizontal speed with
 * impulses, turns the player to face the movement, and performs ground and air jumps. Jumps are
 * limited by a cooldown and by a count of air jumps that is refilled on ground contact. Movement
 * sets the animator's State to 0 or 1, and a jump sets it to 2 or 3.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float Speed;
    public float JumpForce;
    public float TimeBtwJumps;
    public int Airjumps;
    public Rigidbody2D Rb;
    public Transform Tr;
    public Collider2D PlayerCollider;
    public Collider2D GroundCollider;
    public Animator PlayerAnimator;
    private float SpeedToAdd;
    private bool MovingRight = true;
    private bool FacingRight = true;
    private int JumpsLeft;
    private float TimeSinceLastJump;
    private bool TouchingGround;

    void FixedUpdate()
    {
        //Linkes oder rechts bewegen
        if(Input.GetAxis("Horizontal") < -0.1)
        {
            // Input within 0.1 of zero counts as none, so slight stick drift stops the player.
            Move(0);
        }
        else if (Input.GetAxis("Horizontal") > 0.1)
        {
            Move(1);
        }
        else
        {
            Move(2);
        }
        if (Input.GetButton("Jump"))
        {
            Jump();
        }
        // The cooldown grows after Jump runs, so a jump that reset it to 0 is counted from the
        // next step.
        TimeSinceLastJump = TimeSinceLastJump + Time.deltaTime;
    }
    void Move(float LeftRightStop)
    {
        if(LeftRightStop == 0)
        {
            // The impulse is the gap to the target speed. With Speed 5 and x velocity 2 it is -7,
            // which for a mass of 1 leaves the velocity at -5.
            SpeedToAdd = (-Speed) - Rb.velocity.x;
            MovingRight = false;
            PlayerAnimator.SetInteger("State", 1);
        } 
        else if(LeftRightStop == 1)
        {
            SpeedToAdd = Speed - Rb.velocity.x;
            MovingRight = true;
            PlayerAnimator.SetInteger("State", 1);
        }
        else if(LeftRightStop == 2)
        {
            // Stopping leaves MovingRight unchanged, so the player keeps facing the last direction
            // moved.
            SpeedToAdd = 0 - Rb.velocity.x;
            PlayerAnimator.SetInteger("State", 0);
        }
        if (FacingRight == true && MovingRight == false)
        {
            // A 180 degree turn about y mirrors the player. FacingRight tracks the turn so it
            // happens only once per change of direction.
            Tr.Rotate(new Vector3(0f, 180f, 0f));
            FacingRight = false;
        }
        else if (FacingRight == false && MovingRight == true)
        {
            Tr.Rotate(new Vector3(0f, 180f, 0f));
            FacingRight = true;
        }
        Rb.AddForce(new Vector2(SpeedToAdd, 0), ForceMode2D.Impulse);
    }
    void Jump()
    {
        if (TimeSinceLastJump >= TimeBtwJumps)
        {
            // Ground contact is checked only after the cooldown has passed, and it is the only
            // thing that refills the air jumps.
            if (PlayerCollider.IsTouching(GroundCollider))
            {
                TouchingGround = true;
                JumpsLeft = Airjumps;
            }
            else
            {
                TouchingGround = false;
            }
            if (TouchingGround == true)
            {
                Rb.AddForce(new Vector2(0, JumpForce), ForceMode2D.Impulse);
                TimeSinceLastJump = 0;
                PlayerAnimator.SetInteger("State", 2);
                GetComponent<SoundScript>().PlaySound("Jump");
            }
            else if (JumpsLeft > 0)
            {
                if (Rb.velocity.y < 0)
                {
                    // Falling speed is cancelled first. A y velocity of -3 with JumpForce 8 gives
                    // an impulse of 11, which for a mass of 1 leaves y velocity at 8.
                    Rb.AddForce(new Vector2(0, JumpForce - Rb.velocity.y), ForceMode2D.Impulse);
                }
                else
                {
                    Rb.AddForce(new Vector2(0, JumpForce), ForceMode2D.Impulse);
                }           
                JumpsLeft = JumpsLeft - 1;
                TimeSinceLastJump = 0;
                PlayerAnimator.SetInteger("State", 3);
                GetComponent<SoundScript>().PlaySound("Jump");
            }
        }
      
    }
    public void JumpPad(float Force)
    {
       // Called by JumpPad. The force adds to the current velocity and leaves the jump cooldown
       // and air jump count untouched.
       GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Force), ForceMode2D.Impulse);
    }
}
