/*
 * Holds shop_random_info rows keyed by id, each with an icon, a price and an item description
 * string.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/shop_random_info", StructType="map", IDName="id")]
    public class ShopRandom_info : GameConfigBase
    {
        public int id;
        public string icon;
        public string item_info;
        public int price;

        /// <summary>
        /// Calls ItemUtils.GetItemDetailInfo on item_info at every read. This class keeps no copy
        /// of the result.
        /// </summary>
        public ItemDetailInfo item
        {
            get
            {
                return ItemUtils.GetItemDetailInfo(this.item_info);
            }
        }

        public static ShopRandom_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<ShopRandom_info>(id);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
