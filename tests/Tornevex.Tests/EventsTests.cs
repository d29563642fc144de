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

        // The server's reason for a refusal shows; its OK closes it.
        void Refused()
        {
            game.WaitFor(null, Singleton<LangData>.Instance.Get("retcode_lang_info_lang_1108"));
            Close("UIRoot/LayerPop/UITip/panel/btnOkMid", "UIRoot/LayerPop/UITip");
        }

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
            // a refused claim shows no reward and a refused refresh costs nothing and keeps the tasks
            int tasks = GlobalVar.Me.taskData.taskInfos.Count;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "{\"ret\": 1108}");
            using (game.Serve("S2C_TaskGetReward", "{\"ret\": 1108}"))
            {
                Click(Layer + "UITask/list/Viewport/Content/1/Button");
                Refused();
            }
            game.Server.Push("S2C_TaskRefresh", file);
            File.Delete(file);
            Refused();
            Assert.StartsWith("error:", game.Run("dump " + Layer + "UITask/UIItemsTip"));
            Assert.Equal(tasks, GlobalVar.Me.taskData.taskInfos.Count);
            Assert.Equal(money, Money);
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
            // each of the twelve cells shows its reward
            Assert.Contains("Txt_ico \"X200\"", OpenHoliday(EM_HolidayType.LUCKY_WHEEL, "UILuckyWheel/Panel/ButtonFree"));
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
            string wheel = OpenHoliday(EM_HolidayType.MONEY_WHEEL, "UIMoneyWheel/Panel/Button");
            Assert.Contains("TexMoney \"50\"", wheel);
            Assert.Contains("Txt_ico \"X200\"", wheel);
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
        public void TheShopSellsGoldAndTheSoulChestForDiamonds()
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
            // the soul chest: its own price and a day of the stone buff, not the gold pack tapped before
            int buff = Singleton<BuffData>.Instance.GetStoneBuffLeftTime();
            Click("UIRoot/LayerMenu/UIShop/shopList/Viewport/Content/17/Button");
            Assert.Contains("txtMsg_2 \"100\"", game.WaitFor(Layer + "shopTip/panel/btnOk", null));
            Click(Layer + "shopTip/panel/btnOk");
            game.Run("wait 1");
            Assert.Equal(money - 150, Money);
            Assert.True(Singleton<BuffData>.Instance.GetStoneBuffLeftTime() > buff + 86000);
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

namespace Tornevex.Tests
{
    using System.Collections.Generic;
    using cs;
    using UnityEngine;
    using Xunit;

    // The rules under the events, reward, social and shop jobs, through the game's data managers and
    // handlers on a player made here (the configs shipped, a root for the managers' listeners).
    public class EventsRulesTests
    {
        class TestRoot : UIRoot
        {
            protected override void InitPrefabPath()
            {
                prefab_path = "UI/Main/";
                prefab_name = "UIMain";
            }

            protected override void BindListeners() { }

            protected override void OnStart() { }
        }

        readonly int now;

        public EventsRulesTests()
        {
            Singleton<LangData>.Instance.Load();
            Singleton<DbcLoader>.Instance.LoadAll();
            PlayerLoop.Reset();
            TestRoot root = new GameObject("Main").AddComponent<TestRoot>();
            PlayerLoop.Frame();
            GlobalVar.LayerPop = root.PushPanel<LayerPop>();
            GlobalVar.Me = new PlayerInfo
            {
                name = "Aldric",
                moneyData = new MoneyDataInfo { money = 500, gold = "1000" },
                holidayData = new HolidayDataInfo(),
                taskData = new TaskDataInfo(),
                achievementData = new AchievementDataInfo(),
                signData = new SignDataInfo(),
                shopData = new ShopDataInfo(),
                chatData = new ChatDataInfo(),
                msgCountData = new MsgCountInfo(),
                festivityData = new FestivityDataInfo { days = 3, maxDays = 7 },
                randomShopData = new RandomShopDataInfo(),
                weaponTaskData = new WeaponTaskDataInfo(),
                statisticsData = new StatisticsDataInfo { maxLevel = 40, maxdps = "0", gotGold = "0" },
            };
            for (int id = 10; id <= 17; id += 7) GlobalVar.Me.weaponTaskData.weapon_task_infos.Add(new WeaponTaskUnitInfo { id = id, status = 3 });
            Singleton<MoneyData>.Instance.Init();
            Singleton<StatisticsData>.Instance.Init();
            now = Singleton<TimeUtils>.Instance.serverTime;
        }

