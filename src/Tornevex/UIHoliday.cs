/*
 * Runs the holiday activity window: a one-row tab list of the holidays that HolidayData reports as
 * open, plus an area that shows the chosen activity's sub-panel. OnStart picks a current holiday
 * if none is set and builds the tab scroll view. OnInit then fills the tabs and opens the current
 * holiday. Clicking a tab stores the choice in the shared HolidayData singleton, moves the
 * highlight, and either reactivates a sub-panel child that already exists or pushes a new one.
 * Tabs are matched to holidays by GameObject name, which must equal the enum member name.
 */
using UnityEngine;
using System;
using cs;
namespace Tornevex
{
	public class UIHoliday : UIPanel
	{
	    /// <summary>
	    /// Built in InitMenuButtons and used later by the red-dot listener, UpdateMenuButtons and
	    /// the holiday push handler.
	    /// </summary>
	    private ScrollViewAsync _scrollViewAsync;
	    private GameObject _curTabUnit;

		protected override void InitPrefabPath() 
		{
			this.prefab_path = "UI/Holiday/";
			this.prefab_name = "UIHoliday";
		}

		protected override void BindListeners() 
		{
			BindListener("bg/Panel/btnClose", OnBtnClose);
			// The red-dot event carries the holiday type as an object whose ToString gives an enum
			// member name, and only that tab is redrawn. A null parameter is ignored.
			Singleton<EventManager>.Instance.AddListener(gameObject,EM_Event.EVT_HOLIDAY_REDDOT, (param) => 
			{
				if (param != null)
				{
					cs.EM_HolidayType eMHoliday = (cs.EM_HolidayType)Enum.Parse(typeof(cs.EM_HolidayType), param.ToString());
					_scrollViewAsync.Refresh(eMHoliday, false);
				}
			});
		}

		protected override void OnStart() 
		{
			Debuger.Log("[UIHoliday] OnStart");
			SoundManager.Instance.PlayOneShot("ui_view_open");
			// A double-open event closes this window, and the index it carries is not read by
			// DoubleCall.
			Singleton<EventManager>.Instance.AddListener(gameObject,cs.EM_Event.EVT_DOUBLE_OPEN,delegate(object value)
			{
				DoubleCall((int)value);
			});
            // When no holiday has been chosen yet, the first entry from GetHolidays becomes
            // current, so UpdateMenuButtons can centre on it and OnInit can open it.
            if (Singleton<HolidayData>.Instance.eMCurHoliday == EM_HolidayType.NONE)
            {
				var temp = Singleton<HolidayData>.Instance.GetHolidays();
                Singleton<HolidayData>.Instance.eMCurHoliday = (EM_HolidayType)temp[0].em_holidayType;
			}
			InitMenuButtons();
		}
		
		private void DoubleCall(int index)
		{
			OnBtnClose();
		}

		//当界面自定义初始化完成后触发
		public virtual void OnInit()
		{
			Debuger.Log("[UIHoliday OnInit]");
			// Tabs are added before the click is simulated, so SwitchButton can find and highlight
			// the current tab.
			UpdateMenuButtons();
			OnListButtonClick(Singleton<HolidayData>.Instance.eMCurHoliday);
		}

		void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			this.CloseSelfOnly();
		}


		//加载
		void InitMenuButtons()
		{
			// The scroll view is added to the tab root at runtime, and SwitchButton later reads
			// that same object's ScrollRect content to reach the tab children.
			var tabRoot = FindObject("PanelTab/TabList");
		    _scrollViewAsync = tabRoot.AddComponent<ScrollViewAsync>();
		    _scrollViewAsync.SetRows(1);
		    _scrollViewAsync.SetDatas();
            // Each tab is made from the TabUnit prefab and filled by SetButtonUnit, and
            // HolidayData.Compare decides their order.
            _scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Holiday/", "TabUnit"));
            _scrollViewAsync.SetHandler(this.SetButtonUnit);
            _scrollViewAsync.SetCompare(HolidayData.Compare);
		}
		//当服务器下发所有活动信息后菜单按钮刷新显示
		void UpdateMenuButtons()
		{
			// Only holidays for which IsOpen returns true get a tab, and the list is then centred
			// on the current holiday. This also runs again on each S2C_HolidayPushStart.
			var temp = Singleton<HolidayData>.Instance.GetHolidays();
			foreach(HolidayUnitInfo infos in temp)
			{
				var type = (EM_HolidayType)infos.em_holidayType;
				if (!Singleton<HolidayData>.Instance.IsOpen(type)) continue;
				_scrollViewAsync.Add(type);
			}
			_scrollViewAsync.ScrollToCenter(Singleton<HolidayData>.Instance.eMCurHoliday);
		}

