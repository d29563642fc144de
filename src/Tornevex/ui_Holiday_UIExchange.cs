/*
 * Runs a holiday exchange panel that shows the player's holiday-currency balance, lets them top it
 * up with a free claim or a paid purchase, and lists exchange entries that spend that currency on
 * rewards. OnStart resolves the active JR_EXCHANGE holiday config and fills the header texts.
 * OnInit builds a one-column list of exchange entries sorted by index and starts a timer that
 * updates the countdown and closes the panel when time runs out. Each action calls a local cost
 * method first, then sends a request and shows a waiting popup. The matching on_S2C handler closes
 * that popup and refreshes the balance and list.
 */
namespace Tornevex
{
	using System.Collections.Generic;
	using UnityEngine;
	using cs;


	public class UIExchange : UIPanel
	{
		/// <summary>
		/// Config id of the current JR_EXCHANGE holiday unit; HolidayJr_info rows looked up by it
		/// supply the purchase cost, amounts and item icon.
		/// </summary>
		private string _jrCfgid;
		/// <summary>
		/// Set in OnStart and read in OnInit and the exchange response, so it selects both the
		/// listed rows and the row looked up by _rewardIndex.
		/// </summary>
		private string _exchangeCfgid;
		private List<HolidayJrExchange_info> _allinfos;
		private Timer _timer;
		private ScrollViewAsync _scroll;
		/// <summary>
		/// Index of the last exchange request, kept so the response handler can resolve which entry
		/// was claimed.
		/// </summary>
		private int _rewardIndex;
		private string _holidayName;
		private string _itemName;
		private string _itemIcon;

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/Holiday/";
			prefab_name = "UIExchange";
		}

