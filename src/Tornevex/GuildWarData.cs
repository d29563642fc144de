/*
 * Keeps the client-side view of the guild war: the current stage and its time windows, city
 * ownership lists, the player's teams, resource counts, war values and daily reward progress.
 * Setters are filled from server messages. Map and reward configuration is loaded lazily by Init
 * on the first call that needs it. Lookups combine the two, for example to name a city, find which
 * guild holds it, or search a route through cities held by the player's own guild. Token, shadow
 * and claimed-reward values are kept on GlobalVar.Me.guildWarData rather than in this object, so
 * they are shared with whatever else reads that record.
 */
namespace Tornevex
{
    using cs;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class GuildWarData : Singleton<GuildWarData>
    {
        private cs.EM_GuildWarStage curStage;
        private int lnCity;
        private int jhCity;
        private int lnNum;
        private int jhNum;
        private int totalWarValue;
        private int dailyWarValue;
        private List<GuildWarCitySimpleInfo> normalCitySimpleInfos;
        private List<GuildWarMainCitySimpleInfo> mainCitySimpleInfos;
        private List<GuildWarTeamSimpleInfo> myTeamSimpleInfos;
        private GuildWarStateInfo reward_stateInfo;
        private GuildWarStateInfo fight_stateInfo;
        private GuildWarStateInfo apply_stateInfo;
        private bool isInited;
        private Dictionary<int, ItemDetailInfo> dailyRewardInfos;
        private List<int> dailyRewardGoals;
        private Dictionary<string, GuildWarMap_info> mapCityConfigs;

        /// <summary>
        /// Starts in the apply stage with empty team, reward and map collections; the normal and
        /// main city lists stay null until their setters run, so lookups over them need those
        /// setters called first.
        /// </summary>
        public GuildWarData()
        {
            this.curStage = cs.EM_GuildWarStage.STAGE_APPLY;
            this.myTeamSimpleInfos = new List<GuildWarTeamSimpleInfo>();
            this.dailyRewardInfos = new Dictionary<int, ItemDetailInfo>();
            this.dailyRewardGoals = new List<int>();
            this.mapCityConfigs = new Dictionary<string, GuildWarMap_info>();
        }

        /// <summary>
        /// Runs once per instance: isInited is set before loading, so a later call never reloads.
        /// Each daily reward goal is read by position, and its reward item string is keyed by the
        /// goal value itself. Dictionary.Add throws on a repeated goal or a repeated map id.
        /// </summary>
        private void Init()
        {
            if (!this.isInited)
            {
                this.isInited = true;
                int dailyRewardGoalCount = GameConst_info.GetCount("GUILD_WAR_DAILY_REWARD_GOAL");
                for (int i = 0; i < dailyRewardGoalCount; i++)
                {
                    int goal = GameConst_info.GetIntValue("GUILD_WAR_DAILY_REWARD_GOAL", i);
                    string reward = GameConst_info.GetString("GUILD_WAR_DAILY_REWARD_ITEM_INFO", goal);
                    ItemDetailInfo info = ItemUtils.GetItemDetailInfo(reward);
                    this.dailyRewardGoals.Add(goal);
                    this.dailyRewardInfos.Add(goal, info);
                }
                // The map configs are re-keyed by their string id so that city ids from server
                // data can index them directly.
                this.mapCityConfigs.Clear();
                Dictionary<object, GuildWarMap_info> configMap = Singleton<GameConfigManager>.Instance.GetConfigMap<GuildWarMap_info>();
                foreach (KeyValuePair<object, GuildWarMap_info> element in configMap)
                {
                    this.mapCityConfigs.Add(element.Value.id, element.Value);
                }
            }
        }

        /// <summary>
        /// Indexes the dictionary directly, so an unknown city id throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public GuildWarMap_info GetGuildWarMapInfoByCityId(string cityId)
        {
            this.Init();
            return this.mapCityConfigs[cityId];
        }

        /// <summary>
        /// City types 1 to 4 each map to one localized name key; any other type gives an empty
        /// string.
        /// </summary>
        public string GetGuildWarCityNameByCityId(string cityId)
        {
            GuildWarMap_info mapInfo = this.GetGuildWarMapInfoByCityId(cityId);
            if (mapInfo.city_type == 1)
            {
                return Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Name_Armory");
            }
            if (mapInfo.city_type == 4)
            {
                return Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Name_Main");
            }
            if (mapInfo.city_type == 2)
            {
                return Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Name_Ln_Spirit");
            }
            if (mapInfo.city_type == 3)
            {
                return Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Name_Jh_Quintessence");
            }
            return string.Empty;
        }

        /// <summary>
        /// The localized template is filled with the city level at its {0} slot.
        /// </summary>
        public string GetGuildWarCityLevelStrByCityId(string cityId)
        {
            GuildWarMap_info mapInfo = this.GetGuildWarMapInfoByCityId(cityId);
            string lang = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Level");
            lang = string.Format(lang, mapInfo.city_level);
            return lang;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by a caller affect every later lookup and
        /// path search.
        /// </summary>
        public Dictionary<string, GuildWarMap_info> GetGuildWarMapInfos()
        {
            this.Init();
            return this.mapCityConfigs;
        }

        /// <summary>
        /// The checks run in a fixed order and each match overwrites the earlier one, so the last
        /// true condition wins. Example: if the time is at or past the fight end, CACULATE is set
        /// last, whatever the earlier checks found. If no condition matches, the previous stage is
        /// kept.
        /// </summary>
        public void CheckCurGuildWarStage()
        {
            if ((this.fight_stateInfo != null) && ((Singleton<TimeUtils>.Instance.serverTime >= this.fight_stateInfo.start_time) && (Singleton<TimeUtils>.Instance.serverTime < this.fight_stateInfo.end_time)))
            {
                this.curStage = cs.EM_GuildWarStage.STAGE_FIGHT;
            }
            if ((this.apply_stateInfo != null) && ((Singleton<TimeUtils>.Instance.serverTime >= this.apply_stateInfo.start_time) && (Singleton<TimeUtils>.Instance.serverTime < this.apply_stateInfo.end_time)))
            {
                this.curStage = cs.EM_GuildWarStage.STAGE_APPLY;
            }
            // Prepare is the gap between the end of apply and the start of fight, and it needs
            // both windows to be known.
            if (((this.apply_stateInfo != null) && (this.fight_stateInfo != null)) && ((Singleton<TimeUtils>.Instance.serverTime >= this.apply_stateInfo.end_time) && (Singleton<TimeUtils>.Instance.serverTime < this.fight_stateInfo.start_time)))
            {
                this.curStage = cs.EM_GuildWarStage.STAGE_PREPARE;
            }
            if ((this.fight_stateInfo != null) && (Singleton<TimeUtils>.Instance.serverTime >= this.fight_stateInfo.end_time))
            {
                this.curStage = cs.EM_GuildWarStage.STAGE_CACULATE;
            }
        }

        /// <summary>
        /// Time left is measured against the boundary that ends the current stage and is clamped to
        /// 0 once that boundary has passed.
        /// </summary>
        public int GetCurStageLeftTime()
        {
            int leftTime = 0;
            if (this.curStage == cs.EM_GuildWarStage.STAGE_APPLY)
            {
                leftTime = this.apply_stateInfo.end_time - Singleton<TimeUtils>.Instance.serverTime;
            }
            if (this.curStage == cs.EM_GuildWarStage.STAGE_PREPARE)
            {
                leftTime = this.fight_stateInfo.start_time - Singleton<TimeUtils>.Instance.serverTime;
            }
            if (this.curStage == cs.EM_GuildWarStage.STAGE_FIGHT)
            {
                leftTime = this.fight_stateInfo.end_time - Singleton<TimeUtils>.Instance.serverTime;
            }
            if (this.curStage == cs.EM_GuildWarStage.STAGE_CACULATE)
            {
                // After the fight the countdown runs to a fixed offset past the apply window's
                // start time, not to any field of the state infos.
                leftTime = (this.apply_stateInfo.start_time + 0x93a80) - Singleton<TimeUtils>.Instance.serverTime;
            }
            if (leftTime < 0)
            {
                leftTime = 0;
            }
            return leftTime;
        }

        /// <summary>
        /// Keeps the caller's list by reference, so later per-city updates change that same list.
        /// </summary>
        public void SetNormalCitySimpleInfos(List<GuildWarCitySimpleInfo> guildWarCitySimpleInfo)
        {
            this.normalCitySimpleInfos = guildWarCitySimpleInfo;
        }


        /// <summary>
        /// Replaces every entry whose city matches; a city that is not in the list is ignored, with
        /// no insert.
        /// </summary>
        public void SetNormalCitySimpleInfoByCityId(GuildWarCitySimpleInfo guildWarCitySimpleInfo)
        {
            for (int i = 0; i < this.normalCitySimpleInfos.Count; i++)
            {
                if (this.normalCitySimpleInfos[i].city == guildWarCitySimpleInfo.city)
                {
                    this.normalCitySimpleInfos[i] = guildWarCitySimpleInfo;
                }
            }
        }

        public List<GuildWarCitySimpleInfo> GetNormalCitySimpleInfos()
        {
            return this.normalCitySimpleInfos;
        }

        /// <summary>
        /// Linear search that returns the first match, or null when the city is not in the normal
        /// list.
        /// </summary>
        public GuildWarCitySimpleInfo GetGuildWarCitySimpleInfoByCityId(string cityId)
        {
            for (int i = 0; i < this.normalCitySimpleInfos.Count; i++)
            {
                if (this.normalCitySimpleInfos[i].city == cityId)
                {
                    return this.normalCitySimpleInfos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Main cities (type 4) are looked up in the main city list and all others in the normal
        /// list. A city missing from the matching list gives a null result, so .guild_id would
        /// throw.
        /// </summary>
        public long GetGuildWarCityGuildIdByCityId(string cityId)
        {
            GuildWarMap_info mapInfo = this.GetGuildWarMapInfoByCityId(cityId);
            if (mapInfo.city_type == 4)
            {
                return this.GetGuildWarMainCityInfoByCityId(cityId).guild_id;
            }
            return this.GetGuildWarCitySimpleInfoByCityId(cityId).guild_id;
        }


        public void SetMainCitySimpleInfos(List<GuildWarMainCitySimpleInfo> mainCitySimpleInfo)
        {
            this.mainCitySimpleInfos = mainCitySimpleInfo;
        }

        public List<GuildWarMainCitySimpleInfo> GetMainCitySimpleInfos()
        {
            return this.mainCitySimpleInfos;
        }

        public GuildWarMainCitySimpleInfo GetGuildWarMainCityInfoByCityId(string cityId)
        {
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].city == cityId)
                {
                    return this.mainCitySimpleInfos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Guild name, flag and level are all read from the main city list, so only guilds that
        /// hold a main city are found. A miss falls back to an empty name, flag 1 or level 3.
        /// </summary>
        public string GetGuildNameByGuildId(long guildId)
        {
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].guild_id == guildId)
                {
                    return Singleton<LangData>.Instance.GetServerLang(this.mainCitySimpleInfos[i].guild_name);
                }
            }
            return string.Empty;
        }

        public int GetGuildFlagByGuildId(long guildId)
        {
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].guild_id == guildId)
                {
                    return this.mainCitySimpleInfos[i].guild_flag;
                }
            }
            return 1;
        }

        public int GetGuildLevelByGuildId(long guildId)
        {
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].guild_id == guildId)
                {
                    return this.mainCitySimpleInfos[i].guild_level;
                }
            }
            return 3;
        }

        /// <summary>
        /// Stores both the city counts and the resource values of the two kinds from one production
        /// message.
        /// </summary>
        public void SetProductionInfo(GuildWarProductionInfo productionInfo)
        {
            this.lnCity = productionInfo.ln_info.count;
            this.jhCity = productionInfo.jh_info.count;
            this.lnNum = productionInfo.ln_info.value;
            this.jhNum = productionInfo.jh_info.value;
        }

        public void SetMyTeamSimpleInfos(List<GuildWarTeamSimpleInfo> teamInfos)
        {
            this.myTeamSimpleInfos = teamInfos;
        }

        public List<GuildWarTeamSimpleInfo> GetMyTeamSimpleInfos()
        {
            return this.myTeamSimpleInfos;
        }

        /// <summary>
        /// index is 1-based. The existing entry keeps its object, takes the movement, status,
        /// morale and timing fields, and only takes the new team_id while its own is still 0.
        /// </summary>
        public void SetMyTeamSimpleInfo(int index, GuildWarTeamSimpleInfo teamInfo)
        {
            GuildWarTeamSimpleInfo serverinfo = this.myTeamSimpleInfos[index - 1];
            serverinfo.to_city = teamInfo.to_city;
            serverinfo.status = teamInfo.status;
            serverinfo.morale = teamInfo.morale;
            serverinfo.die_time = teamInfo.die_time;
            serverinfo.arrive_time = teamInfo.arrive_time;
            if (serverinfo.team_id == 0L)
            {
                serverinfo.team_id = teamInfo.team_id;
            }
            // When the update carries cards, the entry is replaced outright by the incoming
            // object, which overrides the field copies above.
            if (teamInfo.cardlist.Count > 0)
            {
                serverinfo = teamInfo;
                this.myTeamSimpleInfos[index - 1] = serverinfo;
            }
        }

        /// <summary>
        /// Collects card ids from every team in list order. A card that is in two teams appears
        /// twice, and the team being edited is included too.
        /// </summary>
        public List<int> GetTeamUsedCardId()
        {
            List<int> result = new List<int>();
            for (int i = 0; i < this.myTeamSimpleInfos.Count; i++)
            {
                for (int j = 0; j < this.myTeamSimpleInfos[i].cardlist.Count; j++)
                {
                    result.Add(this.myTeamSimpleInfos[i].cardlist[j].id);
                }
            }
            return result;
        }

        /// <summary>
        /// Scans all teams, including the one currently being edited, so a card already in that
        /// team also counts as used.
        /// </summary>
        public bool IsCardUsedOtherTeam(int cardId)
        {
            List<int> cards = this.GetTeamUsedCardId();
            for (int i = 0; i < cards.Count; i++)
            {
                if (cardId == cards[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches on the team's own index field, not on list position, and skips null entries.
        /// </summary>
        public GuildWarTeamSimpleInfo GetMyTeamSimpleInfoByIndex(int index)
        {
            for (int i = 0; i < this.myTeamSimpleInfos.Count; i++)
            {
                if ((this.myTeamSimpleInfos[i] != null) && (this.myTeamSimpleInfos[i].index == index))
                {
                    return this.myTeamSimpleInfos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writes both token values through to the shared GlobalVar record.
        /// </summary>
        public void SetMyTokenInfo(GuildWarTokenInfo tokenInfo)
        {
            this.SetTokenNum(tokenInfo.token_num);
            this.SetTokenRtime(tokenInfo.token_recover_time);
        }

        public void SetRewardStateInfo(GuildWarStateInfo reward_stateInfo)
        {
            this.reward_stateInfo = reward_stateInfo;
        }

        public GuildWarStateInfo GetRewardStateInfo()
        {
            return this.reward_stateInfo;
        }

        public void SetFightStateInfo(GuildWarStateInfo fight_stateInfo)
        {
            this.fight_stateInfo = fight_stateInfo;
        }

        public GuildWarStateInfo GetFightStateInfo()
        {
            return this.fight_stateInfo;
        }

        public void SetApplyStateInfo(GuildWarStateInfo apply_stateInfo)
        {
            this.apply_stateInfo = apply_stateInfo;
        }

        public GuildWarStateInfo GetApplyStateInfo()
        {
            return this.apply_stateInfo;
        }

        public int GetLnNum()
        {
            return this.lnNum;
        }

        public void SetLnNum(int num)
        {
            this.lnNum = num;
        }

        public int GetJhNum()
        {
            return this.jhNum;
        }

        public void SetJhNum(int num)
        {
            this.jhNum = num;
        }

        public int GetLnCity()
        {
            return this.lnCity;
        }

        public void SetLnCity(int num)
        {
            this.lnCity = num;
        }

        public int GetJhCity()
        {
            return this.jhCity;
        }

        public void SetJhCity(int num)
        {
            this.jhCity = num;
        }

        /// <summary>
        /// Shadow, tokens and claimed rewards live on GlobalVar.Me.guildWarData, so these accessors
        /// read and change that shared record directly.
        /// </summary>
        public int GetShadow()
        {
            return GlobalVar.Me.guildWarData.shadow;
        }

        public void SetShadow(int num)
        {
            GlobalVar.Me.guildWarData.shadow = num;
        }

        public void AddShadow()
        {
            GlobalVar.Me.guildWarData.shadow++;
        }

        public int GetTokenNum()
        {
            return GlobalVar.Me.guildWarData.tokenNum;
        }

        public void SetTokenNum(int num)
        {
            GlobalVar.Me.guildWarData.tokenNum = num;
        }

        /// <summary>
        /// Clamps at 0, so taking 5 from 3 tokens leaves 0.
        /// </summary>
        public void ReduceTokenNum(int num)
        {
            GlobalVar.Me.guildWarData.tokenNum -= num;
            if (GlobalVar.Me.guildWarData.tokenNum < 0)
            {
                GlobalVar.Me.guildWarData.tokenNum = 0;
            }
        }

        public void SetTokenRtime(int tokenRtime)
        {
            GlobalVar.Me.guildWarData.tokenRtime = tokenRtime;
        }

        public int GetTokenRtime()
        {
            return GlobalVar.Me.guildWarData.tokenRtime;
        }

        /// <summary>
        /// Decrements by one without the clamp that the overload taking a count applies.
        /// </summary>
        public void ReduceTokenNum()
        {
            GlobalVar.Me.guildWarData.tokenNum--;
        }

        /// <summary>
        /// Goal i in config order pairs with reward index i + 1 in the claimed set. A dot is shown
        /// when the daily war value has reached a goal whose reward has not been claimed. Example:
        /// goals [100, 300] with a value of 150 and index 1 not claimed gives true.
        /// </summary>
        public bool HasDailyRewardRedDot()
        {
            this.Init();
            for (int i = 0; i < this.dailyRewardGoals.Count; i++)
            {
                if ((this.dailyWarValue >= this.dailyRewardGoals[i]) && !this.GetReward(i + 1))
                {
                    return true;
                }
            }
            return false;
        }

        public bool GetReward(int index)
        {
            return GlobalVar.Me.guildWarData.getReward.Contains(index);
        }

        /// <summary>
        /// Replaces the whole claimed set with the server's list; the indexes are 1-based, as
        /// HasDailyRewardRedDot expects.
        /// </summary>
        public void SetReward(List<int> rewards)
        {
            GlobalVar.Me.guildWarData.getReward.Clear();
            for (int i = 0; i < rewards.Count; i++)
            {
                GlobalVar.Me.guildWarData.getReward.Add(rewards[i]);
            }
        }

        public int GetRewardedJH()
        {
            return GlobalVar.Me.guildWarData.rewardedJH;
        }

        public void SetRewardedJH(int status)
        {
            GlobalVar.Me.guildWarData.rewardedJH = status;
        }

        public void SetRewardedLN(int status)
        {
            GlobalVar.Me.guildWarData.rewardedLN = status;
        }

        public int GetRewardedLN()
        {
            return GlobalVar.Me.guildWarData.rewardedLN;
        }

        public cs.EM_GuildWarStage GetCurStage()
        {
            return this.curStage;
        }

        public void SetCurStage(cs.EM_GuildWarStage em_stage)
        {
            this.curStage = em_stage;
        }

        /// <summary>
        /// index is 1-based and must be within the list; a value of 0 or less is ignored, and a
        /// null entry is skipped.
        /// </summary>
        public void SetTeamMorale(int index, int morale)
        {
            if (index > 0)
            {
                GuildWarTeamSimpleInfo myTeamInfo = this.myTeamSimpleInfos[index - 1];
                if (myTeamInfo != null)
                {
                    myTeamInfo.morale = morale;
                }
            }
        }

        public int GetTotalWarValue()
        {
            return this.totalWarValue;
        }

        public void SetTotalWarValue(int warValue)
        {
            this.totalWarValue = warValue;
        }

        public int GetDailyWarValue()
        {
            return this.dailyWarValue;
        }

        public void SetDailyWarValue(int warValue)
        {
            this.dailyWarValue = warValue;
        }

        /// <summary>
        /// The loop does not break, so if a guild appears on several main cities, the last match in
        /// the list decides. A guild that is not found keeps "A", and the color comes from the
        /// first letter of that city id.
        /// </summary>
        public string GetArmyFlagColorByGuildId(long guildId)
        {
            string cityId = "A";
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].guild_id == guildId)
                {
                    cityId = this.mainCitySimpleInfos[i].city;
                }
            }
            if (cityId.StartsWith("A"))
            {
                return "red";
            }
            if (cityId.StartsWith("B"))
            {
                return "green";
            }
            if (cityId.StartsWith("C"))
            {
                return "purple";
            }
            if (cityId.StartsWith("D"))
            {
                return "yellow";
            }
            if (cityId.StartsWith("E"))
            {
                return "blue";
            }
            return "red";
        }

        /// <summary>
        /// Same city lookup as the flag color, but it returns a one-letter code; note that a D city
        /// gives "o" here, not the initial of its flag color.
        /// </summary>
        public string GetArmyCityColorByGuildId(long guildId)
        {
            string cityId = "A";
            for (int i = 0; i < this.mainCitySimpleInfos.Count; i++)
            {
                if (this.mainCitySimpleInfos[i].guild_id == guildId)
                {
                    cityId = this.mainCitySimpleInfos[i].city;
                }
            }
            if (cityId.StartsWith("A"))
            {
                return "r";
            }
            if (cityId.StartsWith("B"))
            {
                return "g";
            }
            if (cityId.StartsWith("C"))
            {
                return "p";
            }
            if (cityId.StartsWith("D"))
            {
                return "o";
            }
            if (cityId.StartsWith("E"))
            {
                return "b";
            }
            return "r";
        }

        /// <summary>
        /// Morale 0 gives 0 and 80 to 100 gives 1.0. Below 80 the result is 0.2 plus morale/100, so
        /// 50 gives 0.7. Above 100 it is morale/100, so 120 gives 1.2.
        /// </summary>
        public double guild_war_fight_warmorale_rate(int war_morale)
        {
            if (war_morale == 0)
            {
                return 0.0;
            }
            if ((war_morale >= 80) && (war_morale <= 100))
            {
                return 1.0;
            }
            if (war_morale < 80)
            {
                return (0.2 + ((war_morale * 1.0) / 100.0));
            }
            if (war_morale > 100)
            {
                return ((war_morale * 1.0) / 100.0);
            }
            return 1.0;
        }

        /// <summary>
        /// P0 formats the rate as a whole percent using the current culture's percent format. For
        /// example, morale 50 shows as 50 followed by 70 percent in brackets.
        /// </summary>
        public string GetMoraleText(int war_morale)
        {
            double coef = this.guild_war_fight_warmorale_rate(war_morale);
            string percent = coef.ToString("P0");
            string text = war_morale + "(" + percent + ")";
            return text;
        }

        /// <summary>
        /// Breadth-first search over the configured city paths. Only cities held by the player's
        /// guild may be stepped through, and the destination itself may belong to anyone. allcitys
        /// records every visited city, precitypos gives the index each city was reached from (-1
        /// for the start), and nextpath holds the frontier for the current depth.
        /// </summary>
        public List<string> GetBestPath(string from, string to)
        {
            this.Init();
            List<string> result = new List<string>();
            List<string> allcitys = new List<string>();
            allcitys.Add(from);
            List<int> precitypos = new List<int>();
            precitypos.Add(-1);
            List<int> nextpath = new List<int>();
            nextpath.Add(0);
            int restposindex = -1;
            long guildId = Singleton<GuildData>.Instance.GetGuildId();
            while ((restposindex == -1) && (nextpath.Count > 0))
            {
                List<int> nextpath2 = new List<int>();
                foreach (int pos in nextpath)
                {
                    foreach (string nextcity in this.mapCityConfigs[allcitys[pos]].paths)
                    {
                        // A direct hop from the start to the destination is only accepted if the
                        // start or the destination is held by the player's guild. Hops from cities
                        // further along the route are always accepted, because those cities were
                        // only entered if the guild holds them.
                        if (nextcity == to)
                        {
                            if ((allcitys[pos] != from) || ((this.GetGuildWarCityGuildIdByCityId(from) == guildId) || (this.GetGuildWarCityGuildIdByCityId(to) == guildId)))
                            {
                                restposindex = pos;
                                // This break only leaves the inner loop over neighbours; the check
                                // after that loop then ends the scan of the frontier.
                                break;
                            }
                        }
                        else if (this.GetGuildWarCityGuildIdByCityId(nextcity) == guildId)
                        {
                            // The visited check covers the start city too, since it is
                            // allcitys[0], so the search never loops back to it.
                            bool hascity = false;
                            foreach (string currentcity in allcitys)
                            {
                                if (currentcity == nextcity)
                                {
                                    hascity = true;
                                    break;
                                }
                            }
                            if (!hascity)
                            {
                                allcitys.Add(nextcity);
                                nextpath2.Add(allcitys.Count - 1);
                                precitypos.Add(pos);
                            }
                        }
                    }
                    if (restposindex != -1)
                    {
                        break;
                    }
                }
                // Stops when the destination is found or the frontier runs out, and the route
                // found has the fewest hops.
                nextpath = nextpath2;
            }
            // Rebuilds the route backwards. Example: start X reaches own city Y at index 1, and Y
            // links to the destination Z, so restposindex is 1. That gives [Y, Z], then X is
            // inserted from precitypos[1] = 0, and precitypos[0] = -1 stops the loop, giving [X,
            // Y, Z].
            if (restposindex != -1)
            {
                List<string> onepath = new List<string>();
                onepath.Add(allcitys[restposindex]);
                onepath.Add(to);
                int precitypos2 = precitypos[restposindex];
                while (precitypos2 >= 0)
                {
                    onepath.Insert(0, allcitys[precitypos2]);
                    precitypos2 = precitypos[precitypos2];
                }
                return onepath;
            }
            // No route gives an empty list, not null.
            return result;
        }

        /// <summary>
        /// Joins the city ids with "_" and no leading separator, so [X, Y, Z] becomes "X_Y_Z" and
        /// an empty list gives "".
        /// </summary>
        public string GetGoPathString(List<string> paths)
        {
            string path = string.Empty;
            for (int i = 0; i < paths.Count; i++)
            {
                if (i == 0)
                {
                    path = path + paths[i];
                }
                else
                {
                    path = path + "_" + paths[i];
                }
            }
            return path;
        }

        public string GetGoPathString(string from, string to)
        {
            List<string> bestPath = this.GetBestPath(from, to);
            if (bestPath.Count == 0)
            {
                return string.Empty;
            }
            return this.GetGoPathString(bestPath);
        }

        /// <summary>
        /// rank is 1-based and indexes the rank ratio list. The value is scaled and floored,
        /// multiplied by the rank ratio and rounded by adding 0.5 before truncating, then the base
        /// value is added. Example: value 1000 with ratio 0.5 gives 500, and a rank ratio of 1.21
        /// gives 605.5, which truncates to 605, then the base is added.
        /// </summary>
        public int GetGuildWarSpiritNum(int value, int rank)
        {
            int spiritRatio = (int)Mathf.Floor((float) (value * GameConst_info.GetValue("GUILD_WAR_LN_SPIRIT_RATIO")));
            spiritRatio = (int) ((spiritRatio * GameConst_info.GetValue("GUILD_WAR_LN_SPIRIT_RANK_RATIO", rank - 1)) + 0.5);
            return (spiritRatio + GameConst_info.GetIntValue("GUILD_WAR_LN_SPIRIT_BASE_VALUE"));
        }

        /// <summary>
        /// Walks the threshold table in enumeration order and keeps the value of the last key not
        /// above num, stopping at the first larger key, so it relies on keys coming in ascending
        /// order. Example: keys 0, 100 and 500 with num 250 pick the value at 100. A num below the
        /// first key leaves 0. The chosen value is then scaled by the 1-based rank ratio and
        /// floored.
        /// </summary>
        public int GetGuildWarQuintessenceNum(int num, int rank)
        {
            int value = 0;
            Dictionary<object, object> values = GameConst_info.GetDictionary("GUILD_WAR_QUINTESSENCE_VALUE");
            foreach (KeyValuePair<object, object> kv in values)
            {
                int key = Convert.ToInt32(kv.Key);
                int myvalue = Convert.ToInt32(kv.Value);
                if (num < key)
                {
                    break;
                }
                value = myvalue;
            }
            int result = (int) Mathf.Floor((float) (value * GameConst_info.GetValue("GUILD_WAR_JH_QUINTESSENCE_RANK_RATIO", rank - 1)));
            return result;
        }

        /// <summary>
        /// A team that cannot be found costs 0.
        /// </summary>
        public int GetTeamRebuildMoneyCost(int teamIndex)
        {
            GuildWarTeamSimpleInfo myTeamInfo = this.GetMyTeamSimpleInfoByIndex(teamIndex);
            if (myTeamInfo == null)
            {
                return 0;
            }
            int dieTime = myTeamInfo.die_time;
            // Time left until die_time is rounded up to whole blocks of 600 server-time units.
            // Example: 1250 left gives 1250/600 ≈ 2.08, which rounds up to 3. The block count
            // becomes part of the config key, so it must match an entry that exists.
            int deadTime = Mathf.CeilToInt((dieTime - Singleton<TimeUtils>.Instance.serverTime) / 600f);
            string constKey = $"GUILD_WAR_HORN_RELIFE_MONEY_COST({deadTime})";
            return GameConst_info.GetIntValue(constKey);
        }
    }
}
