/*
 * Builds and runs a guild screen panel. On start it plays an open sound, attaches a slide/close
 * component and sends a guild info load request. CheckDataToInit draws the view only once the
 * guild info reply has filled both guild records and a guild war state push has arrived, in either
 * order; InitView then fills the header, sign-in, enchantment and demand-card sections, plus the
 * guild war section when the guild level allows it. Buttons either push other panels or send sign,
 * enchantment and war-apply requests, and the matching on_S2C_ callbacks update shared singleton
 * data and redraw the affected section. A one-second repeating timer counts a locally held guild
 * war stage time down to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Tornevex
{
	/// <summary>
	/// 公会
	/// </summary>
	public class UIGuild : UIPanel
	{
		//战盟战倒计时
		private Timer guildwarTimer = null;
		/// <summary>
		/// Label that the countdown writes to. Each guild war stage block in InitUnitGuildWarData
		/// points it at a different button's Text_Time child, and while it is null RefreshCDTime
		/// does nothing.
		/// </summary>
		private Text guildwarCDText = null;
		/// <summary>
		/// Seconds left in the current guild war stage. It is reloaded from GuildWarData on each
		/// stage redraw, reduced by one per RefreshCDTime call and clamped at 0.
		/// </summary>
		private int guildwarLeftTime = 0;
		/// <summary>
		/// Set by the first guild war state push and never cleared. It is one of the three
		/// conditions CheckDataToInit needs before drawing the view.
		/// </summary>
		private bool isGetGuildwarData = false;

		/// <summary>
		/// 初始化路径
		/// </summary>
		protected override void InitPrefabPath ()
		{
			prefab_path = "UI/Guild/";
			prefab_name = "UIGuild";
		} 

		/// <summary>
		/// Init this instance.
		/// </summary>
		public virtual void OnInit ()
		{

			Debuger.Log ("[UIGuild OnInit]");
		}

		/// <summary>
		/// 绑定监听
		/// </summary>
		protected override void BindListeners ()
		{
			// The guild war, enchantment, sign and demand buttons sit inside the scroll list
			// content. The guild war unit may later be destroyed by InitView, after these bindings
			// are made.
			BindListener ("Btn_Close", OnBtnClose);
			BindListener ("Btn_Help", OnBtnHelp);
			BindListener ("Btn_GuildDetail", OnBtnGuildDetail);
			BindListener ("Btn_GuildShop", OnBtnGuildShop);	
			BindListener ("List_Unit/Viewport/Content/Unit_Sign/Btn_Sign", OnBtnSign);
			BindListener ("List_Unit/Viewport/Content/Unit_WarPath/Btn_JoinWarPath", OnBtnJoinWarPath);
			BindListener ("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join", OnBtnJoinGuildWar);
			BindListener ("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply", OnBtnApplyGuildWar);
			BindListener ("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Reward", OnBtnGuildWarReward);
			BindListener ("List_Unit/Viewport/Content/Unit_Enchantment/Btn_Enchantment", OnBtnEnchantment);
			BindListener ("List_Unit/Viewport/Content/Unit_DemandCard/Btn_ViewDemandCard", OnBtnViewDemandCard);

            // Each listener is registered against this panel's gameObject. A guild info event only
            // refreshes the name and flag, or closes every guild view when the guild id has become
            // 0.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_GUILD_INFO, (value) =>
            {
                OnRefreshGuildInfo();
            });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_GUILD_POSTION_CHANGE_UPDATE, (value) =>
            {
                OnPositionChange();
            });

            // The event payload is cast to int and passed on as the card id. Any selection resets
            // the displayed demand count.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_GUILD_CARD_SELECT, (value) =>
            {
                OnCardSelect((int)value);
            });

			// The enchantment totals include the quintessence held, so a change to quintessence
			// redraws that section.
			Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_QUINTESSENCE, (value) =>
			{
				InitUnitEnchantmemtData();
			});

			// Clearing the main menu closes this panel through the same path as the close button,
			// so the close sound plays.
			Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, (value) =>
			{
				OnBtnClose();
			});
		}
			
		/// <summary>
		/// 初始化回调
		/// </summary>
		protected override void OnStart ()
		{
			Debuger.Log ("[UIGuild] OnStart");
			SoundManager.Instance.PlayOneShot("ui_view_open");

			// A new PanelUpDownComp is added on every start. Its close callback goes through
			// OnBtnClose rather than CloseSelf, keeping the close sound.
			PanelUpDownComp upDownComp = gameObject.AddComponent<PanelUpDownComp>();
			upDownComp.SetInitState(true);
			upDownComp.SetCloseFunc(() => {
				OnBtnClose();
			});

			// Only the guild info is requested here. The view stays empty until both
			// on_S2C_GuildLoadInfo and on_S2C_GuildWarPushWarState have run.
			Debuger.Log("[UIGuild] C2S_GuildLoadInfo");
			cs.C2S_GuildLoadInfo send = new cs.C2S_GuildLoadInfo();
			send.oseq = Singleton<NetManager>.Instance.oseq;
			send.tm = Singleton<NetManager>.Instance.time;
			Singleton<NetManager>.Instance.Send(send); 
		}

        private void InitView()
        {
            // If either guild record is missing, error code 9999 is shown and the panel closes
            // before any section is drawn.
            if(Singleton<GuildData>.Instance.guildInfo == null || Singleton<GuildData>.Instance.guildMemberInfo == null)
            {
                int code = 9999;
                Singleton<PopManager>.Instance.ShowRetTip(code);
                CloseSelf();
                return;
            }

            // Guilds below the OPEN_LEVEL_GUILD_WAR constant lose the guild war unit. For example,
            // level 3 against an open level of 5 destroys it. Because DestroyImmediate removes the
            // unit at once, later lookups of its Panel_Info return null and InitUnitGuildWarData
            // exits early.
            int level = Singleton<GuildData>.Instance.guildInfo.guild_level;
            int openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_GUILD_WAR");
			if (level < openLevel) {
				GameObject go = FindObject ("List_Unit/Viewport/Content/Unit_GuildWar");
                GameObject go2 = FindObject("List_Unit");
                GameUtils.DestroyImmediate(go);
            } else {
				InitUnitGuildWarData ();
			}

			// Each of these sections reads guildInfo or guildMemberInfo, which the guard above has
			// checked.
			InitMyGuildData ();
			InitUnitSignData ();
			InitUnitEnchantmemtData ();
			InitUnitDemandData ();
           
        }

        private void InitMyGuildData()
        {
            string guildName = Singleton<GuildData>.Instance.guildInfo.name;
            int level = Singleton<GuildData>.Instance.guildInfo.guild_level;
            int flagId = Singleton<GuildData>.Instance.guildInfo.flag;
            int exp = Singleton<GuildData>.Instance.guildInfo.guild_exp;
            // maxExp is the table experience for the current level and also the slider's
            // denominator.
            int maxExp = GuildLevel_info.GetExpByLevel(level);

            // Stored experience at or over the threshold rolls over one level and is written back
            // into the shared guildInfo. For example, level 4 with 130 exp against 100 becomes
            // level 5 with 30 exp. Only a single step is taken per call. on_S2C_GuildSign adds exp
            // and then calls this method, so this is where the level rises.
            if (exp >= maxExp)
            {
                exp = exp - maxExp;
                level = level + 1;
                Singleton<GuildData>.Instance.guildInfo.guild_level = level;
                Singleton<GuildData>.Instance.guildInfo.guild_exp = exp;
            }
            SetTextValue("Panel_MyGuildInfo/Text_Guild_Name", guildName);
            SetTextValue("Panel_MyGuildInfo/Text_Guild_Level", "Lv." + level);
            SetTextValue("Panel_MyGuildInfo/Slider_Guild_Exp/Text_Slider", exp + "/" + maxExp);
            
            // The flag sprite path ends in the guild's flag id, so flag 3 loads guild_3.
            Sprite flag = GameUtils.LoadSprite("UGUI/UI/Guild/flag/guild_" + flagId);
            FindObject("Panel_MyGuildInfo/Img_Guild_Flag").GetComponent<Image>().sprite = flag;

            Slider expSlider = FindObject("Panel_MyGuildInfo/Slider_Guild_Exp").GetComponent<Slider>();
            // Multiplying by 1.0f makes this a float division, so 30 of 100 gives 0.3 rather than
            // integer 0.
            expSlider.value = exp * 1.0f / maxExp;
        }

        private void InitUnitSignData()
        {
            // The sign count also decides the price label. A count of 0 shows the localized free
            // text, and any other count shows the GUILD_SIGN_MONEY_COST constant. This matches the
            // free/paid choice in OnBtnSign.
            SetTextValue("List_Unit/Viewport/Content/Unit_Sign/Text_Sign_Count", Singleton<GuildData>.Instance.guildMemberInfo.sign);

			//免费和银币显示
			string moneyText = Singleton<LangData>.Instance.Get("client_lang_info_name_Free");
            if (Singleton<GuildData>.Instance.guildMemberInfo.sign != 0)
            {
                moneyText = "" + GameConst_info.GetIntValue("GUILD_SIGN_MONEY_COST");
            }
			SetTextValue("List_Unit/Viewport/Content/Unit_Sign/Btn_Sign/Panel_Sign_Cost/Text_Cost", moneyText);
        }

        private void InitUnitEnchantmemtData()
        {
			// Returns early when the enchantment unit is absent, since the quintessence event can
			// fire at any time.
			if (FindObject ("List_Unit/Viewport/Content/Unit_Enchantment") == null) {
				return;
			}

            int level = GlobalVar.Me.guildData.enchantmentLevel;
            int curExp = GlobalVar.Me.guildData.enchantmentExp;
            string levelStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Enchantment_Level"), level);
            SetTextValue("List_Unit/Viewport/Content/Unit_Enchantment/Text_Level", levelStr);

            int haveExp = Singleton<MoneyData>.Instance.GetQuintessence();
            // The displayed total is the quintessence held plus the stored enchantment exp. For
            // example, 70 held plus 40 stored shows 110.
            int totalCurExp = haveExp + curExp;
            SetTextValue("List_Unit/Viewport/Content/Unit_Enchantment/Text_enchantment_count", totalCurExp);

            int levelUpExp = Singleton<GuildData>.Instance.GetNextEnchantmentExp(level);
            SetTextValue("List_Unit/Viewport/Content/Unit_Enchantment/Slider_Enchantment_Exp/Text_Slider", totalCurExp + "/" + levelUpExp);

			// The slider helper is added on first use if the prefab lacks it. Its value is set
			// through a method call.
			SliderComp expSlider = FindObject("List_Unit/Viewport/Content/Unit_Enchantment/Slider_Enchantment_Exp").GetComponent<SliderComp>();
			if (expSlider == null) {
				expSlider = FindObject ("List_Unit/Viewport/Content/Unit_Enchantment/Slider_Enchantment_Exp").AddComponent<SliderComp> ();
			}
			expSlider.value(totalCurExp * 1.0f / levelUpExp);

			string cardAttack = Singleton<GuildData> .Instance.GetEnchantmentAttackDPSStr ();
			string attackStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Attack_Add"), cardAttack+"");
            SetTextValue("List_Unit/Viewport/Content/Unit_Enchantment/Text_Attck_Add", attackStr);

			// The button is enabled only when the total reaches the next level's requirement. For
			// example, 110 against 100 enables it and 90 disables it. OnBtnEnchantment repeats the
			// same test before sending.
			if (totalCurExp < levelUpExp)
            {
                FindObject("List_Unit/Viewport/Content/Unit_Enchantment/Btn_Enchantment").GetComponent<Button>().interactable = false;
            } else {
				FindObject("List_Unit/Viewport/Content/Unit_Enchantment/Btn_Enchantment").GetComponent<Button>().interactable = true;
			}
        }
        
        private void InitUnitDemandData()
        {
            // Shows the demand count from the member record. OnCardSelect sets it to 0 locally
            // before calling this.
            SetTextValue("List_Unit/Viewport/Content/Unit_DemandCard/Text_Demand_Count", Singleton<GuildData>.Instance.guildMemberInfo.demand_num);
        }

        private void InitUnitGuildWarData()
        {
			Debuger.Log ("触发了！！！！");

            // InitView, OnPositionChange and OnBtnApplyGuildWar all call this method, so it must
            // be safe to rerun. Each stage block therefore first hides the widgets it does not
            // use.
            if (FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info") == null)
            {
                return;
            }
            FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info").SetActive(true);

            // The reward button is clickable and un-grayed only when the reward state is 1. Any
            // other value grays it out.
            bool rewardState = (Singleton<GuildWarData>.Instance.GetRewardStateInfo().state == 1) ? true : false;
            if (rewardState)
            {
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Reward").GetComponent<Button>().interactable = true;
                GameUtils.UnGrayObject(FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Reward"));
            }
            else
            {
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Reward").GetComponent<Button>().interactable = false;
                GameUtils.GrayObject(FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Reward"));
            }

            //战盟战阶段
            if (Singleton<GuildWarData>.Instance.GetCurStage() == cs.EM_GuildWarStage.STAGE_APPLY)
            {
                // Apply stage: everything is hidden first. Then a state of 1 shows the applied
                // status panel, and any other state shows the apply button.
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Status").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_CantJoin").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Caculate").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_CountDown").SetActive(false);

                if(Singleton<GuildWarData>.Instance.GetApplyStateInfo().state == 1)
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Status").SetActive(true);
                } else
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").SetActive(true);
                }

                // Applying is allowed only for positions 2 or lower. OnBtnGuildDetail treats 1 as
                // admin and 2 as vice admin.
                if(Singleton<GuildData>.Instance.guildMemberInfo != null && Singleton<GuildData>.Instance.guildMemberInfo.position <= 2)
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").GetComponent<Button>().interactable = true;
                } else
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").GetComponent<Button>().interactable = false;
                }

                // In the apply stage the countdown label is the one inside Btn_Apply, and the
                // stage time is reloaded from GuildWarData.
                guildwarCDText = FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply/Text_Time").GetComponent<Text>();
                guildwarLeftTime = Singleton<GuildWarData>.Instance.GetCurStageLeftTime();
            }
            if (Singleton<GuildWarData>.Instance.GetCurStage() == cs.EM_GuildWarStage.STAGE_PREPARE)
            {
                // Prepare stage: only the countdown button is shown, and its label takes the
                // countdown.
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_CantJoin").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Caculate").SetActive(false);

                //报名，当前状态和可报名按钮隐藏
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Status").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_CountDown").SetActive(true);
                guildwarCDText = FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_CountDown/Text_Time").GetComponent<Text>();

                guildwarLeftTime = Singleton<GuildWarData>.Instance.GetCurStageLeftTime();
            }
            if (Singleton<GuildWarData>.Instance.GetCurStage() == cs.EM_GuildWarStage.STAGE_FIGHT)
            {
                // Fight stage: a fight state of 1 shows the join button, and any other value shows
                // the can't-join panel. The countdown label is the one inside Btn_Join in both
                // cases.
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_CantJoin").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Caculate").SetActive(false);

                //报名，当前状态和可报名按钮隐藏
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Status").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_CountDown").SetActive(false);


                if (Singleton<GuildWarData>.Instance.GetFightStateInfo().state == 1)
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join").SetActive(true);
                }
                else
                {
                    FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_CantJoin").SetActive(true);
                }
                guildwarCDText = FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join/Text_Time").GetComponent<Text>();
                guildwarLeftTime = Singleton<GuildWarData>.Instance.GetCurStageLeftTime();
            }
            if (Singleton<GuildWarData>.Instance.GetCurStage() == cs.EM_GuildWarStage.STAGE_CACULATE)
            {
                // Calculate stage: only the result panel is shown. guildwarCDText and
                // guildwarLeftTime are not reassigned, so the timer keeps writing to whatever
                // label an earlier call selected.
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_CantJoin").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Join").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Status").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_Apply").SetActive(false);
                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Btn_CountDown").SetActive(false);

                FindObject("List_Unit/Viewport/Content/Unit_GuildWar/Panel_Info/Panel_Caculate").SetActive(true);
            }


            // The repeating one-second timer is created once, tied to this gameObject, and reused
            // by every later redraw.
            if(guildwarTimer == null)
            {
                guildwarTimer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.0f, (callTimes) =>
                {
                    RefreshCDTime();
                }, true);
            }

            // Runs one tick at once so the label does not sit blank for a second. This also takes
            // one second off. For example, a stage time of 65 is displayed as 64.
            RefreshCDTime();

            // The whole guild war unit is bound as a click target that opens the guild war help
            // panel.
            GameObject guildwarPanel = FindObject("List_Unit/Viewport/Content/Unit_GuildWar");
            BindListener(guildwarPanel, OnBtnGuildWarHelp);
        }

        private void OnBtnGuildWarHelp()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnGuildWarHelp]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIGuildWarHelp>();
        }

        private void RefreshCDTime()
        {
            // Does nothing until a stage block has chosen a label. Otherwise it subtracts one and
            // floors the value at 0, so a finished stage keeps showing zero instead of a negative
            // time.
            if (guildwarCDText != null)
            {
                guildwarLeftTime -= 1;
                if (guildwarLeftTime < 0)
                {
                    guildwarLeftTime = 0;
                }

                string leftTimeStr = GameUtils.Sec2HMS(guildwarLeftTime);
                guildwarCDText.text = leftTimeStr;
            }
        }

        /// <summary>
        /// 刷新战盟信息
        /// </summary>
        private void OnRefreshGuildInfo()
        {
            // A guild id of 0 closes every guild view through GuildData as well as this panel.
            // Nothing else is updated in that case.
            if(Singleton<GuildData>.Instance.GetGuildId() == 0)
            {
				Singleton<GuildData> .Instance.CloseAllGuildView ();
                CloseSelf();
                return;
            }

            string guildName = Singleton<GuildData>.Instance.GetGuildName();
            SetTextValue("Panel_MyGuildInfo/Text_Guild_Name", guildName);

            int flagId = Singleton<GuildData>.Instance.GetGuildFlag();
            // Unlike InitMyGuildData, the sprite here is loaded through Resources.Load and
            // assigned only when found, so a missing flag keeps the old image.
            Sprite flag = Resources.Load("UGUI/UI/Guild/flag/guild_" + flagId, typeof(Sprite)) as Sprite;
            if(flag != null)
            {
                FindObject("Panel_MyGuildInfo/Img_Guild_Flag").GetComponent<Image>().sprite = flag;
            }
        }

        /// <summary>
        /// 职位变更
        /// </summary>
        private void OnPositionChange()
        {
            // Apply-button access depends on the member's position, so a position change redraws
            // the whole guild war section.
            InitUnitGuildWarData();
        }

        /// <summary>
        /// 刷新需求卡数量
        /// </summary>
        private void OnCardSelect(int card_id)
        {
            // Sets the demand count to 0 in the shared member record and redraws only that label.
            Singleton<GuildData>.Instance.guildMemberInfo.demand_num = 0;
            InitUnitDemandData();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        /// <summary>
        /// 打开指引
        /// </summary>
        private void OnBtnHelp()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnHelp]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIGuildHelp>();
        }

        /// <summary>
        /// 打开战盟详情
        /// </summary>
        private void OnBtnGuildDetail()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnGuildDetail]");
            // Position 1 opens the admin view, position 2 the vice-admin view, and anything else
            // the member view. The current guild id and an empty string are passed along.
            GuildDetailType guildType = GuildDetailType.TYPE_MEMBER;
            if (Singleton<GuildData>.Instance.guildMemberInfo.position == 1)
            {
                guildType = GuildDetailType.TYPE_ADMIN;
            } else if (Singleton<GuildData>.Instance.guildMemberInfo.position == 2)
            {
                guildType = GuildDetailType.TYPE_VICE_ADMIN;
            } else
            {
                guildType = GuildDetailType.TYPE_MEMBER;
            }
            GlobalVar.LayerUI.PushPanelVitualParent<UIGuildDetail>(guildType, Singleton<GuildData>.Instance.guildInfo.id, "");
        }

        /// <summary>
        /// 打开战盟商店
        /// </summary>
        private void OnBtnGuildShop()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnGuildShop]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIShopGuild>();
        }

        /// <summary>
        /// 签到
        /// </summary>
        private void OnBtnSign()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnSign]");
            // type 1 is sent for a first sign (sign count 0), and type 0 for a paid sign.
            int type = 1;
            if (Singleton<GuildData>.Instance.guildMemberInfo.sign != 0)
            {
                // A paid sign needs the player's max level to be at least GUILD_MONEY_SIGN_LEVEL.
                // Otherwise a tip showing that level is displayed and nothing is sent.
                if(Singleton<StatisticsData>.Instance.GetMaxLevel() < GameConst_info.GetIntValue("GUILD_MONEY_SIGN_LEVEL"))
                {
                    Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_MoneySign_Tip", GameConst_info.GetIntValue("GUILD_MONEY_SIGN_LEVEL")));
                    return;
                }
                type = 0;
                int costMoney = GameConst_info.GetIntValue("GUILD_SIGN_MONEY_COST");
                // The money is deducted through MoneyData before the request goes out. If
                // CostMoney returns false, the handler stops without sending.
                bool costState = Singleton<MoneyData>.Instance.CostMoney(costMoney);
                if (!costState)
                {
                    return;
                }
            }

            Debuger.Log("[UIGuild] C2S_GuildLoadInfo");
            cs.C2S_GuildSign send = new cs.C2S_GuildSign();
            send.oseq = Singleton<NetManager>.Instance.oseq;
            send.tm = Singleton<NetManager>.Instance.time;
            // The server reply arrives in on_S2C_GuildSign.
            send.type = type;
            Singleton<NetManager>.Instance.Send(send);
        }

        /// <summary>
        /// 前往探索 
        /// </summary>
        private void OnBtnJoinWarPath()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnJoinWarPath]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIWarPath>();
        }

        /// <summary>
        /// 前往参与战盟战
        /// </summary>
        private void OnBtnJoinGuildWar()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Plays the click sound and a cloud sound together before opening the guild war panel.
            SoundManager.Instance.PlayOneShot("ui_open_cloud");
            Debuger.Log("[OnBtnJoinGuildWar]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIGuildWar>();
        }

        /// <summary>
        /// 报名战盟战
        /// </summary>
        private void OnBtnApplyGuildWar()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnApplyGuildWar]");
            // The applied state is set to 1 right after sending, without waiting for the reply,
            // and the section is redrawn. The status panel therefore replaces the apply button at
            // once, while on_S2C_GuildWarApply only shows a tip.
            C2S_GuildWarApply();
            Singleton<GuildWarData>.Instance.GetApplyStateInfo().state = 1;
            InitUnitGuildWarData();
        }

        /// <summary>
        /// 战盟战领取奖励
        /// </summary>
        private void OnBtnGuildWarReward()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnGuildWarReward]");
            // Uses PushPanel, not the PushPanelVitualParent call used by the other buttons.
            PushPanel<UIGuildWarFinalReward>();
        }

        /// <summary>
        /// 附魔按钮
        /// </summary>
        private void OnBtnEnchantment()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");
            Debuger.Log("[OnBtnEnchantment]");
            
            int level = GlobalVar.Me.guildData.enchantmentLevel;
            int curExp = GlobalVar.Me.guildData.enchantmentExp;
            // Compares GetTotalCurEnchantmentExp with the next level's requirement. When short, it
            // shows error code 9999 and sends nothing, even though the button should already be
            // disabled in that case.
            int levelUpExp = Singleton<GuildData>.Instance.GetNextEnchantmentExp(level);
            int totalCurExp = Singleton<GuildData>.Instance.GetTotalCurEnchantmentExp();
            if (totalCurExp < levelUpExp)
            {
                int code = 9999;
                Singleton<PopManager>.Instance.ShowRetTip(code);
                return;
            }

            Debuger.Log("[UIGuild] C2S_GuildEnchantment");
            cs.C2S_GuildEnchantment send = new cs.C2S_GuildEnchantment();
            send.oseq = Singleton<NetManager>.Instance.oseq;
            send.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send(send);
        }

        /// <summary>
        /// 需求卡详情
        /// </summary>
        private void OnBtnViewDemandCard()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnViewDemandCard]");
            GlobalVar.LayerUI.PushPanelVitualParent<UIGuildDemandCard>();
        }
        #region 请求

        private void C2S_GuildWarApply()
        {
            Debuger.Log("[UIGuild] C2S_GuildWarApply");
            // Fills oseq and tm from NetManager, like every other request in this panel.
            cs.C2S_GuildWarApply send = new cs.C2S_GuildWarApply();
            send.oseq = Singleton<NetManager>.Instance.oseq;
            send.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send(send);

        }

        #endregion

        #region 回调

        public void on_S2C_GuildLoadInfo(cs.S2C_GuildLoadInfo data)
        {
            Debuger.Log("[on_S2C_GuildLoadInfo]");
            // Stores both guild records before checking readiness. If the war push has already
            // arrived, this call draws the view.
            Singleton<GuildData>.Instance.guildInfo = data.guild_info;
            Singleton<GuildData>.Instance.guildMemberInfo = data.guildMember_info;
            CheckDataToInit();
        }

        public void on_S2C_GuildEnchantment(cs.S2C_GuildEnchantment data)
        {
            Debuger.Log("[on_S2C_GuildEnchantment]");
            // Only a ret of 0 changes anything. Other replies are ignored here.
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));

                //计算等级
                int level = GlobalVar.Me.guildData.enchantmentLevel;
                int curExp = GlobalVar.Me.guildData.enchantmentExp;
                int levelUpExp = Singleton<GuildData>.Instance.GetNextEnchantmentExp(level);
                int totalCurExp = Singleton<GuildData>.Instance.GetTotalCurEnchantmentExp();
                Debuger.Log("level:" + level + " , level_up_exp:" + levelUpExp);
                // Levels up repeatedly while the total covers the current requirement. For
                // example, level 2 with 250 total and requirements of 100, 120 and 150 goes 250 to
                // 150 (level 3), then to 30 (level 4), then stops because 30 is below 150. The
                // result is level 4 with 30 exp.
                while (totalCurExp >= levelUpExp)
                {
                    totalCurExp -= levelUpExp;
                    level = level + 1;
                    levelUpExp = Singleton<GuildData>.Instance.GetNextEnchantmentExp(level);
                    Debuger.Log("level:" + level + " , level_up_exp:" + levelUpExp);
                }
                // After the new level and leftover exp are stored, quintessence is set to 0, the
                // section is redrawn, a tip shows the new level and attack bonus, and EVT_DPS is
                // dispatched.
                Singleton<GuildData>.Instance.SetEnchantmentLevel(level);
                Singleton<GuildData>.Instance.SetEnchantmentExp(totalCurExp);
                Singleton<MoneyData>.Instance.SetQuintessence(0);
                InitUnitEnchantmemtData();

                string tipStr = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Enchantment_Tip");
				tipStr = string.Format(tipStr, level, Singleton<GuildData>.Instance.GetEnchantmentAttackDPSStr());
                Singleton<PopManager>.Instance.ShowTip(tipStr);

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
            }
        }

        public void on_S2C_GuildSign(cs.S2C_GuildSign data)
        {
            Debuger.Log("[on_S2C_GuildSign]");
            // On success the sign count goes up by one, which switches the price label from free
            // to paid.
            if (data.ret == 0)
            {
                
                SoundManager.Instance.PlayOneShot("ui_operate_success");
                Singleton<GuildData>.Instance.guildMemberInfo.sign += 1;

                List<cs.ItemInfo> itemList = data.items;

                // Only the first item with type 1 and id 90017 is added to the guild exp. Its num
                // is cast to int.
                for (int i = 0; i < itemList.Count; i++) {
                    if (itemList [i].type == 1 && itemList [i].id == 90017) {
                        Singleton<GuildData>.Instance.guildInfo.guild_exp += (int)(itemList [i].num);
                        break;
                    }
                }

				// All returned items are appended to the player's inventory and shown as floating
				// tips. The sign section and header are then redrawn, and the header may roll the
				// guild up a level.
				ItemUtils.AppendItemInfos (itemList);
				Singleton<PopManager>.Instance.ShowFloatItemsTip(itemList);
               
                InitUnitSignData();
                InitMyGuildData();
            }
        }

        public void on_S2C_GuildWarApply(cs.S2C_GuildWarApply data)
        {
            Debuger.Log("[on_S2C_GuildWarApply]");
            if (data.ret == 0)
            {
                // Only shows a success tip. The applied state was already set locally in
                // OnBtnApplyGuildWar.
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Apply_Success"));
            }
        }

        public void on_S2C_GuildWarPushWarState(cs.S2C_GuildWarPushWarState data)
        {
            Debuger.Log("[UIGuild] S2C_GuildWarPushWarState");
            // Each push after the guild info has arrived runs InitView again in full, redrawing
            // every section.
            isGetGuildwarData = true;
            CheckDataToInit();
        }

        #endregion

        #region 逻辑

        public void CheckDataToInit()
        {
            // All three conditions must hold. Because both callbacks call this method, whichever
            // of the two replies arrives second builds the view.
            if (Singleton<GuildData>.Instance.guildInfo != null &&
                Singleton<GuildData>.Instance.guildMemberInfo != null && isGetGuildwarData)
            {
                InitView();
            }

        }

		#endregion
	}
}
