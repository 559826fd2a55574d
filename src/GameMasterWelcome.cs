/*
 * Loads the scene that follows the current one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMasterWelcome : MonoBehaviour
{
    private void Next()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
