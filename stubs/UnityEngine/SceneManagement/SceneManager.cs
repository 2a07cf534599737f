// Stand-in for the engine's UnityEngine.SceneManagement.SceneManager: loads a scene at the end of
// the frame, as Application.LoadLevel does (see EngineLoop).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
