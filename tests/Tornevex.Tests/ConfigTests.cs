using Expression;
using Tornevex;
using Xunit;

namespace Tornevex.Tests
{
    public class ConfigTests
    {
        public ConfigTests()
        {
            // as the game starts: the language first, since assemble() names items through it
            Singleton<LangData>.Instance.Load();
            Singleton<DbcLoader>.Instance.LoadAll();
        }

        [Fact]
        public void LoadAllReadsEveryShippedTable()
        {
            GameConfigManager manager = Singleton<GameConfigManager>.Instance;
            Assert.Equal(200, manager.GetConfigList<Level_info>().Length);
            Assert.NotEmpty(manager.GetConfigMap<GameConst_info>());
            Assert.NotEmpty(manager.GetConfigList<GuideStep_info>());
            Assert.NotEmpty(manager.GetConfigList<HolidayServerRank_info>());
            Assert.Equal("Diamond", Singleton<LangData>.Instance.Get("client_lang_info_name_Money_90001"));
            Assert.Equal("Level 7", Singleton<LangData>.Instance.Get("client_lang_info_name_Level", 7));
            Assert.Equal("no_such_key", Singleton<LangData>.Instance.Get("no_such_key"));
        }

        [Fact]
        public void LangRowsShowTheValuesTheirCallersFormat()
        {
            // UIStarTrans fills the star rate, UIStarManage the free transfers left
            Assert.Contains("12%", Singleton<LangData>.Instance.Get("client_lang_info_name_Star_Trans_Desc_2", "12%"));
            Assert.Contains("7", Singleton<LangData>.Instance.Get("client_lang_info_name_Magic_Trans", 7));
        }

        [Fact]
        public void MapTableRowsAreKeyedAndLinkedByAssemble()
        {
            Card_info card = Card_info.Get(1001);
            Assert.Equal(1001, card.id);
            Assert.Equal(1, card.skill_id);
            Assert.Equal(card.damage, (int)card.e_damage);
            Assert.Same(CardSkill_info.Get(1), card.t_skill);
            Assert.Single(card.t_skill.t_buffs);

            // the key of a map may be a field that assemble computes
            Sign_info sign = Sign_info.Get(2, 3);
            Assert.Equal("2_3", sign.type_id);
            Assert.Equal(cs.EM_ItemType.ITEM_MONEY, sign.item.type);

            Level_info level = Level_info.Get(201);
            Assert.Equal(1, level.id);
            Assert.Equal(3, level.monsters.Count);
            Assert.Same(Monster_info.Get(1), level.monsters[0]);
        }

        [Fact]
        public void ListTableKeepsFileOrderAndAssembleLinks()
        {
            HolidayDailyCharge_info[] list = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDailyCharge_info>();
            Assert.Equal(new[] { 1, 2, 3 }, System.Array.ConvertAll(list, info => info.id));
            Assert.Null(Singleton<GameConfigManager>.Instance.GetConfigMap<HolidayDailyCharge_info>());

            HolidayDailyCharge_info first = HolidayDailyCharge_info.GetByIndexCfgId(1, list[0].cfg_id);
            Assert.Same(Gift_info.Get(1), first.gift);
            Assert.Equal(first.gift.icon, first.icon);
            Assert.Equal("UGUI/icon/item/item_money", first.icon);
            Assert.Same(list[1], Singleton<GameConfigManager>.Instance.GetConfigByIndex<HolidayDailyCharge_info>(1));
        }

        [Fact]
        public void GameConstFormulaWithVariableEvaluatesThroughExpression()
        {
            Assert.Equal(900, GameConst_info.GetIntValue("GUILD_SHENGBEI_LEVEL_EXP(3)"));
            Assert.Equal(335, GameConst_info.GetValueWithParams("CARD_ATTACK_POINT", 1000, 100, 50, 20), 6);
            Assert.Equal(5, GameConst_info.GetCount("CARD_QUALITY_LEVEL"));
            Assert.Equal(20, GameConst_info.GetValue("BB_SKILL_RATIO", 2));
            Assert.Equal("1_90001_100", GameConst_info.GetString("GUILD_WAR_DAILY_REWARD_ITEM_INFO", 300));
            Assert.Equal(10000, GameConst_info.GetIntValue("SOCKET_TIMEOUT"));

            GameConst_info info = GameConst_info.Get("GUILD_SHENGBEI_LEVEL_EXP");
            Parser parser = new Parser(0, info.exp, false);
            parser.SetVariable(info.param, 4);
            Assert.Equal(1600, parser.GetValue());

            Assert.Equal(24, new Parser(0, "gamma(5)").GetValue(), 9);
            Assert.Equal(0.5204998778, new Parser(0, "erf(0.5)").GetValue(), 9);
            Assert.Equal(2.209049699858544e-05, Sfun.erfc(3), 15);
            Parser sum = new Parser(0, "erf(x)+erfc(x)");
            sum.SetVariable("x", 3.1);
            Assert.Equal(1, sum.GetValue(), 12);
        }

        [Fact]
        public void MalformedFormulaGivesParseError()
        {
            GameConst_info info = GameConst_info.Get("GUILD_SHENGBEI_LEVEL_EXP");
            Assert.Throws<ParseError>(() => new Parser(0, info.exp + ")", false).GetValue());
            Assert.Throws<ParseError>(() => new Parser(0, "level*(2+", false).GetValue());
            Assert.Throws<EvaluationException>(() => new Parser(0, info.exp, true).GetValue());
        }
    }
}
