// Stand-in for the Unity engine's scene manager: a load ends the old scene (every live object is
// destroyed) and tells the host, which builds the new scene's objects. Not Unity itself; only
// the members the game, the example and the tests use.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;

        /// <summary>Raised after each load, so that the host builds the scene's objects.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("Loading scene " + sceneName);
            foreach (GameObject o in GameObject.live.ToArray())
                Object.Destroy(o);
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }
    }
}
