using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cs;
using TornevexPlayer;
using UnityEngine.UI;
using Xunit;

namespace Tornevex.Tests
{
    // The guild from the main screen's guild button: joining and creating, the guild's own screens, the guild
    // shop and the guild war, against the server stand-in's answers (stubs/GameServer/data). A test that
    // joins a guild leaves it again with the server's kick push, so the next one starts without a guild.
    [Collection("Game")]
    public class GuildTests
    {
        const string Menu = "UIRoot/LayerMenu/", Ui = "UIRoot/LayerUI/", Pop = "UIRoot/LayerPop/";
        const string Guild = Menu + "UIGuild/", Units = Guild + "List_Unit/Viewport/Content/";
        const string War = Ui + "UIGuildWar/", Citys = War + "Panel_Map/ScrollRect_Map/Viewport/Content/Panel_Map/Panel_Citys/";
        readonly GameSession game;

        public GuildTests(GameSession game)
        {
            this.game = game;
            if (Singleton<GuildData>.Instance.GetGuildId() != 0) LeaveGuild();
        }

        [Fact]
        public void SearchAndApplyJoinTheGuild()
        {
            int n = game.Received().Length;
            Click("UIRoot/u_bottom/Button5");
            Click(Menu + "UIGuildStart/Btn_Join");
            string list = game.WaitFor(Ui + "UIGuildJoin/List_Unit/Viewport/Content/1/Text_Name", null);
            Assert.Contains("Text_Name \"Ironclad\"", list);
            Assert.Contains("Text_Name \"Moonward\"", list);
            // Moonward takes players from level 80: refused before asking the server
            Click(Ui + "UIGuildJoin/List_Unit/Viewport/Content/1/Btn_Apply");
            Confirm(Lang("retcode_lang_info_lang_2405"));

            game.Run("type " + Ui + "UIGuildJoin/Input_Search Iron");
            Click(Ui + "UIGuildJoin/Btn_Search");
            string detail = game.WaitFor(Ui + "UIGuildDetail/List_Unit/Viewport/Content/3/Text_Name", null);
            Assert.Contains("Text_Slogon \"Steel and patience\"", detail);
            Assert.Contains("Text_MemberCount \"4/40\"", detail);
            using (game.Serve("S2C_GuildApply", "{\"ret\": 2411}"))
            {
                Click(Ui + "UIGuildDetail/Btn_Join");
                Confirm(Lang("retcode_lang_info_lang_2411"));
            }
            Assert.Equal(0, Singleton<GuildData>.Instance.GetGuildId());

            Click(Ui + "UIGuildDetail/Btn_Join");
            string guild = OpenedGuild(null);
            Assert.Contains("Text_Guild_Name \"Ironclad\"", guild);
            Assert.Contains("Text_Slider \"5200/16000\"", guild);
            Assert.Equal(3001, Singleton<GuildData>.Instance.GetGuildId());
            Assert.Equal("Ironclad", Singleton<GuildData>.Instance.GetGuildName());
            Assert.Equal(new[] { "C2S_GuildJoinPannelRefresh", "C2S_GuildSearch", "C2S_GuildLoadDetail", "C2S_GuildApply", "C2S_GuildApply", "C2S_GuildLoadInfo" },
                Since(n).Where(x => x.StartsWith("C2S_Guild")));
            LeaveGuild();
        }

        [Fact]
        public void CreatingAGuildCostsItsPriceInDiamonds()
        {
            int money = Singleton<MoneyData>.Instance.GetMoney();
            Click("UIRoot/u_bottom/Button5");
            Click(Menu + "UIGuildStart/Btn_Create");
            game.WaitFor(Ui + "UIGuildCreate/List_Flag/Viewport/Content/15", null);
            game.Run("type " + Ui + "UIGuildCreate/Input_GuildName I");
            Click(Ui + "UIGuildCreate/Btn_Create");
            Confirm(Lang("retcode_lang_info_lang_1102"));
            Assert.Equal(money, Singleton<MoneyData>.Instance.GetMoney());

            int n = game.Received().Length;
            game.Run("type " + Ui + "UIGuildCreate/Input_GuildName Ironclad");
            Click(Ui + "UIGuildCreate/List_Flag/Viewport/Content/3");
            Click(Ui + "UIGuildCreate/Btn_Create");
            game.WaitFor(Guild + "Btn_Close", null);
            Assert.Equal(money - GameConst_info.GetIntValue("GUILD_RENAME_PRICE"), Singleton<MoneyData>.Instance.GetMoney());
            Assert.Equal(3001, Singleton<GuildData>.Instance.GetGuildId());
            // the server tells the new member of the guild it has joined
            game.Server.Push("S2C_GuildPushJoin");
            Assert.Contains("Text_Guild_Name \"Ironclad\"", OpenedGuild(null));
            Assert.Equal(3, Singleton<GuildData>.Instance.GetGuildFlag());
            Assert.Equal(new[] { "C2S_GuildBuild", "C2S_GuildLoadInfo" }, Since(n).Where(x => x.StartsWith("C2S_Guild")));
            Singleton<MoneyData>.Instance.SetMoney(money);
            LeaveGuild();
        }

