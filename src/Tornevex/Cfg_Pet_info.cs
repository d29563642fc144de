/*
 * Holds pet_info rows keyed by id. assemble copies the nine int columns other than id into
 * matching EncryptInt fields, then parses the attr column into a GameAttribute.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/pet_info", StructType="map", IDName="id")]
    public class Pet_info : GameConfigBase
    {
        public int id;
        public int add_type;
        public int add_value;
        public int click_speed;
        public int five_element;
        public int level_off;
        public int level_start;
        public int source_type;
        public int up_num;
        public int up_type;
        public EncryptInt e_add_type;
        public EncryptInt e_add_value;
        public EncryptInt e_click_speed;
        public EncryptInt e_five_element;
        public EncryptInt e_level_off;
        public EncryptInt e_level_start;
        public EncryptInt e_source_type;
        public EncryptInt e_up_num;
        public EncryptInt e_up_type;
        public string m3d;
        public string attr;
        public string icon;
        public string ico;
        /// <summary>
        /// Stays null when attr is exactly "0".
        /// </summary>
        [NonSerialized]
        public GameAttribute attribute;

        public static Pet_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Pet_info>(id);
        }

        /// <summary>
        /// The EncryptInt copies are made from the raw ints, which are left in place, so both forms
        /// stay on the row.
        /// </summary>
        public override bool assemble()
        {
            this.e_add_type = this.add_type;
            this.e_add_value = this.add_value;
            this.e_click_speed = this.click_speed;
            this.e_five_element = this.five_element;
            this.e_level_off = this.level_off;
            this.e_level_start = this.level_start;
            this.e_source_type = this.source_type;
            this.e_up_num = this.up_num;
            this.e_up_type = this.up_type;
            // attr is a comma-separated list of key_value pairs: "1_500,3_20" adds key 1 with
            // BigInteger 500 and key 3 with 20. Any value other than "0" is parsed, including an
            // empty string, and a pair without '_' fails on index 1.
            if (!"0".Equals(this.attr))
            {
                this.attribute = new GameAttribute();
                string[] strArray = this.attr.Split(new char[] { ',' });
                foreach (string str in strArray)
                {
                    string[] strArray2 = str.Split(new char[] { '_' });
                    this.attribute.Add(Convert.ToInt32(strArray2[0]), new BigInteger(strArray2[1]));
                }
            }
            return true;
        }
    }
}
