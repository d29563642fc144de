using System.Collections.Generic;
using UnityEngine;
using admob;

namespace Tornevex
{
    /// <summary>
    /// admob激励视频的封装，回调在下一帧通知
    /// </summary>
    public class AdmobBehaviourScript : MonoBehaviour
    {
        private static AdmobBehaviourScript _instance;
        private Admob.AdmobEventHandler _rewardCallbacks;
        private Queue<string[]> _events = new Queue<string[]>();

        public static AdmobBehaviourScript getOrCreateInstance()
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("AdmobBehaviourScript");
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<AdmobBehaviourScript>();
            }
            return _instance;
        }

        // admob只在移动平台上有广告
        public bool isAdmob_enabled
        {
            get
            {
                UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
                return config != null && config.admob_enable
                    && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
            }
        }

        public void addRewardCallback(Admob.AdmobEventHandler callback)
        {
            _rewardCallbacks += callback;
        }

        public void removeRewardCallback(Admob.AdmobEventHandler callback)
        {
            _rewardCallbacks -= callback;
        }

        public void showVedio1001()
        {
            UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
            showVedio(config != null ? config.admob_rwd_1001 : string.Empty);
        }

        public void showVedio1002()
        {
            UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
            showVedio(config != null ? config.admob_rwd_1002 : string.Empty);
        }

        // 没有已加载的视频：通知加载失败
        private void showVedio(string unitId)
        {
            Debuger.Log("admob no rewarded video loaded:" + unitId);
            _events.Enqueue(new string[] { AdmobEvent.onAdFailedToLoad, unitId });
        }

        void Update()
        {
            while (_events.Count > 0)
            {
                string[] evt = _events.Dequeue();
                if (_rewardCallbacks != null)
                {
                    _rewardCallbacks(evt[0], evt[1]);
                }
            }
        }
    }
}
