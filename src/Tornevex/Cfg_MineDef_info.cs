/*
 * Looks up mine_def_info rows by their level column, which is the map key and gives a num and an
 * icon for each level.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/mine_def_info", StructType="map", IDName="level")]
    public class MineDef_info : GameConfigBase
    {
        public int level;
        public int num;
        public string icon;

        public static MineDef_info Get(int level)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<MineDef_info>(level);
        }
    }
}
