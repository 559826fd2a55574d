/*
 * Restarts the level whenever the spike collider touches either player collider. Touching both
 * calls Restart twice in one step.
 */
using UnityEngine;

public class Spikes : MonoBehaviour
{
    public GameMaster master;
    public Collider2D Spike;
    public Collider2D Player;
    public Collider2D Player2;
    void FixedUpdate()
    {
        if (Spike.IsTouching(Player))
        {
            master.Restart();
        }
        if (Spike.IsTouching(Player2))
        {
            master.Restart();
        }
    }
}
