// Stand-in for Unity's SceneManager: a load, at the start of the next frame, destroys the current
// scene and builds the named one through the builder that the host registered for it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        private static Scene _active = new Scene { name = "" };
        private static string _pending;

        public static void Register(string sceneName, Action build)
        {
            Builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            return _active;
        }

        public static void LoadScene(string sceneName)
        {
            if (!Builders.ContainsKey(sceneName)) throw new ArgumentException("Scene is not registered: " + sceneName);
            _pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (_pending == null) return;
            var sceneName = _pending;
            _pending = null;
            EngineLoop.DestroyAll();
            _active = new Scene { name = sceneName };
            Builders[sceneName]();
        }

        internal static void Reset()
        {
            _active = new Scene { name = "" };
            _pending = null;
        }
    }
}
