/*
 * Tracks a festivity event's tasks using the Festivity_info config map and the player's
 * festivityData: days, maxDays, and the canReward and getReward id lists. Each Check method scans
 * all configs of one numeric type and compares a progress value with the config's goal. Matching
 * ids not yet claimed go into canReward. SetFstvGot moves an id from canReward to getReward and
 * dispatches a red-dot event. The day count maps to a week and a day within it in 7-day blocks,
 * and the rank checks only match configs for the current week and day.
 */
using cs;
using System;
using System.Collections.Generic;

namespace Tornevex
{
	public class FestivityData : Singleton<FestivityData>
	{
		private Dictionary<object, Festivity_info> cDatas;

		public FestivityData()
		{
			cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Festivity_info>();
		}

		public Dictionary<object, Festivity_info> GetAllShopConfigs()
		{
			return cDatas;
		}

		public bool IsFestivityOpen()
		{
			// Open until the day count passes maxDays.
			return GlobalVar.Me.festivityData.days <= GlobalVar.Me.festivityData.maxDays;
		}

		public int GetWeek()
		{
			// Days 1–7 give week 1, and day 8 gives week 2.
			return 1 + (GlobalVar.Me.festivityData.days - 1) / 7;
		}

		public int GetDay()
		{
			return GlobalVar.Me.festivityData.days;
		}

		/// <summary>
		/// Collects config ids as objects; index is the day within the week.
		/// </summary>
		public List<object> GetListByWD(int week, int day)
		{
			List<object> list = new List<object>();
			using (Dictionary<object, Festivity_info>.ValueCollection.Enumerator enumerator = cDatas.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Festivity_info current = enumerator.Current;
					if (current.week == week && current.index == day)
					{
						list.Add(current.id);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// True if any claimable reward's config has this day index.
		/// </summary>
		public bool RedbotByIndex(int index)
		{
			List<int>.Enumerator enumerator = GlobalVar.Me.festivityData.canReward.GetEnumerator();
			while (true)
			{
				if (enumerator.MoveNext())
				{
					Festivity_info festivity_info = Festivity_info.Get(enumerator.Current);
					if (index != festivity_info.index)
					{
						continue;
					}
					return true;
				}
				return false;
			}
		}

		public bool IsFstvCanGet(int id)
		{
			using (List<int>.Enumerator enumerator = GlobalVar.Me.festivityData.canReward.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (id != enumerator.Current)
					{
						continue;
					}
					return true;
				}
				return false;
			}
		}

		public void SetFstvCanGet(int id)
		{
			// Duplicates are ignored.
			if (!GlobalVar.Me.festivityData.canReward.Contains(id))
			{
				GlobalVar.Me.festivityData.canReward.Add(id);
			}
		}

		public bool IsFstvGot(int id)
		{
			using (List<int>.Enumerator enumerator = GlobalVar.Me.festivityData.getReward.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (id != enumerator.Current)
					{
						continue;
					}
					return true;
				}
				return false;
			}
		}

		public void SetFstvGot(int id)
		{
			if (!GlobalVar.Me.festivityData.getReward.Contains(id))
			{
				GlobalVar.Me.festivityData.getReward.Add(id);
			}
			// Removing the id here keeps a claimed id out of the claimable list.
			if (GlobalVar.Me.festivityData.canReward.Contains(id))
			{
				GlobalVar.Me.festivityData.canReward.Remove(id);
			}
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_OPENSERVER_REDDOT);
		}

		public void CheckLvReward(int lv)
		{
			foreach (Festivity_info value in cDatas.Values)
			{
				// Type 1 is met once the level reaches goal.
				if (value.type == 1 && lv >= value.goal && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckFuwenReward(int tId)
		{
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 3 && IsHaveBoth(value.fuwen, tId) && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		/// <summary>
		/// tItems holds two ids separated by '|'. Given "101|102" and tId 101, the result is
		/// whether fuwen 102 is owned. Fewer than two parts or non-numeric text throws.
		/// </summary>
		public bool IsHaveBoth(string tItems, int tId)
		{
			string[] array = tItems.Split('|');
			int num = Convert.ToInt32(array[0]);
			int num2 = Convert.ToInt32(array[1]);
			if (num == tId || num2 == tId)
			{
				int tId2 = (num != tId) ? num : num2;
				return Singleton<FuwenData>.Instance.IsHaveFuwen(tId2);
			}
			return false;
		}

		public void CheckAchivReward()
		{
			int completeCount = Singleton<AchievementData>.Instance.GetCompleteCount();
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 4 && completeCount >= value.goal && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckMaxFuwenReward()
		{
			int maxLvCount = Singleton<FuwenData>.Instance.GetMaxLvCount();
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 2 && maxLvCount >= value.goal && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckRefreshTaskReward()
		{
			int refreshTaskCount = Singleton<ShopData>.Instance.GetRefreshTaskCount();
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 12 && refreshTaskCount >= value.goal && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckBBReward()
		{
			foreach (Festivity_info value in cDatas.Values)
			{
				// For type 10, goal is passed to PetData.isHaveBB.
				if (value.type == 10 && !IsFstvGot(value.id) && Singleton<PetData>.Instance.isHaveBB(value.goal))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckLvRankReward(int rank)
		{
			int week = GetWeek();
			// Day within the week: day 10 gives (9 % 7) + 1 = 3.
			int day = (GetDay() - 1) % 7 + 1;
			foreach (Festivity_info value in cDatas.Values)
			{
				// Lower rank is better: rank 3 meets a goal of 10.
				if (value.type == 8 && !IsFstvGot(value.id) && week == value.week && day == value.index && rank <= value.goal)
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckArenaRankReward(int rank)
		{
			int week = GetWeek();
			int day = (GetDay() - 1) % 7 + 1;
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 13 && !IsFstvGot(value.id) && week == value.week && day == value.index && rank <= value.goal)
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckShopTimesReward()
		{
			int num = 0;
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 6 && num >= value.goal && !IsFstvGot(value.id))
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		public void CheckChangeStarReward()
		{
			int week = GetWeek();
			int day = (GetDay() - 1) % 7 + 1;
			int num = 0;
			foreach (Festivity_info value in cDatas.Values)
			{
				if (value.type == 11 && !IsFstvGot(value.id) && week == value.week && day == value.index && num >= value.goal)
				{
					SetFstvCanGet(value.id);
				}
			}
		}

		/// <summary>
		/// The red point shows while any reward is claimable.
		/// </summary>
		public bool HasRedPoint()
		{
			return GlobalVar.Me.festivityData.canReward.Count > 0;
		}
	}
}
