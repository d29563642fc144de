using System;
using System.IO;
using System.Linq;
using cs;
using Xunit;

namespace Tornevex.Tests
{
    // The guild's war path (the guild boss) from the activity list: its rule, ranks and logs, the timed
    // fight against the path's bosses and its reward, against the server stand-in's replies; then the
    // rules of WarPathData. A test joins the guild with the server's push and leaves it with the kick.
    [Collection("Game")]
    public class WarPathTests : IDisposable
    {
        const string Ui = "UIRoot/LayerUI/", Path_ = Ui + "UIWarPath/TabGroup/", Boss = "UIRoot/Panel_boss2/";
        readonly GameSession game;
        readonly WarPathDataInfo data = GlobalVar.Me.warPathData;
        readonly int times;
        readonly WarPathBossInfo boss;
        readonly int[] tasks;

        public WarPathTests(GameSession game)
        {
            this.game = game;
            times = data.times;
            boss = Copy(data.warpathBossInfo);
            tasks = GlobalVar.Me.weaponTaskData.weapon_task_infos.SelectMany(t => new[] { t.num, t.status }).ToArray();
        }

        // Puts back the day's challenges, the boss and the weapon tasks a challenge advances.
        public void Dispose()
        {
            data.times = times;
            data.warpathBossInfo = boss;
            var infos = GlobalVar.Me.weaponTaskData.weapon_task_infos;
            for (int i = 0; i < infos.Count; i++)
            {
                infos[i].num = tasks[2 * i];
                infos[i].status = tasks[2 * i + 1];
            }
        }

        [Fact]
        public void TheGuildBossIsFoughtUntilTheTimeRunsOutAndItsRewardCollected()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            int honour = money.GetHonour();
            BigInteger gold = money.GetGold();
            int n = game.Received().Length;
            try
            {
                string rule = OpenWarPath();
                Assert.Contains("Text_Stage \"" + boss.stage + "\"", rule);
                Assert.Contains("Text_Kill \"" + boss.index + "/200\"", rule);

                Click(Path_ + "Toggle_Btn_Record");
                string record = game.WaitFor(Path_ + "Panel_Record/List_Unit/Viewport/Content/3/Text_Name", null);
                Assert.Contains("Text_Name \"Dalia\"", record);
                Assert.Contains("Text_Hurt \"2.45M\"", record);
                Click(Path_ + "Toggle_Btn_Log");
                game.WaitFor(null, "Text_Log \"You dealt 37% damage to boss [2] (from Aldric)\"");
                Assert.Contains("Text_Log \"You defeated bosses [1-10] (from Dalia)\"", game.Run("dump " + Path_ + "Panel_Log"));
                Click(Path_ + "Toggle_Btn_Rank");
                string rank = game.WaitFor(null, "Text_MyRank \"2\"");
                Assert.Contains("Text_Stage \"(5-3)\"", rank);

                Click(Path_ + "Panel_Rule/Btn_Chanllenge");
                game.WaitFor(Boss + "Panel/TextStage1", null);
                Gone(Ui + "UIWarPath");
                Assert.Equal(times + 1, data.times);
                Assert.Contains("TextStage1 \"Boss " + boss.index + "\"", game.Run("dump " + Boss));
                // the player's taps attack the boss; then its minute runs out
                game.Run("wait 3");
                long hp = Singleton<WarPathData>.Instance.GetCurHp();
                for (int i = 0; i < 5; i++) game.Run("click UIRoot/RawImage/panelTouch");
                game.Run("wait 0.2");
                Assert.True(Singleton<WarPathData>.Instance.GetCurHp() < hp || Singleton<WarPathData>.Instance.GetBossKill() > 0);
                WarPathData path = Singleton<WarPathData>.Instance;
                path.ReduceBossCountDownTime(path.GetBossCountDownTime());

                string tip = game.WaitFor(Ui + "TipWarPath/Panel_Info/Btn_Ok", null);
                Assert.Contains("Text_Honor \"120\"", tip);
                Assert.Contains("Text_Gold \"8.4e4\"", tip);
                Assert.Contains("Text_Monster \"" + path.GetBossKill() + "\"", tip);
                Assert.Equal(honour + 120, money.GetHonour());
                Assert.True(money.GetGold() >= gold + (BigInteger)84000);
                Assert.Equal(new[] { "C2S_WarPathMemberRank", "C2S_WarPathLoadLog", "C2S_WarPathGuildRank", "C2S_WarPathStart", "C2S_WarPathKill", "C2S_WarPathGetReward" },
                    game.Received().Skip(n).Where(x => x.StartsWith("C2S_WarPath")).Distinct());
                Click(Ui + "TipWarPath/Panel_Info/Btn_Ok");
                Gone(Boss);
                game.WaitFor("UIRoot/Panel_boss/Image_grade", null);
            }
            finally
            {
                money.SetHonour(honour);
                money.SetGold(gold);
                LeaveGuild();
            }
        }

