/*
 * Holds a fashion row and decides which row a lookup returns. Get maps id 0 to row 1 and can swap
 * a row whose check is 1 for row 1. assemble converts both bonus values to EncryptInt.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/fashion_info", StructType = "map", IDName = "id")]
    public class Fashion_info : GameConfigBase
    {
        public int id;
        public string m3d;
        public string weapon_m3d;
        public int add_value;
        public EncryptInt e_add_value;
        public int pvp_add_value;
        public EncryptInt e_pvp_add_value;
        public int is_open;
        public string icon;
        public int price;
        public int check;

        /// <summary>
        /// Row 1 is returned when id is 0. It is also returned when the row's check is 1 and
        /// AssetManager's sh is set, unless ignoreReview is true. Example: with sh set and row 5 at
        /// check 1, Get(5) returns row 1, while Get(5, true) returns row 5.
        /// </summary>
        public static Fashion_info Get(int id, bool ignoreReview = false)
        {
            if (id == 0)
            {
                id = 1;
            }
            Fashion_info info = Singleton<GameConfigManager>.Instance.GetConfigByKey<Fashion_info>(id);
            if (info.check == 1 && Singleton<AssetManager>.Instance.sh && !ignoreReview)
            {
                info = Singleton<GameConfigManager>.Instance.GetConfigByKey<Fashion_info>(1);
            }
            return info;
        }

        public static System.Collections.Generic.Dictionary<object, Fashion_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Fashion_info>();
        }

        public override bool assemble()
        {
            e_add_value = (EncryptInt)add_value;

            e_pvp_add_value = (EncryptInt)pvp_add_value;

            return true;
        }
    }
}
