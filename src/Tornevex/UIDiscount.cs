/*
 * Shows a holiday discount shop in which each row is a box with a sale label and a price, bought
 * with in-game money. OnStart reads the active DISCOUNT_SALE_BUY config id, loads its rows, sets
 * the description and builds the scroll list; OnInit adds and sorts the rows. A purchase sends a
 * request only after CostMoney succeeds and records the index. The server reply uses that index
 * with the config id to find and redraw the bought row after showing the items received. A timer
 * keeps the remaining-time label current and closes the panel when the event ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIDiscount : UIPanel
    {
        ScrollViewAsync _scroll;
        List<HolidayDiscountSale_info> _allinfos;
        /// <summary>
        /// Index of the last purchase request; the reply handler relies on it to find which row to
        /// redraw.
        /// </summary>
        int _curIndex;
        Timer _timer;
        string _cfgid;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            // Loads the same UICharge prefab as UIDailyCharge, under its own object_name.
            prefab_name = "UICharge";
            object_name = "UIDiscount";
        }

        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIDiscount] OnStart");
            _cfgid = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.DISCOUNT_SALE_BUY).cfgid;
            _allinfos = HolidayDiscountSale_info.GetByCfgId(_cfgid);
            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get(11).id));
            InitList();
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer, true).Triggle();
        }

        /// <summary>
        /// OnInit
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[UIDiscount OnInit]cfgid=" + _cfgid);

            // Needs _scroll and _allinfos from OnStart, so it must run after OnStart.
            FillList();
        }

        private void InitList()
        {
            GameObject goList = this.FindObject("HolidayList");

            _scroll = goList.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas();
            _scroll.SetProfab(GameUtils.LoadObject("UI/Holiday/", "HolidayUnit3") as GameObject);
            _scroll.SetHandler(SetUnit);
            _scroll.SetCompare(Compare);
        }

        /// <summary>
        /// OnTimer
        /// </summary>
        /// <param name="count"></param>
        public void OnTimer(int count)
        {
            SetLeftTime();
            // Zero or negative remaining time closes the panel after the label is updated.
            if (Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.DISCOUNT_SALE_BUY) <= 0)
            {
                CloseSelfOnly();
            }
        }
        /// <summary>
        /// SetLeftTime
        /// </summary>
        public void SetLeftTime()
        {
            string strDHMS = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(cs.EM_HolidayType.DISCOUNT_SALE_BUY));
            this.SetTextValue("Panel/TxtTime", strDHMS);
        }

        private void FillList()
        {
            foreach (var info in _allinfos)
            {
                _scroll.Add(info);
            }
            _scroll.Sort(false);
        }

        private int Compare(object info1, object info2)
        {
            // Uses the same ascending index order as the daily-charge list; the difference of two
            // indexes sets their order.
            return (info1 as HolidayDiscountSale_info).index - (info2 as HolidayDiscountSale_info).index;
        }

        private void SetUnit(GameObject unit, object oInfo)
        {
            HolidayDiscountSale_info info = oInfo as HolidayDiscountSale_info;
            Box_info box = info.box;
            // Only the first item of the box decides whether it is a partner box.
            bool IsPartnerBox = info.box.items[0].type == cs.EM_ItemType.ITEM_PARTNER;

            // Ownership is only checked for partner boxes, so other boxes never count as already
            // owned.
            bool IsHavePartner = IsPartnerBox && Singleton<PetData>.Instance.isHaveBB(info.box.items[0].id);
            bool IsMoneyEnough = Singleton<MoneyData>.Instance.GetMoney() >= info.price;

            UIPanel.SetImage(unit, "Panel/imgIcon", info.icon);
            UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("holiday_discount_sale_info_name_" + info.id));
            UIPanel.SetTextValue(unit, "txtDesc2", Singleton<LangData>.Instance.Get("holiday_discount_sale_info_desc_" + info.id));
            UIPanel.SetTextValue(unit, "Off/Text", Singleton<LangData>.Instance.GetOffSale(info.sale));
            UIPanel.SetTextValue(unit, "Button/txt", info.price);

            Button btn = UIPanel.FindComponent<Button>(unit, "Button");
            // Enabled only when the partner is not already owned and money covers the price. With
            // price 300 and money 250, the button stays off.
            btn.interactable = !IsHavePartner && IsMoneyEnough;
            UIPanel.BindListener(btn.gameObject, () =>
            {
                OnUnitClick(info);
            });

            UIPanel.SetTextValue(unit, "Button/txtBuy", IsHavePartner ? Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_AlreadyHave") : Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_BuyNow"));
        }

        private void OnUnitClick(HolidayDiscountSale_info info)
        {
            // The request is sent only when CostMoney returns true; otherwise the click does
            // nothing.
            if (Singleton<MoneyData>.Instance.CostMoney(info.price))
            {
                C2S_HolidayDiscountSaleBuy(info.index);
            }
        }

        private void C2S_HolidayDiscountSaleBuy(int index)
        {
            Debuger.Log("领取奖励index=" + index);
            cs.C2S_HolidayDiscountSaleBuy req = new cs.C2S_HolidayDiscountSaleBuy();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.index = index;
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
            _curIndex = index;
        }

        public void on_S2C_HolidayDiscountSaleBuy(cs.S2C_HolidayDiscountSaleBuy data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            var info = HolidayDiscountSale_info.GetByIndexCfgId(_curIndex, _cfgid);
            this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
            // Only the bought row is redrawn, using the index stored in
            // C2S_HolidayDiscountSaleBuy.
            _scroll.Refresh(info, false);
        }
    }
}
