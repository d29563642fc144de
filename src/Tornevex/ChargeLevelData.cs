using System.Collections.Generic;

namespace Tornevex
{
    public class ChargeLevelData : Singleton<ChargeLevelData>
    {
        public Dictionary<object, ChargeLevel_info> GetAllChargeLevelConfigs()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<ChargeLevel_info>();
        }
    }
}
