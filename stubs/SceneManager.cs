// Stand-in for the Unity engine (not the real engine): scenes. A scene is built by the builder the
// host registered under its name; an unregistered name gives an empty scene.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        // Inside a frame the load happens once the frame ends.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        internal static void RaiseSceneLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);

        internal static void Reset()
        {
            active = new Scene("");
            sceneLoaded = null;
        }
    }
}
