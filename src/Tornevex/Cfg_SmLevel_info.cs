/*
 * Holds sm_level_info rows keyed by level and converts some columns into encrypted numeric fields
 * during assemble.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/sm_level_info", StructType="map", IDName="level")]
    public class SmLevel_info : GameConfigBase
    {
        public int level;
        public int capability;
        public EncryptInt e_capability;
        public string ratio_Inc;
        public int exp;
        public string ratio;
        [NonSerialized]
        public EncryptBigInteger t_ratio_Inc;
        [NonSerialized]
        public EncryptBigInteger t_ratio;

        public static SmLevel_info Get(int level)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<SmLevel_info>(level);
        }

        /// <summary>
        /// capability is copied into e_capability. The text columns ratio_Inc and ratio go through
        /// the BigInteger string constructor and are stored as EncryptBigInteger in t_ratio_Inc and
        /// t_ratio.
        /// </summary>
        public override bool assemble()
        {
            this.e_capability = this.capability;
            this.t_ratio_Inc = new BigInteger(this.ratio_Inc);
            this.t_ratio = new BigInteger(this.ratio);
            return true;
        }
    }
}
