/*
 * Lets a fireball remove its own game object when Kill is called.
 */
using UnityEngine;

public class FireBallScript : MonoBehaviour
{
    void Kill()
    {
        Destroy(gameObject);
    }
}
