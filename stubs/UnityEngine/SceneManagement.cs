// Stand-in for Unity's scene management (UnityEngine.SceneManagement): a load destroys the current
// scene's objects at the start of the next frame, makes the new scene active and raises
// sceneLoaded, where the host builds that scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        internal static void Loaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
    }
}
