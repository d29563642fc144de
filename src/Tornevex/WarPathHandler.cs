/*
 * Handles war-path messages. The push and start messages both refresh the boss info, but only when
 * the packet carries it. The kill message only logs. The reward message closes the waiting
 * indicator, credits honour and gold, and broadcasts the reward packet to listeners.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class WarPathHandler : HandlerBase
	{
		public WarPathHandler()
		{
		}

		public void on_S2C_WarPathPushStatue(cs.S2C_WarPathPushStatue data)
		{
			Debuger.Log("[on_S2C_WarPathPushStatue] S2C_WarPathPushStatue");
			if (data.bossInfo != null)
			{
				Singleton<WarPathData>.Instance.UpdateBossInfo(data.bossInfo);
			}
		}

		public void on_S2C_WarPathStart(cs.S2C_WarPathStart data)
		{
			Debuger.Log("[on_S2C_WarPathStart] S2C_WarPathStart");
			if (data.bossInfo != null)
			{
				Singleton<WarPathData>.Instance.UpdateBossInfo(data.bossInfo);
			}
		}

		public void on_S2C_WarPathKill(cs.S2C_WarPathKill data)
		{
			Debuger.Log("[on_S2C_WarPathKill]");
		}

		public void on_S2C_WarPathGetReward(cs.S2C_WarPathGetReward data)
		{
			Debuger.Log("[on_S2C_WarPathGetReward]");
			Singleton<PopManager>.Instance.CloseWaiting();
			// The same honour value is stored as the war-path total and also added to the honour
			// balance.
			Singleton<WarPathData>.Instance.SetTotalHonor(data.honour);
			Singleton<MoneyData>.Instance.AddHonour(data.honour);
			// t_gold is wrapped in a BigInteger because gold is added in that type.
			Singleton<MoneyData>.Instance.AddGold(new BigInteger(data.t_gold));
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WARPATH_GET_REWARD, data);
		}
	}
}