        [Fact]
        public void SignInBuildsTheGuildAndEnchantmentSpendsItsExp()
        {
            EnterGuild(null);
            string sign = Units + "Unit_Sign/", enchant = Units + "Unit_Enchantment/";
            Assert.Contains("Text_Cost \"" + Lang("client_lang_info_name_Free") + "\"", game.Run("dump " + sign));
            Click(sign + "Btn_Sign");
            game.WaitFor(null, "Text_Sign_Count \"1\"");
            Assert.Contains("Text_Cost \"20\"", game.Run("dump " + sign));
            Assert.Contains("Text_Slider \"5250/16000\"", game.Run("dump " + Guild + "Panel_MyGuildInfo"));

            Assert.Contains("Text_Slider \"130/100\"", game.Run("dump " + enchant));
            Click(enchant + "Btn_Enchantment");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_Enchantment_Tip"), 1, Singleton<GuildData>.Instance.GetEnchantmentAttackDPSStr()));
            Assert.Contains("Text_Slider \"30/400\"", game.Run("dump " + enchant));
            Assert.Equal(1, Singleton<GuildData>.Instance.GetEnchantmentLevel());
            Assert.Equal(30, Singleton<GuildData>.Instance.GetEnchantmentExp());
            Assert.Contains("C2S_GuildSign", game.Received());
            Assert.Contains("C2S_GuildEnchantment", game.Received());
            LeaveGuild();
        }

        [Fact]
        public void LeaderAppointsKicksAndHandsOverThenImpeachesTheNewLeader()
        {
            EnterGuild(null);
            Click(Guild + "Btn_GuildDetail");
            string members = game.WaitFor(Ui + "UIGuildDetail/List_Unit/Viewport/Content/3/Text_Name", null);
            Assert.Contains("Text_Name \"[Leader] Aldric\"", members);
            Assert.Contains("Text_Name \"[Vice Leader] Dalia\"", members);
            Assert.Contains("Btn_JoinApply", members);

            int n = game.Received().Length;
            string user = Member(3, "Corwin");
            Assert.DoesNotContain("Btn_Impeach", user);
            Assert.Contains("Btn_Kick", user);
            Click(Ui + "UIGuildUser/Btn_Appiont");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_Appoint_1_Tip_1"), "Corwin"));
            Gone(Ui + "UIGuildUser");
            Member(2, "Brenna");
            Click(Ui + "UIGuildUser/Btn_Kick");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_Kick_Tip_1"), "Brenna"));
            Gone(Ui + "UIGuildUser");
            Assert.Contains("Btn_CancelAppiont", Member(1, "Dalia"));
            Click(Ui + "UIGuildUser/Btn_TransAdmin");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_TransAdmin_Tip_1"), "Dalia"));
            Gone(Ui + "UIGuildUser");
            Assert.Equal(3, Singleton<GuildData>.Instance.guildMemberInfo.position);
            Assert.DoesNotContain("Btn_JoinApply", game.Run("dump " + Ui + "UIGuildDetail"));

            // the server's list after the hand-over: Dalia leads, and has been away for longer than GUILD_DELATE_TIME
            string detail = File.ReadAllText(Path.Combine(game.Server.DataFolder, "S2C_GuildLoadDetail.json"));
            using (game.Serve("S2C_GuildLoadDetail", detail.Replace("\"position\": 1", "\"position\": 9").Replace("\"position\": 2", "\"position\": 1").Replace("\"position\": 9", "\"position\": 3")))
            {
                Click(Ui + "UIGuildDetail/Btn_Close");
                Gone(Ui + "UIGuildDetail");
                Click(Guild + "Btn_GuildDetail");
                game.WaitFor(null, "Text_Name \"[Leader] Dalia\"");
                Assert.DoesNotContain("Btn_TransAdmin", Member(0, "Dalia"));
                Click(Ui + "UIGuildUser/Btn_Impeach");
                Confirm(string.Format(Lang("client_lang_info_name_Guild_Impeach_Tip_1"), "Dalia"));
                Gone(Ui + "UIGuildUser");
            }
            Assert.Equal(new[] { "C2S_GuildAppoint", "C2S_GuildKick", "C2S_GuildTransAdmin", "C2S_GuildImpeach" },
                Since(n).Where(x => x.StartsWith("C2S_Guild") && x != "C2S_GuildLoadDetail"));
            LeaveGuild();
        }

