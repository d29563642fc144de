/*
 * Wraps the player's arena record in GlobalVar.Me.arenaData, which holds the team cards, remaining
 * fights, purchasable resets, today's and previous rank, and a reward flag. Getters and setters
 * read and write that shared record directly. ResetTimes links a paid confirmation popup to a
 * server message and local counter updates.
 */
using cs;
using System;
using System.Collections.Generic;

namespace Tornevex
{
	public class ArenaData : Singleton<ArenaData>
	{
		/// <summary>
		/// 获取队伍
		/// </summary>
		public List<int> GetTeam()
		{
            return GlobalVar.Me.arenaData.cardList;
		}

		public int fightTimes
		{
			get
			{
				return GlobalVar.Me.arenaData.pkNum;
			}
			set
			{
				GlobalVar.Me.arenaData.pkNum = value;
			}
		}

		public int GetBuyTimes()
		{
			return GlobalVar.Me.arenaData.reset;
		}

		public bool CostBuyTimes()
		{
			if (GlobalVar.Me.arenaData.reset > 0)
			{
                GlobalVar.Me.arenaData.reset--;
				return true;
			}
			else
			{
				return false;
			}
		}

		public int GetRank()
		{
			return GlobalVar.Me.arenaData.todayRank;
		}

		/// <summary>
		/// Forwards the rank to StatisticsData.SetMaxRank before storing it as today's rank, then
		/// returns the same value.
		/// </summary>
		public int SetRank(int rank)
		{
			Singleton<StatisticsData>.Instance.SetMaxRank(rank);
			int _rank = rank;
			GlobalVar.Me.arenaData.todayRank = _rank;
			return _rank;
		}

		public int GetOldRank()
		{
            return GlobalVar.Me.arenaData.oldRank;
		}

		public bool RewardNotGet()
		{
			return GlobalVar.Me.arenaData.reward == 1;
		}
			
		/// <summary>
		/// Flag values: true stores 1, which RewardNotGet reads as still collectable, and false
		/// stores 2.
		/// </summary>
		public int SetRewardState(bool isCanget)
		{
			int state = isCanget ? 1 : 2;
			GlobalVar.Me.arenaData.reward = state;
			return state;
		}
			
		/// <summary>
		/// Eligibility uses the previous rank, not today's. That rank must have a reward row and
		/// the flag must still be 1.
		/// </summary>
		public bool IsCanGetReward()
		{
			var reward = ArenaReward_info.GetByRank(Singleton<ArenaData>.Instance.GetOldRank());
			return reward != null && RewardNotGet();
		}

		#region SendMsg

		/// <summary>
		/// 重置次数
		/// </summary>
		public void ResetTimes(Action cb)
		{
			int cost = (int)GameConst_info.GetValue("ARENA_RESET_COST");
			int add = (int)GameConst_info.GetValue("ARENA_RESET_NUM_ADD");
			string tip = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Arena_BuyTimesTip"), cost, add);
			Singleton<PopManager>.Instance.ShowTip(string.Empty, tip, result =>
			{
				// The reset is sent only if payment succeeds. It then uses one purchase, adds the
				// configured fights and calls cb. If payment fails, nothing changes and cb is
				// never called.
				if(Singleton<MoneyData>.Instance.CostMoney(cost))
				{
					var msg = new C2S_ArenaResetTimes()
					{
						oseq = Singleton<NetManager>.Instance.oseq,
						tm = Singleton<NetManager>.Instance.time
					};
					Singleton<NetManager>.Instance.Send<C2S_ArenaResetTimes>(msg);
					Singleton<ArenaData>.Instance.CostBuyTimes();
					Singleton<ArenaData>.Instance.fightTimes += add;
					cb.Invoke();
				}
			});
		}

		#endregion
	}
}
