/*
 * Holds a festivity row. In assemble, it turns the item_info text into an ItemDetailInfo through
 * ItemUtils.GetItemDetailInfo.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/festivity_info", StructType = "map", IDName = "id")]
    public class Festivity_info : GameConfigBase
    {
        public int id;
        public int type;
        public int index;
        public int week;
        public int new1;
        public int goal;
        public int order;
        public string icon;
        public string fuwen;
        public string item_info;

        /// <summary>
        /// Not serialized, because assemble derives it from item_info.
        /// </summary>
        [NonSerialized]
        public ItemDetailInfo item;

        public static Festivity_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Festivity_info>(id);
        }

        public override bool assemble()
        {
            item = ItemUtils.GetItemDetailInfo(item_info);
            return true;
        }
    }
}