        [Fact]
        public void ApplicationsAreAcceptedAndTheirSettingsSaved()
        {
            EnterGuild(null);
            Click(Guild + "Btn_GuildDetail");
            Click(Ui + "UIGuildDetail/Btn_JoinApply");
            string apply = Ui + "UIGuildApply/";
            string list = game.WaitFor(apply + "List_Unit/Viewport/Content/1/Text_Name", null);
            Assert.Contains("Text_Name \"Edda\"", list);
            Assert.Contains("Input_AutoLevel [input \"20\"]", list);
            Assert.Contains("CheckBox_Auto [on]", list);

            int n = game.Received().Length;
            game.Run("type " + apply + "Input_AutoLevel 30");
            Click(apply + "CheckBox_Auto");
            Assert.Equal(30, Singleton<GuildData>.Instance.guildInfo.auto_level);
            Assert.Equal(0, Singleton<GuildData>.Instance.guildInfo.is_auto);
            Click(apply + "List_Unit/Viewport/Content/0/Btn_Agree");
            game.WaitFor(null, Lang("client_lang_info_name_Operate_Success"));
            Assert.DoesNotContain("\"Edda\"", game.Run("dump " + apply));
            Assert.Contains("\"Fenwick\"", game.Run("dump " + apply));
            Click(apply + "Btn_Close");
            Gone(apply);
            Assert.Equal(new[] { "C2S_GuildSetApplyLevel", "C2S_GuildSetApplyAuto", "C2S_GuildDisposeApply", "C2S_GuildLoadDetail" },
                Since(n).Where(x => x.StartsWith("C2S_Guild")));
            LeaveGuild();
        }

        [Fact]
        public void TheGuildCallUsesOneOfTheDaysCalls()
        {
            EnterGuild(null);
            Click(Guild + "Btn_GuildDetail");
            Click(Ui + "UIGuildDetail/Btn_Recruit");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_Recruit_Tip"), GameConst_info.GetIntValue("GUILD_CALL_NUM") - 1));
            game.WaitFor(null, Lang("client_lang_info_name_Operate_Success"));
            Assert.Equal("C2S_GuildCall", game.Received().Last(x => x.StartsWith("C2S_Guild")));
            Click(Ui + "UIGuildDetail/Btn_Recruit");
            Confirm(string.Format(Lang("client_lang_info_name_Guild_Recruit_Tip"), GameConst_info.GetIntValue("GUILD_CALL_NUM") - 2));
            LeaveGuild();
        }

        [Fact]
        public void GuildCardsAreGivenAskedForAndLogged()
        {
            EnterGuild(null);
            Click(Units + "Unit_DemandCard/Btn_ViewDemandCard");
            string panel = Ui + "UIGuildDemandCard/", units = panel + "Panel_List/List_Unit/Viewport/Content/";
            string cards = game.WaitFor(units + "1/Text_Name", null);
            Assert.Contains("Text_Desc_Cliam \"" + string.Format(Lang("client_lang_info_name_Guild_Demand_Card_Get_Num_Desc"), 5) + "\"", cards);
            Assert.Contains("Text_ReciveCount \"" + string.Format(Lang("client_lang_info_name_Guild_Demand_Card_Send_Num_Desc"), "0/10") + "\"", cards);
            // Corwin has had cards from this player already
            Assert.False(Commands.Find(units + "1/Btn_Send").GetComponent<Button>().interactable);

            int n = game.Received().Length, chips = Singleton<CardData>.Instance.GetCardChip(1003);
            Click(units + "0/Btn_Send");
            game.WaitFor(null, "Text_ReciveCount \"" + string.Format(Lang("client_lang_info_name_Guild_Demand_Card_Send_Num_Desc"), "5/10") + "\"");
            Assert.Equal(chips - GameConst_info.GetIntValue("GUILD_CARD_SEND_COUNT"), Singleton<CardData>.Instance.GetCardChip(1003));

            Click(panel + "Btn_ViewLog");
            string log = game.WaitFor(Ui + "UIGuildDemandCardLog/Panel_List/List_Unit/Viewport/Content/1/Text_Log", null);
            Assert.Contains(string.Format(Lang("client_lang_info_name_Guild_Demand_Card_Log"), "Dalia", "Aldric", Lang("card_info_name_1002"), 5), log);
            Click(Ui + "UIGuildDemandCardLog/Btn_Close");
            Gone(Ui + "UIGuildDemandCardLog");

            Click(panel + "Panel_MyInfo/Btn_Demand");
            Click(Ui + "UICardSelect/List/Viewport/Content/1002/Button");
            Gone(Ui + "UICardSelect");
            Click(panel + "Btn_Close");
            Gone(panel);
            game.WaitFor(null, "Text_Demand_Count \"0\"");
            Assert.Equal(new[] { "C2S_GuildGiveCard", "C2S_GuildLoadCardlog", "C2S_GuildDemandCard", "C2S_GuildLoadDemandCardPanel" },
                Since(n).Where(x => x.StartsWith("C2S_Guild")));
            Singleton<CardData>.Instance.SetCardSuiPian(1003, chips);
            LeaveGuild();
        }

