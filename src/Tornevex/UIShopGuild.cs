/*
 * Runs the guild shop panel, where goods are bought with honour and the list refreshes either when
 * a server cooldown runs out or when the player pays. OnInit either asks the server for a new list
 * at once (the cooldown has passed) or starts a countdown timer and builds the list from the
 * cached guild_list. The refresh reply replaces guild_list, stores the new cooldown, restarts the
 * timer and rebuilds or resizes the scroll view. FillTime counts down and sends the same automatic
 * request when the time reaches zero. A purchase sends a 1-based index and keeps it in gIndex so
 * the buy reply can find the item and recheck every button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex {

    /// <summary>
    /// 公会商店
    /// </summary>
    public class UIShopGuild : UIPanel {

        /// <summary>
        /// Stays null until InitShopList first runs, which is why the refresh reply checks it
        /// before deciding whether to build the list or reuse it.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Row template loaded once in the constructor; InitTitle changes its cost icon before
        /// InitShopList gives it to the scroll view.
        /// </summary>
        private GameObject ShopUnit;
        /// <summary>
        /// 1-based list position of the most recent buy request, read back by
        /// on_S2C_RandomShopGuildShopBuy to look up what was bought.
        /// </summary>
        private int gIndex = 0;

        /// <summary>
        /// Created once and then reused: FillTime stops it when the cooldown ends, and the refresh
        /// reply adds it back if TimeUtils no longer holds it.
        /// </summary>
        private Timer _timer = null;

        /// <summary>
        /// 根据商品列表长度动态生成转动效果 -> 用于提示刷新商店
        /// </summary>
        private bool needRotate = false;

        public UIShopGuild() {
            // Loaded here rather than in OnInit so the template exists before InitTitle sets its
            // icon.
            ShopUnit = GameUtils.LoadObject("UI/Shop/", "ShopUnit_random") as GameObject;
        }

        protected override void InitPrefabPath() {
            prefab_path = "UI/Shop/";
            prefab_name = "UIRandomShop";
        }

        protected override void BindListeners() {
            BindListener("btnClose", new System.Action<UnityEngine.EventSystems.BaseEventData>(this.OnBtnClose), UnityEngine.EventSystems.EventTriggerType.PointerClick);

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIShopGuild] OnStart");
        }

        public virtual void OnInit() {
            Debuger.Log("[UIShopGuild OnInit]");

            FillMoneyInfo();
            // Keeps the honour total on screen in step with every EVT_HONOUR event raised while
            // the panel's gameObject is alive.
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_HONOUR, e => {
                FillMoneyInfo();
            });
            InitTitle();

            // 如果cd时间已经到了(本地记录的时间 <= 当前时间)，则向服务器请求
            // 如果没有到cd时间，直接刷新
            if (GlobalVar.Me.randomShopData.guild_cdTime <= Singleton<TimeUtils>.Instance.serverTime)
            {
                // Type 1 marks the automatic cooldown refresh; Refresh sends type 0 for the paid
                // one. The waiting popup shown next is closed in
                // on_S2C_RandomShopGuildShopRefresh.
                var info = new cs.C2S_RandomShopGuildShopRefresh()
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 1,
                };
                Singleton<NetManager>.Instance.Send(info);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                // Uses the cached list and cooldown; FillTime updates the remaining time on every
                // timer tick.
                _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, FillTime, true);
                InitRefresh();
                InitShopList();
            }

        }

        void OnBtnClose(UnityEngine.EventSystems.BaseEventData eventData) {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        /// <summary>
        /// 资源
        /// </summary>
        private void FillMoneyInfo() {
            Text txtCost = this.FindObject("moneyPanel/txtCost").GetComponent<Text>();
            int honour = Singleton<MoneyData>.Instance.GetHonour();
            txtCost.text = honour.ToString();
        }

        private void InitTitle() {
            gameObject.transform.Find("titlePanel/Panel_Mystica").gameObject.SetActive(false);
            gameObject.transform.Find("titlePanel/Panel_Consortia").gameObject.SetActive(true);
            gameObject.transform.Find("titlePanel/Panel_JJC").gameObject.SetActive(false);

            gameObject.transform.Find("moneyPanel/txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Guild_Get_Desc");
            gameObject.transform.Find("btnPanel2").gameObject.SetActive(false);


            gameObject.transform.Find("btnPanel/btnGo/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Guild_Go");
            gameObject.transform.Find("moneyPanel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_honour");
            gameObject.transform.Find("btnPanel/btnRefresh/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_honour");

            ShopUnit.transform.Find("Button/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_honour");

        }

        public void on_S2C_RandomShopGuildShopRefresh(cs.S2C_RandomShopGuildShopRefresh data) {
            // The stored cooldown end time is what FillTime and the next OnInit compare against
            // serverTime.
            GlobalVar.Me.randomShopData.guild_cdTime = data.cd_time;
            // 应先清理掉
            GlobalVar.Me.randomShopData.guild_list.Clear();
            foreach (var item in data.list) {
                GlobalVar.Me.randomShopData.guild_list.Add(item);
            }

            Singleton<PopManager>.Instance.CloseWaiting();
            // The first refresh after opening has no timer yet; a later one finds the timer that
            // FillTime stopped, so it is put back rather than duplicated.
            if (_timer == null) {
                _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, FillTime, true);
            } else if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer)) {
                Singleton<TimeUtils>.Instance.AddTimer(_timer);
            }

            // Makes FillUnit spin the rows it fills next, as a visual sign that the list changed.
            needRotate = true;

            InitRefresh();

            // 刷新滚动列表

            if (null == scrollViewAsync) {
                // on_init 时，滚动视图赋值会是null
                InitShopList();
            } else {
                // The view already exists, so it is emptied and sized to the new count instead of
                // adding a second ScrollViewAsync component.
                scrollViewAsync.RemoveAll();
                int len = GlobalVar.Me.randomShopData.guild_list.Count;
                scrollViewAsync.SetDatas(1, len);
            }
        }

        private void InitRefresh() {

            int cost = Singleton<ShopRandomData>.Instance.GetGuildRefreshCost();
            // The button is enabled only when honour covers the cost; with cost 50 and honour 40
            // it stays disabled. Its listeners are bound again each time this runs.
            this.FindObject("btnPanel/btnRefresh/txtCost").GetComponent<Text>().text = "-" + cost;
            BindListener(this.FindObject("btnPanel/btnRefresh"), Refresh);
            this.FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetHonour() >= cost;

            BindListener(this.FindObject("btnPanel/btnGo"), GoGuildWar);
        }

        /// <summary>
        /// 根据服务器时间和本地时间 计算剩余CD
        /// </summary>
        private void FillTime(int times) {

            int serverTime = Singleton<TimeUtils>.Instance.serverTime;
            int loaclTime = GlobalVar.Me.randomShopData.guild_cdTime;

            // Remaining seconds: with guild_cdTime 1000 and serverTime 940, sec is 60 and txtTime
            // shows Sec2HMS(60).
            int sec = loaclTime - serverTime;

            // <= 0 更新
            if (sec <= 0) {
                if (_timer != null) {
                    // Stopping the timer here keeps the refresh request from being sent again on
                    // each tick while the reply is pending; the reply adds the timer back.
                    _timer.Stop();
                }

                var info = new cs.C2S_RandomShopGuildShopRefresh()
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 1,
                };
                Singleton<NetManager>.Instance.Send(info);
                Singleton<PopManager>.Instance.ShowWaiting();

            } else {
                this.FindObject("txtTime").GetComponent<Text>().text = GameUtils.Sec2HMS(sec);
            }
        }

        private void GoGuildWar() {
            // Closes only this panel, then opens the guild war path panel in its place.
            CloseSelfOnly();
            GlobalVar.LayerUI.PushPanel<UIWarPath>();
        }

        private void Refresh() {
            SoundManager.Instance.PlayOneShot("ui_refresh");
            int cost = Singleton<ShopRandomData>.Instance.GetGuildRefreshCost();
            // The refresh request goes out only when CostHonour returns true; otherwise nothing is
            // sent and no waiting popup appears.
            if (Singleton<MoneyData>.Instance.CostHonour(cost)) {

                var info = new cs.C2S_RandomShopGuildShopRefresh()
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    type = 0,
                };
                Singleton<NetManager>.Instance.Send(info);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
        }

        private void InitShopList() {
            var obj = gameObject.transform.Find("shopList").gameObject;
            // Called only while scrollViewAsync is still null, so the shopList object gets one
            // ScrollViewAsync component.
            scrollViewAsync = obj.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);

            int len = GlobalVar.Me.randomShopData.guild_list.Count;
            // Units are numbered 1 to len; FillUnit and the buy reply subtract one to index
            // guild_list.
            scrollViewAsync.SetDatas(1, len);

            scrollViewAsync.SetProfab(ShopUnit);
            scrollViewAsync.SetHandler(FillUnit);
        }

        private void FillUnit(GameObject unit, object id) {
            // Runs before the data is read, so a row spins whenever needRotate is set, whichever
            // item it shows.
            RotateUnit(unit);

            var num=Convert.ToInt32(id);

            // With id 3, num is 3 and the entry is guild_list[2].
            int gId = GlobalVar.Me.randomShopData.guild_list[num-1].id;
            int status = GlobalVar.Me.randomShopData.guild_list[num-1].status;

            ShopRandom_info info = ShopRandom_info.Get(gId);
            ItemDetailInfo itemInfo = ItemUtils.GetItemDetailInfo(info.item_info);

            unit.transform.Find("Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(itemInfo.ico);
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = itemInfo.name;
            unit.transform.Find("txtDesc").GetComponent<Text>().text = "+ " + itemInfo.countDesc;
            unit.transform.Find("Button/txtCost").GetComponent<Text>().text = "-" + info.price;


            // The lambda captures num, so each row's button buys the item that row showed when it
            // was last filled.
            BindListener(unit.transform.Find("Button"), () =>
            {
                BuyGoods(num);
            });
            // A bought item keeps its button disabled and labelled as bought; an unbought one is
            // enabled only if honour covers its price.
            if (status == 1) { // 1购买,0没有购买
                unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
            } else {
                // 没购买过的，判断能否购买
                unit.transform.Find("Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetHonour() >= info.price;
            }
        }

        private void RotateUnit(GameObject unit) {
            if (null != unit && needRotate) {

                // Holds the last tweened angle so each update rotates by the difference: values 90
                // then 120 add a 30-degree turn about the x axis, 360 in total over 0.5 seconds.
                float rated = 0f;
                LeanTween.value(unit, 0, 360, 0.5f).setOnUpdate(
                    (float val) => {
                        float deta = val - rated;
                        unit.transform.gameObject.GetComponent<RectTransform>().Rotate(deta, 0, 0);
                        rated = val;
                    }
                ).setOnComplete(() => {
                    // Clears the flag when this tween ends, so rows filled after that are no
                    // longer rotated.
                    needRotate = false;
                });
            }
        }

        private void BuyGoods(int index) {
            SoundManager.Instance.PlayOneShot("ui_buy_item");

            // Saved because the buy reply's handler does not receive the index.
            gIndex = index;

            // index是列表下标
            var info = new cs.C2S_RandomShopGuildShopBuy() {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                index = index,
            };

            Singleton<NetManager>.Instance.Send(info);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_RandomShopGuildShopBuy(cs.S2C_RandomShopGuildShopBuy data) {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0) {

                // index 下标转id
                int id = GlobalVar.Me.randomShopData.guild_list[gIndex - 1].id;

                // 找到具体礼包信息
                ShopRandom_info info = ShopRandom_info.Get(id);

                // Shows the rewards of the bought bundle from its item_info.
                this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(info.item_info), null);

                int len = GlobalVar.Me.randomShopData.guild_list.Count;
                // 滚动列表更新item状态
                for (int i = 1; i <= len; i++) {

                    GameObject obj = scrollViewAsync.GetUnit(i);

                    // 灰化已购买物品 按钮恢复可用状态
                    int status = GlobalVar.Me.randomShopData.guild_list[i - 1].status;
                    if (status == 1) {
                        obj.transform.Find("Button").GetComponent<Button>().interactable = false;
                        obj.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
                    } else {

                        // 没购买过的，判断能否购买
                        int gid = GlobalVar.Me.randomShopData.guild_list[i - 1].id;
                        ShopRandom_info randomInfo = ShopRandom_info.Get(gid);
                        obj.transform.Find("Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetHonour() >= randomInfo.price;
                    }
                }

                // 根据当前资源检查按钮是否可用
                int refreshCost = Singleton<ShopRandomData>.Instance.GetGuildRefreshCost();
                // Honour has gone down, so the refresh button's availability is checked again with
                // the same rule InitRefresh uses.
                this.FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetHonour() >= refreshCost;
            }
        }

    }
}
