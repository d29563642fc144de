/*
 * Shows a purchase confirmation for one shop entry. OnInit fills the name and price from the entry
 * id and wires the OK button, which sends a buy request carrying that id and closes the panel;
 * Cancel only closes it. OnInit must run before OK can buy anything, because the OK listener is
 * bound there rather than in BindListeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;
using UnityEngine.Networking;

namespace Tornevex
{
    public class UIBuyConfirm : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Shop/";
            prefab_name = "shopTip";
        }

        protected override void BindListeners()
        {
            BindListener("panel/btnCancel", OnBtnClose);
        }

        #region 事件处理
        protected override void OnStart()
        {
            Debuger.Log("[UIBuyConfirm] OnStart");
        }
        #endregion

        #region 功能处理
        public virtual void OnInit(int id)
        {
            Debuger.Log("[UIBuyConfirm OnInit]");
            virtualParent = this;

            var info = Shop_info.Get(id);

            FindObject("panel/txt_name").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_name_" + id);
            FindObject("panel/txtMsg_2").GetComponent<Text>().text = info.price.ToString();
            // The lambda captures id, so the request sent later names the same entry whose name
            // and price are shown here.
            BindListener(FindObject("panel/btnOk"), () => OnBuy(id));
        }

        void OnBuy(int shopId)
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");
            // Sequence and time are read from NetManager when the button is clicked, not when the
            // panel was opened.
            var req = new C2S_ShopBuy()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = shopId,
            };
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
            CloseSelf();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
        #endregion
    }
}
