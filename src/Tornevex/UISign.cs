/*
 * Shows the daily sign-in panel and sends the sign-in request. InitUI fills one slot per day up to
 * SignData.allC, ticks the days already claimed, and highlights the current day while it is still
 * unclaimed. The sign button sends C2S_Sign. A successful S2C_FirstSign or S2C_Sign reply calls
 * SignedBack, which reads the signed-day count again, shows that day's reward, ticks its slot and
 * locks the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex {
    public class UISign : UIPanel {
        public UISign() {
        }

        protected override void InitPrefabPath() {
            prefab_path = "UI/Sign/";
            prefab_name = "UISign";
        }

        protected override void BindListeners() {
            BindListener("btnClose", new System.Action<UnityEngine.EventSystems.BaseEventData>(this.OnBtnClose), UnityEngine.EventSystems.EventTriggerType.PointerClick);

        }

        protected override void OnStart()
        {
            Debuger.Log("[UISign] OnStart");
        }

        public virtual void OnInit() {
            Debuger.Log("[UISign OnInit]");

            InitUI();
        }

        void OnBtnClose(UnityEngine.EventSystems.BaseEventData eventData) {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void InitUI() {
            // The signed type chooses which Sign_info reward set is shown, together with the day
            // number.
            int time_start = Singleton<SignData>.Instance.GetSignedType();
            int day = Singleton<SignData>.Instance.GetSignedDays();
            bool is_today = Singleton<SignData>.Instance.IsSignToday();

            // Slot objects are found by name as UnitSing1 to UnitSing{allC}, so the prefab needs
            // one slot per day.
            for (int i = 1; i <= Singleton<SignData>.Instance.allC; i++) {
                Sign_info sign_info = Sign_info.Get(time_start, i);
                var Panel = this.FindObject("ImageList/UnitSing" + i);
                Panel.transform.Find("SignIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(sign_info.icon);
                Panel.transform.Find("Ico").GetComponent<Image>().sprite = GameUtils.LoadSprite(sign_info.item.ico);
                Panel.transform.Find("txtPrize").gameObject.GetComponent<Text>().text = sign_info.item.countDesc;

                // With day 3 and not signed today, slots 1 and 2 are ticked. With day 3 and signed
                // today, slots 1 to 3 are ticked.
                bool isSigned = i < day || (i == day && is_today);
                Panel.transform.Find("SignIcon/imgCheck").gameObject.SetActive(isSigned);

                // The highlight and day number appear only on the slot that can be claimed now.
                // Every other slot, including all of them once today is signed, has them turned
                // off.
                if (!is_today && i == day) {
                    Panel.transform.Find("Image").gameObject.SetActive(true);
                    Panel.transform.Find("e_Main2").gameObject.SetActive(true);
                    Panel.transform.Find("Image/Text1").gameObject.GetComponent<Text>().text = day.ToString();
                } else {
                    Panel.transform.Find("Image").gameObject.SetActive(false);
                    Panel.transform.Find("e_Main2").gameObject.SetActive(false);
                }
            }

            // The listener is bound even when signed today; in that case the button is made
            // non-interactable below.
            BindListener(this.FindObject("btnSign"), OnSign);

            if (is_today) {
                this.FindObject("btnSign/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_IS_Signed");
                this.FindObject("btnSign").GetComponent<Button>().interactable = false;
            } else {
                this.FindObject("btnSign/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_Can_Sign");
                this.FindObject("btnSign").GetComponent<Button>().interactable = true;
            }
        }

        private void OnSign() {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            var info = new cs.C2S_Sign() {
                oseq = Singleton<NetManager>.Instance.oseq,
            };
            // Only oseq is set on this request. The waiting popup is closed by either reply
            // handler.
            Singleton<NetManager>.Instance.Send(info);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        /// <summary>
        /// A first-time sign-in reply is handled the same way as a normal one.
        /// </summary>
        public void on_S2C_FirstSign(cs.S2C_FirstSign data) {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0) {
                SignedBack();
            }
        }

        public void on_S2C_Sign(cs.S2C_Sign data) {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0) {
                SignedBack();
            }
        }

        private void SignedBack() {
            // The day count is read when the reply arrives, and that day's slot and reward are the
            // ones updated.
            int day = Singleton<SignData>.Instance.GetSignedDays();
            int tym= Singleton<SignData>.Instance.GetSignedType();
            Sign_info sign_info = Sign_info.Get(tym, day);
            this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(sign_info.item_info), null);

            // Only the claimed slot is changed here, instead of running InitUI again for every
            // slot.
            var Panel = this.FindObject("ImageList/UnitSing" + day);
            Panel.transform.Find("SignIcon/imgCheck").gameObject.SetActive(true);
            Panel.transform.Find("Image").gameObject.SetActive(false);
            Panel.transform.Find("e_Main2").gameObject.SetActive(false);
            

            this.FindObject("btnSign/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_IS_Signed");
            this.FindObject("btnSign").GetComponent<Button>().interactable = false;
        }
    }
}
