/*
 * Shows the money-charge holiday rewards as a one-column scrolling list, with one row per reward
 * tier of the running holiday config and a countdown that closes the panel when the event ends.
 * OnStart reads the config, builds the list and starts the timer, and OnInit then fills the list.
 * Clicking a claimable row sends a claim, and the server reply shows the items received.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
using System.Collections.Generic;
using System;

namespace Tornevex
{
    public class UIMoneyCharge : UIPanel {

        /// <summary>
        /// Created in InitList. FillList, SetUnit and OnUnitClick all go through it, so InitList
        /// must run first.
        /// </summary>
        private ScrollViewAsync _scroll;
        private List<HolidayMoneyCharge_info> _allinfos;
        private List<ItemInfo> _rewards;
        private Timer _timer;
        /// <summary>
        /// Config id of the running money-charge holiday. It selects the reward tiers in OnStart
        /// and is looked up again in the reply handler.
        /// </summary>
        private string _cfgid;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
            object_name = "UIMoneyCharge";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMoneyCharge] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_CHARGE_REWARD).cfgid;
            _allinfos = HolidayMoneyCharge_info.GetByCfgId(_cfgid);
            SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(3).id));

            InitList();
            // The timer drives OnTimer, which refreshes the countdown text and checks whether the
            // event has ended.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        //初始化界面：界面数据，界面文本
        public virtual void OnInit()
        {
            // OnStart must already have run, because FillList reads the _allinfos and _scroll
            // values it sets.
            Debuger.Log("[UIMoneyCharge OnInit]cfgid=" + _cfgid);

            FillList();
        }

        private void InitList()
        {
            GameObject list = FindObject("HolidayList");
            _scroll = list.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();

            _scroll.SetProfab((GameObject)GameUtils.LoadObject("UI/Holiday/", "HolidayUnit"));
            _scroll.SetHandler(SetUnit);
            _scroll.SetCompare(Compare);
        }

        /// <summary>
        /// The panel closes once the left time reaches zero or goes below it.
        /// </summary>
        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_CHARGE_REWARD) <= 0) {
                CloseSelfOnly();
            }
        }

        public void SetLeftTime()
        {
            string timestr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_CHARGE_REWARD));
            SetTextValue("Panel/TxtTime", timestr);
        }

        private void FillList()
        {
            foreach (HolidayMoneyCharge_info tinfo in _allinfos)
            {
                _scroll.Add(tinfo);
            }
            _scroll.Sort(false);
        }

        /// <summary>
        /// Sorts in ascending order of index. For indexes 5 and 2 the result is 3, which is
        /// positive, so index 2 is placed first.
        /// </summary>
        private int Compare(object info1, object info2)
        {
            return (info1 as HolidayMoneyCharge_info).index - (info2 as HolidayMoneyCharge_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {            
            HolidayMoneyCharge_info info = oInfo as HolidayMoneyCharge_info;
            bool isGotted = Singleton<HolidayData>.Instance.IsMoneyChargeRewardGetted(info.index);
            ItemDetailInfo itemInfo = info.gift.items[0];

            SetImage(unit, "Panel/imgIcon", info.gift_icon);
            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_money_charge_info_name_" + info.id));
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_money_charge_info_desc_" + info.id));

            int curCharge = Singleton<HolidayData>.Instance.GetMoneyChargeCharge();
            int goal = info.goal;
            // Shortfall to the goal, clamped at zero. Goal 100 with 60 charged gives 40, while 150
            // charged gives -50, which is shown as 0.
            int moreCharge = goal - curCharge;
            moreCharge = moreCharge >= 0 ? moreCharge : 0;
            SetTextValue(unit, "txtDesc2", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_ChargeMore"), moreCharge));

            Button btnBuy = FindComponent<Button>(unit, "Button");
            // A row is claimable only when the goal is reached and the tier is still unclaimed.
            btnBuy.interactable = (moreCharge == 0) && !isGotted;
            BindListener(btnBuy.gameObject, delegate
            {
                OnUnitClick(info);
            });

            if (isGotted)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }
        }

        private void OnUnitClick(HolidayMoneyCharge_info info)
        {
            //领取
            C2S_HolidayMoneyChargeReward(info.index);
            // Marks the tier claimed locally right after sending, before the reply arrives. The
            // redraw then disables the button and shows the already-got label.
            Singleton<HolidayData>.Instance.SetRewardGetted(EM_HolidayType.MONEY_CHARGE_REWARD, info.index);
            _scroll.Refresh(info, false);
        }

        /// <summary>
        /// Builds a request from the network manager's oseq and time plus the tier index. The
        /// waiting popup shown here stays open until on_S2C_HolidayMoneyChargeReward closes it.
        /// </summary>
        private void C2S_HolidayMoneyChargeReward(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            C2S_HolidayMoneyChargeReward req = new C2S_HolidayMoneyChargeReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                index = index
            };
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_HolidayMoneyChargeReward(S2C_HolidayMoneyChargeReward data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            HolidayMoneyCharge_info info = HolidayMoneyCharge_info.GetByIndexCfgId(data.index, _cfgid);

            // Opens the item tip panel with the items the server returned.
            PushPanel<UIItemsTip>(new object[] { ItemUtils.GetItemDetailInfos(data.items), null });
        }
    }
}
