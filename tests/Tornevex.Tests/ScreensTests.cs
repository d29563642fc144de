using System.Linq;
using cs;
using Xunit;

namespace Tornevex.Tests
{
    // Screens that other screens open: the statistics from the settings, the share and five-star events
    // of the holiday screen (over the NativeShare and store stand-ins), the login screen's region choice;
    // then the rules they rest on.
    [Collection("Game")]
    public class ScreensTests
    {
        const string Layer = "UIRoot/LayerUI/";
        const string Holiday = Layer + "UIHoliday/";
        readonly GameSession game;

        public ScreensTests(GameSession game) { this.game = game; }

        string Lang(string key) { return Singleton<LangData>.Instance.Get("client_lang_info_name_" + key); }

        void Click(string path)
        {
            game.WaitFor(path, null);
            Assert.Equal("", game.Run("click " + path));
        }

        void Close(string click, string path)
        {
            Click(click);
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        string OpenHoliday(EM_HolidayType tab, string panel)
        {
            string button = Holiday + "PanelTab/TabList/Viewport/Content/" + tab + "/Button";
            Click("UIRoot/Scroll View/Viewport/Content/Holiday");
            Click(button);
            return game.WaitFor(Holiday + panel, null);
        }

        [Fact]
        public void StatisticsListTheRebirthsAndTheShareBonus()
        {
            Click("UIRoot/u_top/Panel_rank/Button_setup");
            Click(Layer + "UISetting/Bnt_tongji");
            string list = Layer + "UIStatistic/list/Viewport/Content/";
            game.WaitFor(list + "20", null);
            Assert.Contains("Text2 \"" + Singleton<StatisticsData>.Instance.GetRebornTimes() + "\"", game.Run("dump " + list + "13"));
            Assert.Contains("Text \"" + Lang("Statistic_Name_13") + ":\"", game.Run("dump " + list + "13"));
            Assert.Contains("Text2 \"0%\"", game.Run("dump " + list + "0"));
            Close(Layer + "UIStatistic/btnClose", Layer + "UIStatistic");
            Close(Layer + "UISetting/btnClose", Layer + "UISetting");
        }

        [Fact]
        public void ASharePostsItsRequestAndThePushedCountShowsOnTheScreen()
        {
            HolidayData holiday = Singleton<HolidayData>.Instance;
            EM_HolidayType current = holiday.eMCurHoliday;
            int today = holiday.GetShareTimes(), total = Singleton<PlayerData>.Instance.GetShareTimes();
            string share = Holiday + "UIShare/Panel/";
            try
            {
                string screen = OpenHoliday(EM_HolidayType.Share_Times, "UIShare");
                Assert.Contains("Text3 \"" + string.Format(Lang("Share_LeftTimes"), today, 3) + "\"", screen);
                int sent = game.Received().Count(n => n == "C2S_HolidayShare");
                Click(share + "List/Viewport/Content/btnPingjia");
                for (int i = 0; i < 20 && game.Received().Count(n => n == "C2S_HolidayShare") == sent; i++) game.Run("wait 0.1");
                Assert.Equal(sent + 1, game.Received().Count(n => n == "C2S_HolidayShare"));

                game.Server.Push("S2C_HolidayPushShareData");
                game.WaitFor(null, "Text3 \"" + string.Format(Lang("Share_LeftTimes"), 1, 3) + "\"");
                Assert.Equal(1, Singleton<PlayerData>.Instance.GetShareTimes());
                Close(Holiday + "bg/Panel/btnClose", Layer + "UIHoliday");
            }
            finally
            {
                holiday.SetShareTimes(today);
                Singleton<PlayerData>.Instance.SetShareTimes(total);
                holiday.eMCurHoliday = current;
            }
        }

        [Fact]
        public void FiveStarOpensAmongTheEventsWhileTheRemoteConfigOffersIt()
        {
            UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
            EM_HolidayType current = Singleton<HolidayData>.Instance.eMCurHoliday;
            try
            {
                config.fiveStarOpen = true;
                OpenHoliday(EM_HolidayType.Five_Star_Rate, "UIFiveStar/Panel/List/Viewport/Content/btnPingjia");
                Click(Holiday + "UIFiveStar/Panel/List/Viewport/Content/btnPingjia");
                Close(Holiday + "bg/Panel/btnClose", Layer + "UIHoliday");
            }
            finally
            {
                config.fiveStarOpen = false;
                Singleton<HolidayData>.Instance.GetHolidays();
                Singleton<HolidayData>.Instance.eMCurHoliday = current;
            }
        }

        [Fact]
        public void TheFiveStarEventIsListedOnceAndLeavesWithTheRemoteConfig()
        {
            HolidayData holiday = Singleton<HolidayData>.Instance;
            UpdateConfig config = Singleton<AssetManager>.Instance.RemoteConfig;
            try
            {
                config.fiveStarOpen = true;
                holiday.GetHolidays();
                Assert.Single(holiday.GetHolidays(), h => h.em_holidayType == (int)EM_HolidayType.Five_Star_Rate);
                Assert.True(holiday.IsOpen(EM_HolidayType.Five_Star_Rate));
            }
            finally { config.fiveStarOpen = false; }
            Assert.DoesNotContain(holiday.GetHolidays(), h => h.em_holidayType == (int)EM_HolidayType.Five_Star_Rate);
            Assert.False(holiday.IsOpen(EM_HolidayType.Five_Star_Rate));
        }

        [Fact]
        public void EachShareAddsItsRatioToTheDpsAndTheDotStaysUntilTheDaysLastShare()
        {
            HolidayData holiday = Singleton<HolidayData>.Instance;
            PlayerData player = Singleton<PlayerData>.Instance;
            int today = holiday.GetShareTimes(), total = player.GetShareTimes();
            try
            {
                player.SetShareTimes(0);
                BigInteger none = PlayerData.CalcTotalDpsWithBuff(new BigInteger(1000000));
                player.SetShareTimes(2);
                Assert.Equal((none * 1.1).ToString(), PlayerData.CalcTotalDpsWithBuff(new BigInteger(1000000)).ToString());

                holiday.SetShareTimes(holiday.GetMaxShareTimes() - 1);
                Assert.True(holiday.HolidayUnitRedDot(EM_HolidayType.Share_Times));
                holiday.SetShareTimes(holiday.GetMaxShareTimes());
                Assert.False(holiday.HolidayUnitRedDot(EM_HolidayType.Share_Times));
            }
            finally
            {
                holiday.SetShareTimes(today);
                player.SetShareTimes(total);
            }
        }
    }

