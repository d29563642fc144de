/*
 * Holds the stat multipliers, cost and ratio for one talent, keyed by talent, and reads them from
 * GameConfigManager's map.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_talent_info", StructType = "map", IDName = "talent")]
    public class Card_talent_info
        : GameConfigBase
    {
        public int talent;

        public float max_hp;

        public float damage;

        public float crit;

        public float defence;

        public float dodge;

        public int cost;

        public float ratio;

        /// <summary>
        /// Unlike Card_info.Get, this passes id on without converting it to int.
        /// </summary>
        public static Card_talent_info Get(object id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Card_talent_info>(id);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
