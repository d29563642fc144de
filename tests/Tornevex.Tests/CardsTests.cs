using System;
using System.Linq;
using cs;
using Xunit;

namespace Tornevex.Tests
{
    // The cards, pets, familiars, totems and stars of the example player, from the main screen's
    // buttons against the server stand-in's replies; then the rules of their data managers.
    [Collection("Game")]
    public class CardsTests
    {
        const string Cards = "UIRoot/LayerMenu/UICard/CardList/Viewport/Content/";
        const string Detail = "UIRoot/LayerUI/CardDetail/";
        const string Pets = "UIRoot/LayerMenu/UIBB/shopList/Viewport/Content/";
        const string Totems = "UIRoot/LayerMenu/UITotem/shopList/Viewport/Content/";
        const string TotemShop = "UIRoot/LayerUI/UITotemCall/";
        const string Left = "UIRoot/Scroll View/Viewport/Content/";

        readonly GameSession game;

        public CardsTests(GameSession game) { this.game = game; }

        // The player past a stage (as when the game clears one), put back afterwards.
        sealed class Past : IDisposable
        {
            readonly int max = GlobalVar.Me.levelData.maxLevel;

            public Past(int level) { Singleton<StatisticsData>.Instance.SetMaxLevel(level); }

            public void Dispose()
            {
                GlobalVar.Me.levelData.maxLevel = max;
                Singleton<StatisticsData>.Instance.Init();
            }
        }

        string Click(string path) { return game.Run("click " + path); }

        // Runs frames until the server has had that request (as many times as given) and its reply is in.
        void Sent(string request, int times = 1)
        {
            for (int i = 0; i < 100 && Count(request) < times; i++) game.Run("wait 0.2");
            Assert.True(Count(request) >= times, request + " never sent: " + string.Join(",", game.Received()));
            game.Run("wait 0.5");
        }

