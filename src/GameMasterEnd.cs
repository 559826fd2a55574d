/*
 * Either quits the application, or stops the audio source and starts playing the video.
 */
using UnityEngine;
using UnityEngine.Video;

public class GameMasterEnd : MonoBehaviour
{
    public VideoPlayer Video;
    public AudioSource Audio;
    private void End()
    {
        Application.Quit();
    }
    private void PlayDetermination()
    {
        Audio.Stop();
        Video.Play();
    }
}
