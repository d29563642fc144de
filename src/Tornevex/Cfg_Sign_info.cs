/*
 * Holds sign_info rows keyed by a composite type_id string, which assemble builds from type and
 * id. Get(2, 5) looks up "2_5".
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/sign_info", StructType="map", IDName="type_id")]
    public class Sign_info : GameConfigBase
    {
        public int id;
        public string icon;
        public int type;
        public string item_info;
        [NonSerialized]
        public string type_id;
        public ItemDetailInfo item;

        public static Sign_info Get(int type, int id)
        {
            return Get(type + "_" + id);
        }

        public static Sign_info Get(string type_id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Sign_info>(type_id);
        }

        public override bool assemble()
        {
            // Uses the same "type_id" format that Get(int, int) builds, so the two must change
            // together.
            this.type_id = this.type + "_" + this.id;
            this.item = ItemUtils.GetItemDetailInfo(this.item_info);
            return true;
        }
    }
}
