/*
 * Holds one row of the card level-up table, keyed by level. Get looks a row up by that level
 * through GameConfigManager, and assemble has nothing to derive.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_up_level_info", StructType = "map", IDName = "level")]
    public class CardUpLevel_info : GameConfigBase
    {
        public int add_exp;

        public int add_tm;

        public int crit_ratio;

        public int damage_ratio;

        public int defence_ratio;

        public int dodge_ratio;

        public int level;

        public int max_hp_ratio;

        public int max_star;

        public int num;

        public int star;

        public static CardUpLevel_info Get(int level)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<CardUpLevel_info>(level);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
