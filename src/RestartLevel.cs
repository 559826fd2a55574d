/*
 * Restarts the level through the game master when the player falls below y = -10, or when this
 * object's trigger meets an object tagged BOSS.
 */
using UnityEngine;

public class RestartLevel : MonoBehaviour
{
    public Transform Player;
    public Collider2D PlayerCollider1;
    public Collider2D PlayerCollider2;
    public GameMaster Master;
    private void FixedUpdate()
    {
        //DeathCheck
        if (Player.position.y < -10f)
        {
            Master.Restart();
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "BOSS")
        {
            Master.Restart();
        }
    }
}
