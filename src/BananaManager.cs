/*
 * Each physics step, moves on to the next level once the banana's collider touches the player's.
 */
using UnityEngine;

public class BananaManager : MonoBehaviour
{
    public GameMaster Master;
    public Collider2D Banana;
    public Collider2D Player;
    void FixedUpdate()
    {
        if (Banana.IsTouching(Player))
        {
            Master.NextLevel();
        }
    }
}
