using System;
using System.IO;
using System.Linq;
using cs;
using TornevexPlayer;
using UnityEngine.UI;
using Xunit;

namespace Tornevex.Tests
{
    // The gear of the hero on the shared session: equip levels bought with gold, the weapon (batch
    // refine, refine, advance stones, advance) and its tasks, the horse (level, skills, advance) and
    // the fashions; then the rules those screens rest on.
    [Collection("Game")]
    public class GearTests
    {
        const string Equip = "UIRoot/LayerMenu/UIEquip/";
        const string Weapon = "UIRoot/LayerUI/UIWeapon/";
        const string Advance = Weapon + "UIWeaponAdvance/panelJinjie/";
        const string Horse = "UIRoot/LayerUI/UIHorse/";
        const string HorseAdvance = "UIRoot/LayerUI/UIHorseAdvance/";
        const string Fashion = "UIRoot/LayerUI/UIFashion/list/Viewport/Content/";

        readonly GameSession game;

        public GearTests(GameSession game) { this.game = game; }

        int Sent(string c2s) { return game.Received().Count(r => r == c2s); }

        void Until(Func<bool> done, string what)
        {
            for (int i = 0; i < 150; i++)
            {
                if (done()) return;
                game.Run("wait 0.1");
            }
            throw new Xunit.Sdk.XunitException("never: " + what);
        }

        bool OnScreen(string path) { return !game.Run("dump " + path).StartsWith("error:"); }

        string TextOf(string path) { return Commands.Find(path).GetComponent<Text>().text; }

        // A won advance shows its result panel for a moment; the screen is idle again once it is gone.
        void ResultShown(string screen)
        {
            Until(() => OnScreen(screen + "AdvanceResult"), "the advance result");
            Until(() => !OnScreen(screen + "AdvanceResult"), "the advance result over");
        }

        // An advance the server refuses: once its tip is closed, as a player would, the screen has its
        // buttons back (its close and its advance).
        void AdvanceRefused(string screen, string close, string name)
        {
            int sent = Sent("C2S_" + name);
            using (game.Serve("S2C_" + name, "{\"ret\": 3}"))
            {
                game.Run("click " + screen + "panelJinjie/btnAdvanced");
                game.WaitFor("UIRoot/LayerPop/UITip", null);
            }
            game.Run("click UIRoot/LayerPop/UITip/panel/btnOkMid");
            Until(() => !OnScreen("UIRoot/LayerPop/UITip") && Commands.Find(screen + "e_AdvanceProcess").transform.childCount == 0, "the tip and the advance over");
            Assert.Equal(sent + 1, Sent("C2S_" + name));
            Assert.True(Commands.Find(close).GetComponent<Button>().interactable);
            Assert.True(Commands.Find(screen + "panelJinjie/btnAdvanced").GetComponent<Button>().interactable);
        }

        static double D(BigInteger b) { return b.baseValue * Math.Pow(10, b.Exponent); }

        static void Near(double expected, double actual) { Assert.InRange(actual, expected * (1 - 1e-6), expected * (1 + 1e-6)); }

