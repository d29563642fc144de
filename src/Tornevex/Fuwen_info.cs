/*
 * Holds a fuwen row keyed by id. Get reads the row from GameConfigManager, and assemble derives
 * e_base_value and e_step from the loaded base_value and step.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/fuwen_info", StructType = "map", IDName = "id")]
    public class Fuwen_info : GameConfigBase
    {
        public int id;
        public int base_value;
        public EncryptInt e_base_value;
        public int big_type;
        public int max_lv;
        public int small_type;
        public int step;
        public EncryptInt e_step;
        public int type;
        public int value_type;
        public int price_type;
        public string icon;

        public static Fuwen_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Fuwen_info>(id);
        }

        public override bool assemble()
        {
            // The plain int fields keep their loaded values; only the EncryptInt fields are set
            // here.
            e_base_value = (EncryptInt)base_value;

            e_step = (EncryptInt)step;

            return true;
        }
    }
}
