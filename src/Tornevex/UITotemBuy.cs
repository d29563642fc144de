/*
 * Shows a purchase panel for one Fuwen_info entry, loaded from the UI/Totem/ prefab, and lets the
 * player buy it with soul or money. The caller runs OnInit with an id and a BuyCallBack, and
 * InitUI then fills in the icon, name, level cap and skill text. Depending on the entry's type
 * field, InitUI shows one of two button panels. A buy button gets a click listener only if the
 * balance read at setup covers the cost. A click spends the currency locally, adds the entry
 * locally, sends a C2S_TotemBuy request, passes the id to the stored callback and closes the
 * panel.
 */
using cs;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    public class UITotemBuy : UIPanel
    {
        public UITotemBuy()
        {
        }

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Totem/";
            this.prefab_name = "UITotemBuy";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITotemBuy] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }

        /// <summary>
        /// Stores the callback before building the UI because the buy handlers bound in InitUI call
        /// _cbBuy, so OnInit has to run before any buy button can be clicked.
        /// </summary>
        public virtual void OnInit(int id, BuyCallBack cb)
        {
            Debuger.Log("[UITotemBuy OnInit]");
            this._cbBuy = cb;
            this.InitUI(id);
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        private void InitUI(int id)
        {
            Fuwen_info fuwenInfo = Fuwen_info.Get(id);

            this.FindObject("TotemIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(fuwenInfo.icon);
            // The occupation icon is shown only when FuwenData says the entry's big_type needs
            // one, and its sprite comes from the series icon for small_type.
            if (Singleton<FuwenData>.Instance.IsNeedIcon(fuwenInfo.big_type))
            {
                this.FindObject("ico_Occup").gameObject.SetActive(true);
                this.FindObject("ico_Occup").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(fuwenInfo.small_type));
            }
            else
            {
                this.FindObject("ico_Occup").gameObject.SetActive(false);
            }

            this.FindObject("TextName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_name_" + id);
            // The level text is fixed at Lv.1 here rather than read from FuwenData.
            this.FindObject("txtLv").GetComponent<Text>().text = "Lv.1";
            // A max_lv of 0 shows the localized Totem_1 text instead of a numeric cap; any other
            // value shows a number, for example Lv.5 for a max_lv of 5.
            if (fuwenInfo.max_lv == 0)
            {
                this.FindObject("txtnum_Limit").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Totem_1");
            }
            else
            {
                this.FindObject("txtnum_Limit").GetComponent<Text>().text = "Lv." + fuwenInfo.max_lv;
            }
            this.FindObject("txt_TotemSkill").GetComponent<Text>().text = Singleton<FuwenData>.Instance.GetFuwenRateStr(id, 0) + Singleton<LangData>.Instance.Get("fuwen_info_desc_" + id);

            // Type 1 entries use btnPanel, which has a soul button and a money button; any other
            // type hides btnPanel and uses btnPanel2, which has only a money button.
            if (fuwenInfo.type == 1)
            {
                this.FindObject("btnPanel").SetActive(true);
                this.FindObject("btnPanel2").SetActive(false);

                //购买
                int needSoul = Singleton<FuwenData>.Instance.CallFuwenToSoul(fuwenInfo.type);
                int needMoney = Singleton<FuwenData>.Instance.CallFuwenToMoney(fuwenInfo.type);

                // Both costs are looked up by fuwenInfo.type rather than by id, and they are shown
                // with a leading minus, so a soul cost of 200 appears as -200.
                this.FindObject("btnPanel/btnCall1/txtCost").GetComponent<Text>().text = "-" + needSoul;
                this.FindObject("btnPanel/btnCall/txtCost").GetComponent<Text>().text = "-" + needMoney;
                // Affordability is checked once, when the panel is built. If the balance is short,
                // the button is made non-interactable and no listener is bound, and nothing in
                // this class checks the balance again later.
                if (Singleton<MoneyData>.Instance.GetSoul() >= needSoul)
                {
                    // The lambda captures id and needSoul, so a click spends exactly the amount
                    // that was displayed.
                    UIPanel.BindListener(this.FindObject("btnPanel/btnCall1"), () =>
                    {
                        BuyBySoul(id, needSoul);
                    });
                }
                else
                {
                    this.FindObject("btnPanel/btnCall1").GetComponent<Button>().interactable = false;
                }

                if (Singleton<MoneyData>.Instance.GetMoney() >= needMoney)
                {
                    UIPanel.BindListener(this.FindObject("btnPanel/btnCall"), () =>
                    {
                        BuyByMoney(id, needMoney);
                    });
                }
                else
                {
                    this.FindObject("btnPanel/btnCall").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                this.FindObject("btnPanel").SetActive(false);
                this.FindObject("btnPanel2").SetActive(true);

                //购买
                int needMoney = Singleton<FuwenData>.Instance.CallFuwenToMoney(fuwenInfo.type);
                // This follows the money path of the type 1 branch but binds to the button inside
                // btnPanel2.
                this.FindObject("btnPanel2/btnCall/txtCost").GetComponent<Text>().text = "-" + needMoney;

                if (Singleton<MoneyData>.Instance.GetMoney() >= needMoney)
                {
                    UIPanel.BindListener(this.FindObject("btnPanel2/btnCall"), () =>
                    {
                        BuyByMoney(id, needMoney);
                    });
                }
                else
                {
                    this.FindObject("btnPanel2/btnCall").GetComponent<Button>().interactable = false;
                }
            }
        }

        //灵魂购买
        private void BuyBySoul(int id, long need)
        {
            // The local soul balance and FuwenData are updated before the request is sent, so the
            // callback runs after both local changes have been made.
            SoundManager.Instance.PlayOneShot("ui_totem_get");
            Singleton<MoneyData>.Instance.CostSoul(need);
            Singleton<FuwenData>.Instance.AddFuwenOrLv(id, 1);
            // oseq and tm are taken from NetManager when the request is built; type 1 marks
            // payment in soul, while BuyByMoney sends 0.
            C2S_TotemBuy quest = new C2S_TotemBuy()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = id,
                type = 1
            };
            Singleton<NetManager>.Instance.Send<C2S_TotemBuy>(quest);
            // The caller's callback receives the bought id before the panel closes.
            _cbBuy(id);
            this.CloseSelf();
        }

        //金币购买
        private void BuyByMoney(int id, int need)
        {
            // This runs the same sequence as BuyBySoul, except that it spends money and sends type
            // 0.
            SoundManager.Instance.PlayOneShot("ui_totem_get");
            Singleton<MoneyData>.Instance.CostMoney(need);
            Singleton<FuwenData>.Instance.AddFuwenOrLv(id, 1);
            C2S_TotemBuy quest = new C2S_TotemBuy()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = id,
                type = 0
            };
            Singleton<NetManager>.Instance.Send<C2S_TotemBuy>(quest);
            _cbBuy(id);
            this.CloseSelf();
        }

        // Fields
        private BuyCallBack _cbBuy;

        // Nested Types
        [CSharpCallLua]
        public delegate void BuyCallBack(int id);
    }

}
