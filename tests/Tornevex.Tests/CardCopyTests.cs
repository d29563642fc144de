using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cs;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tornevex.Tests
{
    // The card copy from the activity list: its fight (the copy's team shown, C2S_CardFBFight answered,
    // the pushed S2C_CardFightReplay replayed), its fragments, raids and the free life; then the rules of
    // CardCopyData and CardFBHandler. Each test puts back the copies, life, fragments and weapon tasks.
    [Collection("Game")]
    public class CardCopyTests : IDisposable
    {
        const string Activity = "UIRoot/LayerUI/UIActivity/";
        const string Copy = "UIRoot/LayerUI/UICardCopy/";
        const int Knight = 1001;

        readonly GameSession game;
        readonly CardCopyData copy = Singleton<CardCopyData>.Instance;
        readonly CardFBDataInfo fb = GlobalVar.Me.cardFBData;
        readonly List<Tuple<WeaponTaskUnitInfo, int, int>> tasks;
        readonly List<int[]> units;
        readonly int[] lifeStatus;
        readonly int life, rtime, cdtime, buyCount, chips;
        readonly object card;

        public CardCopyTests(GameSession game)
        {
            this.game = game;
            tasks = GlobalVar.Me.weaponTaskData.weapon_task_infos.Select(t => Tuple.Create(t, t.num, t.status)).ToList();
            foreach (object id in Singleton<CardData>.Instance.GetCardIds()) copy.GetFBUnitInfo((int)id);
            units = fb.list.Select(u => new[] { u.level, u.count, u.buy_time }).ToList();
            life = Singleton<MoneyData>.Instance.GetLife();
            rtime = fb.rtime;
            cdtime = fb.cdtime;
            buyCount = fb.buyCount;
            lifeStatus = fb.lifeStatus.ToArray();
            chips = Singleton<CardData>.Instance.GetCardSuiPian(Knight);
            card = copy.curCardId;
        }

        public void Dispose()
        {
            foreach (var t in tasks)
            {
                t.Item1.num = t.Item2;
                t.Item1.status = t.Item3;
            }
            for (int i = 0; i < units.Count; i++)
            {
                fb.list[i].level = units[i][0];
                fb.list[i].count = units[i][1];
                fb.list[i].buy_time = units[i][2];
            }
            fb.rtime = rtime;
            fb.cdtime = cdtime;
            fb.buyCount = buyCount;
            for (int i = 0; i < lifeStatus.Length; i++) fb.lifeStatus[i] = lifeStatus[i];
            Singleton<MoneyData>.Instance.SetLife(life);
            Singleton<CardData>.Instance.SetCardSuiPian(Knight, chips);
            Singleton<CardData>.Instance.GetLevelRewards().RemoveAll(r => r.id == Knight);
            copy.curCardId = card;
        }

        string Click(string path)
        {
            game.WaitFor(path, null);
            return game.Run("click " + path);
        }

        int Count(string request) { return game.Received().Count(r => r == request); }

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

        WeaponTaskUnitInfo Task(WeaponTaskData.Em_TType type)
        {
            WeaponTaskUnitInfo task = Singleton<WeaponTaskData>.Instance.GetTaskInfoById((int)type);
            task.num = 0;
            task.status = 1;
            return task;
        }

        // The fragments tip of a reward, closed.
        void Reward(string text)
        {
            Assert.Contains(text, game.WaitFor("UIRoot/LayerPop/UITip2", null));
            Click("UIRoot/LayerPop/UITip2/Bnt_ok");
            Gone("UIRoot/LayerPop/UITip2");
        }

        [Fact]
        public void TheKnightsCopyIsFoughtForFragmentsThenRaided()
        {
            WeaponTaskUnitInfo task = Task(WeaponTaskData.Em_TType.GodTest);
            int fight = Count("C2S_CardFBFight"), raids = Count("C2S_CardFBRaids"), level = copy.GetCopyDifficulty(Knight);
            int left = copy.GetLeftFightTimes(Knight), count = int.Parse(Data("S2C_CardFBFight.json", "count"));
            copy.curCardId = Knight;
            Click("UIRoot/u_top_bg/Button_activity");
            Click(Activity + "list/Viewport/Content/CardCopy/btn");
            Click(Copy + "panelInfo/btnFight");
            string team = game.WaitFor(Copy + "UIOppDetail/Panel/ButtonFight", null);
            Assert.Contains("txt_name \"Trial of the Knight\"", team);
            Assert.Contains("txtCardName \"Archer+" + level + "\"", team);
            Click(Copy + "UIOppDetail/Panel/ButtonFight");
            Sent("C2S_CardFBFight", fight + 1);
            Assert.Equal(level + 1, copy.GetCopyDifficulty(Knight));
            Assert.Equal(left - 1, copy.GetLeftFightTimes(Knight));
            Assert.Equal(chips + count, Singleton<CardData>.Instance.GetCardSuiPian(Knight));
            Assert.Equal(2, task.status);

            game.Server.Push("S2C_CardFightReplay", Path.Combine(game.Server.DataFolder, "S2C_CardFightReplay.cardfb.json"));
            Assert.Contains("txtName \"Trial of the Knight\"", game.WaitFor(null, "\"Round 1\""));
            game.Run("wait 1");
            Click("UIRoot/LayerUI/UIPVPFight/btnSkip");
            game.WaitFor("UIRoot/LayerUI/UIPVPFight/UIPVPVictory", null);
            Gone("UIRoot/LayerUI/UIPVPFight");
            Reward("txt_num1 \"Knight Fragment x " + count + "\"");
            string info = game.Run("dump " + Copy);
            Assert.Contains("textLife \"" + Data("S2C_CardFBFight.json", "life_left") + "/5\"", info);
            Assert.Contains("textCishu \"" + (left - 1) + "/3\"", info);

            // a copy past its first difficulty can be raided at the one below
            Click(Copy + "panelInfo/btnRaid");
            Sent("C2S_CardFBRaids", raids + 1);
            Reward("txt_num1 \"Knight Fragment x " + Data("S2C_CardFBRaids.json", "count") + "\"");
            Assert.Equal(left - 2, copy.GetLeftFightTimes(Knight));
            Assert.Equal(level + 1, copy.GetCopyDifficulty(Knight));
            Assert.Contains("textLife \"" + Data("S2C_CardFBRaids.json", "life_left") + "/5\"", game.Run("dump " + Copy + "textLife"));
            Click(Copy + "btnClose");
            Gone("UIRoot/LayerUI/UICardCopy");
            Click(Activity + "btnClose");
            Gone("UIRoot/LayerUI/UIActivity");
        }

        [Fact]
        public void TheFreeLifeIsClaimedFromTheActivityListAndThenCoolsDown()
        {
            WeaponTaskUnitInfo task = Task(WeaponTaskData.Em_TType.FreeLife);
            int sent = Count("C2S_CardFBDailyGetLife");
            fb.cdtime = 0;
            fb.lifeStatus[0] = 1;
            fb.lifeStatus[1] = 0;
            Click("UIRoot/u_top_bg/Button_activity");
            Click(Activity + "list/Viewport/Content/FreeLife/btn");
            Sent("C2S_CardFBDailyGetLife", sent + 1);
            Assert.Equal(1, fb.lifeStatus[1]);
            Assert.Equal(int.Parse(Data("S2C_CardFBDailyGetLife.json", "life")), Singleton<MoneyData>.Instance.GetLife());
            Assert.Equal(2, task.status);
            Assert.True(copy.GetFreeLifeCD() > 0);
            bool got;
            Assert.False(copy.IsFreeLifeCanGet(out got));
            game.WaitFor(Activity + "list/Viewport/Content/FreeLife/Panel/Text_time", null);
            Click(Activity + "btnClose");
            Gone("UIRoot/LayerUI/UIActivity");
        }

        [Fact]
        public void ResetsAndLifeCostDoubleEveryFourBuysUpToTheirCaps()
        {
            CardFBUnitInfo unit = copy.GetFBUnitInfo(Knight);
            int[] resets = { 20, 20, 20, 40, 40, 40, 40, 80, 80, 80, 80, 160, 160 };
            int[] lives = { 50, 50, 50, 100, 100, 100, 100, 200, 200, 200, 200, 400, 400 };
            for (int i = 0; i < resets.Length; i++)
            {
                unit.buy_time = i;
                fb.buyCount = i;
                Assert.Equal(resets[i], copy.CardCopyResetCost(Knight));
                Assert.Equal(lives[i], copy.CardCopyBuyLifeCost());
            }
        }

        [Fact]
        public void ThreeFightsADayUntilAResetOrTheNextDayAndTheDifficultyStopsAt37()
        {
            CardFBUnitInfo unit = copy.GetFBUnitInfo(Knight);
            unit.count = 0;
            unit.buy_time = 0;
            Assert.True(copy.CostLeftFightTimes(Knight) && copy.CostLeftFightTimes(Knight) && copy.CostLeftFightTimes(Knight));
            Assert.False(copy.CostLeftFightTimes(Knight));
            Assert.Equal(0, copy.GetLeftFightTimes(Knight));
            copy.AddCopyResetCount(Knight);
            Assert.Equal(3, copy.GetLeftFightTimes(Knight));
            Assert.Equal(1, copy.GetCopyResetCount(Knight));
            copy.CostLeftFightTimes(Knight);
            copy.OnNextDay(null);
            Assert.Equal(3, copy.GetLeftFightTimes(Knight));

            copy.SetCopyDifficulty(Knight, 36);
            copy.AddCopyDifficulty(Knight);
            copy.AddCopyDifficulty(Knight);
            Assert.Equal(37, copy.GetCopyDifficulty(Knight));
            Assert.Equal("NormalII", copy.GetDifficultyName(7));
            Assert.Equal("EasyI", copy.GetDifficultyName(0));
        }

        [Fact]
        public void ALostFightCountsOnlyTheTaskAndARefusedOneOnlyTheLife()
        {
            CardFBHandler handler = new CardFBHandler();
            WeaponTaskUnitInfo task = Task(WeaponTaskData.Em_TType.GodTest);
            copy.curCardId = Knight;
            int level = copy.GetCopyDifficulty(Knight), left = copy.GetLeftFightTimes(Knight);

            handler.on_S2C_CardFBFight(new S2C_CardFBFight { ret = 7, card_id = Knight, count = 5, life_left = 2, rTime = 1924992000 });
            Assert.Equal(2, Singleton<MoneyData>.Instance.GetLife());
            Assert.Equal(1, task.status);
            handler.on_S2C_CardFBRaids(new S2C_CardFBRaids { ret = 7, card_id = Knight, count = 5, life_left = 1, rTime = 1924992000 });
            Assert.Equal(1, Singleton<MoneyData>.Instance.GetLife());
            Assert.Equal(chips, Singleton<CardData>.Instance.GetCardSuiPian(Knight));
            Assert.Equal(1, task.status);

            handler.on_S2C_CardFBFight(new S2C_CardFBFight { ret = 0, card_id = Knight, count = 0, life_left = 1, rTime = 1924992000 });
            Assert.Equal(level, copy.GetCopyDifficulty(Knight));
            Assert.Equal(left, copy.GetLeftFightTimes(Knight));
            Assert.Equal(chips, Singleton<CardData>.Instance.GetCardSuiPian(Knight));
            Assert.Equal(2, task.status);
        }
    }

    // The first-time guides of a player who has done none: the first talks on the main screen, points at
    // the battle, and once tapped is saved to the server; the second follows. A session of its own, on a copy of the data folder.
    public class FirstGuideTests
    {
        [Fact]
        public void TheFirstGuideTalksOnTheMainScreenAndIsSavedOnceTapped()
        {
            string data = Path.Combine(Path.GetTempPath(), "tornevex-guide-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            string player = Path.Combine(data, "S2C_GetPlayerData.json");
            JObject json = JObject.Parse(File.ReadAllText(player));
            json["player"]["guideData"]["guides"] = new JArray();
            File.WriteAllText(player, json.ToString());
            // a program that starts afresh: no guide state left from an earlier session
            Singleton<GuideData>.Instance = new GuideData();
            try
            {
                using (GameSession game = new GameSession(true, data))
                {
                    game.WaitFor(null, "\"Tap the monster to attack!\"");
                    game.WaitFor("UIRoot/LayerGuide/UIGuide/panelHand/panelTouch", null);
                    Assert.Equal("", game.Run("click UIRoot/LayerGuide/UIGuide"));
                    game.Run("wait 1");
                    Assert.Contains("C2S_GuideSave", game.Received());
                    Assert.Equal(new[] { 1 }, GlobalVar.Me.guideData.guides);
                    Assert.DoesNotContain("Tap the monster", game.Run("dump UIRoot/LayerGuide"));
                    // the second, for a level of 5 or more: its card given ahead, it points at the cards
                    // button and then at the pet, and is saved at its end
                    game.WaitFor(null, "\"Open your cards here.\"");
                    Assert.Contains("C2S_GuideReqPreItem", game.Received());
                    game.Run("click UIRoot/LayerGuide/UIGuide/panelHand/panelTouch");
                    game.WaitFor(null, "\"Your pet gains power over time.\"");
                    game.Run("click UIRoot/LayerGuide/UIGuide/panelHand/panelTouch");
                    game.Run("wait 1");
                    Assert.Equal(new[] { 1, 2 }, GlobalVar.Me.guideData.guides);
                }
            }
            finally
            {
                Singleton<GuideData>.Instance = new GuideData();
                Directory.Delete(data, true);
            }
        }
    }
}