        [Fact]
        public void EquipLevelsUpForItsGoldAndTheServerGetsTheLevel()
        {
            EquipData equip = Singleton<EquipData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            game.Run("click UIRoot/u_bottom/Button2");
            game.WaitFor(Equip + "shopList/Viewport/Content/2/Button", null);
            while (TextOf(Equip + "bg/bg_top2/btnSwitch/Text") != "X 1000") game.Run("click " + Equip + "bg/bg_top2/btnSwitch");

            int level = equip.GetLv(1);
            BigInteger gold = money.GetGold();
            game.Run("click " + Equip + "shopList/Viewport/Content/1/Button");
            Assert.Equal(level, equip.GetLv(1));
            Assert.True(gold == money.GetGold());

            game.Run("click " + Equip + "bg/bg_top2/btnSwitch");
            Assert.Equal("X 1", TextOf(Equip + "bg/bg_top2/btnSwitch/Text"));
            BigInteger cost = equip.GetLevelUpCost(1, 1, level);
            int sent = Sent("C2S_MagicItemLevelUp");
            game.Run("click " + Equip + "shopList/Viewport/Content/1/Button");
            Assert.Equal(level + 1, equip.GetLv(1));
            Assert.True(gold - cost == money.GetGold());
            Assert.Equal("Lv." + (level + 1), TextOf(Equip + "shopList/Viewport/Content/1/txtLv"));

            game.Run("click " + Equip + "shopList/Viewport/Content/2/Button");
            Assert.Equal(1, equip.GetLv(2));
            Until(() => Sent("C2S_MagicItemLevelUp") > sent, "the level sent");

            game.Run("click " + Equip + "shopList/Viewport/Content/1");
            game.WaitFor("UIRoot/LayerUI/UIEquipDetails/list/Viewport/Content/10", null);
            Assert.Equal("Honed", TextOf("UIRoot/LayerUI/UIEquipDetails/list/Viewport/Content/1/txtName"));
            Assert.False(OnScreen("UIRoot/LayerUI/UIEquipDetails/list/Viewport/Content/1/EquipSkillIcon/Image_lock"));
            Assert.True(OnScreen("UIRoot/LayerUI/UIEquipDetails/list/Viewport/Content/2/EquipSkillIcon/Image_lock"));
            game.Run("click UIRoot/LayerUI/UIEquipDetails/btnClose");
            game.Run("click " + Equip + "btnClose");
            Until(() => !OnScreen("UIRoot/LayerUI/UIEquipDetails"), "the details closed");
        }

        [Fact]
        public void WeaponGemsRefineThenTheWeaponAdvancesWithBoughtStones()
        {
            WeaponData weapon = Singleton<WeaponData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            Assert.Equal(3, money.GetWeaponGem());
            int gems = weapon.GetStarAllCount();
            game.Run("click UIRoot/Panel_boss/weapon/Button_weapon2");
            game.WaitFor("UIRoot/LayerUI/UIWaeponStar/btnGo", null);
            game.Run("click UIRoot/LayerUI/UIWaeponStar/btnGo");
            Until(() => money.GetWeaponGem() == 0, "the gems refined");
            Assert.Equal(gems + 3, weapon.GetStarAllCount());
            game.WaitFor(null, "Text \"Manage\"");
            game.Run("click UIRoot/LayerUI/UIWaeponStar/btnGo");
            game.WaitFor(Weapon + "UIWeaponGemTrans/Panel/btnPanel/btnFree", null);

            int first = weapon.GetGemLv(1), second = weapon.GetGemLv(2), stones = money.GetWeaponRefinement();
            game.Run("click " + Weapon + "UIWeaponGemTrans/Panel/btnPanel/btnFree");
            Until(() => weapon.GetGemLv(1) == first - 1, "the refine answered");
            Assert.Equal(second + 1, weapon.GetGemLv(2));
            Assert.Equal(stones - 1, money.GetWeaponRefinement());

            game.Run("click " + Weapon + "TabPanel/btnSocial");
            game.WaitFor(Advance + "btnAdvanced", null);
            int level = weapon.GetWeaponAdvanceLevel();
            Assert.True(money.GetWeaponAdvanceStone() < weapon.GetWeapon().adv_count);
            game.Run("click " + Advance + "btnAdvanced");
            game.Run("wait 0.5");
            Assert.Equal(0, Sent("C2S_WeaponAdvanceOne"));

            game.Run("click " + Advance + "panelIco/btnAdd");
            game.WaitFor(Weapon + "UIWeaponAdvance/HorseTip/panel/btnOk", null);
            for (int i = 0; i < 7; i++) game.Run("click " + Weapon + "UIWeaponAdvance/HorseTip/panel/ButtonReduce");
            Assert.Equal("60", TextOf(Weapon + "UIWeaponAdvance/HorseTip/panel/txtMoney"));
            int diamonds = money.GetMoney(), bought = money.GetWeaponAdvanceStone();
            game.Run("click " + Weapon + "UIWeaponAdvance/HorseTip/panel/btnOk");
            Assert.Equal(diamonds - 60, money.GetMoney());
            Until(() => money.GetWeaponAdvanceStone() == bought + 3, "the stones bought");
            game.Run("click " + Weapon + "UIWeaponAdvance/HorseTip/panel/btnCancel");

            int have = money.GetWeaponAdvanceStone(), bless = weapon.GetBlessValue();
            money.SetWeaponAdvanceStone(have + weapon.GetWeapon().adv_count);
            try { AdvanceRefused(Weapon + "UIWeaponAdvance/", Weapon + "btnClose", "WeaponAdvanceOne"); }
            finally { money.SetWeaponAdvanceStone(have); }
            Assert.Equal(new[] { level, bless }, new[] { weapon.GetWeaponAdvanceLevel(), weapon.GetBlessValue() });

            game.Run("click " + Advance + "btnAdvanced");
            Until(() => weapon.GetWeaponAdvanceLevel() == level + 1, "the weapon advanced");
            Assert.Equal(2, Sent("C2S_WeaponAdvanceOne"));
            ResultShown(Weapon + "UIWeaponAdvance/");
            Assert.Equal(Singleton<LangData>.Instance.Get("weapon_info_name_" + (level + 2)), TextOf(Weapon + "UIWeaponAdvance/txt_name"));
            game.Run("click " + Weapon + "btnClose");
            Until(() => !OnScreen(Weapon), "the weapon screen closed");
            money.SetMoney(diamonds);
        }