    // The login screen's region choice, in a session of its own that stops at the login screen.
    public class RegionScreensTests
    {
        const string Region = "UIRoot/UIRegionChoice/panelServerList/Viewport/Content/";

        static string Lang(string key) { return Singleton<LangData>.Instance.Get("client_lang_info_name_" + key); }

        [Fact]
        public void AnotherRegionReloadsTheRemoteConfigAndItsServerListThenEntersTheGame()
        {
            using (GameSession game = new GameSession(false))
            {
                try
                {
                    Assert.Contains("Text \"" + Lang("en") + "\"", game.Run("dump UIRoot/bnt_region"));
                    game.Run("click UIRoot/bnt_region");
                    string list = game.WaitFor(Region + "asia", null);
                    Assert.Contains("Text \"" + Lang("tw") + "\"", list);
                    game.Run("click " + Region + "asia");
                    game.WaitFor(null, "Text \"" + Lang("tw") + "\"");
                    Assert.Equal("asia", Singleton<AssetManager>.Instance.CurrentLocation.name);
                    Assert.StartsWith("error:", game.Run("dump UIRoot/UIRegionChoice"));

                    game.WaitFor(GameSession.EnterGame, null);
                    game.Run("click " + GameSession.EnterGame);
                    game.WaitFor(GameSession.MainScreen, null);
                }
                finally { Singleton<AssetManager>.Instance.ReloadRemoteConfig("local"); }
            }
        }

        [Fact]
        public void AnUnknownRegionFallsBackToTheFirstAndARegionWithoutItsOwnConfigToTheDefault()
        {
            using (GameSession game = new GameSession(false))
            {
                AssetManager assets = Singleton<AssetManager>.Instance;
                try
                {
                    Assert.True(assets.ReloadRemoteConfig("asia"));
                    Assert.Equal("asia_", assets.CurrentLocation.prefix);
                    Assert.Equal("http://127.0.0.1:" + game.Gateway.Port, assets.RemoteConfig.gatewayUrl);
                    Assert.True(assets.ReloadRemoteConfig("nowhere"));
                    Assert.Equal("local", assets.CurrentLocation.name);
                    Assert.Equal(2, assets.Locations.Length);
                }
                finally { assets.ReloadRemoteConfig("local"); }
            }
        }
    }
}
