/*
 * Shows a dialog that counts down the advertisement time from AdvertisementData and lets the
 * player watch a rewarded video through the Admob script. OnStart starts a one-unit timer that
 * redraws the countdown. OK shows the video and registers onRewardedVideoEvent once, which on a
 * reward sends a gold-drop request and records the view. OnDestory removes the callback and stops
 * the timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using admob;

namespace Tornevex
{
    public class UIAdvertisement : UIPanel
    {

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Common/";
            prefab_name = "UIVideoDoubling";
        }

        /// <summary>
        /// Keeps the reward callback added to the shared Admob instance at most once per panel, and
        /// tells OnDestory whether to remove it.
        /// </summary>
        bool event_added = false;

        public void OnInit()
        {
        }

        protected override void BindListeners()
        {
            BindListener("Bnt_cancel", OnBtnCancel, EventTriggerType.PointerDown);
            BindListener("Bnt_ok", OnBtnOk, EventTriggerType.PointerDown);
        }

        public void UpdatePanel()
        {
            SetTextValue("Image_bg1/txt_num", GameUtils.Sec2HMS(Singleton<AdvertisementData>.Instance.GetRealLeftTime()));
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIVideoDoubling] OnStart");

            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, x =>
            {
                UpdatePanel();
            }, true);

            UpdatePanel();
        }

        void OnBtnOk(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // loading blocks another video request until an Admob event arrives.
            if (!loading)
            {
                loading = true;
                AdmobBehaviourScript script = AdmobBehaviourScript.getOrCreateInstance();
                script.showVedio1002();
                if (!event_added)
                {
                    script.addRewardCallback(onRewardedVideoEvent);
                    event_added = true;
                }
            }

        }

        public void onRewardedVideoEvent(String eventName, String msg)
        {
            if (eventName == AdmobEvent.onRewarded)
            {
                var req = new cs.C2S_GoldDropRewardAds
                {
                    oseq = Singleton<NetManager>.Instance.oseq
                };
                Singleton<NetManager>.Instance.Send(req);

                Singleton<AdvertisementData>.Instance.Add();
            }
            // Cleared for every event, not only onRewarded, so any other event also allows a new
            // attempt.
            loading = false;
        }

        void OnBtnCancel(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private Timer _timer;

        private bool loading = false;
        /// <summary>
        /// Removing the callback keeps the Admob instance from calling back into this destroyed
        /// panel.
        /// </summary>
        public override void OnDestory()
        {
            if(event_added)
            {
                AdmobBehaviourScript script = AdmobBehaviourScript.getOrCreateInstance();
                script.removeRewardCallback(onRewardedVideoEvent);
            }

            if (_timer != null)
            {
                _timer.Stop();
            }
            
        }

        void tr() { base.OnDestory(); }
    }
}
