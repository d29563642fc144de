/*
 * Panel for redeeming a gift code. The OK button reads the input field and, when it is not empty,
 * sends a C2S_UseCode request and shows a waiting popup. on_S2C_UseCode closes that popup and, on
 * success, pushes a UIReceive panel with the returned items. The OK button is bound only when
 * OnInit runs, while the close button is bound through BindListeners.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIPackage : UIPanel
    {
        public UIPackage()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Setting/";
            prefab_name = "UIPackage";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerUp);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIPackage] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIPackage OnInit]");
            initUI();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void initUI()
        {
            var btnDoSubmit = FindObject("btnOk");
            UIPanel.BindListener(btnDoSubmit, this.GetGift);
        }

        private void GetGift()
        {
            var str = FindObject("InputField").GetComponent<InputField>().text;
            // Only an exactly empty string is rejected, so input made only of whitespace is still
            // sent as the code.
            if (string.Empty == str)
            {
                PopManager.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Package_Input_Null"));
            }
            else
            {
                //发送C2S_UseCode 消息 cdk为激活码
                C2S_UseCode req = new C2S_UseCode
                {
                    oseq = NetManager.Instance.oseq,
                    tm = NetManager.Instance.time,
                    cdk = str
                };
                NetManager.Instance.Send(req);
                PopManager.Instance.ShowWaiting();
            }
        }

        public void on_S2C_UseCode(cs.S2C_UseCode data)
        {
            // The waiting popup is closed for every reply, and a reply whose ret is not Ok gets no
            // further feedback here.
            PopManager.Instance.CloseWaiting();

            if (data.ret == (int)S2C_UseCode.Code.Ok)
            {
                // The items from the reply are passed straight to the UIReceive panel.
                GlobalVar.LayerUI.PushPanel<UIReceive>(data.items);
            }
        }
    }
}
