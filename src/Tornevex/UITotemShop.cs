/*
 * Runs the totem shop panel in two modes chosen by sType: 2 uses the super list, the super
 * cooldown and the super refresh messages, and any other value uses the ordinary ones. OnInit
 * either asks the server for an automatic refresh when the cooldown has run out, or starts a
 * one-second FillTime timer and builds the list from the cached ids. Each refresh request ends in
 * on_S2C_TotemRefresh or on_S2C_TotemRefreshSuper, which replace the cached ids in
 * GlobalVar.Me.totemData, restart the timer and rebuild the list. isFree, set by whichever code
 * sent the request, tells the handler whether to charge, and needRotate makes freshly filled rows
 * flip.
 */
namespace Tornevex
{
    using cs;
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using XLua;

    public class UITotemShop : UIPanel
    {
        /// <summary>
        /// Created only by InitShopList; the response handlers reuse it with RemoveAll and SetDatas
        /// once it exists instead of adding another component.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Caller callback given the totem id after a senior purchase here and after an ordinary
        /// purchase reported back through RefreshList.
        /// </summary>
        private ShopCallBack _cbBuy;
        /// <summary>
        /// 2 selects the super list; any other value, including this default of 1, selects the
        /// ordinary list.
        /// </summary>
        private int sType = 1;
        /// <summary>
        /// Countdown timer that calls FillTime every second; FillTime stops it when the cooldown
        /// ends and the response handlers register it again.
        /// </summary>
        private Timer _timer = null;
        /// <summary>
        /// Set after each successful refresh; RotateUnit clears it when a flip tween finishes, so
        /// later fills no longer flip.
        /// </summary>
        private bool needRotate = false;
        /// <summary>
        /// True for automatic type-1 refresh requests and false for the type-0 button refresh; the
        /// response handlers read it to decide whether to deduct money.
        /// </summary>
        private bool isFree = true;

        protected override void InitPrefabPath()
        {
            base.prefab_path = "UI/Totem/";
            base.prefab_name = "UITotemCall";
        }

        protected override void BindListeners()
        {
            base.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITotemShop] OnStart", new object[0]);
        }

