/*
 * A dialog for buying weapon advance stones. The count starts at 10 and the add and reduce buttons
 * change it. Each change redraws the count and a total of count times the WEAPON_ADV_STONE_PRICE
 * constant. Buying deducts money and sends the purchase, the reply shows a success tip, and the
 * cancel button runs the caller's callback before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
	public class UIWeaponTip : UIPanel
    {
        [XLua.CSharpCallLua]
        public delegate void CallBack();
        private CallBack _closeCallBack;
        /// <summary>
        /// Reset to 10 in OnInit each time the dialog is opened.
        /// </summary>
        private int _buyCount = 10;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Horse/";
            prefab_name = "HorseTip";
        }

        protected override void BindListeners()
        {
	        BindListener("panel/btnOk", this.OnBtnBuy);

	        BindListener("panel/btnCancel", this.OnBtnClose);

	        BindListener("panel/ButtonADD",this.OnBtnAdd);

	        BindListener("panel/ButtonReduce",this.OnBtnReduce);

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIWeaponTip] OnStart");

            SetTextValue("txtMsg", Singleton<LangData>.Instance.Get("u_WeaponTip_txtMsg"));
			SetImage("panel/Ico", "UGUI/UI/ico/ico_WeaponAdvance");
        }

		public void OnInit(CallBack closeCallBack)
	    {
			_closeCallBack = closeCallBack;
		    _buyCount = 10;

			RefreshUI();
		}

		private void RefreshUI()
		{
			SetTextValue("panel/txtNumber", _buyCount);
			SetTextValue("panel/txtMoney", _buyCount * GameConst_info.GetIntValue("WEAPON_ADV_STONE_PRICE"));

			// The reduce button is disabled at 1, so the button alone cannot take the count below
			// 1.
			bool interactable = _buyCount > 1;
			FindObject("panel/ButtonReduce").GetComponent<Button>().interactable = interactable;
		}

		private void OnBtnAdd()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			_buyCount++;
			RefreshUI();
		}

		private void OnBtnReduce()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			_buyCount--;
			RefreshUI();
		}

		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			if (_closeCallBack != null)
			{
				_closeCallBack();
			}
			CloseSelf();
		}

		/// <summary>
		/// The purchase request is sent only if CostMoney reports success. For example, 10 stones
		/// cost 10 times the price constant. The dialog stays open after buying.
		/// </summary>
		private void OnBtnBuy()
        {
			SoundManager.Instance.PlayOneShot("ui_buy_item");
			// 花费钻石
			int cost = _buyCount * GameConst_info.GetIntValue("WEAPON_ADV_STONE_PRICE");
			if (Singleton<MoneyData>.Instance.CostMoney(cost))
			{
				// 购买武器进阶石
				Singleton<WeaponData>.Instance.C2S_WeaponBuyAdvanceStone(_buyCount);
			}
		}

		public void on_S2C_WeaponBuyAdvanceStone(S2C_WeaponBuyAdvanceStone data)
		{
			// Only a zero return code gives feedback. Any other code shows nothing.
			if (data.ret == 0)
			{
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Buy_Succ"));
			}
		}
	}
}
