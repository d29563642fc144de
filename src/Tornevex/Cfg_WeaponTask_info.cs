/*
 * Holds weapon_task_info rows keyed by id, each giving a task's goal, index, type, name and item.
 * assemble parses item_info once into item with ItemUtils.GetItemDetailInfo.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/weapon_task_info", StructType="map", IDName="id")]
    public class WeaponTask_info : GameConfigBase
    {
        public int id;
        public int goal;
        public string icon;
        public string desc;
        public int index;
        public string item_info;
        [NonSerialized]
        public ItemDetailInfo item;
        public int task_type;
        public string name;

        public static WeaponTask_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<WeaponTask_info>(id);
        }

        public override bool assemble()
        {
            this.item = ItemUtils.GetItemDetailInfo(this.item_info);
            return true;
        }
    }
}
