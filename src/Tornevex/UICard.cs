/*
 * The player's card collection screen: a combat-power level bar, the runic currency, a scrolling
 * list with one row per card, and buttons for lineup, arena and close. OnStart attaches the
 * slide-in component and subscribes to events. The caller then runs OnInit, which fills the header
 * and builds the ScrollViewAsync; SetCardUnit is the list's row builder. An EVT_CARD event goes to
 * OnCardChange, which redraws one row, or every row when the value is null, and then recomputes
 * the power bar. EVT_RUNIC refreshes only the currency text. Jump-to-card-copy and main-menu-clear
 * events both close the panel.
 */
using System;
using cs;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UICard: UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Card/";
            prefab_name = "UICard";
        }

        protected override void BindListeners()
        {
            this.BindListener("bg/Panel/btnLineup", OnBtnTeam);
            this.BindListener("bg/Panel/btnArena", OnBtnArena);
            this.BindListener("bg/Panel/btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            SoundManager.Instance.PlayOneShot("ui_view_switch");
            Debuger.Log("[UICard] OnStart");

            PanelUpDownComp upDownComp = gameObject.AddComponent<PanelUpDownComp>();
            upDownComp.SetInitState(true);
            upDownComp.SetCloseFunc(() => { OnBtnClose(); });

            // Each of these listeners is registered against this panel's gameObject.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CARD_JUMP_CARDCOPY,
                (value) => { OnBtnClose(); });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_RUNIC, (value) => { ShowRunic(); });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CARD,
                (value) => OnCardChange(value));


            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_MAIN_MENU_CLEAR,
                (value) => { OnBtnClose(); });
        }

        public virtual void OnInit(int index, string value)
        {
            Debuger.Log("[UICard OnInit]" + index);
            InitInfo();
            InitCardList();
        }

        /// <summary>
        /// Uses the same OPEN_LEVEL_ARENA gate as OnBtnArena and opens the team editor with the
        /// ARENA fight type.
        /// </summary>
        private void OnBtnTeam()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            int limit = (int) GameConst_info.GetValue("OPEN_LEVEL_ARENA");
            // Below the unlock level the player gets a floating tip that includes the required
            // level, and no panel opens.
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < limit)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(
                    Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", limit));
                return;
            }

            GlobalVar.LayerUI.PushPanelVitualParent<UITeamEdit>(EM_FightType.ARENA, null, 0, false);
        }

        private void OnBtnArena()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            int limit = (int) GameConst_info.GetValue("OPEN_LEVEL_ARENA");
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < limit)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(
                    Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", limit));
                return;
            }

            GlobalVar.LayerUI.PushPanelVitualParent<UIArena>();
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void InitTween()
        {
            Vector3 pos = gameObject.transform.position;
            Vector2 panelSize = gameObject.GetComponent<RectTransform>().sizeDelta;
            // Places the panel's position at minus half its RectTransform height, so a height of
            // 800 gives y = -400.
            gameObject.transform.position = new Vector3(pos.x, -(panelSize.y / 2), pos.z);
        }

        private void DoTween()
        {
            Vector3 pos = gameObject.transform.position;
            Vector2 panelSize = gameObject.GetComponent<RectTransform>().sizeDelta;
            // In full-screen mode the move is skipped. Otherwise the panel moves to y equal to its
            // height over 0.1 seconds.
            if (!Singleton<CardData>.Instance.isFullScreen)
            {
                LeanTween.moveY(gameObject, panelSize.y, 0.1f).setDelay(0.0f);
            }
        }

        private void InitInfo()
        {
            ShowFightValue();
            ShowRunic();
        }

        /// <summary>
        /// Shows the fight level that matches the total combat power, and the progress through that
        /// level. The bar's lower bound is the exp of entry fightLevel-2 (0 at level 1) and its
        /// upper bound is the exp of entry fightLevel-1.
        /// </summary>
        private void ShowFightValue()
        {
            int total = Singleton<CardData>.Instance.GetTotalCE();
            int fightLevel = Singleton<CardData>.Instance.GetFightLevelByFightValue(total);
            int fightLevelCount = Card_power_level_info.GetAll().Length;
            double dpsUp = Singleton<CardData>.Instance.GetDpsAddByFightLevel(fightLevel);
            SetTextValue("bg/Panel/txtLv", "Lv. " + fightLevel);
            // Reaching the last configured level fills the bar and shows "Lv. Max" instead of a
            // fraction.
            if (fightLevel == fightLevelCount)
            {
                FindComponent<Slider>("bg/Panel/slider").value = 1f;
                SetTextValue("bg/Panel/slider/txtFragments", "Lv. Max");
            }
            else
            {
                int splitA = fightLevel == 1 ? 0 : Card_power_level_info.Get(fightLevel-2).exp;
                int splitB = Card_power_level_info.Get(fightLevel-1).exp;
                // Example: at level 2 with exps 100 and 300 and a total of 180, the bar is 80/200
                // = 0.4 and the text reads "80/200".
                FindComponent<Slider>("bg/Panel/slider").value = (float) (total - splitA) / (splitB - splitA);
                SetTextValue("bg/Panel/slider/txtFragments", (total - splitA) + "/" + (splitB - splitA));
            }

            SetTextValue("bg/Panel/txtDpssNumber", total);
            SetTextValue("bg/Panel/txtAttackNumber", "+" + GameUtils.Number2Percent(dpsUp));
        }

        private void ShowRunic()
        {
            SetTextValue("bg/Panel/txtMoney", Singleton<MoneyData>.Instance.GetRunic());
        }

        private void InitCardList()
        {
            GameObject cardList = this.FindObject("CardList");
            // ScrollViewAsync holds the sorted ids and calls SetCardUnit to fill each row. The
            // field it is kept in is what OnCardChange refreshes later.
            scrollViewAsync = cardList.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(Singleton<CardData>.Instance.GetSortedCardIds());
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Card/", "CardUnit"));
            scrollViewAsync.SetHandler(SetCardUnit);
            scrollViewAsync.SetCompare(CardData.Compare);
        }

        private void OnClickCardUnit(object id)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            GlobalVar.LayerUI.PushPanelVitualParent<CardDetail>(id);
        }

        /// <summary>
        /// Fills one list row for the card id it is given. The row is grayed when the card's level
        /// is 0, and the fragment bar shows owned fragments over the cost of the next level-up.
        /// </summary>
        private void SetCardUnit(GameObject unit, object id)
        {
            Card_info cardInfo = Card_info.Get(id);
            int level = Singleton<CardData>.Instance.GetLevel(id);
            int talent = Singleton<CardData>.Instance.GetTalent(id);
            if (level == 0)
            {
                GameUtils.GrayObject(unit);
            }
            else
            {
                GameUtils.UnGrayObject(unit);
            }

            //碎片
            int suipianCount = Singleton<CardData>.Instance.GetCardSuiPian(cardInfo.id);
            int needSuiPianCount = Singleton<CardData>.Instance.GetLevelUpCost(cardInfo.id, level);
            // The division is done in float, so 5 fragments against a cost of 20 gives 0.25.
            float sliderValue = (float) suipianCount / needSuiPianCount;
            var slider = UIPanel.FindObject(unit, "sliderFragments").GetComponent<SliderComp>();
            if (slider == null)
            {
                slider = UIPanel.FindObject(unit, "sliderFragments").AddComponent<SliderComp>();
            }

            slider.value(sliderValue);
            unit.transform.Find("sliderFragments").Find("txtFragments").GetComponent<Text>().text =
                suipianCount + "/" + needSuiPianCount;
            // A cost of 0 turns the slider effect off, while the fraction text still shows "n/0".
            if (needSuiPianCount == 0)
            {
                slider.enabledEffect(false);
            }

            // The name and combat power are shown for at least level 1 and at least the card's
            // config talent, so a card the player does not own still shows base values.
            level = System.Math.Max(1, level);
            talent = System.Math.Max(talent, (int)Card_info.Get(id).e_talent);
            // The icon gets the card id and live player data before its Start runs, so it draws
            // itself and then follows EVT_CARD on its own.
            IconCardUtil iconCard = UIPanel.FindObject(unit, "Icon_Card").AddComponent<IconCardUtil>();
            iconCard.cardId = (int)id;
            iconCard.isUseMyCardData = true;
            UIPanel.SetImage(unit, "imgIcon", "UGUI/UI/Card/card_occup_" + cardInfo.job);
            UIPanel.SetTextValue(unit, "Image_name_bg/txtName",
                Singleton<CardData>.Instance.GetCardNameByLevel(cardInfo.id, level, true));
            
            //卡牌名称加描边
            int quality = Singleton<CardData>.Instance.GetCardQuality(level);
            var txtName = UIPanel.FindObject(unit, "Image_name_bg/txtName").GetComponent<Text>();
            var outline = txtName.GetComponent<Outline>();
            // Qualities of 8 and above get an outline colored from NameOutLineColors at index
            // quality-1. For lower qualities an existing outline is only disabled, so a row that
            // had one earlier does not keep it.
            if(quality >= 8)
            {
                if (outline == null)
                {
                    outline = txtName.gameObject.AddComponent<Outline>();
                }
                outline.effectDistance = new Vector2(1f / GameUtils.FONT_SCALE, -1f / GameUtils.FONT_SCALE);
                outline.effectColor = CardData.NameOutLineColors[quality - 1];
                outline.enabled = true;
            }
            else if (outline != null)
            {
                outline.enabled = false;
            }
            
            UIPanel.SetTextValue(unit, "txtDesc",
                Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Combat") + " : " +
                Singleton<CardData>.Instance.GetCE(id, level, talent, true));
            // A click passes this row's id to OnClickCardUnit, which opens CardDetail for it.
            UIPanel.BindListener(unit, () => { OnClickCardUnit(id); });
            UIPanel.SetImage(unit, "Panel/imgIcon", Equip_info.Get(cardInfo.magic).icon);

            int state = Singleton<CardData>.Instance.GetCardState(id);
            // The marker shows when the card's state is Main2 or Main2AndMain3.
            bool isMain2 = state == (int) CardState.Main2 || state == (int) CardState.Main2AndMain3;
            UIPanel.FindObject(unit, "e_Main2").SetActive(isMain2);
        }

        /// <summary>
        /// A null value redraws every row. Any other value must be a boxed int card id, and only
        /// that row is redrawn.
        /// </summary>
        public void OnCardChange(object value)
        {
            if (value != null)
            {
                int id = (int) value;
                scrollViewAsync.Refresh(id);
            }
            else
            {
                scrollViewAsync.RefreshAll();
            }

            ShowFightValue();
        }

        private ScrollViewAsync scrollViewAsync;
    }
}
