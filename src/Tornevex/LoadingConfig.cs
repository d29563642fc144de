using System;

namespace Tornevex
{
    // 包内配置：版本号、渠道与远程配置地址
    [Serializable]
    public class LoadingConfig
    {
        public int version;
        public int resourceVer;
        public string channel;
        public string configKey;
        public string[] remoteConfigs;
        public string shopJson;
    }
}