        HolidayUnitInfo Holiday(EM_HolidayType type, HDataInfo hdata, int open = -100, int end = 100)
        {
            HolidayUnitInfo info = new HolidayUnitInfo { em_holidayType = (int)type, cfgid = "hd_2024_1", open_time = now + open, end_time = now + end, hdata = hdata };
            GlobalVar.Me.holidayData.holidays.Add(info);
            return info;
        }

        static HDataInfo Data(int value = 0, int money = 0, int[] got = null, int[] can = null)
        {
            HDataInfo data = new HDataInfo { value = value, money = money };
            data.getRewards.AddRange(got ?? new int[0]);
            data.canRewards.AddRange(can ?? new int[0]);
            return data;
        }

        [Fact]
        public void AnEventCountsOnlyBetweenItsOpenAndEndTimes()
        {
            HolidayData holidays = Singleton<HolidayData>.Instance;
            Holiday(EM_HolidayType.DEFEND_TIMES, Data(1));
            Holiday(EM_HolidayType.ARENA_TIMES, Data(1), 50, 100);
            Holiday(EM_HolidayType.JR_EXCHANGE, Data(0, 4), -100, -1);

            Assert.True(holidays.IsOpen(EM_HolidayType.DEFEND_TIMES));
            Assert.InRange(holidays.GetLeftTime(EM_HolidayType.DEFEND_TIMES), 99, 100);
            Assert.False(holidays.IsOpen(EM_HolidayType.ARENA_TIMES));
            Assert.Equal(0, holidays.GetLeftTime(EM_HolidayType.JR_EXCHANGE));
            Assert.False(holidays.IsOpen(EM_HolidayType.SLOTS));

            holidays.AddTimes(EM_HolidayType.DEFEND_TIMES, 2);
            holidays.AddTimes(EM_HolidayType.ARENA_TIMES, 2);
            holidays.AddJrExchangeMoney(5);
            Assert.Equal(3, holidays.GetTimes(EM_HolidayType.DEFEND_TIMES));
            Assert.Equal(1, holidays.GetTimes(EM_HolidayType.ARENA_TIMES));
            Assert.Equal(4, holidays.GetJrExchangeMoney());
        }

        [Fact]
        public void TheMoneyWheelRollsWhenTheChargeLimitIsReachedAndItsStepsEndAtTheLast()
        {
            HolidayData holidays = Singleton<HolidayData>.Instance;
            HolidayUnitInfo wheel = Holiday(EM_HolidayType.MONEY_WHEEL, Data(0, 80));
            Assert.Equal(new[] { 50, 100, 10 }, new[] { holidays.GetMoneyWheelCost(), holidays.GetMoneyWheelLimit(), holidays.GetMoneyWheelReward(1) });
            Assert.False(holidays.IsMoneyWheelCanRoll());

            wheel.hdata.money = 100;
            Assert.True(holidays.IsMoneyWheelCanRoll());
            Singleton<MoneyData>.Instance.SetMoney(49);
            Assert.False(holidays.IsMoneyWheelCanRoll());

            Singleton<MoneyData>.Instance.SetMoney(5000);
            wheel.hdata = Data(5, 600);
            Assert.Equal(300, holidays.GetMoneyWheelCost());
            Assert.True(holidays.IsMoneyWheelCanRoll());
            holidays.AddMoneyWheelTimes();
            Assert.Equal(300, holidays.GetMoneyWheelCost());
            Assert.False(holidays.IsMoneyWheelCanRoll());
        }

