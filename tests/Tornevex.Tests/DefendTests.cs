using System;
using System.Collections.Generic;
using System.Linq;
using cs;
using TornevexPlayer;
using Xunit;

namespace Tornevex.Tests
{
    // The hold-ground defence (castle) from the activity list: UIDefend starts a fight, UIDefendFight runs
    // HoldGround's waves of monsters against the pet, a cleared wave's box gives crystals, and leaving pays
    // the kills' gold; the raid pays the best score's; then the rules of DefendData they rest on.
    [Collection("Game")]
    public class DefendTests : IDisposable
    {
        const string Layer = "UIRoot/LayerUI/";
        const string Defend = Layer + "UIDefend/";
        const string Fight = Layer + "UIDefendFight/";
        readonly GameSession game;

        // A fight's end costs a fight, sets the cool-down and the raid, adds gold and advances the weapon
        // task and the holiday counts: each test puts them back.
        readonly DefendDataInfo me = GlobalVar.Me.defendData;
        readonly int times, cdtime, raidEndTime, raidCount;
        readonly BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
        readonly List<Tuple<WeaponTaskUnitInfo, int, int>> tasks;
        readonly List<Tuple<HolidayUnitInfo, int, int>> holidays;

        public DefendTests(GameSession game)
        {
            this.game = game;
            times = me.times;
            cdtime = me.cdtime;
            raidEndTime = me.raidEndTime;
            raidCount = Data.GetRaidCount();
            tasks = GlobalVar.Me.weaponTaskData.weapon_task_infos.Select(t => Tuple.Create(t, t.num, t.status)).ToList();
            holidays = new[] { EM_HolidayType.DEFEND_TIMES, EM_HolidayType.JR_EXCHANGE }
                .Select(h => Singleton<HolidayData>.Instance.GetHolidayUnitInfo(h)).Where(h => h != null && h.hdata != null)
                .Select(h => Tuple.Create(h, h.hdata.value, h.hdata.money)).ToList();
        }

        public void Dispose()
        {
            me.times = times;
            me.cdtime = cdtime;
            me.raidEndTime = raidEndTime;
            Data.SetRaidCount(raidCount);
            foreach (var t in tasks) { t.Item1.num = t.Item2; t.Item1.status = t.Item3; }
            foreach (var h in holidays) { h.Item1.hdata.value = h.Item2; h.Item1.hdata.money = h.Item3; }
        }

        static DefendData Data { get { return Singleton<DefendData>.Instance; } }

        int Count(string request) { return game.Received().Count(r => r == request); }

        void Click(string path)
        {
            game.WaitFor(path, null);
            Assert.Equal("", game.Run("click " + path));
        }