        [Fact]
        public void WeaponTaskRewardIsClaimedOnlyWhenTheTaskIsDone()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            const string task = "UIRoot/LayerUI/UIWeaponTask/list/Viewport/Content/";
            game.Run("click UIRoot/Scroll View/Viewport/Content/WeaponTask");
            game.WaitFor(task + "7/Button", null);
            Assert.Equal("Loyal", TextOf(task + "7/txtName"));
            Assert.Equal("1/1", TextOf(task + "7/txtProgress"));

            game.Run("click " + task + "19/Button");
            int stones = money.GetWeaponAdvanceStone();
            game.Run("click " + task + "7/Button");
            Until(() => money.GetWeaponAdvanceStone() == stones + 2, "the reward");
            Assert.Equal(1, Sent("C2S_WeaponTaskGetReward"));
            Assert.Equal(3, Singleton<WeaponTaskData>.Instance.GetTaskInfoById(7).status);
            game.WaitFor(task + "7/Button_1", "Weapon Advance Stone X 2");
            Assert.False(OnScreen(task + "7/Button"));

            game.Run("click UIRoot/LayerUI/UIWeaponTask/UIItemsTip");
            game.Run("click UIRoot/LayerUI/UIWeaponTask/btnClose");
            Until(() => !OnScreen("UIRoot/LayerUI/UIWeaponTask"), "the task screen closed");
        }