        [Fact]
        public void GuildShopSellsForHonourAndRefreshes()
        {
            EnterGuild(null);
            int honour = Singleton<MoneyData>.Instance.GetHonour();
            Click(Guild + "Btn_GuildShop");
            string shop = Ui + "UIRandomShop/", units = shop + "shopList/Viewport/Content/";
            string goods = game.WaitFor(units + "4/Image_name_bg/txtName", null);
            Assert.Contains("txtCost \"" + honour + "\"", goods);
            Assert.Contains("txtBuy \"" + Lang("client_lang_info_name_Shop_Random_Had_Buy") + "\"", game.Run("dump " + units + "3"));

            long stone = Singleton<MoneyData>.Instance.GetStone();
            Click(units + "2/Button");
            game.WaitFor(null, "txtCost \"" + (honour - 30) + "\"");
            Assert.Contains("txtBuy \"" + Lang("client_lang_info_name_Shop_Random_Had_Buy") + "\"", game.Run("dump " + units + "2"));
            // and what a boss of the idle fight dropped meanwhile
            Assert.True(Singleton<MoneyData>.Instance.GetStone() >= stone + 20);
            Assert.Equal(1, GlobalVar.Me.randomShopData.guild_list[1].status);

            Click(shop + "btnPanel/btnRefresh");
            game.WaitFor(null, "txtCost \"" + (honour - 50) + "\"");
            Assert.Equal(new[] { "C2S_RandomShopGuildShopRefresh", "C2S_RandomShopGuildShopBuy", "C2S_RandomShopGuildShopRefresh" },
                game.Received().Where(x => x.StartsWith("C2S_RandomShopGuild")).TakeLast(3));
            Click(shop + "btnClose");
            Gone(shop);
            LeaveGuild();
        }

        [Fact]
        public void TheLeaderAppliesForTheGuildWar()
        {
            EnterGuild(null);
            string war = Units + "Unit_GuildWar/Panel_Info/";
            Assert.Equal(EM_GuildWarStage.STAGE_APPLY, Singleton<GuildWarData>.Instance.GetCurStage());
            Assert.True(Commands.Find(war + "Btn_Apply").GetComponent<Button>().interactable);
            Click(war + "Btn_Apply");
            game.WaitFor(war + "Panel_Status", null);
            Assert.DoesNotContain("Btn_Apply", game.Run("dump " + war));
            Assert.Equal(1, Singleton<GuildWarData>.Instance.GetApplyStateInfo().state);
            game.WaitFor(null, Lang("client_lang_info_name_Apply_Success"));
            Assert.Equal("C2S_GuildWarApply", game.Received().Last(x => x.StartsWith("C2S_Guild")));
            LeaveGuild();
        }

