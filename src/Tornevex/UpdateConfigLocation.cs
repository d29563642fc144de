using System;

namespace Tornevex
{
    // 区域：名称、配置前缀、语言与所属国家
    [Serializable]
    public class UpdateConfigLocation
    {
        public string name;
        public string prefix;
        public string lang;
        public string[] countries;

        public bool Contains(string country)
        {
            if (countries == null)
            {
                return false;
            }
            foreach (string c in countries)
            {
                if (c.ToLower() == country)
                    return true;
            }
            return false;
        }
    }
}
