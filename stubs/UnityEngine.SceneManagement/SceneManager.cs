// Stand-in for Unity's SceneManager: a load replaces every object not kept by DontDestroyOnLoad,
// sets the active scene's name and raises sceneLoaded, where the host builds the scene's objects.
// LoadSceneAsync holds its progress at 0.9 while allowSceneActivation is false. Not Unity itself.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        static string pending;
        static readonly List<KeyValuePair<string, AsyncOperation>> loading = new List<KeyValuePair<string, AsyncOperation>>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset()
        {
            active = new Scene { name = "" };
            pending = null;
            loading.Clear();
            sceneLoaded = null;
        }

        public static Scene GetActiveScene() { return active; }

        /// <summary>The load takes place at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loading.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        /// <summary>The scene that loads now: a plain load, else the first async load that may activate.</summary>
        internal static string TakePendingLoad()
        {
            string name = pending;
            pending = null;
            if (name != null || loading.Count == 0) return name;
            var first = loading[0];
            if (first.Value.progress < 0.9f || !first.Value.allowSceneActivation)
            {
                first.Value.progress = 0.9f;
                return null;
            }
            loading.RemoveAt(0);
            first.Value.progress = 1;
            first.Value.isDone = true;
            return first.Key;
        }

        internal static void Activate(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
