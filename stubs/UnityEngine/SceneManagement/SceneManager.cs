// Stand-in for UnityEngine.SceneManagement: loading a scene runs what the host registered for its name.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name { get { return sceneName; } }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { Player.LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Player.sceneOperations.Add(op);
            Player.LoadScene(sceneName);
            return op;
        }
        public static Scene GetActiveScene() { return new Scene(Player.currentScene); }
        internal static void RaiseLoaded(string name)
        {
            if (sceneLoaded != null) sceneLoaded(new Scene(name), LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
