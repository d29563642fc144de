/*
 * Runs the guild war map screen: it asks the server for the view, stores the reply in the
 * GuildWarData singleton, and then builds the map, the team slots and the resource, war value and
 * token displays from that store. OnInit shows a waiting popup and sends the open request.
 * on_S2C_GuildWarViewOpen fills GuildWarData and calls InitView, which closes the popup and starts
 * a one-second cooldown tick. After that, EventManager pushes and the other server replies refresh
 * single parts of the view. The handlers share curSelectTeamIndex (0 means no team, otherwise a
 * 1-based team number), unitMainTeams (team n sits at position n-1) and mapCityUtils (keyed by
 * city id).
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	/// <summary>
	/// Overrides the UIPanel hooks InitPrefabPath, BindListeners, OnStart and OnDestory; OnInit and
	/// the on_S2C_ handlers are public entry points.
	/// </summary>
	public class UIGuildWar : UIPanel
	{
		/// <summary>
		/// Null until InitMyTeamInfoView first runs, then holds five slots; every reader converts a
		/// 1-based team number with index - 1.
		/// </summary>
		private System.Collections.Generic.List<UnitMainTeamUtil> unitMainTeams;

		/// <summary>
		/// Handle returned by SetTimer in InitView for the one-second cooldown refresh.
		/// </summary>
		private Timer timer;

		/// <summary>
		/// Filled only by InitGuildWarMap. Dictionary.Add throws on a duplicate city id. The
		/// UpUpdateMapCityInfo overloads use the indexer and throw KeyNotFoundException for an
		/// unknown city, while ShowMapCityRedDot checks ContainsKey first.
		/// </summary>
		private Dictionary<string, MapCityUtil> mapCityUtils;

		/// <summary>
		/// Set and cleared only by OnClickMainTeamUnit; read by the tip, city click and team
		/// refresh logic.
		/// </summary>
		private int curSelectTeamIndex;

		public UIGuildWar()
		{
			// Created here so the field is never null, even before InitGuildWarMap runs.
			this.mapCityUtils = new Dictionary<string, MapCityUtil>();
		}

		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/GuildWar/";
			this.prefab_name = "UIGuildWar";
		}

		/// <summary>
		/// Button paths are relative to the panel root. Each event handler casts the pushed
		/// payload: team info, city info, or an int team index for morale. A payload of another
		/// type throws InvalidCastException. The production and war value handlers ignore their
		/// payload.
		/// </summary>
		protected override void BindListeners()
		{
			this.BindListener("Panel_Top/Btn_Close", new Action(this.OnBtnClose));
			this.BindListener("Panel_Top/Btn_DailyReward", new Action(this.OnBtnDailyReward));
			this.BindListener("Panel_Info/Panel_InfoBottom/Btn_Rank", new Action(this.OnBtnRank));
			this.BindListener("Panel_Info/Panel_InfoBottom/Btn_TeamDetail", new Action(this.OnBtnTeamDetail));
			this.BindListener("Panel_Top/Btn_Help", new Action(this.OnBtnHelp));
			this.BindListener("Panel_Zoom/Btn_ZoomOut", new Action(this.OnBtnZoomOut));
			this.BindListener("Panel_Zoom/Btn_ZoomIn", new Action(this.OnBtnZoomIn));
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILDWAR_PUSH_TEAM_INFO, delegate(object value)
			{
				this.OnRefreshTeamInfo((GuildWarTeamSimpleInfo)value);
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILDWAR_PUSH_PRODUCTION, delegate(object value)
			{
				this.OnRefreshProduction();
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILDWAR_PUSH_CITY_INFO, delegate(object value)
			{
				this.OnRefreshCity((GuildWarCitySimpleInfo)value);
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILDWAR_PUSH_TEAM_MORALE, delegate(object value)
			{
				this.OnRefreshTeamMorale((int)value);
			});
			Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_GUILDWAR_PUSH_WAR_VALUE, delegate(object value)
			{
				this.OnRefreshWarValue();
			});
		}

		/// <summary>
		/// Sends a gather-cooldown request for a team. type is 1 when a token is in stock, and one
		/// token is deducted locally before sending; otherwise type is 0 and money carries the
		/// price. Example: tokens 2 gives type 1, the local count drops to 1, and money is 0.
		/// Tokens 0 and money 50 gives type 0 with money_num 50.
		/// </summary>
		private void C2S_GuildWarGatherCD(int teamIndex, int money)
		{
			// Read without a null check, so a team index with no stored info throws when team_id
			// is read.
			GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(teamIndex);
			int num = 0;
			if (Singleton<GuildWarData>.Instance.GetTokenNum() > 0)
			{
				num = 1;
			}
			if (num == 1)
			{
				// The token is spent in GuildWarData before any reply; on_S2C_GuildWarGatherCD
				// only redraws the count when ret is 0.
				Singleton<GuildWarData>.Instance.ReduceTokenNum(1);
			}
			Debuger.Log("[UIGuildWar] C2S_GuildWarGatherCD");
			Singleton<NetManager>.Instance.Send<C2S_GuildWarGatherCD>(new C2S_GuildWarGatherCD
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				team_id = myTeamSimpleInfoByIndex.team_id,
				type = num,
				money_num = money,
				team_index = teamIndex
			});
		}

		private void C2S_GuildWarViewClose()
		{
			Debuger.Log("[UIGuildWar] C2S_GuildWarViewClose");
			Singleton<NetManager>.Instance.Send<C2S_GuildWarViewClose>(new C2S_GuildWarViewClose
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time
			});
		}

		/// <summary>
		/// The matching on_S2C_GuildWarViewOpen reply fills GuildWarData and builds the view
		/// through InitView.
		/// </summary>
		private void C2S_GuildWarViewOpen()
		{
			Debuger.Log("[UIGuildWar] C2S_GuildWarViewOpen");
			Singleton<NetManager>.Instance.Send<C2S_GuildWarViewOpen>(new C2S_GuildWarViewOpen
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time
			});
		}

		/// <summary>
		/// Shows the selection tip and highlights the target city only while the selected team has
		/// status 5 or 1; any other status, or no selection, hides the tip. Because
		/// UpdateMyTeamInfo calls this after every team refresh, a status change of the selected
		/// team shows or hides the tip on its own.
		/// </summary>
		private void CheckCurSelectTeamForTeamTip()
		{
			if (this.curSelectTeamIndex != 0)
			{
				GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(this.curSelectTeamIndex);
				if (myTeamSimpleInfoByIndex.status == 5 || myTeamSimpleInfoByIndex.status == 1)
				{
					this.ShowTeamTip(true, this.curSelectTeamIndex);
					this.flashAniMapCity(myTeamSimpleInfoByIndex.to_city);
				}
				else
				{
					this.ShowTeamTip(false, 0);
				}
			}
			else
			{
				this.ShowTeamTip(false, 0);
			}
		}

		/// <summary>
		/// Passed to UITeamEdit from OnClickMainTeamUnit; reapplies the selection, which redraws
		/// the slot highlight and the city highlight.
		/// </summary>
		private void EditTeamCallback(int team_index)
		{
			Debuger.Log("[UIGuildWarMyTeamDetail EditTeamCallback] 编辑队伍 成功返回");
			this.SetSelectUnitMainTeam(team_index);
		}

		/// <summary>
		/// A null or empty id stops the highlight on every city. Any other id highlights the
		/// matching city and stops the rest. Keys are unique, so at most one city ends up
		/// highlighted; an id that is not in the map stops all of them.
		/// </summary>
		private void flashAniMapCity(string cityId)
		{
			if (cityId == null || cityId == string.Empty)
			{
				using (Dictionary<string, MapCityUtil>.Enumerator enumerator = this.mapCityUtils.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, MapCityUtil> keyValuePair = enumerator.Current;
						keyValuePair.Value.StopHighLightAni();
					}
					return;
				}
			}
			using (Dictionary<string, MapCityUtil>.Enumerator enumerator2 = this.mapCityUtils.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					KeyValuePair<string, MapCityUtil> current = enumerator2.Current;
					if (current.Key == cityId)
					{
						current.Value.ShowHighLightAni();
					}
					else
					{
						current.Value.StopHighLightAni();
					}
				}
			}
		}

		private UnitMainTeamUtil GetMainUnitTeam(int team_index)
		{
			// Converts a 1-based team number to a list position: team 1 maps to slot 0. Team 0 or
			// a number above the count throws ArgumentOutOfRangeException.
			return this.unitMainTeams[team_index - 1];
		}

		/// <summary>
		/// Walks the city ids in GuildWarData rather than mapCityUtils; ids with no map component
		/// are skipped by ShowMapCityRedDot.
		/// </summary>
		private void HideAllMapCityRedDot()
		{
			Dictionary<string, GuildWarMap_info> guildWarMapInfos = Singleton<GuildWarData>.Instance.GetGuildWarMapInfos();
			using (Dictionary<string, GuildWarMap_info>.Enumerator enumerator = guildWarMapInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, GuildWarMap_info> keyValuePair = enumerator.Current;
					string id = keyValuePair.Value.id;
					this.ShowMapCityRedDot(id, false);
				}
			}
		}

		/// <summary>
		/// A team with status 0 leaves the current highlight untouched. A null team info throws.
		/// </summary>
		private void HighLightMapCityBySelectTeam(int team_index)
		{
			GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(team_index);
			if (myTeamSimpleInfoByIndex.status != 0)
			{
				this.flashAniMapCity(myTeamSimpleInfoByIndex.to_city);
			}
		}

		/// <summary>
		/// The component is added only when it is missing, so reopening does not stack a second
		/// ChatCompUtil. The Unity null comparison also treats a destroyed component as missing.
		/// </summary>
		private void InitChat()
		{
			GameObject gameObject = UIPanel.FindObject(this.gameObject, "Panel_chat").gameObject;
			ChatCompUtil chatCompUtil = gameObject.GetComponent<ChatCompUtil>();
			if (null == chatCompUtil)
			{
				chatCompUtil = gameObject.AddComponent<ChatCompUtil>();
			}
		}

		/// <summary>
		/// For each city id in GuildWarData, finds the node of the same name under Panel_Citys,
		/// adds a MapCityUtil and registers it. After the loop, normal and then main city infos are
		/// applied; both index mapCityUtils by id, so the loop must finish first.
		/// </summary>
		private void InitGuildWarMap()
		{
			Dictionary<string, GuildWarMap_info> guildWarMapInfos = Singleton<GuildWarData>.Instance.GetGuildWarMapInfos();
			using (Dictionary<string, GuildWarMap_info>.Enumerator enumerator = guildWarMapInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, GuildWarMap_info> current = enumerator.Current;
					// Copied into a per-iteration local so that each click closure keeps its own
					// city id.
					string cityId = current.Key;
					// The node must exist for every city id, or FindObject's result is
					// dereferenced as null. AddComponent runs on each call, so a second
					// InitGuildWarMap would add another component and then fail on the duplicate
					// key.
					MapCityUtil mapCityUtil = UIPanel.FindObject(this.gameObject, "Panel_Map/ScrollRect_Map/Viewport/Content/Panel_Map/Panel_Citys/" + cityId).AddComponent<MapCityUtil>();
					mapCityUtil.cityId = cityId;
					mapCityUtil.guildWarMapInfo = current.Value;
					this.mapCityUtils.Add(cityId, mapCityUtil);
					mapCityUtil.showRedDot(false);
					// Nodes that already carry a Button get no extra listener here.
					if (mapCityUtil.gameObject.GetComponent<Button>() == null)
					{
						// Cities of type 4 get no click handler; OnClickMapCity also returns early
						// for them.
						if (current.Value.city_type != 4)
						{
							UIPanel.BindListener(mapCityUtil.gameObject, delegate
							{
								this.OnClickMapCity(cityId);
							});
						}
					}
				}
			}
			this.UpdateNormalCityInfos();
			this.UpdateMainCityInfos();
		}

		/// <summary>
		/// Pauses PVE and sends it to the background first; OnDestory resumes it.
		/// InitMyTeamInfoView must run before any UpdateMyTeamInfo call because it creates
		/// unitMainTeams. CloseWaiting ends the popup that OnInit opened. The timer then calls
		/// RefreshCDTime with a 1.0 second interval.
		/// </summary>
		private void InitView()
		{
			Singleton<FightManager>.Instance.PVEToBackGroud();
			Singleton<FightManager>.Instance.PVEPanse();
			this.InitChat();
			this.UpdateGuildInfoView();
			this.UpdateProductionInfoView();
			this.InitGuildWarMap();
			this.InitMyTeamInfoView();
			this.UpdateMyWarValue();
			this.UpdateDailyWarValue();
			this.UpdateMyTeamCityRedDot();
			this.ShowTeamTip(false, 0);
			Singleton<PopManager>.Instance.CloseWaiting();
			this.timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1.0, delegate(int callTimes)
			{
				this.RefreshCDTime();
			}, true);
		}

		/// <summary>
		/// Builds the five slots once, guarded by the null check, and then reloads every slot from
		/// GuildWarData on each call.
		/// </summary>
		private void InitMyTeamInfoView()
		{
			this.UpdateTokenNum();
			if (this.unitMainTeams == null)
			{
				this.unitMainTeams = new System.Collections.Generic.List<UnitMainTeamUtil>();
				for (int i = 1; i <= 5; i++)
				{
					GameObject teamObject = UIPanel.FindObject(this.gameObject, "Panel_Info/Panel_Team/Panel_TeamUnit/Unit_Team" + i);
					UnitMainTeamUtil item = teamObject.AddComponent<UnitMainTeamUtil>();
					this.unitMainTeams.Add(item);
					// A C# for loop shares one variable across iterations. Without this copy every
					// slot's click would read i after the loop ends (6) and fail in
					// SetSelectUnitMainTeam.
					int teamIndex = i;
					UIPanel.BindListener(item.gameObject, delegate
					{
						this.OnClickMainTeamUnit(teamIndex);
					});
				}
			}
			for (int j = 1; j <= this.unitMainTeams.Count; j++)
			{
				GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(j);
				// A missing team or status 0 is drawn as an empty slot: for example, team 3 with
				// status 0 gets null info.
				if (myTeamSimpleInfoByIndex != null && myTeamSimpleInfoByIndex.status != 0)
				{
					this.UpdateMyTeamInfo(j, myTeamSimpleInfoByIndex);
				}
				else
				{
					this.UpdateMyTeamInfo(j, null);
				}
			}
		}

		private void LoadData()
		{
			this.C2S_GuildWarViewOpen();
		}

		/// <summary>
		/// Sends the view-close request before closing, because the panel can no longer send once
		/// it is gone.
		/// </summary>
		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			Debuger.Log("[UIGuildWar OnBtnClose]");
			this.C2S_GuildWarViewClose();
			this.CloseSelf();
		}

		private void OnBtnDailyReward()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			Debuger.Log("[UIGuildWar OnBtnDailyReward]");
			GlobalVar.LayerPop.PushPanel<UIGuildWarDailyReward>(new object[0]);
		}

		private void OnBtnHelp()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			Debuger.Log("[UIGuildWar OnBtnHelp]");
			GlobalVar.LayerPop.PushPanel<UIGuildWarHelp>(new object[0]);
		}

		private void OnBtnRank()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			Debuger.Log("[UIGuildWar OnBtnRank]");
			GlobalVar.LayerPop.PushPanel<UIGuildWarWarValueRank>(new object[]
			{
				1,
				0,
				0
			});
		}

		private void OnBtnTeamDetail()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			Debuger.Log("[UIGuildWar OnBtnTeamDetail]");
			GlobalVar.LayerPop.PushPanel<UIGuildWarMyTeamDetail>(new object[]
			{
				false,
				string.Empty
			});
		}

		/// <summary>
		/// Shrinks the map content by 0.1 per press and clamps at 0.65; z is left unchanged. From
		/// 1.0 the presses give 0.9, 0.8, 0.7 and then 0.65, since 0.6 is clamped.
		/// </summary>
		private void OnBtnZoomIn()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			Debuger.Log("[UIGuildWar OnBtnZoomIn]");
			Vector3 localScale = this.FindObject("Panel_Map/ScrollRect_Map/Viewport/Content").transform.localScale;
			localScale.x -= 0.1f;
			localScale.y -= 0.1f;
			if (localScale.x < 0.65f)
			{
				localScale.x = 0.65f;
			}
			if (localScale.y < 0.65f)
			{
				localScale.y = 0.65f;
			}
			this.FindObject("Panel_Map/ScrollRect_Map/Viewport/Content").transform.localScale = localScale;
		}

		/// <summary>
		/// Enlarges the map content by 0.1 per press and caps at 1.0: 0.95 becomes 1.05 and is
		/// clamped to 1.0.
		/// </summary>
		private void OnBtnZoomOut()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			Debuger.Log("[UIGuildWar OnBtnZoomOut]");
			Vector3 localScale = this.FindObject("Panel_Map/ScrollRect_Map/Viewport/Content").transform.localScale;
			localScale.x += 0.1f;
			localScale.y += 0.1f;
			if (localScale.x > 1f)
			{
				localScale.x = 1f;
			}
			if (localScale.y > 1f)
			{
				localScale.y = 1f;
			}
			this.FindObject("Panel_Map/ScrollRect_Map/Viewport/Content").transform.localScale = localScale;
		}

		/// <summary>
		/// Clicking the already selected team deselects it: slot highlights, tip and city
		/// highlights are all cleared. Otherwise the team is selected. Status 0 opens the team
		/// editor with EditTeamCallback, status 2 opens the revive prompt, and the tip is then
		/// re-evaluated.
		/// </summary>
		private void OnClickMainTeamUnit(int team_index)
		{
			SoundManager.Instance.PlayOneShot("ui_card_click");
			if (this.curSelectTeamIndex == team_index)
			{
				this.curSelectTeamIndex = 0;
				this.SetSelectUnitMainTeam(0);
				this.ShowTeamTip(false, 0);
				this.flashAniMapCity(string.Empty);
				return;
			}
			// Runs before curSelectTeamIndex is updated; this is harmless because the highlight
			// reads team_index, not the field.
			this.SetSelectUnitMainTeam(team_index);
			this.curSelectTeamIndex = team_index;
			GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(team_index);
			if (myTeamSimpleInfoByIndex != null && myTeamSimpleInfoByIndex.status == 0)
			{
				this.PushPanel<UITeamEdit>(new object[]
				{
					EM_FightType.GUILD_WAR,
					new UITeamEdit.CallBack(this.EditTeamCallback),
					team_index,
					false
				});
			}
			if (myTeamSimpleInfoByIndex != null && myTeamSimpleInfoByIndex.status == 2)
			{
				this.OnTipRelife(team_index);
			}
			this.CheckCurSelectTeamForTeamTip();
		}

		/// <summary>
		/// The detail panel receives the selected team number only when that team has status 5 or
		/// 1; otherwise it receives 0.
		/// </summary>
		private void OnClickMapCity(string cityId)
		{
			SoundManager.Instance.PlayOneShot("ui_card_click");
			GuildWarMap_info guildWarMapInfoByCityId = Singleton<GuildWarData>.Instance.GetGuildWarMapInfoByCityId(cityId);
			if (guildWarMapInfoByCityId.city_type == 4)
			{
				return;
			}
			int num = 0;
			if (this.curSelectTeamIndex != 0)
			{
				GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(this.curSelectTeamIndex);
				if (myTeamSimpleInfoByIndex.status == 5 || myTeamSimpleInfoByIndex.status == 1)
				{
					num = this.curSelectTeamIndex;
				}
			}
			GlobalVar.LayerPop.PushPanel<UIGuildWarCityDetail>(new object[]
			{
				cityId,
				num
			});
		}

		/// <summary>
		/// Undoes the PVE pause and background set in InitView.
		/// </summary>
		public override void OnDestory()
		{
			Singleton<FightManager>.Instance.PVEResume();
			Singleton<FightManager>.Instance.PVEToForceGround();
		}

		/// <summary>
		/// The city id must already be registered in mapCityUtils, or the indexer throws.
		/// </summary>
		private void OnRefreshCity(GuildWarCitySimpleInfo normalCitySimpleInfo)
		{
			Debuger.Log("[UIGuildWar] OnRefreshCity 刷新地图据点信息    据点ID：" + normalCitySimpleInfo.city + "   据点公会id：" + normalCitySimpleInfo.guild_id);
			this.UpUpdateMapCityInfo(normalCitySimpleInfo);
		}

		private void OnRefreshProduction()
		{
			Debuger.Log("[UIGuildWar] OnRefreshProduction");
			this.UpdateProductionInfoView();
		}

		/// <summary>
		/// The slot is redrawn from GuildWarData rather than from the payload, so it shows whatever
		/// the store holds for that index. When the selected team reports status 2, all city
		/// highlights stop.
		/// </summary>
		private void OnRefreshTeamInfo(GuildWarTeamSimpleInfo teamSimpleInfo)
		{
			Debuger.Log(string.Concat(new object[]
			{
				"[UIGuildWar] OnRefreshTeamInfo 刷新 队伍信息    队伍Index：",
				teamSimpleInfo.index,
				"   队伍状态: ",
				teamSimpleInfo.status
			}));
			GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(teamSimpleInfo.index);
			this.UpdateMyTeamInfo(teamSimpleInfo.index, myTeamSimpleInfoByIndex);
			if (teamSimpleInfo.index == this.curSelectTeamIndex)
			{
				if (teamSimpleInfo.status == 2)
				{
					this.flashAniMapCity(string.Empty);
				}
			}
		}

		/// <summary>
		/// The payload is only a team index; the slot is redrawn from the stored info.
		/// </summary>
		private void OnRefreshTeamMorale(int teamIndex)
		{
			GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(teamIndex);
			Debuger.Log(string.Concat(new object[]
			{
				"[UIGuildWar] OnRefreshTeamMorale 刷新 队伍士气    队伍Index：",
				teamIndex,
				"   队伍士气: ",
				myTeamSimpleInfoByIndex.status
			}));
			this.UpdateMyTeamInfo(teamIndex, myTeamSimpleInfoByIndex);
		}

		private void OnRefreshWarValue()
		{
			Debuger.Log("[UIGuildWar] OnRefreshWarValue");
			this.UpdateMyWarValue();
			this.UpdateDailyWarValue();
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIGuildWar] OnStart");
			this.PushPanel<MineLoading>(new object[0]);
		}

		/// <summary>
		/// With no tokens, the prompt shows the money cost, and its delegate sends the request only
		/// when CostMoney(money) returns true; for example, a cost of 50 sends type 0 with money
		/// 50. With tokens, the prompt shows the count against GUILD_WAR_TOKEN_MAX_NUM and sends
		/// money 0, so C2S_GuildWarGatherCD spends a token. The result string is ignored.
		/// </summary>
		private void OnTipRelife(int teamIndex)
		{
			Debuger.Log("[UIGuildWarMyTeamDetail OnTipRelife]");
			if (Singleton<GuildWarData>.Instance.GetTokenNum() <= 0)
			{
				// Captured by the delegate, so the charged amount is the cost read when the prompt
				// opened.
				int money = Singleton<GuildWarData>.Instance.GetTeamRebuildMoneyCost(teamIndex);
				string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Horn_Not_Enough_Tip");
				text = string.Format(text, money);
				Singleton<PopManager>.Instance.ShowTip(text, delegate(string result)
				{
					if (Singleton<MoneyData>.Instance.CostMoney(money))
					{
						this.C2S_GuildWarGatherCD(teamIndex, money);
					}
				}, null);
			}
			else
			{
				string text2 = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Horn_Enough_Tip");
				text2 = string.Format(text2, Singleton<GuildWarData>.Instance.GetTokenNum(), GameConst_info.GetIntValue("GUILD_WAR_TOKEN_MAX_NUM", null));
				Singleton<PopManager>.Instance.ShowTip(text2, delegate(string result)
				{
					this.C2S_GuildWarGatherCD(teamIndex, 0);
				}, null);
			}
		}

		/// <summary>
		/// The red dot mirrors HasDailyRewardRedDot and is refreshed on every war value push.
		/// </summary>
		private void UpdateDailyWarValue()
		{
			if (Singleton<GuildWarData>.Instance.HasDailyRewardRedDot())
			{
				this.FindObject("Panel_Top/Btn_DailyReward/Img_Reddot").SetActive(true);
			}
			else
			{
				this.FindObject("Panel_Top/Btn_DailyReward/Img_Reddot").SetActive(false);
			}
		}

		/// <summary>
		/// Builds the sprite paths from data: guild flag 3 gives "UGUI/UI/Guild/flag/guild_3", and
		/// the army flag colour is looked up by this guild's id.
		/// </summary>
		private void UpdateGuildInfoView()
		{
			string guildName = Singleton<GuildData>.Instance.GetGuildName();
			this.SetTextValue("Panel_Info/Panel_InfoTop/Text_GuildName", guildName);
			int guild_level = Singleton<GuildData>.Instance.guildInfo.guild_level;
			this.SetTextValue("Panel_Info/Panel_InfoTop/Text_GuildLevel", "Lv." + guild_level);
			int guildFlag = Singleton<GuildData>.Instance.GetGuildFlag();
			this.SetImage("Panel_Info/Panel_InfoTop/Img_GuildFlag", "UGUI/UI/Guild/flag/guild_" + guildFlag);
			string armyFlagColorByGuildId = Singleton<GuildWarData>.Instance.GetArmyFlagColorByGuildId(Singleton<GuildData>.Instance.GetGuildId());
			this.SetImage("Panel_Info/Panel_InfoTop/Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_" + armyFlagColorByGuildId);
		}

		/// <summary>
		/// Opens the waiting popup. Only a successful open reply reaches InitView and closes it; a
		/// non-zero ret leaves it showing.
		/// </summary>
		public virtual void OnInit()
		{
			Debuger.Log("[UIGuildWar OnInit]");
			Singleton<PopManager>.Instance.ShowWaiting();
			this.LoadData();
		}

		/// <summary>
		/// The null check covers ticks that arrive before InitMyTeamInfoView has built the slots.
		/// </summary>
		private void RefreshCDTime()
		{
			if (this.unitMainTeams != null)
			{
				for (int i = 0; i < this.unitMainTeams.Count; i++)
				{
					this.unitMainTeams[i].RefreshCDTime();
				}
			}
		}

		/// <summary>
		/// Selects the slot whose 1-based number equals team_index and highlights that team's
		/// target city. Passing 0, or any number with no slot, deselects all slots without touching
		/// city highlights.
		/// </summary>
		private void SetSelectUnitMainTeam(int team_index)
		{
			for (int i = 1; i <= this.unitMainTeams.Count; i++)
			{
				if (i == team_index)
				{
					this.unitMainTeams[i - 1].SetSelect(true);
					this.HighLightMapCityBySelectTeam(team_index);
				}
				else
				{
					this.unitMainTeams[i - 1].SetSelect(false);
				}
			}
		}

		private void ShowMapCityRedDot(string cityId, bool isShow)
		{
			if (this.mapCityUtils.ContainsKey(cityId))
			{
				this.mapCityUtils[cityId].showRedDot(isShow);
			}
		}

		/// <summary>
		/// The tip text is formatted with the team number, or with an empty string when teamIndex
		/// is 0 or less. For example, 3 gives "3".
		/// </summary>
		private void ShowTeamTip(bool isShow, int teamIndex = 0)
		{
			this.FindObject("Panel_Tip").SetActive(isShow);
			string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Select_Tip");
			string arg = (teamIndex <= 0) ? string.Empty : (string.Empty + teamIndex);
			text = string.Format(text, arg);
			this.SetTextValue("Panel_Tip/Text_Tip", text);
			if (this.curSelectTeamIndex != 0)
			{
				GuildWarTeamSimpleInfo myTeamSimpleInfoByIndex = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(this.curSelectTeamIndex);
				string to_city = myTeamSimpleInfoByIndex.to_city;
			}
		}

		/// <summary>
		/// Each main city entry must have a registered map component.
		/// </summary>
		private void UpdateMainCityInfos()
		{
			List<GuildWarMainCitySimpleInfo> mainCitySimpleInfos = Singleton<GuildWarData>.Instance.GetMainCitySimpleInfos();
			for (int i = 0; i < mainCitySimpleInfos.Count; i++)
			{
				GuildWarMainCitySimpleInfo data = mainCitySimpleInfos[i];
				this.UpUpdateMapCityInfo(data);
			}
		}

		/// <summary>
		/// Clears every red dot, then marks the target city of each team whose status is not 0. Two
		/// teams aimed at one city give a single dot, and unknown city ids are skipped.
		/// </summary>
		private void UpdateMyTeamCityRedDot()
		{
			this.HideAllMapCityRedDot();
			List<GuildWarTeamSimpleInfo> myTeamSimpleInfos = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfos();
			for (int i = 0; i < myTeamSimpleInfos.Count; i++)
			{
				if (myTeamSimpleInfos[i].status != 0)
				{
					this.ShowMapCityRedDot(myTeamSimpleInfos[i].to_city, true);
				}
			}
		}

		/// <summary>
		/// index is 1-based. Every team update also re-evaluates all city red dots and the
		/// selection tip, so changes to any team reach them.
		/// </summary>
		private void UpdateMyTeamInfo(int index, GuildWarTeamSimpleInfo teamSimpleInfo)
		{
			this.unitMainTeams[index - 1].teamSimpleInfo = teamSimpleInfo;
			this.unitMainTeams[index - 1].UpdateInfo();
			this.UpdateMyTeamCityRedDot();
			this.CheckCurSelectTeamForTeamTip();
		}

		private void UpdateMyWarValue()
		{
			this.SetTextValue("Panel_Info/Panel_InfoBottom/Tex_MyWarValue", Singleton<GuildWarData>.Instance.GetTotalWarValue());
		}

		private void UpdateNormalCityInfos()
		{
			List<GuildWarCitySimpleInfo> normalCitySimpleInfos = Singleton<GuildWarData>.Instance.GetNormalCitySimpleInfos();
			for (int i = 0; i < normalCitySimpleInfos.Count; i++)
			{
				GuildWarCitySimpleInfo data = normalCitySimpleInfos[i];
				this.UpUpdateMapCityInfo(data);
			}
		}

		private void UpdateProductionInfoView()
		{
			this.SetTextValue("Panel_Info/Panel_InfoResource/Panel_Ln/Text_LnOccupy", Singleton<GuildWarData>.Instance.GetLnCity());
			this.SetTextValue("Panel_Info/Panel_InfoResource/Panel_Ln/Text_LnValue", Singleton<GuildWarData>.Instance.GetLnNum());
			this.SetTextValue("Panel_Info/Panel_InfoResource/Panel_Jh/Text_JhOccupy", Singleton<GuildWarData>.Instance.GetJhCity());
			this.SetTextValue("Panel_Info/Panel_InfoResource/Panel_Jh/Text_JhValue", Singleton<GuildWarData>.Instance.GetJhNum());
		}

		/// <summary>
		/// Shows current tokens over the configured maximum, for example "2/5".
		/// </summary>
		private void UpdateTokenNum()
		{
			int intValue = GameConst_info.GetIntValue("GUILD_WAR_TOKEN_MAX_NUM", null);
			this.SetTextValue("Panel_Info/Panel_Team/Panel_Horn/Tex_Horn", Singleton<GuildWarData>.Instance.GetTokenNum() + "/" + intValue);
		}

		/// <summary>
		/// Overloaded by info type: normal cities go through SetNormalCitySimpleInfo and main
		/// cities through SetMainCitySimpleInfo.
		/// </summary>
		private void UpUpdateMapCityInfo(GuildWarCitySimpleInfo normalCitySimpleInfo)
		{
			this.mapCityUtils[normalCitySimpleInfo.city].SetNormalCitySimpleInfo(normalCitySimpleInfo);
		}

		private void UpUpdateMapCityInfo(GuildWarMainCitySimpleInfo mainCitySimpleInfo)
		{
			this.mapCityUtils[mainCitySimpleInfo.city].SetMainCitySimpleInfo(mainCitySimpleInfo);
		}

		public void on_S2C_GuildWarGatherCD(S2C_GuildWarGatherCD data)
		{
			Debuger.Log("[UIGuildWar][on_S2C_GuildWarGatherCD]");
			// Only the token text is redrawn; the token count itself was already reduced in
			// C2S_GuildWarGatherCD.
			if (data.ret == 0)
			{
				this.UpdateTokenNum();
			}
		}

		public void on_S2C_GuildWarGo(S2C_GuildWarGo data)
		{
			Debuger.Log("[UIGuildWar][on_S2C_GuildWarGo]");
			// A successful reply stops every city highlight.
			if (data.ret == 0)
			{
				this.flashAniMapCity(string.Empty);
			}
		}

		public void on_S2C_GuildWarGroupChange(S2C_GuildWarGroupChange data)
		{
			Debuger.Log("[UIGuildWar][on_S2C_GuildWarGroupChange]");
			// Stores the new team info before drawing it, so later reads from GuildWarData match
			// the slot, and then highlights the team's target city.
			if (data.ret == 0 && data.teamSimpleInfo != null)
			{
				Singleton<GuildWarData>.Instance.SetMyTeamSimpleInfo(data.index, data.teamSimpleInfo);
				this.UpdateMyTeamInfo(data.index, data.teamSimpleInfo);
				this.HighLightMapCityBySelectTeam(data.index);
			}
		}

		public void on_S2C_GuildWarViewOpen(S2C_GuildWarViewOpen data)
		{
			Debuger.Log("[UIGuildWar][on_S2C_GuildWarViewOpen]");
			// Every part of GuildWarData is set before InitView, because InitView and its helpers
			// read only from the store.
			if (data.ret == 0)
			{
				Singleton<GuildWarData>.Instance.SetShadow(data.shadow_call_num);
				Singleton<GuildWarData>.Instance.SetNormalCitySimpleInfos(data.normal_citys);
				Singleton<GuildWarData>.Instance.SetMainCitySimpleInfos(data.main_citys);
				Singleton<GuildWarData>.Instance.SetDailyWarValue(data.daily_war_value);
				Singleton<GuildWarData>.Instance.SetTotalWarValue(data.total_war_value);
				Singleton<GuildWarData>.Instance.SetProductionInfo(data.productionInfo);
				Singleton<GuildWarData>.Instance.SetMyTeamSimpleInfos(data.my_teams);
				Singleton<GuildWarData>.Instance.SetMyTokenInfo(data.my_tokenInfo);
				this.InitView();
			}
		}
	}
}
