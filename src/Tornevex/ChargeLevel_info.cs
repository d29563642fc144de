/*
 * Holds a charge level row. In assemble, it resolves gift_id to its Gift_info row and keeps that
 * row in gift.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/charge_level_info", StructType = "map", IDName = "id")]
    public class ChargeLevel_info :
        GameConfigBase
    {
        public int id;

        public int value;

        public int gift_id;

        [NonSerialized]
        public Gift_info gift;

        public static ChargeLevel_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<ChargeLevel_info>(id);
        }

        public override bool assemble()
        {
            // DbcLoader.LoadAll loads Gift_info earlier than ChargeLevel_info.
            gift = Singleton<GameConfigManager>.Instance.GetConfigByKey<Gift_info>(gift_id);
            return true;
        }
    }
}
