/*
 * Lists daily-charge holiday rewards and lets the player claim them. OnStart reads the active
 * config id from HolidayData, loads that config's rows and builds a one-column ScrollViewAsync,
 * whose rows SetUnit draws and Compare orders. OnInit then adds every row and sorts. A click sends
 * a claim request, marks the row as collected locally and redraws it; the server reply closes the
 * waiting popup and shows the received items. A timer refreshes the remaining-time label and
 * closes the panel when HolidayData reports the event has ended.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIDailyCharge : UIPanel
    {
        ScrollViewAsync _scroll;
        List<HolidayDailyCharge_info> _allinfos;
        List<cs.ItemInfo> _rewards;
        Timer _timer;
        /// <summary>
        /// Config id of the running daily-charge holiday, used both to load rows and to look rows
        /// up by index.
        /// </summary>
        string _cfgid;
        /// <summary>
        /// Index of the most recent claim request, read by the reply handler.
        /// </summary>
        int _rewardIndex;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
            object_name = "UIDailyCharge";
        }

        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIDailyCharge] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.DAILY_CHARGE).cfgid;
            _allinfos = HolidayDailyCharge_info.GetByCfgId(_cfgid);
            InitList();
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer, true).Triggle();
        }

        /// <summary>
        /// OnInit
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[UIDailyCharge OnInit]cfgid=" + _cfgid);

            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(12).id));

            // Depends on _scroll and _allinfos created in OnStart, so OnInit must come after it.
            FillList();
        }

        private void InitList()
        {
            GameObject goList = this.FindObject("HolidayList");

            _scroll = goList.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();
            _scroll.SetProfab(GameUtils.LoadObject("UI/Holiday/", "HolidayUnit") as GameObject);
            _scroll.SetHandler(SetUnit);
            _scroll.SetCompare(Compare);
        }

        /// <summary>
        /// OnTimer
        /// </summary>
        /// <param name="count"></param>
        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.DAILY_CHARGE) <= 0)
            {
                CloseSelfOnly();
            }
        }
        /// <summary>
        /// SetLeftTime
        /// </summary>
        public void SetLeftTime()
        {
            string strDHMS = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.DAILY_CHARGE));
            this.SetTextValue("Panel/TxtTime", strDHMS);
        }

        private void FillList()
        {
            foreach (var info in _allinfos)
            {
                _scroll.Add(info);
            }
            _scroll.Sort(false);
        }

        private int Compare(object info1, object info2)
        {
            // Sorts ascending by index. Rows with index 3 and 1 give 2, a positive result, so
            // index 1 sorts first.
            return (info1 as HolidayDailyCharge_info).index - (info2 as HolidayDailyCharge_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {
            HolidayDailyCharge_info info = oInfo as HolidayDailyCharge_info;
            bool IsCanGet = Singleton<HolidayData>.Instance.IsRewardCanGet(cs.EM_HolidayType.DAILY_CHARGE, info.index);
            bool IsGeted = Singleton<HolidayData>.Instance.IsRewardGetted(cs.EM_HolidayType.DAILY_CHARGE, info.index);

            ItemDetailInfo item = info.gift.items[0];

            UIPanel.SetImage(unit, "Panel/imgIcon", info.icon);
            UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_daily_charge_info_name_" + info.id));
            UIPanel.SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_daily_charge_info_desc_" + info.id));
            UIPanel.SetTextValue(unit, "txtDesc2", string.Empty);

            Button btn = UIPanel.FindComponent<Button>(unit, "Button");
            // Enabled only when HolidayData says the reward is claimable and it has not been
            // collected yet.
            btn.interactable = IsCanGet && !IsGeted;
            // The lambda captures this row's info, so each button claims its own index.
            UIPanel.BindListener(btn.gameObject, () =>
            {
                OnUnitClick(info);
            });

            // Labels are written in order, so the last matching flag wins: not-complete by
            // default, replaced by already-got, then by get when claimable. With both flags true,
            // the get text shows.
            UIPanel.SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_NotComplete"));
            if (IsGeted)
            {
                UIPanel.SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }
            if (IsCanGet)
            {
                UIPanel.SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_Get"));
            }
        }


        private void OnUnitClick(HolidayDailyCharge_info info)
        {
            C2S_GetReward(info.index);
            // Marks the reward collected and redraws the row right after sending, so the button
            // turns off without waiting for the server reply.
            Singleton<HolidayData>.Instance.SetRewardGetted(cs.EM_HolidayType.DAILY_CHARGE,info.index);
            _scroll.Refresh(info, false);
        }

        private void C2S_GetReward(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            _rewardIndex = index;
            cs.C2S_HolidayDailyCharge req = new cs.C2S_HolidayDailyCharge();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.index = index;
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_HolidayDailyCharge(cs.S2C_HolidayDailyCharge data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayDailyCharge_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            // Closes the waiting popup opened in C2S_GetReward before showing the items the reply
            // carries.
            this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
        }
    }
}
