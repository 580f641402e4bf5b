// A stand-in for the Unity engine, not Unity itself: scene loading as the scripts call it (EngineHost does the work).
using System;

namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode {
        Single
    }

    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        public static Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) {
            EngineHost.loadScene(sceneName);
        }
    }
}