        [Fact]
        public void HorseLevelsUpToItsMaxThenAdvancesAndUnlocksItsSkill()
        {
            HorseData horse = Singleton<HorseData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            game.WaitFor(Equip + "btnClose", null);
            game.Run("click UIRoot/u_bottom/Button1");
            game.WaitFor("UIRoot/LayerMenu/UIBB/shopList/Viewport/Content/h1", null);
            game.Run("click UIRoot/LayerMenu/UIBB/shopList/Viewport/Content/h1");
            game.WaitFor(Horse + "panelShengji/Slider/txtFragments", null);
            Assert.Equal(1, horse.GetHorseAdvanceLevel());
            int max = horse.GetHorse().level_max;
            while (horse.GetHorseLevel() < max)
            {
                int stones = money.GetHorseLevelStone();
                game.Run("click " + Horse + "panelShengji/Button");
                Assert.Equal(stones - horse.GetHorse().levelup_count, money.GetHorseLevelStone());
            }
            Assert.Equal(max + "/" + max, TextOf(Horse + "panelShengji/Slider/txtFragments"));
            Assert.False(OnScreen(Horse + "panelShengji/Button"));

            game.Run("click " + Horse + "panelTupo/btnTupo");
            game.WaitFor("UIRoot/LayerUI/UIHorseSkill/list/Viewport/Content/2/HorseIcon/Image_lock", null);
            game.Run("click UIRoot/LayerUI/UIHorseSkill/btnClose");
            game.WaitFor(Horse + "panelShengji/Button2", null);
            game.Run("click " + Horse + "panelShengji/Button2");
            game.WaitFor(HorseAdvance + "panelJinjie/btnAdvanced", null);
            game.Run("click " + HorseAdvance + "panelJinjie/btnAdvanced");
            Assert.Equal(0, Sent("C2S_HorseAdvanceOne"));
            int diamonds = money.GetMoney(), have = money.GetHorseAdvanceStone(), bless = horse.GetBlessValue();
            money.SetHorseAdvanceStone(have + horse.GetHorse().adv_count);
            game.Run("click " + HorseAdvance + "panelJinjie/panelIco/isUse");
            try { AdvanceRefused(HorseAdvance, HorseAdvance + "btnClose", "HorseAdvanceOne"); }
            finally { money.SetHorseAdvanceStone(have); }
            Assert.Equal(new[] { 1, bless }, new[] { horse.GetHorseAdvanceLevel(), horse.GetBlessValue() });
            game.Run("click " + HorseAdvance + "panelJinjie/btnAdvanced");
            Assert.Equal(diamonds - 2 * GameConst_info.GetIntValue("HORSE_ADV_STONE_PRICE"), money.GetMoney());
            Until(() => horse.GetHorseAdvanceLevel() == 2, "the horse advanced");
            Assert.Equal(new[] { "C2S_HorseAdvanceOne", "C2S_HorseBuyAdvanceStone", "C2S_HorseAdvanceOne" },
                game.Received().Where(r => r.StartsWith("C2S_HorseBuy") || r == "C2S_HorseAdvanceOne"));
            Assert.True(horse.IsHave((int)EM_HorseSKillType.SOUL_COUNT));

            ResultShown(HorseAdvance);
            game.Run("click " + HorseAdvance + "panelJinjie/panelIco/isUse");
            game.Run("click " + HorseAdvance + "btnClose");
            game.WaitFor(Horse + "panelTupo/btnTupo", null);
            Assert.Equal("Stallion", TextOf(Horse + "txt_name"));
            game.Run("click " + Horse + "panelTupo/btnTupo");
            game.WaitFor("UIRoot/LayerUI/UIHorseSkill/list/Viewport/Content/3/HorseIcon/Image_lock", null);
            Assert.False(OnScreen("UIRoot/LayerUI/UIHorseSkill/list/Viewport/Content/2/HorseIcon/Image_lock"));
            game.Run("click UIRoot/LayerUI/UIHorseSkill/btnClose");
            game.Run("click " + Horse + "btnClose");
            game.Run("click UIRoot/LayerMenu/UIBB/btnClose");
            Until(() => !OnScreen(Horse) && !OnScreen("UIRoot/LayerMenu/UIBB"), "the horse screens closed");
            money.SetMoney(diamonds);
        }

        [Fact]
        public void FashionIsBoughtWithDiamondsThenWornByTheHero()
        {
            FashionData fashion = Singleton<FashionData>.Instance;
            game.Run("click UIRoot/u_top/Panel_fashion");
            game.WaitFor(Fashion + "3/Button", null);
            Assert.Equal("-1500", TextOf(Fashion + "3/Button/txtCost"));
            Assert.Equal("In use", TextOf(Fashion + "1/Button2/txtBuy"));

            game.Run("click " + Fashion + "3/Button");
            game.WaitFor("UIRoot/LayerPop/UITip", "Not enough diamonds");
            game.Run("click UIRoot/LayerPop/UITip/panel/btnOkMid");
            Assert.Equal(0, Sent("C2S_FashionBuy"));

            int diamonds = Singleton<MoneyData>.Instance.GetMoney();
            game.Run("click " + Fashion + "2/Button");
            Assert.Equal(diamonds - 100, Singleton<MoneyData>.Instance.GetMoney());
            Until(() => fashion.IsHaveFashion(2), "the fashion bought");
            game.WaitFor(Fashion + "2/Button2", "txtBuy \"Wear\"");

            game.Run("click " + Fashion + "2/Button2");
            Assert.Equal(2, fashion.GetCurFashionId());
            Until(() => Sent("C2S_FashionChange") == 1, "the change sent");
            game.WaitFor("FightRoot(Clone)/fashion_2(Clone)", null);
            game.WaitFor("_Rendering/fashion_2-ui(Clone)", null);
            Assert.Equal("Knight Armour", TextOf("UIRoot/LayerUI/UIFashion/Image2/Text"));
            game.Run("click UIRoot/LayerUI/UIFashion/btnClose");
            Until(() => !OnScreen("UIRoot/LayerUI/UIFashion"), "the fashion screen closed");
            Singleton<MoneyData>.Instance.SetMoney(diamonds);
        }

