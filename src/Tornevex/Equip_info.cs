/*
 * Holds one equipment row, loaded from the magic_info file. In assemble, it converts price to
 * EncryptString and splits the sk_type and sk_value strings into EncryptInt arrays.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/magic_info", StructType = "map", IDName = "id")]
    public class Equip_info : GameConfigBase
    {
        public int id;
        public string name;
        public string icon;
        public string dps;
        public string price;
        public EncryptString e_price;
        public string sk_type;
        public string sk_value;

        [NonSerialized]
        public EncryptInt[] skType;

        public EncryptInt[] skValue;

        public static Equip_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Equip_info>(id);
        }

        public override bool assemble()
        {
            e_price = (EncryptString)price;

            // Each underscore-separated part must parse as an int, so "3_5" gives two entries and
            // any non-numeric part throws FormatException. skType and skValue are split
            // separately, so their lengths can differ.
            skType = Array.ConvertAll<string, EncryptInt>(sk_type.Split('_'), s => (EncryptInt)int.Parse(s));

            skValue = Array.ConvertAll<string, EncryptInt>(sk_value.Split('_'), s => (EncryptInt)int.Parse(s));
            return true;
        }
    }
}
