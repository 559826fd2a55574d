/*
 * Runs a three-stage boss fight driven by elapsed time and by the boss animator. FixedUpdate
 * counts seconds in the current stage and swaps the theme music when TimeStage1 and then
 * TimeStage2 run out. AttackStageAttack picks a random attack for the current stage, shifting any
 * pick equal to the last one. Each attack method only sets animator parameters, and the matching
 * sound is played next to it. All sound goes through the SoundScript on the same object.
 */
using UnityEngine;

public class BossScript : MonoBehaviour
{
    /// <summary>
    /// Stages 1 and 2 are attack phases. Stage 3 is entered once TimeStage2 has run out and is
    /// never left.
    /// </summary>
    int BossStage = 1;
    public float TimeStage1;
    public float TimeStage2;
    /// <summary>
    /// Seconds spent in the current stage. It is reset only when stage 1 ends, so TimeStage2 counts
    /// from the start of stage 2.
    /// </summary>
    private float TimeScinceLastStage;
    public Animator BossAnimator;
    public GameMaster gameMaster;
    private int AttackToSelect;
    private int LastAttack;
    public GameObject Player;
    private GameObject NewFire;
    /// <summary>
    /// Object cloned by both spawn methods. SpawnFireballLine places its clones at Idle's position
    /// plus offset.
    /// </summary>
    public GameObject FireBall;
    public Vector3 offset;
    public GameObject Idle;
    private void Start()
    {
        // Start runs after Awake, so SoundScript has already created the audio sources these names
        // are looked up in.
        GetComponent<SoundScript>().PlaySound("BossTheme1");
        GetComponent<SoundScript>().PlaySound("Attack11");
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this sums simulated seconds.
        TimeScinceLastStage = TimeScinceLastStage + Time.deltaTime;
        if(BossStage == 1)
        {
            if(TimeScinceLastStage > TimeStage1)
            {
                TimeScinceLastStage = 0;
                BossStage = 2;
                GetComponent<SoundScript>().StopSound("BossTheme1");
                GetComponent<SoundScript>().PlaySound("BossTheme2");
            }
        }
        else if (BossStage == 2)
        {
            if(TimeScinceLastStage > TimeStage2)
            {
                // With TimeStage1 at 60 and TimeStage2 at 40, stage 3 begins about 100 seconds
                // into the fight.
                BossStage = 3;
                GetComponent<SoundScript>().StopSound("BossTheme2");
                GetComponent<SoundScript>().PlaySound("BossDeath");
            }
        }
    }

    void AttackStageAttack()
    {
        if(BossStage == 1)
        {
            // Integer Random.Range excludes its maximum, so this picks 0, 1 or 2. Index 3 is
            // reached only through the shift below.
            AttackToSelect = Random.Range(0, 3);
            if (AttackToSelect == LastAttack)
            {
                // A repeated pick moves on by 1 or 2, and 4 wraps to 0. For example, last 2 and
                // roll 2 with a shift of 2 gives 4, which becomes 0.
                AttackToSelect = LastAttack + Random.Range(1, 3);
                if(AttackToSelect > 3)
                {
                    AttackToSelect = AttackToSelect - 4;
                }
            }
            LastAttack = AttackToSelect;
            if (AttackToSelect == 0)
            {
                Attack11();
                GetComponent<SoundScript>().PlaySound("Attack11");
            }
                
            else if (AttackToSelect == 1)
            {
                Attack12();
                GetComponent<SoundScript>().PlaySound("Attack12");
            }                
            else if (AttackToSelect == 2)
            {
                Attack13();
                GetComponent<SoundScript>().PlaySound("Attack13");
            }
               
            else if (AttackToSelect == 3)
            {
                Attack14();
                GetComponent<SoundScript>().PlaySound("Attack14");
            }              
        }
        if (BossStage == 2)
        {
            // This picks 0 or 1. Random.Range(1, 2) always returns 1, so a repeat moves 0 to 1 and
            // 1 to 2.
            AttackToSelect = Random.Range(0, 2);
            if (AttackToSelect == LastAttack)
            {
                AttackToSelect += Random.Range(1, 2);
            }
            if (AttackToSelect == 0)
            {
                Attack21();
                GetComponent<SoundScript>().PlaySound("Attack21");
            };
            if (AttackToSelect == 1)
            {
                Attack22();
                GetComponent<SoundScript>().PlaySound("Attack22");
            };
            // Index 2 reuses Attack22, which then passes 1 instead of 0 to the Attack22 parameter,
            // but the Attack23 sound is played.
            if (AttackToSelect == 2)
            {
                Attack22();
                GetComponent<SoundScript>().PlaySound("Attack23");
            }
        }
        if (BossStage == 3)
        {
            // No attack is picked in stage 3. Each call only sets Direction and plays End.
            BossAnimator.SetInteger("Direction", 1337);
            GetComponent<SoundScript>().PlaySound("End");
        }
    }
    void BossHasBeenKilled()
    {
        // Ending the fight goes through GameMaster.NextLevel, the same call the banana pickup
        // makes.
        gameMaster.NextLevel();
    }

    #region Attacks
    /// <summary>
    /// Each stage 1 attack sets a distinct Direction from 1 to 4. None of them change LastAttack.
    /// </summary>
    void Attack11()
    {
        BossAnimator.SetInteger("Direction", 1);
    }
    void Attack12()
    {
        BossAnimator.SetInteger("Direction", 2);
    }
    void Attack13()
    {
        BossAnimator.SetInteger("Direction", 3);
    }
    void Attack14()
    {
        BossAnimator.SetInteger("Direction", 4);
    }
    #endregion
    #region SecondPhaseAttacks
    void Attack21()
    {
        BossAnimator.SetInteger("Direction", 5);
        // Stage 2 records the last attack inside the attack methods, because AttackStageAttack
        // stores LastAttack only for stage 1.
        LastAttack = 0;
    }
    void SpawnFireball()
    {
        NewFire = Instantiate(FireBall);
        NewFire.SetActive(true);
        // Places the clone at a random point with x between -3 and 7 and y between -0.5 and 4.5,
        // on the z = 0 plane.
        NewFire.GetComponent<Transform>().SetPositionAndRotation(new Vector3(Random.Range(-3f, 7f), Random.Range(-0.5f, 4.5f), 0), new Quaternion(0f, 0f, 0f, 0f));
    }
    void Attack22()
    {
        BossAnimator.SetInteger("Direction", 6);
        // Selection index 1 gives 0 and index 2 gives 1, which tells the two variants apart.
        BossAnimator.SetInteger("Attack22", AttackToSelect -1);
        LastAttack = 1;
    }
    void SpawnFireballLine()
    {
        NewFire = Instantiate(FireBall);
        NewFire.SetActive(true);
        // The spawn point is read from Idle at the time of the call, so it follows wherever Idle
        // currently is.
        NewFire.GetComponent<Transform>().SetPositionAndRotation(Idle.GetComponent<Transform>().position + offset, new Quaternion(0f, 0f, 0f, 0f));
    }
    void ResetDirection()
    {
        // Clears Direction to 0, a value no attack method sets.
        BossAnimator.SetInteger("Direction", 0);
    }
    #endregion
}
