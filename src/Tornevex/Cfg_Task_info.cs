/*
 * Holds task_info rows keyed by id. assemble parses item_info once into item through
 * ItemUtils.GetItemDetailInfo, so readers use the stored ItemDetailInfo instead of the raw string.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/task_info", StructType="map", IDName="id")]
    public class Task_info : GameConfigBase
    {
        public int id;
        public int goal;
        public string icon;
        public string item_info;
        [NonSerialized]
        public ItemDetailInfo item;
        public int task_type;

        public static Task_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Task_info>(id);
        }

        public override bool assemble()
        {
            this.item = ItemUtils.GetItemDetailInfo(this.item_info);
            return true;
        }
    }
}
