/*
 * Shows one guild's details and member list, and chooses which controls appear from the viewer's
 * relation to that guild. OnInit settles a starting view type and sends C2S_GuildLoadDetail. The
 * first on_S2C_GuildLoadDetail reply stores the guild and its members and runs InitView; later
 * replies only replace the members and rebuild the list through initScrollView. Button handlers
 * send join, recruit, quit and slogan requests, and the matching on_S2C_ methods update the panel
 * when the server answers. Event listeners re-request the detail or repaint name and flag, and
 * most handlers read curGuildInfo, so they rely on the first reply having arrived.
 */
namespace Tornevex
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIGuildDetail : UIPanel
	{
		/// <summary>
		/// Stays null until the first detail reply. Its nullness is how on_S2C_GuildLoadDetail
		/// tells the first load from a refresh. Only call_num is changed locally afterwards, after
		/// a successful recruit.
		/// </summary>
		private cs.GuildInfo curGuildInfo;

		/// <summary>
		/// Replaced by each detail reply and sorted in place by initScrollView. List rows and
		/// OnUnitBtnClick index into it, so their indices refer to the sorted order.
		/// </summary>
		private List<cs.GuildMemberInfo> guildMemberInfos;

		private ScrollViewAsync scrollViewAsync;

		/// <summary>
		/// Decides the visible controls in InitView and whether rows get a detail button in
		/// SetUnitHandler. It is also handed on to UIGuildPlayerDetail.
		/// </summary>
		private GuildDetailType viewType = GuildDetailType.TYPE_GUEST;

		/// <summary>
		/// Recomputed from the member list on each render and passed to UIGuildApply.
		/// </summary>
		private int memberCount = 1;

		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Guild/";
			this.prefab_name = "UIGuildDetail";
		}

		/// <summary>
		/// Button paths are relative to the panel root. The event listeners are registered against
		/// this panel's gameObject.
		/// </summary>
		protected override void BindListeners()
		{
			base.BindListener("Btn_Close", new Action(this.OnBtnClose));
			base.BindListener("Btn_Quit", new Action(this.OnBtnQuit));
			base.BindListener("Btn_JoinApply", new Action(this.OnBtnJoinApply));
			base.BindListener("Btn_Recruit", new Action(this.OnBtnRecruit));
			base.BindListener("Panel_MyGuildInfo/Btn_EditName", new Action(this.OnEditName));
			base.BindListener("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon", new Action(this.OnEditSlogon));
			base.BindListener("Panel_Slogon/Panel_EditSlogon/Btn_CancelSlogon", new Action(this.OnCancelEditSlogon));
			base.BindListener("Panel_Slogon/Panel_EditSlogon/Btn_SaveSlogon", new Action(this.OnSaveEditSlogon));
			base.BindListener("Btn_Join", new Action(this.OnBtnJoin));
			// A guild info event repaints only the name and flag, from GuildData; members are
			// untouched.
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILD_INFO, delegate(object value)
			{
				this.OnRefreshGuildInfo();
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILD_DETAIL_UPDATE, delegate(object value)
			{
				this.OnRefreshGuildMemberInfos();
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILD_POSTION_CHANGE_UPDATE, delegate(object value)
			{
				this.OnPositionChange();
			});
		}

		/// <summary>
		/// Only records the view type and sends the request. Nothing is drawn until the server's
		/// detail reply reaches on_S2C_GuildLoadDetail.
		/// </summary>
		public virtual void OnInit(GuildDetailType viewType = GuildDetailType.TYPE_GUEST, long guildId = 0L, string guildName = null)
		{
			Debuger.Log("[UIGuildDetail OnInit]", new object[0]);
			// A join view drops to guest if the player already has a guild (nonzero id) or their
			// max level is below OPEN_LEVEL_GUILD. Example: with a threshold of 20 and a max level
			// of 15, the panel opens as guest and the join button is never shown.
			if (viewType == GuildDetailType.TYPE_JOIN && (Singleton<GuildData>.Instance.GetGuildId() != 0L || Singleton<StatisticsData>.Instance.GetMaxLevel() < GameConst_info.GetIntValue("OPEN_LEVEL_GUILD", null)))
			{
				viewType = GuildDetailType.TYPE_GUEST;
			}
			this.viewType = viewType;
			Debuger.Log("[UIGuildDetail] C2S_GuildLoadDetail", new object[0]);
			this.loadGuildDetail(guildId, guildName);
		}

		/// <summary>
		/// Both the id and the name go into the request. The refresh paths pass the current guild
		/// id with an empty name.
		/// </summary>
		private void loadGuildDetail(long guild_id, string guild_name)
		{
			Debuger.Log("[UIGuildDetail] C2S_GuildLoadDetail", new object[0]);
			cs.C2S_GuildLoadDetail c2S_GuildLoadDetail = new cs.C2S_GuildLoadDetail
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				guild_id = guild_id,
				guild_name = guild_name
			};
			Singleton<NetManager>.Instance.Send<cs.C2S_GuildLoadDetail>(c2S_GuildLoadDetail);
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIGuildDetail] OnStart", new object[0]);
		}

		/// <summary>
		/// Needs curGuildInfo and guildMemberInfos to be set. For any view type other than guest or
		/// join, the type is recomputed: a guild that is not the player's gives guest, position 1
		/// gives admin, position 2 gives vice admin, and anything else gives member. A caller
		/// asking for admin therefore cannot get admin controls on another guild.
		/// </summary>
		private void InitView()
		{
			if (this.viewType != GuildDetailType.TYPE_GUEST && this.viewType != GuildDetailType.TYPE_JOIN)
			{
				if (this.curGuildInfo.id != Singleton<GuildData>.Instance.GetGuildId())
				{
					this.viewType = GuildDetailType.TYPE_GUEST;
				}
				else if (Singleton<GuildData>.Instance.guildMemberInfo.position == 1)
				{
					this.viewType = GuildDetailType.TYPE_ADMIN;
				}
				else if (Singleton<GuildData>.Instance.guildMemberInfo.position == 2)
				{
					this.viewType = GuildDetailType.TYPE_VICE_ADMIN;
				}
				else
				{
					this.viewType = GuildDetailType.TYPE_MEMBER;
				}
			}
			// Each branch sets its own subset of controls. The exp slider is hidden only for guest
			// and join. Btn_Join and the two join texts are switched on only in the join branch,
			// so in every other view they keep whatever state the prefab gives them.
			if (this.viewType == GuildDetailType.TYPE_GUEST)
			{
				this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(false);
				this.FindObject("Btn_JoinApply").SetActive(false);
				this.FindObject("Btn_Recruit").SetActive(false);
				this.FindObject("Btn_Quit").SetActive(false);
				this.FindObject("Panel_MyGuildInfo/Slider_Guild_Exp").SetActive(false);
			}
			else if (this.viewType == GuildDetailType.TYPE_ADMIN)
			{
				this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(true);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(true);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
				this.FindObject("Btn_JoinApply").SetActive(true);
				this.FindObject("Btn_Recruit").SetActive(true);
				this.FindObject("Btn_Quit").SetActive(true);
			}
			else if (this.viewType == GuildDetailType.TYPE_VICE_ADMIN)
			{
				this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(true);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
				this.FindObject("Btn_JoinApply").SetActive(true);
				this.FindObject("Btn_Recruit").SetActive(false);
				this.FindObject("Btn_Quit").SetActive(true);
			}
			else if (this.viewType == GuildDetailType.TYPE_MEMBER)
			{
				this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(false);
				this.FindObject("Btn_JoinApply").SetActive(false);
				this.FindObject("Btn_Recruit").SetActive(false);
				this.FindObject("Btn_Quit").SetActive(true);
			}
			else if (this.viewType == GuildDetailType.TYPE_JOIN)
			{
				this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(false);
				this.FindObject("Btn_JoinApply").SetActive(false);
				this.FindObject("Btn_Recruit").SetActive(false);
				this.FindObject("Btn_Quit").SetActive(false);
				this.FindObject("Panel_MyGuildInfo/Slider_Guild_Exp").SetActive(false);
				this.FindObject("Btn_Join").SetActive(true);
				this.FindObject("Text_JoinLevelLimit").SetActive(true);
				this.FindObject("Text_JoinAuto").SetActive(true);
			}
			string name = this.curGuildInfo.name;
			int guild_level = this.curGuildInfo.guild_level;
			int flag = this.curGuildInfo.flag;
			int guild_exp = this.curGuildInfo.guild_exp;
			// The slider shows progress toward this level's threshold. Example: 300 exp at a level
			// needing 1000 shows "300/1000" and a value of 0.3.
			int expByLevel = GuildLevel_info.GetExpByLevel(guild_level);
			base.SetTextValue("Panel_MyGuildInfo/Text_Guild_Name", name);
			base.SetTextValue("Panel_MyGuildInfo/Text_Guild_Level", "Lv." + guild_level);
			base.SetTextValue("Panel_MyGuildInfo/Slider_Guild_Exp/Text_Slider", guild_exp + "/" + expByLevel);
			Slider component = this.FindObject("Panel_MyGuildInfo/Slider_Guild_Exp").GetComponent<Slider>();
			component.value = (float)guild_exp * 1f / (float)expByLevel;
			// The flag number picks the sprite path. If no sprite loads, the image keeps its
			// prefab sprite.
			Sprite sprite = GameUtils.LoadSprite("UGUI/UI/Guild/flag/guild_" + flag, null);
			if (sprite != null)
			{
				this.FindObject("Panel_MyGuildInfo/Img_Guild_Flag").GetComponent<Image>().sprite = sprite;
			}
			base.SetTextValue("Panel_Slogon/Panel_ShowSlogon/Text_Slogon", this.curGuildInfo.slogan);
			// The count and capacity are set here and again in initScrollView, which runs at the
			// end of this method.
			this.memberCount = this.guildMemberInfos.Count;
			int maxNumByLevel = GuildLevel_info.GetMaxNumByLevel(this.curGuildInfo.guild_level);
			base.SetTextValue("Text_MemberCount", this.memberCount + "/" + maxNumByLevel);
			string @string = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Join_Tip_1");
			@string = string.Format(@string, this.curGuildInfo.auto_level);
			base.SetTextValue("Text_JoinLevelLimit", @string);
			// This runs after the view branches, so for a guild without auto-join it hides
			// Text_JoinAuto even though the join branch just showed it.
			if (this.curGuildInfo.is_auto == 0)
			{
				this.FindObject("Text_JoinAuto").SetActive(false);
			}
			this.checkedBtnRecruit();
			this.initScrollView();
		}

		/// <summary>
		/// Remaining recruits equal GUILD_CALL_NUM minus call_num; zero or less disables the
		/// button. Example: with 3 allowed and 2 used, 1 remains and the button stays live; after
		/// the third success the result is 0 and it is disabled. This method only disables the
		/// button and never enables it again.
		/// </summary>
		private void checkedBtnRecruit()
		{
			int intValue = GameConst_info.GetIntValue("GUILD_CALL_NUM", null);
			int num = intValue - this.curGuildInfo.call_num;
			if (0 >= num)
			{
				this.FindObject("Btn_Recruit").GetComponent<Button>().interactable = false;
			}
		}

		/// <summary>
		/// Sorting comes first because the row handler maps each row index straight into
		/// guildMemberInfos. The scroll view is added to List_Unit once, with one column and no
		/// spacing. Later calls reuse it, clear its rows, and set the data range 0 to Count.
		/// </summary>
		private void initScrollView()
		{
			this.guildMemberInfos.Sort(new Comparison<cs.GuildMemberInfo>(UIGuildDetail.CompareMember));
			if (this.scrollViewAsync == null)
			{
				GameObject gameObject = this.gameObject.transform.Find("List_Unit").gameObject;
				ScrollViewAsync scrollViewAsync = gameObject.AddComponent<ScrollViewAsync>();
				Vector2 spacing = default(Vector2);
				spacing.x = 0f;
				spacing.y = 0f;
				scrollViewAsync.SetSpacing(spacing);
				scrollViewAsync.SetCols(1);
				this.scrollViewAsync = scrollViewAsync;
			}
			this.scrollViewAsync.RemoveAll();
			this.scrollViewAsync.SetDatas(0, this.guildMemberInfos.Count);
			this.scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Guild/", "Unit_GuildMember"));
			this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetUnitHandler));
			this.scrollViewAsync.Sort(false);
			this.memberCount = this.guildMemberInfos.Count;
			int maxNumByLevel = GuildLevel_info.GetMaxNumByLevel(this.curGuildInfo.guild_level);
			base.SetTextValue("Text_MemberCount", this.memberCount + "/" + maxNumByLevel);
		}

		/// <summary>
		/// The index arrives boxed as an int. Positions 1 and 2 prefix the name with a localized
		/// title; other positions get no prefix. The position number also selects the badge sprite.
		/// </summary>
		private void SetUnitHandler(GameObject unit, object index)
		{
			cs.GuildMemberInfo guildMemberInfo = this.guildMemberInfos[(int)index];
			string str = string.Empty;
			if (guildMemberInfo.position == 1)
			{
				str = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Admin");
			}
			else if (guildMemberInfo.position == 2)
			{
				str = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Vice_Admin");
			}
			UIPanel.SetTextValue(unit, "Text_Name", str + guildMemberInfo.player_name);
			string @string = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Contribution_Member_Desc");
			string text = string.Format(@string, guildMemberInfo.person_level, guildMemberInfo.person_exp);
			UIPanel.SetTextValue(unit, "Text_GuildLevel", text);
			UIPanel.SetTextValue(unit, "Text_MaxLevel", guildMemberInfo.max_level.ToString());
			UIPanel.SetTextValue(unit, "Text_Contribution", guildMemberInfo.today_exp.ToString());
			Sprite sprite = GameUtils.LoadSprite("UGUI/UI/Guild/img_guild_position_" + guildMemberInfo.position, null);
			if (sprite == null)
			{
				Debuger.Log(" positionSprite 图片为 null ：" + sprite, new object[0]);
			}
			unit.transform.Find("Img_Position").GetComponent<Image>().sprite = sprite;
			// Only the admin, vice admin and member views give rows a working detail button; guest
			// and join views hide it.
			if (this.viewType != GuildDetailType.TYPE_JOIN && this.viewType != GuildDetailType.TYPE_GUEST)
			{
				UIPanel.BindListener(unit.transform.Find("Btn_ViewDetail"), delegate
				{
					this.OnUnitBtnClick(index);
				});
			}
			else
			{
				unit.transform.Find("Btn_ViewDetail").gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Orders members by ascending position, so position 1 comes before 3. Within the same
		/// position, the member with the higher max_level comes first; if data1's max_level is not
		/// higher, the result is 1. Example: two members at position 3 with levels 80 and 60 sort
		/// 80 first.
		/// </summary>
		public static int CompareMember(object data1, object data2)
		{
			cs.GuildMemberInfo guildMemberInfo = (cs.GuildMemberInfo)data1;
			cs.GuildMemberInfo guildMemberInfo2 = (cs.GuildMemberInfo)data2;
			if (guildMemberInfo2.position < guildMemberInfo.position)
			{
				return 1;
			}
			if (guildMemberInfo2.position == guildMemberInfo.position)
			{
				if (guildMemberInfo2.max_level < guildMemberInfo.max_level)
				{
					return -1;
				}
				return 1;
			}
			else
			{
				return -1;
			}
		}

		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close", 0.5f);
			base.CloseSelf();
		}

		/// <summary>
		/// The confirmation text is filled with the player's own person_level. For an admin, a
		/// second localized tip is appended. Confirming runs OnTipQuit.
		/// </summary>
		private void OnBtnQuit()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnBtnQuit]", new object[0]);
			string @string = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Quit_Tip_1");
			@string = string.Format(@string, Singleton<GuildData>.Instance.guildMemberInfo.person_level);
			if (this.viewType == GuildDetailType.TYPE_ADMIN)
			{
				string string2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Quit_Tip_2");
				@string += string2;
			}
			Singleton<PopManager>.Instance.ShowTip(string.Empty, @string, new PopManager.PopCallBack(this.OnTipQuit), null);
		}

		/// <summary>
		/// Local guild state is cleared as soon as the request is sent, without waiting for the
		/// reply. The panel then closes, UIGuild is popped, and a rejoin cooldown is set at
		/// serverTime plus GUILD_JOIN_CD_TIME.
		/// </summary>
		private void OnTipQuit(string result)
		{
			Debuger.Log("[UIGuildDetail] C2S_GuildQuit", new object[0]);
			// The guild id is read here, before SetGuildId(0) below clears it, so the request must
			// be built first.
			cs.C2S_GuildQuit c2S_GuildQuit = new cs.C2S_GuildQuit
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				guild_id = Singleton<GuildData>.Instance.GetGuildId()
			};
			Singleton<NetManager>.Instance.Send<cs.C2S_GuildQuit>(c2S_GuildQuit);
			Singleton<GuildData>.Instance.SetGuildId(0L);
			Singleton<GuildData>.Instance.setGuildName(string.Empty);
			Singleton<GuildData>.Instance.ClearTempData();
			base.CloseSelf();
			GlobalVar.LayerMenu.PopPanel<UIGuild>();
			Singleton<GuildData>.Instance.SetLastExitTime(Singleton<TimeUtils>.Instance.serverTime + GameConst_info.GetIntValue("GUILD_JOIN_CD_TIME", null));
		}

		/// <summary>
		/// The current member count goes to UIGuildApply as its only argument.
		/// </summary>
		private void OnBtnJoinApply()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnBtnJoinApply]", new object[0]);
			GlobalVar.LayerUI.PushPanel<UIGuildApply>(new object[]
			{
				this.memberCount
			});
		}

		/// <summary>
		/// Two checks run before the request is sent. First, a cooldown: if lastExitTime is still
		/// ahead of serverTime, a tip shows when it ends. Second, the level gate against the
		/// guild's auto_level. A successful reply comes back through on_S2C_GuildApply.
		/// </summary>
		private void OnBtnJoin()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnBtnJoin]", new object[0]);
			int lastExitTime = Singleton<GuildData>.Instance.GetLastExitTime();
			if (lastExitTime > Singleton<TimeUtils>.Instance.serverTime)
			{
				string @string = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Join_CD_Time");
				@string = string.Format(@string, GameUtils.ConvertTimeStampToDateTimeString(lastExitTime));
				Singleton<PopManager>.Instance.ShowTip(@string);
				return;
			}
			// Compares the player's max level with the guild's auto_level. Example: at level 30
			// against an auto_level of 35, the player gets the 2405 return tip and no request is
			// sent.
			if (GlobalVar.Me.levelData.maxLevel < this.curGuildInfo.auto_level)
			{
				Singleton<PopManager>.Instance.ShowRetTip(2405, null);
				return;
			}
			Debuger.Log("[UIGuildJoin] C2S_GuildApply", new object[0]);
			cs.C2S_GuildApply c2S_GuildApply = new cs.C2S_GuildApply
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				guild_id = this.curGuildInfo.id
			};
			Singleton<NetManager>.Instance.Send<cs.C2S_GuildApply>(c2S_GuildApply);
		}

		/// <summary>
		/// The prompt shows the same remaining count that checkedBtnRecruit computes. Confirming
		/// runs OnTipRecruit.
		/// </summary>
		private void OnBtnRecruit()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnBtnRecruit]", new object[0]);
			string @string = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Recruit_Tip");
			int intValue = GameConst_info.GetIntValue("GUILD_CALL_NUM", null);
			int num = intValue - this.curGuildInfo.call_num;
			@string = string.Format(@string, num);
			Singleton<PopManager>.Instance.ShowTip(string.Empty, @string, new PopManager.PopCallBack(this.OnTipRecruit), null);
		}

		/// <summary>
		/// The request carries no guild id, only sequence and time. A successful reply lands in
		/// on_S2C_GuildCall.
		/// </summary>
		private void OnTipRecruit(string result)
		{
			Debuger.Log("[UIGuildDetail] C2S_GuildCall", new object[0]);
			cs.C2S_GuildCall c2S_GuildCall = new cs.C2S_GuildCall
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time
			};
			Singleton<NetManager>.Instance.Send<cs.C2S_GuildCall>(c2S_GuildCall);
		}

		/// <summary>
		/// Pushes UIGuildCreate with a single true argument.
		/// </summary>
		private void OnEditName()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnEditName]", new object[0]);
			GlobalVar.LayerUI.PushPanel<UIGuildCreate>(new object[]
			{
				true
			});
		}

		/// <summary>
		/// Swaps the slogan display subpanel for the edit subpanel; only one of the two is active
		/// at a time.
		/// </summary>
		private void OnEditSlogon()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnEditSlogon]", new object[0]);
			this.FindObject("Panel_Slogon/Panel_ShowSlogon").SetActive(false);
			this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(true);
		}

		private void OnCancelEditSlogon()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnCancelEditSlogon]", new object[0]);
			this.FindObject("Panel_Slogon/Panel_ShowSlogon").SetActive(true);
			this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
		}

		/// <summary>
		/// Accepts 1 to 60 characters, counted as string Length. Example: an empty entry or a
		/// 61-character entry shows the 1116 return tip and sends nothing. The displayed slogan
		/// changes only when the reply arrives.
		/// </summary>
		private void OnSaveEditSlogon()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnSaveEditSlogon]", new object[0]);
			InputField component = this.gameObject.transform.Find("Panel_Slogon/Panel_EditSlogon/Input_Slogon").GetComponent<InputField>();
			string text = component.text;
			if (text.Length > 60 || text.Length <= 0)
			{
				Singleton<PopManager>.Instance.ShowRetTip(1116, null);
				return;
			}
			Debuger.Log("[UIGuildDetail] C2S_GuildChangeSlogon", new object[0]);
			cs.C2S_GuildChangeSlogon c2S_GuildChangeSlogon = new cs.C2S_GuildChangeSlogon
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				guild_id = this.curGuildInfo.id,
				slogon = text
			};
			Singleton<NetManager>.Instance.Send<cs.C2S_GuildChangeSlogon>(c2S_GuildChangeSlogon);
		}

		/// <summary>
		/// The index comes from the row and points into the sorted list; a null entry is ignored.
		/// The view type, the member and the guild name are passed to UIGuildPlayerDetail.
		/// </summary>
		private void OnUnitBtnClick(object index)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click", 0.5f);
			Debuger.Log("[OnUnitBtnClick]" + index, new object[0]);
			cs.GuildMemberInfo guildMemberInfo = this.guildMemberInfos[(int)index];
			if (guildMemberInfo == null)
			{
				return;
			}
			GlobalVar.LayerUI.PushPanel<UIGuildPlayerDetail>(new object[]
			{
				this.viewType,
				guildMemberInfo,
				this.curGuildInfo.name
			});
		}

		/// <summary>
		/// Takes the name and flag from GuildData, not from curGuildInfo. curGuildInfo.name
		/// therefore stays as loaded, and it is what OnUnitBtnClick passes on.
		/// </summary>
		private void OnRefreshGuildInfo()
		{
			string guildName = Singleton<GuildData>.Instance.GetGuildName();
			base.SetTextValue("Panel_MyGuildInfo/Text_Guild_Name", guildName);
			int guildFlag = Singleton<GuildData>.Instance.GetGuildFlag();
			Sprite sprite = Resources.Load("UGUI/UI/Guild/flag/guild_" + guildFlag, typeof(Sprite)) as Sprite;
			if (sprite != null)
			{
				this.FindObject("Panel_MyGuildInfo/Img_Guild_Flag").GetComponent<Image>().sprite = sprite;
			}
		}

		/// <summary>
		/// Re-requests the current guild by id. Because curGuildInfo is already set, the reply only
		/// rebuilds the member list.
		/// </summary>
		private void OnRefreshGuildMemberInfos()
		{
			this.loadGuildDetail(this.curGuildInfo.id, string.Empty);
		}

		/// <summary>
		/// Forces the member view and hides the admin controls directly, then reloads. The reply
		/// takes the refresh branch, which skips InitView, so viewType stays member.
		/// </summary>
		private void OnPositionChange()
		{
			this.viewType = GuildDetailType.TYPE_MEMBER;
			this.FindObject("Panel_MyGuildInfo/Btn_EditName").SetActive(false);
			this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
			this.FindObject("Panel_Slogon/Panel_ShowSlogon/Btn_EditSlogon").SetActive(false);
			this.FindObject("Btn_JoinApply").SetActive(false);
			this.FindObject("Btn_Recruit").SetActive(false);
			this.FindObject("Btn_Quit").SetActive(true);
			this.loadGuildDetail(this.curGuildInfo.id, string.Empty);
		}

		/// <summary>
		/// The first reply sets the guild and builds the whole view. Later replies swap in the new
		/// members and redraw only the list and count, so the guild's level, slogan and name on
		/// screen are not refreshed from them.
		/// </summary>
		public void on_S2C_GuildLoadDetail(cs.S2C_GuildLoadDetail data)
		{
			Debuger.Log("[on_S2C_GuildLoadDetail]", new object[0]);
			if (this.curGuildInfo == null)
			{
				this.curGuildInfo = data.guildInfo;
				this.guildMemberInfos = data.members;
				this.InitView();
				return;
			}
			this.guildMemberInfos = data.members;
			this.initScrollView();
		}

		/// <summary>
		/// On success, the text shown is whatever the input field holds when the reply arrives, and
		/// the panel returns to display mode.
		/// </summary>
		public void on_S2C_GuildChangeSlogon(cs.S2C_GuildChangeSlogon data)
		{
			Debuger.Log("[on_S2C_GuildChangeSlogon]", new object[0]);
			if (data.ret == 0)
			{
				InputField component = this.gameObject.transform.Find("Panel_Slogon/Panel_EditSlogon/Input_Slogon").GetComponent<InputField>();
				string text = component.text;
				base.SetTextValue("Panel_Slogon/Panel_ShowSlogon/Text_Slogon", text);
				this.FindObject("Panel_Slogon/Panel_ShowSlogon").SetActive(true);
				this.FindObject("Panel_Slogon/Panel_EditSlogon").SetActive(false);
			}
		}

		/// <summary>
		/// On success, call_num is incremented locally and the recruit limit is checked again,
		/// which can disable the button.
		/// </summary>
		public void on_S2C_GuildCall(cs.S2C_GuildCall data)
		{
			Debuger.Log("[on_S2C_GuildCall]", new object[0]);
			if (data.ret == 0)
			{
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
				SoundManager.Instance.PlayOneShot("ui_operate_success", 0.5f);
				this.curGuildInfo.call_num++;
				this.checkedBtnRecruit();
			}
		}

		/// <summary>
		/// On success, the rejoin cooldown is set again from the current server time.
		/// </summary>
		public void on_S2C_GuildQuit(cs.S2C_GuildQuit data)
		{
			Debuger.Log("[on_S2C_GuildQuit]", new object[0]);
			if (data.ret == 0)
			{
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
				SoundManager.Instance.PlayOneShot("ui_operate_success", 0.5f);
				Singleton<GuildData>.Instance.SetLastExitTime(Singleton<TimeUtils>.Instance.serverTime + GameConst_info.GetIntValue("GUILD_JOIN_CD_TIME", null));
			}
		}

		/// <summary>
		/// On success, the panel closes itself first. If the reply includes guildInfo, the start
		/// and join panels are popped and UIGuild is pushed. Without guildInfo, only the success
		/// tip and sound follow.
		/// </summary>
		public void on_S2C_GuildApply(cs.S2C_GuildApply data)
		{
			Debuger.Log("[on_S2C_GuildApply]", new object[0]);
			if (data.ret == 0)
			{
				Debuger.Log("[CloseSelf 关闭自己界面]", new object[0]);
				base.CloseSelf();
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
				SoundManager.Instance.PlayOneShot("ui_operate_success", 0.5f);
				if (data.guildInfo != null)
				{
					GlobalVar.LayerMenu.PopPanel<UIGuildStart>();
					GlobalVar.LayerUI.PopPanel<UIGuildJoin>();
					GlobalVar.LayerMenu.PushPanel<UIGuild>(new object[0]);
				}
			}
		}
	}
}
