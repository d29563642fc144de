/*
 * Panel for holiday 19, the altar double event. OnInit fills the description and button text.
 * OnStart starts a one-second timer that rewrites the remaining time and closes the panel once
 * HolidayData reports no time left for ALTAR_ROB_DOUBLE. The button opens UIAltar only if the
 * player's highest level reaches the configured opening level.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;


// 双倍
namespace Tornevex
{
    public class UIAltarDouble : UIPanel
    {
        /// <summary>
        /// Handle of the repeating timer that OnStart creates on this panel's gameObject.
        /// </summary>
        Timer _timer;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIDouble";
        }

        protected override void BindListeners()
        {
            this.BindListener("Panel/Button", OnGoAltar);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAltarDouble] OnStart");
            // Calls OnTimer every second, so the countdown text and the close check stay current
            // while the panel is open.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1d, OnTimer, true).Triggle();
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIAltarDouble OnInit]");

            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(19).id));
            this.SetTextValue("Panel/Button/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Festivity_Go_19"));


        }

        //去坛子
        public void OnGoAltar()
        {
            int level = Singleton<StatisticsData>.Instance.GetMaxLevel();
            int openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_SM", 0);

            // Example: a highest level of 10 with OPEN_LEVEL_SM at 15 shows the function-open tip
            // with 15 and opens nothing. If the setting is missing it defaults to 0, which lets
            // any level through.
            if (level < openLevel)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", openLevel));
                return;
            }

            GlobalVar.LayerUI.PushPanel<UIAltar>();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DOUBLE_OPEN, 19); //活动开启

        }

        public void OnTimer(int count)
        {
            SetLeftTime();

            // A remaining time of 0 or less means the event has ended, so only this panel closes.
            if(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.ALTAR_ROB_DOUBLE) <=0)
            {
                CloseSelfOnly();
            }
        }

        //倒计时
        public void SetLeftTime()

        {

            string time = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.ALTAR_ROB_DOUBLE));

            this.SetTextValue("Panel/TxtTime", time);
        }



    }
}
