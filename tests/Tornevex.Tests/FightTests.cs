using System;
using System.Linq;
using Xunit;

namespace Tornevex.Tests
{
    // The main screen's idle PVE battle as the guest's session runs it: the hero and the pet kill the
    // level's monsters, the level goes on, a boss level runs its timer, the skills bar and the horse,
    // offline gold and the auto-fight reward; then the rules these rest on.
    [Collection("Game")]
    public class FightTests
    {
        const string Boss = "UIRoot/Panel_boss/";
        readonly GameSession game;

        public FightTests(GameSession game) { this.game = game; }

        static LevelData Level { get { return Singleton<LevelData>.Instance; } }

        // Runs frames until the condition holds, as the waiting screen does.
        void Until(Func<bool> condition, int seconds, string what)
        {
            for (int i = 0; i < seconds * 2 && !condition(); i++) game.Run("wait 0.5");
            Assert.True(condition(), what + "\n" + game.Run("dump " + Boss));
        }

        void UntilBossLevel()
        {
            Until(() => Level.GetCurLevel() % 5 == 0 && Level.levelStoneDropData.ContainsKey(Level.GetCurLevel()), 90, "no boss level");
            game.WaitFor(Boss + "Panel_boss/Text_time", null);
        }

        [Fact]
        public void IdleFightKillsMonstersForGoldAndGoesToTheNextLevel()
        {
            int level = Level.GetCurLevel();
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            int refreshes = game.Received().Count(n => n == "C2S_FightRefresh");

            Until(() => Level.GetCurLevel() > level, 60, "the level never went on");

            game.WaitFor(null, "Text_grade \"" + Level.GetCurLevel() + "\"");
            Assert.True(Singleton<MoneyData>.Instance.GetGold() > gold);
            Assert.True(game.Received().Count(n => n == "C2S_FightRefresh") > refreshes);
            Assert.NotEqual("0", game.Run("dump UIRoot/u_bottom_bg/u_main/Text_dpss_num").Split('"')[1]);
        }

        [Fact]
        public void BossLevelRunsItsTimerShowsItsDropAndFallsBackWhenTimeRunsOut()
        {
            UntilBossLevel();
            int boss = Level.GetCurLevel();
            Assert.Contains("C2S_FightGetBossSprite", game.Received());
            Assert.Contains("Text_spirit_num \"x3\"", game.Run("dump " + Boss + "Panel_boss"));

            // a boss the hero and the pet barely scratch outlasts its timer: back to the level before,
            // all killed, with the challenge button
            Singleton<FightManager>.Instance.PVESetRoleDps((BigInteger)1);
            GameAttribute weak = new GameAttribute();
            weak.Set((int)AttributeType.DPS, (BigInteger)1);
            Singleton<FightManager>.Instance.PVESetPetAttr(weak);
            bool refused = false;
            Until(() =>
            {
                // the tip's no, once: a second click while it closes would give up one more level
                if (!refused && !game.Run("dump UIRoot/LayerPop/UITip/panel/btnCancel").StartsWith("error:"))
                    refused = game.Run("click UIRoot/LayerPop/UITip/panel/btnCancel") == "";
                return Level.GetCurLevel() == boss - 1;
            }, 40, "the boss timer never ran out");
            Assert.True(Level.IsShowBossFight());
            game.WaitFor(Boss + "Button_challenge", null);

            Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_DPS);
            game.Run("click " + Boss + "Button_challenge");
            Assert.Equal(boss, Level.GetCurLevel());
            Until(() => Level.GetCurLevel() == boss + 1, 40, "the boss was never killed");
        }

        [Fact]
        public void FirstSkillCastsThroughTheServerAndALockedOneTellsItsLevel()
        {
            string skills = "UIRoot/u_bottom_bg/Panel_skill/";
            game.Run("click " + skills + "Panel_skill1");
            game.Run("wait 0.5");
            Assert.Contains("C2S_FightUseSkill", game.Received());
            Assert.True(Singleton<SkillData>.Instance.GetCastTime(1) > 0);

            Assert.False(Singleton<SkillData>.Instance.isUnlock(6));
            game.Run("click " + skills + "Panel_skill6");
            game.WaitFor(null, Singleton<LangData>.Instance.Get("client_lang_info_name_Skill_UnLock_Level", Skill_info.Get(6).level_unlock));
        }

