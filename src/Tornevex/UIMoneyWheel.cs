/*
 * Runs a paid twelve-cell holiday prize wheel for the event's current config id. OnStart fills the
 * cells, builds a WheelComp whose step and stop callbacks light cells, and starts a one-second
 * countdown that closes the panel when the event's time runs out. A button press charges the
 * player and sends the roll request. It also updates the local roll count and starts the spin. The
 * server reply fills in the target cell and the reward list that WheelComp and the stop handler
 * use. Closing the reward popup calls SetUIInfo, which redraws the whole panel and sets the
 * button's state again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIMoneyWheel : UIPanel
    {
        /// <summary>
        /// Spin driver added in OnStart; its targetIndex is set from the server reply, and it
        /// reports each step and the final stop through the callbacks.
        /// </summary>
        private WheelComp _wheel;
        private int _rewardIndex;
        /// <summary>
        /// Items from the latest server reply; ShowRewards hands them to the popup when the wheel
        /// stops.
        /// </summary>
        private List<cs.ItemInfo> _rewards;
        private Timer _timer;

        private string _cfgid;//活动id

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIMoneyWheel";
        }

        protected override void BindListeners()
        {
            BindListener("Panel/Button", OnButton);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMoneyWheel] OnStart");
            // The config id must be read before SetUIInfo, because InitUnitsData looks up the cell
            // table by it.
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).cfgid;
            SetUIInfo();
            _wheel = gameObject.AddComponent<WheelComp>();
            // Matches the twelve cell objects Panel1 to Panel12 that GetUnit and InitUnitsLight
            // address.
            _wheel.count = 12;
            _wheel.OnNextCallBack = (index) =>
            {
                DoRoll(index);
            };
            _wheel.OnEndCallback = (index) =>
            {
                EndRoll(index);
            };
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer).Triggle();
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIMoneyWheel OnInit]cfgid=" + _cfgid);
        }

        /// <summary>
        /// Runs every second. It redraws the countdown and closes only this panel once the event's
        /// remaining seconds reach zero or below.
        /// </summary>
        public void OnTimer(int count)
        {
            SetLeftTime();
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_WHEEL) <= 0)
            {
                CloseSelfOnly();
            }
        }


        /// <summary>
        /// Config row i goes to cell i+1, so infos[0] fills Panel1. The amount shown is looked up
        /// by the row's own index field, not by its position in the list.
        /// </summary>
        private void InitUnitsData()
        {
            List<HolidayMoneyWheel_info> infos = HolidayMoneyWheel_info.GetByCfgId(_cfgid);
            for (int i = 0; i < infos.Count; i++)
            {
                HolidayMoneyWheel_info info = infos[i];
                var unit = GetUnit(i + 1);
                SetImage(unit, "Image", info.icon);
                SetTextValue(unit, "Txt_ico", "X" + Singleton<HolidayData>.Instance.GetMoneyWheelReward(info.index));
            }
        }

        /// <summary>
        /// Resets every cell to dark and leaves cell 1 lit with no fade, as the wheel's resting
        /// state.
        /// </summary>
        private void InitUnitsLight()
        {
            for (int i = 1; i <= 12; i++)
            {
                DarkUnit(i);
            }
            LightUnit(1, false);
        }

        /// <summary>
        /// Disables the button for the whole spin; only SetUIInfo, run after the reward popup
        /// closes, sets it again.
        /// </summary>
        public void StartRoll()
        {
            _wheel.StartRoll(1);
            FindObject("Panel/Button").GetComponent<Button>().interactable = false;
        }

        private void OnButton()
        {
            //扣费
            int cost = Singleton<HolidayData>.Instance.GetMoneyWheelCost();
            // Nothing is sent or spun unless CostMoney reports the charge succeeded.
            if (Singleton<MoneyData>.Instance.CostMoney(cost))
            {
                C2S_HolidayMoneyWheel();
                // Raises the local roll count right away, so SetRollTimes shows one fewer roll
                // left before the server answers.
                Singleton<HolidayData>.Instance.AddMoneyWheelTimes(1);
                SetRollTimes();
                StartRoll();
            }
        }

        /// <summary>
        /// Called on each step of the spin; the fading highlight leaves a short trail behind the
        /// moving cell.
        /// </summary>
        private void DoRoll(int index)
        {
            GameObject unit = GetUnit(index);
            LightUnit(index);
        }

        private void EndRoll(int index)
        {
            Debuger.Log("停在了第" + index + "个格子");
            // The popup's close callback leads back to SetUIInfo, which is what re-enables the
            // button.
            ShowRewards();
            // Lights the stop cell with no fade, so it stays lit until the next SetUIInfo darkens
            // every cell.
            LightUnit(index, false);
        }


        /// <summary>
        /// Cell indices are 1-based: index 5 finds "Panel/PanelIcon/Panel5".
        /// </summary>
        private GameObject GetUnit(int index)
        {
            return FindObject("Panel/PanelIcon/Panel" + index);
        }

        /// <summary>
        /// Shows the cell's highlight image at full alpha. When tweenDark is true, it fades that
        /// image and its nested child from alpha 1 to 0 over 0.6 seconds, but the object stays
        /// active until DarkUnit hides it.
        /// </summary>
        private void LightUnit(int index, bool tweenDark = true)
        {
            var unit = GetUnit(index);
            var light = FindObject(unit, "Image2");
            var light2 = FindObject(unit, "Image2/Image2");
            light.SetActive(true);
            light.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            if (tweenDark)//是否以逐渐变暗的形式消除高亮状态
            {
                LeanTween.value(light, 1, 0, 0.6f).setOnUpdate((float val) =>
                {
                    light.GetComponent<Image>().color = new Color(255, 255, 255, val);
                    light2.GetComponent<Image>().color = new Color(255, 255, 255, val);
                });
            }
        }

        private void DarkUnit(int index)
        {
            var unit = GetUnit(index);
            FindObject(unit, "Image2").SetActive(false);
        }

        /// <summary>
        /// Rebuilds the whole panel from current data: the cell icons and amounts, the light state,
        /// the rolls left, the money figures and the button.
        /// </summary>
        public void SetUIInfo()
        {
            InitUnitsData();
            InitUnitsLight();
            SetRollTimes();
            SetMoneyLimit();
            SetRollButton();
        }
        private void ShowRewards()
        {
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(_rewards), new PopManager.PopCallBack(OnRewardClose));
        }

        private void OnRewardClose(string results)
        {
            SetUIInfo();
        }

        public void SetLeftTime()
        {
            string str = Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_LeftTime");
            string timestr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.MONEY_WHEEL));
            SetTextValue("Panel/TxtTime", string.Format(str, timestr));
        }

        private void SetRollTimes()
        {
            // hdata.value holds the number of rolls already used; rolls left is the configured
            // total minus that. For example, a total of 10 with 3 used shows 7.
            int rollTimes = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).hdata.value;
            int leftRollTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES") - rollTimes;
            SetTextValue("Panel/TxtNumber", leftRollTimes);
            Debuger.Log("已使用次数" + rollTimes);
        }

        private void SetMoneyLimit()
        {
            int getMoney = Singleton<HolidayData>.Instance.GetMoneyWheelCharge();
            int moneyLimit = Singleton<HolidayData>.Instance.GetMoneyWheelLimit();
            // Clamped at zero: a limit of 500 with 620 already charged gives -120, so 0 is shown.
            int leftMoneCanGet = moneyLimit - getMoney;
            leftMoneCanGet = leftMoneCanGet > 0 ? leftMoneCanGet : 0;
            SetTextValue("Panel/TxtMoney1", getMoney);
            SetTextValue("Panel/TxtMoney2", leftMoneCanGet);
        }

        private void SetRollButton()
        {
            // Repeats the rolls-left and money figures from SetRollTimes and SetMoneyLimit, so the
            // button's state is worked out on its own.
            int rollTimes = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).hdata.value;
            int leftRollTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES") - rollTimes;
            int totalMoney = Singleton<MoneyData>.Instance.GetMoney();
            int cost = Singleton<HolidayData>.Instance.GetMoneyWheelCost();
            int getMoney = Singleton<HolidayData>.Instance.GetMoneyWheelCharge();
            int moneyLimit = Singleton<HolidayData>.Instance.GetMoneyWheelLimit();
            int leftMoneCanGet = moneyLimit - getMoney;
            leftMoneCanGet = leftMoneCanGet > 0 ? leftMoneCanGet : 0;
            FindObject("Panel/Button").GetComponent<Button>().interactable = leftRollTimes > 0 && totalMoney >= cost && leftMoneCanGet == 0;
            // Shows the per-roll cost on the button itself.
            SetTextValue("Panel/Button/TexMoney", cost);
        }

        #region 网络
        private void C2S_HolidayMoneyWheel()
        {
            var req = new C2S_HolidayMoneyWheel
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send(req);
        }
        /// <summary>
        /// Sets the stop cell on the spinning wheel and stores the items that ShowRewards will
        /// display when the spin ends.
        /// </summary>
        public void on_S2C_HolidayMoneyWheel(S2C_HolidayMoneyWheel data)
        {
            _rewardIndex = data.index;
            _wheel.targetIndex = _rewardIndex;
            _rewards = data.items;
            Debuger.Log("获得了第" + _rewardIndex + "个奖励");
        }
        #endregion 网络
    }
}
