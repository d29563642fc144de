/*
 * Tracks the player's attendants: their levels in GlobalVar.Me.familiarData.ownlist, the selected
 * id, and a list of newly unlocked ids behind a reward marker. The constructor loads the config
 * map and selects its first id. Init must run before AddFamiliar, because Init creates the new-id
 * list. Levels drive the altar bonuses, which are computed per config entry and summed.
 */
using System;
using System.Collections.Generic;
using cs;

namespace Tornevex
{
	public class AttendantData : Singleton<AttendantData>
	{
		private Dictionary<object, Attendant_info> cDatas;

		public AttendantData()
		{
			cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Attendant_info>();
			GlobalVar.Me.familiarData.curId = (int)Attendant_info.GetFirstId();
		}

		List<int> _newFamiliarIds;
		public void Init()
		{
			_newFamiliarIds = new List<int>();
		}

		public Dictionary<object, Attendant_info> GetAllCardConfigs()
		{
			return cDatas;
		}

		/// <summary>
		/// 解锁条件
		/// </summary>
		/// <returns><c>true</c>, if familiar open was ised, <c>false</c> otherwise.</returns>
		public bool IsFamiliarOpen()
		{
			// This is a fixed threshold: a current level of 60 or above unlocks the feature.
			int need_level = 60;
			return Singleton<LevelData>.Instance.GetCurLevel() >= need_level;
		}

		public int GetCurFamiliarId()
		{
			return GlobalVar.Me.familiarData.curId;
		}

		public void SetCurFamiliarId(int id)
		{
			GlobalVar.Me.familiarData.curId = id;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_FAMILIAR);
		}

		/// <summary>
		/// Searches the owned list by id and keeps the last match. A missing id gets a level-0
		/// entry appended, so any read through this method grows the list for unseen ids.
		/// </summary>
		private FamiliarUnitInfo GetFamiliarInfo(int id)
		{
			FamiliarUnitInfo famInfo = null;
			foreach (var o in GlobalVar.Me.familiarData.ownlist)
			{
				if (o.id == id)
					famInfo = o;
			}
			if (famInfo == null)
			{
				famInfo = new FamiliarUnitInfo();
				famInfo.id = id;
				famInfo.level = 0;
			    GlobalVar.Me.familiarData.ownlist.Add(famInfo);
			}
			return famInfo;
		}

		public bool isHaveFamiliar(int id)
		{
			return GetFamiliarInfo(id).level > 0;
		}

		public int GetFamiliarLv(int id)
		{
			if (GetFamiliarInfo(id) != null)
			{
				return GetFamiliarInfo(id).level;
			}
			else
			{
				return 0;
			}
		}

		public void SetFamiliarLv(int id, int level)
		{
			GetFamiliarInfo(id).level = level;
		}

		public void AddFamiliarLv(int id, int addLevel)
		{
			SetFamiliarLv(id, GetFamiliarLv(id) + addLevel);
		}

		/// <summary>
		/// Only a resulting level of exactly 1 counts as a new unlock. A first add with count 1
		/// records the id and fires EVT_LEVEL_REWARD. A first add with count 2 lands on level 2 and
		/// records nothing.
		/// </summary>
		public void AddFamiliar(int id, int count = 1)
		{
			AddFamiliarLv(id, count);
            if (GetFamiliarLv(id) == 1)
            {
                _newFamiliarIds.Add(id);
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LEVEL_REWARD);
            }
		}

		/// <summary>
		/// 获取单个附魔祭坛属性加成 isShow传入true以1级显示未激活祭坛属性 单位:百分之
		/// </summary>
		/// <param name="id">Identifier.</param>
		public double GetSingleAltarAddition(int id, bool isShow = false)
		{
			var value = 0d;
			var info = Attendant_info.Get(id);
			var familiarLv = GetFamiliarLv(id);
			if(isShow)
			{
				// With isShow set, an unowned entry is priced as level 1 for display.
				familiarLv = Math.Max(1, familiarLv);
			}
			// Example: add_value 250 at level 3 gives 750, returned as 0.075.
			value = info.add_value * familiarLv;
			return value / 10000d;
		}

		/// <summary>
		/// 获取所有祭坛属性加成
		/// </summary>
		/// <returns>The all altar addition.</returns>
		public double GetAllAltarAddition()
		{
			var value = 0d;
			foreach(var id in cDatas.Keys)
			{
				// isShow is false here, so level-0 entries add nothing; each config id also gets
				// an owned-list entry through GetFamiliarInfo.
				value += GetSingleAltarAddition((int)id);
			}
			return value;
		}

		/// <summary>
		/// 获取新解锁的伙伴列表，领取奖励后发事件刷标记
		/// </summary>
		/// <returns>The level rewards.</returns>
		public List<int> GetLevelRewards()
		{
			return _newFamiliarIds;
		}

        /// <summary>
        /// 清新解锁的伙伴列表，升级后发事件刷标记
        /// </summary>
        public void SetLevelRewards()
        {
            _newFamiliarIds.Clear();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LEVEL_REWARD);
        }

        public void OnMaxLevel()
        {
            // Grants entry 25001 once the record level reaches SUICONG_FREE_LEVEL, but only while
            // its level is still 0, so repeated calls add it once.
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() >= GameConst_info.GetIntValue("SUICONG_FREE_LEVEL")
                && GetFamiliarLv(25001) == 0)
            {
                this.AddFamiliar(25001, 1);
            }
        }
	}
}