		//设置单元格数据
        void SetButtonUnit(GameObject unit,object key)
		{
			// The holiday is read back from the tab's name, so a tab named LUCKY_WHEEL yields
			// EM_HolidayType.LUCKY_WHEEL. The key argument is not read.
			EM_HolidayType eMHoliday = (EM_HolidayType)Enum.Parse(typeof(EM_HolidayType), unit.name);
			Holiday_info holidayBaseInfo = Holiday_info.Get((int)eMHoliday);
			FindComponent<UnityEngine.UI.Image>(unit,"Icon").sprite = GameUtils.LoadSprite(holidayBaseInfo.activity_icon);
			// The larger name background is shown only when the language is en.
			if (GameUtils.GetLang() == "en")
			{
				unit.transform.Find("Img_Name_Big_Bg").gameObject.SetActive(true);
			}
			else
			{
				unit.transform.Find("Img_Name_Big_Bg").gameObject.SetActive(false);
			}
			unit.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text= Singleton<LangData>.Instance.Get("holiday_info_name_" + (int)eMHoliday);
            //适配JR活动
			if (eMHoliday == cs.EM_HolidayType.JR_EXCHANGE)
			{
				// JR_EXCHANGE replaces the generic name and icon with the HolidayJr_info row for
				// the cfgid stored in its HolidayUnitInfo.
				var cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE).cfgid;
				var jrinfo = HolidayJr_info.GetByCfgId(cfgid);
				unit.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Singleton<LangData>.Instance.Get("holiday_jr_info_name_" + jrinfo.id);
				FindComponent<UnityEngine.UI.Image>(unit, "Icon").sprite = GameUtils.LoadSprite(jrinfo.activity_icon);
			}

            //高亮
			bool isSelect = eMHoliday == Singleton<HolidayData>.Instance.eMCurHoliday;
			// Img2 and e_HolidayBnt together mark the selected state, the same pair that
			// SwitchButton toggles on a click.
			unit.transform.Find("Img2").gameObject.SetActive(isSelect);
			unit.transform.Find("e_HolidayBnt").gameObject.SetActive(isSelect);

            //红点
			bool isred = Singleton<HolidayData>.Instance.HolidayUnitRedDot(eMHoliday);
            // The dot child is optional in the prefab, and tabs without it show no red dot.
            if (unit.transform.Find("dot") != null)
            {
                unit.transform.Find("dot").gameObject.SetActive(isred);
            }