        [Fact]
        public void AWarTeamIsSentFromTheMapAfterLookingAtTheCity()
        {
            EnterGuild("S2C_GuildWarPushWarState.fight.json");
            int n = game.Received().Length;
            string map = OpenWar();
            Assert.Contains("Text_CityName \"Moonward\"", map);
            Assert.Contains("Tex_Horn \"3/" + GameConst_info.GetIntValue("GUILD_WAR_TOKEN_MAX_NUM") + "\"", map);
            Assert.Equal(3002, Singleton<GuildWarData>.Instance.GetGuildWarCityGuildIdByCityId("D1"));

            Click(War + "Panel_Info/Panel_Team/Panel_TeamUnit/Unit_Team1");
            Assert.Contains(string.Format(Lang("client_lang_info_name_GuildWar_Team_Select_Tip"), 1), game.Run("dump " + War + "Panel_Tip"));
            Click(Citys + "D1");
            string detail = Pop + "UIGuildWarCityDetail/";
            string city = game.WaitFor(detail + "Panel_TeamInfo/Text_DefendTeamNum", null);
            Assert.Contains("Text_CityName \"" + Lang("client_lang_info_name_GuildWar_City_Name_Jh_Quintessence") + "\"", city);
            Assert.Contains("Text_GuildName \"Moonward\"", city);
            Click(detail + "Btn_ViewFight");
            string fight = game.WaitFor(detail + "UIGuildWarCityFightDetail/List_Defend/Viewport/Content/0/Text_PlayerName", null);
            Assert.Contains("Text_PlayerName \"Garrick\"", fight);
            Assert.Contains("Text_PlayerName \"Dalia\"", fight);
            Click(detail + "UIGuildWarCityFightDetail/Btn_Close");
            Gone(detail + "UIGuildWarCityFightDetail");
            Click(detail + "Btn_Go");
            Gone(detail);
            game.WaitFor(null, Lang("client_lang_info_name_Operate_Success"));

            Click(War + "Panel_Top/Btn_Close");
            Gone(War);
            Assert.Equal(new[] { "C2S_GuildWarViewOpen", "C2S_GuildWarGetCityDetail", "C2S_GuildWarCityFightDetail", "C2S_GuildWarGo", "C2S_GuildWarViewClose" },
                Since(n).Where(x => x.StartsWith("C2S_GuildWar")).Distinct());
            LeaveGuild();
        }

        [Fact]
        public void WarPushesMoveTheTeamAndTheCitiesOnTheMap()
        {
            EnterGuild("S2C_GuildWarPushWarState.fight.json");
            OpenWar();
            Assert.Contains("Img_Reddot", game.Run("dump " + Citys + "C1"));
            game.Server.Push("S2C_GuildWarPushTeamInfo");
            game.Server.Push("S2C_GuildWarPushCityChange");
            game.Server.Push("S2C_GuildWarPushProduction");
            game.Server.Push("S2C_GuildWarPushTeamMorale");
            game.Server.Push("S2C_GuildWarPushWarValue");
            string info = game.WaitFor(null, "Tex_MyWarValue \"1520\"");
            Assert.Contains("Text_JhOccupy \"1\"", info);
            Assert.Contains("Text_LnValue \"260\"", info);
            Assert.Contains("Tex_Morale \"" + Singleton<GuildWarData>.Instance.GetMoraleText(75) + "\"", info);
            Assert.Contains("Img_Reddot", game.Run("dump " + Citys + "D1"));
            Assert.DoesNotContain("Img_Reddot", game.Run("dump " + Citys + "C1"));

            GuildWarData data = Singleton<GuildWarData>.Instance;
            Assert.Equal(3001, data.GetGuildWarCityGuildIdByCityId("D1"));
            Assert.Equal("D1", data.GetMyTeamSimpleInfoByIndex(1).to_city);
            Assert.Equal(3, data.GetMyTeamSimpleInfoByIndex(1).status);
            Assert.Equal(75, data.GetMyTeamSimpleInfoByIndex(1).morale);
            Assert.Equal(390, data.GetDailyWarValue());
            Click(War + "Panel_Top/Btn_Close");
            Gone(War);
            LeaveGuild();
        }

        [Fact]
        public void WarRanksTeamsAndRewardsAreShownAndClaimed()
        {
            EnterGuild("S2C_GuildWarPushWarState.fight.json");
            OpenWar();
            Click(War + "Panel_Info/Panel_InfoBottom/Btn_Rank");
            string rank = game.WaitFor(Pop + "UIGuildWarValueRank/List_Unit/Viewport/Content/2/Text_Name", null);
            Assert.Contains("Text_MyRank \"2\"", rank);
            Assert.Contains("Text_Name \"Dalia\"", rank);
            Click(Pop + "UIGuildWarValueRank/Btn_Close");
            Gone(Pop + "UIGuildWarValueRank");

            Click(War + "Panel_Info/Panel_InfoBottom/Btn_TeamDetail");
            string teams = game.WaitFor(Pop + "UIGuildWarMyTeamDetail/List_Unit/Viewport/Content/1/Text_Position", null);
            Assert.Contains("Text_Position \"C1\"", teams);
            Assert.Contains("Tex_Power \"3200\"", teams);
            // a team pushed with other cards redraws its row's card icons
            string icon = Pop + "UIGuildWarMyTeamDetail/List_Unit/Viewport/Content/0/Container_CardIcon1";
            Assert.Contains("Panel3", game.Run("dump " + icon));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, File.ReadAllText(Path.Combine(game.Server.DataFolder, "S2C_GuildWarPushTeamInfo.json"))
                .Replace("{\"id\": 1001, \"level\": 3}", "{\"id\": 1002, \"level\": 2}").Replace("\"D1\"", "\"C1\""));
            game.Server.Push("S2C_GuildWarPushTeamInfo", file);
            File.Delete(file);
            for (int i = 0; i < 50 && !game.Run("dump " + icon).Contains("Panel2"); i++) game.Run("wait 0.2");
            Assert.DoesNotContain("Panel3", game.Run("dump " + icon));
            Click(Pop + "UIGuildWarMyTeamDetail/Btn_Close");
            Gone(Pop + "UIGuildWarMyTeamDetail");

