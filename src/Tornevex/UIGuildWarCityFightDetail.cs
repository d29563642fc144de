/*
 * Shows the fight detail of one guild war city: the owning guild, the city, the attacking and
 * defending team lists, the pair currently fighting and the action buttons. OnInit stores the city
 * id and sends a detail request, and only the reply handler fills S2C_data and builds the view, so
 * every Update method depends on a successful reply having arrived first. Building the view also
 * creates a single repeating timer whose ticks count down refreshInfoLeftTime and send a new
 * detail request when it reaches zero. The call-shadow button picks a free, paid or refused tip
 * from the local shadow count, and a successful call reply appends the new team to the defend or
 * attack list without a full reload.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIGuildWarCityFightDetail : UIPanel
	{
        private ScrollViewAsync scrollViewAsync_attack;
        private ScrollViewAsync scrollViewAsync_defend;
        /// <summary>
        /// Initial value only; LoadData overwrites it with the configured refresh interval before
        /// the timer can start ticking.
        /// </summary>
        private int refreshInfoLeftTime=30;
        /// <summary>
        /// Created once in InitView and kept across refreshes, so repeated detail replies do not
        /// stack extra timers.
        /// </summary>
        private Timer timer;
        private string cityId;
        /// <summary>
        /// Last detail reply with ret 0; null until then, and every Update method and the
        /// call-shadow reply read from it.
        /// </summary>
        private cs.S2C_GuildWarCityFightDetail S2C_data;
        /// <summary>
        /// Components are added to the fight panels on first use and reused on later refreshes.
        /// </summary>
        private UnitCityFightTeamInfoUtil leftUnitCityFightTeamInfoUtil;
        private UnitCityFightTeamInfoUtil rightUnitCityFightTeamInfoUtil;
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarCityFightDetail";
		}

		protected override void BindListeners()
		{
			BindListener ("Btn_Close", OnBtnClose);
            BindListener("Btn_CallShadow", OnBtnCallShadow);
            BindListener("Btn_SendTeam", OnBtnSendTeam);
		}

		protected override void OnStart()
		{
            Debuger.Log("[UIGuildWarCityFightDetail] OnStart");
		}

        /// <summary>
        /// cityId must be stored before LoadData, because the outgoing request carries it.
        /// </summary>
        public virtual void OnInit(string cityId)
		{
            Debuger.Log("[UIGuildWarCityFightDetail OnInit]");
            this.cityId = cityId;
            LoadData();
		}

        private void LoadData()
        {
            // Resets the countdown on every load, including loads triggered from RefreshCDTime.
            refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
            C2S_GuildWarCityFightDetail();
        }

        /// <summary>
        /// Runs after each successful detail reply and redraws every section from the new S2C_data.
        /// </summary>
        private void InitView()
        {
            UpdateGuildInfo();
            UpdateCityInfo();
            UpdateFightTeamInfo();
            UpdateCurFightInfo();
            UpdateBtnInfo();
            // Only the first reply creates the timer; later replies reuse it.
            if (timer == null)
            {
                timer = TimeUtils.Instance.SetTimer(gameObject, 1, delegate (int callTimes) {
                    RefreshCDTime();
                }, true);
            }
        }

        private void UpdateGuildInfo()
        {
            // Guild data is looked up through the guild_id of the city's owner in the reply, and
            // the name is then passed through the server language table.
            var guildName = GuildWarData.Instance.GetGuildNameByGuildId(S2C_data.city_info.guild_id);
            guildName = LangData.Instance.GetServerLang(guildName);
            SetTextValue("Panel_CityInfo/Text_GuildName", guildName);
            var guildLevel = GuildWarData.Instance.GetGuildLevelByGuildId(S2C_data.city_info.guild_id);
            SetTextValue("Panel_CityInfo/Text_GuildLevel", "Lv." + guildLevel);
            var guildFlag = GuildWarData.Instance.GetGuildFlagByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_GuildFlag", "UGUI/UI/Guild/flag/guild_" + guildFlag);
            var armyFlagColor = GuildWarData.Instance.GetArmyFlagColorByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_" + armyFlagColor);
        }

        private void UpdateCityInfo()
        {
            var cityLevelStr = GuildWarData.Instance.GetGuildWarCityLevelStrByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityLevel", cityLevelStr);
            var cityName = GuildWarData.Instance.GetGuildWarCityNameByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityName", cityName);
            // The city code shown is the raw cityId this panel was opened with.
            var cityCode = cityId;
            SetTextValue("Panel_CityInfo/Text_CityCode", cityCode);
        }

        private void UpdateFightTeamInfo()
        {
            UpdateAttackListNum();
            // The scroll view component is added on the first build only; later builds reuse it
            // and clear it with RemoveAll before setting the new data.
            if (scrollViewAsync_attack == null)
            {
                GameObject go_attack = gameObject.transform.Find("List_Attack").gameObject;
                scrollViewAsync_attack = go_attack.AddComponent<ScrollViewAsync>();
                scrollViewAsync_attack.SetCols(1);
            }
            scrollViewAsync_attack.RemoveAll();
            // The list is given indices from 0 up to the team count, and the handler casts each
            // index back to int to read the matching team from S2C_data.
            scrollViewAsync_attack.SetDatas(0, S2C_data.attack_teams.Count);
            scrollViewAsync_attack.SetProfab((UnityEngine.GameObject)GameUtils.LoadObject("UI/GuildWar/", "Unit_GuildWarTeamLeft"));
            scrollViewAsync_attack.SetHandler(delegate(UnityEngine.GameObject unit, object index) {
                SetAttackUnitHandler(unit,index);
            });
            scrollViewAsync_attack.Sort();

            UpdateDefendListNum();
            if (scrollViewAsync_defend == null)
            {
                GameObject go_defend = gameObject.transform.Find("List_Defend").gameObject;
                scrollViewAsync_defend = go_defend.AddComponent<ScrollViewAsync>();
                scrollViewAsync_defend.SetCols(1);
            }
            scrollViewAsync_defend.RemoveAll();
            scrollViewAsync_defend.SetDatas(0, S2C_data.defend_teams.Count);
            scrollViewAsync_defend.SetProfab((UnityEngine.GameObject)GameUtils.LoadObject("UI/GuildWar/", "Unit_GuildWarTeamRight"));
            scrollViewAsync_defend.SetHandler(delegate (UnityEngine.GameObject unit, object index)
            {
                SetDefendUnitHandler(unit, index);
            });
            scrollViewAsync_defend.Sort();
        }

        private void UpdateAttackListNum()
        {
            SetTextValue("Panel_SubTitle_Attack/Text_TeamNum", S2C_data.attack_teams.Count);
        }

        private void UpdateDefendListNum()
        {
            SetTextValue("Panel_SubTitle_Defend/Text_TeamNum", S2C_data.defend_teams.Count);
        }

        private void SetAttackUnitHandler(UnityEngine.GameObject unit, object index)
        {
            // Reads the current S2C_data, so a refresh that replaces the reply changes which team
            // a given index shows.
            var teamInfo = S2C_data.attack_teams[(int)index];
            SetUnitHandler(unit, teamInfo);
        }

        private void SetDefendUnitHandler(UnityEngine.GameObject unit, object index)
        {
            var teamInfo = S2C_data.defend_teams[(int)index];
            SetUnitHandler(unit, teamInfo);
        }

        private void SetUnitHandler(UnityEngine.GameObject unit, cs.GuildWarTeamInfo teamInfo)
        {
            // A list unit may already carry the component from an earlier use, so it is added only
            // when missing.
            UnitCityTeamInfoUtil utils=unit.GetComponent<UnitCityTeamInfoUtil>();
            if (utils == null)
                utils = unit.AddComponent<UnitCityTeamInfoUtil>();
            utils.teamInfo = teamInfo;
            utils.UpdateInfo();
        }

        private void UpdateCurFightInfo()
        {
            // Both panels are hidden first, so exactly one of them ends up visible.
            FindObject("Panel_FightNone").SetActive(false);
            FindObject("Panel_Fighting").SetActive(false);
            // Whether a fight is in progress is judged only from the attack list; when there are
            // attackers, the first attacker and the first defender are shown as the current pair.
            if (S2C_data.attack_teams.Count == 0)
            {
                //没有进行中战斗   客户端判断：attack_teams.Count==0
                FindObject("Panel_FightNone").SetActive(true);
            }
            else
            {
                FindObject("Panel_Fighting").SetActive(true);

                if (leftUnitCityFightTeamInfoUtil == null)
                    leftUnitCityFightTeamInfoUtil=FindObject("Panel_Fighting/Panel_FightTeamLeft").AddComponent<UnitCityFightTeamInfoUtil>();
                leftUnitCityFightTeamInfoUtil.teamInfo= S2C_data.attack_teams[0];
                leftUnitCityFightTeamInfoUtil.UpdateInfo();
                if (rightUnitCityFightTeamInfoUtil == null)
                    rightUnitCityFightTeamInfoUtil = FindObject("Panel_Fighting/Panel_FightTeamRight").AddComponent<UnitCityFightTeamInfoUtil>();
                rightUnitCityFightTeamInfoUtil.teamInfo = S2C_data.defend_teams[0];
                rightUnitCityFightTeamInfoUtil.UpdateInfo();

            }
        }

        /// <summary>
        /// Send Team is always shown, but Call Shadow is shown only if the local player owns a team
        /// of team_type 1 in either list.
        /// </summary>
        private void UpdateBtnInfo()
        {
            FindObject("Btn_CallShadow").SetActive(false);
            FindObject("Btn_SendTeam").SetActive(false);
            //目前仅允许玩家加入一支队伍
            bool isNeedShowCallShadow = false;
            for (int i = 0; i < S2C_data.attack_teams.Count; i++)
            {
                if (S2C_data.attack_teams[i].player_id == GlobalVar.Me.id && S2C_data.attack_teams[i].team_type == 1)
                {
                    isNeedShowCallShadow = true;
                    break;
                }
            }
            // The defend list is scanned only when no matching team was found among the attackers.
            if (!isNeedShowCallShadow)
            {
                for (int i = 0; i < S2C_data.defend_teams.Count; i++)
                {
                    if (S2C_data.defend_teams[i].player_id == GlobalVar.Me.id && S2C_data.defend_teams[i].team_type == 1)
                    {
                        isNeedShowCallShadow = true;
                        break;
                    }
                }
            }
            if (isNeedShowCallShadow)
            {
                FindObject("Btn_CallShadow").SetActive(true);
            }
            FindObject("Btn_SendTeam").SetActive(true);
        }

        /// <summary>
        /// Called on each timer tick. When the count reads 0, LoadData resets it and sends a
        /// request, and the decrement that follows leaves it one below the interval; with an
        /// interval of 5, the reload tick leaves 4, four more ticks reach 0, and the fifth tick
        /// reloads again.
        /// </summary>
        private void RefreshCDTime()
        {
            if (refreshInfoLeftTime == 0)
            {
                refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
                LoadData();
            }
            refreshInfoLeftTime--;
        }

        private void OnBtnClose()
		{
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarCityFightDetail OnBtnClose]");
            CloseSelf();
		}

        private void OnBtnCallShadow()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarCityFightDetail OnBtnCallShadow]");
            // The shadow count comes from local data that C2S_GuildWarCallShadow increments.
            var shadowCount = GuildWarData.Instance.GetShadow();
            var freeCount = GameConst_info.GetIntValue("GUILD_WAR_COPY_COUNT");
            var maxCount = GameConst_info.GetIntValue("GUILD_WAR_MAX_COPY_COUNT");
            var diamondCost = GameConst_info.GetIntValue("GUILD_WAR_COPY_COST");
            // With a free count of 2 and a max of 5: a count of 1 gives the free tip (1 of 2
            // left), a count of 3 gives the paid tip (2 of 3 paid calls left), and a count of 5
            // refuses.
            if (shadowCount < freeCount)
            {
                var tip = LangData.Instance.Get("client_lang_info_name_GuildWar_Free_Call_Shadow_Tip");
                tip = string.Format(tip, freeCount - shadowCount, freeCount);
                PopManager.Instance.ShowTip(tip, OnTipFreeMoneyCallShadow);
            }
            else if (shadowCount >= freeCount && shadowCount < maxCount)
            {
                var tip = LangData.Instance.Get("client_lang_info_name_GuildWar_Cost_Call_Shadow_Tip");
                tip = string.Format(tip, diamondCost, maxCount - shadowCount, maxCount - freeCount);
                PopManager.Instance.ShowTip(tip, OnTipCostMoneyCallShadow);
            }
            else
            {
                // The refusal tip has no confirm callback, so no request is sent.
                var tip = LangData.Instance.Get("client_lang_info_name_GuildWar_Cant_Call_Shadow_Tip");
                tip = string.Format(tip, maxCount);
                PopManager.Instance.ShowTip(tip);
            }
        }

        private void OnTipFreeMoneyCallShadow(string result)
        {
            Debuger.Log("[UIGuildWarCityFightDetail OnTipFreeMoneyCallShadow]");
            C2S_GuildWarCallShadow();
        }

        private void OnTipCostMoneyCallShadow(string result)
        {
            Debuger.Log("[UIGuildWarCityFightDetail OnTipCostMoneyCallShadow]");
            var diamondCost = GameConst_info.GetIntValue("GUILD_WAR_COPY_COST");
            // The request is sent only if CostMoney returns true.
            if (MoneyData.Instance.CostMoney(diamondCost))
            {
                C2S_GuildWarCallShadow();
            }
        }

        private void OnBtnSendTeam()
        {
            Debuger.Log("[UIGuildWarCityFightDetail OnBtnSendTeam]");
            // Opens the team panel for the same city.
            PushPanel<UIGuildWarMyTeamDetail>(true, cityId);
        }

        private void C2S_GuildWarCityFightDetail()
        {
            Debuger.Log("[UIGuildWarCityFightDetail] C2S_GuildWarCityFightDetail");
            cs.C2S_GuildWarCityFightDetail sendValue = new cs.C2S_GuildWarCityFightDetail
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                city = cityId
            };
            NetManager.Instance.Send(sendValue);
        }

        private void C2S_GuildWarCallShadow()
        {
            // The local shadow count is raised before sending and does not depend on the server's
            // answer.
            GuildWarData.Instance.AddShadow();
            Debuger.Log("[UIGuildWarCityFightDetail] C2S_GuildWarCallShadow");
            cs.C2S_GuildWarCallShadow sendValue = new cs.C2S_GuildWarCallShadow
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                city = cityId
            };
            NetManager.Instance.Send(sendValue);
        }

        public void on_S2C_GuildWarCityFightDetail(cs.S2C_GuildWarCityFightDetail data)
        {
            Debuger.Log("[UIGuildWarCityFightDetail] [on_S2C_GuildWarCityFightDetail]");
            // A non-zero ret is ignored, and the previous data and view stay as they were.
            if (data.ret == 0)
            {
                this.S2C_data = data;
                InitView();
            }
        }

        public void on_S2C_GuildWarCallShadow(cs.S2C_GuildWarCallShadow data)
        {
            Debuger.Log("[UIGuildWarCityFightDetail] [on_S2C_GuildWarCallShadow]");
            if (data.ret == 0)
            {
                var tip = LangData.Instance.Get("client_lang_info_name_Operate_Success");
                PopManager.Instance.ShowFloatTip(tip);
                SoundManager.Instance.PlayOneShot("ui_operate_success");
                // A team from the city's owner guild goes to the defenders and any other team goes
                // to the attackers. Its index is the new last position in the list, and only the
                // count text is updated; the current fight panel and the buttons are not redrawn.
                if (data.team.guild_id == S2C_data.city_info.guild_id)
                {
                    S2C_data.defend_teams.Add(data.team);
                    scrollViewAsync_defend.Add(S2C_data.defend_teams.Count - 1);
                    UpdateDefendListNum();
                }
                else
                {
                    S2C_data.attack_teams.Add(data.team);
                    scrollViewAsync_attack.Add(S2C_data.attack_teams.Count - 1);
                    UpdateAttackListNum();
                }
            }
        }
        
    }
}
