/*
 * Runs the fashion panel, where the player browses outfits, previews them on a 3D model, equips
 * owned ones and buys new ones, with total PVE/PVP bonuses and a sale countdown on show. OnInit
 * previews the equipped fashion, then sends a load request and shows a waiting popup.
 * on_S2C_FashionLoad stores the server's list in FashionData and only then builds the scroll list,
 * whose rows SetUnit fills and wires to the preview, use and buy handlers. _curFashionId is the
 * previewed fashion and FashionData's current id is the equipped one, so the two can differ. Buy
 * and change replies come back through the on_S2C_ handlers, and a timer keeps the sale display in
 * step.
 */
using cs;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIFashion : UIPanel
    {
        /// <summary>
        /// Fashion shown in the model view and header. OnClickUnit changes only this value, while
        /// OnClickUnitUse also changes FashionData's equipped id.
        /// </summary>
        private int _curFashionId;
        /// <summary>
        /// Created only in InitFashionList after a successful load reply. Rows are refreshed by
        /// fashion id, the same value SetUnit receives as its data object.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// The ModelRole on "RawImage_Fashion". Both model methods fetch it again before use.
        /// </summary>
        private ModelRole _modelRole;

        /// <summary>
        /// The same folder also holds the FashionUnit row prefab that InitFashionList loads.
        /// </summary>
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Fashion/";
            prefab_name = "UIFashion";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", () =>
            {
                OnBtnClose();
            });
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIFashion] OnStart");
            // Ties a timer to this panel's GameObject that calls ShowSaleCountDown, so the
            // countdown text and expired sale tags keep updating while the panel is open.
            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, ShowSaleCountDown, true);
        }

        public void OnInit()
        {
            //添加面板打开的音效
            SoundManager.Instance.PlayOneShot("ui_view_open");
            // Previewing starts from the equipped fashion.
            _curFashionId = Singleton<FashionData>.Instance.GetCurFashionId();
            // The model must be set up before ShowCurFashionInfo, because ShowFashionModel only
            // swaps parts on an already set-up ModelRole.
            InitFashionModel();
            ShowCurFashionInfo();
            C2S_FashionLoad tempData = new C2S_FashionLoad
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            // The reply arrives in on_S2C_FashionLoad, which closes this waiting popup and builds
            // the list.
            Singleton<NetManager>.Instance.Send<C2S_FashionLoad>(tempData);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        private void InitFashionList()
        {
            GameObject obj = this.FindObject("list");
            this.scrollViewAsync = obj.AddComponent<ScrollViewAsync>();
            this.scrollViewAsync.SetCols(1);
            // Each server fashion id becomes one row, and ScrollViewAsync passes it back to
            // SetUnit as oId.
            this.scrollViewAsync.SetDatas(Singleton<FashionData>.Instance.GetServerFashionIds());
            this.scrollViewAsync.SetProfab((UnityEngine.GameObject) GameUtils.LoadObject("UI/Fashion/", "FashionUnit"));
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetUnit));
        }

        /// <summary>
        /// Fills one row from the ownership, price, equipped, new, coming-soon and sale flags.
        /// Example: an owned, unequipped fashion with price 500 shows "Use" on Button2 and hides
        /// Button. An unowned fashion with price 0 hides both buttons and shows its description in
        /// txt2.
        /// </summary>
        private void SetUnit(GameObject unit, object oId)
        {
            FashionUnitInfo info = Singleton<FashionData>.Instance.GetFashionUnitInfo((int) oId);
            int id = info.id;
            Fashion_info info2 = Fashion_info.Get(id, false);
            bool isHave = Singleton<FashionData>.Instance.IsHaveFashion(id);
            bool price = Singleton<FashionData>.Instance.GetPrice(id) > 0;
            bool isUsing = Singleton<FashionData>.Instance.GetCurFashionId() == id;
            bool isNew = info.is_new == 1;
            bool isOpenSoon = info.is_open_soon == 1;
            // The sale tag appears only on a fashion that is priced, not yet owned and flagged by
            // the server as on sale.
            bool isSale = price && (!isHave && (info.is_sale == 1));
            UIPanel.FindObject(unit, "panelNormal").SetActive(!isOpenSoon);
            UIPanel.FindObject(unit, "panelOpenSoon").SetActive(isOpenSoon);
            UIPanel.FindObject(unit, "panelNormal/e_new").SetActive(isNew);
            UIPanel.FindObject(unit, "panelNormal/e_sale").SetActive(isSale);
            UIPanel.SetTextValue(unit,"txtName",Singleton<LangData>.Instance.Get("fashion_info_name_" + info2.id));
            UIPanel.SetImage(unit, "Panel/ImgFashion/Image", info2.icon);
            if (isOpenSoon)
            {
                GameUtils.GrayObject(UIPanel.FindObject(unit, "Panel/ImgFashion/Image"));
            }
            else
            {
                GameUtils.UnGrayObject(UIPanel.FindObject(unit, "Panel/ImgFashion/Image"));
            }
            UIPanel.FindObject(unit, "panelNormal/txt1").SetActive(!isHave);
            double pVEAddRatio = Singleton<FashionData>.Instance.GetPVEAddRatio(id);
            // Per-fashion bonuses pass 1000 (0x3e8) as Number2Percent's second argument, the same
            // value ShowFashionTotalAdd uses for the totals.
            UIPanel.SetTextValue(unit, "panelNormal/txtDesc1", "+" + GameUtils.Number2Percent(pVEAddRatio, 0x3e8));
            double pVPAddRatio = Singleton<FashionData>.Instance.GetPVPAddRatio(id);
            UIPanel.SetTextValue(unit, "panelNormal/txtDesc2", "+" + GameUtils.Number2Percent(pVPAddRatio, 0x3e8));
            // Button2 shows for owned fashions as use/in-use and for coming-soon ones as a
            // disabled label.
            UIPanel.FindObject(unit, "Button2").SetActive(isHave || isOpenSoon);
            if (isUsing)
            {
                UIPanel.SetTextValue(unit, "Button2/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_InUsing"));
                UIPanel.FindObject(unit, "Button2").GetComponent<Button>().interactable = false;
            }
            else
            {
                // Only an owned fashion reaches here while not coming soon, because Button2 is
                // hidden otherwise.
                if (!isOpenSoon)
                {
                    UIPanel.SetTextValue(unit, "Button2/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Fashion_Use"));
                    UIPanel.FindObject(unit, "Button2").GetComponent<Button>().interactable = true;
                }
                else
                {
                    UIPanel.SetTextValue(unit, "Button2/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_openSoon"));
                    UIPanel.FindObject(unit, "Button2").GetComponent<Button>().interactable = false;
                }
            }
            // Buy shows only for an unowned, priced, available fashion. The cost text is set even
            // when the button is hidden.
            UIPanel.FindObject(unit, "Button").SetActive((!isHave && price) && !isOpenSoon);
            UIPanel.SetTextValue(unit, "Button/txtCost", "-" + Singleton<FashionData>.Instance.GetPrice(id));
            UIPanel.FindObject(unit, "txt2").SetActive(!isHave && !price);
            UIPanel.SetTextValue(unit, "txt2", Singleton<LangData>.Instance.Get("fashion_info_desc_" + info2.id));
            // A click on the whole row and a click on ButtonLook both only preview.
            UIPanel.BindListener(unit, delegate {
                this.OnClickUnit(id);
            });
            Button component = UIPanel.FindObject(unit, "panelNormal/ButtonLook").GetComponent<Button>();
            UIPanel.BindListener(component.gameObject, delegate {
                this.OnClickUnit(id);
            });
            // The equipped fashion needs no preview button.
            component.gameObject.SetActive(!isUsing);
            Button button2 = UIPanel.FindObject(unit, "Button2").GetComponent<Button>();
            UIPanel.BindListener(button2.gameObject, delegate {
                this.OnClickUnitUse(id);
            });
            Button button3 = UIPanel.FindObject(unit, "Button").GetComponent<Button>();
            // On coming-soon rows the buy button gets no listener, matching its hidden state from
            // the line that hides Button.
            if (!isOpenSoon)
            {
                UIPanel.BindListener(button3.gameObject, delegate {
                    this.OnClickUnitBuy(id);
                });
            }
        }

        private void OnClickUnit(int id)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            this._curFashionId = id;
            this.ShowCurFashionInfo();
        }

        /// <summary>
        /// Sends the change and applies it locally at once. on_S2C_FashionChange only shows a tip.
        /// </summary>
        private void OnClickUnitUse(int id)
        {
            //添加更换FASHION的音效
            SoundManager.Instance.PlayOneShot("ui_partner_switch");
            cs.C2S_FashionChange tempData = new C2S_FashionChange
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                fashion_id = id
            };
            Singleton<NetManager>.Instance.Send<C2S_FashionChange>(tempData);
            // Read before SetCurFashionId, so the previously equipped row can be redrawn without
            // its "in use" label.
            int oldFashionId = Singleton<FashionData>.Instance.GetCurFashionId();
            // Must come before the refreshes, because SetUnit reads the equipped id through
            // GetCurFashionId.
            Singleton<FashionData>.Instance.SetCurFashionId(id);
            this.scrollViewAsync.Refresh(oldFashionId, false);
            this.scrollViewAsync.Refresh(id, false);
            this._curFashionId = id;
            this.ShowCurFashionInfo();
        }

        private void OnClickUnitBuy(int id)
        {
            //添加购买FASHION的音效
            SoundManager.Instance.PlayOneShot("ui_buy_item");
            Fashion_info info = Fashion_info.Get(id, false);
            FashionUnitInfo info2 = Singleton<FashionData>.Instance.GetFashionUnitInfo(id);
            int price = Singleton<FashionData>.Instance.GetPrice(id);
            // The buy request is sent only when CostMoney returns true. The waiting popup opened
            // here is closed in on_S2C_FashionBuy.
            if (Singleton<MoneyData>.Instance.CostMoney(price))
            {
                Singleton<PopManager>.Instance.ShowWaiting();
                C2S_FashionBuy tempData = new C2S_FashionBuy
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    fashion_id = id
                };
                Singleton<NetManager>.Instance.Send<C2S_FashionBuy>(tempData);
            }
        }

        /// <summary>
        /// Full model setup with the fashion's body, the player's weapon from WeaponData and the
        /// fashion weapon from FashionData.
        /// </summary>
        private void InitFashionModel()
        {
            Fashion_info info = Fashion_info.Get(this._curFashionId, false);
            this._modelRole = this.FindObject("RawImage_Fashion").GetComponent<ModelRole>();
            string m3d = info.m3d;
            string str2 = Singleton<WeaponData>.Instance.GetWeaponM3d();
            string str3 = Singleton<FashionData>.Instance.GetFashionWeaponM3d();
            string str4 = string.Empty;
            this._modelRole.SetUp(10, 1, m3d, str2, str3, str4, string.Empty, true, null, false);
        }

        /// <summary>
        /// Swaps weapon, body and fashion weapon for the previewed fashion. Unlike
        /// InitFashionModel, it takes the fashion weapon from that fashion's own weapon_m3d.
        /// </summary>
        private void ShowFashionModel()
        {
            Fashion_info info = Fashion_info.Get(this._curFashionId, false);
            this._modelRole = this.FindObject("RawImage_Fashion").GetComponent<ModelRole>();
            string m3d = info.m3d;
            string weaponM3d = info.weapon_m3d;
            string str3 = Singleton<WeaponData>.Instance.GetWeapon().m3d;
            this._modelRole.SetWeapon(str3);
            this._modelRole.SetRole(1, m3d);
            this._modelRole.SetFashionWeapon(weaponM3d);
        }

        /// <summary>
        /// Redraws everything tied to the previewed fashion. The countdown call passes 0 as the
        /// timer parameter, which ShowSaleCountDown ignores.
        /// </summary>
        private void ShowCurFashionInfo()
        {
            Fashion_info info = Fashion_info.Get(this._curFashionId, false);
            this.SetTextValue("Image2/Text", Singleton<LangData>.Instance.Get("fashion_info_name_" + info.id));
            this.ShowFashionTotalAdd();
            this.ShowFashionModel();
            this.ShowSaleCountDown(0);
        }

        private void ShowSaleCountDown(int param)
        {
            // The countdown panel follows the previewed fashion, not the equipped one.
            int saleLeftTime = Singleton<FashionData>.Instance.GetSaleLeftTime(this._curFashionId);
            if (saleLeftTime > 0)
            {
                this.FindObject("panelSale").SetActive(true);
                string str = Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_LeftTime", new object[] { TimeUtils.ConvertTimeToProperString(saleLeftTime) } );
                this.SetTextValue("panelSale/Text_SaleTime", str);
            }
            else
            {
                this.FindObject("panelSale").SetActive(false);
            }
            if (Singleton<FashionData>.Instance.GetFashionUnitInfos() != null)
            {
                foreach (FashionUnitInfo info in Singleton<FashionData>.Instance.GetFashionUnitInfos())
                {
                    // An entry counts as expired once sale_end_time reaches server time. For
                    // example, an end of 1000 and a server time of 1000 is expired. Clearing
                    // is_sale means each entry is refreshed only once, and the refresh hides its
                    // sale tag.
                    if ((info.sale_end_time <= Singleton<TimeUtils>.Instance.serverTime) && (info.is_sale == 1))
                    {
                        info.is_sale = 0;
                        this.scrollViewAsync.Refresh(info.id, false);
                    }
                }
            }
        }

        private void ShowFashionTotalAdd()
        {
            // Totals come from FashionData and use the same 1000 argument as the per-row bonuses.
            double num = Singleton<FashionData>.Instance.GetTotalPVEAddRatio();
            string str = GameUtils.Number2Percent(num, 0x3e8);
            this.SetTextValue("Panel/Txt1", "+" + str);
            double num2 = Singleton<FashionData>.Instance.GetTotalPVPAddRatio();
            string str2 = GameUtils.Number2Percent(num2, 0x3e8);
            this.SetTextValue("Panel/Txt2", "+" + str2);
        }

        private void OnBtnClose()
        {
            //添加面板关闭的音效
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        /// <summary>
        /// Clears the unit infos that on_S2C_FashionLoad stored in FashionData.
        /// </summary>
        public override void OnDestory()
        {
            Singleton<FashionData>.Instance.CleartFashionUnitInfos();
        }

        public void on_S2C_FashionBuy(S2C_FashionBuy data)
        {
            // Closed before checking ret, so a failed purchase still removes the popup opened in
            // OnClickUnitBuy.
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                // Redraws the bought row so it shows as owned, then updates the totals, which may
                // now include it.
                this.scrollViewAsync.Refresh(data.fashion_id, false);
                this.ShowFashionTotalAdd();
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Buy_Succ"));
            }
        }

        public void on_S2C_FashionChange(S2C_FashionChange data)
        {
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success" ));
            }
        }

        /// <summary>
        /// Counts sale entries and stores the list before building rows from it.
        /// </summary>
        public void on_S2C_FashionLoad(S2C_FashionLoad data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            int num = 0;
            if (data.ret == 0)
            {
                for (int i = 0; i < data.fashionInfos.Count; i++)
                {
                    FashionUnitInfo info = data.fashionInfos[i];
                    if (info.is_sale == 1)
                    {
                        // The coming-soon fashion loses its sale flag before storage, so SetUnit
                        // never tags it, yet it still counts toward num.
                        if (data.open_soon_id == info.id)
                        {
                            info.is_sale = 0;
                        }
                        num++;
                    }
                }
                Singleton<FashionData>.Instance.SetFashionUnitInfos(data);
                this.InitFashionList();
                // Example: three entries with is_sale 1 give num = 3, which switches the sale
                // title to the half-off text.
                if (num > 2)
                {
                    this.SetTextValue("panelSale/Text_Title_Sale", Singleton<LangData>.Instance.Get("client_lang_info_name_Fashion_Activety_halfOff"));
                }
            }
        }
    }
}
