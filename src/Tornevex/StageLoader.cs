/*
 * Loads stages as additive scenes one at a time and queues requests that arrive while a load runs.
 * LoadStage either finishes at once (the same stage as last time with no monsters) or starts the
 * LoadAsync coroutine. That coroutine unloads the previous stage, hands each monster name to a
 * callback, then loads the scene with activation held back. Unity's sceneLoaded event reaches
 * OnLevelFinishedLoading, which calls LoadComplete; that runs the request's callback, moves the
 * request into preLoader and starts the next queued one. Status 0 and 1 go to the PVE or the other
 * listener, according to each request's isPVE flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tornevex
{
    public class StageLoader : MonoBehaviour
    {
        public float LoadPercent
        {
            get
            {
                return _loadPercent;
            }
        }

        /// <summary>
        /// GetInstance depends on this assignment happening when AddComponent creates the
        /// component.
        /// </summary>
        public StageLoader()
		{
            loaders = new Queue<LoaderData>();
            StageLoader._instance = this;
		}

		public bool IsLoading()
        {
            return loadingLoader != null;
        }
        /// <summary>
        /// While loading, this is true only for a PVE load. While idle, it is false only when the
        /// last finished stage was not PVE, and true if nothing has loaded yet.
        /// </summary>
        public bool CanLoadPVE
        {
            get
            {
                if (loadingLoader != null)
                {
                    if (loadingLoader.isPVE)
                    {
                        return true;
                    }
                    return false;
                }
                else if (preLoader != null && !preLoader.isPVE)
                {
                    return false;
                }

                return true;
            }
        }
        public Action<int> Action_PVELoading
        {
            set
            {
                _pve_loading_action = value;
            }
        }

        public Action<int> Action_OtherLoading
        {
            set
            {
                _other_loading_action = value;
            }
        }

        public static StageLoader GetInstance()
        {
            if (StageLoader._instance == null)
            {
                // The new component registers itself through its constructor, so _instance is set
                // by the time this returns.
                Camera.main.gameObject.AddComponent<StageLoader>();
            }
            return StageLoader._instance;
        }

        public class LoaderData
        {
            public string name;
            public string[] monsters;
            public System.Action<string> monsterLoaded_callback;
            public bool isPVE;
            public System.Action complete_callback;
        }

        /// <summary>
        /// 加载场景
        /// </summary>
        public void LoadStage(string name, System.Action complete_callback, bool isPVE, string[] monsterNames = null, System.Action<string> monsterLoaded_callback = null)
        {
            LoaderData loader = new LoaderData();
            loader.isPVE = isPVE;
            loader.name = name;
            loader.monsterLoaded_callback = monsterLoaded_callback;
            loader.monsters = monsterNames;
            loader.complete_callback = complete_callback;
            // A busy loader queues the request and reports status 0 now. LoadComplete later starts
            // that request directly, without the same-stage shortcut below.
            if (loadingLoader != null)
            {
                loaders.Enqueue(loader);
                LoadingStatus(0, loader.isPVE);
            }
            else
            {
                loadingLoader = loader;
                // Requesting the stage that is already loaded, with no monsters, completes at
                // once: no coroutine runs and status 0 is never reported.
                if (preLoader != null && string.Equals(loadingLoader.name, preLoader.name))
                {
                    if (loadingLoader.monsters == null || loadingLoader.monsters.Length == 0)
                    {
                        LoadComplete();
                        return;
                    }
                }
                LoadingStatus(0, loader.isPVE);
                StartCoroutine(LoadAsync());
            }
        }

        private void Start()
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
        }

        private void LoadingStatus(int status, bool isPVE)
        {
            if (isPVE)
            {
                if (_pve_loading_action != null)
                {
                    _pve_loading_action(status);
                }
            }
            else
            {
                if (_other_loading_action != null)
                {
                    _other_loading_action(status);
                }
            }
            // Status 1 ends a load: the current request becomes preLoader and IsLoading turns
            // false.
            if (status == 1)
            {
                preLoader = loadingLoader;
                loadingLoader = null;
            }
        }

        IEnumerator LoadAsync()
        {
            _loadPercent = 0;
            bool needUnLoad = false;
            float complete = 0, delta = 0.05f;
            // needUnLoad is true when the requested stage is the one already loaded; in that case
            // the unload phase is skipped.
            if (preLoader != null && string.Equals(loadingLoader.name, preLoader.name))
            {
                needUnLoad = true;
            }

            // Progress runs in phases capped at 0.3, 0.6 and 0.9. Within each phase it rises 0.05
            // per frame, then snaps to the cap when the phase ends. For example, an unload lasting
            // three frames reads 0.05, 0.10 and 0.15, then 0.20 after it finishes, then 0.3.
            complete = 0.3f;
            if (!needUnLoad && preLoader != null)
            {
                AsyncOperation op = UnloadSceneAsync(preLoader.name);
                // The null check keeps the loop from failing when no unload operation is returned.
                while (op != null && !op.isDone)
                {
                    _loadPercent = Mathf.Min(_loadPercent + delta, complete);
                    yield return new WaitForEndOfFrame();
                }
                _loadPercent = Mathf.Min(_loadPercent + delta, complete);
                GameUtils.UnloadUnusedAssets();
                yield return new WaitForEndOfFrame();
            }
            _loadPercent = complete;

            complete = 0.6f;
            if (loadingLoader.monsters != null)
            {
                for (int i = 0; i < loadingLoader.monsters.Length; i++)
                {
                    _loadPercent = Mathf.Min(_loadPercent + delta, complete);
                    // Monsters are handed over one per frame. The callback is called without a
                    // null check, so a non-null monster list needs a callback.
                    loadingLoader.monsterLoaded_callback(loadingLoader.monsters[i]);
                    yield return new WaitForEndOfFrame();
                }
            }
            _loadPercent = complete;

            complete = 0.9f;
            loadOperation = Singleton<AssetManager>.Instance.LoadSceneAsync(loadingLoader.name, LoadSceneMode.Additive);
            // With activation held back, Unity stops the progress at 0.9, which is why the loop
            // waits for exactly that value.
            loadOperation.allowSceneActivation = false;
            while (loadOperation.progress < 0.9f)
            {
                _loadPercent = Mathf.Min(_loadPercent + delta, complete);
                yield return new WaitForEndOfFrame();
            }
            _loadPercent = complete;
            yield return new WaitForEndOfFrame();

            // After 0.9 the bar shows 0.95 for several frames before the scene is allowed to
            // activate.
            _loadPercent = Mathf.Min(_loadPercent + delta, 1);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            // Activation makes Unity raise sceneLoaded, which completes the request in
            // OnLevelFinishedLoading.
            loadOperation.allowSceneActivation = true;

            yield return new WaitForEndOfFrame();


        }

        void LoadComplete()
        {
            // The callback runs while loadingLoader is still set, so IsLoading is true inside it.
            if (loadingLoader.complete_callback != null)
            {
                loadingLoader.complete_callback();
            }
            LoadingStatus(1, loadingLoader.isPVE);
            if (loaders.Count > 0)
            {
                loadingLoader = loaders.Dequeue();
                StartCoroutine(LoadAsync());
            }
        }

        void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
        {
            if (loadingLoader != null && scene.name == loadingLoader.name)
            {
                // Only the current request's scene is handled here. It becomes the active scene
                // briefly, then SceneMain takes the active slot back whenever SceneMain is loaded.
                UnityEngine.SceneManagement.SceneManager.SetActiveScene(scene);
                Scene mainScene = UnityEngine.SceneManagement.SceneManager.GetSceneByName("SceneMain");
                if (mainScene.isLoaded)
                {
                    UnityEngine.SceneManagement.SceneManager.SetActiveScene(mainScene);
                }
                LoadComplete();              
            }
        }

        AsyncOperation UnloadSceneAsync(string name)
        {
            return UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(name);
        }

        void OnDestroy()
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
            if (preLoader != null)
            {
                UnloadSceneAsync(preLoader.name);
            }
        }

        Queue<LoaderData> loaders;
        AsyncOperation loadOperation;
        LoaderData preLoader;
        LoaderData loadingLoader;
        Action<int> _pve_loading_action;
        Action<int> _other_loading_action;
        float _loadPercent;
        static StageLoader _instance;
    }
}
