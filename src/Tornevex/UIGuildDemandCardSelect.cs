/*
 * Lets the player pick a card for a guild card request. It lists the player's card ids in a
 * one-column scroll view, sorted with CardData.Compare. Each row shows the card's icon, job icon,
 * level-based name and a fragment progress bar. Choosing a row dispatches EVT_GUILD_CARD_SELECT
 * with the card id and closes the panel. The listening panel casts that id back to int.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIGuildDemandCardSelect : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;

        public UIGuildDemandCardSelect()
        {
        }

        protected override void InitPrefabPath()
        {
            // Reuses the general card-select prefab from the card UI folder, not one from the
            // guild folder.
            prefab_path = "UI/Card/";
            prefab_name = "UICardSelect";
        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIGuildDemandCardSelect OnInit]");
            InitView();
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildDemandCardSelect] OnStart");
        }

        private void InitView()
        {
            InitCardList();
        }
        
        private void InitCardList()
        {
            GameObject list = FindObject("List");
            // A new ScrollViewAsync is added each time this runs, and OnInit is the only caller
            // shown.
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(Singleton<CardData>.Instance.GetSortedFullCardIds());
            scrollViewAsync.SetProfab((GameObject) GameUtils.LoadObject("UI/Card/", "CardUnitSmall"));
            scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(SetCardUnit));
            scrollViewAsync.SetCompare(new ScrollViewAsync.Compare(CardData.Compare));
            // Rows are ordered with CardData.Compare, and false is passed to Sort.
            scrollViewAsync.Sort(false);
        }
        
        private void SetCardUnit(GameObject unit, object id)
        {
            // The id here is one of the values from GetSortedFullCardIds, boxed. It is cast to int
            // for the icon and passed unchanged to the select event.
            Card_info card_info = Card_info.Get(id);
            int level = Singleton<CardData>.Instance.GetLevel(card_info.id);
            IconCardUtil icon_card = UIPanel.FindObject(unit, "Icon_Card").AddComponent<IconCardUtil>();
            icon_card.cardId = (int) id;
            icon_card.isUseMyCardData = true;

            UIPanel.SetImage(unit, "imgIcon", "UGUI/UI/Card/card_occup_" + card_info.job); //设置职业的icon
            UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<CardData>.Instance.GetCardNameByLevel(card_info.id, level, false));

            int now_suipian = Singleton<CardData>.Instance.GetCardSuiPian(card_info.id);
            int total_suipian = Singleton<CardData>.Instance.GetLevelUpCost(card_info.id, level);
            // The fill ratio is the fragments held over the cost of the next level-up. For
            // example, 30 held against a cost of 50 gives a value of 0.6 and the label "30/50".
            float ratio = (float) now_suipian / (float) total_suipian;
            unit.transform.Find("sliderFragments").GetComponent<Slider>().value = ratio;
            unit.transform.Find("sliderFragments").Find("txtFragments").GetComponent<Text>().text = now_suipian + "/" + total_suipian;

            UIPanel.BindListener(unit.transform.Find("Button"), delegate() { OnUnitSelect(id); });
        }

        private void OnUnitSelect(object card_id)
        {
            // The card id stays boxed when dispatched. UIGuildDemandCard's listener unboxes it
            // with an int cast, so the ids must be ints.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_CARD_SELECT,card_id);
            // The panel closes right after dispatching, so only one card can be chosen per
            // opening.
            CloseSelf();
        }
        
        private void OnBtnClose()
        {
            CloseSelf();
        }
        
    }
}
