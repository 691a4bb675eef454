// Stand-in for Unity's scene loading (UnityEngine.SceneManagement); the loads happen at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName, false);

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(Engine.BuildOrder[sceneBuildIndex], false);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.LoadScene(sceneName, mode == LoadSceneMode.Additive);
    }
}
