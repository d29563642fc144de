/*
 * Runs a shop panel whose goods are priced in the balance returned by MoneyData.GetDefeat. It
 * shows that balance, a countdown to the next automatic restock, and a scrolling list of goods.
 * OnInit asks the server for a restock when the cooldown has passed. Otherwise it starts a
 * one-second timer and builds the list from data already cached in GlobalVar.Me.randomShopData.
 * The refresh and buy reply handlers read and update that same shared data and then redraw the
 * rows, which FillUnit fills by 1-based index.
 */
using cs;
using Tornevex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex {

    public class UIShopArena : UIPanel {

        /// <summary>
        /// Null until InitShopList first runs; the refresh reply checks this to decide between
        /// building the list and resetting it.
        /// </summary>
        ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Row prefab loaded once at construction; InitTitle edits its button icon before any rows
        /// are made from it.
        /// </summary>
        GameObject ShopUnitgame;
        /// <summary>
        /// 1-based index of the last item sent in a buy request, read back by the buy reply; only
        /// one pending buy is tracked.
        /// </summary>
        int gIndex;
        /// <summary>
        /// Repeating one-second timer that drives FillTime; FillTime stops it when the cooldown
        /// ends, and the refresh reply re-adds it.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Set by each refresh reply so that freshly filled rows play a flip; the first completed
        /// flip clears it for all rows.
        /// </summary>
        private bool needRotate;

        public UIShopArena() {
            ShopUnitgame = (GameObject)GameUtils.LoadObject("UI/Shop/", "ShopUnit_random");
        }

        #region UI
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Shop/";
            prefab_name = "UIRandomShop";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIShopArena] OnStart");
        }

        public virtual void OnInit() {
            Debuger.Log("[UIShopArena OnInit]");

            FillMoneyInfo();
            // Keeps the balance text current whenever EVT_DEFEAT fires while this panel's object
            // exists.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_DEFEAT, delegate (object val) {
                FillMoneyInfo();
            });

            InitTitle();

            // Stock is stale once arena_cdTime is at or before server time, e.g. cdTime 1000 and
            // serverTime 1000. In that case the timer and list wait for the refresh reply.
            if (GlobalVar.Me.randomShopData.arena_cdTime <= Singleton<TimeUtils>.Instance.serverTime)
            {
                C2S_RandomShopArenaShopRefresh req = new C2S_RandomShopArenaShopRefresh();
                req.oseq = Singleton<NetManager>.Instance.oseq;
                req.tm = Singleton<NetManager>.Instance.time;
                // Type 1 is the free cooldown refresh; Refresh sends type 0 after charging the
                // player.
                req.type = 1;
                Singleton<NetManager>.Instance.Send<C2S_RandomShopArenaShopRefresh>(req);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                // Cached stock is still valid, so start the countdown and draw straight from
                // cached data.
                _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, new Timer.CallBack(FillTime), true);
                InitRefresh();
                InitShopList();

            }
        }
        #endregion

        #region Button
        void OnBtnClose(BaseEventData eventData) {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void FillMoneyInfo() {
            Text txtCost = FindObject("moneyPanel/txtCost").GetComponent<Text>();
            int defeat = Singleton<MoneyData>.Instance.GetDefeat();
            txtCost.text = defeat.ToString("");
        }

        void InitTitle() {
            gameObject.transform.Find("titlePanel/Panel_Mystica").gameObject.SetActive(false);
            gameObject.transform.Find("titlePanel/Panel_Consortia").gameObject.SetActive(false);
            gameObject.transform.Find("titlePanel/Panel_JJC").gameObject.SetActive(true);
            gameObject.transform.Find("moneyPanel/txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Arena_Get_Desc");
            gameObject.transform.Find("btnPanel2").gameObject.SetActive(false);
            gameObject.transform.Find("btnPanel/btnGo/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Arena_Go");

           
            //icon 设置
            gameObject.transform.Find("moneyPanel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_arena");
            gameObject.transform.Find("btnPanel/btnRefresh/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_arena");
            ShopUnitgame.transform.Find("Button/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_arena");
        }

        /// <summary>
        /// Handles both refresh types: it replaces the cached cooldown and goods, then restarts the
        /// countdown and redraws the list.
        /// </summary>
        public void on_S2C_RandomShopArenaShopRefresh(S2C_RandomShopArenaShopRefresh data) {
            GlobalVar.Me.randomShopData.arena_cdTime = data.cd_time;
            // Cleared and refilled in place, so FillUnit and the buy reply see only the new goods.
            GlobalVar.Me.randomShopData.arena_list.Clear();
            foreach (var item in data.list)
            {
                GlobalVar.Me.randomShopData.arena_list.Add(item);
            }

            Singleton<PopManager>.Instance.CloseWaiting();

            // FillTime stops the timer at zero, so an existing one is re-registered rather than a
            // second timer created.
            if (_timer == null)
            {
                _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, new Timer.CallBack(FillTime), true);
            }
            else
            {
                if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer))
                {
                    Singleton<TimeUtils>.Instance.AddTimer(_timer);
                }
            }

            needRotate = true;

            InitRefresh();

            // A list already built is emptied and given the new count instead of adding another
            // ScrollViewAsync component.
            if (null == scrollViewAsync)
            {
                InitShopList();
            }
            else
            {
                scrollViewAsync.RemoveAll();

                int count = GlobalVar.Me.randomShopData.arena_list.Count;
                scrollViewAsync.SetDatas(1, count);
            }
        }

        /// <summary>
        /// Tweens 0 to 360 over half a second and applies only the change since the last update.
        /// For updates 90, 200, 360 the row turns 90, 110, 160 degrees, totalling one full turn.
        /// </summary>
        private void RotateUnit(GameObject unit)
        {
            if (unit && needRotate)
            {
                float rated = 0;
                LeanTween.value(unit, 0, 360, 0.5f).setOnUpdate((float val) => {
                    float offset = val - rated;
                    unit.transform.GetComponent<RectTransform>().Rotate(offset, 0, 0);
                    rated = val;
                }).setOnComplete(() => {
                    needRotate = false;
                });

            }
        }

        /// <summary>
        /// Shows the refresh cost and enables the button only when the balance covers it; a cost of
        /// 50 against a balance of 49 disables it.
        /// </summary>
        void InitRefresh() {
            int num = Singleton<ShopRandomData>.Instance.GetArenaRefreshCost();      

            FindObject("btnPanel/btnRefresh/txtCost").GetComponent<Text>().text = "-" + num.ToString("");
            BindListener(FindObject("btnPanel/btnRefresh"), Refresh);

            FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetDefeat() >= num ? true : false;
            BindListener(FindObject("btnPanel/btnGo"), GoArena);
        }

        // 定时器事件
        void FillTime(int times) {
            int curTime = Singleton<TimeUtils>.Instance.serverTime;
            int cdTime = GlobalVar.Me.randomShopData.arena_cdTime;
            int num = cdTime - curTime;
            if (num <= 0)
            {
                if (_timer != null)
                {
                    _timer.Stop();
                }

                C2S_RandomShopArenaShopRefresh req = new C2S_RandomShopArenaShopRefresh();
                req.oseq = Singleton<NetManager>.Instance.oseq;
                req.tm = Singleton<NetManager>.Instance.time;
                req.type = 1;
                Singleton<NetManager>.Instance.Send<C2S_RandomShopArenaShopRefresh>(req);

                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                FindObject("txtTime").GetComponent<Text>().text = GameUtils.Sec2HMS(num);
            }
        }

        // 前往竞技场
        void GoArena() {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        // 点击刷新
        void Refresh() {
            SoundManager.Instance.PlayOneShot("ui_refresh");
            int num = Singleton<ShopRandomData>.Instance.GetArenaRefreshCost();
            
            bool isCost = Singleton<MoneyData>.Instance.CostDefeat(num);

            if (isCost)
            {
                C2S_RandomShopArenaShopRefresh req = new C2S_RandomShopArenaShopRefresh();
                req.oseq = Singleton<NetManager>.Instance.oseq;
                req.tm = Singleton<NetManager>.Instance.time;
                req.type = 0;
                Singleton<NetManager>.Instance.Send<C2S_RandomShopArenaShopRefresh>(req);

                Singleton<PopManager>.Instance.ShowWaiting();
            }
        }

        /// <summary>
        /// Builds a single-column list whose data count is the number of cached goods. Each row is
        /// filled through FillUnit.
        /// </summary>
        void InitShopList()
        {
            //scrollView
            GameObject listgame = gameObject.transform.Find("shopList").gameObject;
            scrollViewAsync = listgame.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);

            int count = GlobalVar.Me.randomShopData.arena_list.Count;
            scrollViewAsync.SetDatas(1, count);

            scrollViewAsync.SetProfab(ShopUnitgame);
            scrollViewAsync.SetHandler(FillUnit);
        }

        /// <summary>
        /// Converts the row id to an int and reads arena_list at id minus one, so ids run from 1 to
        /// the list count. Status 1 marks a bought item.
        /// </summary>
        void FillUnit(GameObject unit, object id)
        {
            RotateUnit(unit);

            int index = System.Convert.ToInt32(id);

            int k = GlobalVar.Me.randomShopData.arena_list[index - 1].id;
            int status = GlobalVar.Me.randomShopData.arena_list[index - 1].status;
            //从config读取
            ShopRandom_info info = ShopRandom_info.Get(k);
            // Config entry k supplies the frame icon and price, and its item_info supplies the
            // goods' icon, name and amount text.
            ItemDetailInfo goodsInfo = ItemUtils.GetItemDetailInfo(info.item_info);       

            // 根据数据填充
            unit.transform.Find("Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(goodsInfo.ico);

            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = goodsInfo.name;
            unit.transform.Find("txtDesc").GetComponent<Text>().text = "+ " + goodsInfo.countDesc;
            unit.transform.Find("Button/txtCost").GetComponent<Text>().text = "-" + info.price;

            // The closure captures this row's own index, so each button buys its own slot.
            BindListener(unit.transform.Find("Button"), () => {
                BuyGoods(index);
            });

            // Bought rows are locked with the bought caption; others are enabled only when the
            // balance covers info.price.
            if (status == 1)
            {
                unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
            }
            else
            {
                unit.transform.Find("Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetDefeat() >= info.price ? true : false;
            }
        }

        /// <summary>
        /// Remembers the index for the reply, sends the purchase and shows the waiting popup until
        /// the reply arrives.
        /// </summary>
        void BuyGoods(int index)
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");
            gIndex = index;
            C2S_RandomShopArenaShopBuy req = new C2S_RandomShopArenaShopBuy();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.index = index;
            Singleton<NetManager>.Instance.Send<C2S_RandomShopArenaShopBuy>(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }
        //随机商店快速购买回应
        public void on_S2C_RandomShopArenaShopBuy(S2C_RandomShopArenaShopBuy data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                // Uses gIndex from BuyGoods to find which slot was bought, then shows its config
                // rewards in a tip panel.
                int k = GlobalVar.Me.randomShopData.arena_list[gIndex - 1].id;
                //从config读取
                ShopRandom_info info = ShopRandom_info.Get(k);

                this.PushPanel<UIItemsTip>(new object[] { ItemUtils.GetItemDetailInfos(info.item_info), null });


                int count = GlobalVar.Me.randomShopData.arena_list.Count;
                // The balance has changed, so every row's button is re-evaluated rather than only
                // the bought one. Indices run 1 to count, matching the row ids.
                for (int i = 1; i <= count; i++)
                {
                    GameObject unit = scrollViewAsync.GetUnit(i);
                    int status = GlobalVar.Me.randomShopData.arena_list[i-1].status;
                    if (status == 1)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                        unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
                    }
                    else
                    {
                        int idd = GlobalVar.Me.randomShopData.arena_list[i-1].id;
                        ShopRandom_info infod = ShopRandom_info.Get(idd);
                        unit.transform.Find("Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetDefeat() >= infod.price ? true : false;
                    }
                }

                // The refresh button's affordability is recomputed against the new balance, using
                // the same rule as InitRefresh.
                int num = Singleton<ShopRandomData>.Instance.GetArenaRefreshCost();
                FindObject("btnPanel/btnRefresh").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetDefeat() >= num ? true : false;
            }
        }
        #endregion

    }
}
