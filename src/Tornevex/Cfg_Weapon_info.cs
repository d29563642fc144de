/*
 * Holds weapon_info rows keyed by id and splits each row's attr column into three integers during
 * assemble.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/weapon_info", StructType="map", IDName="id")]
    public class Weapon_info : GameConfigBase
    {
        public int id;
        public string m3d;
        public string icon;
        public string desc;
        public string attr;
        public int level;
        public int bless;
        public int adv_count;
        public int adv_success_rate;
        public int adv_bless_add;
        [NonSerialized]
        public int P1;
        [NonSerialized]
        public int P2;
        [NonSerialized]
        public int P3;

        /// <summary>
        /// Ids below 1 or above the row count fall back to 1, so with 30 rows both Get(0) and
        /// Get(31) return weapon 1. This relies on the ids running from 1 to Count without gaps.
        /// </summary>
        public static Weapon_info Get(int id)
        {
            if ((id < 1) || (id > Singleton<GameConfigManager>.Instance.GetConfigMap<Weapon_info>().Count))
            {
                id = 1;
            }
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Weapon_info>(id);
        }

        /// <summary>
        /// attr needs at least three '_'-separated integers: "2_40_300" gives P1=2, P2=40 and
        /// P3=300, and fewer than three throws on the index.
        /// </summary>
        public override bool assemble()
        {
            string[] strArray = this.attr.Split(new char[] { '_' });
            this.P1 = int.Parse(strArray[0]);
            this.P2 = int.Parse(strArray[1]);
            this.P3 = int.Parse(strArray[2]);
            return true;
        }
    }
}