        [Fact]
        public void ARefusedChallengeStartsNoFightAndAPushedBossStateShowsOnTheRule()
        {
            try
            {
                OpenWarPath();
                using (game.Serve("S2C_WarPathStart", "{\"ret\": 2410}"))
                {
                    Click(Path_ + "Panel_Rule/Btn_Chanllenge");
                    string tip = game.WaitFor(null, "txtMsg \"" + Lang("retcode_lang_info_lang_2410") + "\"");
                    Click("UIRoot/LayerPop/UITip/panel/" + (tip.Contains("btnCancel") ? "btnOk" : "btnOkMid"));
                }
                Assert.Equal(times, data.times);
                Assert.StartsWith("error:", game.Run("dump " + Boss));

                // the bosses the guild has killed meanwhile; then a boss that opens later, and a closed one
                game.Server.Push("S2C_WarPathPushStatue");
                game.WaitFor(null, "Text_Kill \"5/200\"");
                Assert.Equal(5, Singleton<WarPathData>.Instance.GetCurIndex());
                int now = Singleton<TimeUtils>.Instance.serverTime;
                PushBoss(0, now + 3600);
                string later = game.WaitFor(null, "Text_Status \"" + Lang("client_lang_info_name_WarPath_Status_Desc_2") + "\"");
                Assert.Contains("Text_Title_Time \"" + Lang("client_lang_info_name_WarPath_Open_Time") + "\"", later);
                Assert.DoesNotContain("Btn_Chanllenge", later);
                PushBoss(1, now - 3600);
                game.WaitFor(null, "Text_Status \"" + Lang("client_lang_info_name_WarPath_Status_Desc_1") + "\"");
                Assert.False(Singleton<FunctionData>.Instance.HasRedPoint(FunctionData.Em_Func.WarPath));
                Click(Ui + "UIWarPath/Btn_Close");
                Gone(Ui + "UIWarPath");
            }
            finally { LeaveGuild(); }
        }

        [Fact]
        public void TheBossesOfThePathRefillTheirHpUpToTheLastOne()
        {
            WarPathData path = Singleton<WarPathData>.Instance;
            int last = GameConst_info.GetIntValue("ENDLESS_MAX_BOSS"), ratio = GameConst_info.GetIntValue("ENDLESS_HURT_RATIO");
            Assert.Equal(600L * ratio, WarPathData.WARPATH_BOSS_HP(1, 1));
            Assert.Equal(15120L * ratio, WarPathData.WARPATH_BOSS_HP(1, last));
            Assert.True(WarPathData.WARPATH_BOSS_HP(3, 1) > WarPathData.WARPATH_BOSS_HP(1, 1));

            data.warpathBossInfo = new WarPathBossInfo { stage = 3, index = last - 1, hp = 10 };
            path.ResetBossCountDownTime();
            Assert.Equal(GameConst_info.GetIntValue("ENDLESS_TOTAL_TIME") * 1000, path.GetBossCountDownTime());
            Assert.False(path.ToNextBoss());
            Assert.Equal(last, path.GetCurIndex());
            Assert.Equal(WarPathData.WARPATH_BOSS_HP(3, last), path.GetCurHp());
            Assert.True(path.ToNextBoss());
            Assert.Equal(last, path.GetCurIndex());
            Assert.Equal(2, path.GetBossKill());
        }

        // Helpers: the guild joined and the war path opened from the activity list, the guild left.

        string OpenWarPath()
        {
            game.Server.Push("S2C_GuildPushJoin");
            for (int i = 0; i < 50 && Singleton<GuildData>.Instance.GetGuildId() == 0; i++) game.Run("wait 0.1");
            Click("UIRoot/u_top_bg/Button_activity");
            string unit = Ui + "UIActivity/list/Viewport/Content/WarPath/";
            game.WaitFor(unit + "btn", null);
            Assert.Contains("txtNameTop_1 \"(" + boss.stage + "-" + boss.index + ")\"", game.Run("dump " + unit));
            Click(unit + "btn");
            return game.WaitFor(Path_ + "Panel_Rule/Panel_StageInfo/Text_Stage", null);
        }

        void LeaveGuild()
        {
            game.Server.Push("S2C_GuildKickMsg");
            for (int i = 0; i < 50 && Singleton<GuildData>.Instance.GetGuildId() != 0; i++) game.Run("wait 0.1");
            if (!game.Run("dump " + Ui + "UIActivity").StartsWith("error:")) Click(Ui + "UIActivity/btnClose");
            Gone(Ui + "UIActivity");
        }

        void PushBoss(int statue, int openTime)
        {
            string file = System.IO.Path.GetTempFileName();
            File.WriteAllText(file, "{\"bossInfo\": {\"stage\": 3, \"index\": 5, \"hp\": 30500, \"statue\": " + statue + ", \"open_time\": " + openTime + "}}");
            game.Server.Push("S2C_WarPathPushStatue", file);
            File.Delete(file);
        }

        static WarPathBossInfo Copy(WarPathBossInfo b)
        {
            return new WarPathBossInfo { stage = b.stage, index = b.index, hp = b.hp, statue = b.statue, open_time = b.open_time };
        }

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

        static string Lang(string key) { return Singleton<LangData>.Instance.Get(key); }
    }
}
