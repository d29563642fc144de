/*
 * Shows the rewards from a finished offline auto-fight. OnStart takes the reward record from
 * AutofightModel and sorts its cards with ItemUtils.ArrangeItems. OnInit relies on that record to
 * fill four money texts and, when there are cards, attaches a ScrollViewAsync that fills each cell
 * through SetCardUnit. Closing optionally sends the reward claim and then clears the stored
 * rewards in the model.
 */
using cs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    //离线挂机结束
    public class UIAutoReward : UIPanel
    {
        RebornRewardDataInfo _rewardsInfo;
        List<ItemInfo> cards;
        /// <summary>
        /// Set by OnInit; decides whether closing the panel sends the reward claim.
        /// </summary>
        bool addItems;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Auto/";
            prefab_name = "UIAutoProfit";
        }

        protected override void BindListeners()
        {
            BindListener("btnOK", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAutoEnd] OnStart");
            _rewardsInfo = AutofightModel.Instance.GetAutoFightRewards();
            cards = ItemUtils.ArrangeItems(_rewardsInfo.cards);

        }

        public virtual void OnInit(bool addItems)
        {
            Debuger.Log("[UIAutoEnd OnInit]");
            this.addItems = addItems;
            // Both gold sources are summed as BigInteger before formatting, so level_gold 1500
            // plus off_gold 300 is shown as the formatted 1800.
            var money1 = new BigInteger(_rewardsInfo.level_gold) + new BigInteger(_rewardsInfo.off_gold);
            SetTextValue("TextMoney1", _rewardsInfo == null ? "0" : BigInteger.FormatNumStr(money1));
            SetTextValue("TextMoney2", _rewardsInfo == null ? "0" : BigInteger.FormatNumStr(_rewardsInfo.level_stone));
            SetTextValue("TextMoney3", _rewardsInfo == null ? "0" : BigInteger.FormatNumStr(_rewardsInfo.pet_gold));
            SetTextValue("TextMoney4", _rewardsInfo == null ? "0" : BigInteger.FormatNumStr(_rewardsInfo.pet_stone));
            SetImage("IcoPet1", Pet_info.Get(20004).ico);
            SetImage("IcoPet", Pet_info.Get(20006).ico);

            // The scroll view is only added when there is at least one card; with none, the "list"
            // object is left as it is.
            if (_rewardsInfo != null && cards != null && cards.Count > 0)
            {
                var go = gameObject.transform.Find("list").gameObject;
                var scrollView1 = go.AddComponent<ScrollViewAsync>();
                scrollView1.SetRows(1);
                // SetCardUnit treats each id it receives as a position in cards.
                scrollView1.SetDatas(0, cards.Count);
                scrollView1.SetProfab((GameObject)GameUtils.LoadObject("UI/Card/", "Icon_CardChip"));
                scrollView1.SetHandler(SetCardUnit);
            }
        }

        public void SetCardUnit(GameObject unit, object id)
        {
            // The id is cast to int and used as the index into the sorted cards list.
            var itemInfo = cards[(int)id];
            var detailInfo = ItemUtils.GetItemDetailInfo(itemInfo);
            SetImage(unit, "imgIcon", detailInfo.icon);
            SetTextValue(unit, "Txt_ico", detailInfo.count);
            // The name label is switched on for every cell this method fills.
            FindObject(unit, "TxtName").SetActive(true);
            SetTextValue(unit, "TxtName", detailInfo.name);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
            // The claim is only sent when OnInit was given true.
            if(addItems)
            {
                AutofightModel.Instance.SendAutoFightGetReward();            
            }
            // Runs whether or not a claim was sent, so the model no longer holds these rewards.
            AutofightModel.Instance.SetAutoFightRewards(null);
        }
    }
}