        [Fact]
        public void RewardStatesAndRedDotsFollowTheClaimedAndClaimableIndexes()
        {
            HolidayData holidays = Singleton<HolidayData>.Instance;
            Holiday(EM_HolidayType.JR_SIGN, Data(2, 0, new[] { 1 }, new[] { 2 }));
            Assert.Equal(new[] { 0, 1, 2 }, new[] { holidays.GetJrSignState(1), holidays.GetJrSignState(2), holidays.GetJrSignState(3) });
            Assert.True(holidays.HolidayUnitRedDot(EM_HolidayType.JR_SIGN));
            holidays.SetRewardGetted(EM_HolidayType.JR_SIGN, 2);
            Assert.Equal(0, holidays.GetJrSignState(2));
            Assert.False(holidays.HolidayUnitRedDot(EM_HolidayType.JR_SIGN));

            // a day passed unclaimed is lost
            Holiday(EM_HolidayType.JR_SIGN, Data(3, 0, new[] { 1 }));
            GlobalVar.Me.holidayData.holidays.RemoveAt(0);
            Assert.Equal(-1, holidays.GetJrSignState(2));

            HolidayUnitInfo times = Holiday(EM_HolidayType.DEFEND_TIMES, Data(6, 0, new[] { 1 }));
            Assert.True(holidays.HolidayUnitRedDot(EM_HolidayType.DEFEND_TIMES));
            times.hdata.getRewards.Add(2);
            Assert.False(holidays.HolidayUnitRedDot(EM_HolidayType.DEFEND_TIMES));

            Holiday(EM_HolidayType.MONEY_CONSUME_REWARD, Data(0, 199));
            Assert.False(holidays.HolidayUnitRedDot(EM_HolidayType.MONEY_CONSUME_REWARD));
            GlobalVar.Me.holidayData.holidays[2].hdata.money = 200;
            Assert.True(holidays.HolidayUnitRedDot(EM_HolidayType.MONEY_CONSUME_REWARD));
        }

        [Fact]
        public void FestivalItemsAreSpentOnlyWhenEnoughAndTheFreeGetIsDaily()
        {
            HolidayData holidays = Singleton<HolidayData>.Instance;
            Holiday(EM_HolidayType.JR_EXCHANGE, Data(0, 12));
            Assert.Equal(1, holidays.JrExchangeFreeTimes());
            Assert.True(holidays.HolidayUnitRedDot(EM_HolidayType.JR_EXCHANGE));
            Assert.False(holidays.CostJrExchangeMoney(20));
            Assert.Equal(12, holidays.GetJrExchangeMoney());
            Assert.True(holidays.CostJrExchangeMoney(12));
            Assert.Equal(0, holidays.GetJrExchangeMoney());

            holidays.CostJrExchangeFreeTimes();
            new HolidayHandler().on_S2C_HolidayJRBuy(new S2C_HolidayJRBuy());
            Assert.Equal(0, holidays.JrExchangeFreeTimes());
            Assert.Equal(GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_BUY"), holidays.GetJrExchangeMoney());
            Assert.False(holidays.HolidayUnitRedDot(EM_HolidayType.JR_EXCHANGE));
        }

        [Fact]
        public void ARedBagCountsTheOpeningAndTheDiamondsItGave()
        {
            Holiday(EM_HolidayType.RED_BAG, Data(2, 4, new[] { 1, 15 }));
            S2C_HolidayRedBag bag = new S2C_HolidayRedBag();
            bag.items.Add(new ItemInfo { type = 1, id = 90001, num = 8 });
            bag.items.Add(new ItemInfo { type = 1, id = 90003, num = 30 });
            new HolidayHandler().on_S2C_HolidayRedBag(bag);

            HDataInfo data = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.RED_BAG).hdata;
            Assert.Equal(1, data.value);
            Assert.Equal(new[] { 2, 23 }, data.getRewards);
            Assert.Equal(508, Singleton<MoneyData>.Instance.GetMoney());
            Assert.True(Singleton<HolidayData>.Instance.HolidayUnitRedDot(EM_HolidayType.RED_BAG));
        }

        [Fact]
        public void AnAchievementClaimMovesToTheNextStepOrEndsTheLine()
        {
            AchievementData achievements = Singleton<AchievementData>.Instance;
            List<AchievementUnitInfo> list = GlobalVar.Me.achievementData.achievements;
            list.Add(new AchievementUnitInfo { type = 1, index = 1, status = 2 });
            list.Add(new AchievementUnitInfo { type = 3, index = 3, status = 2 });
            Assert.Equal(2, achievements.GetCompleteCount());
            Assert.True(achievements.IsShowRedDot());

            AchievementHandler handler = new AchievementHandler();
            handler.on_S2C_AchievementGetReward(new S2C_AchievementGetReward { ret = 1, id = 101 });
            Assert.Equal(new[] { 1, 2 }, new[] { list[0].index, list[0].status });

            handler.on_S2C_AchievementGetReward(new S2C_AchievementGetReward { id = 101 });
            Assert.Equal(new[] { 2, 1 }, new[] { list[0].index, list[0].status });
            Assert.Equal(520, Singleton<MoneyData>.Instance.GetMoney());

            handler.on_S2C_AchievementGetReward(new S2C_AchievementGetReward { id = 303 });
            Assert.Equal(new[] { 3, 3 }, new[] { list[1].index, list[1].status });
            Assert.True(achievements.IsCompleteAchiev(3));
            Assert.Equal(4, achievements.GetCompleteCount());
            Assert.Equal(0.05, achievements.GetDpsAddRatio(), 6);
            Assert.False(achievements.IsShowRedDot());
        }

