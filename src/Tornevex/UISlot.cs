/*
 * Runs a three-reel slot machine panel for the SLOTS holiday. OnStart builds one scroll list per
 * reel from the unitIds rows and, as each list finishes loading, attaches a SlotComp to it and
 * stores it in _slots. The paid or free button sends C2S_HolidaySlots, raises the slot count and
 * spins all reels. on_S2C_HolidaySlots then stores the reward items and tells each reel which id
 * to stop on. When reel 2 reports its end, the reward popup opens, and closing it refreshes the
 * counters and buttons.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UISlot : UIPanel
    {
        SlotComp[] _slots;
        int _rewardIndex;
        List<ItemInfo> _rewards;
        Timer _timer;
        string _cfgid;

        public UISlot()
		{
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UISolt";
            object_name = "UISlot";
        }

        protected override void BindListeners()
        {
            BindListener("Panel/Button", OnButton);
            BindListener("Panel/ButtonFree", OnButtonFree);
            BindListener("Panel/ButtonRule", OnButtonRule);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UISlot] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.SLOTS).cfgid;
            // Entries are filled by the complete handlers in InitComp, so each stays null until
            // its list has loaded; StartRoll and on_S2C_HolidaySlots index all three.
            _slots = new SlotComp[3];
            SetUIInfo();
            InitComp();

            // OnTimer runs from this timer. Both side animators start frozen at speed 0 and only
            // run between StartRoll and the end of reel 2.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
            FindComponent<Animator>("Panel/ImgLeft/Img2").speed = 0f;
            FindComponent<Animator>("Panel/ImgRinght/Img2").speed = 0f;
        }

        /// <summary>
        /// One row of ids per reel, in list order. SetUnit shows id % 10, so 13 renders Slot3, and
        /// 12 and 2 both render Slot2.
        /// </summary>
        static List<List<object>> unitIds = new List<List<object>>()
        {
            new List<object>(){13, 12, 1, 4, 3, 2, 11},
            new List<object>(){14, 11, 2, 3, 4, 1, 12},
            new List<object>(){12, 13, 4, 1, 2, 3, 14},
        };

        public virtual void OnInit()
        {
            Debuger.Log("[UISlot OnInit]cfgid=" + _cfgid);
        }

        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.SLOTS) <= 0)
            {
                CloseSelfOnly();
            }
        }

        void InitComp()
        {
            for (int i = 0; i < 3; i++)
            {
                var obj = FindObject("Panel/List" + (i + 1));
                var list = obj.AddComponent<ScrollViewAsync>();
                list.SetCols(1);
                list.SetDatas(unitIds[i]);
                list.SetProfab((GameObject)GameUtils.LoadObject("UI/Holiday/", "SlotUnit"));
                list.SetHandler(SetUnit);
                // Copies i so each complete handler writes its own reel slot instead of reading
                // the loop's final value.
                var index = i;
                list.SetCompleteHandler((rect) =>{
                    var slot = ((Component)rect).gameObject.AddComponent<SlotComp>();
                    _slots[index] = slot;
                    slot.ID = index;
                    // Reels get slowDlay 0, 1.5 and 3.0. midUnit is the unit for the row's sixth
                    // id and wrapUnit the unit for its second, e.g. 2 and 12 in row 0.
                    slot.slowDlay = 1.5f * index;
                    slot.midUnit = list.GetUnit(unitIds[index][5]);
                    slot.wrapUnit = list.GetUnit(unitIds[index][1]);
                    slot.OnEndCallback = EndRoll;
                });
            }
        }

        public void SetUnit(GameObject unit, object id)
        {
            var showid = (int)id % 10;
            SetImage(unit, "img", "UGUI/UI/Holiday/Slot" + showid);
        }

        private void OnButtonRule()
        {
            PushPanel<UISlotHelp>();
        }

        /// <summary>
        /// Only a successful CostMoney charge sends the request and starts the spin; the free
        /// button does not make this check.
        /// </summary>
        private void OnButton()
        {
            var cost = GameConst_info.GetIntValue("HOLIDAY_SLOT_COST");
            if (Singleton<MoneyData>.Instance.CostMoney(cost))
            {
                C2S_HolidaySlots();
                Singleton<HolidayData>.Instance.AddSlotTimes(1);
                StartRoll();
            }
        }

        private void OnButtonFree()
        {
            C2S_HolidaySlots();
            Singleton<HolidayData>.Instance.AddSlotTimes(1);
            StartRoll();
            // Passing 0 keeps the free-count labels visible even when the count is 0, where the
            // default of 1 would hide them.
            SetRollTimes(0);
        }

        public void StartRoll()
        {
            _slots[0].StartRoll();
            _slots[1].StartRoll();
            _slots[2].StartRoll();
            FindObject("Panel/ButtonFree").GetComponent<Button>().interactable = false;
            FindObject("Panel/Button").GetComponent<Button>().interactable = false;
            FindComponent<Animator>("Panel/ImgLeft/Img2").speed = 1f;
            FindComponent<Animator>("Panel/ImgRinght/Img2").speed = 1f;
            FindObject("Panel/e_SoltLeft").SetActive(true);
            FindObject("Panel/e_SoltRinght").SetActive(true);
        }

        /// <summary>
        /// Each reel calls this with its ID, and only reel 2 restores the animators, effects and
        /// buttons. ShowRewards needs _rewards to be set by on_S2C_HolidaySlots before this point.
        /// </summary>
        private void EndRoll(int rollId)
        {
            if (rollId == 2)
            {
                ShowRewards();
                FindComponent<Animator>("Panel/ImgLeft/Img2").speed = 0f;
                FindComponent<Animator>("Panel/ImgRinght/Img2").speed = 0f;
                FindObject("Panel/e_SoltLeft").SetActive(false);
                FindObject("Panel/e_SoltRinght").SetActive(false);
                // Both buttons become interactable here whatever the money is; OnRewardClose later
                // reapplies the cost check through SetRollButton.
                FindObject("Panel/ButtonFree").GetComponent<Button>().interactable = true;
                FindObject("Panel/Button").GetComponent<Button>().interactable = true;
            }
        }

        public void SetUIInfo()
        {
            SetLeftTime();
            SetRollTimes();
            SetRollButton();
        }

        void ShowRewards()
        {
            var cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.SLOTS).cfgid;

            var info = HolidaySlot_info.Get(_rewardIndex);
            Debuger.Log("获得奖励" + _rewardIndex + ": " + info.item.name);

            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(_rewards), new PopManager.PopCallBack(OnRewardClose));
        }

        private void OnRewardClose(string results)
        {
            SetRollTimes();
            SetRollButton();
        }

        public void SetLeftTime()
        {
            // The language entry is a format string that takes the DHMS text of the remaining
            // seconds.
            var content = Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_LeftTime");
            var timeStr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.SLOTS));
            SetTextValue("Panel/TxtTime", string.Format(content, timeStr));
        }

        void SetRollTimes(int minTimes=1)
        {
            var times = Singleton<HolidayData>.Instance.GetSlotFreeTimes();
            SetTextValue("Panel/TxtNumber", times);
            FindObject("Panel/TxtNum").SetActive(times >= minTimes);
            FindObject("Panel/TxtNumber").SetActive(times >= minTimes);
        }

        /// <summary>
        /// Only one of the two buttons is shown: the free one while freeTimes &gt; 0, the paid one
        /// otherwise. The paid button is enabled only if current money covers the configured cost.
        /// </summary>
        void SetRollButton()
        {
            var freeTimes = Singleton<HolidayData>.Instance.GetSlotFreeTimes();
            var cost = GameConst_info.GetIntValue("HOLIDAY_SLOT_COST");
            var currMoney = Singleton<MoneyData>.Instance.GetMoney();
            FindObject("Panel/ButtonFree").SetActive(freeTimes > 0);
            FindObject("Panel/Button").SetActive(freeTimes <= 0);
            SetTextValue("Panel/Button/TexMoney", cost);
            FindComponent<Button>("Panel/Button").interactable = (currMoney >= cost);
        }

        #region net

        void C2S_HolidaySlots()
        {
            C2S_HolidaySlots msg = new C2S_HolidaySlots
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send(msg);
        }
        /// <summary>
        /// data.index and _cfgid select a config row. rd.Next returns 0 up to Count - 1 and so
        /// picks one of the row's combinations, whose three entries become the stop ids for reels 0
        /// to 2.
        /// </summary>
        public void on_S2C_HolidaySlots(S2C_HolidaySlots data)
        {
            _rewardIndex = data.index;
            var info = HolidaySlot_info.GetByIndexCfgId(_rewardIndex, _cfgid);
            var rd = new System.Random();
            var showIndex = rd.Next(0, info.combinationArray.Count);
            Debuger.Log("随机到的展示方式序号:" + showIndex);
            
            for (int i = 0; i < 3; i++)
            {
                var id = info.combinationArray[showIndex][i];
                _slots[i].EndRoll(id, 0);
            }

            _rewards = data.items;
            Debuger.Log("获得了第" + _rewardIndex + "个奖励");
        }

        #endregion

    }
}