            // The closure captures this tab's holiday, so each button opens its own activity.
            BindListener(unit.transform.Find("Button"), delegate
            {
                OnListButtonClick(eMHoliday);
            });
		}
		void OnListButtonClick(cs.EM_HolidayType eMHoliday)
		{
			// The choice is written to HolidayData first, so tabs the scroll view redraws later
			// also highlight it.
			Singleton<HolidayData>.Instance.eMCurHoliday = eMHoliday;
			SoundManager.Instance.PlayOneShot("ui_view_switch");
			SwitchButton(eMHoliday);
			// DEFEND_TIMES, ARENA_TIMES and ALTAR_ROB_TIMES share one panel class. Types with no
			// case only change the highlight and play the sound.
			switch (eMHoliday)
			{
                case EM_HolidayType.Five_Star_Rate: OpenFiveStar();break;
                case EM_HolidayType.LUCKY_WHEEL: OpenLuckyWheel(); break;
                case EM_HolidayType.MONEY_WHEEL: OpenMoneyWheel(); break;
                case EM_HolidayType.MONEY_CHARGE_REWARD: OpenMoneyCharge(); break;
                case EM_HolidayType.MONEY_CONSUME_REWARD: OpenMoneyConsume(); break;
                case EM_HolidayType.SLOTS: OpenSlot(); break;
                case EM_HolidayType.DISCOUNT_SALE_BUY: OpenDiscount(); break;
                case EM_HolidayType.DEFEND_TIMES:
                case EM_HolidayType.ARENA_TIMES:
                case EM_HolidayType.ALTAR_ROB_TIMES: OpenTimes(eMHoliday); break;
                case EM_HolidayType.JR_EXCHANGE: OpenExchange(); break;
                case EM_HolidayType.OPEN_SERVER_RANK: OpenServerRank(); break;
                case EM_HolidayType.DAILY_CHARGE: OpenDailyCharge(); break;
                case EM_HolidayType.MONTH_LEAP: OpenMonthLeap(); break;
                case EM_HolidayType.JR_SIGN: OpenJrSign(); break;
                case EM_HolidayType.CARD_FB_DOUBLE: OpenCardDouble(); break;
                case EM_HolidayType.ALTAR_ROB_DOUBLE: OpenAltarDouble(); break;
                case EM_HolidayType.LIFE_DOUBLE: OpenLifeDouble(); break;
                case EM_HolidayType.MINE_DOUBLE: OpenMineDouble(); break;
                case EM_HolidayType.RED_BAG: OpenRedBag(); break;
                case EM_HolidayType.Share_Times : OpenShare(); break;
                default: break;
			}
		}

        private void OpenFiveStar()
        {
            // Reuse a sub-panel already created under this window, and push a new one only when
            // none matches.
            if (!ShowIfExist("UIFiveStar"))
                this.PushPanel<UIFiveStar>();
        }

        void OpenLuckyWheel()
        {
            if (!ShowIfExist("UILuckyWheel"))
                this.PushPanel<UILuckyWheel>();
        }
        void OpenMoneyWheel()
        {
            if (!ShowIfExist("UIMoneyWheel"))
                this.PushPanel<UIMoneyWheel>();
        }
        void OpenMoneyCharge()
        {
            if (!ShowIfExist("UIMoneyCharge"))
                this.PushPanel<UIMoneyCharge>();
        }
        void OpenMoneyConsume()
        {
            if (!ShowIfExist("UIMoneyConsume"))
                this.PushPanel<UIMoneyConsume>();
        }
        void OpenSlot()
        {
            if (!ShowIfExist("UISlot"))
                this.PushPanel<UISlot>();
        }
        void OpenDiscount()
        {
            if (!ShowIfExist("UIDiscount"))
                this.PushPanel<UIDiscount>();
        }
        void OpenTimes(EM_HolidayType eMHoliday)
        {
            // Each times holiday gets its own instance named after its type, so ARENA_TIMES gives
            // UITimesARENA_TIMES and ShowIfExist can tell the three apart.
            var panelName = "UITimes" + eMHoliday;
            if (!ShowIfExist(panelName))
                this.PushPanel<UITimes>(eMHoliday).SetName(panelName);
        }
        void OpenExchange()
        {
            if (!ShowIfExist("UIExchange"))
                this.PushPanel<UIExchange>();
        }
        void OpenServerRank()
        {
            if (!ShowIfExist("UIOpenRank"))
                this.PushPanel<UIOpenRank>();
        }
        void OpenDailyCharge()
        {
            if (!ShowIfExist("UIDailyCharge"))
                this.PushPanel<UIDailyCharge>();
        }
        void OpenMonthLeap()
        {
            if (!ShowIfExist("UIMonthLeap"))
			this.PushPanel<UIMonthLeap>();
        }
        void OpenJrSign()
        {
            if (!ShowIfExist("UIJrSign"))
                this.PushPanel<UIJrSign>();
        }
        void OpenCardDouble()
        {
            if (!ShowIfExist("UICardDouble"))
                this.PushPanel<UICardDouble>();
        }
        void OpenAltarDouble()
        {
            if (!ShowIfExist("UIAltarDouble"))
                this.PushPanel<UIAltarDouble>();
        }
        void OpenLifeDouble()
        {
            if (!ShowIfExist("UILifeDouble"))
                this.PushPanel<UILifeDouble>();
        }
        void OpenMineDouble()
        {
            if (!ShowIfExist("UIMineDouble"))
                this.PushPanel<UIMineDouble>();
        }
        void OpenRedBag()
        {
            if (!ShowIfExist("UIRedBag"))
                this.PushPanel<UIRedBag>();
        }
        void OpenShare()
        {
            if (!ShowIfExist("UIShare"))
                this.PushPanel<UIShare>();
        }

		void SwitchButton(cs.EM_HolidayType emHoliday)
		{
			// Walks every tab under the scroll content and turns on the selected pair only for the
			// tab whose name equals the holiday's enum name.
			GameObject tabRoot = FindObject("PanelTab/TabList");
			UnityEngine.UI.ScrollRect scrollRect = tabRoot.GetComponent<UnityEngine.UI.ScrollRect>();
			for (int i = 0; i < scrollRect.content.childCount; i++)
			{
				Transform child = scrollRect.content.GetChild(i);
				if (child.gameObject.name == emHoliday.ToString())
				{
					child.Find("Img2").gameObject.SetActive(true);
					child.Find("e_HolidayBnt").gameObject.SetActive(true);
				}
				else
				{
					child.Find("Img2").gameObject.SetActive(false);
					child.Find("e_HolidayBnt").gameObject.SetActive(false);
				}
			}
		}
        bool ShowIfExist(string panelName)
        {
            bool haveExist = false;
            // Sub-panels are taken to be direct children whose names contain UI, and other
            // children are left alone. The match is activated and every other sub-panel is hidden,
            // so only one shows. With no match all of them are hidden and false is returned.
            for (int i = 0, max = gameObject.transform.childCount; i < max; ++i)
            {
                Transform child = gameObject.transform.GetChild(i);
                if (!child.gameObject.name.Contains("UI"))
                    continue;
                if (child.gameObject.name == panelName)
                {
                    child.gameObject.SetActive(true);
                    haveExist = true;
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            return haveExist;
        }
		public void on_S2C_HolidayPushStart(S2C_HolidayPushStart data)
		{
			// A server holiday-start push fills the tabs again from the latest open list.
			UpdateMenuButtons();
		}
    }
}
