// Stand-in for the Unity engine's scene loading and video player, not the engine: there are no
// scene files, so loading a scene empties the current one and the host builds the new one.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }
        public static void LoadScene(int sceneBuildIndex)
        {
            Object.SceneObjects.Clear();
            active = new Scene { buildIndex = sceneBuildIndex };
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
