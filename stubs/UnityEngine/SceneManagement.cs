// Stand-in for Unity's engine API: SceneManager. There are no scene files: the host builds each scene on sceneLoaded.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static Scene activeScene;
        static string pendingScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        internal static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            foreach (GameObject gameObject in GameObject.all.Where(g => !g.keptOnLoad && g.transform.parent == null).ToList())
            {
                gameObject.Remove();
            }
            activeScene = new Scene { name = pendingScene };
            pendingScene = null;
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            activeScene = new Scene();
            pendingScene = null;
        }
    }
}
