/*
 * Lists the rewards of the current month-leap holiday event in a one-column scroll view, sorted by
 * each reward's index, with one claim button per row. OnStart loads the event's reward rows, sets
 * the description text, configures the scroll view and starts a one-second countdown that closes
 * the panel when the event expires. OnInit then adds the rows, and each row's button and label
 * follow the reward's claimable and claimed flags. A click sends the claim, marks the reward
 * claimed locally and redraws that row. The server reply shows the granted items in a popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIMonthLeap : UIPanel {
        private ScrollViewAsync _scroll;

        private List<HolidayMonthLeap_info> _allinfos;

        private List<cs.ItemInfo> _rewards;
        private Timer _timer;
        private string _cfgid;//活动id

        /// <summary>
        /// Remembered by C2S_GetReward so the reply handler can look up the claimed row together
        /// with _cfgid.
        /// </summary>
        private int _rewardIndex;//领取奖励的index

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            // Reuses the "UICharge" prefab, with "UIMonthLeap" as the object name.
            prefab_name = "UICharge";
            object_name = "UIMonthLeap";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMonthLeap] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONTH_LEAP).cfgid;
            _allinfos = HolidayMonthLeap_info.GetByCfgId(_cfgid);
            SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get((int)EM_HolidayType.MONTH_LEAP).id));
            InitList();
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer).Triggle();
        }

        /// <summary>
        /// FillList needs _scroll and _allinfos, which only OnStart sets, so this must run after
        /// OnStart.
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[UIMonthLeap OnInit]cfgid=" + _cfgid);
            FillList();
        }

        private void InitList()
        {
            var listGo = this.FindObject("HolidayList");
            _scroll = listGo.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();
            // Each row is built from the "HolidayUnit" prefab in the same folder as this panel's
            // prefab.
            _scroll.SetProfab(GameUtils.LoadObject(prefab_path, "HolidayUnit") as GameObject);
            _scroll.SetHandler(SetUnit);
            _scroll.SetCompare(Compare);
        }

        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONTH_LEAP) <= 0)
            {
                CloseSelfOnly();
            }
        }

        public void SetLeftTime()
        {
            string timestr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONTH_LEAP));
            SetTextValue("Panel/TxtTime", timestr);
        }

        private void FillList()
        {
            foreach (var info in _allinfos)
            {
                _scroll.Add(info);
            }
            // Ordering comes from Compare, which orders rows by reward index.
            _scroll.Sort(false);
        }

        private int Compare(object info1, object info2)
        {
            // Ascending by index: a row with index 3 against one with index 5 gives -2, so index 3
            // comes first.
            return (info1 as HolidayMonthLeap_info).index - (info2 as HolidayMonthLeap_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {
            var info = oInfo as HolidayMonthLeap_info;
            bool canget = Singleton<HolidayData>.Instance.IsRewardCanGet(EM_HolidayType.MONTH_LEAP, info.index);
            bool gotted = Singleton<HolidayData>.Instance.IsRewardGetted(EM_HolidayType.MONTH_LEAP, info.index);

            var item = info.gift.items[0];
            SetImage(unit, "Panel/imgIcon", info.icon);
            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_month_leap_info_name_" + info.id));
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_month_leap_info_desc_" + info.id));
            SetTextValue(unit, "txtDesc2", string.Empty);

            var btn = FindComponent<Button>(unit, "Button");
            // The button can be pressed only while the reward is claimable and not yet claimed.
            btn.interactable = canget && !gotted;
            BindListener(btn.gameObject, () => { OnUnitClick(info); });
            // The label starts as the not-complete text, and the two checks below may overwrite
            // it. The claimable check runs last, so when both flags are true the label reads the
            // claim text while the button stays disabled.
            SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_NotComplete"));
            if (gotted)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }
            if (canget)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_Get"));
            }
        }

        private void OnUnitClick(HolidayMonthLeap_info info)
        {
            C2S_GetReward(info.index);
            // Marked claimed before the reply arrives, so refreshing the row at once disables its
            // button and stops a second claim.
            Singleton<HolidayData>.Instance.SetRewardGetted(EM_HolidayType.MONTH_LEAP, info.index);
            _scroll.Refresh(info, false);
        }

        #region 网络
        private void C2S_GetReward(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            _rewardIndex = index;
            var req = new C2S_HolidayMonthLeap()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                index = index
            };
            Singleton<NetManager>.Instance.Send(req);
            // A waiting overlay stays up until on_S2C_HolidayMonthLeap closes it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }
        public void on_S2C_HolidayMonthLeap(S2C_HolidayMonthLeap data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayMonthLeap_info.GetByIndexCfgId(_rewardIndex,_cfgid);
            // Shows the items in the reply, with no close callback, so the list is not rebuilt
            // when the popup closes.
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
        }
        #endregion 网络
    }
}
