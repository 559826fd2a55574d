/*
 * Every frame, moves the camera to the player's x and y while keeping it at z = -10.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform Player;
    public Transform Camera;
    private float SetX;
    private void Update()
    {
        Camera.SetPositionAndRotation(new Vector3(Player.position.x, Player.position.y, -10f), new Quaternion(0f, 0f, 0f, 0f));
    }
}
