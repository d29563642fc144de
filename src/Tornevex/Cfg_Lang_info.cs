/*
 * Maps a language key k to its text v, read from dbc/lang/cfg_lang. Get takes the key as an object
 * and returns the stored row unchanged.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/lang/cfg_lang", StructType="map", IDName="k")]
    public class CfgLang_info : GameConfigBase
    {
        public string k;
        public string v;

        public static CfgLang_info Get(object id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<CfgLang_info>(id);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
