// Stand-in of Unity's scene loading and application: scenes are not written, only named.
// Loading a scene takes every object out of the current one.
using System;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        static Scene activeScene;

        public static void LoadScene(string sceneName) {
            // Clears at once; Unity loads next frame.
            Engine.Clear();
            activeScene.name = sceneName;
            Console.WriteLine("Load scene: " + sceneName);
        }

        public static Scene GetActiveScene() {
            return activeScene;
        }
    }
}

namespace UnityEngine {
    public static class Application {
        public static bool isPlaying { get; private set; } = true;

        public static void Quit() {
            isPlaying = false;
        }
    }
}
