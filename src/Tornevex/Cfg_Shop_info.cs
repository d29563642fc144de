/*
 * Holds shop_info rows keyed by id and offers a second lookup by the index column.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/shop_info", StructType="map", IDName="id")]
    public class Shop_info : GameConfigBase
    {
        public int id;
        public int check;
        public string channel_type;
        public int first_num;
        public string icon;
        public int index;
        public string item_id;
        public int money_num;
        public string name;
        public int price;
        public string real_item_id;
        public int reward_value;
        public int shop_type;
        public int type;
        public int type_cost;
        public int type_get;
        public int unit_type;

        public static Shop_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Shop_info>(id);
        }

        /// <summary>
        /// Scans every row in the map and returns the first whose index matches, or null if none
        /// does. If two rows share an index, the one returned depends on the dictionary's
        /// enumeration order. Unlike the keyed Get, the cost grows with the table size.
        /// </summary>
        public static Shop_info GetByIndex(int index)
        {
            foreach (Shop_info info in Singleton<GameConfigManager>.Instance.GetConfigMap<Shop_info>().Values)
            {
                if (info.index == index)
                {
                    return info;
                }
            }
            return null;
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
