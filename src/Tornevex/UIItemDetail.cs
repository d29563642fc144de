/*
 * Shows a shop detail panel from the UI/Shop prefab for shop id 13, 14 or 15. OnInit stores the
 * id, starts a timer whose callback OnTimer keeps rewriting the remaining-time text, and calls one
 * fill method. That method writes the icon, name, price text, time and description from Shop_info
 * and LangData. Each fill method binds the OK button to OnBuy with the same id, and the cancel
 * button closes the panel with a sound.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;



namespace Tornevex

{
    public class UIItemDetail : UIPanel

    {

        /// <summary>
        /// Timer created in OnInit and tied to this panel's gameObject, with OnTimer as its
        /// callback.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Shop id passed to OnInit, which OnTimer reads to choose the remaining-time string. It
        /// stays 0 until OnInit runs, and while it is 0 OnTimer writes nothing.
        /// </summary>
        private int sId;



        protected override void InitPrefabPath()

        {

            prefab_path = "UI/Shop/";

            prefab_name = "shopTip2";

        }



        protected override void BindListeners()

        {

            BindListener("panel/btnCancel", OnBtnClose, EventTriggerType.PointerClick);

        }



        protected override void OnStart()

        {

            Debuger.Log("[UIItemDetail] OnStart");

        }



        public virtual void OnInit(int id)

        {

            Debuger.Log("[UIItemDetail OnInit]");

            virtualParent = this;

            sId = id;

            // Each fill method also writes txt_time itself, so the text is set when the panel
            // opens, whenever the timer first fires.
            _timer = TimeUtils.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();



            // An id other than 13, 14 or 15 fills nothing and leaves the prefab's defaults. The
            // timer still runs, but OnTimer then writes nothing either.
            if (id == 13) FillCardInfo(id);

            if (id == 14) FillNormalInfo(id);

            if (id == 15) FillSuperInfo(id);

        }



        private void OnBtnClose(BaseEventData eventData)

        {

            SoundManager.Instance.PlayOneShot("ui_view_close");

            CloseSelf();

        }



        public void OnTimer(int count)

        {

            // Looks up txt_time on every tick rather than caching it. These branches match the id
            // checks in OnInit.
            if (sId == 13) FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetCardLeftTimeStr();

            if (sId == 14) FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetNormalCardLeftTimeStr();

            if (sId == 15) FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetSuperCardLeftTimeStr();

        }



        private void FillCardInfo(int shopId)

        {

            var info = Shop_info.Get(shopId);

            FindObject("panel/Panel_icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            FindObject("panel/txt_name").GetComponent<Text>().text = LangData.Instance.Get("shop_info_name_" + shopId);

            FindObject("panel/txtMsg_2").GetComponent<Text>().text = info.price.ToString();

            FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetCardLeftTimeStr();

            // The lambda captures shopId, so OnBuy receives the same id the panel was filled with.
            BindListener(FindObject("panel/btnOk"), () => OnBuy(shopId));

            FindObject("panel/Panel_expain/Scroll/Viewport/Text").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Shop_Card_Desc");

        }



        private void FillNormalInfo(int shopId)

        {

            var info = Shop_info.Get(shopId);

            FindObject("panel/Panel_icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            FindObject("panel/txt_name").GetComponent<Text>().text = LangData.Instance.Get("shop_info_name_" + shopId);

            // Unlike the id 13 layout, this hides Image_icon and shows a localized price label
            // instead of the numeric price.
            FindObject("panel/Image_icon").SetActive(false);

            FindObject("panel/txtMsg_2").GetComponent<Text>().text = LangData.Instance.Get("shop_info_price_label_" + shopId);

            FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetNormalCardLeftTimeStr();

            BindListener(FindObject("panel/btnOk"), () => OnBuy(shopId));

            FindObject("panel/Panel_expain/Scroll/Viewport/Text").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Shop_Normal_Desc");

        }



        private void FillSuperInfo(int shopId)

        {

            var info = Shop_info.Get(shopId);

            FindObject("panel/Panel_icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            FindObject("panel/txt_name").GetComponent<Text>().text = LangData.Instance.Get("shop_info_name_" + shopId);

            FindObject("panel/Image_icon").SetActive(false);

            FindObject("panel/txtMsg_2").GetComponent<Text>().text = LangData.Instance.Get("shop_info_price_label_" + shopId);

            FindObject("panel/txt_time").GetComponent<Text>().text = ShopData.Instance.GetSuperCardLeftTimeStr();

            BindListener(FindObject("panel/btnOk"), () => OnBuy(shopId));

            FindObject("panel/Panel_expain/Scroll/Viewport/Text").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Shop_Super_Desc");

        }



        private void OnBuy(int shopId)

        {

            if (shopId == 13)

            {

                // The request carries NetManager's oseq and time along with the id. The panel
                // closes and a waiting popup is shown right after sending, before any reply
                // arrives.
                var req = new cs.C2S_ShopBuy() { oseq = NetManager.Instance.oseq, tm = NetManager.Instance.time, id = shopId };

                NetManager.Instance.Send(req);

                CloseSelf();

                PopManager.Instance.ShowWaiting();

            }

        }

    }

}
