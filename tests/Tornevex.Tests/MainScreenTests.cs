using System;
using System.Linq;
using admob;
using Xunit;

namespace Tornevex.Tests
{
    // Three small screens of the main screen: starting the offline auto fight from the left list, the
    // help (faq) text from the gateway, and the video that doubles gold over the admob stand-in (which
    // never has an ad); then the rules these rest on.
    [Collection("Game")]
    public class MainScreenTests
    {
        const string Auto = "UIRoot/LayerUI/UIAuto/";
        const string Video = "UIRoot/LayerUI/UIVideoDoubling/";
        readonly GameSession game;

        public MainScreenTests(GameSession game) { this.game = game; }

        int Count(string name) { return game.Received().Count(n => n == name); }

        void Gone(string path)
        {
            for (int i = 0; i < 20 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        // The list shows auto fight while the level is below the one it reaches: a history 70 levels higher.
        void WithAutoFight(Action test)
        {
            int maxLevel = GlobalVar.Me.statisticsData.maxLevel, money = Singleton<MoneyData>.Instance.GetMoney();
            try
            {
                GlobalVar.Me.statisticsData.maxLevel = Singleton<LevelData>.Instance.GetCurLevel() + 70;
                Singleton<StatisticsData>.Instance.Init();
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_CUR_LEVEL, Singleton<LevelData>.Instance.GetCurLevel());
                test();
            }
            finally
            {
                GlobalVar.Me.statisticsData.maxLevel = maxLevel;
                Singleton<StatisticsData>.Instance.Init();
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_CUR_LEVEL, Singleton<LevelData>.Instance.GetCurLevel());
                Singleton<MoneyData>.Instance.SetMoney(money);
            }
        }

        [Fact]
        public void AutoFightStartsForItsDiamondsAndStopsWithTheRewardsOfItsLevels()
        {
            WithAutoFight(() =>
            {
                int money = Singleton<MoneyData>.Instance.GetMoney(), starts = Count("C2S_AutoFightStart");
                game.WaitFor("UIRoot/Scroll View/Viewport/Content/AutoFight", null);
                game.Run("click UIRoot/Scroll View/Viewport/Content/AutoFight");
                string screen = game.WaitFor(Auto + "btnAuto", null);
                // the level it runs to: 50 below the best
                int target = Singleton<StatisticsData>.Instance.GetMaxLevel() - 50;
                Assert.Contains("txtGrade \"" + target + "\"", screen);
                Assert.Contains("txtCost \"20\"", screen);

                game.Run("click " + Auto + "btnAuto");
                Assert.Equal(money - 20, Singleton<MoneyData>.Instance.GetMoney());
                game.WaitFor("UIRoot/LayerUI/UIAutoIng/Image2/btnOut", null);
                Gone("UIRoot/LayerUI/UIAuto");
                Assert.Equal(starts + 1, Count("C2S_AutoFightStart"));
                Assert.Equal(target, GlobalVar.Me.autofightData.maxLevel);
                Assert.Contains("txtGrade1 \"/" + target + "\"", game.Run("dump UIRoot/LayerUI/UIAutoIng"));

                game.Run("click UIRoot/LayerUI/UIAutoIng/Image2/btnOut");
                game.WaitFor(null, Singleton<LangData>.Instance.Get("client_lang_info_name_AutoFight_End"));
                game.Run("click UIRoot/LayerPop/UITip/panel/btnOk");
                game.WaitFor("UIRoot/LayerUI/UIAutoProfit", null);
                Assert.Contains("C2S_AutoFightCancel", game.Received());
                Gone("UIRoot/LayerUI/UIAutoIng");
                game.Run("click UIRoot/LayerUI/UIAutoProfit/btnOK");
                Gone("UIRoot/LayerUI/UIAutoProfit");
            });
        }

        [Fact]
        public void HelpShowsTheGatewaysFaqWithItsLink()
        {
            game.Run("click UIRoot/u_bottom_bg/Button_help");
            string faq = game.WaitFor(null, "Q: What is auto fight?");
            Assert.Contains("<color=#1E90FF>help pages</color>", faq);
            game.Run("click UIRoot/LayerUI/UIFaq/btnClose");
            Gone("UIRoot/LayerUI/UIFaq");
        }

