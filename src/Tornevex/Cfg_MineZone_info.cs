/*
 * Holds mine_zone_info rows that tie a zone id to a level. Get takes the id as an object, and
 * GetAll returns the manager's full dictionary from id to row.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;

    [Serializable, ConfigAnnotation(FileName="dbc/mine_zone_info", StructType="map", IDName="id")]
    public class MineZone_info : GameConfigBase
    {
        public int id;
        public int level;

        public static MineZone_info Get(object id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<MineZone_info>(id);
        }

        public static Dictionary<object, MineZone_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<MineZone_info>();
        }
    }
}