        [Fact]
        public void HorseBeforeItsOpenLevelTellsTheLevel()
        {
            // the example player has been past the open level: for a while its history is below it
            int maxLevel = GlobalVar.Me.statisticsData.maxLevel, used = game.Received().Count(n => n == "C2S_FightUseHorse");
            try
            {
                GlobalVar.Me.statisticsData.maxLevel = Singleton<HorseData>.Instance.HORSE_OPEN_LEVEL - 1;
                Singleton<StatisticsData>.Instance.Init();
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_CUR_LEVEL, Level.GetCurLevel());
                Assert.False(Singleton<HorseData>.Instance.IsFunctionOpen());
                game.Run("click UIRoot/u_bottom_bg/u_main/Panel_horse");
                game.WaitFor(null, Singleton<LangData>.Instance.Get("client_lang_info_name_Skill_UnLock_Level", Singleton<HorseData>.Instance.HORSE_OPEN_LEVEL));
                Assert.Equal(used, game.Received().Count(n => n == "C2S_FightUseHorse"));
            }
            finally
            {
                GlobalVar.Me.statisticsData.maxLevel = maxLevel;
                Singleton<StatisticsData>.Instance.Init();
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_CUR_LEVEL, Level.GetCurLevel());
            }
        }

        [Fact]
        public void OfflineGoldIsCollectedFromItsButton()
        {
            string button = "UIRoot/Scroll View/Viewport/Content/OfflineGold";
            game.WaitFor(button, null);
            // the login's offline gold, or the server's answer to a pause of the game
            BigInteger offline = Singleton<OfflineData>.Instance.GetGold();
            Assert.True(offline > (BigInteger)0);
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            game.Run("click " + button);
            string panel = game.WaitFor("UIRoot/LayerUI/UIOfflineGold", null);
            Assert.Contains("txt_num2 \"" + BigInteger.FormatNumStr(offline) + "\"", panel);

            game.Run("click UIRoot/LayerUI/UIOfflineGold/Bnt_ok");
            game.Run("wait 0.5");
            Assert.True(Singleton<MoneyData>.Instance.GetGold() >= gold + offline);
            Assert.Contains("C2S_OfflineGoldGetReward", game.Received());
            Assert.StartsWith("error:", game.Run("dump " + button));
        }

        [Fact]
        public void AutoFightRewardsShowAndThePushedOnesAreCollected()
        {
            string button = "UIRoot/Scroll View/Viewport/Content/AutoFightReward";
            if (Singleton<AutofightModel>.Instance.GetAutoFightRewards() != null)
            {
                game.WaitFor(button, null);
                game.Run("click " + button);
                Assert.Contains("TextMoney1 \"" + BigInteger.FormatNumStr("48000") + "\"", game.WaitFor("UIRoot/LayerUI/UIAutoProfit", null));
                game.Run("click UIRoot/LayerUI/UIAutoProfit/btnOK");
                game.Run("wait 0.5");
                Assert.Null(Singleton<AutofightModel>.Instance.GetAutoFightRewards());
            }

            BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            game.Server.Push("S2C_AutoFightOver");
            Assert.Contains("TextMoney3 \"" + BigInteger.FormatNumStr("6000") + "\"", game.WaitFor("UIRoot/LayerUI/UIAutoProfit", null));
            // OK on each rewards screen shown (one left by an earlier auto fight may stand before it)
            for (int i = 0; i < 5 && !game.Run("dump UIRoot/LayerUI/UIAutoProfit").StartsWith("error:"); i++)
            {
                game.Run("click UIRoot/LayerUI/UIAutoProfit/btnOK");
                game.Run("wait 0.5");
            }
            Until(() => Singleton<MoneyData>.Instance.GetGold() >= gold + new BigInteger("78000"), 5, "the reward's gold");
            Assert.Contains("C2S_AutoFightGetReward", game.Received());
            Assert.StartsWith("error:", game.Run("dump " + button));
        }

        [Fact]
        public void EquipRateDoublesEachNinthStepAndTheTenthStepReplacesIt()
        {
            EquipData equip = Singleton<EquipData>.Instance;
            Assert.Equal("2", (equip.GetATKRate(1, 225) / equip.GetATKRate(1, 224)).ToString());
            Assert.Equal("2", (equip.GetATKRate(1, 250) / equip.GetATKRate(1, 249)).ToString());
            Assert.Equal("3", (equip.GetATKRate(1, 1000) / equip.GetATKRate(1, 999)).ToString());
            Assert.True(equip.GetBaseATK(1, 25) > (BigInteger)0);
        }

        [Fact]
        public void PetBossBonusIsItsElementsOnly()
        {
            PetData pets = Singleton<PetData>.Instance;
            Assert.Equal(0.3, pets.GetBossAdd(AttributeType.METAL_RATE, 20006));
            Assert.Equal(0.0, pets.GetBossAdd(AttributeType.WOOD_RATE, 20006));
            Assert.Equal(0.1, pets.GetBossAdd(2, 20002));
            Assert.Equal(0.0, pets.GetBossAdd(AttributeType.METAL_RATE, 20001));
        }

        [Fact]
        public void EveryFifthLevelIsABossOfOneStrongMonster()
        {
            Assert.Equal(10, Level.GetLevelEnemyNumMax(14));
            Assert.Equal(1, Level.GetLevelEnemyNumMax(15));
            Assert.Equal(1, Level.GetLevelEnemyNumMax(200));
            Assert.True(Level.GetLevelMaxHP(15) > Level.GetLevelMaxHP(16) * (BigInteger)5);
            Assert.Equal(20, Level.GetBossBuyCost());
            Assert.Equal(-1, Level.GetBossLevelSoulDrop(999));
        }
    }
}
