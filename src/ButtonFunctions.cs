/*
 * Button handlers: one opens a fixed web link, and the other loads the scene after the current one
 * in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonFunctions : MonoBehaviour
{
    public void SendToYt()
    {
        Application.OpenURL("https://www.youtube.com/channel/UCexamplechannel000000000");
    }
    public void StartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
