using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cs;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tornevex.Tests
{
    // The arena, the altar, the mine and the rank screens of the example player, opened from the main
    // screen against the server stand-in's replies (a fight comes as the pushed S2C_CardFightReplay and
    // is replayed by PVPFight); then the rules of their data managers and handlers.
    [Collection("Game")]
    public class PvpTests : IDisposable
    {
        const string Activity = "UIRoot/LayerUI/UIActivity/";
        const string Arena = "UIRoot/LayerUI/UIArena/";
        const string Altar = "UIRoot/LayerUI/UIAltar/";
        const string Mine = "UIRoot/LayerUI/UIMine/";
        const string Rank = "UIRoot/LayerUI/UIRank/";
        const string Fight = "UIRoot/LayerUI/UIPVPFight/";

        readonly GameSession game;

        // Arena fights and shopping, altar exp and raids, mine occupations advance the weapon tasks: each
        // test puts them back, as the other areas' tests find them.
        readonly List<Tuple<WeaponTaskUnitInfo, int, int>> tasks;

        public PvpTests(GameSession game)
        {
            this.game = game;
            tasks = GlobalVar.Me.weaponTaskData.weapon_task_infos.Select(t => Tuple.Create(t, t.num, t.status)).ToList();
        }

        public void Dispose()
        {
            foreach (var t in tasks)
            {
                t.Item1.num = t.Item2;
                t.Item1.status = t.Item3;
            }
        }

        string Click(string path) { return game.Run("click " + path); }

        int Count(string request) { return game.Received().Count(r => r == request); }

        // Runs frames until the server has had that request (as many times as given) and its reply is in.
        void Sent(string request, int times)
        {
            for (int i = 0; i < 100 && Count(request) < times; i++) game.Run("wait 0.2");
            Assert.True(Count(request) >= times, request + " never sent: " + string.Join(",", game.Received()));
            game.Run("wait 0.5");
        }

        void Gone(string path)
        {
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.1");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        string Data(string file, string path)
        {
            return (string)JObject.Parse(File.ReadAllText(Path.Combine(game.Server.DataFolder, file))).SelectToken(path);
        }

        void Open(string function)
        {
            Click("UIRoot/u_top_bg/Button_activity");
            game.WaitFor(Activity + "list/Viewport/Content/" + function + "/btn", null);
            Click(Activity + "list/Viewport/Content/" + function + "/btn");
        }

        void CloseActivity()
        {
            Click(Activity + "btnClose");
            Gone("UIRoot/LayerUI/UIActivity");
        }

        // The server pushes the fight; it is skipped to its end and the result panel closes by itself.
        string Replay(string file, string result)
        {
            game.Server.Push("S2C_CardFightReplay", file == null ? null : Path.Combine(game.Server.DataFolder, file));
            string record = game.WaitFor(null, "\"Round 1\"");
            game.Run("wait 1");
            Click(Fight + "btnSkip");
            game.WaitFor(Fight + result, null);
            Gone("UIRoot/LayerUI/UIPVPFight");
            return record;
        }

        [Fact]
        public void ArenaOpponentIsChallengedAndTheFightReplayedFromTheServersSeed()
        {
            ArenaData arena = Singleton<ArenaData>.Instance;
            int times = arena.fightTimes, pk = Count("C2S_ArenaPK"), load = Count("C2S_ArenaLoadInfo");
            Open("Arena");
            game.WaitFor(null, "txtRank \"15\"");
            Assert.Equal(18, arena.GetOldRank());
            Assert.Contains("txtReward1 \"100\"", game.Run("dump " + Arena + "panelInfo/panelReward"));
            Assert.Contains("name \"Brannoc\"", game.Run("dump " + Arena + "playerList/Viewport/Content/playerUnit1"));

            Click(Arena + "playerList/Viewport/Content/playerUnit13");
            string detail = game.WaitFor(Arena + "UIOppDetail/Panel/ButtonFight", null);
            Assert.Contains("txt_name \"" + Data("S2C_ArenaLoadPlayerInfo.json", "player_info.name") + "\"", detail);
            Click(Arena + "UIOppDetail/Panel/ButtonFight");
            Sent("C2S_ArenaPK", pk + 1);
            Sent("C2S_ArenaLoadInfo", load + 2);
            Assert.Equal(times - 1, arena.fightTimes);

            string record = Replay(null, "UIPVPVictory");
            Assert.Contains("txtName \"Cedric\"", record);
            Assert.Contains("txtFightTimes \"" + (times - 1) + "\"", game.Run("dump " + Arena + "panelInfo"));
            Gone(Arena + "UIOppDetail");
            Click(Arena + "btnClose");
            Gone("UIRoot/LayerUI/UIArena");
            CloseActivity();
        }

        [Fact]
        public void ArenaTeamIsSavedAndTheFightLogReplaysBothSides()
        {
            int group = Count("C2S_ArenaChangeGroup"), replay = Count("C2S_ArenaReplayFight");
            Open("Arena");
            game.WaitFor(null, "txtRank \"15\"");
            Click(Arena + "playerList/Viewport/Content/playerUnit12");
            game.WaitFor(Arena + "UIOppDetail/Panel/ButtonReplace", null);
            Click(Arena + "UIOppDetail/Panel/ButtonReplace");
            string card = Arena + "UIOppDetail/UITeamEdit/cardList/Viewport/Content/1001";
            // each card unit shows the stars of its card's level
            game.WaitFor(card + "/Panel" + CardUpLevel_info.Get(Singleton<CardData>.Instance.GetLevel(1001)).max_star, null);
            Click(card);
            Assert.Contains("textZL \"0\"", game.Run("dump " + Arena + "UIOppDetail/UITeamEdit/teamInfo"));
            Click(card);
            Click(Arena + "UIOppDetail/UITeamEdit/btnOK");
            Sent("C2S_ArenaChangeGroup", group + 1);
            Assert.Equal(new[] { 1001 }, Singleton<ArenaData>.Instance.GetTeam());
            Click(Arena + "UIOppDetail/btnClose");
            Gone(Arena + "UIOppDetail");

            Click(Arena + "btnRecord");
            string log = game.WaitFor(Arena + "UIFightRecords/list/Viewport/Content/1", null);
            Assert.Contains("txtResult \"Won against Cedric\"", log);
            Assert.Contains("txtInfo \"Arena: you were attacked and lost\"", log);
            Assert.Contains("textDown \"3\"", log);
            Click(Arena + "UIFightRecords/list/Viewport/Content/0/btnPlay");
            Sent("C2S_ArenaReplayFight", replay + 1);
            Replay(null, "UIPVPVictory");
            // the player defended: placed on the other side, the attacker's win is the player's loss
            Click(Arena + "UIFightRecords/list/Viewport/Content/1/btnPlay");
            Sent("C2S_ArenaReplayFight", replay + 2);
            Assert.Contains("txtName \"Wyn\"", Replay("S2C_CardFightReplay.defence.json", "UIPVPFail"));
            Click(Arena + "UIFightRecords/btnClose");
            Gone(Arena + "UIFightRecords");
            Click(Arena + "btnClose");
            Gone("UIRoot/LayerUI/UIArena");
            CloseActivity();
        }

        [Fact]
        public void ArenaShopSellsForArenaCoinsAndRefreshes()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            int coins = money.GetDefeat(), refresh = Count("C2S_RandomShopArenaShopRefresh"), buy = Count("C2S_RandomShopArenaShopBuy");
            Open("Arena");
            game.WaitFor(null, "txtRank \"15\"");
            Click(Arena + "btnShop");
            string shop = Arena + "UIRandomShop/";
            Sent("C2S_RandomShopArenaShopRefresh", refresh + 1);
            game.WaitFor(shop + "shopList/Viewport/Content/4", null);
            Assert.Contains("txtBuy \"Bought\"", game.Run("dump " + shop + "shopList/Viewport/Content/4"));

            Click(shop + "shopList/Viewport/Content/1/Button");
            Sent("C2S_RandomShopArenaShopBuy", buy + 1);
            Assert.Equal(coins - 30, money.GetDefeat());
            Assert.Equal(1, GlobalVar.Me.randomShopData.arena_list[0].status);
            Assert.Contains("\"Stone X 20\"", game.WaitFor(shop + "UIItemsTip", null));
            Click(shop + "UIItemsTip");
            Assert.Contains("txtCost \"" + (coins - 30) + "\"", game.Run("dump " + shop + "moneyPanel"));

            Click(shop + "btnPanel/btnRefresh");
            Sent("C2S_RandomShopArenaShopRefresh", refresh + 2);
            Assert.Equal(coins - 50, money.GetDefeat());
            Assert.Equal(0, GlobalVar.Me.randomShopData.arena_list[0].status);
            Click(shop + "btnClose");
            Gone(Arena + "UIRandomShop");
            Click(Arena + "btnClose");
            Gone("UIRoot/LayerUI/UIArena");
            CloseActivity();
        }

        [Fact]
        public void AltarGathersLevelsUpChangesTeamAndRaids()
        {
            AltarInfo gold = GlobalVar.Me.altarData.gold;
            int raids = GlobalVar.Me.altarData.robNum, add = Count("C2S_AltarAddExp"), load = Count("C2S_AltarLoadInfo");
            int up = Count("C2S_AltarLevelUp"), group = Count("C2S_AltarChangeGroup"), rob = Count("C2S_AltarRob");
            Open("Altar");
            game.WaitFor(null, "txtExp \"950/900\"");
            Assert.Contains("txtRongliang \"300/300\"", game.Run("dump " + Altar + "panelInfo2"));

            Click(Altar + "panelInfo2/btnGetProduct1");
            Sent("C2S_AltarAddExp", add + 1);
            Sent("C2S_AltarLoadInfo", load + 2);
            Click(Altar + "panelInfo/btnLevelUp");
            Sent("C2S_AltarLevelUp", up + 1);
            Assert.Equal(4, gold.level);
            string info = game.Run("dump " + Altar + "panelInfo");
            Assert.Contains("txtLevel \"Level 4\"", info);
            Assert.Contains("txtExp \"50/1600\"", info);
            Assert.Contains("txtCur \"+100%\"", info);

            Click(Altar + "panelTeam/BntCard");
            game.WaitFor(Altar + "UITeamEdit/cardList/Viewport/Content/1001", null);
            Click(Altar + "UITeamEdit/cardList/Viewport/Content/1001");
            Click(Altar + "UITeamEdit/cardList/Viewport/Content/1001");
            Click(Altar + "UITeamEdit/btnOK");
            Sent("C2S_AltarChangeGroup", group + 1);
            Assert.Equal(new[] { 1001 }, gold.cardList);

            Click(Altar + "panelInfo2/PanelBnt/btnFight");
            string list = game.WaitFor(Altar + "UIPlayerList/List/Viewport/Content/1", null);
            Assert.Contains("txtName \"Morwen\"", list);
            Click(Altar + "UIPlayerList/List/Viewport/Content/0/Button");
            game.WaitFor(Altar + "UIPlayerList/UIOppDetail/Panel/ButtonFight", null);
            long exp = gold.exp;
            Click(Altar + "UIPlayerList/UIOppDetail/Panel/ButtonFight");
            Sent("C2S_AltarRob", rob + 1);
            Assert.Equal(raids - 1, GlobalVar.Me.altarData.robNum);
            Assert.Equal(exp + 60, gold.exp);
            Replay("S2C_CardFightReplay.altar.json", "UIPVPVictory");
            Gone(Altar + "UIPlayerList");
            Assert.Contains("\"Raids left: " + (raids - 1) + "\"", game.Run("dump " + Altar + "panelInfo2"));

            Click(Altar + "panelInfo2/PanelBnt/btnRecord");
            Assert.Contains("txtGet \"Robbed Gold altar exp 60\"", game.WaitFor(Altar + "UIFightRecords/list/Viewport/Content/0", null));
            Click(Altar + "UIFightRecords/btnClose");
            Gone(Altar + "UIFightRecords");
            Click(Altar + "panelMenu/btnClose");
            Gone("UIRoot/LayerUI/UIAltar");
            CloseActivity();
        }

        [Fact]
        public void MineIsOccupiedTimesAreBoughtAndBerylSold()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            int attacks = GlobalVar.Me.mineData.attNum, occupations = GlobalVar.Me.mineData.occNum, diamonds = money.GetMoney();
            int occupy = Count("C2S_MineOccupy"), buy = Count("C2S_MineAddOccupyTimes"), sell = Count("C2S_MineBerylSell");
            Open("Mine");
            string mines = game.WaitFor(null, "txtBeryCount \"120\"");
            Assert.Contains("txtNumber \"Zone 1\"", mines);
            Assert.Contains("playerName \"Cedric\"", mines);

            Click(Mine + "panelMine/mineUnit1");
            Assert.Contains("txtChanliang \"60 per hour\"", game.WaitFor(Mine + "MineDetail/panelDetail/btnFight", null));
            Click(Mine + "MineDetail/panelDetail/btnFight");
            game.WaitFor(Mine + "MineOccup/panelOccup/btnOcc", null);
            Assert.Equal(attacks - 1, GlobalVar.Me.mineData.attNum);
            Click(Mine + "MineOccup/panelOccup/btnOcc");
            Sent("C2S_MineOccupy", occupy + 1);
            Assert.Equal(occupations - 1, GlobalVar.Me.mineData.occNum);
            Gone(Mine + "MineOccup");

            Click(Mine + "panelMe/btnAddOcc");
            Assert.Contains("\"Spend 50 diamonds for one more occupation?\"", game.WaitFor("UIRoot/LayerPop/UITip", null));
            Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
            Sent("C2S_MineAddOccupyTimes", buy + 1);
            Assert.Equal(occupations, GlobalVar.Me.mineData.occNum);
            Assert.Equal(diamonds - 50, money.GetMoney());

            Click(Mine + "panelMe/panelBeryl/btn20");
            Sent("C2S_MineBerylSell", sell + 1);
            Assert.Equal(96, money.GetBeryl());
            Assert.Contains("\"Gold X ", game.WaitFor(Mine + "UIItemsTip", null));
            Click(Mine + "UIItemsTip");
            Click(Mine + "panelMenu/btnClose");
            Gone("UIRoot/LayerUI/UIMine");
            CloseActivity();
            money.SetMoney(diamonds);
        }

        [Fact]
        public void MineHeldByAPlayerIsWonInAFight()
        {
            int attacks = GlobalVar.Me.mineData.attNum, attack = Count("C2S_MineAttack");
            Open("Mine");
            game.WaitFor(null, "playerName \"Cedric\"");
            Click(Mine + "panelMine/mineUnit4");
            game.WaitFor(Mine + "MineDetail/panelDetail/txtProtectDesc", null);
            Assert.Contains("playerName \"Saoirse\"", game.Run("dump " + Mine + "MineDetail/panelDetail/panelPlayer"));
            Click(Mine + "MineDetail/panelDetail/btnClose");
            Gone(Mine + "MineDetail");

            Click(Mine + "panelMine/mineUnit2");
            game.WaitFor(Mine + "MineDetail/panelDetail/panelPlayer/txtZhanli", null);
            Assert.Contains("txtZhanli \"4100\"", game.Run("dump " + Mine + "MineDetail/panelDetail/panelPlayer"));
            Click(Mine + "MineDetail/panelDetail/btnFight");
            game.WaitFor("UIRoot/LayerUI/UIOppDetail/Panel/ButtonFight", null);
            Click("UIRoot/LayerUI/UIOppDetail/Panel/ButtonFight");
            Sent("C2S_MineAttack", attack + 1);
            Replay("S2C_CardFightReplay.mine.json", "UIPVPVictory");
            Assert.Equal(attacks - 1, GlobalVar.Me.mineData.attNum);
            Assert.Contains("txtZoneName \"Zone 1\"", game.WaitFor(Mine + "MineOccup/panelOccup/panelNew", null));
            Click(Mine + "MineOccup/panelOccup/btnCancel");
            Gone(Mine + "MineOccup");

            Click(Mine + "panelMe/btnBattleRecord");
            Assert.Contains("txtGet \"Mine taken, Beryl +35\"", game.WaitFor(Mine + "UIFightRecords/list/Viewport/Content/0", null));
            Click(Mine + "UIFightRecords/btnClose");
            Gone(Mine + "UIFightRecords");
            Click(Mine + "panelMenu/btnClose");
            Gone("UIRoot/LayerUI/UIMine");
            CloseActivity();
        }

        [Fact]
        public void RankShowsLevelArenaAndGuildRanksAndAPlayersDetail()
        {
            Click("UIRoot/u_top/Panel_rank/Button_ranking");
            string level = game.WaitFor(Rank + "rankLvList/Viewport/Content/37", null);
            Assert.Contains("\"My rank: 37\"", level);
            Assert.Contains("txtName \"Aldric\"", game.Run("dump " + Rank + "rankLvList/Viewport/Content/37"));
            Assert.Contains("txt1 \"Level 171\"", level);

            Click(Rank + "rankLvList/Viewport/Content/2");
            string user = game.WaitFor("UIRoot/LayerUI/UIRankUser/infoPanel/txtATK", null);
            Assert.Contains("txt_name \"" + Data("S2C_ArenaLoadPlayerInfo.json", "player_info.name") + "\"", user);
            Click("UIRoot/LayerUI/UIRankUser/btnClose");
            Gone("UIRoot/LayerUI/UIRankUser");

            Click(Rank + "btnPanel/btnSport");
            Assert.Contains("\"My rank: 15\"", game.WaitFor(Rank + "rankSportList/Viewport/Content/20", null));
            Click(Rank + "rankSportList/Viewport/Content/13");
            string opp = game.WaitFor("UIRoot/LayerUI/UIOppDetail/team", null);
            Assert.DoesNotContain("ButtonFight", opp.Substring(opp.IndexOf("UIOppDetail")));
            Click("UIRoot/LayerUI/UIOppDetail/btnClose");
            Gone("UIRoot/LayerUI/UIOppDetail");

            Click(Rank + "btnPanel/btnConsortia");
            string guilds = game.WaitFor(Rank + "rankConsortiaList/Viewport/Content/3", null);
            Assert.Contains("\"Guild rank: 0\"", guilds);
            Assert.Contains("txtName \"Iron Wolves\"", guilds);
            Assert.Equal(new[] { "C2S_RankLoadLevel", "C2S_RankLoadArena", "C2S_RankLoadGuild" },
                game.Received().Where(r => r.StartsWith("C2S_RankLoad")).Take(3));
            Click(Rank + "btnClose");
            Gone("UIRoot/LayerUI/UIRank");
        }
        // The rules under those screens, straight through the game's classes; what a test changes of the
        // session's player is put back.

        [Fact]
        public void MinesArePagedFiveToAZoneAndProduceByTheirLevel()
        {
            MineData mines = Singleton<MineData>.Instance;
            Assert.Equal(6, mines.GetMineIdByZonePos(2, 1));
            Assert.Equal(15, mines.GetMineIdByZonePos(3, 5));
            Assert.Equal(new[] { 1, 1, 2, 2, 3 }, new[] { 1, 5, 6, 10, 11 }.Select(mines.GetMineZoneById));
            Assert.Equal(5, mines.GetMineProduct(14));
            Assert.Null(mines.GetMineInfoById(99));
            Assert.Equal(0, mines.GetMineProduct(0));
        }

        [Fact]
        public void MineTimesStopAtZeroAndABerylSaleNeedsBeryl()
        {
            MineDataInfo me = GlobalVar.Me.mineData;
            MoneyData money = Singleton<MoneyData>.Instance;
            int attacks = me.attNum, occupations = me.occNum, beryl = money.GetBeryl(), sell = Count("C2S_MineBerylSell");
            try
            {
                me.attNum = 1;
                me.occNum = 0;
                Singleton<MineData>.Instance.CostLeftAttackTimes();
                Singleton<MineData>.Instance.CostLeftAttackTimes();
                Assert.Equal(0, me.attNum);
                Assert.False(Singleton<MineData>.Instance.CostLeftOwnTimes());

                money.SetBeryl(10);
                bool sold = false;
                Singleton<MineData>.Instance.ExChangeBeryl(11, m => sold = true);
                Singleton<MineData>.Instance.ExChangeBeryl(0, m => sold = true);
                Assert.False(sold);
                Assert.Equal(10, money.GetBeryl());
                game.Run("wait 0.5");
                Assert.Equal(sell, Count("C2S_MineBerylSell"));
            }
            finally
            {
                me.attNum = attacks;
                me.occNum = occupations;
                money.SetBeryl(beryl);
            }
        }

        [Fact]
        public void ArenaResetIsRefusedWithoutDiamondsAndTheRewardNeedsARankRow()
        {
            ArenaData arena = Singleton<ArenaData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            ArenaDataInfo me = GlobalVar.Me.arenaData;
            int diamonds = money.GetMoney(), resets = me.reset, times = me.pkNum, old = me.oldRank, reward = me.reward;
            int sent = Count("C2S_ArenaResetTimes");
            try
            {
                money.SetMoney(49);
                bool done = false;
                arena.ResetTimes(() => done = true);
                Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
                game.Run("wait 0.5");
                // the refusal's own tip, closed as a player would
                Assert.Contains(string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Money_NoEnough"), 49), game.Run("dump UIRoot/LayerPop/UITip"));
                Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
                Gone("UIRoot/LayerPop/UITip");
                Assert.False(done);
                Assert.Equal(resets, arena.GetBuyTimes());
                Assert.Equal(sent, Count("C2S_ArenaResetTimes"));

                money.SetMoney(50);
                arena.ResetTimes(() => done = true);
                Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
                Sent("C2S_ArenaResetTimes", sent + 1);
                Assert.True(done);
                Assert.Equal(times + 5, arena.fightTimes);
                Assert.Equal(0, money.GetMoney());

                me.reset = 0;
                Assert.False(arena.CostBuyTimes());
                me.oldRank = 18;
                arena.SetRewardState(true);
                Assert.True(arena.IsCanGetReward());
                arena.SetRewardState(false);
                Assert.False(arena.IsCanGetReward());
                arena.SetRewardState(true);
                me.oldRank = 0;
                Assert.False(arena.IsCanGetReward());
            }
            finally
            {
                money.SetMoney(diamonds);
                me.reset = resets;
                me.pkNum = times;
                me.oldRank = old;
                me.reward = reward;
            }
        }

        [Fact]
        public void AltarsOpenByTheHighestLevelAndTheirOutputIsCapped()
        {
            SMData altars = Singleton<SMData>.Instance;
            StatisticsDataInfo stats = GlobalVar.Me.statisticsData;
            int max = stats.maxLevel;
            try
            {
                stats.maxLevel = 20;
                Singleton<StatisticsData>.Instance.Init();
                Assert.True(altars.IsOpen(EM_AltarType.GOLD_TYPE));
                Assert.False(altars.IsOpen(EM_AltarType.SOUL_TYPE));
                Assert.Equal("0%", GameUtils.Number2Percent(altars.GetAddRatio(EM_AltarType.SOUL_TYPE, 5)));
                // ratio 11000/10000 at level 1; past the last level the last one counts
                Assert.Equal("10%", GameUtils.Number2Percent(altars.GetAddRatio(EM_AltarType.GOLD_TYPE, 1)));
                Assert.Equal(altars.GetAddRatio(EM_AltarType.GOLD_TYPE, 10).ToString(), altars.GetAddRatio(EM_AltarType.GOLD_TYPE, 99).ToString());
            }
            finally
            {
                stats.maxLevel = max;
                Singleton<StatisticsData>.Instance.Init();
            }
            AltarInfo gold = GlobalVar.Me.altarData.gold;
            Assert.Equal(gold.maxNum, altars.GetAtarStoneNum(EM_AltarType.GOLD_TYPE));
            Assert.True(altars.IsCardInOtherTeam(EM_AltarType.SOUL_TYPE, gold.cardList[0]));
            Assert.False(altars.IsCardInOtherTeam(EM_AltarType.GOLD_TYPE, gold.cardList[0]));
        }

        [Fact]
        public void AltarRaidCountsOnlyWhenTheServerTookItAndExpOnlyWhenWon()
        {
            AltarDataInfo me = GlobalVar.Me.altarData;
            int raids = me.robNum;
            long exp = me.soul.exp;
            AltarHandler handler = new AltarHandler();
            try
            {
                handler.on_S2C_AltarRob(new S2C_AltarRob { ret = 1, em_altarType = 2, win = 1, num = 40 });
                Assert.Equal(raids, me.robNum);
                Assert.Equal(exp, me.soul.exp);
                handler.on_S2C_AltarRob(new S2C_AltarRob { ret = 0, em_altarType = 2, win = 2, num = 40 });
                Assert.Equal(raids - 1, me.robNum);
                Assert.Equal(exp, me.soul.exp);
                handler.on_S2C_AltarRob(new S2C_AltarRob { ret = 0, em_altarType = 2, win = 1, num = 40 });
                Assert.Equal(raids - 2, me.robNum);
                Assert.Equal(exp + 40, me.soul.exp);
            }
            finally
            {
                me.robNum = raids;
                me.soul.exp = exp;
            }
        }
    }
}
