/*
 * Lists count-based milestone rewards for one holiday type and lets the player collect them.
 * OnInit must run first: it records the type and its cfgid, sets the description, builds the
 * scroll list, fills it with that cfgid's HolidayTimes_info rows and starts a timer that updates
 * the remaining time and closes the panel at zero. Each row shows progress against its goal.
 * Collecting sends the type's request, marks the row collected locally and redraws it, and the
 * matching response closes the waiting indicator and shows the received items.
 */
using UnityEngine;
using cs;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Tornevex
{
    public class UITimes : UIPanel
    {
        EM_HolidayType _eMHoliday;
        ScrollViewAsync _scroll;
        List<HolidayTimes_info> _allinfos;
        List<ItemInfo> _rewards;
        Timer _timer;
        string _cfgid;
        /// <summary>
        /// Index of the last requested reward, kept for the response handlers' config lookup.
        /// </summary>
        int _rewardIndex;

        public UITimes()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITimes] OnStart");
        }

        public virtual void OnInit(EM_HolidayType eMHoliday)
        {
            _eMHoliday = eMHoliday;
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(_eMHoliday).cfgid;
            Debuger.Log("[UITimes OnInit]cfgid=" + _cfgid);
            // The description key is built from the Holiday_info id found by casting the type to
            // int.
            SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get((int)eMHoliday).id));
            InitList();

            _allinfos = HolidayTimes_info.GetByCfgId(_cfgid);
            FillList();

            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        void InitList()
        {
            var list = FindObject("HolidayList");
            _scroll = list.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();
            _scroll.SetProfab((GameObject)GameUtils.LoadObject("UI/Holiday/", "HolidayUnit"));
            _scroll.SetHandler(SetUnit);
            _scroll.SetCompare(Compare);
        }

        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(_eMHoliday) <= 0)
            {
                CloseSelfOnly();
            }
        }

        public void SetLeftTime()
        {
            var timeStr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(_eMHoliday));
            SetTextValue("Panel/TxtTime", timeStr);
        }

        void FillList()
        {
            // Rows are added in config order and then sorted through Compare.
            foreach(var info in _allinfos)
            {
                _scroll.Add(info);
            }
            _scroll.Sort(false);
        }

        /// <summary>
        /// Returns the difference of the two indexes, negative when info1 has the smaller one;
        /// indexes 2 and 5 give -3.
        /// </summary>
        int Compare(object info1, object info2)
        {
            return (info1 as HolidayTimes_info).index - (info2 as HolidayTimes_info).index;
        }

        /// <summary>
        /// Renders one row. The button is enabled only when the count reaches the goal and the
        /// reward is not yet collected. The label is set in sequence so that later checks win: Get,
        /// then NotComplete below the goal, then AlreadyGot if collected. For count 3 and goal 5
        /// the button is disabled and reads NotComplete.
        /// </summary>
        void SetUnit(GameObject unit, object oInfo)
        {
            HolidayTimes_info info = oInfo as HolidayTimes_info;
            var times = Singleton<HolidayData>.Instance.GetTimes(_eMHoliday);
            var goalTimes = info.goal;
            var getted= Singleton<HolidayData>.Instance.IsRewardGetted(_eMHoliday, info.index);
            SetImage(unit, "Panel/imgIcon", info.icon);
            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_times_info_name_" + info.id));
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_times_info_desc_" + info.id));
            // The progress text, e.g. 3/5, goes into the language template as a single argument.
            var str = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_CurentTimes"), times
                + "/" + goalTimes);
            SetTextValue(unit, "txtDesc2", str);
            var getButton = FindComponent<Button>(unit, "Button");
            getButton.interactable = (times >= goalTimes && !getted);
            SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_Get"));
            if (times < goalTimes)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_NotComplete"));
            }
            if (getted)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }

            // The listener captures this row's info, so a click collects the reward shown on that
            // row.
            BindListener(FindObject(unit, "Button"), ()=>OnUnitClick(info));
        }

        
        /// <summary>
        /// The row is marked collected and redrawn before any server reply, which disables its
        /// button at once.
        /// </summary>
        void OnUnitClick(HolidayTimes_info info)
        {
            C2S_HolidayTimes(info.index);
            Singleton<HolidayData>.Instance.SetRewardGetted(_eMHoliday, info.index);
            _scroll.Refresh(info, false);
        }

        #region net
        /// <summary>
        /// Each of the three holiday types maps to its own request message carrying the reward
        /// index. The waiting indicator opens after the switch, and each response handler closes
        /// it.
        /// </summary>
        void C2S_HolidayTimes(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            _rewardIndex = index;
            switch (_eMHoliday)
            {
                case EM_HolidayType.DEFEND_TIMES:
                    C2S_HolidayDefendTimes msg1 = new C2S_HolidayDefendTimes
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        index = index,
                    };
                    Singleton<NetManager>.Instance.Send(msg1);
                    break;
                case EM_HolidayType.ARENA_TIMES:
                    C2S_HolidayArenaTimes msg2 = new C2S_HolidayArenaTimes
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        index = index,
                    };
                    Singleton<NetManager>.Instance.Send(msg2);
                    break;
                case EM_HolidayType.ALTAR_ROB_TIMES:
                    C2S_HolidayAltarRobTimes msg3 = new C2S_HolidayAltarRobTimes
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        index = index,
                    };
                    Singleton<NetManager>.Instance.Send(msg3);
                    break;
            }
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        /// <summary>
        /// Closes the waiting indicator opened by C2S_HolidayTimes and shows the returned items
        /// with no close callback.
        /// </summary>
        public void on_S2C_HolidayDefendTimes(S2C_HolidayDefendTimes data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayTimes_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items),null);
        }

        public void on_S2C_HolidayArenaTimes(S2C_HolidayArenaTimes data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayTimes_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
        }

        public void on_S2C_HolidayAltarRobTimes(S2C_HolidayAltarRobTimes data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayTimes_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
        }
        #endregion
    }
}
