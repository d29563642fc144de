/*
 * Keeps the server's list of fashions, orders it for display and caches the player's combined PVE
 * and PVP bonus ratios from owned fashions. SetFashionUnitInfos takes the server load and drops
 * entries whose config check flag is 1 while AssetManager.sh is set. It then scores each remaining
 * id with CalcFashionPower and sorts the ids by that score through Compare. Owned ids and the
 * current selection live in GlobalVar.Me.fashionData; AddFashion updates them and recomputes both
 * totals. Reset, run on game exit, marks the totals with -1 so the getters recompute them on next
 * access.
 */
using cs;
using System;
using System.Collections.Generic;

namespace Tornevex
{
	public class FashionData : Singleton<FashionData>
	{
		private double _totalPVEAddRatio;

		private double _totalPVPAddRatio;

		private List<object> _serverFashionIds;

		private List<FashionUnitInfo> _serverFashionUnitInfos;

		public Dictionary<int, int> serverFashionPowers;

		public FashionData()
		{
			CalcTotalPVPAddRatio();
			CalcTotalPVEAddRatio();
			Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_GAME_EXIT, Reset);
		}

		public void SetFashionUnitInfos(S2C_FashionLoad data)
		{
			// The received list is kept and edited in place, so removed entries also vanish from
			// what GetFashionUnitInfos returns.
			_serverFashionUnitInfos = data.fashionInfos;
			_serverFashionIds = new List<object>();
			serverFashionPowers = new Dictionary<int, int>();
			for (int i = 0; i < _serverFashionUnitInfos.Count; i++)
			{
				FashionUnitInfo fashionUnitInfo = _serverFashionUnitInfos[i];
				int iPartId = fashionUnitInfo.id;
				Fashion_info fashion_info = Fashion_info.Get(iPartId, true);
				if (fashion_info.check == 1 && Singleton<AssetManager>.Instance.sh)
				{
					// Removing at i shifts the next entry into slot i, so i is stepped back to
					// visit it.
					_serverFashionUnitInfos.RemoveAt(i);
					i--;
					continue;
				}
				_serverFashionIds.Add(fashionUnitInfo.id);
				// GetPrice inside CalcFashionPower searches _serverFashionUnitInfos, which is
				// already assigned above.
				serverFashionPowers[fashionUnitInfo.id] = CalcFashionPower(fashionUnitInfo, fashion_info);
			}
			// Compare reads serverFashionPowers, so every id must be scored before this sort.
			_serverFashionIds.Sort(Compare);
		}

		/// <summary>
		/// Starts from the id and adds weights. For example, an unowned id 5 with a price, on sale,
		/// neither new nor current, scores 5 + 1,000,000 + 10,000 = 1,010,005. An open-soon entry
		/// loses 9,000,000.
		/// </summary>
		private int CalcFashionPower(FashionUnitInfo info, Fashion_info cfg)
		{
			int num = 0;
			num += info.id;
			bool flag = Singleton<FashionData>.Instance.IsHaveFashion(info.id);
			bool flag2 = Singleton<FashionData>.Instance.GetPrice(info.id) > 0;
			bool flag3 = Singleton<FashionData>.Instance.GetCurFashionId() == info.id;
			bool flag4 = info.is_new == 1;
			bool flag5 = info.is_open_soon == 1;
			bool flag6 = flag2 && !flag && info.is_sale == 1;
			if (!flag)
			{
				num += 1000000;
			}
			num += ((!flag4) ? 0 : 10000);
			num += ((!flag6) ? 0 : 10000);
			// A zero price costs 10,000.
			num += ((!flag2) ? (-10000) : 0);
			num += ((!flag3) ? 0 : 10000);
			return num - ((!flag5) ? 0 : 9000000);
		}

		public void CleartFashionUnitInfos()
		{
			_serverFashionIds = null;
			_serverFashionUnitInfos = null;
			serverFashionPowers = null;
		}

		public List<object> GetServerFashionIds()
		{
			return _serverFashionIds;
		}

		public List<FashionUnitInfo> GetFashionUnitInfos()
		{
			return _serverFashionUnitInfos;
		}

		public string GetFashionM3d()
		{
			int iID = GetCurFashionId();
			Fashion_info fashion_info = Fashion_info.Get(iID);
			return fashion_info.m3d;
		}

		public string GetFashionWeaponM3d()
		{
			int iID = GetCurFashionId();
			Fashion_info fashion_info = Fashion_info.Get(iID);
			return fashion_info.weapon_m3d;
		}

