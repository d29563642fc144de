/*
 * Runs a twelve-cell lucky wheel for the LUCKY_WHEEL holiday event. OnStart reads the event's
 * config id, lays out the cell icons and counts, and wires up a WheelComp whose step and end
 * callbacks light cells as it spins. A spin button sends C2S_HolidayLuckyWheel with the current
 * multiplier and starts rolling. The server reply stores the landing index and the reward items,
 * which EndRoll shows in a UIItemsTip; closing that tip refreshes the lights, counts and buttons.
 * The free button appears while free spins remain, and after that the paid button and a multiplier
 * selector take over.
 */
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tornevex
{
    public class UILuckyWheel : UIPanel
    {
        private WheelComp _wheel;
        private int _rewardIndex;
        private List<ItemInfo> _rewards;
        private Timer _timer; // 活动计时器
        private int _multyTimes;
        private string _cfgid;

        private int multyIndex;
        private int _multyIndex
        {
            get { return multyIndex; }
            set
            {
                multyIndex = value;
                // The multiplier comes from the LUCKYWHEEL_MULTY_TIMES constant entry at this
                // index, so every write to _multyIndex also changes the rate sent to the server
                // and the cost shown.
                _multyTimes = GameConst_info.GetIntValue("LUCKYWHEEL_MULTY_TIMES", multyIndex);
            }
        }

        #region PanelMgr

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UILuckyWheel";
        }

        #endregion

        #region 事件绑定

        protected override void BindListeners()
        {
            BindListener("Panel/PanelDouble/ButtonDouble", onButtonDouble);
            BindListener("Panel/Button", OnButton);
            BindListener("Panel/ButtonFree", OnButtonFree);
        }

        #endregion

        protected override void OnStart()
        {
            Debuger.Log("[UIWheelLucky] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.LUCKY_WHEEL).cfgid;
            // Assigning through the property loads _multyTimes for index 0 before SetUIInfo shows
            // the multiplier and the cost.
            _multyIndex = 0;
            SetUIInfo();

            _wheel = gameObject.AddComponent<WheelComp>();
            _wheel.count = 12;
            _wheel.OnNextCallBack = DoRoll;
            _wheel.OnEndCallback = EndRoll;

            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        #region 静态显示布局UI逻辑

        public virtual void OnInit()
        {
            Debuger.Log("[UIWheelLucky OnInit]cfgid=" + _cfgid);
        }

        #endregion

        #region 跑马灯

        public void OnTimer(int count)
        {
            SetLeftTime();

            // While time remains, each tick only refreshes the countdown; once it reaches zero or
            // less, the panel closes itself.
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.LUCKY_WHEEL) <= 0)
            {
                CloseSelfOnly();
            }
        }

        #endregion

        #region UIPanel

        private void InitUnitsData()
        {
            var cfgInfo = HolidayLuckWheel_info.GetByCfgId(_cfgid);

            // Config row i fills cell i+1, because cell names start at 1; a row with an item count
            // of 5 shows X5.
            for (int i = 0; i < cfgInfo.Count; i++)
            {
                var trans = GetUnit(i + 1);
                var info = cfgInfo[i];

                SetImage(trans,"Image",info.item.icon);
                SetTextValue(trans,"Txt_ico", "X"+info.item.count);
            }
        }

        private void InitUnitsLight()
        {
            for (int i = 1; i <= 12; i++)
            {
                DarkUnit(i);
            }

            // After every cell is darkened, cell 1 is lit with no fade, so it stays as the steady
            // highlight.
            LightUnit(1, false);
        }

        /// <summary>
        /// 开始滚动
        /// </summary>
        public void StartRoll()
        {
            // The three spin controls stay non-interactable until EndRoll enables them again, so a
            // second spin cannot start while the wheel turns.
            _wheel.StartRoll(1);
            FindObject("Panel/ButtonFree").GetComponent<Button>().interactable = false;
            FindObject("Panel/Button").GetComponent<Button>().interactable = false;
            FindObject("Panel/PanelDouble/ButtonDouble").GetComponent<Button>().interactable = false;
        }

        /// <summary>
        /// 正在步进
        /// </summary>
        /// <param name="index"></param>
        private void DoRoll(int index)
        {
            GameObject unit = GetUnit(index);
            
            //点亮格子
            LightUnit(index);
        }

        /// <summary>
        /// 滚动结束
        /// </summary>
        /// <param name="index"></param>
        private void EndRoll(int index)
        {
            Debuger.Log("停在了第" + index + "个格子");
            // ShowRewards uses the items stored by on_S2C_HolidayLuckyWheel, so the server reply
            // has to arrive before the wheel stops.
            ShowRewards();
            //点亮，失去焦点
            LightUnit(index, false);

            FindObject("Panel/ButtonFree").GetComponent<Button>().interactable = true;
            FindObject("Panel/Button").GetComponent<Button>().interactable = true;
            FindObject("Panel/PanelDouble/ButtonDouble").GetComponent<Button>().interactable = true;
        }

        #endregion

        #region 控件

        private GameObject GetUnit(int index)
        {
            return FindObject("Panel/PanelIcon/Panel" + index);
        }

        private void LightUnit(int index, bool tweenDark = true)
        {
            GameObject panelUnit = GetUnit(index);
            GameObject light = FindObject(panelUnit, "Image2");
            GameObject light2 = FindObject(panelUnit, "Image2/Image2");

            light.SetActive(true);
            // Full alpha is set first; with tweenDark false the cell stays fully lit, which
            // EndRoll uses to hold the landing cell.
            light.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

            if (tweenDark)
            {
                // LeanTween drives a value from 1 to 0 over 0.6 seconds, and each update applies
                // that value as the alpha of both glow images.
                LeanTween.value(light, 1f, 0f, 0.6f).setOnUpdate( (float val) => {
                    light.GetComponent<Image>().color = new Color(1f, 1f, 1f, val);
                    light2.GetComponent<Image>().color = new Color(1f, 1f, 1f, val);
                });
            }
        }

        private void DarkUnit(int index)
        {
            GameObject panelUnit = GetUnit(index);
            // Hiding Image2 also hides its child glow image, because Unity deactivates children
            // together with their parent.
            FindObject(panelUnit, "Image2").SetActive(false);
        }

        public void SetUIInfo()
        {
            InitUnitsData();
            InitUnitsLight();
            SetLeftTime();
            // A minTimes of 1 hides the free-spin count labels when no free spins remain.
            SetLeftTimes(1);
            SetMulty();
            SetRollButton();
        }

        /// <summary>
        /// 显示本次奖励
        /// </summary>
        private void ShowRewards()
        {
            var cfgID = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.LUCKY_WHEEL).cfgid;
            var cfgInfo = HolidayLuckWheel_info.Get(_rewardIndex);
            Debuger.Log("获得奖励" + _rewardIndex);
            // OnRewardClose is passed as the pop callback, so the wheel refreshes only after the
            // reward tip is closed.
            this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(_rewards), new PopManager.PopCallBack(OnRewardClose));
        }

        private void OnRewardClose(string results)
        {
            InitUnitsLight();
            SetLeftTimes(1);
            SetRollButton();
            SetMulty();
        }

        /// <summary>
        /// 显示剩余时间
        /// </summary>
        public void SetLeftTime()
        {
            string tmpStr = Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_LeftTime");
            var leftTimeStr = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.LUCKY_WHEEL));
            // The language string serves as a format template, with the day/hour/minute/second
            // text as argument {0}.
            SetTextValue("Panel/TxtTime", string.Format(tmpStr, leftTimeStr));
        }

        //显示免费次数
        private void SetLeftTimes(int minTimes = 1)
        {
            int leftTimes = Singleton<HolidayData>.Instance.GetLuckWheelFreeTimes();
            SetTextValue("Panel/TxtNumber", leftTimes);
            // Both labels follow one rule; with minTimes 0, as OnButtonFree passes, any count of
            // zero or more keeps them visible.
            FindObject("Panel/TxtNum").SetActive(leftTimes >= minTimes);
            FindObject("Panel/TxtNumber").SetActive(leftTimes >= minTimes);
        }

        /// <summary>
        /// 设置倍数
        /// </summary>
        private void SetMulty()
        {
            var leftTimes = Singleton<HolidayData>.Instance.GetLuckWheelFreeTimes();
            // The multiplier selector shows only when the free-spin count is zero or less.
            FindObject("Panel/PanelDouble").SetActive(leftTimes <= 0);
            SetTextValue("Panel/PanelDouble/Text", "X" + _multyTimes);
        }

        /// <summary>
        /// 设置按钮
        /// </summary>
        private void SetRollButton()
        {
            var leftTimes = Singleton<HolidayData>.Instance.GetLuckWheelFreeTimes();
            // Exactly one of the free and paid buttons is active: the free one while the count is
            // above zero, the paid one otherwise.
            FindObject("Panel/ButtonFree").SetActive(leftTimes > 0);
            FindObject("Panel/Button").SetActive(leftTimes <= 0);

            // The cost label reads a constant key with the multiplier embedded; for example, a
            // _multyTimes of 2 gives LUCKYWHEEL_MULTY_COST(2).
            string key = string.Format("LUCKYWHEEL_MULTY_COST({0})", _multyTimes);
            SetTextValue("Panel/Button/TexMoney",GameConst_info.GetValue(key));
        }

        /// <summary>
        /// C2S_HolidayLuckyWheel
        /// </summary>
        private void C2S_HolidayLuckyWheel()
        {
            Debuger.Log("发送rate = " + _multyTimes);
            // The rate field carries the current multiplier, and oseq and tm are read from
            // NetManager at send time.
            var data = new C2S_HolidayLuckyWheel
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                rate = _multyTimes,
            };
            //Send
            Singleton<NetManager>.Instance.Send(data);
        }

        public void on_S2C_HolidayLuckyWheel(S2C_HolidayLuckyWheel data)
        {
            _rewardIndex = data.index;
            // Setting targetIndex tells the wheel where to stop, and the items are kept for
            // ShowRewards.
            _wheel.targetIndex = _rewardIndex;
            _rewards = data.items;
            Debuger.Log("获得了第" + _rewardIndex + "个奖励");
        }

        #endregion

        public void onButtonDouble()
        {
            // Cycles the index through 0 to 3 and wraps around (3 becomes 0), then refreshes the
            // multiplier and cost labels.
            _multyIndex = (_multyIndex + 1)%(4);
            SetMulty();
            SetRollButton();
        }

        private void OnButton()
        {
            // The price is looked up with _multyTimes; the request is sent and the spin starts
            // only if CostMoney succeeds, and otherwise nothing happens.
            var money = GameConst_info.GetIntValue("LUCKYWHEEL_MULTY_COST", _multyTimes);
            if (Singleton<MoneyData>.Instance.CostMoney(money))
            {
                C2S_HolidayLuckyWheel();
                Singleton<HolidayData>.Instance.AddLuckyWheelTimes(1);
                StartRoll();
            }
        }

        private void OnButtonFree()
        {
            C2S_HolidayLuckyWheel();
            Singleton<HolidayData>.Instance.AddLuckyWheelTimes(1);
            StartRoll();
            // Passing 0 keeps the count labels visible during the spin, even if the free count has
            // dropped to zero.
            SetLeftTimes(0);
        }
    }
}
