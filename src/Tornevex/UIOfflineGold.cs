/*
 * An offline-earnings panel. OnInit shows the gold amount passed in and the offline duration read
 * from OfflineData. OK adds the stored offline gold to MoneyData, resets OfflineData's gold and
 * time, reports the claim with argument 0, and closes. Double plays a rewarded video. When the
 * video's reward event fires, twice the stored gold is added, OfflineData is reset the same way,
 * and the claim is reported with argument 1. The reward handler is registered at most once per
 * panel and is removed in OnDestory.
 */
using System;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using admob;

namespace Tornevex
{
    public class UIOfflineGold : UIPanel
    {
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UIOfflineGold";
        }

        protected override void BindListeners()
        {
            this.BindListener("Bnt_ok", new Action<BaseEventData>(this.OnBtnOk), EventTriggerType.PointerClick);
            this.BindListener("Bnt_Double", new Action<BaseEventData>(this.OnBtnDouble), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIOfflineGold] OnStart");
        }

        public virtual void OnInit(BigInteger gold)
        {
            Debuger.Log("[UIOfflineGold OnInit]");
            // The amount displayed comes from the parameter, but both buttons grant the amount
            // currently stored in OfflineData.
            this.SetTextValue("Image_bg2/txt_num2", BigInteger.FormatNumStr(gold));
            int time = Singleton<OfflineData>.Instance.GetTime();
            string text = GameUtils.Sec2DHMSShort(time);
            this.SetTextValue("Image_bg1/txt_num", text);
        }

        private void OnBtnOk(BaseEventData eventData)
        {
            // Gold is credited before the stored amount and time are zeroed. The zeroing keeps the
            // same offline gold from being granted again.
            Singleton<MoneyData>.Instance.AddGold(Singleton<OfflineData>.Instance.GetGold());
            Singleton<OfflineData>.Instance.SetGold(0L);
            Singleton<OfflineData>.Instance.SetTime(0);
            Singleton<OfflineData>.Instance.SendGetOfflineGold(0);
            SoundManager.Instance.PlayOneShot("ui_reward_get");
            SoundManager.Instance.PlayOneShot("ui_gold_add");
            base.CloseSelfOnly();
        }

        private void OnBtnDouble(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            AdmobBehaviourScript admobBehaviourScript = AdmobBehaviourScript.getOrCreateInstance();
            admobBehaviourScript.showVedio1001();
            // event_added keeps repeated taps from registering the handler more than once. The
            // video is requested before the handler is attached on the first tap.
            if (!this.event_added)
            {
                admobBehaviourScript.addRewardCallback(new admob.Admob.AdmobEventHandler(onRewardedVideoEvent));
                this.event_added = true;
            }
        }
        
        public void onRewardedVideoEvent(string eventName, string msg)
        {
            Debuger.Log("Offline::onRewardedVideoEvent::" + eventName + "::" + msg);
            if (eventName == AdmobEvent.onRewarded)
            {
                // The stored gold is doubled here, so a stored 1500 grants 3000.
                Singleton<MoneyData>.Instance.AddGold(Singleton<OfflineData>.Instance.GetGold() * 2L);
                Singleton<OfflineData>.Instance.SetGold(0L);
                Singleton<OfflineData>.Instance.SetTime(0);
                Singleton<OfflineData>.Instance.SendGetOfflineGold(1);
                base.CloseSelfOnly();
            }
            else if (eventName == AdmobEvent.onAdFailedToLoad)
            {
                base.CloseSelfOnly();
            }
        }
        public override void OnDestory()
        {
            if (this.event_added)
            {
                // A new delegate built from the same method on this instance is equal to the
                // registered one, because C# delegates compare by target and method.
                AdmobBehaviourScript.getOrCreateInstance().removeRewardCallback(new admob.Admob.AdmobEventHandler(onRewardedVideoEvent));
            }
        }
        private GameObject _btnOk;

        private bool event_added;
    }
}