        void Gone(string path)
        {
            for (int i = 0; i < 50 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.1");
            string dump = game.Run("dump " + path);
            Assert.True(dump.StartsWith("error:"), dump);
        }

        int Count(string request) { return game.Received().Count(r => r == request); }

        [Fact]
        public void CardsAreMadeFromFragmentsLevelledAndTalented()
        {
            CardData cards = Singleton<CardData>.Instance;
            int compose = Count("C2S_CardCompose"), advance = Count("C2S_CardAdvance"), talent = Count("C2S_CardTalentUp");
            Click("UIRoot/u_bottom/Button4");
            game.WaitFor(Cards + "1003", null);
            Assert.Contains("txtFragments \"12/10\"", game.Run("dump " + Cards + "1003"));
            Assert.DoesNotContain("Knight Fragment", game.Run("dump " + Cards));

            Click(Cards + "1003");
            Assert.Contains("\"Make\"", game.WaitFor(Detail + "panelShengji", null));
            Click(Detail + "panelShengji/btnShenji");
            game.WaitFor("UIRoot/LayerUI/UICardGet", null);
            Sent("C2S_CardCompose", compose + 1);
            Assert.Equal(1, cards.GetLevel(1003));
            Assert.Equal(2, cards.GetCardSuiPian(1003));
            Click("UIRoot/LayerUI/UICardGet");
            Assert.Contains("\"2/5\"", game.WaitFor(Detail + "panelShengji", null));
            Click(Detail + "btnClose");
            Gone("UIRoot/LayerUI/CardDetail");

            Click(Cards + "1002");
            Assert.Contains("\"8/5\"", game.WaitFor(Detail + "panelShengji", null));
            Click(Detail + "panelShengji/btnShenji");
            Sent("C2S_CardAdvance", advance + 1);
            Assert.Equal(2, cards.GetLevel(1002));
            Assert.Contains("\"3/10\"", game.Run("dump " + Detail + "panelShengji"));

            // a boss the idle fight kills meanwhile drops spirit too
            int spirit = Singleton<MoneyData>.Instance.GetSprite();
            Assert.Contains("\"" + spirit + "/50\"", game.Run("dump " + Detail + "panelTupo"));
            Click(Detail + "panelTupo/btnTupo");
            Sent("C2S_CardTalentUp", talent + 1);
            Assert.Equal(2, cards.GetTalent(1002));
            Assert.Equal(spirit - 50, Singleton<MoneyData>.Instance.GetSprite());
            Assert.Contains("\"" + (spirit - 50) + "/100\"", game.Run("dump " + Detail + "panelTupo"));

            Click(Detail + "btnClose");
            Gone("UIRoot/LayerUI/CardDetail");
            game.WaitFor(null, "\"<color=#38da52>Archer+2</color>\"");
            Click("UIRoot/LayerMenu/UICard/bg/Panel/btnClose");
            Gone("UIRoot/LayerMenu/UICard");
        }

        [Fact]
        public void RunicFillsTheFragmentsACardLacks()
        {
            int advance = Count("C2S_CardAdvance");
            Click("UIRoot/u_bottom/Button4");
            game.WaitFor(Cards + "1001", null);
            Click(Cards + "1001");
            Assert.Contains("\"0/15\"", game.WaitFor(Detail + "panelShengji", null));

            Click(Detail + "panelShengji/panelWanneng/isUseWanneng");
            string panel = game.Run("dump " + Detail + "panelShengji");
            Assert.Contains("\"30/15\"", panel);
            Assert.Contains("textWanneng \"15/30\"", panel);
            Click(Detail + "panelShengji/btnShenji");
            Sent("C2S_CardAdvance", advance + 1);
            Assert.Equal(4, Singleton<CardData>.Instance.GetLevel(1001));
            Assert.Equal(15, Singleton<MoneyData>.Instance.GetRunic());

            Click(Detail + "btnClose");
            Gone("UIRoot/LayerUI/CardDetail");
            Click("UIRoot/LayerMenu/UICard/bg/Panel/btnClose");
            Gone("UIRoot/LayerMenu/UICard");
        }

        [Fact]
        public void PetIsLevelledWithGoldAndPartnersSwitch()
        {
            PetData pets = Singleton<PetData>.Instance;
            int level = pets.GetLv(), switches = Count("C2S_PartnerSwitch"), sent = Count("C2S_MagicRunicLevelUp");
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold(), cost = pets.GetLvUpCost(1);
            Click("UIRoot/u_bottom/Button1");
            game.WaitFor(Pets + "p20003", null);
            Click(Pets + "p20002/fightPanel/Button");
            Assert.Equal(level + 1, pets.GetLv());
            Assert.Equal(gold - cost, Singleton<MoneyData>.Instance.GetGold());
            Assert.Contains("txtLv \"Lv." + (level + 1) + "\"", game.Run("dump " + Pets + "p20002"));
            Sent("C2S_MagicRunicLevelUp", sent + 1);

            Click(Pets + "p20003/showPanel/Button");
            Sent("C2S_PartnerSwitch", switches + 1);
            Assert.Equal(20003, pets.GetCurPartnerId());
            Assert.Contains("\"Panda\"", game.WaitFor(Pets + "p20003/fightPanel", null));

            Click(Pets + "p20003/BBIcon");
            game.WaitFor("UIRoot/LayerUI/UIBBDetail", "txt_name \"Panda\"");
            Click("UIRoot/LayerUI/UIBBDetail/Bnt_left");
            Assert.Contains("txt_name \"Owl\"", game.Run("dump UIRoot/LayerUI/UIBBDetail"));
            Click("UIRoot/LayerUI/UIBBDetail/Button");
            Sent("C2S_PartnerSwitch", switches + 2);
            Assert.Equal(20002, pets.GetCurPartnerId());
            Click("UIRoot/LayerUI/UIBBDetail/btnClose");
            Gone("UIRoot/LayerUI/UIBBDetail");
            Click("UIRoot/LayerMenu/UIBB/btnClose");
            Gone("UIRoot/LayerMenu/UIBB");
        }

        [Fact]
        public void PetLevelRewardIsTaken()
        {
            int taken = Count("C2S_PartnerGetExtraReward");
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold() + new BigInteger(Singleton<PetData>.Instance.GetLevelRewards()[0].value);
            Click(Left + "Petbonus");
            string rewards = game.WaitFor("UIRoot/LayerUI/UICustoms", "\"Phoenix\"");
            Click("UIRoot/LayerUI/UICustoms/list/Viewport/Content/partener_0/Button_1");
            Sent("C2S_PartnerGetExtraReward", taken + 1);
            // and what the idle fight killed meanwhile
            Assert.True(Singleton<MoneyData>.Instance.GetGold() >= gold);
            Assert.Empty(Singleton<PetData>.Instance.GetLevelRewards());
            if (!game.Run("dump UIRoot/LayerUI/UICustoms").StartsWith("error:")) Click("UIRoot/LayerUI/UICustoms/btnClose");
            Gone("UIRoot/LayerUI/UICustoms");
        }

        [Fact]
        public void FreeFamiliarIsGotAndSwitched()
        {
            using (new Past(99))
            {
                int switches = Count("C2S_FamiliarSwitch");
                Assert.True(Singleton<AttendantData>.Instance.isHaveFamiliar(25001));
                Click(Left + "Petbonus");
                game.WaitFor("UIRoot/LayerUI/UICustoms", "\"Squire\"");
                string unit = game.Run("dump UIRoot/LayerUI/UICustoms/list/Viewport/Content").Split('\n')
                    .Select(l => l.Trim()).First(l => l.StartsWith("familiar_")).Split(' ')[0];
                Click("UIRoot/LayerUI/UICustoms/list/Viewport/Content/" + unit + "/Button_2");
                game.WaitFor("UIRoot/LayerUI/UIBBDetail", "txt_name \"Squire\"");
                Click("UIRoot/LayerUI/UIBBDetail/Bnt_right");
                Assert.Contains("txt_name \"Maid\"", game.Run("dump UIRoot/LayerUI/UIBBDetail"));
                Click("UIRoot/LayerUI/UIBBDetail/Button");
                Sent("C2S_FamiliarSwitch", switches + 1);
                Assert.Equal(25002, Singleton<AttendantData>.Instance.GetCurFamiliarId());
                Click("UIRoot/LayerUI/UIBBDetail/btnClose");
                Gone("UIRoot/LayerUI/UIBBDetail");
                if (!game.Run("dump UIRoot/LayerUI/UICustoms").StartsWith("error:")) Click("UIRoot/LayerUI/UICustoms/btnClose");
                Gone("UIRoot/LayerUI/UICustoms");
            }
        }

        [Fact]
        public void TotemsAreLevelledBoughtAndTheirShopsRefreshed()
        {
            using (new Past(99))
            {
                FuwenData totems = Singleton<FuwenData>.Instance;
                MoneyData money = Singleton<MoneyData>.Instance;
                long soul = money.GetSoul();
                int level = totems.GetLv(1);
                double cost = totems.CalLevelUpCost(1, 1, 1);
                Click("UIRoot/u_bottom/Button3");
                game.WaitFor(Totems + "1", null);
                try
                {
                    // a balance past a float's 24 bits keeps every digit
                    money.SetSoul(123456789);
                    Click(Totems + "1/Button");
                    Sent("C2S_TotemLevelUp");
                    Assert.Equal(level + 1, totems.GetLv(1));
                    Assert.Equal(123456789 - (long)cost, money.GetSoul());
                }
                finally { money.SetSoul(soul); }
                Assert.Contains("txtLv \"Lv." + (level + 1) + " / 10\"", game.Run("dump " + Totems + "1"));

                // totem 5 lowers the boss levels' HP, also of a level asked for before
                BigInteger bossHp = Singleton<LevelData>.Instance.GetLevelMaxHP(1000);
                Click(Totems + "0/btnGetTotem");
                Sent("C2S_TotemRefresh");
                game.WaitFor(TotemShop + "shopList/Viewport/Content/5", null);
                Click(TotemShop + "shopList/Viewport/Content/5/Bnt_Call");
                game.WaitFor("UIRoot/LayerPop/UITotemBuy", null);
                Click("UIRoot/LayerPop/UITotemBuy/btnPanel/btnCall1");
                Sent("C2S_TotemBuy");
                Assert.Equal(1, totems.GetLv(5));
                Assert.True(Singleton<LevelData>.Instance.GetLevelMaxHP(1000) < bossHp);
                Assert.Contains("Img_Have", game.Run("dump " + TotemShop + "shopList/Viewport/Content/5"));
                Click(TotemShop + "btnClose");
                Gone(TotemShop);

                Click(Totems + "0/btnGoodTotem");
                Sent("C2S_TotemRefreshSuper");
                game.WaitFor(TotemShop + "shopList/Viewport/Content/6", null);
                Click(TotemShop + "shopList/Viewport/Content/6/Bnt_CallSenior");
                Sent("C2S_TotemBuySuper");
                Assert.True(totems.IsHaveFuwen(6));
                Click(TotemShop + "btnClose");
                Gone(TotemShop);
                Assert.Contains("\"Totem of Ages\"", game.WaitFor(Totems + "6", null));
                Click("UIRoot/LayerMenu/UITotem/btnClose");
                Gone("UIRoot/LayerMenu/UITotem");
            }
        }

        [Fact]
        public void FirstStarIsTransferredToAMagicAndMovedOn()
        {
            using (new Past(100))
            {
                EquipData magics = Singleton<EquipData>.Instance;
                // the example player's one star (another job's reward may have given more)
                Singleton<MoneyData>.Instance.SetStar(1);
                int stars = magics.GetStarLv(3), fourth = magics.GetStarLv(4);
                game.WaitFor(Left + "Star", null);
                Click(Left + "Star");
                game.WaitFor("UIRoot/LayerUI/UIStar", null);
                Click("UIRoot/LayerUI/UIStar/btnGo");
                Sent("C2S_MagicBatchDJ");
                game.WaitFor(null, "Text \"" + Singleton<LangData>.Instance.Get("client_lang_info_name_Magic_Star_2") + "\"");
                Assert.Equal(0, Singleton<MoneyData>.Instance.GetStar());
                Assert.Equal(stars + 1, magics.GetStarLv(3));

                Click("UIRoot/LayerUI/UIStar/btnGo");
                game.WaitFor("UIRoot/LayerUI/UIStarManage/starList/Viewport/Content/3", null);
                Click("UIRoot/LayerUI/UIStarManage/starList/Viewport/Content/3");
                // a refused transfer moves nothing and gives the buttons back: it is pressed again
                int sent = Count("C2S_MagicBatchTransDJ");
                using (game.Serve("S2C_MagicBatchTransDJ", "{\"ret\": 1}"))
                {
                    Click("UIRoot/LayerUI/UIStarManage/Panel/btnPanel/btn");
                    Sent("C2S_MagicBatchTransDJ", sent + 1);
                    Assert.Equal(stars + 1, magics.GetStarLv(3));
                    game.WaitFor("UIRoot/LayerPop/UITip", null);
                    Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
                    Gone("UIRoot/LayerPop/UITip");
                }
                Click("UIRoot/LayerUI/UIStarManage/Panel/btnPanel/btn");
                Sent("C2S_MagicBatchTransDJ", sent + 2);
                Assert.Equal(stars, magics.GetStarLv(3));
                Assert.Equal(fourth + 1, magics.GetStarLv(4));
                game.WaitFor(null, "txt1");
                Click("UIRoot/LayerUI/UIStarManage/btnClose");
                Gone("UIRoot/LayerUI/UIStarManage");
            }
        }

        [Fact]
        public void CardCostsFragmentsAndDuplicates()
        {
            CardData cards = Singleton<CardData>.Instance;
            Assert.Equal(10, cards.GetLevelUpCost(1004, 0));
            Assert.Equal(CardUpLevel_info.Get(2).num, cards.GetLevelUpCost(1004, 2));
            Assert.Equal(0, cards.GetLevelUpCost(1004, 6));

            int chips = cards.GetCardSuiPian(1004);
            Assert.Equal(0, cards.AddCard(2004, 3));
            Assert.Equal(chips + 3, cards.GetCardSuiPian(1004));
            Assert.Equal(0, cards.GetLevel(1004));
            Assert.False(cards.CostCardSuiPian(1004, chips + 4));
            Assert.Equal(chips + 3, cards.GetCardSuiPian(1004));

            Assert.Equal(0, cards.AddCard(1004));
            Assert.Equal(1, cards.GetLevel(1004));
            Assert.Equal(Card_info.Get(1004).talent, cards.GetTalent(1004));
            Assert.Equal(Card_info.Get(1004).en_num, cards.AddCard(1004));
            Assert.Equal(1, cards.GetLevel(1004));
            cards.SetLevelRewards();
        }

        [Fact]
        public void TotemCostsMaxLevelAndSkillTree()
        {
            FuwenData totems = Singleton<FuwenData>.Instance;
            Assert.False(totems.IsHaveFuwen(2));
            Assert.Equal(2 + 4, totems.CalLevelUpCost(2, 0, 2));
            Assert.Equal(1 + 3, totems.CalLevelUpCost(2, 1, 2));
            Assert.Equal(0, totems.GetFuwenSkillData(1, 2));
            try
            {
                totems.AddFuwenOrLv(2, 10);
                Assert.True(totems.IsMaxLv(2));
                Assert.False(totems.IsMaxLv(1));
                Assert.Equal(10 * 10 / 10000.0 * totems.GetHorseAddtion(2, 10), totems.GetFuwenSkillData(1, 2), 6);
            }
            finally
            {
                GlobalVar.Me.totemData.ownList.RemoveAll(t => t.id == 2);
                totems.Reset(null);
            }
            Assert.Equal(0, totems.GetFuwenSkillData(1, 2));
        }

        [Fact]
        public void PetSkillStepsAndAttackRate()
        {
            PetData pets = Singleton<PetData>.Instance;
            Assert.Equal((BigInteger)1, pets.CalcBBATKRate(9));
            Assert.Equal((BigInteger)5, pets.CalcBBATKRate(10));
            Assert.Equal((BigInteger)50, pets.CalcBBATKRate(25));
            Assert.Equal((BigInteger)7500000000L, pets.CalcBBATKRate(250));

            int level = pets.GetLv();
            try
            {
                pets.SetLv(9);
                Assert.Equal(0, pets.GetPreSkillIndex());
                Assert.Equal(1, pets.GetNxtSkillIndex());
                Assert.Equal(10, pets.GetNxtSkillLv(pets.GetNxtSkillIndex()));
                pets.SetLv(30);
                Assert.Equal(2, pets.GetPreSkillIndex());
                Assert.Equal(50, pets.GetNxtSkillLv(pets.GetNxtSkillIndex()));
                pets.SetLv(260);
                Assert.Equal(9, pets.GetPreSkillIndex());
                Assert.Equal(275, pets.GetNxtSkillLv(pets.GetNxtSkillIndex()));
                pets.SetLv(1010);
                Assert.Equal(10, pets.GetPreSkillIndex());
            }
            finally
            {
                pets.SetLv(level);
            }
        }

        [Fact]
        public void StarTransferCountsAndCost()
        {
            EquipData magics = Singleton<EquipData>.Instance;
            int stars = magics.GetStarLv(5), free = GlobalVar.Me.shopData.starSoulCount;
            try
            {
                magics.SetStarLv(5, 14);
                GlobalVar.Me.shopData.starSoulCount = 3;
                Assert.Equal(1, magics.ChangeMoneyCount(5));
                magics.isTen = true;
                Assert.Equal(10, magics.ChangeMoneyCount(5));
                Assert.Equal(3, magics.ChangeFreeCount(5));
                Assert.Equal(1000, magics.ChangeCost(5));
                magics.isTen = false;
                magics.isAll = true;
                Assert.Equal(14, magics.ChangeMoneyCount(5));
                Assert.Equal(3, magics.ChangeFreeCount(5));
            }
            finally
            {
                magics.isTen = magics.isAll = false;
                magics.SetStarLv(5, stars);
                GlobalVar.Me.shopData.starSoulCount = free;
            }
        }

        [Fact]
        public void RefusedCardLevelUpShowsTheServersReasonAndCountsNoTask()
        {
            WeaponTaskUnitInfo task = Singleton<WeaponTaskData>.Instance.GetTaskInfoById((int)WeaponTaskData.Em_TType.UpGod);
            int num = task.num, status = task.status;
            string file = System.IO.Path.GetTempFileName();
            try
            {
                task.num = 0;
                task.status = 1;
                System.IO.File.WriteAllText(file, "{\"ret\": 1108}");
                game.Server.Push("S2C_CardAdvance", file);
                game.WaitFor(null, Singleton<LangData>.Instance.Get("retcode_lang_info_lang_1108"));
                Assert.Equal(0, task.num);
                for (int i = 0; i < 5 && !game.Run("dump UIRoot/LayerPop/UITip").StartsWith("error:"); i++)
                {
                    Click("UIRoot/LayerPop/UITip/panel/btnOkMid");
                    game.Run("wait 0.6");
                }
                Gone("UIRoot/LayerPop/UITip");

                System.IO.File.WriteAllText(file, "{\"ret\": 0}");
                game.Server.Push("S2C_CardAdvance", file);
                for (int i = 0; i < 20 && task.num == 0; i++) game.Run("wait 0.1");
                Assert.Equal(1, task.num);
            }
            finally
            {
                task.num = num;
                task.status = status;
                System.IO.File.Delete(file);
            }
        }
    }
}