            int money = Singleton<MoneyData>.Instance.GetMoney();
            Click(War + "Panel_Top/Btn_DailyReward");
            Assert.Contains("Text_DayWarValue \"320\"", game.WaitFor(Pop + "UIGuildWarDailyReward/Panel_Info/Text_DayWarValue", null));
            Click(Pop + "UIGuildWarDailyReward/Panel_Info/Btn_ClaimAll");
            Click(Pop + "UIItemsTip");
            game.WaitFor(Pop + "UIGuildWarDailyReward/Panel_Info/Container_Item2/Panel_Rewarded", null);
            Assert.True(Singleton<GuildWarData>.Instance.GetReward(1) && Singleton<GuildWarData>.Instance.GetReward(2));
            Assert.Equal(money + 150, Singleton<MoneyData>.Instance.GetMoney());
            Click(Pop + "UIGuildWarDailyReward/Btn_Close");
            Gone(Pop + "UIGuildWarDailyReward");
            Click(War + "Panel_Top/Btn_Close");
            Gone(War);

            // the war is over: the guild's final reward by rank
            game.Server.Push("S2C_GuildWarPushWarState", Path.Combine(game.Server.DataFolder, "S2C_GuildWarPushWarState.reward.json"));
            Click(Units + "Unit_GuildWar/Panel_Info/Btn_Reward");
            string reward = game.WaitFor(Guild + "UIGuildWarFinalReward/Panel_TopInfo/Panel_Top1/Text_TopName", null);
            int spirit = Singleton<GuildWarData>.Instance.GetGuildWarSpiritNum(240, 2);
            Assert.Contains("Text_MyReward \"" + spirit + "\"", reward);
            Assert.Contains("Text_TopName \"Dalia\"", reward);
            int had = Singleton<MoneyData>.Instance.GetSprite();
            Click(Guild + "UIGuildWarFinalReward/Panel_RewardInfo/Panel_InfoResource/Panel_RewardYL/Btn_Reward");
            Assert.Equal(had + spirit, Singleton<MoneyData>.Instance.GetSprite());
            Click(Pop + "UIItemsTip");
            Click(Guild + "UIGuildWarFinalReward/Btn_Close");
            Assert.Equal(new[] { "C2S_GuildWarLoadRank", "C2S_GuildWarGetDayReward", "C2S_GuildWarViewClose", "C2S_GuildWarRewardPannel", "C2S_GuildWarGetReward" },
                game.Received().Where(x => x.StartsWith("C2S_GuildWar")).TakeLast(5));
            Singleton<MoneyData>.Instance.SetMoney(money);
            LeaveGuild();
        }

        // The rules the screens rest on.

        [Fact]
        public void TheWarStageFollowsTheApplyAndFightWindows()
        {
            GuildWarData data = new GuildWarData();
            int now = Singleton<TimeUtils>.Instance.serverTime;
            data.SetApplyStateInfo(new GuildWarStateInfo { start_time = now - 100, end_time = now + 50 });
            data.SetFightStateInfo(new GuildWarStateInfo { start_time = now + 200, end_time = now + 900 });
            data.CheckCurGuildWarStage();
            Assert.Equal(EM_GuildWarStage.STAGE_APPLY, data.GetCurStage());
            Assert.InRange(data.GetCurStageLeftTime(), 49, 50);

            data.SetApplyStateInfo(new GuildWarStateInfo { start_time = now - 100, end_time = now - 10 });
            data.CheckCurGuildWarStage();
            Assert.Equal(EM_GuildWarStage.STAGE_PREPARE, data.GetCurStage());
            Assert.InRange(data.GetCurStageLeftTime(), 199, 200);

            data.SetFightStateInfo(new GuildWarStateInfo { start_time = now - 5, end_time = now + 300 });
            data.CheckCurGuildWarStage();
            Assert.Equal(EM_GuildWarStage.STAGE_FIGHT, data.GetCurStage());
            Assert.InRange(data.GetCurStageLeftTime(), 299, 300);

            data.SetFightStateInfo(new GuildWarStateInfo { start_time = now - 900, end_time = now - 1 });
            data.CheckCurGuildWarStage();
            Assert.Equal(EM_GuildWarStage.STAGE_CACULATE, data.GetCurStage());
        }

