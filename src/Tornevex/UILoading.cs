using System;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 首场景: 初始化资源、SDK、语言和配置表, 然后进入登录场景
    /// </summary>
    public class UILoading : UIRoot
    {
        public string appid = "tornevex";
        public string appkey = "tornevex";
        private bool _loaded;

        protected override void InitPrefabPath()
        {
            prefab_path = "loading/UI/Loading/";
            prefab_name = "UILoading";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            AssetManager.Instance.networkingErrorHandler = callback => OnTip(callback, 0);
            AssetManager.Instance.tipHandler = OnTip;
            LoadingConfig cfg = JsonUtility.FromJson<LoadingConfig>(Resources.Load<TextAsset>("LoadingConfig").text);
            AssetManager.Instance.Init(Lorvoto.Lorvoto.Instance.GetDeviceId(), cfg);
        }

        void Update()
        {
            if (_loaded || AssetManager.Instance.progress != 4)
            {
                return;
            }
            _loaded = true;
            UpdateConfig config = AssetManager.Instance.RemoteConfig;
            Lorvoto.Lorvoto.Instance.Init(appid, appkey, config.lorvotoUrl, GameUtils.GetVersion(), config.exceptionQuit, config.slientReport);
            Singleton<LangData>.Instance.Load();
            Singleton<DbcLoader>.Instance.LoadAll();
            AssetManager.Instance.LoadScene("SceneLogin");
        }

        private void OnTip(Action callback, int tipType)
        {
            PushPanel<UILoadingSuspendTip>(callback, tipType);
        }
    }
}
