/*
 * Prepares and serves a Unity game's asset bundles. On the first run of a client version it reads
 * a 7z archive from StreamingAssets and decompresses it on a worker thread into a version-specific
 * folder. It then fetches a remote JSON config that decides whether to ask for a full client
 * update, download newer resources, or finish. Completion callbacks from download and
 * decompression go through ThreadEventDispatcher, and the public progress field moves from 0
 * through 1 (first extraction), 2 (download) and 3 (extracting the download) to 4 (ready). Only at
 * stage 4, with the platform manifest loaded, does GetAssetBundle hand out bundles, looking in the
 * update folder before the default folder and loading dependencies first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;

namespace Tornevex
{
    /// <summary>
    /// Pairs a loaded AssetBundle with a count that starts at 1 on the first load;
    /// LoadAssetBundleInternal adds one each time the same name is requested again.
    /// </summary>
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            m_ReferencedCount = 1;
        }

    }

    /// <summary>
    /// Init must run first, because it sets the resource paths that every later lookup uses.
    /// </summary>
    public class AssetManager : Singleton<AssetManager>
    {
        /// <summary>
        /// Chosen by ReloadRemoteConfig, and it supplies the resource URL, the resource version and
        /// the version thresholds used by UpdateResource.
        /// </summary>
        private UpdateConfig remoteConfig;
        private LoadingConfig loadingConfig;
        private UpdateConfigLocation[] locations;
        /// <summary>
        /// Resolved in ReloadRemoteConfig; its prefix selects region-specific config keys, and its
        /// name is saved to the keychain.
        /// </summary>
        private UpdateConfigLocation current_location;
        private System.Threading.Thread decompress_thread;

        /// <summary>
        /// Keyed by bundle name rather than file path, so a bundle loaded from the update folder
        /// and one of the same name in the default folder share one entry.
        /// </summary>
        private Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
        /// <summary>
        /// Written by LoadDependencies only for bundles that have at least one dependency.
        /// GetLoadedAssetBundle reads it to decide whether a cached bundle is fully usable.
        /// </summary>
        private Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();

        private string defaultResourcePath; //包内资源
        private string updateResourcePath; //可下载资源
        private string downloadResourceFile; //本地下载文件名
        /// <summary>
        /// The read-only archive shipped with the build; Init reads it through WWW and extracts it
        /// once per client version.
        /// </summary>
        private string defaultResource7zFile = Application.streamingAssetsPath + "/ab.7z";
        /// <summary>
        /// A downloaded archive is saved here under a file name equal to the remote resourceVer,
        /// and that name matches downloadResourceFile.
        /// </summary>
        private string downloadResourcePath = Application.persistentDataPath + "/download";
        private HttpDownLoad downLoad;
        /// <summary>
        /// A one-element array, so lzma.doDecompress7zip can write its progress into it from the
        /// worker thread.
        /// </summary>
        private int[] decompress_progress = new int[1]; //解压进度
        /// <summary>
        /// Written by the worker thread in Decompress and read only after the completion callback
        /// has been dispatched.
        /// </summary>
        private int decompress_result; //解压结果，1为成功
        /// <summary>
        /// Stage code read by GetProgressPercent and GetAssetBundle; GetAssetBundle returns null
        /// unless it is 4.
        /// </summary>
        public int progress; //当前处理进展
        private AssetBundleManifest m_AssetBundleManifest;
        public UpdateConfigLocation CurrentLocation { get { return current_location; } }
        public UpdateConfigLocation[] Locations { get { return locations; } }
        public UpdateConfig RemoteConfig { get { return remoteConfig; } }
        public LoadingConfig LoadingConfig { get { return loadingConfig; } }
        private string device;

        /// <summary>
        /// Reset by Decompress. GetProgressPercent uses it to estimate decompression progress from
        /// elapsed time.
        /// </summary>
        private float decompress_start_time;

        /// <summary>
        /// Receives the action that retries the failed step; if no handler is set, the update flow
        /// simply waits.
        /// </summary>
        public System.Action<System.Action> networkingErrorHandler;
        /// <summary>
        /// Receives the continue action plus a tip type: 1 for a required full-package update, 2
        /// for a large resource download.
        /// </summary>
        public System.Action<System.Action, int> tipHandler;

        /// <summary>
        /// Set by ReloadRemoteConfig when the shVersion rule substitutes another config; never
        /// reset to false there.
        /// </summary>
        public bool sh = false;
        /// <summary>
        /// Set by ReloadRemoteConfig when the remote configs contain this device; never reset to
        /// false there.
        /// </summary>
        public bool white = false;

        /// <summary>
        /// Entry point. The PlayerPrefs key "res"+version records whether this client version's
        /// bundled archive has been extracted, where 0 means not yet.
        /// </summary>
        public void Init(string device, LoadingConfig cfg)
        {
            progress = 0;
            this.device = device;
            loadingConfig = cfg;
            updateResourcePath = Application.persistentDataPath + "/ab/update";
            // The version is part of the folder name, so version 12 extracts to ".../ab/default12"
            // and never reuses another version's files.
            defaultResourcePath = Application.persistentDataPath + "/ab/default" + loadingConfig.version;

            int res = PlayerPrefs.GetInt("res" + loadingConfig.version, 0);
            if (res == 0)
            {
                WWW www = new WWW(defaultResource7zFile);
                while (!www.isDone)
                { }
                progress = 1;
                // The bytes are passed as FileBuffer, and InitResourceDecompressComplete runs once
                // extraction ends.
                Decompress(defaultResource7zFile, defaultResourcePath + "/", InitResourceDecompressComplete, www.bytes);
                www.Dispose();
            }
            else
            {
                // Already extracted for this version, so go straight to the remote version check.
                UpdateResource();
            }
        }

        /// <summary>
        /// 下载文件总大小
        /// </summary>
        /// <returns></returns>
        public long GetTotalLength()
        {
            if (downLoad != null)
            {
                return downLoad.totalLength;
            }
            return 0;
        }

        /// <summary>
        /// 已经下载文件大小
        /// </summary>
        /// <returns></returns>
        public long GetFinishLength()
        {
            if (downLoad != null)
            {
                return downLoad.finishLength;
            }
            return 0;
        }
        /// 当前进度（0到1）
        public float GetProgressPercent()
        {
            switch (progress)
            {
                case 0: return 0;//没有开始
                case 1: //解压
                    {
                        float v = ((Time.time - decompress_start_time) / 15);
                        if (v > 1)
                        {
                            v = 1;
                            decompress_start_time = Time.time;
                        }
                        // Clamp to 0 in case Time.time is earlier than the recorded start.
                        if (v < 0)
                        {
                            v = 0;
                        }
                        return v;
                    }
                // downLoad is created in DownloadResource together with setting stage 2, so it is
                // present whenever this case is reached.
                case 2: return downLoad.progress; //下载
                case 3: //下载后解压
                    {
                        float v = ((Time.time - decompress_start_time) / 15);
                        if (v > 1)
                        {
                            v = 1;
                            decompress_start_time = Time.time;
                        }
                        if (v < 0)
                        {
                            v = 0;
                        }
                        return v;
                    }
                case 4: return 1f;
                default: return 1f;
            }
        }

        public string GetPlatformName()
        {
            return GetPlatformForAssetBundles(Application.platform);
        }

        /// <summary>
        /// Maps the runtime platform to the name of its manifest bundle; any platform not listed,
        /// including editor players, yields null.
        /// </summary>
        private string GetPlatformForAssetBundles(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.WebGLPlayer:
                    return "WebGL";
                case RuntimePlatform.WindowsPlayer:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                    return "OSX";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The manifest bundle is named after the platform in lower case, for example "android",
        /// and the update folder's copy takes precedence. It loads with
        /// isLoadingAssetBundleManifest true, which skips the manifest-null guard and dependency
        /// loading. If neither file exists the manifest stays null, and GetAssetBundle then returns
        /// null for every request.
        /// </summary>
        private void InitializeManifest()
        {
            string platform = GetPlatformName().ToLower();
            string assetBundlePath = updateResourcePath + "/" + platform;
            LoadedAssetBundle bundle = null;
            if (File.Exists(assetBundlePath))
            {
                LoadAssetBundle(assetBundlePath, platform, out bundle, true);
            }
            else
            {
                assetBundlePath = defaultResourcePath + "/" + platform;
                if (File.Exists(assetBundlePath))
                {
                    LoadAssetBundle(assetBundlePath, platform, out bundle, true);
                }
            }

            if (bundle != null)
            {
                m_AssetBundleManifest = bundle.m_AssetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            }
        }

        /// <summary>
        /// A downloaded share image overrides the one shipped in StreamingAssets.
        /// </summary>
        public string GetShareImagePath()
        {
            string path = updateResourcePath + "/share.png";
            if (File.Exists(path))
            {
                return path;
            }
            return Application.streamingAssetsPath + "/share.png";
        }

        /// <summary>
        /// Logs the message and hands the retry callback to the UI; the callback is only run if the
        /// handler invokes it.
        /// </summary>
        private void NetworkingError(System.Action callback, string msg = null)
        {
            Debuger.Log("Error:" + msg);
            if (networkingErrorHandler != null)
            {
                networkingErrorHandler(callback);
            }
        }

        private void TipSuspend(System.Action callback, int tipType)
        {
            if (tipHandler != null)
            {
                tipHandler(callback, tipType);
            }
        }

        /// <summary>
        /// Becomes false again if a later reload fetches configs but finds no usable entry, because
        /// that path assigns null to remoteConfig.
        /// </summary>
        public bool IsRemoteConfigReady
        {
            get
            {
                return remoteConfig != null;
            }
        }

        /// <summary>
        /// Tries each URL in loadingConfig.remoteConfigs in order and stops at the first that
        /// parses to a non-empty config list. Returns true only when a config entry was finally
        /// selected.
        /// </summary>
        public bool ReloadRemoteConfig(string locationName = null)
        {
            string configCtx = null;
            UpdateConfigs configs = null;
            for (int i = 0; i < loadingConfig.remoteConfigs.Length; i++)
            {
                configCtx = HttpGet(loadingConfig.remoteConfigs[i]);
                if (configCtx != null)
                {
                    configs = JsonUtility.FromJson<UpdateConfigs>(configCtx);
                    if (configs != null && configs.configs != null && configs.configs.Length > 0)
                    {
                        break;
                    }
                }
            }

            if (configs != null && configs.configs != null && configs.configs.Length > 0)
            {
                // Location is resolved in this order: the explicit argument, then the name saved
                // in the keychain, then the device country.
                if (string.IsNullOrEmpty(locationName))
                {
                    locationName = GameUtils.GetKeychainValue("idle_server_location", string.Empty);
                }

                current_location = null;
                if (!string.IsNullOrEmpty(locationName))
                {
                    current_location = configs.GetLocationByName(locationName);
                }

                if (current_location == null)
                {
                    current_location = configs.GetLocationByCountry(GameUtils.GetCountry());
                }

                string prefix = string.Empty;
                if (current_location != null)
                {
                    prefix = current_location.prefix;
                }

                // Lookup falls from most to least specific. With prefix "eu_", configKey "main"
                // and version 12, the keys tried are "eu_main12", "eu_main", "eu_default",
                // "main12", "main", then "default".
                remoteConfig = configs.GetConfig(prefix + loadingConfig.configKey + loadingConfig.version);
                if (remoteConfig == null)
                {
                    remoteConfig = configs.GetConfig(prefix + loadingConfig.configKey);
                }

                if (remoteConfig == null)
                {
                    remoteConfig = configs.GetConfig(prefix + "default");
                }

                if (remoteConfig == null)
                {
                    remoteConfig = configs.GetConfig(loadingConfig.configKey + loadingConfig.version);
                }
                if (remoteConfig == null)
                {
                    remoteConfig = configs.GetConfig(loadingConfig.configKey);
                }
                if (remoteConfig == null)
                {
                    remoteConfig = configs.GetConfig("default");
                }

                // A listed device sets white even when no "white" config exists; when one exists
                // it replaces the config chosen above.
                if (configs.Contains(device))
                {
                    white = true;
                    UpdateConfig c = configs.GetConfig("white");
                    if (c != null)
                    {
                        remoteConfig = c;
                    }
                }

                // Runs after the white override, so it can also replace the white config. For
                // example, client version 12 with shVersion 12 switches to the config named by
                // shName, if that config exists.
                if (remoteConfig != null && loadingConfig.version >= remoteConfig.shVersion)
                {
                    UpdateConfig c = configs.GetConfig(remoteConfig.shName);
                    if (c != null)
                    {
                        remoteConfig = c;
                        sh = true;
                    }
                }

                if (remoteConfig != null)
                {
                    // Locations and the chosen location are stored only on success, so a failed
                    // reload leaves the previous list and the saved keychain value unchanged.
                    locations = configs.locations;
                    if (current_location != null)
                    {
                        GameUtils.SetKeychainValue("idle_server_location", current_location.name);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The minimum-version check comes before the resource check, so an outdated client is
        /// never sent resources. downloadResourceFile is set first because DownloadComplete and
        /// ResourceDecompressComplete both read it.
        /// </summary>
        public void UpdateResource()
        {
            if (ReloadRemoteConfig())
            {
                downloadResourceFile = downloadResourcePath + "/" + remoteConfig.resourceVer;

                // For example, client version 10 with minVerion 11 shows tip 1, and the continue
                // action opens the full-package update URL.
                if (loadingConfig.version < remoteConfig.minVerion)
                {
                    TipSuspend(DownloadFullPackage, 1);
                    return;
                }

                int localResVer = PlayerPrefs.GetInt("resourceVer", 0);
                // For example, local resourceVer 5 against remote 6 starts a download: silently if
                // its size is under silentBytes, otherwise after tip 2.
                if (localResVer < remoteConfig.resourceVer)
                {
                     // GetDownloadLength makes its own request to learn the download size before
                     // deciding.
                     if (GetDownloadLength() < remoteConfig.silentBytes)
                    {
                        DownloadResource();
                    }
                    else
                    {
                        TipSuspend(DownloadResource, 2);
                    }
                }
                else
                {
                    UpdateComplete();
                }
            }
            else
            {
                // Passes UpdateResource itself as the retry, so the whole remote check starts
                // again.
                NetworkingError(UpdateResource, "请检查网络连接");
            }
        }

        /// <summary>
        /// Saves to downloadResourcePath under the resourceVer name, matching downloadResourceFile;
        /// ThreadDownloadComplete is called when the download ends.
        /// </summary>
        public void DownloadResource()
        {
            progress = 2;
            downLoad = new HttpDownLoad();
            downLoad.DownLoad(remoteConfig.resourceUrl, downloadResourcePath, string.Empty + remoteConfig.resourceVer, ThreadDownloadComplete, System.Threading.ThreadPriority.Highest);
        }

        public long GetDownloadLength()
        {
            return HttpDownLoad.GetLength(remoteConfig.resourceUrl);
        }

        /// <summary>
        /// Sets stage 4 and then loads the manifest; GetAssetBundle needs both before it returns
        /// anything.
        /// </summary>
        public void UpdateComplete()
        {
            progress = 4;
            InitializeManifest();
        }

        /// <summary>
        /// Opens the update page; the resource flow does not continue from here.
        /// </summary>
        public void DownloadFullPackage()
        {
            Application.OpenURL(remoteConfig.updateUrl);
        }

        /// <summary>
        /// Does no work itself but queues DownloadComplete on ThreadEventDispatcher.
        /// </summary>
        public void ThreadDownloadComplete()
        {
            ThreadEventDispatcher.Instance.AddEvent(DownloadComplete);
        }

        /// <summary>
        /// After the first extraction, the update folder is wiped so only the fresh default bundles
        /// apply. The saved resourceVer is reset to the bundled value, so the remote check compares
        /// against what ships in the build.
        /// </summary>
        public void InitResourceDecompressComplete()
        {
            DeleteUpdateResource();
            PlayerPrefs.SetInt("res" + loadingConfig.version, 1);
            PlayerPrefs.SetInt("resourceVer", loadingConfig.resourceVer);
            UpdateResource();
        }

        /// <summary>
        /// Loads the bundle named after the scene, or the shared "scene" bundle if that fails, so
        /// SceneManager can find the scene. The bundle stays cached; nothing is loaded before stage
        /// 4.
        /// </summary>
        private void LoadSceneAssetBundle(string sceneName)
        {
            string abName = sceneName;
            AssetBundle abs = GetAssetBundle(abName);
            if (abs == null)
            {
                abName = "scene";
                abs = GetAssetBundle(abName);
            }
        }

        /// <summary>
        /// The bundle is loaded before SceneManager is called, and each overload below keeps this
        /// order.
        /// </summary>
        public void LoadScene(string sceneName)
        {
            LoadSceneAssetBundle(sceneName);
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
        }

        public void LoadScene(string sceneName, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            LoadSceneAssetBundle(sceneName);
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, mode);
        }

        public AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadSceneAssetBundle(sceneName);
            return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
        }

        public AsyncOperation LoadSceneAsync(string sceneName, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            LoadSceneAssetBundle(sceneName);
            return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, mode);
        }

        /// <summary>
        /// A cached bundle counts as usable only if every recorded dependency is also cached; a
        /// bundle with no dependency record is returned as is.
        /// </summary>
        private LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName)
        {
            LoadedAssetBundle bundle = null;
            m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
            if (bundle == null)
                return null;

            string[] dependencies = null;
            if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
                return bundle;

            foreach (var dependency in dependencies)
            {
                LoadedAssetBundle bd = null;
                m_LoadedAssetBundles.TryGetValue(dependency, out bd);
                if (bd == null)
                {
                    return null;
                }
            }

            return bundle;
        }

        /// <summary>
        /// Maps resource paths to shared bundle names, and the first matching prefix wins. The
        /// "UIModel/..." checks must stay ahead of "UI", otherwise "UIModel/pet/x" would map to
        /// "ui". Several prefixes share one bundle, for example both fashion and weapon give
        /// "weapon", and an unmatched path is returned unchanged.
        /// </summary>
        public string GetAssetBundleShortName(string reourceFile) {
            if (reourceFile.StartsWith("UIModel/fashion"))
            {
                return "weapon";
            }
            else if (reourceFile.StartsWith("UIModel/hero"))
            {
                return "monster";
            }
            else if (reourceFile.StartsWith("UIModel/horse"))
            {
                return "horse";
            }
            else if (reourceFile.StartsWith("UIModel/weapon"))
            {
                return "weapon";
            }
            else if (reourceFile.StartsWith("UIModel/pet"))
            {
                return "pet";
            }
            else if (reourceFile.StartsWith("UIModel/role"))
            {
                return "role";
            }
            else if (reourceFile.StartsWith("UIModel/tail"))
            {
                return "tail";
            }
            else if (reourceFile.StartsWith("UIModel/elf"))
            {
                return "elf";
            }
            else if (reourceFile.StartsWith("UI"))
            {
                return "ui";
            }
            else if (reourceFile.StartsWith("dbc"))
            {
                return "dbc";
            }
            else if (reourceFile.StartsWith("lua"))
            {
                return "lua";
            }
            else if (reourceFile.StartsWith("UGUI"))
            {
                return "ui";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/horse"))
            {
                return "horse";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/monster"))
            {
                return "monster";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/hero"))
            {
                return "monster";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/role"))
            {
                return "role";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/tail"))
            {
                return "tail";
            }
            else if (reourceFile.StartsWith("prefabs/char/fight/pet"))
            {
                return "pet";
            }
            else if (reourceFile.StartsWith("prefabs/char/common"))
            {
                return "weapon";
            }
            else if (reourceFile.StartsWith("prefabs/common"))
            {
                return "fightcommon";
            }
            else if (reourceFile.StartsWith("prefabs/effect"))
            {
                return "effect";
            }
            else
            {
                return reourceFile;
            }
        }

        /// <summary>
        /// Linear, case-sensitive comparison against every name in the manifest. The manifest must
        /// be non-null, which GetAssetBundle checks before calling this.
        /// </summary>
        private bool HasAssetBundle(string reourceFile)
        {
            string[] names = m_AssetBundleManifest.GetAllAssetBundles();
            if (names != null)
            {
                foreach (string name in names)
                {
                    if (name.Equals(reourceFile))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the requested name directly if the manifest lists it, otherwise its short name.
        /// Each name is tried in the cache, then the update folder, then the default folder. For
        /// example, "prefabs/effect/fire" is not listed, so it maps to "effect" and loads
        /// update/effect if present, else default/effect.
        /// </summary>
        public AssetBundle GetAssetBundle(string reourceFile)
        {
            if (progress != 4)
                return null;
            if (m_AssetBundleManifest == null)
            {
                return null;
            }

            if (HasAssetBundle(reourceFile))
            {
                LoadedAssetBundle bundle = GetLoadedAssetBundle(reourceFile);
                if (bundle != null)
                {
                    return bundle.m_AssetBundle;
                }
                else
                {
                    // The update folder is checked first, so downloaded bundles override bundled
                    // ones of the same name.
                    string assetBundlePath = updateResourcePath + "/" + reourceFile;
                    if (File.Exists(assetBundlePath))
                    {
                        LoadAssetBundle(assetBundlePath, reourceFile, out bundle, false);
                        if (bundle != null)
                        {
                            return bundle.m_AssetBundle;
                        }
                    }

                    assetBundlePath = defaultResourcePath + "/" + reourceFile;
                    if (File.Exists(assetBundlePath))
                    {
                        LoadAssetBundle(assetBundlePath, reourceFile, out bundle, false);
                        if (bundle != null)
                        {
                            return bundle.m_AssetBundle; ;
                        }
                    }
                }
                return null;
            }
            else
            {
                // An unmatched name comes back unchanged, so this check only stops an empty input.
                string new_reourceFile = GetAssetBundleShortName(reourceFile);
                Debuger.LogFormat("short name ----- {0}, {1}", reourceFile, new_reourceFile);
                if (!string.IsNullOrEmpty(new_reourceFile))
                {
                    LoadedAssetBundle bundle = GetLoadedAssetBundle(new_reourceFile);
                    if (bundle != null)
                    {
                        return bundle.m_AssetBundle;
                    }
                    else
                    {
                        string assetBundlePath = updateResourcePath + "/" + new_reourceFile;
                        if (File.Exists(assetBundlePath))
                        {
                            LoadAssetBundle(assetBundlePath, new_reourceFile, out bundle, false);
                            if (bundle != null)
                            {
                                return bundle.m_AssetBundle;
                            }
                        }

                        assetBundlePath = defaultResourcePath + "/" + new_reourceFile;
                        if (File.Exists(assetBundlePath))
                        {
                            LoadAssetBundle(assetBundlePath, new_reourceFile, out bundle, false);
                            if (bundle != null)
                            {
                                return bundle.m_AssetBundle;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// If the name is already cached, only its count rises and dependencies are not revisited.
        /// Otherwise the file is loaded and its dependencies follow, and each of those goes through
        /// this method again.
        /// </summary>
        protected void LoadAssetBundle(string assetBundlePath, string assetBundleName, out LoadedAssetBundle bundle, bool isLoadingAssetBundleManifest = false)
        {
            bundle = null;
            if (!isLoadingAssetBundleManifest && m_AssetBundleManifest == null)
            {
                Debuger.LogError("Please initialize AssetBundleManifest");
                return;
            }

            bool alreadyLoaded = LoadAssetBundleInternal(assetBundlePath, assetBundleName, out bundle, isLoadingAssetBundleManifest);
            if (alreadyLoaded)
            {
                return;
            }

            if (!isLoadingAssetBundleManifest)
            {
                LoadDependencies(assetBundleName);
            }
        }

        /// <summary>
        /// GetAllDependencies gives the full dependency list. Each entry is loaded from the update
        /// folder if it exists there, otherwise from the default folder, and entries already cached
        /// just gain a reference.
        /// </summary>
        protected void LoadDependencies(string assetBundleName)
        {
            if (m_AssetBundleManifest == null)
            {
                Debuger.LogError("Please initialize AssetBundleManifest");
                return;
            }

            // Get dependecies from the AssetBundleManifest object..
            string[] dependencies = m_AssetBundleManifest.GetAllDependencies(assetBundleName);
            if (dependencies.Length == 0)
                return;

            m_Dependencies[assetBundleName] = dependencies;
            for (int i = 0; i < dependencies.Length; i++)
            {
                string assetBundlePath = updateResourcePath + "/" + dependencies[i];
                LoadedAssetBundle bundle = null;
                if (File.Exists(assetBundlePath))
                {
                    LoadAssetBundle(assetBundlePath, dependencies[i], out bundle, false);
                }
                else
                {
                    assetBundlePath = defaultResourcePath + "/" + dependencies[i];
                    if (File.Exists(assetBundlePath))
                    {
                        LoadAssetBundle(assetBundlePath, dependencies[i], out bundle, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a cache hit. A fresh load and a failed LoadFromFile both return
        /// false, and the caller tells them apart by whether bundle is null.
        /// </summary>
        protected bool LoadAssetBundleInternal(string assetBundlePath, string assetBundleName, out LoadedAssetBundle bundle, bool isLoadingAssetBundleManifest)
        {
            // It is already loaded.
            m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
            if (bundle != null)
            {
                bundle.m_ReferencedCount++;
                return true;
            }

            AssetBundle assetBundle = AssetBundle.LoadFromFile(assetBundlePath);
            if (assetBundle != null)
            {
                bundle = new LoadedAssetBundle(assetBundle);
                m_LoadedAssetBundles.Add(assetBundleName, bundle);
            }
            return false;
        }

        /// <summary>
        /// On failure the archive is deleted and DownloadResource is offered as the retry. On
        /// success the remote resourceVer is stored before finishing, so the next UpdateResource
        /// sees the resources as current.
        /// </summary>
        public void ResourceDecompressComplete()
        {
            if (decompress_result != 1)
            {
                File.Delete(downloadResourceFile);
                NetworkingError(DownloadResource, "解压失败");
                return;
            }
            PlayerPrefs.SetInt("resourceVer", remoteConfig.resourceVer);
            FileInfo theFile = new FileInfo(downloadResourceFile);
            if (theFile.Exists)
            {
                theFile.Delete();
            }
            UpdateComplete();
        }

        /// <summary>
        /// Resets the timer used for estimated progress, ensures the target folder exists, then
        /// extracts on a background thread at highest priority. Being a background thread, it does
        /// not keep the process alive.
        /// </summary>
        public void Decompress(string filePath, string exctractionPath, Callback completeCallback, byte[] FileBuffer = null)
        {
            lzma.persitentDataPath = Application.persistentDataPath;
            decompress_start_time = Time.time;
            if (!Directory.Exists(exctractionPath))
            {
                Directory.CreateDirectory(exctractionPath);
            }
            decompress_thread = (new System.Threading.Thread(() =>
            {
                // Runs on the worker thread; the result and progress array are written here and
                // read later on the caller's side.
                decompress_result = lzma.doDecompress7zip(filePath, exctractionPath, decompress_progress, true, true, null, FileBuffer);
                System.Threading.Thread thisThread = decompress_thread;
                decompress_thread = null;
                // The completion callback is queued rather than called here, so it runs outside
                // this worker thread; those callbacks use PlayerPrefs and other Unity APIs.
                ThreadEventDispatcher.Instance.AddEvent(completeCallback);
            }));
            decompress_thread.IsBackground = true;
            decompress_thread.Priority = System.Threading.ThreadPriority.Highest;
            decompress_thread.Start();
        }

        /// <summary>
        /// Recursively removes the whole update folder, including every bundle downloaded earlier.
        /// </summary>
        private void DeleteUpdateResource()
        {
            if (Directory.Exists(updateResourcePath))
            {
                Directory.Delete(updateResourcePath, true);
            }
        }

        /// <summary>
        /// On failure the stage stays at 2 and DownloadResource is offered as the retry. On success
        /// the old update folder is cleared before extraction, so no bundle from an earlier
        /// resource version remains beside the new ones.
        /// </summary>
        public void DownloadComplete()
        {
            if (downLoad.failed)
            {
                NetworkingError(DownloadResource, "请检查网络连接");
                return;
            }
            progress = 3;
            downLoad = null;
            DeleteUpdateResource();
            Decompress(downloadResourceFile, updateResourcePath + "/", ResourceDecompressComplete);
        }

        /// <summary>
        /// A blocking GET with a 5 second timeout. A WebException, which includes timeouts, returns
        /// null so ReloadRemoteConfig moves on to the next URL; other exceptions propagate to the
        /// caller.
        /// </summary>
        public static string HttpGet(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = 5000;

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string result = sr.ReadToEnd();
                return result;
            }
            catch (WebException)
            {
                Debuger.Log("网络异常请求:");
                return null;
            }
        }
    }
}
