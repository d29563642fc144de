using System.Collections.Generic;
using UnityEngine.UI;

namespace Lorvoto
{
    /// <summary>
    /// 手机号国家区号
    /// </summary>
    public class PhoneCode
    {
        private static readonly string[,] CODES =
        {
            { "CN", "86" }, { "TW", "886" }, { "HK", "852" }, { "MO", "853" },
            { "US", "1" }, { "CA", "1" }, { "JP", "81" }, { "KR", "82" },
            { "SG", "65" }, { "MY", "60" }, { "TH", "66" }, { "VN", "84" },
            { "PH", "63" }, { "ID", "62" }, { "AU", "61" }, { "GB", "44" },
            { "DE", "49" }, { "FR", "33" },
        };

        public static List<Dropdown.OptionData> GetOptionDatas()
        {
            List<Dropdown.OptionData> list = new List<Dropdown.OptionData>();
            for (int i = 0; i < CODES.GetLength(0); i++)
            {
                list.Add(new Dropdown.OptionData(CODES[i, 0] + " +" + CODES[i, 1]));
            }
            return list;
        }

        public static int GetIndex(string countryCode)
        {
            for (int i = 0; i < CODES.GetLength(0); i++)
            {
                if (CODES[i, 0] == countryCode)
                {
                    return i;
                }
            }
            return 0;
        }

        public static string GetPhoneCode(int index)
        {
            return CODES[index, 1];
        }
    }
}
