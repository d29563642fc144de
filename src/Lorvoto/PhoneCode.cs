using System.Collections.Generic;
using UnityEngine.UI;

namespace Lorvoto
{
public class PhoneCode
{
	// 国家(地区)代码, 电话区号, 下拉框显示的名字
	static readonly string[,] codes = {
		{ "CN", "86", "中国 +86" },
		{ "HK", "852", "中国香港 +852" },
		{ "MO", "853", "中国澳门 +853" },
		{ "TW", "886", "中国台湾 +886" },
		{ "SG", "65", "Singapore +65" },
		{ "MY", "60", "Malaysia +60" },
		{ "TH", "66", "Thailand +66" },
		{ "VN", "84", "Việt Nam +84" },
		{ "PH", "63", "Philippines +63" },
		{ "ID", "62", "Indonesia +62" },
		{ "JP", "81", "日本 +81" },
		{ "KR", "82", "한국 +82" },
		{ "US", "1", "United States +1" },
		{ "CA", "1", "Canada +1" },
		{ "GB", "44", "United Kingdom +44" },
		{ "AU", "61", "Australia +61" }
	};

	public static List<Dropdown.OptionData> GetOptionDatas()
	{
		List<Dropdown.OptionData> datas = new List<Dropdown.OptionData> ();
		for (int i = 0; i < codes.GetLength (0); i++) 
		{
			datas.Add (new Dropdown.OptionData (codes [i, 2]));
		}
		return datas;
	}

	public static int GetIndex(string countryCode)
	{
		for (int i = 0; i < codes.GetLength (0); i++) 
		{
			if (codes [i, 0] == countryCode) 
			{
				return i;
			}
		}
		return 0;
	}

	public static string GetPhoneCode(int index)
	{
		return codes [index, 1];
	}
}
}
