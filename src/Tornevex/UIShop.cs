/*
 * Builds and runs the shop panel. InitShopList filters the configs from ShopData into a sorted,
 * single-column ScrollViewAsync list. ProfabCreator picks a template for each id and FillShopUnit
 * fills the row according to the entry's unit_type. Purchases go one of two ways: to Lorvoto
 * purchase with a JSON payload for real-money entries, or to a UIBuyConfirm panel for diamond
 * entries. Server replies refresh or remove rows. sIndex is shared state: the click handlers write
 * it and on_S2C_ShopBuy reads it. A one-second timer keeps the remaining-time labels of the card
 * rows current.
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIShop : UIPanel
    {
        /// <summary>
        /// Created in InitShopList; OnTimer and SetCurGetGold check it for null because events or
        /// the timer can fire before the list exists.
        /// </summary>
        ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Row templates are loaded once in the constructor and handed out by ProfabCreator for
        /// every matching row.
        /// </summary>
        GameObject TopUnit;
        GameObject CardUnit;
        GameObject ShopUnit;
        /// <summary>
        /// Shop id of the last diamond purchase or detail click; on_S2C_ShopBuy uses it to decide
        /// how to update the list.
        /// </summary>
        int sIndex = 0;
        /// <summary>
        /// Pet id shown and opened on the first-pay top row.
        /// </summary>
        int PresentBBid = 20002;
        Timer _timer;
        public UIShop()
        {
            TopUnit = GameUtils.LoadObject("UI/Shop/", "ShopUnit_top") as GameObject;
            CardUnit = GameUtils.LoadObject("UI/Shop/", "ShopUnit_monthcard") as GameObject;
            ShopUnit = GameUtils.LoadObject("UI/Shop/", "ShopUnit") as GameObject;
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Shop/";
            prefab_name = "UIShop";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIShop] OnStart");

            // The up/down component starts in the saved full-screen state, and its tween callback
            // writes the new state back to ShopData, so the panel reopens the way it was left.
            var comp = gameObject.AddComponent<PanelUpDownComp>();

            comp.SetInitState(Singleton<ShopData>.Instance.isFullScreen);

            comp.SetUpDownButton(FindObject("bnt_up"), FindObject("bnt_dowm"));

            comp.SetTweenCallBack((isFullScreen) =>
            {
                Singleton<ShopData>.Instance.isFullScreen = isFullScreen;
            });

            comp.SetCloseFunc(() => {
                OnBtnClose(null);
            });


            // A level change alters the gold amount computed for row 16, so only that row's
            // description is refreshed.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CUR_LEVEL, (value) =>
            {
                SetCurGetGold();
            });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, (value) =>
            {
                OnBtnClose(null);
            });
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIShop OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_switch");
            // The money label and the diamond buttons' interactable flags depend on the balance;
            // this listener updates only the label.
            Singleton<EventManager>.Instance.AddListener(gameObject, cs.EM_Event.EVT_MONEY, (val) =>
            {
                FillMoneyInfo();
            });

            FillMoneyInfo();

            InitShopList();

            // The callback runs repeatedly at a one-second interval and is tied to the panel's
            // gameObject; OnTimer tolerates running before the list is built.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
        }

        /// <summary>
        /// Rewrites the remaining-time label of rows 13, 14, 15 and 17, each with its own ShopData
        /// getter, using the same text FillShopUnit sets. A row for which GetUnit gives null is
        /// skipped.
        /// </summary>
        public void OnTimer(int count)
        {
            if(null != scrollViewAsync)
            {
                var unit = scrollViewAsync.GetUnit(13);
                if (null != unit)
                {
                    unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetCardLeftTimeStr();
                }

                var unit1 = scrollViewAsync.GetUnit(14);
                if (null != unit1)
                {
                    unit1.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetNormalCardLeftTimeStr();
                }

                var unit2 = scrollViewAsync.GetUnit(15);
                if (null != unit2)
                {
                    unit2.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetSuperCardLeftTimeStr();
                }

                var unit3 = scrollViewAsync.GetUnit(17);
                if (null != unit3)
                {
                    unit3.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetStoneLeftTimeStr();
                }
            }   
        }

        /// <summary>
        /// Recomputes row 16's gold amount with the same 3600 * reward_value formula as
        /// FillShopUnit, so both paths show the same number; for example, a reward_value of 2
        /// passes 7200 to CalGoldCount.
        /// </summary>
        void SetCurGetGold()
        {
            if(null != scrollViewAsync)
            {
                var unit = scrollViewAsync.GetUnit(16);
                if(null != unit)
                {
                    var info = Shop_info.Get(16);
                    unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<ShopData>.Instance.CalGoldCount(3600 * info.reward_value).ToNumStr();
                }
            }
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void FillMoneyInfo()
        {
            var txtMoney = gameObject.transform.Find("bg/bg_top2/Image_box/txtMoney").GetComponent<Text>();
            var money = Singleton<MoneyData>.Instance.GetMoney();
            txtMoney.text = money.ToString();
        }

        /// <summary>
        /// Collects the shop ids to show, adds the special top row 0 when needed, wires the list
        /// callbacks and sorts. Entries with type_get 5 are pet rewards and are listed only while
        /// the player does not own that pet. Other entries with check == 1 are left out when sh is
        /// true.
        /// </summary>
        void InitShopList()
        {
            var dataList = new List<object>();
            foreach (var info in Singleton<ShopData>.Instance.GetAllShopConfigs().Values)
            {
                //兼容审核版本
                if (info.index == 1 && !Singleton<AssetManager>.Instance.sh)
                    continue;

                if (info.type_get == 5)
                {
                    if (!Singleton<PetData>.Instance.isHaveBB(info.reward_value))
                        dataList.Add(info.id);
                }
                else
                {
                    if(info.check == 1 && Singleton<AssetManager>.Instance.sh)
                    {

                    }
                    else
                    {
                        dataList.Add(info.id);
                    }
                }
                
            }

            var obj = gameObject.transform.Find("shopList").gameObject;
            scrollViewAsync = obj.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(dataList);
            scrollViewAsync.SetCreator(ProfabCreator);
            scrollViewAsync.SetHandler(FillShopUnit);
            // Compare has to be set before Sort so the order comes from GetPowerById.
            scrollViewAsync.SetCompare(Compare);

            // Row 0 appears only while charge targets remain. It gets power 0, so it sorts ahead
            // of any entry with a positive power.
            if (!Singleton<ShopData>.Instance.CompleteAllChargeTarget())
            {
                scrollViewAsync.Add(0);
            }

            scrollViewAsync.Sort();
        }

        /// <summary>
        /// Maps an id to the template for its row. Id 0 gets the top template, unit_type 2, 3 and 4
        /// share the card template, and type 1 or any other value gets the plain shop template.
        /// </summary>
        public GameObject ProfabCreator(object oId)
        {
            var id = Convert.ToInt32(oId);
            GameObject unit = null;
            if(id == 0)
            {
                return TopUnit;
            }
            var info = Shop_info.Get(id);
            if(info.unit_type == 1)
            {
                unit = ShopUnit;
            }
            else if (info.unit_type == 2)
            {
                unit = CardUnit;
            }
            else if (info.unit_type == 3)
            {
                unit = CardUnit;
            }
            else if (info.unit_type == 4)
            {
                unit = CardUnit;
            }
            else
            {
                unit = ShopUnit;
            }
            return unit;
        }

        /// <summary>
        /// Fills one row. Id 0 is the top row, which shows either the first-pay gift or charge
        /// progress. Any other id is read from Shop_info and filled by one of the unit_type blocks
        /// 1 to 4; a type outside these gets only its icon.
        /// </summary>
        void FillShopUnit(GameObject unit, object id)
        {
            var nId = Convert.ToInt32(id);
            if(nId == 0)
            {
                
                // firstPay 0 and 1 both show the gift panel. With 0 the button opens the
                // explanation panel; with 1 it claims the first-pay reward through
                // GetFirstPayReward.
                if(GlobalVar.Me.shopData.firstPay == 1 
                    || GlobalVar.Me.shopData.firstPay == 0)
                {
                    unit.transform.Find("Panel1").gameObject.SetActive(true);
                    unit.transform.Find("Panel2").gameObject.SetActive(false);
                    var icon = Pet_info.Get(PresentBBid).icon;
                    unit.transform.Find("Panel1/Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(icon);
                    UIPanel.BindListener(unit, () => {
                        OnClickBBUnit(PresentBBid);
                    });
                    if (GlobalVar.Me.shopData.firstPay == 0)
                    {
                        unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_View");
                        UIPanel.BindListener(unit.transform.Find("Button"), OnClickDetails);
                    }
                    else
                    {
                        unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Get_Reward");
                        UIPanel.BindListener(unit.transform.Find("Button"), GetFirstPayReward);
                    }

                    


                }
                else
                {
                    unit.transform.Find("Panel1").gameObject.SetActive(false);
                    unit.transform.Find("Panel2").gameObject.SetActive(true);

                    // In the progress state, any Button on the row root is removed, so only the
                    // child Button reacts to clicks.
                    if (unit.GetComponent<UnityEngine.UI.Button>())
                    {
                        GameUtils.Destroy(unit.GetComponent<UnityEngine.UI.Button>());
                    }
                        

                    var levelInfo = Singleton<ShopData>.Instance.GetCurChargeLevelInfo();
                    // This is the amount still needed for the current charge level, clamped at
                    // zero. For example, a level value of 500 with a total charge of 320 shows
                    // 180, and a total of 600 shows 0.
                    var left = Math.Max(0, levelInfo.value - GlobalVar.Me.totalCharge);
                    unit.transform.Find("Panel2/txtNumber").GetComponent<Text>().text = left.ToString();
                    unit.transform.Find("Panel2/txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("charge_level_info_name_" + levelInfo.id);

                    
                    unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_View");
                    UIPanel.BindListener(unit.transform.Find("Button"), OnClickDetails);
                }
                    
                return;
            }
            var info = Shop_info.Get(nId);
            unit.transform.Find("Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            // Type 1 rows are real-money products. The description always states money_num, then
            // adds first_num as a bonus while the first-pay offer for this index applies.
            // Otherwise it adds the surplus reward_value - money_num if that is positive; for
            // example, 60 and 66 add a bonus of 6.
            if (info.unit_type == 1)
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_name_" + nId);
                var desc1 = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Diamond_1"), info.money_num);
                if (Singleton<ShopData>.Instance.IsFirstPay(info.index))
                {
                    desc1 += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Diamond_2"), info.first_num);
                    unit.transform.Find("txtDesc2").gameObject.SetActive(true);
                }
                else
                {
                    if (info.reward_value - info.money_num > 0)
                        desc1 += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Diamond_2"), (info.reward_value - info.money_num));
                    unit.transform.Find("txtDesc2").gameObject.SetActive(false);
                }

                unit.transform.Find("txtDesc").GetComponent<Text>().text = desc1;
                unit.transform.Find("Button/txtCost").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_price_label_" + nId);
                unit.transform.Find("Button/imgIcon").gameObject.SetActive(false);
                // Clears earlier onClick listeners before binding, so filling the same row object
                // again leaves a single buy handler.
                unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                UIPanel.BindListener(unit.transform.Find("Button"), () => {
                    OnClickBuyByRMB(info.id);
                });
            }

            //Month
            if (info.unit_type == 2)
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_name_" + nId);
                // type_cost 1 means a real-money price label with the currency icon hidden. Any
                // other cost type is paid in diamonds, and the button is enabled only while the
                // balance covers price.
                if (info.type_cost == 1)
                {
                    unit.transform.Find("Button/txtCost").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_price_label_" + nId);
                    unit.transform.Find("Button/imgIcon").gameObject.SetActive(false);
                    unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                    UIPanel.BindListener(unit.transform.Find("Button"), () => {
                        OnClickBuyByRMB(info.id);
                    });
                }
                else
                {
                    unit.transform.Find("Button/txtCost").GetComponent<Text>().text = info.price.ToString();
                    unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                    UIPanel.BindListener(unit.transform.Find("Button"), () => {
                        OnClickBuyByDiamond(info.id);
                    });
                    unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= info.price;
                }
                // Card rows 13, 14 and 15 each show their own remaining time. OnTimer later
                // updates these same labels every second.
                if (nId == 13)
                {
                    unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetCardLeftTimeStr();
                    
                }
                else if (nId == 14)
                {
                    unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetNormalCardLeftTimeStr();
                }
                else if (nId == 15)
                {
                    unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetSuperCardLeftTimeStr();
                }
                   
                // Clicking a card row outside its button opens the item detail panel for this shop
                // id.
                UIPanel.BindListener(unit, () => {
                    OnClickUnit(info.id);
                });
            }

            if (info.unit_type == 3)
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_name_" + nId);
                if (info.type_cost == 1)
                {
                    unit.transform.Find("Button/txtCost").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_price_label_" + nId);
                    unit.transform.Find("Button/imgIcon").gameObject.SetActive(false);
                    UIPanel.BindListener(unit.transform.Find("Button"), () => {
                        OnClickBuyByRMB(info.id);
                    });
                }
                else
                {
                    unit.transform.Find("Button/txtCost").GetComponent<Text>().text = info.price.ToString();
                    UIPanel.BindListener(unit.transform.Find("Button"), () => {
                        OnClickBuyByDiamond(info.id);
                    });
                    // Row 16 shows the computed gold amount and the purchases left, max - times.
                    // The button needs both enough diamonds and times < max; for example, with a
                    // max of 5 and 5 purchases used it shows 0 and is disabled. int.Parse throws
                    // if the constant is not an integer string.
                    if(nId == 16)
                    {
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<ShopData>.Instance.CalGoldCount(3600 * info.reward_value).ToNumStr();
                        var max = int.Parse(GameConst_info.GetString("SHOP_BUY_GOLD_MAX_TIMES"));
                        var times = Singleton<ShopData>.Instance.GetBuyGoldTimes();
                        unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Buy_Times") + (max - times);
                        unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= info.price && times < max;
                    }
                    // Row 17 uses the same remaining-time text that OnTimer refreshes, with a
                    // fixed description.
                    if (nId == 17)
                    {
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Time_Desc");
                        unit.transform.Find("txtTime").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Using_Time") + Singleton<ShopData>.Instance.GetStoneLeftTimeStr();
                        unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= info.price;
                    }

                }
            }

            // Type 4 rows sell a pet, whose id is reward_value, for diamonds. The description
            // comes from the pet's language key, and clicking the row opens the pet display
            // instead of buying.
            if (info.unit_type == 4)
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("shop_info_name_" + nId);
                unit.transform.Find("txtTime").gameObject.SetActive(false);
                var bbInfo = Pet_info.Get(info.reward_value);
                unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_desc_" + info.reward_value);
                unit.transform.Find("Button/txtCost").GetComponent<Text>().text = info.price.ToString();
                UIPanel.BindListener(unit.transform.Find("Button"), () => {
                    OnClickBuyByDiamond(info.id);
                });
                unit.transform.Find("Button").GetComponent<UnityEngine.UI.Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= info.price;

                UIPanel.BindListener(unit, () => {
                    OnClickBBUnit(info.reward_value);
                });
            }
            
        }

        /// <summary>
        /// Sends the claim request and blocks the UI with a waiting popup. The matching reply is
        /// handled by on_S2C_ShopFirstBuyReward.
        /// </summary>
        void GetFirstPayReward()
        {
            var req = new C2S_ShopFirstBuyReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        /// <summary>
        /// The waiting popup closes whatever the result; only a ret of 0 re-fills the top row so it
        /// shows the new first-pay state.
        /// </summary>
        public void on_S2C_ShopFirstBuyReward(S2C_ShopFirstBuyReward data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                scrollViewAsync.Refresh(0);
            }
        }

        void OnClickDetails()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIShop OnClickDetails]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIExplain>();
        }

        /// <summary>
        /// Serializes the player, server, channel and product fields, plus the server time, into
        /// JSON. It passes that JSON together with real_item_id to Lorvoto's Purchase. No waiting
        /// popup is shown here; on_S2C_ChargePush refreshes every row when a charge push arrives.
        /// </summary>
        void OnClickBuyByRMB(int id)
        {
            Debuger.Log("[UIShop OnClickBuyByRMB]");
            var info = Shop_info.Get(id);
            var productData = new HttpProductData()
            {
                channelType = Singleton<AssetManager>.Instance.LoadingConfig.channel,
                playerId = GlobalVar.Me.id,
                unid = GlobalVar.Me.unid,
                accountId = GlobalVar.Me.accountId,
                serverId = GlobalVar.Me.serverId,
                index = info.index,
                productName = info.item_id,
                time = Singleton<TimeUtils>.Instance.serverTime,
            };
            var productJsonStr = JsonUtility.ToJson(productData);
            Debuger.Log("[PURCHASE]productJsonStr:" + productJsonStr);
            Lorvoto.Lorvoto.Instance.Purchase(info.real_item_id, productJsonStr);
        }

        void OnClickBuyByDiamond(int shopId)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIShop OnClickBuyByDiamond]");
            // Stored before the confirm panel opens so on_S2C_ShopBuy can find which entry was
            // bought.
            sIndex = shopId;
            GlobalVar.LayerUI.PushPanelVitualParent<UIBuyConfirm>(shopId);
        }

        /// <summary>
        /// On success the update depends on the entry's type_get. Types 2 and 3 re-fill every row.
        /// Type 5, a pet, also removes the row, matching InitShopList, which hides owned pets.
        /// Other types leave the list unchanged, but the success tip still shows.
        /// </summary>
        public void on_S2C_ShopBuy(S2C_ShopBuy data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                var info = Shop_info.Get(sIndex);
                switch(info.type_get)
                {
                    case 2:
                    case 3:
                        scrollViewAsync.RefreshAll();
                        break;
                    case 5:
                        scrollViewAsync.Remove(sIndex);
                        scrollViewAsync.RefreshAll();
                        break;
                }
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Buy_Succ"));
            }
        }

        public void on_S2C_ChargePush(S2C_ChargePush data)
        {
            scrollViewAsync.RefreshAll();
        }

        void OnClickUnit(int shopId)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            Debuger.Log("[UIShop OnClickUnit]");
            sIndex = shopId;
            GlobalVar.LayerUI.PushPanelVitualParent<UIItemDetail>(shopId);
        }

        /// <summary>
        /// Opens the pet display with mode 2 and a callback. Only a callback of type 3 has an
        /// effect, setting sIndex.
        /// </summary>
        void OnClickBBUnit(int bbId)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            Debuger.Log("[UIShop OnClickUnit]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIBBShow>(bbId, 2, new UIBBShow.SetFightCallBack(OnShowCallBack));
        }

        void OnShowCallBack(int type, int id)
        {
            if(type == 1)
            {
                //小BB不可以设置
            }
            if(type == 2)
            {
                //小BB不可以
            }
            // A type 3 callback records the id, so a later on_S2C_ShopBuy reply acts on that
            // entry.
            if(type == 3)
            {
                sIndex = id;
            }
        }

        /// <summary>
        /// The difference of the two powers drives Sort, so the row with the lower power comes
        /// first.
        /// </summary>
        public Int32 Compare(object id1, object id2)
        {
            var p1 = GetPowerById(id1);
            var p2 = GetPowerById(id2);
            return p1-p2;
        }

        /// <summary>
        /// Ranks rows into groups: id 0 gets 0, type 2 gets id, type 3 gets id + 100, type 1 gets
        /// id + 1000, and type 4 gets id + 10000. For example, card 13 gets 13, row 16 gets 116,
        /// and a type 1 entry with id 3 gets 1003. The groups stay separate only while ids are
        /// below the offsets. An unknown type gets 0 and ties with the top row.
        /// </summary>
        private Int32 GetPowerById(object oId)
        {
            var id = Convert.ToInt32(oId);
            if (id == 0)
                return 0;
            var val = 0;
            var info = Shop_info.Get(id);
            if (info.unit_type == 1)
                val = id + 1000;
            if (info.unit_type == 2)
                val = id;
            if (info.unit_type == 3)
                val = id + 100;
            if (info.unit_type == 4)
                val = id + 10000;
            return val;
        }
    }
}
