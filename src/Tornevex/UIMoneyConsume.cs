/*
 * Shows the money-consume holiday rewards as a one-column scrolling list, with one row per reward
 * tier of the running holiday config and a countdown that closes the panel when the event ends.
 * OnStart reads the config, builds the list, starts the timer and listens for holiday red-dot
 * events, and OnInit sets the description and fills the list. Each row compares the player's
 * consume total with the tier goal. A claim sends a request, marks the tier claimed locally and
 * redraws the row, and the server reply closes the waiting popup and shows the items received.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
using System.Collections.Generic;
using System;

namespace Tornevex
{
    public class UIMoneyConsume : UIPanel {

        /// <summary>
        /// Created in InitList. FillList, the event listener, SetUnit and OnUnitClick all use it,
        /// so InitList must run before any of them.
        /// </summary>
        private ScrollViewAsync _scroll;
        private List<HolidayMoneyConsume_info> _allinfos;
        private List<ItemInfo> _rewards;
        private Timer _timer;
        /// <summary>
        /// Config id of the running money-consume holiday, used to select its reward tiers.
        /// </summary>
        private string _cfgid;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
            object_name = "UIMoneyConsume";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMoneyConsume] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_CONSUME_REWARD).cfgid;
            _allinfos = HolidayMoneyConsume_info.GetByCfgId(_cfgid);

            InitList();
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
            // When a red-dot event names this holiday, every row is redrawn from HolidayData. The
            // parameter is converted through its string form with Enum.Parse, which throws if the
            // text is neither an EM_HolidayType name nor a number.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_HOLIDAY_REDDOT, (param) =>
            {
                if(param != null)
                {
                    EM_HolidayType id = (EM_HolidayType)Enum.Parse(typeof(EM_HolidayType), param.ToString());
                    if(id == EM_HolidayType.MONEY_CONSUME_REWARD) {
                        _scroll.RefreshAll(false);
                    }
                }
            });
        }

        //初始化界面：界面数据，界面文本
        public virtual void OnInit()
        {
            // OnStart must already have run, because FillList reads _allinfos and _scroll.
            Debuger.Log("[UIMoneyConsume OnInit]cfgid=" + _cfgid);
            SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(4).id));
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
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_CONSUME_REWARD) <= 0) {
                CloseSelfOnly();
            }
        }

        public void SetLeftTime()
        {
            string timestr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_CONSUME_REWARD));
            SetTextValue("Panel/TxtTime", timestr);
        }

        private void FillList()
        {
            foreach (HolidayMoneyConsume_info tinfo in _allinfos)
            {
                _scroll.Add(tinfo);
            }
            _scroll.Sort(false);
        }

        /// <summary>
        /// Sorts in ascending order of index. For indexes 4 and 1 the result is 3, which is
        /// positive, so index 1 comes first.
        /// </summary>
        private int Compare(object info1, object info2)
        {
            return (info1 as HolidayMoneyConsume_info).index - (info2 as HolidayMoneyConsume_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {            
            HolidayMoneyConsume_info info = oInfo as HolidayMoneyConsume_info;
            bool isGotted = Singleton<HolidayData>.Instance.IsMoneyConsumeRewardGetted(info.index);
            ItemDetailInfo itemInfo = info.gift.items[0];

            SetImage(unit, "Panel/imgIcon", info.gift_icon);
            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_money_consume_info_name_" + info.id));
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_money_consume_info_desc_" + info.id));

            int curConsume = Singleton<HolidayData>.Instance.GetMoneyConsumeConsume();
            int goal = info.goal;
            // Shortfall to the goal, clamped at zero. Goal 200 with 50 consumed gives 150, while
            // 300 consumed gives -100, which is shown as 0.
            int moreConsume = goal - curConsume;
            moreConsume = moreConsume >= 0 ? moreConsume : 0;
            SetTextValue(unit, "txtDesc2", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_ConsumeMore"), moreConsume));

            Button btnBuy = FindComponent<Button>(unit, "Button");
            // A row is claimable only when the goal is met and the tier is not yet claimed.
            btnBuy.interactable = (moreConsume == 0) && !isGotted;
            BindListener(btnBuy.gameObject, delegate
            {
                OnUnitClick(info);
            });

            if (isGotted)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }
        }

        private void OnUnitClick(HolidayMoneyConsume_info info)
        {
            //领取
            C2S_HolidayMoneyConsumeReward(info.index);
            // Marks the tier claimed locally before the reply, so the redraw disables the button
            // and shows the already-got label.
            Singleton<HolidayData>.Instance.SetRewardGetted(EM_HolidayType.MONEY_CONSUME_REWARD, info.index);
            _scroll.Refresh(info, false);
        }

        //C2S
        private void C2S_HolidayMoneyConsumeReward(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            C2S_HolidayMoneyConsumeReward req = new C2S_HolidayMoneyConsumeReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                index = index
            };
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_HolidayMoneyConsumeReward(S2C_HolidayMoneyConsumeReward data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            HolidayMoneyConsume_info info = HolidayMoneyConsume_info.GetByIndexCfgId(data.index, _cfgid);

            // Opens the item tip panel with the items the server returned.
            PushPanel<UIItemsTip>(new object[] { ItemUtils.GetItemDetailInfos(data.items), null });
        }
    }
}
