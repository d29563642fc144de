/*
 * Shows the guild war final reward panel. On init it asks the server for the panel data, and a
 * reply with ret 0 is stored and used to fill the guild totals, the top member row and the
 * player's own reward rows. Each reward amount comes from GuildWarData, using a guild total and a
 * rank, and is forced to 0 when the player's war value is 0. Claiming a reward hides its button,
 * sends a claim of type 1 or 2, shows an item tip, records the claim in GuildWarData and adds the
 * amount in MoneyData. The claim handlers read amounts that UpdateMyInfoView sets, so the view
 * must be filled first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	/// <summary>
    /// UI积分战报酬界面
    /// </summary>
    public class UIGuildWarFinalReward : UIPanel
	{
        /// <summary>
        /// Last successful panel reply. It stays null until on_S2C_GuildWarRewardPannel receives
        /// ret 0, and InitView checks it before drawing.
        /// </summary>
        cs.S2C_GuildWarRewardPannel S2C_data;
        /// <summary>
        /// Reward amounts for this player's rank. They stay 0 until the view is filled, and the
        /// claim handlers show and credit these values.
        /// </summary>
        int my_ln_spirit = 0;
        int my_jh_quintessence = 0;
		// ------------------------------------
		protected override void InitPrefabPath()
		{
			// Path and name together locate the panel prefab.
			prefab_path = "UI/GuildWar/";
			prefab_name = "UIGuildWarFinalReward";
		}
		// ------------------------------------
        protected override void BindListeners()
        {
            //*********************** 业务功能处理
            this.BindListener("Btn_Close", this.OnBtnClose);
            //========== 兑换按钮
            this.BindListener("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward", this.OnBtnLNReward);
            // Both claim buttons are bound once here; UpdateMyInfoView decides whether each is
            // shown or clickable.
            this.BindListener("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Btn_Reward", this.OnBtnJHReward);
        }

		protected override void OnStart()
		{  
			Debuger.Log("[UIGuildWarFinalReward] OnStart");

		}
		public virtual void OnInit()
		{
			Debuger.Log("[UIGuildWarFinalReward OnInit]");
			// This only sends the request; drawing waits for on_S2C_GuildWarRewardPannel.
			LoadData();
		}
        //================================================
        //  数据、视图初始化
        //================================================
        void LoadData()
        {
            C2S_GuildWarRewardPannel();
        }
        void InitView()
        {
            // Every update below reads S2C_data, so nothing is drawn before a successful reply.
            if (null == S2C_data)
                return;
            UpdateGuildTotalProductionView();
            UpdateTopInfoView();
            UpdateMyInfoView();
        }
        void UpdateGuildTotalProductionView()
        {
            SetTextValue("Panel_GuildResourceInfo/Panel_InfoResource/Panel_Ln/Text_LnValue", S2C_data.ln_value);
            SetTextValue("Panel_GuildResourceInfo/Panel_InfoResource/Panel_Jh/Text_JhValue", S2C_data.jh_value);
        }
        void UpdateTopInfoView()
        {
            SetTextValue("Panel_TopInfo/Panel_Top1/Text_TopName", S2C_data.first_Member_info.player_name);
            SetTextValue("Panel_TopInfo/Panel_Top1/Text_TopValue", S2C_data.first_war_value);
            // Rank 1 is passed so the top row shows the first-place share of the guild ln total.
            int ln = GuildWarData.Instance.GetGuildWarSpiritNum(S2C_data.ln_value, 1);
            if (S2C_data.my_war_value == 0)
                ln = 0;
            SetTextValue("Panel_TopInfo/Panel_Top1/Text_YL", ln);
            int jh = GuildWarData.Instance.GetGuildWarQuintessenceNum(S2C_data.jh_value, 1);
            if (S2C_data.my_war_value == 0)
                jh = 0;
            SetTextValue("Panel_TopInfo/Panel_Top1/Text_MJ", jh);
        }
        void UpdateMyInfoView()
        {
            SetTextValue("Panel_RewardInfo/Panel_InfoResource/Text_MyValue", S2C_data.my_war_value);
            //====== 灵能奖励灵气
            my_ln_spirit = GuildWarData.Instance.GetGuildWarSpiritNum(S2C_data.ln_value, S2C_data.myRank);
            if (S2C_data.my_war_value == 0)
                my_ln_spirit = 0;
            SetTextValue("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Text_MyReward", my_ln_spirit);
            //====== 机核奖励精华
            my_jh_quintessence = GuildWarData.Instance.GetGuildWarQuintessenceNum(S2C_data.jh_value, S2C_data.myRank);
            if (S2C_data.my_war_value == 0)
                my_jh_quintessence = 0;
            SetTextValue("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Text_MyReward", my_jh_quintessence);
            //======= 按钮
            if (S2C_data.my_war_value == 0)
            {
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward").GetComponent<Button>().interactable = false;
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Btn_Reward").GetComponent<Button>().interactable = false;
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Panel_Rewarded").SetActive(false);
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Panel_Rewarded").SetActive(false);
            }
            else
            {
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward").SetActive(true);
                FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Btn_Reward").SetActive(true);
                int YL_BTN = GuildWarData.Instance.GetRewardedLN();
                int MJ_BTN = GuildWarData.Instance.GetRewardedJH();
                if (YL_BTN == 1)
                    FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward").SetActive(false);
                if (MJ_BTN == 1)
                    FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Btn_Reward").SetActive(false);
            }
            //========= 查看排行榜
            BindListener(FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL"), () => {
                OnClickLNRank();
            });
            BindListener(FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ"), () => {
                OnClickJHRank();
            });
        }
        void OnClickLNRank()
        {
            PushPanel<UIGuildWarWarValueRank>(2, S2C_data.ln_value, S2C_data.jh_value);
        }
        void OnClickJHRank()
        {
            PushPanel<UIGuildWarWarValueRank>(3, S2C_data.ln_value, S2C_data.jh_value);
        }
        //================================================
        //  业务功能处理
        //================================================
        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarFinalReward OnBtnClose]");
            CloseSelf();
        }
        void OnBtnLNReward()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarFinalReward OnBtnLNReward]");

            // Once the button is hidden, it cannot be clicked again while this claim is handled.
            FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward").SetActive(false);
            // Type 1 is the ln claim; OnBtnJHReward sends type 2.
            C2S_GuildWarGetReward(1);
            List<ItemDetailInfo> itemlist = new List<ItemDetailInfo>();
            // The item string joins 1, the item id and the amount with underscores. For example,
            // an amount of 50 gives "1_90010_50".
            ItemDetailInfo itemChanged = ItemUtils.GetItemDetailInfo("1_" + 90010 + "_" + my_ln_spirit);
            itemlist.Add(itemChanged);
            PopManager.Instance.ShowItemsTip(itemlist, null);
            // Recording the claim makes a later UpdateMyInfoView hide this button. The balance is
            // raised here by the same amount without waiting for the server reply.
            GuildWarData.Instance.SetRewardedLN(1);
            MoneyData.Instance.AddSprite(my_ln_spirit);
        }
        void OnBtnJHReward()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarFinalReward OnBtnJHReward]");

            FindObject("Panel_RewardInfo/Panel_InfoResource/Panel_RewardMJ/Btn_Reward").SetActive(false);
            C2S_GuildWarGetReward(2);
            List<ItemDetailInfo> itemlist = new List<ItemDetailInfo>();
            // Same string layout as the ln claim, using the jh amount.
            ItemDetailInfo itemChanged = ItemUtils.GetItemDetailInfo("1_" + 90011 + "_" + my_jh_quintessence);
            itemlist.Add(itemChanged);
            PopManager.Instance.ShowItemsTip(itemlist, null);
            GuildWarData.Instance.SetRewardedJH(1);
            MoneyData.Instance.AddQuintessence(my_jh_quintessence);
        }
        //================================================
        //  网络事件
        //================================================
        void C2S_GuildWarRewardPannel()
        {
            Debuger.Log("[UIGuildWarFinalReward] C2S_GuildWarRewardPannel");
            // Both requests take oseq and tm from NetManager at the moment of sending.
            cs.C2S_GuildWarRewardPannel data = new cs.C2S_GuildWarRewardPannel()
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
            };
            NetManager.Instance.Send(data);
        }
        void C2S_GuildWarGetReward(int type)
        {
            Debuger.Log("[UIGuildWarFinalReward] C2S_GuildWarGetReward");
            cs.C2S_GuildWarGetReward data = new cs.C2S_GuildWarGetReward()
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                type = type,
            };
            NetManager.Instance.Send(data);
        }
        public void on_S2C_GuildWarRewardPannel(cs.S2C_GuildWarRewardPannel data)
        {
            Debuger.Log("[UIGuildWarFinalReward] [on_S2C_GuildWarRewardPannel]");
            // A non-zero ret leaves S2C_data and the view as they were.
            if (data.ret == 0)
            {
                S2C_data = data;
                InitView();
            }
        }
        public void on_S2C_GuildWarGetReward(cs.S2C_GuildWarGetReward data)
        {
            // The claim reply is only logged; the claim handlers have already updated the button,
            // the flags and the balances.
            Debuger.Log("[UIGuildWarFinalReward] [on_S2C_GuildWarGetReward]");
        }
    }
}
