/*
 * Drives the totem panel: it lists owned totems in a one-column async scroll view, shows the
 * player's balances and lets each totem be levelled up by a chosen step. The step multiplier (sArr
 * indexed by sIndex) and the currency choice (sMoney) live in the FuwenData singleton, so they
 * outlive the panel and are read by every cost calculation here. OnInit must run after the prefab
 * is bound: it sets the toggle, subscribes to balance events and picks the empty, locked or list
 * view. FillFuwenUnit builds each row, and RefreshBtn reprices and rebinds the live rows after a
 * step or currency change. A level-up spends the currency locally, applies the levels, then sends
 * C2S_TotemLevelUp with the resulting level.
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UITotem : UIPanel
    {
        /// <summary>
        /// Created only by InitFuwenList, so it stays null while the panel shows the empty or
        /// locked view; RefreshBtn and OnLvUp rely on the list having been built first.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        private GameObject TotemUnit;
        private GameObject BtnUnit;

        /// <summary>
        /// Both row templates are loaded when the panel is constructed, before InitPrefabPath or
        /// OnInit run, so ProfabCreator can hand them out as soon as the list exists.
        /// </summary>
        public UITotem()
        {
            TotemUnit = (GameObject)GameUtils.LoadObject("UI/Totem/", "TotemUnit");
            BtnUnit = (GameObject)GameUtils.LoadObject("UI/Totem/", "BntUnit");
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Totem/";
            prefab_name = "UITotem";
        }
        
        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, UnityEngine.EventSystems.EventTriggerType.PointerClick);
            BindListener("bg/bg_top2/btnSwitch", OnBtnSwitch, UnityEngine.EventSystems.EventTriggerType.PointerClick);
        }

        /// <summary>
        /// The up/down component starts in the full-screen state stored in FuwenData and writes
        /// each tween result back there, so the next opening reuses the last choice. Its close hook
        /// goes through OnBtnClose, so the close sound plays as well.
        /// </summary>
        protected override void OnStart()
        {
            Debuger.Log("[UITotem] OnStart");
            PanelUpDownComp comp = gameObject.AddComponent<PanelUpDownComp>();
            comp.SetInitState(Singleton<FuwenData>.Instance.isInitFullScreen());
            comp.SetUpDownButton(FindObject("bnt_up"), FindObject("bnt_dowm"));
            comp.SetTweenCallBack(delegate (bool isFullScreen)
            {
                Singleton<FuwenData>.Instance.isFullScreen = isFullScreen;
            });
            comp.SetCloseFunc(delegate ()
            {
                this.OnBtnClose(null);
            });
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UITotem OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_switch");
            // Both badges on the shared row template are switched off here. Rows created from it
            // then start with neither, and FillFuwenUnit switches on only the one matching the
            // totem's type.
            TotemUnit.transform.Find("Img_Ordinary").gameObject.SetActive(false);
            TotemUnit.transform.Find("Img_Senior").gameObject.SetActive(false);

            // sMoney 0 maps to a ticked toggle and any other value to an unticked one. The state
            // is set before the listener is added on the next lines, so the initial assignment
            // does not call IsUseMoney, play a click or refresh buttons.
            if (Singleton<FuwenData>.Instance.sMoney == 0)
                FindObject("bg/bg_top2/Toggle_Money").GetComponent<Toggle>().isOn = true;
            else
                FindObject("bg/bg_top2/Toggle_Money").GetComponent<Toggle>().isOn = false;
            FindObject("bg/bg_top2/Toggle_Money").GetComponent<Toggle>().onValueChanged.AddListener(IsUseMoney);

            //事件监听
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_SOUL, delegate (object val)
            {
                this.FillMoneyInfo();
            });
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_STONE, delegate (object val)
            {
                this.FillMoneyInfo();
            });

            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, delegate (object value)
            {
                OnBtnClose(null);
            });

            // Balances and the multiplier label are filled before InitUI, which may build the list
            // whose rows read the same multiplier.
            FillMoneyInfo();
            FillSwitchRate();
            InitUI();
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        /// <summary>
        /// The step index wraps around the multiplier array: with three entries it goes 0, 1, 2, 0.
        /// The label and every visible row's cost then follow the new step.
        /// </summary>
        private void OnBtnSwitch(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Singleton<FuwenData>.Instance.sIndex = (Singleton<FuwenData>.Instance.sIndex + 1) % Singleton<FuwenData>.Instance.sArr.Length;
            FillSwitchRate();
            RefreshBtn();
        }

        /// <summary>
        /// A ticked toggle selects currency 0 and an unticked one selects 1. The rows are then
        /// repriced, because ordinary totems cost and check a different balance per currency.
        /// </summary>
        private void IsUseMoney(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            if (isSelect)
            {
                Singleton<FuwenData>.Instance.sMoney = 0;
            }
            else
            {
                Singleton<FuwenData>.Instance.sMoney = 1;
            }
            RefreshBtn();
        }

        /// <summary>
        /// Reprices only rows the scroll view has currently created; owned ids with no live unit
        /// are skipped and get priced when FillFuwenUnit builds them. Type 2 totems always use
        /// currency 0, while other types follow the panel's currency choice. Buttons on rows that
        /// have just reached max level are swapped for the Full badge.
        /// </summary>
        private void RefreshBtn()
        {
            foreach (var item in GlobalVar.Me.totemData.ownList)
            {
                int tmpId = item.id;
                GameObject unit = scrollViewAsync.GetUnit(tmpId);
                if (null == unit)
                    continue;
                Fuwen_info info = Fuwen_info.Get(tmpId);
                int lv = Singleton<FuwenData>.Instance.GetLv(tmpId);

                if (info.type != 2)
                {
                    if (Singleton<FuwenData>.Instance.IsMaxLv(tmpId))
                    {
                        unit.transform.Find("Img_Full").gameObject.SetActive(true);
                        unit.transform.Find("Button").gameObject.SetActive(false);
                    }
                    else
                    {
                        // The step is clamped to the levels left when there is a cap. For max_lv
                        // 10, level 8 and a step of 5, times becomes 2. A max_lv of 0 means no
                        // cap, so the step is used as is.
                        int times = Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
                        if (info.max_lv != 0 && lv + times > info.max_lv)
                            times = info.max_lv - lv;

                        double cost = Singleton<FuwenData>.Instance.CalLevelUpCost(tmpId, Singleton<FuwenData>.Instance.sMoney, times);
                        unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost.ToString());
                        // The icon reflects the currency being spent: with currency 0 the type 2
                        // icon is shown, otherwise the totem's own type icon.
                        int iconType = Singleton<FuwenData>.Instance.sMoney == 0 ? 2 : info.type;
                        unit.transform.Find("Button/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetIconStr(iconType));
                        // The handler reads sMoney again when clicked but keeps the cost computed
                        // here. That is why RefreshBtn runs after every currency or step change,
                        // to rebind with a matching cost.
                        UIPanel.BindListener(unit.transform.Find("Button"), delegate ()
                        {
                            OnLvUp(tmpId, Singleton<FuwenData>.Instance.sMoney, cost);
                        });
                        // The button is enabled when the matching balance covers the cost: the
                        // GetMoney balance for currency 0 and the soul balance otherwise.
                        long money = Singleton<FuwenData>.Instance.sMoney == 0 ? Singleton<MoneyData>.Instance.GetMoney() : Singleton<MoneyData>.Instance.GetSoul();
                        if (money >= cost)
                        {
                            unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                        }
                    }
                }
                else
                {
                    if (Singleton<FuwenData>.Instance.IsMaxLv(tmpId))
                    {
                        unit.transform.Find("Img_Full").gameObject.SetActive(true);
                        unit.transform.Find("Button").gameObject.SetActive(false);
                    }
                    else
                    {
                        int times = Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
                        if (info.max_lv != 0 && lv + times > info.max_lv)
                            times = info.max_lv - lv;

                        double cost = Singleton<FuwenData>.Instance.CalLevelUpCost(tmpId, 0, times);
                        unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost.ToString());
                        unit.transform.Find("Button/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetIconStr(info.type));
                        // Earlier click handlers are cleared before the new one is bound, so a
                        // single click runs only the level-up priced at the current step.
                        unit.transform.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
                        UIPanel.BindListener(unit.transform.Find("Button"), delegate ()
                        {
                            OnLvUp(tmpId, 0, cost);
                        });
                        if (Singleton<MoneyData>.Instance.GetMoney() >= cost)
                        {
                            unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                        }
                        else
                        {
                            unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both balances go through BigInteger for display, so large values use its number
        /// formatting rather than raw digits.
        /// </summary>
        private void FillMoneyInfo()
        {
            FindObject("bg/bg_top2/Image_box/txtBB").GetComponent<Text>().text = new BigInteger(Singleton<MoneyData>.Instance.GetStone()).ToNumStr();
            FindObject("bg/bg_top2/Image_box2/txtPeople").GetComponent<Text>().text = new BigInteger(Singleton<MoneyData>.Instance.GetSoul()).ToNumStr();
        }

        private void FillSwitchRate()
        {
            FindObject("bg/bg_top2/btnSwitch/Text").GetComponent<Text>().text = "X " + Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
        }

        /// <summary>
        /// Called by the shop after a purchase. A count above one means the list was already built,
        /// because InitUI builds it whenever at least one totem is owned. In that case the new id
        /// is inserted and the list is re-sorted. With exactly one totem the panel was on
        /// Panel_none, so the list is shown and built from scratch.
        /// </summary>
        private void BuyCallBack(int id)
        {
            if (GlobalVar.Me.totemData.ownList.Count > 1)
            {
                scrollViewAsync.Add(id);
                scrollViewAsync.Sort(false);
            }
            else
            {
                FindObject("shopList").gameObject.SetActive(true);
                FindObject("Panel_none").gameObject.SetActive(false);
                InitFuwenList();
            }
        }

        /// <summary>
        /// There are three exclusive states. Totems locked shows Panel_Start. Unlocked with none
        /// owned shows Panel_none, whose button opens the shop. Otherwise the list is shown and
        /// built.
        /// </summary>
        private void InitUI()
        {
            if (Singleton<FuwenData>.Instance.IsFuwenOpen())
            {
                if (GlobalVar.Me.totemData.ownList.Count == 0)
                {
                    FindObject("shopList").SetActive(false);
                    FindObject("Panel_none").SetActive(true);
                    FindObject("Panel_Start").SetActive(false);
                    UIPanel.BindListener(FindObject("Panel_none/Button"), OnFindCommonFuwen);
                }
                else
                {
                    FindObject("shopList").gameObject.SetActive(true);
                    FindObject("Panel_none").gameObject.SetActive(false);
                    FindObject("Panel_Start").SetActive(false);
                    InitFuwenList();
                }
            }
            else
            {
                FindObject("shopList").SetActive(false);
                FindObject("Panel_none").SetActive(false);
                FindObject("Panel_Start").SetActive(true);
            }
        }

        private void OnFindCommonFuwen()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Both shop calls pass BuyCallBack so this panel can update its list. Tier 1 opens the
            // common shop and tier 2 the senior one.
            GlobalVar.LayerUI.PushPanelVitualParent<UITotemShop>(1, new UITotemShop.ShopCallBack(BuyCallBack));
        }

        private void OnFindSeniorFuwen()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            GlobalVar.LayerUI.PushPanelVitualParent<UITotemShop>(2, new UITotemShop.ShopCallBack(BuyCallBack));
        }

        private void OnShowFuwen()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            GlobalVar.LayerUI.PushPanelVitualParent<UITotemShow>();
        }

        /// <summary>
        /// The data is the list of owned ids, plus a synthetic entry with id 0 that is added after
        /// SetDatas. ProfabCreator and FillFuwenUnit turn that entry into the button row. Every
        /// entry is a boxed int, which GetPowerById needs for its direct unboxing cast.
        /// </summary>
        private void InitFuwenList()
        {
            List<object> datas = new List<object>();
            foreach (var item in GlobalVar.Me.totemData.ownList)
            {
                datas.Add(item.id);
            }
            GameObject moneyList = gameObject.transform.Find("shopList").gameObject;
            scrollViewAsync = moneyList.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(datas);
            scrollViewAsync.SetCreator(ProfabCreator);
            scrollViewAsync.SetHandler(FillFuwenUnit);
            scrollViewAsync.SetCompare(Compare);
            scrollViewAsync.Add(0);
            scrollViewAsync.Sort(false);
        }

        /// <summary>
        /// Id 0 gets the button-row template and every other id gets the totem-row template.
        /// </summary>
        public GameObject ProfabCreator(object oId)
        {
            int id = Convert.ToInt32(oId);
            if (id == 0)
                return BtnUnit;
            return TotemUnit;
        }

        /// <summary>
        /// The sort key is the difference of two power values. With the bands in GetPowerById it
        /// stays well within int range for realistic ids.
        /// </summary>
        public int Compare(object id1, object id2)
        {
            int power1 = GetPowerById(id1);
            int power2 = GetPowerById(id2);
            return power1 - power2;
        }

        /// <summary>
        /// Powers fall into bands. Type 2 totems below max keep their bare id, other types below
        /// max get id+6000, maxed type 2 get id+7000, maxed others get id+8000, and the button row
        /// gets 9000. For example, id 12 of type 1 gives 6012, and 8012 once maxed. The bands stay
        /// separate only while ids are below 1000.
        /// </summary>
        private int GetPowerById(object oId)
        {
            int power = 0;
            int id = (int)oId;
            if (id == 0)
            {
                power = 9000;
            }
            else
            {
                Fuwen_info info = Fuwen_info.Get(id);
                if (info.type == 2)
                {
                    if (Singleton<FuwenData>.Instance.IsMaxLv(id))
                        power = id + 7000;
                    else
                        power = id;
                }
                else
                {
                    if (Singleton<FuwenData>.Instance.IsMaxLv(id))
                        power = id + 8000;
                    else
                        power = id + 6000;
                }
            }
            return power;
        }

        /// <summary>
        /// The button row binds the catalogue button, and disables a shop button once every totem
        /// of that tier (1 common, 2 senior) is owned. A totem row gets its icon, name, rate and
        /// description, and a level label whose cap reads as a localized text when max_lv is 0.
        /// Then its badge, price and button are set the same way RefreshBtn sets them.
        /// </summary>
        private void FillFuwenUnit(GameObject unit,object id)
        {

            int tmpId = Convert.ToInt32(id);
            if(tmpId == 0)
            {
                UIPanel.BindListener(unit.transform.Find("btnTotem"), OnShowFuwen);
                if(Singleton<FuwenData>.Instance.IsHaveAllFuwen(1))
                {
                    unit.transform.Find("btnGetTotem").GetComponent<Button>().interactable = false;
                }
                else
                {
                    UIPanel.BindListener(unit.transform.Find("btnGetTotem"), OnFindCommonFuwen);
                }
                if (Singleton<FuwenData>.Instance.IsHaveAllFuwen(2))
                {
                    unit.transform.Find("btnGoodTotem").GetComponent<Button>().interactable = false;
                }
                else
                {
                    UIPanel.BindListener(unit.transform.Find("btnGoodTotem"), OnFindSeniorFuwen);
                }
                return;
            }
            Fuwen_info info = Fuwen_info.Get(tmpId);
            int lv = Singleton<FuwenData>.Instance.GetLv(tmpId);

            unit.transform.Find("TotemIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_name_" + tmpId);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<FuwenData>.Instance.GetFuwenRateStr(tmpId, 0) + " " + Singleton<LangData>.Instance.Get("fuwen_info_desc_" + tmpId);
            unit.transform.Find("txtLv").GetComponent<Text>().text = "Lv." + lv + " / " + (info.max_lv == 0 ? Singleton<LangData>.Instance.Get("client_lang_info_name_Totem_1") : info.max_lv.ToString());
            
            // The series icon is shown only when FuwenData says the big_type needs one. The image
            // is chosen by small_type.
            if (Singleton<FuwenData>.Instance.IsNeedIcon(info.big_type))
            {
                unit.transform.Find("imgType").gameObject.SetActive(true);
                unit.transform.Find("imgType").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(info.small_type));
            }
            else
            {
                unit.transform.Find("imgType").gameObject.SetActive(false);
            }

            if (info.type == 2)
            {
                unit.transform.Find("Img_Senior").gameObject.SetActive(true);
                if (Singleton<FuwenData>.Instance.IsMaxLv(tmpId))
                {
                    unit.transform.Find("Img_Full").gameObject.SetActive(true);
                    unit.transform.Find("Button").gameObject.SetActive(false);
                }
                else
                {
                    int times = Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
                    if (info.max_lv != 0 && lv + times > info.max_lv)
                        times = info.max_lv - lv;

                    double cost = Singleton<FuwenData>.Instance.CalLevelUpCost(tmpId, 0, times);
                    unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost.ToString());
                    unit.transform.Find("Button/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetIconStr(info.type));
                    UIPanel.BindListener(unit.transform.Find("Button"), delegate ()
                    {
                        OnLvUp(tmpId, 0, cost);
                    });
                    if (Singleton<MoneyData>.Instance.GetMoney() >= cost)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                    }
                }
            }
            else
            {
                unit.transform.Find("Img_Ordinary").gameObject.SetActive(true);

                if (Singleton<FuwenData>.Instance.IsMaxLv(tmpId))
                {
                    unit.transform.Find("Img_Full").gameObject.SetActive(true);
                    unit.transform.Find("Button").gameObject.SetActive(false);
                }
                else
                {
                    int times = Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
                    if (info.max_lv != 0 && lv + times > info.max_lv)
                        times = info.max_lv - lv;

                    double cost = Singleton<FuwenData>.Instance.CalLevelUpCost(tmpId, Singleton<FuwenData>.Instance.sMoney, times);
                    unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost.ToString());
                    int iconType = Singleton<FuwenData>.Instance.sMoney == 0 ? 2 : info.type;
                    unit.transform.Find("Button/imgMoney").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetIconStr(iconType));
                    UIPanel.BindListener(unit.transform.Find("Button"), delegate ()
                    {
                        OnLvUp(tmpId, Singleton<FuwenData>.Instance.sMoney, cost);
                    });
                    long money = Singleton<FuwenData>.Instance.sMoney == 0 ? Singleton<MoneyData>.Instance.GetMoney() : Singleton<MoneyData>.Instance.GetSoul();
                    if (money >= cost)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                    }
                }

            }

            // Clicking anywhere on the row opens the detail popup for this totem, separately from
            // the level-up button.
            UIPanel.BindListener(unit, delegate()
            {
                ShowDetails(tmpId);
            });

            // The end callback is attached once per unit, so refills do not replace it. When the
            // light animation finishes it hides Effect_Main again, after OnLvUp has switched it
            // on.
            if (unit.transform.Find("Effect_Main/Panellight/linght").GetComponent<AnimationComp>().EndCallBack == null)
            {
                unit.transform.Find("Effect_Main/Panellight/linght").GetComponent<AnimationComp>().EndCallBack = delegate ()
                {
                    unit.transform.Find("Effect_Main").gameObject.SetActive(false);
                };
            }
        }

        private void ShowDetails(int id)
        {
            GlobalVar.LayerPop.PushPanel<UITotemDetail>(id);
        }

        /// <summary>
        /// Type 0 spends through CostMoney with the cost cast to int and marks guide step 19 as
        /// done. Any other type spends soul as a long. The step is recomputed and clamped against
        /// the level before the upgrade, so it matches the price shown on the button.
        /// </summary>
        private void OnLvUp(int id,int type,double cost)
        {
            Debuger.Log("[UITotem OnLvUp]");

            SoundManager.Instance.PlayOneShot("ui_totem_levelup");

            if (type == 0)
            {
                Singleton<MoneyData>.Instance.CostMoney((int)cost);
                Singleton<GuideData>.Instance.SetGuideDone(Guide_info.Get(19));
            }
            else
            {
                Singleton<MoneyData>.Instance.CostSoul((long)cost);
            }


            Fuwen_info info = Fuwen_info.Get(id);
            int lv = Singleton<FuwenData>.Instance.GetLv(id);
            int times = Singleton<FuwenData>.Instance.sArr[Singleton<FuwenData>.Instance.sIndex];
            if (info.max_lv != 0 && lv + times > info.max_lv)
                times = info.max_lv - lv;

            // Levels are applied locally before the message is built, so the message carries the
            // new level rather than the old one.
            Singleton<FuwenData>.Instance.AddFuwenOrLv(id, times);

            //发消息

            int level = Singleton<FuwenData>.Instance.GetLv(id);
            C2S_TotemLevelUp msg = new C2S_TotemLevelUp
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = id,
                level = level,
                type = type
            };

            Singleton<NetManager>.Instance.Send<C2S_TotemLevelUp>(msg);

            // The task counter adds the clamped number of levels actually gained, not the raw
            // multiplier.
            Singleton<TaskData>.Instance.AddFuwenUpTimes(times);

            // The upgraded row is refilled and its effect played. All other rows are then
            // refreshed, because the spent balance can change which of their buttons are still
            // affordable.
            GameObject unit = scrollViewAsync.GetUnit(id);
            FillFuwenUnit(unit, id);
            unit.transform.Find("Effect_Main").gameObject.SetActive(true);
            RefreshBtn();
            // A totem that just reached max level moves into a higher power band, so the list is
            // re-sorted to move it.
            if (Singleton<FuwenData>.Instance.IsMaxLv(id))
            {
                scrollViewAsync.Sort(false);
            }
        }

        /// <summary>
        /// The server reply only logs a successful result. Local state has already been changed by
        /// OnLvUp, and a nonzero result leaves it as it is.
        /// </summary>
        public void on_S2C_TotemLevelUp(S2C_TotemLevelUp data)
        {
            if (data.ret == 0)
            {
                Debuger.Log("on_S2C_TotemLevelUp");
            }
        }

    }
}