        [Fact]
        public void ATeamMarchesOnlyThroughItsOwnGuildsCities()
        {
            long mine = GlobalVar.Me.guildData.id;
            try
            {
                GlobalVar.Me.guildData.id = 3001;
                GuildWarData data = new GuildWarData();
                Assert.Equal(5, data.GetGuildWarMapInfos().Count);
                data.SetMainCitySimpleInfos(new List<GuildWarMainCitySimpleInfo> { new GuildWarMainCitySimpleInfo { city = "A1", guild_id = 3001 }, new GuildWarMainCitySimpleInfo { city = "E1", guild_id = 3002 } });
                data.SetNormalCitySimpleInfos(new List<GuildWarCitySimpleInfo> { new GuildWarCitySimpleInfo { city = "B1", guild_id = 3001 }, new GuildWarCitySimpleInfo { city = "C1", guild_id = 3002 }, new GuildWarCitySimpleInfo { city = "D1", guild_id = 3002 } });
                Assert.Equal("A1_B1_D1", data.GetGoPathString("A1", "D1"));
                Assert.Equal("A1_C1", data.GetGoPathString("A1", "C1"));
                // E1 lies behind the enemy's D1
                Assert.Equal(string.Empty, data.GetGoPathString("A1", "E1"));
                // from an enemy city a team steps only into its own guild's cities
                Assert.Equal("C1_A1", data.GetGoPathString("C1", "A1"));
                Assert.Equal("C1_A1_B1_D1", data.GetGoPathString("C1", "D1"));
                Assert.Equal(string.Empty, data.GetGoPathString("D1", "E1"));
            }
            finally { GlobalVar.Me.guildData.id = mine; }
        }

        [Fact]
        public void WarRewardsMoraleAndRevivalFollowTheirTables()
        {
            GuildWarData data = new GuildWarData();
            Assert.Equal(46, data.GetGuildWarSpiritNum(240, 1));
            Assert.Equal(39, data.GetGuildWarSpiritNum(240, 2));
            Assert.Equal(34, data.GetGuildWarSpiritNum(240, 3));
            Assert.Equal(10, data.GetGuildWarQuintessenceNum(99, 3));
            Assert.Equal(30, data.GetGuildWarQuintessenceNum(100, 1));
            Assert.Equal(0.0, data.guild_war_fight_warmorale_rate(0));
            Assert.Equal(0.7, data.guild_war_fight_warmorale_rate(50), 6);
            Assert.Equal(1.0, data.guild_war_fight_warmorale_rate(80));
            Assert.Equal(1.2, data.guild_war_fight_warmorale_rate(120), 6);

            int now = Singleton<TimeUtils>.Instance.serverTime;
            data.SetMyTeamSimpleInfos(new List<GuildWarTeamSimpleInfo> { new GuildWarTeamSimpleInfo { index = 1, status = 2, die_time = now + 1500 } });
            Assert.Equal(30, data.GetTeamRebuildMoneyCost(1));
            Assert.Equal(0, data.GetTeamRebuildMoneyCost(2));
        }

        [Fact]
        public void DailyWarRewardsWaitForTheirGoals()
        {
            List<int> had = GlobalVar.Me.guildWarData.getReward.ToList();
            try
            {
                GuildWarData data = new GuildWarData();
                data.SetReward(new List<int>());
                data.SetDailyWarValue(99);
                Assert.False(data.HasDailyRewardRedDot());
                data.SetDailyWarValue(300);
                Assert.True(data.HasDailyRewardRedDot());
                data.SetReward(new List<int> { 1, 2 });
                Assert.False(data.HasDailyRewardRedDot());
            }
            finally { Singleton<GuildWarData>.Instance.SetReward(had); }
        }

