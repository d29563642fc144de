/*
 * Answers questions about the player's owned Fuwen entries and computes their costs, rates and
 * display strings. Levels come from GlobalVar.Me.totemData.ownList, and static definitions come
 * from the Fuwen_info config map loaded once in the constructor. Summed rates per big/small type
 * pair are memoised in a string-keyed cache. AddFuwenOrLv is the only method here that changes
 * ownList, and it drops the matching cache entry before dispatching its events. Reset, registered
 * for the game-exit event, discards the whole cache, and the lazy property rebuilds it empty on
 * next use.
 */
namespace Tornevex
{
	using cs;
	using Tornevex;
	using System;
	using System.Collections.Generic;
	using System.Text;

	public class FuwenData : Singleton<FuwenData>
	{
		/// <summary>
		/// Every Fuwen definition from config; GetFuwenCountByType counts over all of it, not just
		/// owned entries.
		/// </summary>
		private Dictionary<object, Fuwen_info> cDatas;

		/// <summary>
		/// Backing store for fuwenSkillCache; null after Reset until the property next recreates
		/// it.
		/// </summary>
		private Dictionary<string, double> _fuwenSkillCache;

		public FuwenData()
		{
			sMoney = 1;
			sArr = new int[3] { 1, 25, 100 };
			cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Fuwen_info>();
			// Clears the skill cache on game exit so sums are recomputed from whatever ownList
			// holds afterwards.
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_GAME_EXIT, Reset);
		}

		/// <summary>
		/// Maps keys such as "1_6" (big type 1, small type 6) to summed rates; the getter creates
		/// an empty dictionary on demand, so assigning null clears it safely for later reads.
		/// </summary>
		private Dictionary<string, double> fuwenSkillCache
		{
			get
			{
				if (_fuwenSkillCache == null)
				{
					_fuwenSkillCache = new Dictionary<string, double>();
				}
				return _fuwenSkillCache;
			}
			set
			{
				_fuwenSkillCache = value;
			}
		}

		public bool isFullScreen;

		public int sIndex;

		public int sMoney;

		public int[] sArr;

		/// <summary>
		/// Returns true whenever IsFuwenOpen is false, otherwise the stored isFullScreen flag.
		/// </summary>
		public bool isInitFullScreen()
		{
			if (!IsFuwenOpen())
			{
				return true;
			}
			return isFullScreen;
		}

		public Dictionary<object, Fuwen_info> GetAllFuwenConfigs()
		{
			return cDatas;
		}

		public bool IsFuwenOpen()
		{
			return Singleton<LevelData>.Instance.GetMaxLevel() >= 70;
		}

		public bool IsHaveFuwen(int id)
		{
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				if (own.id == id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses &gt;=, so owning at least as many entries of the type as are defined counts as
		/// complete.
		/// </summary>
		public bool IsHaveAllFuwen(int type)
		{
			return Singleton<FuwenData>.Instance.GetOwnFuwenCountByType(type) >= Singleton<FuwenData>.Instance.GetFuwenCountByType(type);
		}

		public bool IsMaxLv(int id)
		{
			Fuwen_info fuwen_info = Fuwen_info.Get(id);
			// A max_lv of 0 is treated as uncapped, so the method returns false for it.
			if (fuwen_info.max_lv == 0)
			{
				return false;
			}
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				if (own.id == id)
				{
					if (own.level >= fuwen_info.max_lv)
					{
						return true;
					}
					// Only the first owned entry with this id is checked.
					break;
				}
			}
			return false;
		}

		public int GetMaxLvCount()
		{
			int num = 0;
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				Fuwen_info fuwen_info = Fuwen_info.Get(own.id);
				// Same rule as IsMaxLv: entries with max_lv 0 are never counted.
				if (fuwen_info.max_lv != 0 && own.level >= fuwen_info.max_lv)
				{
					num++;
				}
			}
			return num;
		}

