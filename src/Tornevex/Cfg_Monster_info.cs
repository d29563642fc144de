/*
 * Holds monster_info rows keyed by id and turns comma-separated id strings into Monster_info
 * lists, which Level_info and Warpath_info use during their own assemble.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;

    [Serializable, ConfigAnnotation(FileName="dbc/monster_info", StructType="map", IDName="id")]
    public class Monster_info : GameConfigBase
    {
        public int id;
        public string name;
        public float speed_multiply;
        public float hp_ratio;
        public int height;
        [NonSerialized]
        public float floatHeight = 2.1f;

        /// <summary>
        /// height is in ten-thousandths, so 21000 becomes 2.1f, the same as the default.
        /// </summary>
        public override bool assemble()
        {
            if (this.height != 0)
            {
                this.floatHeight = ((float) this.height) / 10000f;
            }
            return true;
        }

        public static Monster_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Monster_info>(id);
        }

        /// <summary>
        /// Each comma-separated part goes through Convert.ToInt32 and a keyed lookup, so "3,7"
        /// yields two entries in that order and a repeated id appears twice. An empty or
        /// non-numeric part makes Convert.ToInt32 throw.
        /// </summary>
        public static List<Monster_info> GetMonsters(string ids)
        {
            string[] strArray = ids.Split(new char[] { ',' });
            List<Monster_info> list = new List<Monster_info>();
            foreach (string str in strArray)
            {
                list.Add(GetMonster(str));
            }
            return list;
        }

        public static Monster_info GetMonster(string id)
        {
            return Get(Convert.ToInt32(id));
        }
    }
}
