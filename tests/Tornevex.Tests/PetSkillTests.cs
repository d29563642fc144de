using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tornevex.Tests
{
    // The pet screen's skills and rebirth, from the main screen's bottom bar against the server
    // stand-in's replies; the cooldown purchase of the fight's skill bar; then the rules they rest on.
    [Collection("Game")]
    public class PetSkillTests
    {
        const string Pets = "UIRoot/LayerMenu/UIBB/shopList/Viewport/Content/";
        const string Skills = "UIRoot/LayerUI/UIBBSkill/";
        const string Tip = "UIRoot/LayerPop/UITip/";

        readonly GameSession game;

        public PetSkillTests(GameSession game) { this.game = game; }

        string Click(string path) { return game.Run("click " + path); }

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

        [Fact]
        public void LevellingThePetUnlocksASkillShownOnBothSkillScreens()
        {
            PetData pets = Singleton<PetData>.Instance;
            int level = pets.GetLv(), sent = Count("C2S_MagicRunicLevelUp"), unlock = Skill_info.Get(2).level_unlock;
            string pet = Pets + "p" + pets.GetCurPartnerId();
            try
            {
                pets.SetLv(unlock - 1);
                Singleton<MoneyData>.Instance.AddGold(pets.GetLvUpCost(pets.sArr[pets.sIndex]) + 1);
                Click("UIRoot/u_bottom/Button1");
                Assert.Contains("Unlocks at level " + unlock, game.WaitFor(Pets + "s1/skillpanel/txt2", null));
                Click(pet + "/fightPanel/Button");
                game.WaitFor(null, "\"Gold Rush unlocked!\"");
                Sent("C2S_MagicRunicLevelUp", sent + 1);
                Assert.DoesNotContain("txt2", game.Run("dump " + Pets + "s1"));

                Click(Pets + "s1");
                string row = game.WaitFor(Skills + "list/Viewport/Content/2", null);
                Assert.DoesNotContain("Image_lock", game.Run("dump " + Skills + "list/Viewport/Content/2"));
                Assert.Contains("txtLv \"Lv." + pets.GetLv() + "\"", game.Run("dump " + Skills));
                Click(Skills + "btnClose");
                Gone(Skills);

                Click(pet);
                Assert.Contains("\"Pet Power\"", game.WaitFor(Skills + "list/Viewport/Content/1", null));
                Assert.DoesNotContain("Image_lock", game.Run("dump " + Skills + "list/Viewport/Content/1"));
                Assert.Contains("Image_lock", game.Run("dump " + Skills + "list/Viewport/Content/2"));
                Click(Skills + "btnClose");
                Gone(Skills);
            }
            finally
            {
                if (!game.Run("dump " + Skills).StartsWith("error:")) Click(Skills + "btnClose");
                if (!game.Run("dump UIRoot/LayerMenu/UIBB").StartsWith("error:")) Click("UIRoot/LayerMenu/UIBB/btnClose");
                pets.SetLv(level);
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_PARTNER);
                Gone("UIRoot/LayerMenu/UIBB");
            }
        }

        [Fact]
        public void ASkillInCooldownIsClearedForDiamondsAndRefusedWithoutThem()
        {
            SkillData skills = Singleton<SkillData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            int diamonds = money.GetMoney(), power = skills.GetPower(), cleared = Count("C2S_FightClearSkill");
            int[] times = GlobalVar.Me.runicData.skillTimes.ToArray();
            int cost = (int)GameConst_info.GetValue("SKILL_CD_CLEAR_PRICE", Math.Min(skills.GetClearTimes(), GameConst_info.GetCount("SKILL_CD_CLEAR_PRICE") - 1));
            string unit = "UIRoot/u_bottom_bg/Panel_skill/Panel_skill1";
            SkillUnitComp comp = GameObject.Find(unit).GetComponent<SkillUnitComp>();
            // past the cast, still in its cooldown
            if (skills.GetCastTime(1) > 0) game.Run("wait " + (skills.GetCastTime(1) + 1));
            try
            {
                GlobalVar.Me.runicData.skillTimes[0] = Singleton<TimeUtils>.Instance.serverTime - skills.GetCastMaxTime(1) - 1;
                comp.JudgeState(false, false);
                money.SetMoney(cost - 1);
                Click(unit);
                Assert.Contains(string.Format("Spend {0} diamonds", cost), game.WaitFor(Tip + "panel/btnOkMid", null));
                Click(Tip + "panel/btnOkMid");
                game.WaitFor(null, "Not enough diamonds");
                for (int i = 0; i < 50 && game.Run("dump UIRoot/LayerPop").Contains("Spend"); i++) game.Run("wait 0.1");
                Click(Tip + "panel/btnOkMid");
                Gone(Tip);
                Assert.Equal(cost - 1, money.GetMoney());
                Assert.True(skills.GetCDTime(1) > 0);

                money.SetMoney(diamonds + cost);
                Click(unit);
                game.WaitFor(Tip + "panel/btnOkMid", null);
                Click(Tip + "panel/btnOkMid");
                Sent("C2S_FightClearSkill", cleared + 1);
                Assert.Equal(cleared + 1, Count("C2S_FightClearSkill"));
                Assert.Equal(diamonds, money.GetMoney());
                Assert.True(skills.GetCDTime(1) <= 0);
                Assert.Equal(GameConst_info.GetIntValue("ENERGY_MAX_COUNT"), skills.GetPower());
                Assert.DoesNotContain("Text_state", game.Run("dump " + unit));
                Gone(Tip);
            }
            finally
            {
                if (!game.Run("dump " + Tip).StartsWith("error:")) Click(Tip + "panel/btnOkMid");
                money.SetMoney(diamonds);
                skills.SetPower(power);
                for (int i = 0; i < times.Length; i++) GlobalVar.Me.runicData.skillTimes[i] = times[i];
                comp.JudgeState(false, false);
            }
        }

        // What a rebirth changes in the shared session's player, put back afterwards.
        sealed class Saved : IDisposable
        {
            readonly cs.PlayerInfo me = ProtoBuf.Serializer.DeepClone(GlobalVar.Me);
            readonly BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            readonly long soul = Singleton<MoneyData>.Instance.GetSoul(), stone = Singleton<MoneyData>.Instance.GetStone();
            readonly int stones = Singleton<MoneyData>.Instance.GetReborn(), level = Singleton<LevelData>.Instance.GetCurLevel(), pet = Singleton<PetData>.Instance.GetLv();
            readonly System.Collections.Generic.Dictionary<int, int> equips = Singleton<EquipData>.Instance.GetAllEquipConfigs().Values.ToDictionary(e => e.id, e => Singleton<EquipData>.Instance.GetLv(e.id));

            public void Dispose()
            {
                MoneyData money = Singleton<MoneyData>.Instance;
                GlobalVar.Me.statisticsData = me.statisticsData;
                GlobalVar.Me.achievementData = me.achievementData;
                GlobalVar.Me.weaponTaskData = me.weaponTaskData;
                GlobalVar.Me.offLineGoldData = me.offLineGoldData;
                GlobalVar.Me.taskData = me.taskData;
                GlobalVar.Me.buffData = me.buffData;
                GlobalVar.Me.partnerData.unrewardList.Clear();
                GlobalVar.Me.partnerData.unrewardList.AddRange(me.partnerData.unrewardList);
                Singleton<StatisticsData>.Instance.Init();
                money.SetGold(gold);
                money.SetSoul(soul);
                money.SetStone(stone);
                money.SetReborn(stones);
                foreach (var e in equips) Singleton<EquipData>.Instance.SetLv(e.Key, e.Value);
                Singleton<PetData>.Instance.SetLv(pet);
                Singleton<FightManager>.Instance.FightEnd();
                GlobalVar.Me.levelData.curLevelCount = me.levelData.curLevelCount;
                GlobalVar.Me.levelData.maxLevel = me.levelData.maxLevel;
                Singleton<LevelData>.Instance.SetCurLevel(level);
                Singleton<FightManager>.Instance.LevelFightStart();
                Singleton<EventManager>.Instance.Dispatch(cs.EM_Event.EVT_PARTNER);
            }
        }

        // The pet screen's rebirth unit, its screen and the choice of rebirths.
        string OpenRebirth()
        {
            Click("UIRoot/u_bottom/Button1");
            Assert.Contains("txtTime \"" + Singleton<MoneyData>.Instance.GetReborn() + "/", game.WaitFor(Pets + "r1/samsaraPanel", null));
            Click(Pets + "r1/samsaraPanel/Button");
            string screen = game.WaitFor("UIRoot/LayerUI/UIRebron", null);
            Click("UIRoot/LayerUI/UIRebron/btnPanel/btnRebron");
            game.WaitFor("UIRoot/LayerUI/UIRebronSenior/panel/btnOrdinary", null);
            return screen;
        }

        [Fact]
        public void RebirthFromThePetScreenResetsTheRunAndPaysSoulsAndGold()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            RebornData reborn = Singleton<RebornData>.Instance;
            int rebirths = Singleton<StatisticsData>.Instance.GetRebornTimes(), sent = Count("C2S_Reborn");
            long soul = money.GetSoul();
            using (new Saved())
            {
                try
                {
                    money.SetReborn(Math.Max(money.GetReborn(), 1));
                    int stones = money.GetReborn();
                    Singleton<LevelData>.Instance.SetCurLevel(reborn.GetUnlockLevel());
                    BigInteger addGold = reborn.GetRebornAddGold();
                    long addSoul = reborn.GetRebornAddSoul();

                    string screen = OpenRebirth();
                    Assert.Contains("txt3 \"Rebirths: " + (rebirths + 1) + "\"", screen);
                    Assert.Contains("txtSoulNumber \"" + BigInteger.FormatNumStr((BigInteger)addSoul) + "\"", screen);
                    Click("UIRoot/LayerUI/UIRebronSenior/panel/btnOrdinary");
                    Sent("C2S_Reborn", sent + 1);

                    Assert.Contains("txt_num4 \"" + addGold.ToNumStr() + "\"", game.WaitFor("UIRoot/LayerUI/UIRebronTip", null));
                    Assert.StartsWith("error:", game.Run("dump UIRoot/LayerMenu/UIBB"));
                    Assert.Equal(rebirths + 1, Singleton<StatisticsData>.Instance.GetRebornTimes());
                    Assert.Equal(stones - 1, money.GetReborn());
                    Assert.True(money.GetGold() >= addGold && money.GetGold() < addGold + addGold, money.GetGold().ToNumStr());
                    Assert.True(money.GetSoul() >= soul + addSoul);
                    Assert.Equal(1, Singleton<PetData>.Instance.GetLv());
                    Assert.True(Singleton<LevelData>.Instance.GetCurLevel() < 10);
                    Assert.Equal(1, Singleton<EquipData>.Instance.GetLv(1));
                    Click("UIRoot/LayerUI/UIRebronTip/Bnt_ok");
                    Gone("UIRoot/LayerUI/UIRebronTip");
                }
                finally
                {
                    if (!game.Run("dump UIRoot/LayerMenu/UIBB").StartsWith("error:")) Click("UIRoot/LayerMenu/UIBB/btnClose");
                    Gone("UIRoot/LayerMenu/UIBB");
                }
            }
        }

        [Fact]
        public void SeniorRebirthKeepsTheRunAndAddsTheServersRewards()
        {
            MoneyData money = Singleton<MoneyData>.Instance;
            int rebirths = GameConst_info.GetIntValue("REBORN_SUPER_LEVEL"), sent = Count("C2S_SuperReborn");
            using (new Saved())
            {
                try
                {
                    money.SetReborn(Math.Max(money.GetReborn(), 1));
                    int stones = money.GetReborn(), pet = Singleton<PetData>.Instance.GetLv();
                    GlobalVar.Me.statisticsData.rebornTimes = rebirths;
                    Singleton<LevelData>.Instance.SetCurLevel(Singleton<RebornData>.Instance.GetUnlockLevel());
                    Singleton<BuffData>.Instance.SetBuffEndTime((int)EM_AllBuffType.buff_card, Singleton<TimeUtils>.Instance.serverTime + 600);
                    BigInteger gold = money.GetGold();
                    long soul = money.GetSoul(), stone = money.GetStone();

                    OpenRebirth();
                    Click("UIRoot/LayerUI/UIRebronSenior/panel/btnSenior");
                    Sent("C2S_SuperReborn", sent + 1);
                    Gone("UIRoot/LayerUI/UIRebronSenior");
                    Assert.Equal(rebirths + 1, Singleton<StatisticsData>.Instance.GetRebornTimes());
                    Assert.Equal(stones - 1, money.GetReborn());
                    Assert.True(money.GetGold() >= gold + new BigInteger("120000"));
                    Assert.True(money.GetSoul() >= soul + stone);
                    Assert.True(money.GetStone() >= 5);
                    Assert.Equal(pet, Singleton<PetData>.Instance.GetLv());
                }
                finally
                {
                    if (!game.Run("dump UIRoot/LayerUI/UIRebronSenior").StartsWith("error:")) Click("UIRoot/LayerUI/UIRebronSenior/btnClose");
                    if (!game.Run("dump UIRoot/LayerUI/UIRebron").StartsWith("error:")) Click("UIRoot/LayerUI/UIRebron/btnClose");
                    if (!game.Run("dump UIRoot/LayerMenu/UIBB").StartsWith("error:")) Click("UIRoot/LayerMenu/UIBB/btnClose");
                    Gone("UIRoot/LayerMenu/UIBB");
                }
            }
        }

        [Fact]
        public void RebirthOpensLaterEachTimeUpToItsCapAndNeedsAStone()
        {
            RebornData reborn = Singleton<RebornData>.Instance;
            MoneyData money = Singleton<MoneyData>.Instance;
            int rebirths = GlobalVar.Me.statisticsData.rebornTimes, stones = money.GetReborn(), level = Singleton<LevelData>.Instance.GetCurLevel();
            int start = GameConst_info.GetIntValue("REBORN_LEVEL_BASE"), step = GameConst_info.GetIntValue("REBORN_LEVEL_ADDSTEP");
            try
            {
                GlobalVar.Me.statisticsData.rebornTimes = 0;
                Assert.Equal(start, reborn.GetUnlockLevel());
                GlobalVar.Me.statisticsData.rebornTimes = 3;
                Assert.Equal(start + 3 * step, reborn.GetUnlockLevel());
                GlobalVar.Me.statisticsData.rebornTimes = 1000;
                Assert.Equal(GameConst_info.GetIntValue("REBORN_LEVEL_MAX"), reborn.GetUnlockLevel());

                GlobalVar.Me.statisticsData.rebornTimes = 0;
                Singleton<LevelData>.Instance.SetCurLevel(start);
                money.SetReborn(1);
                Assert.True(reborn.IsShowRedDot());
                Singleton<LevelData>.Instance.SetCurLevel(start - 1);
                Assert.False(reborn.IsShowRedDot());
                Singleton<LevelData>.Instance.SetCurLevel(start);
                Assert.True(money.CostReborn(1));
                Assert.False(reborn.IsShowRedDot());
                Assert.False(money.CostReborn(1));
                Assert.Equal(0, money.GetReborn());

                // the gold a rebirth starts with and the souls it pays
                Assert.Equal((BigInteger)GameConst_info.GetIntValue("PLAYER_GOLD_INIT_REBORN") * (BigInteger)(99 + Singleton<FuwenData>.Instance.GetFuwenSkillData(2, 1)), reborn.GetRebornAddGold());
                long souls = (Singleton<PetData>.Instance.GetLv() + Singleton<EquipData>.Instance.GetTotalLevel()) / GameConst_info.GetIntValue("REBORN_LEVEL_TO_SY")
                    + Singleton<TaskData>.Instance.GetCurPowerNum() + money.GetStone();
                Assert.Equal(souls, reborn.GetRebornAddSoul());
            }
            finally
            {
                GlobalVar.Me.statisticsData.rebornTimes = rebirths;
                money.SetReborn(stones);
                Singleton<LevelData>.Instance.SetCurLevel(level);
            }
        }
    }
}
