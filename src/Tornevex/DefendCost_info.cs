/*
 * Holds the fall value and the speed, attack and crit costs for one defend level. Rows are keyed
 * by level and read through Get, and assemble has nothing to derive.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/defend_cost_info", StructType = "map", IDName = "level")]
    public class DefendCost_info : GameConfigBase
    {
        public int level;

        public int fall;

        public int speedCost;

        public int attackCost;

        public int critCost;

        public static DefendCost_info Get(int level)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<DefendCost_info>(level);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