        [Fact]
        public void EquipCostsGrowGeometricallyAndGoldIsSpentOnlyWhenThereIsEnough()
        {
            EquipData equip = Singleton<EquipData>.Instance;
            double one = D(equip.GetLevelUpCost(1, 1, 0));
            Near(one * Math.Pow(1.08, 7), D(equip.GetLevelUpCost(1, 1, 7)));
            Near(D(equip.GetLevelUpCost(2, 1, 0)) / 4, one);
            double three = D(equip.GetLevelUpCost(1, 1, 7)) + D(equip.GetLevelUpCost(1, 1, 8)) + D(equip.GetLevelUpCost(1, 1, 9));
            Near(three, D(equip.GetLevelUpCost(1, 3, 7)));

            MoneyData money = Singleton<MoneyData>.Instance;
            BigInteger gold = money.GetGold();
            Assert.False(money.CostGold(gold + 1));
            Assert.True(gold == money.GetGold());
            Assert.True(money.CostGold(gold));
            Assert.True(money.GetGold() == 0);
            money.SetGold(gold);
        }

        [Fact]
        public void EquipSkillsMultiplyTheAttackAtTheirLevelsAndTheTenthStepReplacesTheNinth()
        {
            EquipData equip = Singleton<EquipData>.Instance;
            Func<int, double> step = lv => D(equip.GetATKRate(1, lv)) / D(equip.GetATKRate(1, lv - 1));
            Near(2.5, step(10));
            Near(1.05, step(25));
            Near(1, step(26));
            Near(2, step(225));
            Near(1, step(240));
            Near(2, step(250));
            Near(3, step(1000));
            Near(3, step(1025));
        }

        [Fact]
        public void WeaponRefineCountsAndCostsFollowTheTenAndAllChoices()
        {
            WeaponData weapon = Singleton<WeaponData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            int gems = weapon.GetGemLv(1), stones = money.GetWeaponRefinement();
            weapon.SetGemLv(1, 12);
            money.SetWeaponRefinement(3);
            try
            {
                Assert.Equal(new[] { 1, 1, 100 }, new[] { weapon.ChangeFreeCount(1), weapon.ChangeMoneyCount(1), weapon.TransCost(1) });
                weapon.isTen = true;
                Assert.Equal(new[] { 3, 10, 1000 }, new[] { weapon.ChangeFreeCount(1), weapon.ChangeMoneyCount(1), weapon.TransCost(1) });
                weapon.isTen = false;
                weapon.isAll = true;
                Assert.Equal(new[] { 3, 12, 1200 }, new[] { weapon.ChangeFreeCount(1), weapon.ChangeMoneyCount(1), weapon.TransCost(1) });
                Assert.Equal(0.18, D(weapon.GetWeaponAddRatio(1)), 4);
                Assert.Equal(0, D(weapon.GetWeaponAddRatio(weapon.maxweaponAdvanceLevel)));
            }
            finally
            {
                weapon.isAll = false;
                weapon.SetGemLv(1, gems);
                money.SetWeaponRefinement(stones);
            }
        }

        [Fact]
        public void HorseRatiosAddUpByLevelAndItsSkillsNeedTheirAdvance()
        {
            HorseData horse = Singleton<HorseData>.Instance;
            Assert.Equal(0.01, horse.GetLevelAddPVPRatio(10), 6);
            Assert.Equal(0.01 + 5 * 0.0015, horse.GetLevelAddPVPRatio(15), 6);

            int advance = horse.GetHorseAdvanceLevel();
            horse.SetHorseAdvanceLevel(2);
            try
            {
                Assert.Equal(0, horse.GetHorseSkillRatio(EM_HorseSKillType.FASHION_COUNT, 4));
                horse.SetHorseAdvanceLevel(3);
                Assert.Equal(0, horse.GetHorseSkillRatio(EM_HorseSKillType.FASHION_COUNT, 1));
                Assert.Equal(1, horse.GetHorseSkillRatio(EM_HorseSKillType.FASHION_COUNT, 2));
                Assert.Equal(3, horse.GetHorseSkillRatio(EM_HorseSKillType.FASHION_COUNT, 5));
                Assert.Equal(3, horse.GetHorseSkillRatio(EM_HorseSKillType.SOUL_COUNT, 10000));
            }
            finally
            {
                horse.SetHorseAdvanceLevel(advance);
            }
        }

