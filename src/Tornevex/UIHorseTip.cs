/*
 * Lets the player choose how many advance stones to buy, starting at 10, and shows the gold cost
 * as count times the configured stone price. Buying deducts the gold locally and sends a purchase
 * request; the reply only shows a success tip and leaves the panel open. The callback given to
 * OnInit runs when the panel is cancelled, letting the opener know the purchase panel is gone.
 */
namespace Tornevex
{
    using UnityEngine.UI;
    using XLua;


    public class UIHorseTip : UIPanel
    {
        private CallBack _closeCallBack;
        private int _buyCount;


        [CSharpCallLua]
        public delegate void CallBack();


        public UIHorseTip()
        {
            // Reset again in OnInit, so each opening starts at 10.
            _buyCount = 10;
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Horse/";
            prefab_name = "HorseTip";
        }

        protected override void BindListeners()
        {
            BindListener("panel/btnOk", OnBtnBuy);
            BindListener("panel/btnCancel", OnBtnClose);
            BindListener("panel/ButtonADD", OnBtnAdd);
            BindListener("panel/ButtonReduce", OnBtnReduce);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIHorseTip] OnStart");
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
            // With a configured price of 20, the default 10 stones would cost 200 gold.
            SetTextValue("panel/txtMoney", _buyCount * GameConst_info.GetIntValue("HORSE_ADV_STONE_PRICE"));

            // The minus button is disabled at a count of 1, so the count never falls below 1
            // through the buttons.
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
                // In the advance panel this callback clears its purchase flag so later purchase
                // replies resume advancing.
                _closeCallBack();
            }

            CloseSelf();
        }

        private void OnBtnBuy()
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");

            int cost = _buyCount * GameConst_info.GetIntValue("HORSE_ADV_STONE_PRICE");          
            // The request is sent only if the gold could be deducted; otherwise nothing happens.
            if (Singleton<MoneyData>.Instance.CostMoney(cost)){
                Singleton<HorseData>.Instance.C2S_HorseBuyAdvanceStone(_buyCount);
            }      
        }



        //购买赤羽:
        public void on_S2C_HorseBuyAdvanceStone(cs.S2C_HorseBuyAdvanceStone data)
        {                 
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Buy_Succ"));
            }
        }  
    }
}
