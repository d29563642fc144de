/*
 * Shows the attacking and defending teams gathered at one guild-war city. OnInit stores the city
 * id, and LoadData sends a detail request. When on_S2C_GuildWarCityAidDetail gets a reply with ret
 * 0, it keeps the data, and InitView fills the guild header, the city header and two scrolling
 * lists whose rows are bound through SetUnitHandler. A timer with an interval of 1.0, created on
 * the first good reply, calls RefreshCDTime. That method updates every bound row and re-requests
 * the data when its counter hits zero, so the request, reply and redraw cycle repeats while the
 * panel lives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{

    public class UIGuildWarCityAidDetail : UIPanel
    {
        private ScrollViewAsync scrollViewAsync_attack;
        private ScrollViewAsync scrollViewAsync_defend;
        private Timer timer;
        /// <summary>
        /// Ticks left before the next automatic reload. LoadData replaces it with the configured
        /// interval, so the 30 here only holds until OnInit runs.
        /// </summary>
        private int refreshInfoLeftTime = 30;
        private string cityId;
        /// <summary>
        /// Last reply whose ret was 0. It stays null until such a reply arrives and is left
        /// unchanged when a later reply fails.
        /// </summary>
        private cs.S2C_GuildWarCityAidDetail S2C_data;
        /// <summary>
        /// Row helpers bound since the last LoadData; RefreshCDTime walks this list on each tick.
        /// It is cleared when a reload is requested, so the rows on screen stop updating until the
        /// new reply rebinds them.
        /// </summary>
        private List<UnitCityTeamInfoUtil> unitCityTeamInfoUtils = new List<UnitCityTeamInfoUtil>();

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarCitySupportDetail";
        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildWarCityAidDetail] OnStart");
        }


        /// <summary>
        /// 获得数据后刷新界面
        /// </summary>
        public virtual void OnInit(string cityId)
        {
            Debuger.Log("[UIGuildWarCityAidDetail OnInit]");
            this.cityId = cityId;
            LoadData();
        }

        private void LoadData()
        {
            // The counter is reset here as well as in RefreshCDTime, so the first OnInit also
            // starts a full interval before the first timed reload.
            refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
            // SetUnitHandler appends on every bind, so clearing before each request keeps the list
            // from gaining duplicate entries for the same rows on every reload.
            unitCityTeamInfoUtils.Clear();
            C2S_GuildWarCityAidDetail();
        }

        private void InitView()
        {
            // Guards against drawing before any reply has been stored; the only shown caller sets
            // S2C_data first.
            if (S2C_data == null)
            {
                return;
            }

            UpdateGuildInfo();
            UpdateCityInfo();
            UpdateAidTeamInfo();
            // The timer is created once per panel; later reloads reuse it rather than adding
            // another callback.
            if (timer == null)
            {
                timer = TimeUtils.Instance.SetTimer(gameObject, 1.0, (int callTimes) =>
                {
                    RefreshCDTime();
                });
            }
        }

        private void UpdateGuildInfo()
        {
            // All four header values are looked up by the owning guild id in city_info. The name
            // is passed through server-language translation before display.
            string guildName = GuildWarData.Instance.GetGuildNameByGuildId(S2C_data.city_info.guild_id);
            guildName = LangData.Instance.GetServerLang(guildName);
            SetTextValue("Panel_CityInfo/Text_GuildName", guildName);

            int guildLevel = GuildWarData.Instance.GetGuildLevelByGuildId(S2C_data.city_info.guild_id);
            SetTextValue("Panel_CityInfo/Text_GuildLevel", "Lv." + guildLevel);

            int guildFlagId = GuildWarData.Instance.GetGuildFlagByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_GuildFlag", "UGUI/UI/Guild/flag/" + "guild_" + guildFlagId);

            string color = GuildWarData.Instance.GetArmyFlagColorByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_" + color);
        }




        private void UpdateCityInfo()
        {
            var cityIconStr = GuildWarData.Instance.GetGuildWarCityLevelStrByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityLevel", cityIconStr);

            var cityName = GuildWarData.Instance.GetGuildWarCityNameByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityName", cityName);

            // The raw city id itself is displayed as the city code.
            var cityCode = cityId;
            SetTextValue("Panel_CityInfo/Text_CityCode", cityCode);


        }

        private void UpdateAidTeamInfo()
        {
            //Attacke List
            SetTextValue("Panel_SubTitle_Attack/Text_TeamNum", S2C_data.attack_teams.Count);

            // The list component is added and set to one column only on the first fill. Later
            // reloads reuse it and just call RemoveAll and rebind.
            if (scrollViewAsync_attack == null)
            {
                var g = gameObject.transform.Find("List_Attack").gameObject;
                scrollViewAsync_attack = g.AddComponent<ScrollViewAsync>();
                scrollViewAsync_attack.SetCols(1);
            }
            scrollViewAsync_attack.RemoveAll();
            scrollViewAsync_attack.SetDatas(0, S2C_data.attack_teams.Count);
            scrollViewAsync_attack.SetProfab(GameUtils.LoadObject("UI/GuildWar/", "Unit_GuildWarTeamLeft") as GameObject);
            // The handler receives a row index and looks up the matching entry in attack_teams.
            scrollViewAsync_attack.SetHandler(SetAttackUnitHandler);
            scrollViewAsync_attack.Sort();


            //Defend List
            SetTextValue("Panel_SubTitle_Defend/Text_TeamNum", S2C_data.defend_teams.Count);

            if (scrollViewAsync_defend == null)
            {
                var g = gameObject.transform.Find("List_Defend").gameObject;
                scrollViewAsync_defend = g.AddComponent<ScrollViewAsync>();
                scrollViewAsync_defend.SetCols(1);
            }
            scrollViewAsync_defend.RemoveAll();
            scrollViewAsync_defend.SetDatas(0, S2C_data.defend_teams.Count);
            scrollViewAsync_defend.SetProfab(GameUtils.LoadObject("UI/GuildWar/", "Unit_GuildWarTeamRight") as GameObject);
            scrollViewAsync_defend.SetHandler(SetDefendUnitHandler);
            scrollViewAsync_defend.Sort();
        }

        private void SetAttackUnitHandler(GameObject unit, object index)
        {
            // The index is unboxed to int and used directly against attack_teams, so it must lie
            // in 0..Count-1.
            var teamInfo = S2C_data.attack_teams[(int)index];
            SetUnitHandler(unit, teamInfo);
        }

        private void SetDefendUnitHandler(GameObject unit, object index)
        {
            var teamInfo = S2C_data.defend_teams[(int)index];
            SetUnitHandler(unit, teamInfo);
        }

        private void SetUnitHandler(GameObject unit, cs.GuildWarTeamInfo teamInfo)
        {
            // Reusing a helper already on the row object keeps one UnitCityTeamInfoUtil per row
            // GameObject when that row is bound again.
            var curUtil = unit.GetComponent<UnitCityTeamInfoUtil>();
            if (curUtil == null)
            {
                curUtil = unit.AddComponent<UnitCityTeamInfoUtil>();
            }
            curUtil.teamInfo = teamInfo;
            curUtil.UpdateInfo();
            // Registering the helper lets the timer refresh its countdown on every tick.
            unitCityTeamInfoUtils.Add(curUtil);
        }

        private void RefreshCDTime()
        {
            //更新军队状态
            for (var i = 0; i < unitCityTeamInfoUtils.Count; ++i)
            {
                unitCityTeamInfoUtils[i].RefreshCDTime();
            }

            // Only the exact value 0 triggers a reload. With an interval of 30, LoadData sets 30
            // and ticks bring it down to 0 on the 30th tick. The 31st tick then reloads, resets to
            // 30 and decrements to 29, so later reloads come every 30 ticks. A counter that drops
            // below 0 never triggers one again.
            if (refreshInfoLeftTime == 0)
            {
                refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
                LoadData();
            }
            refreshInfoLeftTime--;
        }

        private void OnBtnClose()
        {
            Debuger.Log("[UIGuildWarCityAidDetail OnBtnClose]");
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void C2S_GuildWarCityAidDetail()
        {
            Debuger.Log("[UIGuildWarCityAidDetail] C2S_GuildWarCityAidDetail");
            // oseq and tm are read from NetManager at send time, and city carries the id stored by
            // OnInit.
            var cs = new cs.C2S_GuildWarCityAidDetail()
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                city = cityId,
            };
            NetManager.Instance.Send(cs);
        }

        public void on_S2C_GuildWarCityAidDetail(cs.S2C_GuildWarCityAidDetail data)
        {
            Debuger.Log("[UIGuildWarCityAidDetail] [on_S2C_GuildWarCityAidDetail]");
            // A reply with a non-zero ret is ignored, which leaves the previous data and rows on
            // screen.
            if (data.ret == 0)
            {
                S2C_data = data;
                InitView();
            }
        }

    }
}