        [Fact]
        public void EveryThirdTaskRewardBlessesTheAttackAndARefusedClaimChangesNothing()
        {
            TaskDataInfo tasks = GlobalVar.Me.taskData;
            tasks.taskNum = 1;
            for (int id = 1; id <= 3; id++) tasks.taskInfos.Add(new TaskUnitInfo { id = id, status = 2 });
            TaskHandler handler = new TaskHandler();

            handler.on_S2C_TaskGetReward(new S2C_TaskGetReward { ret = 5, id = 1 });
            Assert.Equal(2, tasks.taskInfos[0].status);
            handler.on_S2C_TaskGetReward(new S2C_TaskGetReward { id = 1 });
            Assert.Equal(new[] { 3, 2, 0 }, new[] { tasks.taskInfos[0].status, tasks.taskNum, tasks.power });
            Assert.Equal(510, Singleton<MoneyData>.Instance.GetMoney());

            handler.on_S2C_TaskGetReward(new S2C_TaskGetReward { id = 2 });
            Assert.Equal(new[] { 0, 1 }, new[] { tasks.taskNum, tasks.power });
            Assert.Equal(0.1, Singleton<TaskData>.Instance.GetDpsAddRatio(), 6);
            Assert.False(Singleton<TaskData>.Instance.IsFinishAllTask());
            Assert.True(Singleton<TaskData>.Instance.HasRedPoint());
        }

        [Fact]
        public void SigningRewardsTheDayOfItsTableAndARefusedSignChangesNothing()
        {
            SignDataInfo sign = GlobalVar.Me.signData;
            sign.days = 1;
            sign.totalDays = 15;
            new SignHandler().on_S2C_Sign(new S2C_Sign { ret = 3 });
            Assert.False(Singleton<SignData>.Instance.IsSignToday());

            new SignHandler().on_S2C_Sign(new S2C_Sign());
            Assert.True(Singleton<SignData>.Instance.IsSignToday());
            Assert.Equal(2, Singleton<SignData>.Instance.GetSignedType());
            Assert.Equal(510, Singleton<MoneyData>.Instance.GetMoney());
        }

        [Fact]
        public void AChargeCountsForItsProductAndTheChargeLevelFollowsTheTotal()
        {
            ShopData shop = Singleton<ShopData>.Instance;
            Assert.True(shop.IsFirstPay(2));
            Assert.Equal(1, shop.GetCurChargeLevelInfo().id);
            Assert.False(shop.CompleteAllChargeTarget());

            new ShopHandler().on_S2C_ChargePush(new S2C_ChargePush { index = 2, is_first = 1, add_money = 630, total_charge = 10 });
            Assert.False(shop.IsFirstPay(2));
            Assert.True(shop.IsFirstPay(3));
            Assert.Equal(1, GlobalVar.Me.shopData.firstPay);
            Assert.Equal(1130, Singleton<MoneyData>.Instance.GetMoney());
            Assert.Equal(3, shop.GetCurChargeLevelInfo().id);

            new ShopHandler().on_S2C_ChargePush(new S2C_ChargePush { index = 2, total_charge = 50 });
            Assert.Equal(2, GlobalVar.Me.shopData.chargeInfos[0].count);
            Assert.True(shop.CompleteAllChargeTarget());
        }