        [Fact]
        public void EnchantmentLevelsUpAtExactlyItsExp()
        {
            GuildData guild = Singleton<GuildData>.Instance;
            Assert.Equal(100, guild.GetNextEnchantmentExp(0));
            Assert.Equal(400, guild.GetNextEnchantmentExp(1));
            int level = guild.GetEnchantmentLevel(), exp = guild.GetEnchantmentExp();
            try
            {
                guild.SetEnchantmentLevel(0);
                guild.SetEnchantmentExp(500);
                new UIGuild().on_S2C_GuildEnchantment(new S2C_GuildEnchantment());
                Assert.Equal(2, guild.GetEnchantmentLevel());
                Assert.Equal(0, guild.GetEnchantmentExp());
                Confirm(string.Format(Lang("client_lang_info_name_Guild_Enchantment_Tip"), 2, guild.GetEnchantmentAttackDPSStr()));
            }
            finally
            {
                guild.SetEnchantmentLevel(level);
                guild.SetEnchantmentExp(exp);
            }
        }

        [Fact]
        public void TheGuildHandlerFollowsJoinsAndKicks()
        {
            GuildHandler handler = new GuildHandler();
            GuildInfo info = new GuildInfo { id = 3002, name = "Moonward", flag = 7 };
            handler.on_S2C_GuildApply(new S2C_GuildApply { ret = 0 });
            Assert.Equal(0, Singleton<GuildData>.Instance.GetGuildId());
            handler.on_S2C_GuildPushJoin(new S2C_GuildPushJoin { guildInfo = info });
            Assert.Equal(3002, Singleton<GuildData>.Instance.GetGuildId());
            Assert.Equal(7, Singleton<GuildData>.Instance.GetGuildFlag());
            handler.on_S2C_GuildKickMsg(new S2C_GuildKickMsg());
            Assert.Equal(0, Singleton<GuildData>.Instance.GetGuildId());
            Assert.Equal(string.Empty, Singleton<GuildData>.Instance.GetGuildName());
            Assert.Null(Singleton<GuildData>.Instance.guildInfo);
        }

        // Helpers: taps, the tip's OK, the guild entered and left, an answer served for a while.

        void Click(string path)
        {
            game.WaitFor(path, null);
            Assert.Equal("", game.Run("click " + path));
        }

        // Waits until nothing is on the screen at that path (a closing screen tweens out first).
        void Gone(string path)
        {
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        void Confirm(string text)
        {
            string tip = game.WaitFor(null, "txtMsg \"" + text + "\"");
            Click(Pop + (tip.Contains("btnCancel") ? "UITip/panel/btnOk" : "UITip/panel/btnOkMid"));
            Gone(Pop + "UITip");
        }

        string Member(int unit, string name)
        {
            Click(Ui + "UIGuildDetail/List_Unit/Viewport/Content/" + unit + "/Btn_ViewDetail");
            string user = game.WaitFor(Ui + "UIGuildUser/Text_PlayerName", null);
            user = game.Run("dump " + Ui + "UIGuildUser");
            Assert.Contains("Text_PlayerName \"" + name + "\"", user);
            return user;
        }

        // The guild screen once the server's war state has come: the guild answers are in.
        string OpenedGuild(string warState)
        {
            game.WaitFor(Guild + "Btn_Close", null);
            game.Server.Push("S2C_GuildWarPushWarState", warState == null ? null : Path.Combine(game.Server.DataFolder, warState));
            game.WaitFor(Guild + "Panel_MyGuildInfo/Slider_Guild_Exp/Text_Slider", null);
            return game.Run("dump " + Guild);
        }

        void EnterGuild(string warState)
        {
            Click("UIRoot/u_bottom/Button5");
            Click(Menu + "UIGuildStart/Btn_Join");
            Click(Ui + "UIGuildJoin/List_Unit/Viewport/Content/0/Btn_Apply");
            OpenedGuild(warState);
        }

        string OpenWar()
        {
            Click(Units + "Unit_GuildWar/Panel_Info/Btn_Join");
            return game.WaitFor(Citys + "E1/Text_CityName", null);
        }

        // The server's kick push: the guild's screens close and the player has no guild.
        void LeaveGuild()
        {
            game.Server.Push("S2C_GuildKickMsg");
            Gone(Guild);
            Gone(Ui + "UIGuildDetail");
            for (int i = 0; i < 50 && Singleton<GuildData>.Instance.GetGuildId() != 0; i++) game.Run("wait 0.1");
            Assert.Equal(0, Singleton<GuildData>.Instance.GetGuildId());
        }

        string[] Since(int n) { return game.Received().Skip(n).ToArray(); }

        static string Lang(string key) { return Singleton<LangData>.Instance.Get(key); }
    }
}
