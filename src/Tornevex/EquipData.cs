/*
 * Tracks the player's level and star count for each item in the equip config table, and derives
 * attack, upgrade cost and skill-slot values from them. The constructor reads tuning constants,
 * sizes the per-item cache arrays from the config count, and subscribes to events that recompute
 * totals. Init must then run before any level or star lookup, because it creates both dictionaries
 * from the player's magic list. CalAllATK fills ATKArr, and the add-attack caches subtract ATKArr,
 * so it must run first. Level-up results are batched in sendData and flushed by a timer, on a
 * switch to another item, or on game exit.
 */
using System;
using System.Timers;
using cs;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
	public class EquipData : Singleton<EquipData>
	{
		/// <summary>
		/// Config rows keyed by id. Its count N sizes every per-item array below, and loops address
		/// items as ids 1..N stored in row id-1.
		/// </summary>
		private Dictionary<object, Equip_info> cDatas;

		public bool isFullScreen;
		/// <summary>
		/// Milliseconds the send timer waits after the last batched level-up before flushing it.
		/// </summary>
		public int SEND_LVUP_INTERVAL = 10000;

		/// <summary>
		/// Defaults to 3, the position of the 1000 step in sArr.
		/// </summary>
		public int sIndex = 3;
		/// <summary>
		/// Level-up step sizes; they form the second dimension of costArr and addATKArr.
		/// </summary>
		public int[] sArr = new int[]{ 1, 25, 100, 1000 };
		/// <summary>
		/// ATKArr[id-1] holds each item's attack at its current level, from GetBaseATK.
		/// </summary>
		public EncryptBigInteger[] ATKArr;
		public EncryptBigInteger allATK = 0f;

		/// <summary>
		/// costArr[id-1, j] and addATKArr[id-1, j] hold the gold cost and the attack gain of
		/// raising that item by sArr[j] levels.
		/// </summary>
		public EncryptBigInteger[,] costArr;
		public EncryptBigInteger[,] addATKArr;
		/// <summary>
		/// Column 0 is filled by GetPerSkillIndex and column 1 by GetCurSkillIndex.
		/// </summary>
		public int[,] skillArr;

		/// <summary>
		/// Number of columns in skillArr.
		/// </summary>
		private int sLen = 2;

		private System.Timers.Timer sendT;
		/// <summary>
		/// Pending level-up as text: id, level, gold. A "0" in slot 0 means nothing is pending.
		/// </summary>
		private string[] sendData = new string[]{ "0", "0", "0" };

		/// <summary>
		/// Select the batch size in ChangeFreeCount and ChangeMoneyCount. isTen is checked before
		/// isAll.
		/// </summary>
		public bool isTen;
		public bool isAll;

		public int EQUIP_SKILL_COUNT;

		public double CHANGE_STAR_COST;
		public double EQUIP_STAR_RATIO;
		public double EQUIP_UPLEVEL_COST_MONEY_RATIO;
		
		/// <summary>
		/// Index 0 is the first level of the repeating slot-9 bonus, index 1 its period, and index
		/// 2 its multiplier scaled by 10000. EQUIP_SKILL_TEN uses the same layout.
		/// </summary>
		public int[] EQUIP_SKILL_NINE;
		public int[] EQUIP_SKILL_TEN;

		/// <summary>
		/// Eight unlock levels are loaded, but loops read only the first EQUIP_SKILL_COUNT of them,
		/// so that count must not exceed eight.
		/// </summary>
		public int[] EQUIP_SKILL_UNLOCK_LEVELS;

		/// <summary>
		/// Keyed by item id and created in Init. GetLv and GetStarLv add missing ids with value 0.
		/// </summary>
		public Dictionary<int, EncryptInt> _equipLevels;
		public Dictionary<int, EncryptInt> _equipStars;

		public EquipData()
		{
			EQUIP_SKILL_COUNT = (int)GameConst_info.GetValue("EQUIP_SKILL_COUNT");

			CHANGE_STAR_COST = GameConst_info.GetValue("CHANGE_STAR_COST");
			EQUIP_STAR_RATIO = GameConst_info.GetValue("EQUIP_STAR_RATIO");
			EQUIP_UPLEVEL_COST_MONEY_RATIO = GameConst_info.GetValue("EQUIP_UPLEVEL_COST_MONEY_RATIO");

			EQUIP_SKILL_NINE = new int[]{
				(int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 0),
				(int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 1),
				(int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 2) };
			EQUIP_SKILL_TEN = new int[]{
				(int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 0),
				(int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 1),
				(int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 2) };

			EQUIP_SKILL_UNLOCK_LEVELS = new int[]{ 
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 0),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 1),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 2),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 3),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 4),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 5),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 6),
				(int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", 7)};

			// 在构建函数里添加监听飞马改变装备面板的事件
			cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Equip_info>();

			int len = cDatas.Count;

			ATKArr = new EncryptBigInteger[len];
			costArr = new EncryptBigInteger[len, sArr.Length];
			addATKArr = new EncryptBigInteger[len, sArr.Length];
			skillArr = new int[len, sLen];

			for (int i = 1; i <= len; i++)
			{
				for (int j = 0; j < sLen; j++)
				{
					skillArr[i - 1, j] = 0;
				}
			}

			// Horse, card, star-transfer and star events each change a factor of GetBaseATK (horse
			// star bonus, card ratio, star levels), so each one recomputes the total attack.
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_HORSE, (param) => {
                CalAllATK();
			});
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_CARD, (param) => {
				CalAllATK();
			});
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_STAR_TRANS, (param) => {
                CalAllATK(); 
			});

			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_STAR, (param) => {
                CalAllATK();
            });
			// The rune event carries a boxed int code. 10 recomputes attack, while 3 or 103
			// recomputes costs, which include a rune discount. A payload that is not an int makes
			// the cast throw.
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_FUWEN, (param) =>
				{
					if ((int)param == 10)
					{
						CalAllATK();
					}
					if ((int)param == 3 || (int)param == 103)
					{
						CalAllCost();
					}
				});
			
			// On exit the pending level-up is sent directly. The timer is not stopped and sendData
			// is not cleared here.
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_GAME_EXIT, (System.Object value) => {
			    // C2S_MagicItemLevelUp
                if ("0" !=  sendData[0])
                {
                    var msg = new C2S_MagicItemLevelUp
                    {
                        oseq = NetManager.Instance.oseq,
                        tm = NetManager.Instance.time,
                        id = Int32.Parse(sendData[0]),
                        level = Int32.Parse(sendData[1]),
                        t_gold = sendData[2],
                    };
                    NetManager.Instance.Send(msg);
                }
            });
		}

		public void Init()
		{
			// Rebuilds both dictionaries from the player's magic list, replacing any earlier
			// state, then computes attack from the fresh levels.
			_equipLevels = new Dictionary<int, EncryptInt>();
			_equipStars = new Dictionary<int, EncryptInt>();

			int len = GlobalVar.Me.magicData.magics.Count;

			for (int i = 0; i < len; i++)
			{
				MagicUnitInfo v = GlobalVar.Me.magicData.magics[i];
				_equipLevels[v.id] = v.level;
				_equipStars[v.id] = v.star;
			}

			CalAllATK();
		}

		public Dictionary<object, Equip_info> GetAllEquipConfigs()
		{
			return this.cDatas;
		}

		public int GetLv(int id)
		{
			// Reading an unknown id also inserts it at level 0, so lookups can grow the
			// dictionary.
			if (!_equipLevels.ContainsKey(id))
			{
				_equipLevels[id] = (EncryptInt)0;
			}

			return _equipLevels[id];
		}

		public void SetLv(int id, int curLv)
		{
			_equipLevels[(id)] = curLv;
		}

		/// <summary>
		/// Sum of star levels over every tracked id; 0 when none are tracked.
		/// </summary>
		public int GetStarAllCount()
		{
			int num = 0;
			int len = _equipStars.Count;
			List<int> allKeys = new List<int>(_equipStars.Keys); 
			for (int i = 0;i < len; ++i)
			{
				num += _equipStars[allKeys[i]];
			}

			return num;
		}

		public int GetStarLv(int id)
		{
			if(!_equipStars.ContainsKey(id))
			{
				_equipStars[id] = 0;
			}
			return _equipStars[id];
		}

		public void SetStarLv(int id, int curLv)
		{
			_equipStars[id] = curLv;
		}

		public bool IsHaveEquip(int id)
		{
			// Reads the entry directly, so the id must already be present (see Init or GetLv).
			return _equipLevels[id] > 0;
		}

		public int GetAllEquipCount()
		{
			return cDatas.Count;
		}

		public int GetHadEquipCount()
		{
			// Counts tracked ids whose level is above 0.
			int num = 0;
			int len = _equipLevels.Count;
			List<int> allKeys = new List<int>(_equipLevels.Keys);
			for (int i = 0; i < len; ++i)
			{
				if (_equipLevels[allKeys[i]] > 0)
				{
					num++;
				}
			}

			return num;
		}
		public int GetTotalLevel()
		{
			int num = 0;
			int len = _equipLevels.Count;
			List<int> allKeys = new List<int>(_equipLevels.Keys);
			for (int i = 0;i < len; ++i)
			{
				num += _equipLevels[allKeys[i]];
			}

			return num;
		}

		public void CalAllATK()
		{
			// Recomputes each item's attack for ids 1..N and sums them.
			EncryptBigInteger num = 0f;
			int len = cDatas.Count;

			for (int i = 1; i <= len; i++)
			{
				int lv = GetLv(i);
				ATKArr[i - 1] = GetBaseATK(i, lv);
				num += ATKArr[i - 1];
			}

			// EVT_DPS fires only when a non-zero total changes. Going from 0 to 500 is silent,
			// which covers the first calculation; going from 500 to 650 dispatches.
			if (allATK != (EncryptBigInteger)0f && allATK != num)
			{
				allATK = num;
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
			}
			else
			{
				allATK = num;
			}
		}

		public void CalAllCost()
		{
			// Refreshes costs only; addATKArr keeps its old values.
			int len = cDatas.Count;

			for (int i = 1; i <= len; i ++)
			{
				int lv = GetLv(i);
				for (int j = 0; j < sArr.Length; j++)
				{
					costArr[i - 1, j] = GetLevelUpCost(i, sArr[j], lv);
				}
			}
		}

		public void CalAllCostAndAddATK()
		{
			// GetLevelUpATK subtracts the cached ATKArr entry, so CalAllATK should run first for
			// these gains to match current levels.
			int len = cDatas.Count;

			for (int i = 1; i <= len; i ++)
			{
				int lv = GetLv(i);

				for (int j = 0; j < sArr.Length; j++)
				{
					costArr[i - 1 , j] = (EncryptBigInteger)GetLevelUpCost(i, sArr[j], lv);
					addATKArr[i - 1 , j] = (EncryptBigInteger)GetLevelUpATK(i, sArr[j], lv);
				}
			}
		}

		public void CalCostAndAddATK(int id)
		{
			// Single-item form of CalAllCostAndAddATK; writes row id-1 only.
			int lv = GetLv(id);

			for (int j = 0; j < sArr.Length; j++)
			{
				costArr[id - 1 , j] = (EncryptBigInteger)GetLevelUpCost(id, sArr[j], lv);
				addATKArr[id - 1 , j] = (EncryptBigInteger)GetLevelUpATK(id, sArr[j], lv);
			}
		}

		public void CalAllSkillArr()
		{
			int len = cDatas.Count;
			for (int i = 1; i <= len; i ++)
			{
				CalSingleSkillArr(i);
			}
		}

		public void CalSingleSkillArr(int id)
		{
			skillArr[id - 1, 0] = GetPerSkillIndex(id);
			skillArr[id - 1, 1] = GetCurSkillIndex(id);
		}

		public int GetCurSkillIndex(int id)
		{
			// Below EQUIP_SKILL_NINE[0], returns the highest 1-based slot whose unlock level is
			// reached, or 0 if none. At or above it, returns 10 when lv is at least 1000 and lv %
			// 1000 is below EQUIP_SKILL_NINE[1], otherwise 9. Example with a period of 50: lv 1020
			// gives 10, lv 1080 gives 9.
			int lv = GetLv(id);

			int lv2 = EQUIP_SKILL_NINE[0];

			if (lv < lv2)
			{
				int len = EQUIP_SKILL_COUNT;
				
				for (int i = len; i > 0; i--)
				{
					int skillLv = EQUIP_SKILL_UNLOCK_LEVELS [i - 1];
					if (lv >= skillLv)
					{
						return i;
					}
				}
			}
			else
			{
				int lv9 = EQUIP_SKILL_NINE[1];

				if (lv / 1000 > 0 && lv % 1000 < lv9)
				{
					return 10;
				}
				else
				{
					return 9;
				}
			}

			return 0;
		}

		public int GetPerSkillIndex(int id)
		{
			// Below EQUIP_SKILL_NINE[0] + [1], returns EQUIP_SKILL_COUNT once lv reaches [0];
			// otherwise it returns the highest reached slot minus one (0 for the first slot or
			// none).
			int lv = GetLv(id);

			int lv1 = EQUIP_SKILL_NINE[0];

			int lv2 = EQUIP_SKILL_NINE[1];
			
			if (lv < lv1 + lv2)
			{
				int len = EQUIP_SKILL_COUNT;
				
				if(lv >= lv1)
				{
					return len;
				}
				
				for (int i = len; i > 0; i--)
				{
					int skillLv = EQUIP_SKILL_UNLOCK_LEVELS [i - 1];
					
					if (lv >= skillLv)
					{
						return i - 1;
					}
				}
			}
			else
			{
				// Past that range, returns 10 when lv is at least 1000 and lv % 1000 lies in
				// [period, 2*period), otherwise 9. Example with a period of 50: lv 1070 gives 10,
				// lv 1120 gives 9.
				int mod = lv % 1000;

				if (lv / 1000 > 0 && mod >= lv2 && mod < lv2 * 2)
				{
					return 10;
				}
				else
				{
					return 9;
				}
			}

			return 0;
		}

		public double GetMToMoneyAddition()//元素祝福
		{
			// Sums skValue over every unlocked WISDOM slot of every item, using stored levels,
			// then divides by 10000. Two unlocked slots of 500 give 0.1.
			double num = 0;
			double val = 10000;
			int sLen = EQUIP_SKILL_COUNT;

			for (int j = 1; j <= cDatas.Count; j++)
			{
				int lv = GetLv(j);
				for (int i = 0; i < sLen; i++)
				{
					int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

					if (lv >= lv2)
					{
						int value = (int)cDatas[j].skType[i];
						if (value == (int)EM_SkillType.WISDOM)
						{
							num += cDatas[j].skValue[i];
						}
					}
				}
			}

			return num / val;
		}

		public double GetBBClickHurt()//基础攻击
		{
			// Same scan as GetMToMoneyAddition, for STRIKE slots.
			double num = 0;
			double val = 10000;
			int sLen = EQUIP_SKILL_COUNT;

			for (int j = 1; j <= cDatas.Count; j++)
			{
				int lv = GetLv(j);
				for (int i = 0; i < sLen; i++)
				{
					int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

					if (lv >= lv2)
					{
						int value = (int)cDatas[j].skType[i];
						if (value == (int)EM_SkillType.STRIKE)
						{
							num += cDatas[j].skValue[i];
						}
					}
				}
			}

			return num / val;
		}

		public double GetCritRate()//暴击率加成
		{
			// Same scan, for CRIT_RATE slots.
			double num = 0;
			double val = 10000;
			int sLen = EQUIP_SKILL_COUNT;
			for (int j = 1; j <= cDatas.Count; j++)
			{
				int lv = GetLv(j);
				for (int i = 0; i < sLen; i++)
				{
					int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

					if (lv >= lv2)
					{
						int value = (int)cDatas[j].skType[i];
						if (value == (int)EM_SkillType.CRIT_RATE)
						{
							num += cDatas[j].skValue[i];
						}
					}
				}
			}

			return num / val;
		}

		public double GetCritHurtRate()//暴击系数加成
		{
			// Same scan, for CRIT_HURT slots.
			double num = 0;

			double val = 10000;
			int sLen = EQUIP_SKILL_COUNT;

			for (int j = 1; j <= cDatas.Count; j++)
			{
				int lv = GetLv(j);
				for (int i = 0; i < sLen; i++)
				{
					int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

					if (lv >= lv2)
					{
						int value = (int)cDatas[j].skType[i];
						if (value == (int)EM_SkillType.CRIT_HURT)
						{
							num += cDatas[j].skValue[i];
						}
					}
				}
			}

			return num / val;
		}

		public BigInteger GetBaseATK(int id, int lv)
		{
			// Attack = dps × lv × skill rate × star rate × (1 + card ratio). Level 0 gives 0. lv
			// is passed in, so a future level can be evaluated.
			Equip_info config = Equip_info.Get(id);

			BigInteger hur = new BigInteger(config.dps) * (BigInteger)lv;
			hur *= GetATKRate(id, lv);
			hur *= GetStarATKRate(id);
			hur *= (BigInteger)(1 + Singleton<CardData>.Instance.AddMagicRatioByEquip(id));
			return hur;
		}

		public BigInteger GetStarATKRate(int id)
		{
			// No stars gives a factor of 1.
			int starLv = GetStarLv(id);
			if (starLv == 0)
			{
				return 1;
			}

			double helpRatio = EQUIP_STAR_RATIO;

			// Per-star ratio is EQUIP_STAR_RATIO plus the rune bonus, scaled up while the sun
			// altar has a level. This matches GetStarSingleRate, and the two must change together.
			BigInteger starRatio = (BigInteger)(helpRatio + Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 7));

			if (Singleton<SMData>.Instance.GetLevel(EM_AltarType.SUN_TYPE) > 0)
			{
				starRatio *= (BigInteger) 1 + Singleton<SMData>.Instance.GetAddRatio(EM_AltarType.SUN_TYPE);
			}

			// With per-star ratio r and 3 stars, this gives 1 + 3r, then multiplied by the horse
			// bonus for that star count.
			starRatio = (BigInteger)1 + starRatio * starLv;

			double horseAdd = Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.STAR_COUNT, starLv);

			starRatio *= (BigInteger)(1 + horseAdd);

			return starRatio;
		}

		public BigInteger GetStarSingleRate()
		{
			// Per-star ratio alone, without multiplying by star count or the horse bonus.
			double helpRatio = EQUIP_STAR_RATIO;

			BigInteger starRatio = (BigInteger)(helpRatio + Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 7));

			if (Singleton<SMData>.Instance.GetLevel(EM_AltarType.SUN_TYPE) > 0)
			{
				starRatio *= (BigInteger) 1 + Singleton<SMData>.Instance.GetAddRatio(EM_AltarType.SUN_TYPE);
			}

			return starRatio;
		}

		public BigInteger GetATKRate(int id, int lv)
		{
			// Multiplies (1 + value/10000) for each unlocked slot. The target item uses the given
			// lv and counts DPS and SELF_DPS slots; other items use their stored levels and count
			// only DPS.
			BigInteger num = 1;
			double val = 10000;

			int sLen = EQUIP_SKILL_COUNT;

			for (int j = 1; j <= cDatas.Count; j++)
			{
				if (j == id)
				{
					for (int i = 0; i < sLen; i++)
					{
						int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

						if (lv >= lv2)
						{
							int value = (int)cDatas[j].skType[i];
							if (value == (int)EM_SkillType.DPS || value == (int)EM_SkillType.SELF_DPS)
							{
								num *= (BigInteger)(1 + (double)cDatas[j].skValue[i] / val);
							}
						}
					}
				}
				else
				{
					int lv2 = GetLv(j);

					for (int i = 0; i < sLen; i++)
					{
						int lv3 = EQUIP_SKILL_UNLOCK_LEVELS[i];

						if (lv2 >= lv3)
						{
							int value = (int)cDatas[j].skType[i];

							if (value == (int)EM_SkillType.DPS)
							{
								num *= (BigInteger)(1 + (double)cDatas[j].skValue[i] / val);
							}
						}
					}
				}
			}

			// At or past EQUIP_SKILL_NINE[0], the slot-9 multiplier is raised to times = (lv -
			// start)/period + 1. With start 100, period 50 and lv 230, times is 130/50 + 1 = 3.
			int lv4 = EQUIP_SKILL_NINE[0];

			if (lv >= lv4)
			{
				int lv9 = EQUIP_SKILL_NINE[1];
				double s9v = EQUIP_SKILL_NINE[2] / val;
				int times = (lv - lv4) / lv9 + 1;
				num *= PowHelper.Pow(s9v, times);
			}

			// Past EQUIP_SKILL_TEN[0], applies the slot-10 multiplier with its own count, then
			// divides the slot-9 multiplier back out, raised to that same slot-10 count.
			int lv1 = EQUIP_SKILL_TEN[0];
			if (lv >= lv1)
			{
				int lv10 = EQUIP_SKILL_TEN[1];
				double s10v = EQUIP_SKILL_TEN[2] / val;
				int times = (lv - lv1) / lv10 + 1;
				num *= PowHelper.Pow(s10v, times);

				num /= PowHelper.Pow(EQUIP_SKILL_NINE[2] / val, times);
			}

			return num;
		}

		//全局DPS加成属性
		public double getGlobalDPSAddition()
		{
			// Adds DPS slot values of all items as fractions of 10000, whereas GetATKRate
			// multiplies them.
			double num = 0;
			double val = 10000;
			int sLen = EQUIP_SKILL_COUNT;
			for (int j = 1; j <= cDatas.Count; j++)
			{
				int lv = GetLv(j);
				for (int i = 0; i < sLen; i++)
				{
					int lv2 = EQUIP_SKILL_UNLOCK_LEVELS[i];

					if (lv >= lv2)
					{
						int value = (int)cDatas[j].skType[i];
						if (value == (int)EM_SkillType.DPS)
						{
							num += (double)cDatas[j].skValue[i] / val;
						}
					}
				}
			}

			return num;
		}


		public BigInteger GetLevelUpCost(int id, int addLv, int curlv)
		{
			Equip_info config = Equip_info.Get(id);

			// The base price is read through its text form.
			BigInteger start = new BigInteger(config.e_price.ToString());

			double ratio = EQUIP_UPLEVEL_COST_MONEY_RATIO;

			double curRatio = 1 + ratio;

			// Cost of the next single level at curlv is price × (1+r)^curlv, with r =
			// EQUIP_UPLEVEL_COST_MONEY_RATIO.
			BigInteger orgCost = start * PowHelper.Pow(curRatio, curlv);//当前基础升级花费

			//调用加法等比数列求和
			BigInteger addCost = orgCost * ((BigInteger)1 - PowHelper.Pow(curRatio, addLv)) / (BigInteger)(-ratio);
            // The rune and pet reductions each multiply the cost by (1 - fraction).
            addCost *= (BigInteger)(1 - Singleton<FuwenData>.Instance.GetFuwenSkillData((int)EM_FuwenType.BLUE, 1));

            addCost *= (BigInteger)(1 - Singleton<PetData>.Instance.GetUpNum((int)EM_PetAbility_Type.Altar_uplevel_money));
			return addCost;
		}

		public BigInteger GetLevelUpATK(int id, int addLv, int curlv)
		{
			// Gain is attack at curlv+addLv minus the cached ATKArr entry, so that entry must
			// reflect curlv.
			int finalLv = curlv + addLv;

			BigInteger baseATK = GetBaseATK(id, finalLv);

			BigInteger addATK = baseATK - (BigInteger)ATKArr[id - 1];

			return addATK;
		}

		public int ChangeFreeCount(int id)
		{
			int num = 0;
			int starCnt = GetStarLv(id);
			int freeCnt = Singleton<MoneyData>.Instance.GetStarTrans();

			// Ten mode caps at 10, the item's stars and free transfers; all mode drops the 10 cap;
			// otherwise 1, even with no stars.
			if (isTen)
			{
				num = Math.Min(10, Math.Min(starCnt, freeCnt));
			}
			else if (isAll)
			{
				num = Math.Min(starCnt, freeCnt);
			}
			else
			{
				num = 1;
			}

			return num;
		}

		public int ChangeMoneyCount(int id)
		{
			int num = 0;
			int starCnt = GetStarLv(id);

			// Same modes as ChangeFreeCount, but without the free-transfer limit.
			if (isTen)
			{
				num = Math.Min(10, starCnt);
			}
			else if (isAll)
			{
				num = starCnt;
			}
			else
			{
				num = 1;
			}

			return num;
		}

		public int ChangeCost(int id)
		{
			// CHANGE_STAR_COST is truncated to int before multiplying.
			return ChangeMoneyCount(id) * (int)CHANGE_STAR_COST;
		}

		public void SendData(int id, int lv, string strGold)
		{
			// Nothing pending: store the values and start the timer. The timer is created once,
			// and its handler queues Send on ThreadEventDispatcher rather than sending on the
			// timer thread.
			if ("0" == sendData[0])
			{
				sendData[0] = id.ToString();
				sendData[1] = lv.ToString();
				sendData[2] = strGold;

				if (null == sendT)
				{
					sendT = new System.Timers.Timer(SEND_LVUP_INTERVAL);
					sendT.Elapsed += delegate(object a,System.Timers.ElapsedEventArgs b) {
						Singleton<ThreadEventDispatcher>.Instance.AddEvent(this.Send);
					};
				}

				sendT.Start();
			}
			else
			{
				// Same item again: overwrite the values and restart the timer, so the send waits a
				// full interval after the last change.
				if (id.ToString() == sendData[0])
				{
					sendData[1] = lv.ToString();
					sendData[2] = strGold;
					sendT.Stop();
					sendT.Start();
				}
				else
				{
					// Different item: flush the previous one now. Send clears sendData, so the new
					// values must be stored after it or they would be wiped.
					Send();
					sendT.Start();

					sendData[0] = id.ToString();
					sendData[1] = lv.ToString();
					sendData[2] = strGold;
				}
			}
		}

		public void Send()
		{
			// Does nothing when no timer exists or nothing is pending.
			if (null == sendT)
			{
				return;
			}

			if (sendData[0] == "0")
			{
				return;
			}

			// Stopping here keeps the timer from firing again after a flush; SendData restarts it
			// when needed.
			sendT.Stop();
			var msg = new C2S_MagicItemLevelUp
			{
				oseq = NetManager.Instance.oseq,
				tm = NetManager.Instance.time,
				id = Int32.Parse(sendData[0]),
                level = Int32.Parse(sendData[1]),
                t_gold = sendData[2],
			};
			NetManager.Instance.Send(msg);

			// Resetting slot 0 to "0" marks the batch as empty for SendData and the exit handler.
			for (int i = 0; i < sendData.Length; i++) {
				sendData[i] = "0";
			}
		}

		public bool IsHasEquipCanBuy()
		{
            // True when any listed item is still at level 0 or below and gold covers its first
            // level (curlv 0, addLv 1, after discounts). Each listed id must already be in
            // _equipLevels, as Init ensures.
            int count = GlobalVar.Me.magicData.magics.Count;
            var haveCoin = Singleton<MoneyData>.Instance.GetGold();

            for (int i = 0; i < count; i++)
            {
				MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
				if ((int)_equipLevels[m.id] <= 0 && haveCoin >= GetLevelUpCost(m.id, 1, 0))
				{
                    return true;
                }
            }

			return false;
		}

		// 重生
		public void OnReborn()
		{
			// Sets every tracked level to 0, then puts item 1 at level 1. Stars and the cached
			// arrays are left unchanged.
			int len = _equipLevels.Count;

			List<int> allKeys = new List<int>(_equipLevels.Keys);

			for (int i = 0; i < len; i++)
			{
				_equipLevels[allKeys[i]] = 0;
			}

			_equipLevels [1] = 1;
		}

		public string GetEquipSmallSkillIcon(int index, int type = 0, int val = 0)
		{
			// Indices up to EQUIP_SKILL_COUNT choose by skill type. For the None type, only the
			// values 10000, 15000, 20000 and 25000 map to a path, and any other value gives an
			// empty string. Indices 9 and 10 are reached only when the count is below them.
			int len = EQUIP_SKILL_COUNT;

			if (index <= len)
			{
				switch (type)
				{
					case (int)EM_EquipSkillType.None:
						
						string icon = string.Empty;

						if (val == 10000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1100";
						}

						if (val == 15000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1150";
						}

						if (val == 20000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1200";
						}

						if (val == 25000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1250";
						}
						
						return icon;

					case (int)EM_EquipSkillType.DPS:

						return "UGUI/icon/equip_skill/equipskill_2";
						
					case (int)EM_EquipSkillType.WISDOM:

						return "UGUI/icon/equip_skill/equipskill_3";

					case (int)EM_EquipSkillType.CRIT_RATE:

						return "UGUI/icon/equip_skill/equipskill_4";

					case (int)EM_EquipSkillType.CRIT_HURT:

						return "UGUI/icon/equip_skill/equipskill_5";

					case (int)EM_EquipSkillType.STRIKE:

						return "UGUI/icon/equip_skill/equipskill_6";

				}
                return string.Empty;
            }
			else if(index == 9)
			{
				return "UGUI/icon/equip_skill/equipskill_7";
			}
			else if(index == 10)
			{	
				return "UGUI/icon/equip_skill/equipskill_8";
			}
			else
			{
                return string.Empty;
			}
		}

		public string GetEquipSkillIcon(int index, int type = 0, int val = 0)
		{
			// Same as GetEquipSmallSkillIcon, except the None-type values are shifted up by 5000:
			// 15000 here gives the path that 10000 gives there.
			int len = EQUIP_SKILL_COUNT;
			
			if (index <= len)
			{
				switch (type)
				{
					case (int)EM_EquipSkillType.None:
						
						string icon = string.Empty;
						
						if (val == 15000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1100";
						}
						
						if (val == 20000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1150";
						}
						
						if (val == 25000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1200";
						}
						
						if (val == 30000)
						{
							icon = "UGUI/icon/equip_skill/equipskill_1250";
						}
						
						return icon;
					
					case (int)EM_EquipSkillType.DPS:
						
						return "UGUI/icon/equip_skill/equipskill_2";
						
					case (int)EM_EquipSkillType.WISDOM:
						
						return "UGUI/icon/equip_skill/equipskill_3";
						
					case (int)EM_EquipSkillType.CRIT_RATE:
						
						return "UGUI/icon/equip_skill/equipskill_4";
						
					case (int)EM_EquipSkillType.CRIT_HURT:
						
						return "UGUI/icon/equip_skill/equipskill_5";
						
					case (int)EM_EquipSkillType.STRIKE:
						
						return "UGUI/icon/equip_skill/equipskill_6";
				}
				return string.Empty;
			}
			else if(index == 9)
			{
				return "UGUI/icon/equip_skill/equipskill_7";
			}
			else if(index == 10)
			{	
				return "UGUI/icon/equip_skill/equipskill_8";
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
