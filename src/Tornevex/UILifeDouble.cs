/*
 * Drives a holiday banner panel for the LIFE_DOUBLE event. It loads the shared UIDouble prefab and
 * fills the description and button text from language keys tied to holiday entry 20. Once started,
 * a timer refreshes the countdown until the event's remaining time reaches zero, and then the
 * panel closes itself. Pressing the button opens UIActivity and dispatches EVT_DOUBLE_OPEN with
 * 20.
 */
using cs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tornevex
{
    public class UILifeDouble : UIPanel
    {
        private Timer _timer; // 活动计时器

        #region PanelMgr

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIDouble";
        }

        #endregion

        #region 事件绑定

        protected override void BindListeners()
        {
            BindListener("Panel/Button", OnGoLife);
        }

        #endregion

        protected override void OnStart()
        {
            Debuger.Log("[UILifeDouble] OnStart");
            // The timer is attached to this panel's gameObject and calls OnTimer, which keeps the
            // countdown text current and watches for the event's expiry.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        #region 静态显示布局UI逻辑

        public virtual void OnInit()
        {
            Debuger.Log("[UILifeDouble OnInit]");
            SetTextValue("Panel/Txt",Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(20).id));
            SetTextValue("Panel/Button/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Festivity_Go_20"));
        }

        #endregion

        #region 控件事件

        public void OnGoLife()
        {
            GlobalVar.LayerUI.PushPanel<UIActivity>(1, "stringvalue");
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DOUBLE_OPEN, 20);
        }

        #endregion

        #region 跑马灯

        public void OnTimer(int count)
        {
            SetLeftTime();

            // Zero or negative remaining time means the event is over, so the panel closes only
            // itself and leaves other panels open.
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.LIFE_DOUBLE) <= 0)
            {
                CloseSelfOnly();
            }
        }

        public void SetLeftTime()
        {
            var leftTimeStr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.LIFE_DOUBLE));
            SetTextValue("Panel/TxtTime", leftTimeStr);
        }
        #endregion
    }
}