		protected override void BindListeners()
		{
			BindListener("Panel/ButtonFree", OnBtnFree);
			BindListener("Panel/Button", OnBtnBuy);
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIExchange] OnStart");
			_jrCfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE).cfgid;
			_exchangeCfgid = "jrdh01";
			// holidayId is only used to build language keys for the holiday and item names.
			int holidayId = HolidayJr_info.GetByCfgId(_jrCfgid).id;
			var info = HolidayJr_info.GetByCfgId(_jrCfgid);
			_holidayName = Singleton<LangData>.Instance.Get("holiday_jr_info_name_" + holidayId);
			_itemName = Singleton<LangData>.Instance.Get("holiday_jr_info_item_name_" + holidayId);
			_itemIcon = info.item_icon;
			SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(8).id, _itemName));

			InitUI();
		}

		public virtual void OnInit()
		{
			Debuger.Log("[UIExchange OnInit]");

			InitList();
			_allinfos = HolidayJrExchange_info.GetByCfgId(_exchangeCfgid);
			FillList();

			// The timer is bound to this panel's gameObject and calls OnTimer, which both
			// refreshes the countdown and closes the panel at zero.
			_timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
		}

		private void InitUI()
		{
			SetJrUI();
			SetItemNum();
			ChangeBuyButton();
		}

		private void OnBtnFree()
		{
			SoundManager.Instance.PlayOneShot("ui_buy_item");
			// The free claim uses up one free time before sending, and the request goes out
			// without any success check.
			Singleton<HolidayData>.Instance.CostJrExchangeFreeTimes(1);
			C2S_HolidayJRBuy(true);
		}

		private void OnBtnBuy()
		{
			SoundManager.Instance.PlayOneShot("ui_buy_item");
			var holidayjr = HolidayJr_info.GetByCfgId(_jrCfgid);
			// The paid request is sent only when CostMoney returns true, so a failed payment sends
			// nothing.
			if (Singleton<MoneyData>.Instance.CostMoney(holidayjr.add_cost))
				C2S_HolidayJRBuy(false);
		}

		private void InitList()
		{
			var obj = FindObject("HolidayList");
			_scroll = obj.AddComponent<ScrollViewAsync>();
			_scroll.SetCols(1);
			_scroll.SetDatas();
			_scroll.SetProfab(GameUtils.LoadObject("UI/Holiday/", "HolidayUnit2"));
			_scroll.SetHandler(SetUnit);
			// Compare orders rows by their exchange index when FillList sorts the list.
			_scroll.SetCompare(Compare);
		}

		private int Compare(object info1, object info2)
		{
			// Subtraction gives ascending order: indices 3 and 5 yield -2, so index 3 is placed
			// first.
			return (info1 as HolidayJrExchange_info).index - (info2 as HolidayJrExchange_info).index;
		}

		private void FillList()
		{
			foreach (var info in _allinfos)
			{
				_scroll.Add(info);
			}

			_scroll.Sort(false);
		}

		private void OnTimer(int count)
		{
			// Once the remaining time is zero or negative the panel closes and the countdown text
			// is not updated again.
			if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.JR_EXCHANGE) <= 0)
			{
				CloseSelfOnly();
				return;
			}
			SetLeftTime();
		}

		private void SetLeftTime()
		{
			string leftTime = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.JR_EXCHANGE));
			this.SetTextValue("Panel/TxtTime", leftTime);
		}
		private void SetJrUI()
		{
			var holidayjr = HolidayJr_info.GetByCfgId(_jrCfgid);

			SetTextValue("Panel/Txt1", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_JrExchange_ItemHave"), _itemName));
			SetTextValue("Panel/Button/Text", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_JrExchange_Button_Buy"), _itemName, holidayjr.add_num));
			SetTextValue("Panel/Button/TexMoney", holidayjr.add_cost);
			SetTextValue("Panel/ButtonFree/Text", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_JrExchange_Button_Get"), _itemName, holidayjr.free_num));
			SetImage("Panel/Ico", _itemIcon);
		}

		private void SetItemNum()
		{
			var num = Singleton<HolidayData>.Instance.GetJrExchangeMoney();
			SetTextValue("Panel/TxtNumber", num);
		}

		private void ChangeBuyButton()
		{
			var freeTimes = Singleton<HolidayData>.Instance.JrExchangeFreeTimes();
			// Exactly one button is shown: with 2 free times only the free button, with 0 only the
			// paid button.
			FindObject("Panel/ButtonFree").SetActive(freeTimes > 0);
			FindObject("Panel/Button").SetActive(freeTimes <= 0);
		}

		private void SetUnit(GameObject unit, object oInfo)
		{
			var info = oInfo as HolidayJrExchange_info;
			// The balance is read each time a row is drawn, so redrawing rows re-evaluates every
			// button; with a balance of 40 and a cost of 50 the button is disabled.
			var moneynum = Singleton<HolidayData>.Instance.GetJrExchangeMoney();
			var costNum = info.cost;
			SetImage(unit, "Panel/imgIcon", info.icon);
			SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_jr_exchange_info_name_" + info.id));
			SetTextValue(unit, "txtDesc2", Singleton<LangData>.Instance.Get("holiday_jr_exchange_info_desc_" + info.id));
			SetTextValue(unit, "Button/txt", costNum);
			var btn = FindComponent<UnityEngine.UI.Button>(unit, "Button");
			btn.interactable = moneynum >= costNum;
			// The lambda captures this row's info, so each button exchanges its own entry.
			BindListener(btn.gameObject, () => OnUnitClick(info));
			SetImage(unit, "Button/Image", _itemIcon);
		}

		private void OnUnitClick(HolidayJrExchange_info info)
		{
			var moneynum = Singleton<HolidayData>.Instance.GetJrExchangeMoney();
			var costNum = info.cost;
			// The exchange request is sent only when CostJrExchangeMoney returns true.
			if (Singleton<HolidayData>.Instance.CostJrExchangeMoney(costNum))
				C2S_HolidayJRExchange(info.index);
		}

		private void C2S_HolidayJRBuy(bool isFree)
		{
			// type is 1 for a free claim and 0 for a paid purchase.
			var req = new C2S_HolidayJRBuy
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				type = isFree ? 1 : 0
			};
			Singleton<NetManager>.Instance.Send(req);
			Singleton<PopManager>.Instance.ShowWaiting();
		}

		public void on_S2C_HolidayJRBuy(S2C_HolidayJRBuy data)
		{
			Singleton<PopManager>.Instance.CloseWaiting();
			// The amount in the tip comes from the HOLIDAY_JREXCHANGE_MONEY_BUY constant, not from
			// the response data.
			var oneprice = GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_BUY");
			Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_ItemGet", _itemName, oneprice));
			// Free times may have changed, so the free/paid button choice is recomputed.
			ChangeBuyButton();
			OnItemCountChange();
		}
		private void C2S_HolidayJRExchange(int index)
		{
			Debuger.Log("领取奖励index=" + index);
			_rewardIndex = index;
			var req = new C2S_HolidayJRExchange
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				index = index
			};
			Singleton<NetManager>.Instance.Send(req);
			Singleton<PopManager>.Instance.ShowWaiting();
		}
		public void on_S2C_HolidayJRExchange(S2C_HolidayJRExchange data)
		{
			Singleton<PopManager>.Instance.CloseWaiting();
			var info = HolidayJrExchange_info.GetByIndexCfgId(_rewardIndex, _exchangeCfgid);
			// The rewards shown come from the items in the server response.
			PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
			OnItemCountChange();
		}

		public void OnItemCountChange()
		{
			SetItemNum();
			// The rows are redrawn along with the count because each row's button state depends on
			// the balance.
			_scroll.RefreshAll(false);
		}
	}
}