        [Fact]
        public void VideoWithNoAdToShowGivesNoDoubleGold()
        {
            long left = Singleton<AdvertisementData>.Instance.GetRealLeftTime();
            int sent = Count("C2S_GoldDropRewardAds");
            game.Run("click UIRoot/Panel_boss/Button_Video");
            string screen = game.WaitFor(Video + "Bnt_ok", null);
            Assert.Contains("txt_num \"" + GameUtils.Sec2HMS(left) + "\"", screen);
            game.Run("click " + Video + "Bnt_ok");
            game.Run("wait 0.5");
            Assert.Equal(sent, Count("C2S_GoldDropRewardAds"));
            Assert.True(Singleton<AdvertisementData>.Instance.GetRealLeftTime() <= left);
            game.Run("click " + Video + "Bnt_cancel");
            Gone("UIRoot/LayerUI/UIVideoDoubling");
        }

        [Fact]
        public void AutoFightIsLockedWithoutItsDiamondsAndFreeWithTheCardBuff()
        {
            int card = GlobalVar.Me.buffData.card;
            WithAutoFight(() =>
            {
                try
                {
                    int starts = Count("C2S_AutoFightStart");
                    Singleton<MoneyData>.Instance.SetMoney(19);
                    game.WaitFor("UIRoot/Scroll View/Viewport/Content/AutoFight", null);
                    game.Run("click UIRoot/Scroll View/Viewport/Content/AutoFight");
                    game.WaitFor(Auto + "btnAuto", null);
                    game.Run("click " + Auto + "btnAuto");
                    game.Run("wait 0.3");
                    Assert.Equal(starts, Count("C2S_AutoFightStart"));
                    Assert.Equal(19, Singleton<MoneyData>.Instance.GetMoney());
                    game.Run("click " + Auto + "btnClose");
                    Gone("UIRoot/LayerUI/UIAuto");

                    GlobalVar.Me.buffData.card = Singleton<TimeUtils>.Instance.serverTime + 3600;
                    game.Run("click UIRoot/Scroll View/Viewport/Content/AutoFight");
                    game.WaitFor(Auto + "btnFreeAuto", null);
                    Assert.StartsWith("error:", game.Run("dump " + Auto + "btnAuto"));
                    Assert.StartsWith("error:", game.Run("dump " + Auto + "btnShop"));
                    game.Run("click " + Auto + "btnFreeAuto");
                    game.WaitFor("UIRoot/LayerUI/UIAutoIng/Image2/btnOut", null);
                    Assert.Equal(starts + 1, Count("C2S_AutoFightStart"));
                    Assert.Equal(19, Singleton<MoneyData>.Instance.GetMoney());
                    game.Run("click UIRoot/LayerUI/UIAutoIng/Image2/btnOut");
                    game.WaitFor("UIRoot/LayerPop/UITip/panel/btnOk", null);
                    game.Run("click UIRoot/LayerPop/UITip/panel/btnOk");
                    game.WaitFor("UIRoot/LayerUI/UIAutoProfit", null);
                    game.Run("click UIRoot/LayerUI/UIAutoProfit/btnOK");
                    Gone("UIRoot/LayerUI/UIAutoProfit");
                }
                finally { GlobalVar.Me.buffData.card = card; }
            });
        }

        [Fact]
        public void AutoFightStopsBeforeABossLevelAndWithinTheOfflineTimeLimit()
        {
            // 10 s a level, 30 s a boss level (each fifth)
            int level, time;
            AutofightModel.GetMaxLevelAndTime(12, 25, out level, out time);
            Assert.Equal(14, level);
            Assert.Equal(20, time);
            AutofightModel.GetMaxLevelAndTime(12, 100, out level, out time);
            Assert.Equal(19, level);
            Assert.Equal(90, time);
            AutofightModel.GetMaxLevelAndTime(13, 25, out level, out time);
            Assert.Equal(14, level);
            Assert.Equal(10, time);

            int maxLevel = GlobalVar.Me.statisticsData.maxLevel;
            try
            {
                GlobalVar.Me.statisticsData.maxLevel = 5000;
                Singleton<StatisticsData>.Instance.Init();
                Singleton<AutofightModel>.Instance.GetMaxLevelAndTime(out level, out time);
                Assert.Equal(4949, level);
                Assert.Equal(GameConst_info.GetIntValue("MAX_AFK_TIME"), time);
            }
            finally
            {
                GlobalVar.Me.statisticsData.maxLevel = maxLevel;
                Singleton<StatisticsData>.Instance.Init();
            }
        }
    }
}