        void Gone(string path)
        {
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        static string Text(string dump, string name) { return dump.Split('\n').First(l => l.Trim().StartsWith(name + " \"")).Split('"')[1]; }

        // The gold as the items tip lists it.
        static string GoldItem(BigInteger gold)
        {
            ItemDetailInfo item = ItemUtils.GetItemDetailInfo(1, 90002, gold.ToString());
            return "txtCountLong \"" + item.name + " X " + item.countDesc + "\"";
        }

        void OpenDefend()
        {
            Click("UIRoot/u_top_bg/Button_activity");
            Click(Layer + "UIActivity/list/Viewport/Content/Defence/btn");
            game.WaitFor(Defend + "PanelRule/BtnPanel", null);
        }

        // Starts a fight and waits for its countdown to end (the first wave on the screen).
        void StartFight()
        {
            int start = Count("C2S_DefendStart");
            OpenDefend();
            Click(Defend + "PanelRule/BtnPanel/Button");
            game.WaitFor(null, "Text_grade \"" + Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Level_Name", 1) + "\"");
            Assert.Equal(start + 1, Count("C2S_DefendStart"));
            Gone(Layer + "UIActivity");
        }

        // Leaves through the end tip: the kills' gold is paid, shown and sent; both screens close.
        void Leave(string button)
        {
            int final = Count("C2S_DefendGetFinalReward");
            game.WaitFor(Fight + "DefendTip/panel/" + button, null);
            int kills = int.Parse(Text(game.Run("dump " + Fight + "DefendTip"), "Text_monster"));
            BigInteger reward = Data.GetTotalGold(kills), before = Singleton<MoneyData>.Instance.GetGold();
            Click(Fight + "DefendTip/panel/" + button);
            game.WaitFor("UIRoot/LayerPop/UIItemsTip/items/Viewport/Content/0", null);
            Assert.Contains(GoldItem(reward), game.Run("dump UIRoot/LayerPop/UIItemsTip"));
            Assert.True(Singleton<MoneyData>.Instance.GetGold() >= before + reward);
            Singleton<MoneyData>.Instance.CostGold(reward);
            Gone(Fight);
            Gone(Defend);
            Click("UIRoot/LayerPop/UIItemsTip");
            Gone("UIRoot/LayerPop/UIItemsTip");
            for (int i = 0; i < 20 && Count("C2S_DefendGetFinalReward") == final; i++) game.Run("wait 0.2");
            game.Run("wait 0.5");
            Assert.Equal(times + 1, me.times);
            Assert.Equal(30, Data.GetRaidCount());
        }

        [Fact]
        public void WavesAreClearedForABoxOfCrystalsAndLeavingPaysTheKillsGold()
        {
            int win = Count("C2S_DefendWinLevel"), box = Count("C2S_DefendGetLevelReward");
            StartFight();
            // the pet kills the wave's ten monsters; the cleared wave offers three boxes
            string reward = Fight + "DefendReward/panel/";
            for (int i = 0; i < 120 && game.Run("dump " + reward + "Image_Reward1").StartsWith("error:"); i++) game.Run("wait 0.5");
            Assert.Equal(win + 1, Count("C2S_DefendWinLevel"));
            Assert.Equal("10", Text(game.Run("dump " + Fight + "Panel_boss/Image_monster"), "Text_monster"));
            // each kill adds the mana it drops: one, or two about once in a hundred kills, never twice the drop
            int mana = int.Parse(Text(game.Run("dump " + Fight + "u_bottom_bg/box_money_top2"), "Text_diamonds_num"));
            Assert.InRange(mana - GameConst_info.GetIntValue("CASTLE_BASE_ZH_NUM"), 10, 19);
            int crystals = int.Parse(Text(game.Run("dump " + Fight + "u_bottom_bg/box_money_top1"), "Text_gold_num"));
            Click(reward + "ButtonCase3");
            Assert.Contains("Text_monster \"40\"", game.Run("dump " + reward + "Image_Reward3"));
            Click(reward + "btnPanel/btnGo");
            game.WaitFor(null, "Text_grade \"" + Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Level_Name", 2) + "\"");
            Assert.Equal(box + 1, Count("C2S_DefendGetLevelReward"));
            Assert.Equal(crystals + 40, int.Parse(Text(game.Run("dump " + Fight + "u_bottom_bg/box_money_top1"), "Text_gold_num")));

            // crystals buy the pet's crit
            Click(Fight + "u_bottom_bg/Button1");
            string bottom = game.Run("dump " + Fight + "u_bottom_bg");
            Assert.Equal(crystals + 40 - Data.GetCritLevelUpCost(0), int.Parse(Text(bottom, "Text_gold_num")));
            Assert.Contains("Text \"" + Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Crit") + "+10%\"", bottom);

            // stopped: going on resumes the fight, leaving ends it
            Click(Fight + "u_top/BntStop");
            game.WaitFor(Fight + "DefendTip/panel/btnOk", null);
            Assert.StartsWith("error:", game.Run("dump " + Fight + "DefendTip/panel/btnOk2"));
            Click(Fight + "DefendTip/panel/btnOk");
            Gone(Fight + "DefendTip");
            Click(Fight + "u_top/BntStop");
            Leave("btnCancel");
        }

        [Fact]
        public void MonstersThatGetThroughTakeTheCastleDownAndEndTheFight()
        {
            StartFight();
            // the cheapest skill is cast for its mana
            string bottom = Fight + "u_bottom_bg/";
            int mana = int.Parse(Text(game.Run("dump " + bottom + "box_money_top2"), "Text_diamonds_num"));
            Click(bottom + "Panel_skill/Panel_skill13");
            Assert.Equal(mana - Skill_info.Get(13).cost, int.Parse(Text(game.Run("dump " + bottom + "box_money_top2"), "Text_diamonds_num")));
            Assert.True(Data.GetCastTime(13) > 0);
            HoldGround ground = Commands.Find(Fight + "RawImage").GetComponent<HoldGround>();
            int hp = GameConst_info.GetIntValue("CASTLE_BASE_HP_NUMBER");
            for (int i = 0; i < hp; i++) ground.MonsterEscape();
            Assert.Equal("0", Text(game.Run("dump " + Fight + "Panel_boss/Image_Garrison"), "Text_monster"));
            // the fallen castle's tip has no going on
            game.WaitFor(Fight + "DefendTip/panel/btnOk2", null);
            Assert.StartsWith("error:", game.Run("dump " + Fight + "DefendTip/panel/btnOk"));
            Leave("btnOk2");
        }

        [Fact]
        public void RaidPaysTheBestScoresGoldOnlyWhileTheServerAllowsIt()
        {
            int final = Count("C2S_DefendGetFinalReward");
            Data.SetRaidCount(30);
            Data.SetRaidLeftTime(0);
            OpenDefend();
            Click(Defend + "PanelRule/BtnPanel/Button2");
            game.WaitFor(null, Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_CanntRaid_Tip"));
            Assert.Equal(final, Count("C2S_DefendGetFinalReward"));

            Data.SetRaidLeftTime(Singleton<TimeUtils>.Instance.serverTime + 3600);
            BigInteger reward = Data.GetTotalGold(30), before = Singleton<MoneyData>.Instance.GetGold();
            Click(Defend + "PanelRule/BtnPanel/Button2");
            Click("UIRoot/LayerPop/UITip/panel/btnOk");
            string items = game.WaitFor("UIRoot/LayerPop/UIItemsTip/items/Viewport/Content/0", null);
            Assert.Contains(GoldItem(reward), items);
            Assert.True(Singleton<MoneyData>.Instance.GetGold() >= before + reward);
            Singleton<MoneyData>.Instance.CostGold(reward);
            Assert.Equal(final + 1, Count("C2S_DefendGetFinalReward"));
            Assert.Equal(times + 1, me.times);
            // a fight spent: the cool-down replaces the buttons
            game.WaitFor(Defend + "PanelRule/CdPanel/Text", null);
            Assert.StartsWith("error:", game.Run("dump " + Defend + "PanelRule/BtnPanel"));

            Click("UIRoot/LayerPop/UIItemsTip");
            Gone("UIRoot/LayerPop/UIItemsTip");
            Click(Defend + "btnClose");
            Gone(Defend);
            Click(Layer + "UIActivity/btnClose");
            Gone(Layer + "UIActivity");
        }

        [Fact]
        public void FightsAreLimitedPerDayAndEachStartsTheCoolDown()
        {
            int max = GameConst_info.GetIntValue("CASTLE_TIMES_PER_DAY");
            me.times = max;
            me.cdtime = 0;
            Assert.False(Data.CostFightTimes());
            Assert.Equal(max, me.times);
            Assert.True(Data.GetLeftCDTime() <= 0);

            me.times = max - 1;
            Assert.True(Data.CostFightTimes());
            Assert.Equal(0, Data.GetFightTimes());
            Assert.Equal(GameConst_info.GetIntValue("CASTLE_CD_TIME"), Data.GetLeftCDTime());
            Data.OnNextDay();
            Assert.Equal(max, Data.GetFightTimes());
        }

        [Fact]
        public void UpgradesCostTheNextLevelsRowAndDropsStopAtTheLastRow()
        {
            Assert.Equal(DefendCost_info.Get(1).critCost, Data.GetCritLevelUpCost(0));
            Assert.Equal(DefendCost_info.Get(10).attackCost, Data.GetAttackLevelUpCost(9));
            Assert.Equal(DefendCost_info.Get(3).speedCost, Data.GetDropLevelUpCost(2));
            // a wave past the cost table drops its last row's crystals, or none
            int last = DefendCost_info.Get(Singleton<GameConfigManager>.Instance.GetConfigMap<DefendCost_info>().Count).fall;
            for (int i = 0; i < 30; i++) Assert.Contains(Data.GetRandCrystalDrop(99), new[] { 0, last });
            for (int i = 0; i < 30; i++) Assert.InRange(Data.GetRandManaDrop(0), 1, 2);
        }

        [Fact]
        public void MonstersGrowPerLevelAndGoldPerKill()
        {
            BigInteger hp = (BigInteger)1000000;
            Assert.Equal("700000", Data.GetMonserHpByLevel(hp, 1).ToString());
            Assert.True(Data.GetMonserHpByLevel(hp, 2) > Data.GetMonserHpByLevel(hp, 1));
            Assert.Equal(GameConst_info.GetIntValue("CASTLE_REWARD_GOLD_RATIO"), Data.GetTotalGoldSec(0));
            Assert.Equal(2 * Data.GetTotalGoldSec(0), Data.GetTotalGoldSec(100));
            Assert.True(Data.GetPetDpsByLevel(hp, 1) > Data.GetPetDpsByLevel(hp, 0));
        }
    }
}
