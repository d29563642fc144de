/*
 * Holds one level and exp row of a list table. Get takes a position in the list rather than a
 * level value, and GetAll returns the whole list.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_power_level_info", StructType = "list")]
    public class Card_power_level_info
        : GameConfigBase
    {
        public int level;

        public int exp;

        public static Card_power_level_info Get(int index)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByIndex<Card_power_level_info>(index);
        }

        public static Card_power_level_info[] GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigList<Card_power_level_info>();
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