        [Fact]
        public void AMysteryShopBuyCostsItsPriceOnceAndARefusedBuyCostsNothing()
        {
            List<RandomShopItemInfo> items = GlobalVar.Me.randomShopData.black_list;
            items.Add(new RandomShopItemInfo { id = 3 });
            items.Add(new RandomShopItemInfo { id = 2 });
            ShopHandler handler = new ShopHandler();
            handler.on_S2C_RandomShopBlackShopBuy(new S2C_RandomShopBlackShopBuy { ret = 2, index = 2 });
            Assert.Equal(0, items[1].status);
            Assert.Equal(500, Singleton<MoneyData>.Instance.GetMoney());

            handler.on_S2C_RandomShopBlackShopBuy(new S2C_RandomShopBlackShopBuy { index = 2 });
            Assert.Equal(new[] { 0, 1 }, new[] { items[0].status, items[1].status });
            Assert.Equal(470, Singleton<MoneyData>.Instance.GetMoney());
            Assert.Equal(20, Singleton<MoneyData>.Instance.GetStone());
            Assert.Equal(20, Singleton<ShopRandomData>.Instance.GetBlackRefreshCost());
        }

        [Fact]
        public void ChatKeepsTheLastFiftyLinesOfEachChannel()
        {
            ChatData chat = Singleton<ChatData>.Instance;
            chat.Init();
            for (int i = 1; i <= 51; i++) chat.AddNewChat(new ChatUnitInfo { chatType = 1, player_name = "P" + i, content = "hi" });
            chat.AddNewChat(new ChatUnitInfo { chatType = 2, player_name = "G", content = "guild" });

            Assert.Equal(50, GlobalVar.Me.chatData.worldChats.Count);
            Assert.Equal("P2: hi", chat.GetChatText(GlobalVar.Me.chatData.worldChats[0]));
            Assert.Single(GlobalVar.Me.chatData.guildChats);
            Assert.Equal(52, chat.GetUnReadCountAll());
            Assert.Equal("G: guild", chat.GetChatText(chat.GetLastChatInfo()));
        }

        [Fact]
        public void ANameIsSixToTwelveWideAndAWideLetterCountsTwice()
        {
            Assert.Equal((int)PlayerData.ValidCode.TooShort, PlayerData.IsPlayerNameValid("Aldri"));
            Assert.Equal((int)PlayerData.ValidCode.OK, PlayerData.IsPlayerNameValid("Aldric"));
            Assert.Equal((int)PlayerData.ValidCode.OK, PlayerData.IsPlayerNameValid("AldricTheBra"));
            Assert.Equal((int)PlayerData.ValidCode.TooLong, PlayerData.IsPlayerNameValid("AldricTheBrav"));
            Assert.Equal((int)PlayerData.ValidCode.OK, PlayerData.IsPlayerNameValid("骑士王"));
            Assert.Equal((int)PlayerData.ValidCode.TooShort, PlayerData.IsPlayerNameValid("骑士"));
        }

        [Fact]
        public void NewMailCountsAsSystemOrSocialAndABroadcastNotAtAll()
        {
            MailHandler mail = new MailHandler();
            foreach (int type in new[] { 2, 3, 3, 1 })
                mail.on_S2C_MsgNewAdd(new S2C_MsgNewAdd { msg_info = new MsgInfo { em_msgType = type } });
            Assert.Equal(1, GlobalVar.Me.msgCountData.system_unread_count);
            Assert.Equal(2, GlobalVar.Me.msgCountData.social_unread_count);
            Assert.Equal(3, Singleton<MailData>.Instance.GetTotalUnreadCount());
        }

        [Fact]
        public void AFestivalLevelRewardIsClaimableOnceReachedAndNotAfterItIsClaimed()
        {
            FestivityData festivity = Singleton<FestivityData>.Instance;
            GlobalVar.Me.festivityData.getReward.Add(1);
            festivity.CheckLvReward(30);
            Assert.Equal(new[] { 2 }, GlobalVar.Me.festivityData.canReward);
            Assert.True(festivity.RedbotByIndex(2));

            new HolidayHandler().on_S2C_FestivityGetReward(new S2C_FestivityGetReward { ret = 1, id = 2 });
            Assert.True(festivity.IsFstvCanGet(2));
            new HolidayHandler().on_S2C_FestivityGetReward(new S2C_FestivityGetReward { id = 2 });
            Assert.True(festivity.IsFstvGot(2));
            Assert.False(festivity.RedbotByIndex(2));
            festivity.CheckLvReward(60);
            Assert.Equal(new[] { 3 }, GlobalVar.Me.festivityData.canReward);

            GlobalVar.Me.festivityData.days = 8;
            Assert.False(festivity.IsFestivityOpen());
            Assert.Equal(2, festivity.GetWeek());
        }
    }
}