        [Fact]
        public void RefusedOrFailedAdvancesAndBuysChangeNothingButTheBless()
        {
            WeaponData weapon = Singleton<WeaponData>.Instance;
            HorseData horse = Singleton<HorseData>.Instance;
            int weaponLevel = weapon.GetWeaponAdvanceLevel(), weaponBless = weapon.GetBlessValue();
            int horseLevel = horse.GetHorseAdvanceLevel(), horseBless = horse.GetBlessValue();
            Push("S2C_WeaponAdvanceOne", "{\"ret\": 3, \"is_success\": 1, \"bless_value\": 90}");
            Push("S2C_FashionBuy", "{\"ret\": 1, \"fashion_id\": 3}");
            Push("S2C_HorseAdvanceOne", "{\"ret\": 0, \"is_success\": 0, \"bless_value\": 30}");
            Until(() => horse.GetBlessValue() == 30, "the pushes");
            Assert.Equal(horseLevel, horse.GetHorseAdvanceLevel());
            Assert.Equal(weaponLevel, weapon.GetWeaponAdvanceLevel());
            Assert.Equal(weaponBless, weapon.GetBlessValue());
            Assert.False(Singleton<FashionData>.Instance.IsHaveFashion(3));
            horse.SetBlessValue(horseBless);
            // the two refusals' tips, closed as a player would
            for (int i = 0; i < 10 && OnScreen("UIRoot/LayerPop/UITip"); i++)
            {
                game.Run("click UIRoot/LayerPop/UITip/panel/btnOkMid");
                game.Run("wait 0.4");
            }
            Assert.False(OnScreen("UIRoot/LayerPop/UITip"));
        }

        [Fact]
        public void WeaponTaskCountsUpToItsGoalOnlyWhileRunning()
        {
            WeaponTaskData tasks = Singleton<WeaponTaskData>.Instance;
            WeaponTaskUnitInfo arena = tasks.GetTaskInfoById((int)WeaponTaskData.Em_TType.ArenaFight);
            int num = arena.num, status = arena.status;
            arena.num = 0;
            arena.status = 1;
            try
            {
                tasks.AddWeaponTaskTimes(WeaponTaskData.Em_TType.ArenaFight, 3);
                Assert.Equal(new[] { 3, 1 }, new[] { arena.num, arena.status });
                tasks.AddWeaponTaskTimes(WeaponTaskData.Em_TType.ArenaFight, 4);
                Assert.Equal(new[] { 5, 2 }, new[] { arena.num, arena.status });
                tasks.AddWeaponTaskTimes(WeaponTaskData.Em_TType.ArenaFight, 1);
                Assert.Equal(new[] { 5, 2 }, new[] { arena.num, arena.status });
            }
            finally
            {
                arena.num = num;
                arena.status = status;
            }
        }

        [Fact]
        public void FashionPriceIsTheSalePriceOnlyWhileTheSaleLasts()
        {
            FashionData fashion = Singleton<FashionData>.Instance;
            int now = Singleton<TimeUtils>.Instance.serverTime;
            S2C_FashionLoad load = new S2C_FashionLoad();
            load.fashionInfos.Add(new FashionUnitInfo { id = 1 });
            load.fashionInfos.Add(new FashionUnitInfo { id = 2, price = 100, sale_price = 50, is_sale = 1, sale_end_time = now + 60 });
            load.fashionInfos.Add(new FashionUnitInfo { id = 3, price = 2000, sale_price = 1500, is_sale = 1, sale_end_time = now - 1 });
            fashion.SetFashionUnitInfos(load);
            try
            {
                Assert.Equal(50, fashion.GetPrice(2));
                Assert.Equal(2000, fashion.GetPrice(3));
                Assert.Equal(1, fashion.GetServerFashionIds().Last());
            }
            finally
            {
                fashion.CleartFashionUnitInfos();
            }
        }

        void Push(string name, string json)
        {
            string file = Path.Combine(Path.GetTempPath(), "gear-" + name + "-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, json);
            game.Server.Push(name, file);
            File.Delete(file);
        }
    }
}