		public int GetLv(int id)
		{
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				if (own.id == id)
				{
					return own.level;
				}
			}
			// Unowned ids report level 0.
			return 0;
		}

		public void AddFuwenOrLv(int id, int lv)
		{
			bool flag = false;
			// Adds lv to an existing entry's level, or inserts a new entry whose level starts at
			// lv.
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				if (own.id == id)
				{
					own.level += lv;
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				GlobalVar.Me.totemData.ownList.Add(new TotemUnitInfo
				{
					id = id,
					level = lv
				});
			}
			Fuwen_info fuwen_info = Fuwen_info.Get(id);
			// Drops the cached sum for this Fuwen's type pair before dispatching, so a listener
			// that calls GetFuwenSkillData recomputes from the updated list.
			string fuwenSkillKey = GetFuwenSkillKey(fuwen_info.big_type, fuwen_info.small_type);
			if (fuwenSkillCache.ContainsKey(fuwenSkillKey))
			{
				fuwenSkillCache.Remove(fuwenSkillKey);
			}
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_FUWEN, id);
			// These EVT_DPS conditions cannot overlap ((1,6), (1,8), big type 7 or 8), so one call
			// dispatches it at most once.
			if (fuwen_info.big_type == 1 && fuwen_info.small_type == 6)
			{
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, id);
			}
			if (fuwen_info.big_type == 1 && fuwen_info.small_type == 8)
			{
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, id);
			}
			if (fuwen_info.big_type == 7 || fuwen_info.big_type == 8)
			{
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, id);
			}
		}

		public bool IsCanRefresh(int type)
		{
			int fuwenCountByType = Singleton<FuwenData>.Instance.GetFuwenCountByType(type);
			int ownFuwenCountByType = Singleton<FuwenData>.Instance.GetOwnFuwenCountByType(type);
			int num = 0;
			// Type 2 checks superRandlist, any other type checks randlist.
			List<int> list = GlobalVar.Me.totemData.randlist;
			if (type == 2)
			{
				list = GlobalVar.Me.totemData.superRandlist;
			}
			foreach (int item in list)
			{
				if (!IsHaveFuwen(item))
				{
					num++;
				}
			}
			// True while owned plus not-yet-owned offers stays below the total defined; e.g. 10
			// defined, 7 owned and 3 unowned offers gives 10 < 10, so false.
			return ownFuwenCountByType + num < fuwenCountByType;
		}

		public int GetRefreshMoney(int type)
		{
			return GameConst_info.GetIntValue("FUWEN_SHOP_REFRESH_PRICE", null);
		}

		/// <summary>
		/// Sums per-level costs from the current level upward: addLv 3 at level 5 adds the costs
		/// for levels 5, 6 and 7. A price_type outside 1-3 or an addLv of 0 yields 0.
		/// </summary>
		public double CalLevelUpCost(int id, int type, int addLv)
		{
			double num = 0.0;
			Fuwen_info fuwen_info = Fuwen_info.Get(id);
			int lv = GetLv(id);
			if (fuwen_info.price_type == 1)
			{
				for (int i = 0; i < addLv; i++)
				{
					num += LevelUpCost1(lv + i, type);
				}
			}
			else if (fuwen_info.price_type == 2)
			{
				for (int j = 0; j < addLv; j++)
				{
					num += LevelUpCost2(lv + j, type);
				}
			}
			else if (fuwen_info.price_type == 3)
			{
				for (int k = 0; k < addLv; k++)
				{
					num += LevelUpCost3(lv + k, type);
				}
			}
			return num;
		}

		public double LevelUpCost1(int level, int type)
		{
			// Type 0 grows by 2 per level and caps at 30: level 5 costs 12, level 14 and above
			// cost 30. Other types round (level+1)^1.5, e.g. level 3 gives floor(8 + 0.5) = 8.
			if (type == 0)
			{
				return Math.Min(level * 2 + 2, 30);
			}
			return Math.Floor(Math.Pow(level + 1, 1.5) + 0.5);
		}

		public double LevelUpCost2(int level, int type)
		{
			// Type 0 follows the same curve as LevelUpCost1; other types use exponent 1.2, e.g.
			// level 3 gives floor(5.28 + 0.5) = 5.
			if (type == 0)
			{
				return Math.Min(level * 2 + 2, 30);
			}
			return Math.Floor(Math.Pow(level + 1, 1.2) + 0.5);
		}

		public double LevelUpCost3(int level, int type)
		{
			// Type 0 is a flat 30 at every level.
			if (type == 0)
			{
				return 30;
			}
			return Math.Floor(Math.Pow(level + 1, 1.5) + 0.5);
		}

		public string GetFuwenRateStr(int id, int lv = 0)
		{
			string empty = string.Empty;
			// An lv of 0 means use the owned level, raised to at least 1, so an unowned Fuwen
			// still shows a first-level value.
			int num = ((lv == 0) ? Math.Max(1, GetLv(id)) : lv);
			double fuwenRate = GetFuwenRate(id, num);
			// The id picks a sign and a format: a percent via Number2Percent, a raw number, or a
			// number with the localized seconds suffix; unlisted ids return the bare number with
			// no sign.
			switch (id)
			{
			case 14:
				return "+" + fuwenRate + string.Empty;
			case 1:
			case 6:
			case 8:
			case 9:
			case 11:
			case 28:
			case 29:
			case 101:
			case 108:
			case 109:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 2:
			case 5:
			case 7:
			case 10:
			case 27:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 13:
				return "-" + fuwenRate + string.Empty;
			case 3:
			case 12:
			case 16:
			case 18:
			case 20:
			case 22:
			case 24:
			case 26:
			case 103:
			case 45:
				return "-" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 15:
			case 17:
			case 19:
			case 21:
			case 23:
			case 25:
			case 44:
				return "+" + fuwenRate + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec");
			case 4:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 31:
			case 33:
			case 35:
			case 37:
			case 39:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 30:
			case 32:
			case 34:
			case 36:
			case 38:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			case 40:
			case 41:
			case 42:
			case 43:
				return "+" + GameUtils.Number2Percent(fuwenRate, 1000);
			default:
				return fuwenRate.ToString();
			}
		}

		public double GetFuwenRate(int id, int lv)
		{
			double num = 0.0;
			Fuwen_info fuwen_info = Fuwen_info.Get(id);
			// The base rate is lv * e_step / 10000, then it is scaled by any horse-skill
			// multiplier for this id.
			num += LevelUpRate1(lv, (int)fuwen_info.e_step);
			return num * GetHorseAddtion(id, lv);
		}

		public double GetHorseAddtion(int id, int lv)
		{
			// The multiplier starts at 1.0, and a matching branch multiplies in (1 + ratio) for
			// ids 2, 10, 9 and 109; other ids return 1.0.
			double num = 1.0;
			if (id == 2)
			{
				num *= 1.0 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.FUWEN_GOLD_LEVEL, lv);
			}
			if (id == 10)
			{
				num *= 1.0 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.FUWEN_STAR_LEVEL, lv);
			}
			if (id == 109 || id == 9)
			{
				num *= 1.0 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.FUWEN_SOUL_LEVEL, lv);
			}
			return num;
		}

		public double GetFuwenSkillData(int bigType, int smallType)
		{
			// Returns the cached sum when present; otherwise it computes the sum over ownList and
			// keeps it until AddFuwenOrLv or Reset invalidates it.
			string fuwenSkillKey = GetFuwenSkillKey(bigType, smallType);
			if (fuwenSkillCache.ContainsKey(fuwenSkillKey))
			{
				return fuwenSkillCache[fuwenSkillKey];
			}
			double num = CalcFuwenSkillData(bigType, smallType);
			fuwenSkillCache[fuwenSkillKey] = num;
			return num;
		}

		private string GetFuwenSkillKey(int bigType, int smallType)
		{
			StringBuilder stringBuilder = new StringBuilder(string.Empty);
			stringBuilder.Append(bigType);
			stringBuilder.Append("_");
			stringBuilder.Append(smallType);
			return stringBuilder.ToString();
		}

		private double CalcFuwenSkillData(int bigType, int smallType)
		{
			double num = 0.0;
			for (int i = 0; i < GlobalVar.Me.totemData.ownList.Count; i++)
			{
				TotemUnitInfo totemUnitInfo = GlobalVar.Me.totemData.ownList[i];
				int id = totemUnitInfo.id;
				int level = totemUnitInfo.level;
				Fuwen_info fuwen_info = Fuwen_info.Get(id);
				// Only owned entries with a positive level and both type fields matching
				// contribute.
				if (fuwen_info.big_type == bigType && fuwen_info.small_type == smallType && level > 0)
				{
					num += LevelUpRate1(level, (int)fuwen_info.e_step);
					num *= GetHorseAddtion(id, level);
				}
			}
			return num;
		}

		public double LevelUpRate1(int lv, int step)
		{
			// For example, lv 10 with step 50 gives 500 / 10000 = 0.05.
			return (double)(lv * step) / 10000.0;
		}

		public double LevelUpRate2(int lv)
		{
			double num = 0.0;
			// The curve is piecewise linear: 5 per level below 20, then 4, 3, 2 and 1 per level in
			// each later 20-level band, with the total divided by 100. So lv 25 gives (100 + 5 *
			// 4) / 100 = 1.2, and lv 85 gives 2.85.
			if (lv < 20)
			{
				num = lv * 5;
			}
			else if (lv < 40)
			{
				num = 100 + (lv - 20) * 4;
			}
			else if (lv < 60)
			{
				num = 180 + (lv - 40) * 3;
			}
			else if (lv < 80)
			{
				num = 240 + (lv - 60) * 2;
			}
			else
			{
				num = 280 + (lv - 80);
			}
			return num / 100.0;
		}

		public double LevelUpRate3(int lv)
		{
			double result = 0.0;
			int count = GameConst_info.GetCount("FUWEN_ADD_VALUE_RATE");
			// Levels past the table clamp to its last entry: with 5 entries, lv 10 reads index 4.
			// The value read is truncated to int.
			if (lv >= count)
			{
				result = (int)GameConst_info.GetValue("FUWEN_ADD_VALUE_RATE", count - 1);
			}
			else
			{
				result = (int)GameConst_info.GetValue("FUWEN_ADD_VALUE_RATE", lv);
			}
			return result;
		}

		public int GetFuwenCountByType(int type)
		{
			int num = 0;
			foreach (Fuwen_info value in cDatas.Values)
			{
				if (value.type == type)
				{
					num++;
				}
			}
			return num;
		}

		public int GetOwnFuwenCountByType(int type)
		{
			int num = 0;
			foreach (TotemUnitInfo own in GlobalVar.Me.totemData.ownList)
			{
				Fuwen_info fuwen_info = Fuwen_info.Get(own.id);
				if (fuwen_info.type == type)
				{
					num++;
				}
			}
			return num;
		}

		public int CallFuwenToSoul(int type)
		{
			int result = 0;
			if (type == 1)
			{
				int ownFuwenCountByType = GetOwnFuwenCountByType(type);
				// Indexed by how many type-1 Fuwen are owned; other types return 0.
				result = (int)GameConst_info.GetValue("FUWEN_SOUL_RATE", ownFuwenCountByType);
			}
			return result;
		}

		public int CallFuwenToMoney(int type)
		{
			int result = 0;
			if (type == 1)
			{
				int ownFuwenCountByType = GetOwnFuwenCountByType(type);
				// Types 1 and 2 read separate tables indexed by the owned count of that type;
				// other types return 0.
				result = (int)GameConst_info.GetValue("FUWEN_MONEY_RATE", ownFuwenCountByType);
			}
			else if (type == 2)
			{
				int ownFuwenCountByType2 = GetOwnFuwenCountByType(type);
				result = (int)GameConst_info.GetValue("FUWEN_ADV_MONEY_RATE", ownFuwenCountByType2);
			}
			return result;
		}

		public string GetIconStr(int type)
		{
			if (type == 2)
			{
				return "UGUI/UI/ico/ico_diamonds";
			}
			return "UGUI/UI/ico/ico_soul";
		}

		public bool IsNeedIcon(int bType)
		{
			if (bType == 7 || bType == 8)
			{
				return true;
			}
			return false;
		}

		public string GetSeriesIconStr(int type)
		{
			// Types 1-5 map to a numbered path, e.g. 3 gives card_occup_3; any other type gives an
			// empty string.
			if (type >= 1 && type <= 5)
			{
				return "UGUI/UI/Card/card_occup_" + type;
			}
			return string.Empty;
		}

		public void Reset(object param)
		{
			fuwenSkillCache = null;
		}
	}
}