		/// <summary>
		/// Linear search; returns null when no server data is loaded or the id is absent.
		/// </summary>
		public FashionUnitInfo GetFashionUnitInfo(int id)
		{
			if (_serverFashionUnitInfos == null)
			{
				return null;
			}
			using (List<FashionUnitInfo>.Enumerator enumerator = _serverFashionUnitInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					FashionUnitInfo current = enumerator.Current;
					if (current.id == id)
					{
						return current;
					}
				}
			}
			return null;
		}

		public int GetSaleLeftTime(int id)
		{
			FashionUnitInfo fashionUnitInfo = GetFashionUnitInfo(id);
			int result;
			if (fashionUnitInfo == null)
			{
				result = 0;
			}
			else if (fashionUnitInfo.is_sale == 1)
			{
				// Can go negative once sale_end_time passes; GetPrice treats any value of zero or
				// less as not on sale.
				result = fashionUnitInfo.sale_end_time - Singleton<TimeUtils>.Instance.serverTime;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public int GetPrice(int id)
		{
			FashionUnitInfo fashionUnitInfo = GetFashionUnitInfo(id);
			// sale_price applies only while the sale time left is positive.
			return (GetSaleLeftTime(id) <= 0) ? fashionUnitInfo.price : fashionUnitInfo.sale_price;
		}

		public List<object> GetHaveFashionIds()
		{
			return GlobalVar.Me.fashionData.ownList.ConvertAll<object>((int iId) => iId);
		}

		/// <summary>
		/// Subtracts the first power from the second, so higher power sorts first; ids must be
		/// boxed ints present in serverFashionPowers.
		/// </summary>
		public static int Compare(object id1, object id2)
		{
			int num = Singleton<FashionData>.Instance.serverFashionPowers[(int)id1];
			int num2 = Singleton<FashionData>.Instance.serverFashionPowers[(int)id2];
			return num2 - num;
		}

		public int GetCurFashionId()
		{
			int curId = GlobalVar.Me.fashionData.curId;
			// A curId of 0 falls back to fashion 1.
			curId = ((curId == 0) ? 1 : curId);
			return curId;
		}

		public void SetCurFashionId(int id)
		{
			GlobalVar.Me.fashionData.curId = id;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_FASHION, id);
		}

		public bool IsHaveFashion(int id)
		{
			return GlobalVar.Me.fashionData.ownList.Contains(id);
		}

		public void AddFashion(int id)
		{
			if (!GlobalVar.Me.fashionData.ownList.Contains(id))
			{
				GlobalVar.Me.fashionData.ownList.Add(id);
			}
			CalcTotalPVPAddRatio();
			CalcTotalPVEAddRatio();
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
		}

		public double GetPVEAddRatio(int id)
		{
			Fashion_info fashion_info = Fashion_info.Get(id);
			// e_add_value is stored as a multiplier, so 1.05 gives 0.05.
			return (double)fashion_info.e_add_value - 1.0;
		}

		public double GetPVPAddRatio(int id)
		{
			Fashion_info fashion_info = Fashion_info.Get(id);
			double num = (double)fashion_info.e_pvp_add_value;
			// Stored in ten-thousandths, so 500 gives 0.05.
			return num / 10000.0;
		}

		public double GetTotalPVEAddRatio()
		{
			// A negative total is the stale marker set by Reset.
			if (_totalPVEAddRatio < 0.0)
			{
				CalcTotalPVEAddRatio();
			}
			return _totalPVEAddRatio;
		}

		/// <summary>
		/// Multiplies 1 + ratio for each owned fashion, then the horse skill factor for the owned
		/// count, and subtracts 1. With ratios 0.05 and 0.10 and a skill ratio of 0: 1.05 × 1.10 =
		/// 1.155, giving 0.155.
		/// </summary>
		public void CalcTotalPVEAddRatio()
		{
			_totalPVEAddRatio = 1.0;
			List<object> haveFashionIds = GetHaveFashionIds();
			for (int i = 0; i < haveFashionIds.Count; i++)
			{
				int id = (int)haveFashionIds[i];
				double value = GetPVEAddRatio(id);
				_totalPVEAddRatio *= 1.0 + value;
			}
			int count = GlobalVar.Me.fashionData.ownList.Count;
			_totalPVEAddRatio *= 1.0 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.FASHION_COUNT, count);
			_totalPVEAddRatio -= 1.0;
		}

		public double GetTotalPVPAddRatio()
		{
			if (_totalPVPAddRatio < 0.0)
			{
				CalcTotalPVPAddRatio();
			}
			return _totalPVPAddRatio;
		}

		public void CalcTotalPVPAddRatio()
		{
			// Additive, unlike PVE: 0.05 and 0.10 give 0.15.
			_totalPVPAddRatio = 0.0;
			List<object> haveFashionIds = GetHaveFashionIds();
			for (int i = 0; i < haveFashionIds.Count; i++)
			{
				int id = (int)haveFashionIds[i];
				double value = GetPVPAddRatio(id);
				_totalPVPAddRatio += value;
			}
		}

		public void Reset(object param)
		{
			_totalPVEAddRatio = -1.0;
			_totalPVPAddRatio = -1.0;
		}

		public bool HasNew()
		{
			int newId = GlobalVar.Me.fashionData.newId;
			// A newId of 0 means none; owning that fashion also hides the marker.
			if (newId == 0)
			{
				return false;
			}
			return !IsHaveFashion(newId);
		}

		public bool IsShowNewInMain()
		{
			return HasNew() && Singleton<StatisticsData>.Instance.GetMaxLevel() >= GameConst_info.GetIntValue("HOLIDAY_OPEN_LEVEL");
		}
	}
}
