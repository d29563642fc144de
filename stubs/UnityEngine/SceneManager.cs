// Stand-in of the Unity engine (not Unity's code): scenes. A scene is whatever the builder that the
// player registered for its name makes; an unknown name (a battle stage: art that is missing) loads
// as one blank placeholder root object of that name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string sceneName;
        internal bool loaded;

        public string name { get { return sceneName; } }
        public bool isLoaded { get { return loaded; } }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> loaded = new List<string>();
        static readonly List<KeyValuePair<string, LoadSceneMode>> pending = new List<KeyValuePair<string, LoadSceneMode>>();
        static readonly Dictionary<string, AsyncOperation> operations = new Dictionary<string, AsyncOperation>();
        internal static string activeScene;
        internal static string loadingScene;

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The player's part: what a scene of that name holds.
        public static void Register(string name, Action build) { builders[name] = build; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pending.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            operations[sceneName] = op;
            LoadScene(sceneName, mode);
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            PlayerLoop.ClearScene(sceneName);
            loaded.Remove(sceneName);
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }

        public static Scene GetActiveScene() { return GetSceneByName(activeScene); }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { sceneName = name, loaded = loaded.Contains(name) };
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!loaded.Contains(scene.name)) return false;
            activeScene = scene.name;
            return true;
        }

        internal static void RunPendingLoads()
        {
            while (pending.Count > 0)
            {
                KeyValuePair<string, LoadSceneMode> load = pending[0];
                pending.RemoveAt(0);
                AsyncOperation op;
                if (operations.TryGetValue(load.Key, out op) && !op.allowSceneActivation)
                {
                    op.progress = 0.9f;
                    pending.Insert(0, load);
                    return;
                }
                if (load.Value == LoadSceneMode.Single)
                {
                    PlayerLoop.ClearScene(null);
                    loaded.Clear();
                    activeScene = load.Key;
                }
                loaded.Add(load.Key);
                Action build;
                loadingScene = load.Key;
                try
                {
                    if (builders.TryGetValue(load.Key, out build)) build();
                    else GameObject.Placeholder(load.Key, false);
                }
                finally { loadingScene = null; }
                if (op != null) { operations.Remove(load.Key); op.Finish(); }
                if (sceneLoaded != null) sceneLoaded(GetSceneByName(load.Key), load.Value);
            }
        }

        internal static void Reset()
        {
            pending.Clear();
            loaded.Clear();
            operations.Clear();
            activeScene = null;
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool allowSceneActivation = true;

        public bool isDone { get { return done; } }
        public float progress { get; internal set; }

        internal void Finish()
        {
            progress = 1f;
            done = true;
        }
    }
}
