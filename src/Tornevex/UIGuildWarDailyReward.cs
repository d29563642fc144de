/*
 * Shows the player's daily guild war value against reward tiers read from a config dictionary,
 * marks tiers already claimed and enables Claim All when some unclaimed tier has been reached.
 * InitView rebuilds everything from GuildWarData and the config on every call. Claim All sends one
 * request, and a successful reply updates the claimed state, redraws the view, shows and records
 * the items and dispatches an event.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIGuildWarDailyReward : UIPanel
	{
        /// <summary>
        /// Maps a tier's goal value to its reward item id string; it is cleared and refilled on
        /// each redraw.
        /// </summary>
        private Dictionary<int, string> rewardInfos = new Dictionary<int, string>();
        protected override void InitPrefabPath()
		{
			prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarDailyReward";
		}

		protected override void BindListeners()
		{
			BindListener ("Btn_Close", OnBtnClose);
            BindListener("Panel_Info/Btn_ClaimAll", OnBtnClaimAll);
		}

		protected override void OnStart()
		{
            Debuger.Log("[UIGuildWarDailyReward] OnStart");
		}

        public virtual void OnInit()
		{
            Debuger.Log("[UIGuildWarDailyReward OnInit]");
            LoadData();
		}

        private void LoadData()
        {
            InitView();
        }

        private void InitView()
        {
            var curValue = GuildWarData.Instance.GetDailyWarValue();
            SetTextValue("Panel_Info/Text_DayWarValue",curValue);
            bool isAllRewarded = false;
            rewardInfos.Clear();
            var gameConstInfos = GameConst_info.GetDictionary("GUILD_WAR_DAILY_REWARD_ITEM_INFO");
            // Config keys are converted to int, so two keys that convert to the same number make
            // Add throw.
            foreach (var item in gameConstInfos)
            {
                var key = Convert.ToInt32(item.Key);
                var value = Convert.ToString(item.Value);
                rewardInfos.Add(key, value);
            }
            // i is a 1-based slot number that ties each tier, in the dictionary's order, to
            // Container_Item{i}, Text_Goal_{i} and GetReward(i).
            var i = 1;
            foreach (var item in rewardInfos)
            {
                //奖励
                var rewardValue = item.Key;
                var rewardItemId = item.Value;
                var itemInfo = ItemUtils.GetItemDetailInfo(rewardItemId);
                UIPanel.SetImage(gameObject, "Panel_Info/Container_Item" + i + "/Item_Icon/Img_Icon", itemInfo.icon);
                UIPanel.SetTextValue(gameObject, "Panel_Info/Container_Item" + i + "/Item_Icon/Img_Bg_Num/Text_Num", itemInfo.count);
                UIPanel.SetTextValue(gameObject, "Panel_Info/Text_Goal_" + i, rewardValue);

                //进度条
                if (i == rewardInfos.Count)
                {
                    // The slider uses only the last tier's goal; a value of 150 against a goal of
                    // 200 gives 0.75, and 300 gives 1.5, which is clamped to 1.
                    SetTextValue("Panel_Info/Slider_WarValue/Text_Slider", curValue+"/"+rewardValue);
                    var sliderGo=this.FindObject("Panel_Info/Slider_WarValue");
                    var slider = sliderGo.GetComponent<UnityEngine.UI.Slider>();
                    // Multiplying by 1f makes this a float division, so values below the goal do
                    // not truncate to 0.
                    var sliderValue=curValue*1f/rewardValue;
                    if (sliderValue > 1)
                    {
                        sliderValue = 1;
                    }
                    slider.value = sliderValue;
                }
                // Claimed tiers show the rewarded overlay and never enable the button.
                var isGet=GuildWarData.Instance.GetReward(i);
                if (isGet)
                {
                    this.FindObject("Panel_Info/Container_Item" + i + "/Panel_Rewarded").SetActive(true);
                }
                else
                {
                    this.FindObject("Panel_Info/Container_Item" + i + "/Panel_Rewarded").SetActive(false);
                    if (curValue >= rewardValue)
                    {
                        // Despite its name, the flag becomes true once any unclaimed tier has
                        // reached its goal.
                        isAllRewarded = true;
                    }
                }
                i++;
            }
            var btn = this.FindObject("Panel_Info/Btn_ClaimAll").GetComponent<UnityEngine.UI.Button>();
            btn.interactable = isAllRewarded;
        }

        private void OnBtnClose()
		{
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarDailyReward OnBtnClose]");
            CloseSelf();
		}

        private void OnBtnClaimAll()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarDailyReward OnBtnClaimAll]");
            C2S_GuildWarGetDayReward();
        }

        private void C2S_GuildWarGetDayReward()
        {
            Debuger.Log("[UIGuildWarDailyReward] C2S_GuildWarGetDayReward");
            cs.C2S_GuildWarGetDayReward sendValue = new cs.C2S_GuildWarGetDayReward
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time
            };
            NetManager.Instance.Send(sendValue);
        }

        public void on_S2C_GuildWarGetDayReward(cs.S2C_GuildWarGetDayReward data)
        {
            Debuger.Log("[UIGuildWarDailyReward] [on_S2C_GuildWarGetDayReward]");
            if (data.ret == 0)
            {
                // The claimed state is stored before InitView, so the redraw already shows the new
                // markers and button state.
                GuildWarData.Instance.SetReward(data.can_reward_ids);
                InitView();
                PopManager.Instance.ShowItemsTip(data.rewards);
                ItemUtils.AppendItemInfos(data.rewards);
                // Notifies other listeners about the war value after a successful claim.
                EventManager.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_WAR_VALUE, null);
            }
        }
    }
}
