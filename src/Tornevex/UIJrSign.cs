/*
 * Shows the JR sign-in holiday as a one-column list of reward rows, reusing the UICharge prefab
 * under the object name UIJrSign. OnStart loads the config rows for the holiday's cfgid, builds
 * the list and starts a timer whose callback updates the countdown and closes the panel when time
 * runs out. OnInit fills and sorts the rows. Claiming a row sends C2S_HolidayJRSign, marks the
 * reward as taken in HolidayData right away and redraws the row. The server reply closes the
 * waiting indicator and shows the received items.
 */
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.UI;
namespace Tornevex
{
    public class UIJrSign : UIPanel
    {
        private ScrollViewAsync _scroll;
        private List<HolidayJrSign_info> _allinfos;
        private List<ItemInfo> _rewards;
        private Timer _timer;
        /// <summary>
        /// Config id from the JR_SIGN HolidayUnitInfo, which selects both the list rows and the row
        /// looked up when the reply arrives.
        /// </summary>
        private string _cfgid;
        /// <summary>
        /// Index of the last claim sent, which the reply handler uses to find the config row.
        /// </summary>
        private int _rewardIndex;
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
            object_name = "UIJrSign";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIJrSign] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.JR_SIGN).cfgid;
            _allinfos = HolidayJrSign_info.GetByCfgId(_cfgid);
            InitList();
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        //当界面自定义初始化完成后触发
        public virtual void OnInit()
        {
            Debuger.Log("[UIJrSign OnInit]cfgid="+_cfgid);
            SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_"+Holiday_info.Get(9).id));
            FillList();
        }
        private void InitList()
        {
            var scrollSkin = FindObject("HolidayList");
            _scroll = scrollSkin.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();
            _scroll.SetProfab((GameObject)GameUtils.LoadObject("UI/Holiday/", "HolidayUnit"));
            _scroll.SetHandler(this.SetUnit);
            _scroll.SetCompare(Compare);
        }

        public void OnTimer(int count)
        {
            SetLeftTime();
            // Once the JR_SIGN time left reaches zero or less, the panel closes itself.
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.JR_SIGN) <= 0)
            {
                CloseSelfOnly();
            }
        }
        public void SetLeftTime()
        {
            var time = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.JR_SIGN));
            SetTextValue("Panel/TxtTime", time);//活动剩余时间
        }
        private void FillList()
        {
            foreach (var info in _allinfos)
            {
                _scroll.Add(info);
            }
            _scroll.Sort(false);
        }
        private int Compare(object info1,object info2)
        {
            // Returns the difference of the indices, so indices 3 and 1 give 2. The positive
            // result means the first sorts after the second under the usual comparer rule.
            return (info1 as HolidayJrSign_info).index - (info2 as HolidayJrSign_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {
            var info = oInfo as HolidayJrSign_info;
            // GetJrSignState values: 0 is already got, 1 is claimable, 2 is not started, and -1 or
            // any other value keeps the out-of-date label. Only state 1 enables the button.
            var state = Singleton<HolidayData>.Instance.GetJrSignState(info.index);
            SetImage(unit, "Panel/imgIcon", info.icon);
            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_jr_sign_info_name_" + info.id));
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("holiday_jr_sign_info_desc_" + info.id));
            SetTextValue(unit, "txtDesc2", string.Empty);//签到活动隐藏文本位置，复用活动列表prefab
            var btnGet = FindComponent<Button>(unit, "Button");
            btnGet.interactable = state == 1;
            BindListener(btnGet.gameObject, () => OnUnitClick(info));
            // The out-of-date label is the default, and it is overwritten below for states 0, 1
            // and 2.
            SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_OutOfDate"));

            if (state == -1)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_OutOfDate"));
            }
            if (state == 0)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot"));
            }
            if (state == 1)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_Get"));
            }
            if (state == 2)
            {
                SetTextValue(unit, "Button/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_NotStart"));
            }
        }
        private void OnUnitClick(HolidayJrSign_info info)
        {
            C2S_GetReward(info.index);
            // The row is marked as taken right after sending, so the redraw shows the new state
            // before the reply arrives.
            Singleton<HolidayData>.Instance.SetRewardGetted(cs.EM_HolidayType.JR_SIGN, info.index);
            _scroll.Refresh(info, false);
        }
        private void C2S_GetReward(int index)
        {
            Debuger.Log("领取奖励index="+index);
            _rewardIndex = index;
            var info = new C2S_HolidayJRSign()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                index = index
            };
            Singleton<NetManager>.Instance.Send(info);
            // The waiting indicator stays up until on_S2C_HolidayJRSign closes it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_HolidayJRSign(cs.S2C_HolidayJRSign data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // The items tip is pushed only when a config row exists for the stored index and
            // cfgid.
            var holidayInfo = HolidayJrSign_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            if (holidayInfo != null)
            {
                this.PushPanel<UIItemsTip>(new object[]{ItemUtils.GetItemDetailInfos(data.items), null});
            }
        }
    }
}
