using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cs;
using TornevexPlayer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tornevex.Tests
{
    // The events, activities, rewards, social and shop screens from the main screen's buttons, against
    // the server stand-in's replies (stubs/GameServer/data): each test closes what it opened.
    [Collection("Game")]
    public class EventsTests
    {
        const string Layer = "UIRoot/LayerUI/";
        const string Holiday = Layer + "UIHoliday/";
        const string List = "/HolidayList/Viewport/Content";
        readonly GameSession game;

        public EventsTests(GameSession game) { this.game = game; }

        // Taps what is at the path once it is on the screen.
        void Click(string path)
        {
            game.WaitFor(path, null);
            Assert.Equal("", game.Run("click " + path));
        }

        string Open(string click, string path)
        {
            Click(click);
            return game.WaitFor(path, null);
        }

        // Taps, then waits until the path has left the screen.
        void Close(string click, string path)
        {
            Click(click);
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        string OpenHoliday(EM_HolidayType tab, string panel)
        {
            string button = Holiday + "PanelTab/TabList/Viewport/Content/" + tab + "/Button";
            Open("UIRoot/Scroll View/Viewport/Content/Holiday", button);
            return Open(button, Holiday + panel);
        }

        // The button of the list's unit at that place (the units of a list share a name).
        static void Press(string content, int index, string button = "Button")
        {
            Commands.Find(content).transform.GetChild(index).Find(button).GetComponent<Button>().Press();
        }

        // The rewards tip that a panel shows, once its items are listed.
        string Tip(string panel)
        {
            game.WaitFor(panel + "/UIItemsTip/items/Viewport/Content/0", null);
            return game.Run("dump " + panel + "/UIItemsTip");
        }

        static int Money { get { return Singleton<MoneyData>.Instance.GetMoney(); } }

        int Sent(string name) { return game.Received().Count(x => x == name); }

        [Fact]
        public void MailShowsTheUnreadCountsAndAPushedMailAddsToThem()
        {
            int social = GlobalVar.Me.msgCountData.social_unread_count;
            int system = GlobalVar.Me.msgCountData.system_unread_count;
            string mail = Open("UIRoot/Scroll View/Viewport/Content/Mail", Layer + "UIMail");
            Assert.Contains("txtUnread \"" + system + "\"", mail);

            game.Server.Push("S2C_MsgNewAdd");
            game.WaitFor(null, "txtTotal \"" + (system + social + 1) + "\"");
            Click(Layer + "UIMail/btnSocial");
            Assert.Contains("txtUnread \"" + (social + 1) + "\"", game.Run("dump " + Layer + "UIMail"));
            Assert.Equal(system + social + 1, Singleton<MailData>.Instance.GetTotalUnreadCount());
            Close(Layer + "UIMail/btnClose", Layer + "UIMail");
        }

        [Fact]
        public void ATaskRewardIsClaimedAndTheTaskShowsDone()
        {
            int money = Money;
            Open("UIRoot/Scroll View/Viewport/Content/Task", Layer + "UITask/list/Viewport/Content/1/Button");
            Click(Layer + "UITask/list/Viewport/Content/1/Button");
            Assert.Contains("Diamond X 10", Tip(Layer + "UITask"));
            Assert.False(game.Run("dump " + Layer + "UITask/list/Viewport/Content/1/Button_1").StartsWith("error:"));
            Assert.Equal(3, GlobalVar.Me.taskData.taskInfos.First(t => t.id == 1).status);
            Assert.Equal(money + 10, Money);
            Click(Layer + "UITask/UIItemsTip");
            Close(Layer + "UITask/btnClose", Layer + "UITask");
        }

        [Fact]
        public void TheFreeLuckyWheelSpinStopsOnTheServersRewardAndGrantsIt()
        {
            int money = Money;
            OpenHoliday(EM_HolidayType.LUCKY_WHEEL, "UILuckyWheel/Panel/ButtonFree");
            Click(Holiday + "UILuckyWheel/Panel/ButtonFree");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UILuckyWheel"));
            Assert.Equal(1, Sent("C2S_HolidayLuckyWheel"));
            Assert.Equal(0, Singleton<HolidayData>.Instance.GetLuckWheelFreeTimes());
            Assert.Equal(money + 50, Money);
            Click(Holiday + "UILuckyWheel/UIItemsTip");
            game.WaitFor(Holiday + "UILuckyWheel/Panel/Button", null);
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void TheMoneyWheelCostsItsRollAndGrantsTheReward()
        {
            int money = Money;
            Assert.Contains("TexMoney \"50\"", OpenHoliday(EM_HolidayType.MONEY_WHEEL, "UIMoneyWheel/Panel/Button"));
            Click(Holiday + "UIMoneyWheel/Panel/Button");
            Assert.Contains("Diamond X 10", Tip(Holiday + "UIMoneyWheel"));
            Assert.Equal(money - 50 + 10, Money);
            Assert.Equal(100, Singleton<HolidayData>.Instance.GetMoneyWheelCost());
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void TopUpAndSpendingRewardsAreClaimedOnce()
        {
            OpenHoliday(EM_HolidayType.MONEY_CHARGE_REWARD, "UIMoneyCharge" + List + "/Tornevex.HolidayMoneyCharge_info/Button");
            Click(Holiday + "UIMoneyCharge" + List + "/Tornevex.HolidayMoneyCharge_info/Button");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UIMoneyCharge"));
            Assert.Contains("txtBuy \"" + Lang("Common_AlreadyGot") + "\"", game.Run("dump " + Holiday + "UIMoneyCharge" + List));
            Assert.True(Singleton<HolidayData>.Instance.IsMoneyChargeRewardGetted(1));
            Click(Holiday + "UIMoneyCharge/UIItemsTip");

            string tab = Holiday + "PanelTab/TabList/Viewport/Content/MONEY_CONSUME_REWARD/Button";
            Open(tab, Holiday + "UIMoneyConsume" + List + "/Tornevex.HolidayMoneyConsume_info/Button");
            Click(Holiday + "UIMoneyConsume" + List + "/Tornevex.HolidayMoneyConsume_info/Button");
            Assert.Contains("Gold X 3.600K", Tip(Holiday + "UIMoneyConsume"));
            Assert.True(Singleton<HolidayData>.Instance.IsMoneyConsumeRewardGetted(1));
            Assert.Equal(1, Sent("C2S_HolidayMoneyChargeReward"));
            Assert.Equal(1, Sent("C2S_HolidayMoneyConsumeReward"));
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void TheFreeSlotsSpinStopsTheReelsAndGrantsTheReward()
        {
            long stone = Singleton<MoneyData>.Instance.GetStone();
            OpenHoliday(EM_HolidayType.SLOTS, "UISlot/Panel/ButtonFree");
            game.WaitFor(Holiday + "UISlot/Panel/List3/Viewport/Content/14", null);
            Click(Holiday + "UISlot/Panel/ButtonFree");
            Assert.Contains("Stone X 10", Tip(Holiday + "UISlot"));
            Assert.Equal(stone + 10, Singleton<MoneyData>.Instance.GetStone());
            Assert.Equal(0, Singleton<HolidayData>.Instance.GetSlotFreeTimes());
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void FestivalItemsAreGotFreeThenExchangedForARewardAndTheSignInRewardIsClaimed()
        {
            int items = Singleton<HolidayData>.Instance.GetJrExchangeMoney();
            OpenHoliday(EM_HolidayType.JR_EXCHANGE, "UIExchange/Panel/ButtonFree");
            Click(Holiday + "UIExchange/Panel/ButtonFree");
            game.WaitFor(null, "TxtNumber \"" + (items + 1) + "\"");
            Assert.False(game.Run("dump " + Holiday + "UIExchange/Panel/Button").StartsWith("error:"));
            Click(Holiday + "UIExchange" + List + "/Tornevex.HolidayJrExchange_info/Button");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UIExchange"));
            Assert.Equal(items + 1 - 5, Singleton<HolidayData>.Instance.GetJrExchangeMoney());
            Click(Holiday + "UIExchange/UIItemsTip");

            string tab = Holiday + "PanelTab/TabList/Viewport/Content/JR_SIGN/Button";
            Open(tab, Holiday + "UIJrSign" + List + "/Tornevex.HolidayJrSign_info/Button");
            Click(Holiday + "UIJrSign" + List + "/Tornevex.HolidayJrSign_info/Button");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UIJrSign"));
            Assert.Equal(0, Singleton<HolidayData>.Instance.GetJrSignState(1));
            Assert.Equal(new[] { 1, 1, 1 }, new[] { Sent("C2S_HolidayJRBuy"), Sent("C2S_HolidayJRExchange"), Sent("C2S_HolidayJRSign") });
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void ADiscountedBoxIsBoughtWithDiamonds()
        {
            int money = Money;
            OpenHoliday(EM_HolidayType.DISCOUNT_SALE_BUY, "UIDiscount" + List + "/Tornevex.HolidayDiscountSale_info/Button");
            Press(Holiday + "UIDiscount" + List, 1);
            Assert.Contains("Diamond X 100", Tip(Holiday + "UIDiscount"));
            Assert.Equal(money - 50 + 100, Money);
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void DailyTopUpAndMonthlyLeapRewardsAreClaimed()
        {
            OpenHoliday(EM_HolidayType.DAILY_CHARGE, "UIDailyCharge" + List + "/Tornevex.HolidayDailyCharge_info/Button");
            Click(Holiday + "UIDailyCharge" + List + "/Tornevex.HolidayDailyCharge_info/Button");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UIDailyCharge"));
            Assert.True(Singleton<HolidayData>.Instance.IsRewardGetted(EM_HolidayType.DAILY_CHARGE, 1));
            Click(Holiday + "UIDailyCharge/UIItemsTip");

            string tab = Holiday + "PanelTab/TabList/Viewport/Content/MONTH_LEAP/Button";
            Open(tab, Holiday + "UIMonthLeap" + List + "/Tornevex.HolidayMonthLeap_info/Button");
            Click(Holiday + "UIMonthLeap" + List + "/Tornevex.HolidayMonthLeap_info/Button");
            Assert.Contains("Diamond X 50", Tip(Holiday + "UIMonthLeap"));
            Assert.Empty(Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONTH_LEAP).hdata.canRewards);
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void ACastleTimesRewardIsClaimedWhenItsGoalIsReached()
        {
            string times = "UITimes" + EM_HolidayType.DEFEND_TIMES;
            string list = OpenHoliday(EM_HolidayType.DEFEND_TIMES, times + List + "/Tornevex.HolidayTimes_info/Button");
            Assert.Contains("txtDesc2 \"Times: 6/5\"", game.WaitFor(null, "Times: 6/10"));
            Press(Holiday + times + List, 1);
            Assert.Contains("Gold X 7.200K", Tip(Holiday + times));
            Assert.True(Singleton<HolidayData>.Instance.IsRewardGetted(EM_HolidayType.DEFEND_TIMES, 2));
            Assert.Equal(1, Sent("C2S_HolidayDefendTimes"));
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void ARedBagIsOpenedAndAPushedBagCountShows()
        {
            int money = Money;
            OpenHoliday(EM_HolidayType.RED_BAG, "UIRedBag/PanelBag/Button");
            Click(Holiday + "UIRedBag/PanelBag/Button");
            Assert.Contains("Diamond X 8", Tip(Holiday + "UIRedBag"));
            Assert.Contains("TxtNumber3 \"1\"", game.Run("dump " + Holiday + "UIRedBag/PanelBag"));
            Assert.Equal(money + 8, Money);

            game.Server.Push("S2C_HolidayPushRedBagHData");
            game.WaitFor(null, "TxtNumber3 \"3\"");
            Assert.Equal(3, Singleton<HolidayData>.Instance.GetTimes(EM_HolidayType.RED_BAG));
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void PushesStartAnEventAndMoveTheEventsCounters()
        {
            string tabs = Open("UIRoot/Scroll View/Viewport/Content/Holiday", Holiday + "PanelTab/TabList/Viewport/Content/RED_BAG");
            Assert.DoesNotContain("ARENA_TIMES", tabs);
            game.Server.Push("S2C_HolidayPushStart");
            game.WaitFor(Holiday + "PanelTab/TabList/Viewport/Content/ARENA_TIMES", null);
            Assert.True(Singleton<HolidayData>.Instance.IsOpen(EM_HolidayType.ARENA_TIMES));

            foreach (string push in new[] { "MoneyWheelMoney", "MoneyChargeMoney", "MoneyConsumeMoney", "MoneyChargeDailyHData", "MoneyMonthLeapHData" })
                game.Server.Push("S2C_HolidayPush" + push);
            HolidayData data = Singleton<HolidayData>.Instance;
            for (int i = 0; i < 50 && data.GetMoneyConsumeConsume() != 1200; i++) game.Run("wait 0.1");
            Assert.Equal(new[] { 300, 650, 1200 }, new[] { data.GetMoneyWheelCharge(), data.GetMoneyChargeCharge(), data.GetMoneyConsumeConsume() });
            for (int i = 0; i < 50 && !data.IsRewardCanGet(EM_HolidayType.MONTH_LEAP, 2); i++) game.Run("wait 0.1");
            Assert.True(data.IsRewardCanGet(EM_HolidayType.DAILY_CHARGE, 2));
            Assert.True(data.IsRewardCanGet(EM_HolidayType.MONTH_LEAP, 2));
            Close(Holiday + "bg/Panel/btnClose", Holiday);
        }

        [Fact]
        public void TheActivityListShowsTodaysSignAndTheMysteryShopBuysAndRefreshes()
        {
            string activity = Open("UIRoot/u_top_bg/Button_activity", Layer + "UIActivity/list/Viewport/Content/Arena");
            Assert.Contains("Text \"" + Lang("Sign_IS_Signed") + "\"", activity);

            int money = Money;
            string shop = Layer + "UIRandomShop/shopList/Viewport/Content/";
            Open(Layer + "UIActivity/list/Viewport/Content/MysteryShop/btn", shop + "4");
            Click(shop + "1/Button");
            Assert.Contains("Stone X 20", Tip(Layer + "UIRandomShop"));
            Assert.Contains("txtBuy \"" + Lang("Shop_Random_Had_Buy") + "\"", game.Run("dump " + shop + "1"));
            Assert.Equal(1, GlobalVar.Me.randomShopData.black_list[0].status);
            Assert.Equal(money - 30, Money);
            Click(Layer + "UIRandomShop/UIItemsTip");

            Click(Layer + "UIRandomShop/btnPanel2/btnRefresh");
            for (int i = 0; i < 50 && GlobalVar.Me.randomShopData.black_list[0].status != 0; i++) game.Run("wait 0.1");
            Assert.Equal(0, GlobalVar.Me.randomShopData.black_list[0].status);
            Assert.Equal(money - 30 - 20, Money);
            Close(Layer + "UIRandomShop/btnClose", Layer + "UIRandomShop");
            Close(Layer + "UIActivity/btnClose", Layer + "UIActivity");
        }

        [Fact]
        public void ALevelRewardIsClaimedAndLeavesTheList()
        {
            string unit = Layer + "UICustoms/list/Viewport/Content/partener_0";
            Assert.Contains("Owl", Open("UIRoot/Scroll View/Viewport/Content/Petbonus", unit));
            Click(unit + "/Button_1");
            for (int i = 0; i < 50 && !game.Run("dump " + Layer + "UICustoms").StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.Empty(Singleton<PetData>.Instance.GetLevelRewards());
            Assert.Equal(1, Sent("C2S_PartnerGetExtraReward"));
            Assert.StartsWith("error:", game.Run("dump UIRoot/Scroll View/Viewport/Content/Petbonus"));
        }

        [Fact]
        public void TheOpeningFestivalRewardOfTheDayIsClaimed()
        {
            string day = Layer + "UIFestivity/List/Viewport/Content/3";
            Assert.Contains("Reach level 50", Open("UIRoot/Scroll View/Viewport/Content/OpenServer", day + "/txtName"));
            Click(day + "/Button");
            Assert.Contains("Stone X 10", Tip(Layer + "UIFestivity"));
            Assert.True(Singleton<FestivityData>.Instance.IsFstvGot(3));
            Assert.Contains("txtBuy \"" + Lang("Festivity_GOT") + "\"", game.Run("dump " + day));
            Close(Layer + "UIFestivity/btnClose", Layer + "UIFestivity");
        }

        [Fact]
        public void AnAchievementIsClaimedAndTheNextStepShows()
        {
            int money = Money;
            string unit = Layer + "UIAchievement/achievementList/Viewport/Content/1";
            Assert.Contains("Rich I\"", Open("UIRoot/u_top/Panel_rank/Button_achevements", unit + "/btnGet"));
            Click(unit + "/btnGet");
            game.WaitFor(null, "Rich II");
            Assert.Equal(money + 20, Money);
            Assert.Equal(2, GlobalVar.Me.achievementData.achievements.First(a => a.type == 1).index);
            Assert.Contains("txtCount \"" + Singleton<AchievementData>.Instance.GetCompleteCount() + "/12\"", game.Run("dump " + Layer + "UIAchievement"));
            Close(Layer + "UIAchievement/btnClose", Layer + "UIAchievement");
        }

        [Fact]
        public void ChatShowsTheChannelsAndAPushedLine()
        {
            int unread = Singleton<ChatData>.Instance.GetUnReadCountAll();
            string chat = Open("UIRoot/u_bottom_bg/Panel_chat/Button_chat", Layer + "UIChat/chatList/Viewport/Content/0");
            Assert.Contains("Brenna: Anyone for the guild war tonight?", chat);
            game.Server.Push("S2C_PushChatSay");
            game.WaitFor(null, "txtContent \"Mirela: Lucky wheel gave me 50 diamonds!\"");
            Assert.Contains("Text_chat \"Mirela: Lucky wheel", game.Run("dump UIRoot/u_bottom_bg/Panel_chat"));
            Assert.Equal(unread + 1, Singleton<ChatData>.Instance.GetUnReadCountAll());
            Click(Layer + "UIChat/btnGuild");
            Assert.Contains("Oskar: Boss at 8.", game.WaitFor(null, "Oskar: Boss at 8."));
            Close(Layer + "UIChat/btnClose", Layer + "UIChat");
        }

        [Fact]
        public void ARenameRefusesNamesOfTheWrongLengthThenChangesTheName()
        {
            string name = GlobalVar.Me.name;
            Open("UIRoot/u_top/Panel_rank/Button_setup", Layer + "UISetting/Bnt_gaiming");
            Assert.Contains(Lang("Rename_Name_So_Short"), Rename("Al"));
            Assert.Contains(Lang("Rename_Name_So_Long"), Rename("AldricTheBrave"));
            Assert.Equal(0, Sent("C2S_ChangeName"));
            Rename("Aldric II");
            game.WaitFor(null, "txt_name \"Aldric II\"");
            Assert.Equal("Aldric II", Singleton<PlayerData>.Instance.GetName());
            Assert.Equal(1, GlobalVar.Me.otherData.changeNum);

            // the second change costs diamonds: back to the first name
            int money = Money;
            Rename(name);
            game.WaitFor(null, "txt_name \"" + name + "\"");
            Assert.Equal(money - GameConst_info.GetIntValue("CHANGE_NAME_COST"), Money);
            Close(Layer + "UISetting/btnClose", Layer + "UISetting");
        }

        // Types the name on the rename panel and confirms: the tips that show.
        string Rename(string name)
        {
            Open(Layer + "UISetting/Bnt_gaiming", Layer + "UIRename/panel/btnOk");
            Commands.Find(Layer + "UIRename").transform.Find("InputField").GetComponent<InputField>();
            game.Run("type " + Layer + "UIRename/InputField " + name);
            Click(Layer + "UIRename/panel/btnOk");
            game.Run("wait 0.5");
            string tips = game.Run("dump UIRoot/LayerPop");
            game.Run("wait 1");
            if (!game.Run("dump " + Layer + "UIRename").StartsWith("error:")) Close(Layer + "UIRename/btnClose", Layer + "UIRename");
            return tips;
        }

        // UISetting hides its gift button (Bnt_libao) when it starts: its bound tap opens the code panel.
        [Fact]
        public void AGiftCodeGivesItsItems()
        {
            int money = Money;
            Open("UIRoot/u_top/Panel_rank/Button_setup", Layer + "UISetting/Bnt_gaiming");
            GameObject gift = Commands.Find(Layer + "UISetting").transform.Find("Bnt_libao").gameObject;
            Assert.False(gift.activeSelf);
            gift.GetComponent<EventTrigger>().Fire(EventTriggerType.PointerClick, new PointerEventData());
            game.WaitFor(Layer + "UIPackage/btnOk", null);
            Commands.Find(Layer + "UIPackage").transform.Find("InputField").GetComponent<InputField>();
            game.Run("type " + Layer + "UIPackage/InputField TORNEVEX2026");
            Click(Layer + "UIPackage/btnOk");
            Assert.Contains("X100", game.WaitFor(Layer + "UIReceive/shopList/Viewport/Content/1", null));
            Assert.Equal(money + 100, Money);
            Assert.Equal(1, Sent("C2S_UseCode"));
            Close(Layer + "UIReceive/btnOk", Layer + "UIReceive");
            Close(Layer + "UIPackage/btnClose", Layer + "UIPackage");
            Close(Layer + "UISetting/btnClose", Layer + "UISetting");
        }

        [Fact]
        public void TheShopSellsGoldForDiamonds()
        {
            int money = Money;
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            string pack = "UIRoot/LayerMenu/UIShop/shopList/Viewport/Content/16";
            Assert.Contains("txtTime \"" + Lang("Shop_Buy_Times") + "10\"", Open("UIRoot/u_bottom/Button6", pack + "/Button"));
            Click(pack + "/Button");
            Assert.Contains("txtMsg_2 \"50\"", game.WaitFor(Layer + "shopTip/panel/btnOk", null));
            Click(Layer + "shopTip/panel/btnOk");
            game.WaitFor(null, Lang("Shop_Buy_Times") + "9");
            Assert.Equal(money - 50, Money);
            Assert.True(Singleton<MoneyData>.Instance.GetGold() > gold);
            Assert.Equal(1, Singleton<ShopData>.Instance.GetBuyGoldTimes());
            Close("UIRoot/LayerMenu/UIShop/btnClose", "UIRoot/LayerMenu/UIShop");
        }

        [Fact]
        public void ATopUpGoesToTheAccountSdkAndGrantsNothingUnpaid()
        {
            int money = Money;
            int charge = GlobalVar.Me.totalCharge;
            string pack = "UIRoot/LayerMenu/UIShop/shopList/Viewport/Content/2";
            Assert.Contains("txtCost \"$4.99\"", Open("UIRoot/u_bottom/Button6", pack + "/Button"));
            int sent = game.Received().Length;
            List<string> log = new List<string>();
            Application.LogCallback listen = (text, stack, type) => { lock (log) log.Add(text); };
            bool enabled = Debug.unityLogger.logEnabled;
            Debug.unityLogger.logEnabled = true;
            Application.logMessageReceived += listen;
            try
            {
                Click(pack + "/Button");
                game.Run("wait 1");
            }
            finally
            {
                Application.logMessageReceived -= listen;
                Debug.unityLogger.logEnabled = enabled;
            }
            Assert.Contains("No Java class here: com.lorvoto.iabplugin.IABPurchase.purchase", log);
            Assert.Equal(money, Money);
            Assert.Equal(charge, GlobalVar.Me.totalCharge);
            Assert.DoesNotContain(game.Received().Skip(sent), m => m.Contains("Shop") || m.Contains("Charge"));
            Close("UIRoot/LayerMenu/UIShop/btnClose", "UIRoot/LayerMenu/UIShop");
        }

        static string Lang(string key) { return Singleton<LangData>.Instance.Get("client_lang_info_name_" + key); }
    }

    // A player who has not signed in today gets the sign panel when entering, from a data folder where
    // the example player's sign-in status says so.
    public class SignTests
    {
        [Fact]
        public void TheSignPanelOpensOnEntryAndSignsTodayIn()
        {
            string data = Path.Combine(Path.GetTempPath(), "tornevex-unsigned-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            string player = Path.Combine(data, "S2C_GetPlayerData.json");
            File.WriteAllText(player, File.ReadAllText(player).Replace("\"signData\": {\"status\": 1", "\"signData\": {\"status\": 0"));
            try
            {
                using (GameSession game = new GameSession(true, data))
                {
                    string sign = game.WaitFor("UIRoot/LayerUI/UISign/btnSign", null);
                    Assert.Contains("Text1 \"3\"", sign);
                    long stone = Singleton<MoneyData>.Instance.GetStone();
                    game.Run("click UIRoot/LayerUI/UISign/btnSign");
                    game.WaitFor("UIRoot/LayerUI/UISign/UIItemsTip/items/Viewport/Content/0", null);
                    Assert.Contains("Stone X 5", game.Run("dump UIRoot/LayerUI/UISign/UIItemsTip"));
                    Assert.True(Singleton<SignData>.Instance.IsSignToday());
                    Assert.Equal(stone + 5, Singleton<MoneyData>.Instance.GetStone());
                    Assert.Contains("C2S_Sign", game.Received());
                    Assert.Contains("imgCheck", game.Run("dump UIRoot/LayerUI/UISign/ImageList/UnitSing3"));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
    }
}
