/*
 * Shows a holiday panel for a card copy double event: it fills in the description and button text,
 * refreshes a remaining-time label from a repeating timer, and closes itself once HolidayData
 * reports no time left for CARD_FB_DOUBLE. The button sends the player to the UICardCopy panel,
 * but only once their highest level reaches the configured opening level.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UICardDouble : UIPanel
    {
        Timer _timer;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIDouble";
        }

        protected override void BindListeners()
        {
            BindListener("Panel/Button", OnGoCard);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UICardDouble] OnStart");
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer, true).Triggle();
        }

        /// <summary>
        /// OnInit
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[UICardDouble OnInit]");
            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(18).id));
            this.SetTextValue("Panel/Button/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Festivity_Go_18"));
        }

        /// <summary>
        /// OnGoCard
        /// </summary>
        public void OnGoCard()
        {
            int max_level = Singleton<StatisticsData>.Instance.GetMaxLevel();
            int opened = GameConst_info.GetIntValue("CARD_COPY_OPEN_LEVEL");
            // This is a progress gate. With max_level 9 and CARD_COPY_OPEN_LEVEL 10, the player
            // gets a floating tip formatted with the opening level, and no panel is pushed.
            if (max_level < opened)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", opened));
                return;
            }

            GlobalVar.LayerUI.PushPanel<UICardCopy>();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DOUBLE_OPEN, 18);
        }

        /// <summary>
        /// OnTimer
        /// </summary>
        /// <param name="count"></param>
        public void OnTimer(int count)
        {
            SetLeftTime();
            // The label is refreshed before this check, so the last tick still shows the final
            // time before the panel closes. Any value of zero or below closes it.
            if (Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.CARD_FB_DOUBLE) <= 0)
            {
                CloseSelfOnly();
            }
        }
        /// <summary>
        /// SetLeftTime
        /// </summary>
        public void SetLeftTime()
        {
            string strDHMS = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.CARD_FB_DOUBLE));
            this.SetTextValue("Panel/TxtTime", strDHMS);
        }
    }
}