        /// <summary>
        /// Stores the mode and callback. When a refresh is allowed and the mode's cooldown has
        /// passed, it sends an automatic type-1 request, and the list is built only when the server
        /// replies; otherwise it shows the cached list at once and starts the countdown.
        /// </summary>
        public virtual void OnInit(int type, ShopCallBack cb)
        {
            Debuger.Log("[UITotem OnInit]", new object[0]);
            this.sType = type;
            this._cbBuy = cb;
            if (this.sType == 2)
            {
                // Inside this branch sType is 2, so only the first clause can pass: FuwenData must
                // allow a refresh and cdTimeSuper must be at or before server time.
                if (((Singleton<FuwenData>.Instance.IsCanRefresh(this.sType) && (GlobalVar.Me.totemData.cdTimeSuper <= Singleton<TimeUtils>.Instance.serverTime)) && (this.sType == 2)) || ((GlobalVar.Me.totemData.cdTime <= Singleton<TimeUtils>.Instance.serverTime) && (this.sType == 3)))
                {
                    C2S_TotemRefreshSuper message = new C2S_TotemRefreshSuper {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        type = 1
                    };
                    Singleton<NetManager>.Instance.Send<C2S_TotemRefreshSuper>(message);
                    Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                    this.isFree = true;
                    // The matching S2C handler closes this waiting overlay.
                    Singleton<PopManager>.Instance.ShowWaiting();
                }
                else
                {
                    // The cooldown is still running, so the countdown ticks every second and the
                    // cached super ids are shown.
                    this._timer = Singleton<TimeUtils>.Instance.SetTimer(base.gameObject, 1.0, new Timer.CallBack(this.FillTime), true);
                    this.InitRefresh();
                    this.InitShopList();
                }
            }
            else if (Singleton<FuwenData>.Instance.IsCanRefresh(this.sType) && (GlobalVar.Me.totemData.cdTime <= Singleton<TimeUtils>.Instance.serverTime))
            {
                C2S_TotemRefresh refresh = new C2S_TotemRefresh {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 1
                };
                Singleton<NetManager>.Instance.Send<C2S_TotemRefresh>(refresh);
                Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                this.isFree = true;
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                this._timer = Singleton<TimeUtils>.Instance.SetTimer(base.gameObject, 1.0, new Timer.CallBack(this.FillTime), true);
                this.InitRefresh();
                this.InitShopList();
            }
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        /// <summary>
        /// Server reply to an ordinary refresh. Nothing changes unless ret is 0. An automatic
        /// refresh is then applied directly, and a button refresh is applied only if CostMoney
        /// returns true after being asked to deduct the refresh price.
        /// </summary>
        public void on_S2C_TotemRefresh(S2C_TotemRefresh data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                if (this.isFree || Singleton<MoneyData>.Instance.CostMoney(Singleton<FuwenData>.Instance.GetRefreshMoney(this.sType)))
                {
                    Debuger.Log("[UITotem on_S2C_TotemRefresh]", new object[0]);
                    GlobalVar.Me.totemData.cdTime = data.cd_time;
                    // The cached list is replaced, not merged, so ids from the previous roll are
                    // dropped.
                    GlobalVar.Me.totemData.randlist.Clear();
                    foreach (int num in data.totems)
                    {
                        GlobalVar.Me.totemData.randlist.Add(num);
                    }
                    // FillTime stops the timer when the cooldown ends, so an existing timer is
                    // registered again instead of a second one being created.
                    if (this._timer == null)
                    {
                        this._timer = Singleton<TimeUtils>.Instance.SetTimer(base.gameObject, 1.0, new Timer.CallBack(this.FillTime), true);
                    }
                    else if (!Singleton<TimeUtils>.Instance.HaveTimer(this._timer))
                    {
                        Singleton<TimeUtils>.Instance.AddTimer(this._timer);
                    }
                    // Set before the list is refilled so that rows filled by this rebuild play the
                    // flip.
                    this.needRotate = true;
                    this.InitRefresh();
                    // A reply to the automatic request sent from OnInit arrives before any list
                    // exists, so the list is built here; later replies reset the existing list.
                    if (null == this.scrollViewAsync)
                    {
                        this.InitShopList();
                    }
                    else
                    {
                        this.scrollViewAsync.RemoveAll();
                        this.scrollViewAsync.SetDatas(GlobalVar.Me.totemData.randlist.ConvertAll<object>(u => u));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as on_S2C_TotemRefresh, applied to superRandlist and cdTimeSuper.
        /// </summary>
        public void on_S2C_TotemRefreshSuper(S2C_TotemRefreshSuper data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                if (this.isFree || Singleton<MoneyData>.Instance.CostMoney(Singleton<FuwenData>.Instance.GetRefreshMoney(this.sType)))
                {
                    Debuger.Log("[UITotem on_S2C_TotemRefresh]", new object[0]);
                    GlobalVar.Me.totemData.cdTimeSuper = data.cd_time;
                    GlobalVar.Me.totemData.superRandlist.Clear();
                    foreach (int num in data.totems)
                    {
                        GlobalVar.Me.totemData.superRandlist.Add(num);
                    }
                    if (this._timer == null)
                    {
                        this._timer = Singleton<TimeUtils>.Instance.SetTimer(base.gameObject, 1.0, new Timer.CallBack(this.FillTime), true);
                    }
                    else if (!Singleton<TimeUtils>.Instance.HaveTimer(this._timer))
                    {
                        Singleton<TimeUtils>.Instance.AddTimer(this._timer);
                    }
                    this.needRotate = true;
                    this.InitRefresh();
                    if (null == this.scrollViewAsync)
                    {
                        this.InitShopList();
                    }
                    else
                    {
                        this.scrollViewAsync.RemoveAll();
                        this.scrollViewAsync.SetDatas(GlobalVar.Me.totemData.superRandlist.ConvertAll<object>(u => u));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the refresh button with its cost when FuwenData allows another refresh, and
        /// otherwise shows txt2 in its place. Example: a cost of 50 and a balance of 40 set the
        /// text to "-50" and disable the button.
        /// </summary>
        private void InitRefresh()
        {
            if (Singleton<FuwenData>.Instance.IsCanRefresh(this.sType))
            {
                base.FindObject("txt2").SetActive(false);
                base.FindObject("btnPanel").SetActive(true);
                int num = Singleton<FuwenData>.Instance.GetRefreshMoney(this.sType);
                base.FindObject("btnPanel/btnRefresh/txtCost").GetComponent<Text>().text = "-" + num;
                UIPanel.BindListener(base.FindObject("btnPanel/btnRefresh"), new Action(this.Refresh));
                if (Singleton<MoneyData>.Instance.GetMoney() >= num)
                {
                    base.FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = true;
                }
                else
                {
                    base.FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                base.FindObject("txt2").SetActive(true);
                base.FindObject("btnPanel").SetActive(false);
            }
        }

        /// <summary>
        /// Timer tick. It shows the remaining cooldown through Sec2HMS and, once the cooldown
        /// reaches zero, stops itself and sends an automatic type-1 refresh. Example: cdTime 1000
        /// and serverTime 940 leave 60 seconds; at serverTime 1000 the difference is 0 and the
        /// request is sent.
        /// </summary>
        private void FillTime(int times)
        {
            int num = Singleton<TimeUtils>.Instance.serverTime;
            if (this.sType == 2)
            {
                int num2 = GlobalVar.Me.totemData.cdTimeSuper;
                int num3 = num2 - num;
                if (num3 <= 0)
                {
                    // Stopping first keeps the tick from sending another request every second
                    // while the reply is pending.
                    if (this._timer != null)
                    {
                        this._timer.Stop();
                    }
                    C2S_TotemRefreshSuper message = new C2S_TotemRefreshSuper {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        type = 1
                    };
                    Singleton<NetManager>.Instance.Send<C2S_TotemRefreshSuper>(message);
                    Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                    this.isFree = true;
                    Singleton<PopManager>.Instance.ShowWaiting();
                }
                else
                {
                    base.FindObject("txtTime").GetComponent<Text>().text = GameUtils.Sec2HMS(num3);
                }
            }
            else
            {
                int num4 = GlobalVar.Me.totemData.cdTime;
                int num5 = num4 - num;
                if (num5 <= 0)
                {
                    if (this._timer != null)
                    {
                        this._timer.Stop();
                    }
                    C2S_TotemRefresh refresh = new C2S_TotemRefresh {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        type = 1
                    };
                    Singleton<NetManager>.Instance.Send<C2S_TotemRefresh>(refresh);
                    Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                    this.isFree = true;
                    Singleton<PopManager>.Instance.ShowWaiting();
                }
                else
                {
                    base.FindObject("txtTime").GetComponent<Text>().text = GameUtils.Sec2HMS(num5);
                }
            }
        }

        /// <summary>
        /// Refresh button handler. It sends a type-0 request and clears isFree, so the reply
        /// deducts GetRefreshMoney before it applies the new list.
        /// </summary>
        private void Refresh()
        {
            SoundManager.Instance.PlayOneShot("ui_refresh");
            if (this.sType == 2)
            {
                C2S_TotemRefreshSuper message = new C2S_TotemRefreshSuper {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 0
                };
                Singleton<NetManager>.Instance.Send<C2S_TotemRefreshSuper>(message);
                Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                this.isFree = false;
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                C2S_TotemRefresh refresh = new C2S_TotemRefresh {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 0
                };
                Singleton<NetManager>.Instance.Send<C2S_TotemRefresh>(refresh);
                Debuger.Log("[UITotem C2S_TotemRefresh]", new object[0]);
                this.isFree = false;
                Singleton<PopManager>.Instance.ShowWaiting();
            }
        }

        /// <summary>
        /// Builds the list: the loaded TotemCallUnit template gets its pokedex badges hidden and
        /// only this mode's call button and frame shown. ScrollViewAsync is then attached to
        /// shopList as a single column, fed boxed ids from the mode's cached list and filled
        /// through FillFuwenUnit.
        /// </summary>
        private void InitShopList()
        {
            GameObject prefab = GameUtils.LoadObject("UI/Totem/", "TotemCallUnit") as GameObject;
            prefab.transform.Find("Img_Pokedex_None").gameObject.SetActive(false);
            prefab.transform.Find("Img_Pokedex_Ordinary").gameObject.SetActive(false);
            prefab.transform.Find("Img_Pokedex_Senior").gameObject.SetActive(false);
            GameObject target = base.gameObject.transform.Find("shopList").gameObject;
            // AddComponent runs on each call, which is why the response handlers call this method
            // only while scrollViewAsync is null.
            this.scrollViewAsync = target.AddComponent<ScrollViewAsync>();
            this.scrollViewAsync.SetCols(1);
            if (this.sType == 2)
            {
                prefab.transform.Find("Bnt_Call").gameObject.SetActive(false);
                prefab.transform.Find("Img_Call_Ordinary").gameObject.SetActive(false);
                prefab.transform.Find("Img_Call_Senior").gameObject.SetActive(true);
                this.scrollViewAsync.SetDatas(GlobalVar.Me.totemData.superRandlist.ConvertAll<object>(u => u));
            }
            else
            {
                prefab.transform.Find("Bnt_CallSenior").gameObject.SetActive(false);
                prefab.transform.Find("Img_Call_Ordinary").gameObject.SetActive(true);
                prefab.transform.Find("Img_Call_Senior").gameObject.SetActive(false);
                this.scrollViewAsync.SetDatas(GlobalVar.Me.totemData.randlist.ConvertAll<object>(u => u));
            }
            this.scrollViewAsync.SetProfab(prefab);
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.FillFuwenUnit));
        }

        /// <summary>
        /// Fills one row for a totem id. It starts the flip, sets the name and the description from
        /// LangData (the description is prefixed with the rate string), sets the icon and the
        /// optional series icon, then shows an owned marker or a buy control based on ownership and
        /// mode.
        /// </summary>
        private void FillFuwenUnit(GameObject unit, object id)
        {
            this.RotateUnit(unit);
            // Data items are boxed ints from ConvertAll, so this unboxes them back to the id.
            int tmpId = Convert.ToInt32(id);
            Fuwen_info info = Fuwen_info.Get(tmpId);
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_name_" + tmpId);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<FuwenData>.Instance.GetFuwenRateStr(tmpId, 0) + Singleton<LangData>.Instance.Get("fuwen_info_desc_" + tmpId);
            unit.transform.Find("TotemIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon, "");
            if (Singleton<FuwenData>.Instance.IsNeedIcon(info.big_type))
            {
                unit.transform.Find("imgType").gameObject.SetActive(true);
                unit.transform.Find("imgType").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(info.small_type), "");
            }
            else
            {
                unit.transform.Find("imgType").gameObject.SetActive(false);
            }
            if (this.sType == 2)
            {
                if (Singleton<FuwenData>.Instance.IsHaveFuwen(tmpId))
                {
                    unit.transform.Find("Img_Have").gameObject.SetActive(true);
                    unit.transform.Find("Bnt_CallSenior").gameObject.SetActive(false);
                }
                else
                {
                    unit.transform.Find("Img_Have").gameObject.SetActive(false);
                    unit.transform.Find("Bnt_CallSenior").gameObject.SetActive(true);
                    // In super mode the purchase happens directly on this row, at a price derived
                    // from the totem's type. The button is disabled when the balance is below that
                    // price.
                    int money = Singleton<FuwenData>.Instance.CallFuwenToMoney(info.type);
                    unit.transform.Find("Bnt_CallSenior/txtMoney").gameObject.GetComponent<Text>().text = "-" + money;
                    // tmpId and money are locals of this call, so each row's button buys its own
                    // totem at its own price.
                    UIPanel.BindListener(unit.transform.Find("Bnt_CallSenior"), delegate {
                        this.BuySeniorFuwen(tmpId, money);
                    });
                    if (Singleton<MoneyData>.Instance.GetMoney() >= money)
                    {
                        unit.transform.Find("Bnt_CallSenior").gameObject.GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Bnt_CallSenior").gameObject.GetComponent<Button>().interactable = false;
                    }
                }
            }
            else if (Singleton<FuwenData>.Instance.IsHaveFuwen(tmpId))
            {
                unit.transform.Find("Img_Have").gameObject.SetActive(true);
                unit.transform.Find("Bnt_Call").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("Img_Have").gameObject.SetActive(false);
                unit.transform.Find("Bnt_Call").gameObject.SetActive(true);
                // The old onClick listeners are cleared before binding, so a refilled row does not
                // keep listeners from an earlier fill.
                unit.transform.Find("Bnt_Call").GetComponent<Button>().onClick.RemoveAllListeners();
                UIPanel.BindListener(unit.transform.Find("Bnt_Call"), delegate {
                    this.OnClickBtn(tmpId);
                });
            }
        }

        /// <summary>
        /// Applies a senior purchase locally: it deducts the money and adds the totem through
        /// AddFuwenOrLv before sending C2S_TotemBuySuper. It then notifies the caller and refills
        /// the visible super rows, so the bought row shows Img_Have and the other rows check
        /// affordability again.
        /// </summary>
        private void BuySeniorFuwen(int id, int need)
        {
            SoundManager.Instance.PlayOneShot("ui_totem_get");
            Singleton<MoneyData>.Instance.CostMoney(need);
            Singleton<FuwenData>.Instance.AddFuwenOrLv(id, 1);
            C2S_TotemBuySuper super = new C2S_TotemBuySuper {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = id
            };
            Singleton<NetManager>.Instance.Send<C2S_TotemBuySuper>(super);
            this._cbBuy(id);
            this.RefreshSeniorList();
        }

        /// <summary>
        /// Ordinary mode opens UITotemBuy with the id and RefreshList as its callback, so the
        /// purchase itself takes place in that popup.
        /// </summary>
        private void OnClickBtn(int id)
        {
            Debuger.Log("[UITotem OnClickUnit]", new object[0]);
            GlobalVar.LayerPop.PushPanel<UITotemBuy>(new object[] { Convert.ToInt32(id), new UITotemBuy.BuyCallBack(this.RefreshList) });
        }

        /// <summary>
        /// Refills the super rows after a purchase. A unit that tests false in Unity, because it is
        /// null or destroyed, is skipped, so only live rows are redrawn.
        /// </summary>
        private void RefreshSeniorList()
        {
            foreach (int num in GlobalVar.Me.totemData.superRandlist)
            {
                GameObject unit = this.scrollViewAsync.GetUnit(num);
                if (unit)
                {
                    this.FillFuwenUnit(unit, num);
                }
            }
        }

        /// <summary>
        /// Flips a row once around its X axis over 0.5 seconds, applying only the change since the
        /// last tween update. Example: updates at 90, 200 and 360 rotate by 90, 110 and 160, which
        /// totals 360. The first tween to finish clears the shared needRotate flag.
        /// </summary>
        private void RotateUnit(GameObject unit)
        {
            if (unit && this.needRotate)
            {
                float rated = 0;
                // rated is created for each call, so each row's tween tracks its own last value.
                LeanTween.value((GameObject) unit, 0.0f, 360.0f, 0.5f).setOnUpdate((Action<float>)((val) => {
                    float rot = val - rated;
                    unit.transform.GetComponent<RectTransform>().Rotate(rot, 0, 0);
                    rated = val;
                })).setOnComplete(delegate {
                    this.needRotate = false;
                });
            }
        }

        /// <summary>
        /// Callback from UITotemBuy. It passes the bought id on to the caller's callback, then
        /// refills the visible ordinary rows to show the new ownership.
        /// </summary>
        private void RefreshList(int buyId)
        {
            this._cbBuy(buyId);
            foreach (int num in GlobalVar.Me.totemData.randlist)
            {
                GameObject unit = this.scrollViewAsync.GetUnit(num);
                if (unit)
                {
                    this.FillFuwenUnit(unit, num);
                }
            }
        }

        /// <summary>
        /// XLua's CSharpCallLua attribute lets a Lua function be passed wherever this delegate is
        /// expected.
        /// </summary>
        [CSharpCallLua]
        public delegate void ShopCallBack(int id);
    }
}
