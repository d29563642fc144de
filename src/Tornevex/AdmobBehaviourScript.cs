using System.Collections.Generic;
using UnityEngine;
using admob;

namespace Tornevex
{
    /// <summary>
    /// admob激励视频的封装: 插件事件排队, 在主线程下一帧通知回调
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
                Admob.Instance().rewardedVideoEventHandler += _instance.onRewardedVideoEvent;
            }
            return _instance;
        }

        public bool isAdmob_enabled
        {
            get
            {
                UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
                return config != null && config.admob_enable;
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
            showVedio(Singleton<AssetManager>.Instance.RemoteConfig.admob_rwd_1001);
        }

        public void showVedio1002()
        {
            showVedio(Singleton<AssetManager>.Instance.RemoteConfig.admob_rwd_1002);
        }

        // 视频已加载则播放, 否则请求加载
        private void showVedio(string unitId)
        {
            if (Admob.Instance().isRewardedVideoReady())
            {
                Admob.Instance().showRewardedVideo();
            }
            else
            {
                Admob.Instance().loadRewardedVideo(unitId);
            }
        }

        private void onRewardedVideoEvent(string eventName, string msg)
        {
            lock (_events)
            {
                _events.Enqueue(new string[] { eventName, msg });
            }
        }

        void Update()
        {
            string[][] events;
            lock (_events)
            {
                events = _events.ToArray();
                _events.Clear();
            }
            foreach (string[] evt in events)
            {
                Debuger.Log("admob " + evt[0] + ":" + evt[1]);
                if (_rewardCallbacks != null)
                {
                    _rewardCallbacks(evt[0], evt[1]);
                }
            }
        }
    }
}
