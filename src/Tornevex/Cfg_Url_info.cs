/*
 * Maps a name key to ipv4 and ipv6 strings read from dbc/Url. desc is not serialized and starts as
 * an empty string, and assemble leaves the rows unchanged.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/Url", StructType="map", IDName="name")]
    public class Url_info : GameConfigBase
    {
        public string name;
        public string ipv4;
        public string ipv6;
        [NonSerialized]
        public string desc = string.Empty;

        public static Url_info Get(string name)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Url_info>(name);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
