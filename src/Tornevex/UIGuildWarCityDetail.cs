/*
 * Shows the details of one guild-war city and lets the player open its aid, fight or team panels,
 * or send a chosen team there. OnInit stores the city id and an optional team index, and LoadData
 * requests the city detail. Each reply with ret 0 is stored, and InitView redraws the guild
 * header, the city header with its type-specific panel, the team counts and either the Go or the
 * Select Team button. A timer created on the first reply runs RefreshCDTime, which updates the
 * output countdown and reloads when its counter reaches zero. A team-info push event also triggers
 * a reload. OnBtnGo checks the team locally, sends the move request and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuildWarCityDetail : UIPanel
    {
        private string cityId = string.Empty;
        private cs.S2C_GuildWarGetCityDetail S2C_data;
        private Timer timer;
        /// <summary>
        /// Remaining time handed to Sec2HMS, recomputed from server time on every RefreshCDTime
        /// call.
        /// </summary>
        private int leftTime;
        /// <summary>
        /// True only while the current city type is 2 or 3. It gates the countdown in RefreshCDTime
        /// and is cleared on every UpdateCityInfo, so a reload that finds another type stops
        /// updating the countdown.
        /// </summary>
        private bool hasOutputCDTimer = false;

        private int refreshInfoLeftTime = 30;

        /// <summary>
        /// Index of a team chosen before opening. 0 means none was chosen: the panel then shows
        /// Select Team instead of Go, and OnBtnGo does nothing.
        /// </summary>
        private int curSelectFreeTeamIndex = 0;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarCityDetail";
        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);
            BindListener("Btn_ViewSupport", OnBtnViewAid);
            BindListener("Btn_ViewFight", OnBtnViewFight);
            BindListener("Btn_SelectTeam", OnBtnSelectTeam);
            BindListener("Btn_Go", OnBtnGo);
            // The listener is tied to this panel's gameObject. Every team-info push reloads the
            // whole city detail, whatever value the event carries.
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_GUILDWAR_PUSH_TEAM_INFO, (object value) =>
            {
                OnRefreshTeamInfo();
            });
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildWarCityDetail] OnStart");
        }


        /// <summary>
        /// 获得数据后刷新界面
        /// </summary>
        public virtual void OnInit(string cityId, int curSelectFreeTeamIndex = 0)
        {
            Debuger.Log("[UIGuildWarCityDetail OnInit]");
            this.cityId = cityId;
            this.curSelectFreeTeamIndex = curSelectFreeTeamIndex;
            LoadData();
        }


        private void LoadData()
        {
            // The counter is reset on every request, including ones triggered by the push event,
            // so an event-driven reload also postpones the next timed one.
            refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
            C2S_GuildWarGetCityDetail(cityId);
        }

        /// <summary>
        /// Called only from a reply with ret 0, so S2C_data is set before the header helpers read
        /// it.
        /// </summary>
        private void InitView()
        {
            UpdateGuildInfo();
            UpdateCityInfo();
            UpdateCityTeamNum();
            // A team index above 0 swaps the Select Team button for Go.
            if (curSelectFreeTeamIndex > 0)
            {
                FindObject("Btn_Go").SetActive(true);
                FindObject("Btn_SelectTeam").SetActive(false);
            }
            else
            {
                FindObject("Btn_Go").SetActive(false);
                FindObject("Btn_SelectTeam").SetActive(true);
            }

        }

        private void UpdateGuildInfo()
        {
            string guildName = GuildWarData.Instance.GetGuildNameByGuildId(S2C_data.city_info.guild_id);
            guildName = LangData.Instance.GetServerLang(guildName);
            SetTextValue("Panel_CityInfo/Text_GuildName", guildName);
            int guildFlagId = GuildWarData.Instance.GetGuildFlagByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_GuildFlag", "UGUI/UI/Guild/flag/" + "guild_" + guildFlagId);

            int guildLevel = GuildWarData.Instance.GetGuildLevelByGuildId(S2C_data.city_info.guild_id);
            SetTextValue("Panel_CityInfo/Text_GuildLevel", "Lv." + guildLevel);

            string color = GuildWarData.Instance.GetArmyFlagColorByGuildId(S2C_data.city_info.guild_id);
            SetImage("Panel_CityInfo/Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_" + color);
        }




        private void UpdateCityInfo()
        {
            // Map data for the city supplies the id shown as city code, the city type and
            // product_amount; guild ownership comes from the server reply instead.
            var cityInfo = GuildWarData.Instance.GetGuildWarMapInfoByCityId(cityId);

            var cityIconStr = GuildWarData.Instance.GetGuildWarCityLevelStrByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityLevel", cityIconStr);

            var cityCode = cityInfo.id;
            SetTextValue("Panel_CityInfo/Text_CityCode", cityCode);

            var cityName = GuildWarData.Instance.GetGuildWarCityNameByCityId(cityId);
            SetTextValue("Panel_CityInfo/Text_CityName", cityName);

            // Both optional panels are hidden and the countdown flag cleared first, so a reload
            // that finds a different city type leaves no stale panel behind.
            hasOutputCDTimer = false;
            FindObject("Panel_OutputDesc").SetActive(false);
            FindObject("Panel_ArmoryDesc").SetActive(false);

            //军备
            if (cityInfo.city_type == 1)
            {
                // Type 1 shows the armory panel, with the configured recovery value passed to
                // string.Format as argument 0 of the localized text.
                FindObject("Panel_ArmoryDesc").SetActive(true);
                int max = GameConst_info.GetIntValue("GUILD_WAR_CITY_ARMORY_MORALE_RECOVER");
                var descStr = LangData.Instance.Get("client_lang_info_name_GuildWar_Armory_Morale_Recover_Hour");
                descStr = string.Format(descStr, max);
                SetTextValue("Panel_ArmoryDesc/Text_ArmoryDesc", descStr);
            }

            //灵魂碎片兵营
            if (cityInfo.city_type == 2)
            {
                // Types 2 and 3 share one output panel and differ only in icon and title. Both
                // format product_amount into the description and switch the countdown on.
                FindObject("Panel_OutputDesc").SetActive(true);
                SetImage("Panel_OutputDesc/Img_Ico_Output", "UGUI/UI/GuildWar/ico_spirit_piece");
                var titleStr = LangData.Instance.Get("client_lang_info_name_GuildWar_Output_Title_Ln_Spirit");
                SetTextValue("Panel_OutputDesc/Text_Title_Output", titleStr);

                var descStr = LangData.Instance.Get("client_lang_info_name_GuildWar_Armory_Morale_Recover_Hour");
                var num = cityInfo.product_amount;
                descStr = string.Format(descStr, num);
                SetTextValue("Panel_OutputDesc/Text_Output", descStr);

                hasOutputCDTimer = true;
            }

            //精魂碎片兵营
            if (cityInfo.city_type == 3)
            {
                FindObject("Panel_OutputDesc").SetActive(true);
                SetImage("Panel_OutputDesc/Img_Ico_Output", "UGUI/UI/GuildWar/ico_quintessence_piece");
                var titleStr = LangData.Instance.Get("client_lang_info_name_GuildWar_Output_Title_Jh_Quintessence");
                SetTextValue("Panel_OutputDesc/Text_Title_Output", titleStr);

                var descStr = LangData.Instance.Get("client_lang_info_name_GuildWar_Armory_Morale_Recover_Hour");
                var num = cityInfo.product_amount;
                descStr = string.Format(descStr, num);
                SetTextValue("Panel_OutputDesc/Text_Output", descStr);

                hasOutputCDTimer = true;
            }

            // The timer is created once. The direct call after it draws the countdown at once
            // instead of waiting for the first tick, and it also lowers refreshInfoLeftTime by
            // one.
            if (timer == null)
            {
                timer = TimeUtils.Instance.SetTimer(gameObject, 1.0, (int callTimes) =>
                {
                    RefreshCDTime();
                });
            }
            RefreshCDTime();
        }

        private void UpdateCityTeamNum()
        {
            // team_num and aid_num for each side are shown exactly as received.
            var attackNum = S2C_data.attack_teamNumInfo.team_num;
            SetTextValue("Panel_TeamInfo/Text_AttackTeamNum", attackNum);

            var attackMaxSupportNum = S2C_data.attack_teamNumInfo.aid_num;
            SetTextValue("Panel_TeamInfo/Text_AttackSupportNum", attackMaxSupportNum);

            var defendNum = S2C_data.defend_teamNumInfo.team_num;
            SetTextValue("Panel_TeamInfo/Text_DefendTeamNum", defendNum);

            var defendMaxSupportNum = S2C_data.defend_teamNumInfo.aid_num;
            SetTextValue("Panel_TeamInfo/Text_DefendSupportNum", defendMaxSupportNum);
        }

        private void RefreshCDTime()
        {
            if (hasOutputCDTimer)
            {
                // With output_time 1000 and server time 940, leftTime is 60 and is shown through
                // Sec2HMS. Once output_time has passed, leftTime is 0 or below, and the display
                // switches to the time until GetNextHourTimeStamp until a reload brings a new
                // output_time.
                leftTime = S2C_data.output_time - TimeUtils.Instance.serverTime;
                if (leftTime <= 0)
                {
                    leftTime = TimeUtils.Instance.GetNextHourTimeStamp() - TimeUtils.Instance.serverTime;
                }
                SetTextValue("Panel_OutputDesc/Text_NextTime", GameUtils.Sec2HMS(leftTime));
            }

            // Only an exact 0 reloads. Because the decrement follows the check, a freshly reset
            // counter starts one lower, and a counter that ends below 0 never reloads again.
            if (refreshInfoLeftTime == 0)
            {
                Debuger.Log("[UIGuildWarCityDetail] Refresh View Data....");
                //重新获取数据
                refreshInfoLeftTime = GameConst_info.GetIntValue("GUILD_WAR_DETAIL_VIEW_REFRESH_INTERVAL");
                LoadData();
            }
            refreshInfoLeftTime--;
        }

        private void OnBtnViewAid()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarCityDetail] OnBtnViewAid");
            // Each view button pushes a child panel with the same city id and leaves this panel in
            // place.
            PushPanel<UIGuildWarCityAidDetail>(cityId);
        }

        private void OnBtnViewFight()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarCityDetail] OnBtnViewFight");
            PushPanel<UIGuildWarCityFightDetail>(cityId);
        }

        private void OnBtnSelectTeam()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarCityDetail] OnBtnSelectTeam");
            PushPanel<UIGuildWarMyTeamDetail>(true, cityId);
        }

        private void OnBtnGo()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UIGuildWarCityDetail] OnBtnGo");
            // Index 0 means no team was chosen. Go is hidden in that case, and this check also
            // stops any click that still reaches the handler.
            if (curSelectFreeTeamIndex == 0)
            {
                return;
            }
            C2S_GuildWarGo(curSelectFreeTeamIndex);
            // CloseSelf runs whether or not C2S_GuildWarGo actually sent the request, so the panel
            // also closes after a rejection tip.
            CloseSelf();
        }




        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarCityDetail OnBtnClose]");
            CloseSelf();
        }

        private void OnRefreshTeamInfo()
        {
            LoadData();
        }

        private void C2S_GuildWarGetCityDetail(string cityId)
        {
            Debuger.Log("[UIGuildWarCityDetail] C2S_GuildWarGetCityDetail");
            var cs = new cs.C2S_GuildWarGetCityDetail()
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                city = cityId,
            };
            NetManager.Instance.Send(cs);
        }

        private void C2S_GuildWarGo(int teamIndex)
        {
            // Only teams in the REST or STAY_CITY status may move. Any other status shows a tip
            // and sends nothing.
            var teamSimpleInfo = GuildWarData.Instance.GetMyTeamSimpleInfoByIndex(teamIndex);
            if (teamSimpleInfo.status == (int)global::cs.GuildWarTeamStatus.GUILD_WAR_TEAM_STATUS_REST
                || teamSimpleInfo.status == (int)global::cs.GuildWarTeamStatus.GUILD_WAR_TEAM_STATUS_STAY_CITY)
            {
            }
            else
            {
                PopManager.Instance.ShowTip(LangData.Instance.Get("client_lang_info_name_GuildWar_City_Cant_Go"));
                return;
            }

            // The route runs from the team's to_city to this city. An empty string from
            // GetGoPathString shows the unreachable tip and stops the request.
            var descPath = GuildWarData.Instance.GetGoPathString(teamSimpleInfo.to_city, cityId);
            if (descPath == string.Empty)
            {
                PopManager.Instance.ShowTip(LangData.Instance.Get("client_lang_info_name_GuildWar_City_Cant_Reach"));
                return;
            }

            Debuger.Log("[UIGuildWarMyTeamDetail] C2S_GuildWarGo");
            // The computed route string is sent as way, together with the target city and the team
            // id.
            var cs = new cs.C2S_GuildWarGo()
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                target_city = cityId,
                way = descPath,
                teamId = teamSimpleInfo.team_id
            };
            NetManager.Instance.Send(cs);
        }

        public void on_S2C_GuildWarGetCityDetail(cs.S2C_GuildWarGetCityDetail data)
        {
            Debuger.Log("[UIGuildWarCityDetail] [on_S2C_GuildWarGetCityDetail]");
            // A reply with a non-zero ret is ignored, and the last good data stays on screen.
            if (data.ret == 0)
            {
                S2C_data = data;
                InitView();
            }
        }

        public void on_S2C_GuildWarGo(cs.S2C_GuildWarGo data)
        {
            Debuger.Log("[UIGuildWarCityDetail] [on_S2C_GuildWarGo]");
            // Success only plays a sound; nothing on this panel is redrawn here.
            if (data.ret == 0)
            {
                SoundManager.Instance.PlayOneShot("ui_go");
            }
        }
    }
}
