/*
 * Tracks the gap between server time and local time to detect clock tampering. The first sync,
 * when the stored gap is 0, just stores the gap and resets curDay. Later syncs compare the new gap
 * with the stored one.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class SyncTimeHandler : HandlerBase
	{
		public SyncTimeHandler()
		{
		}

		public void on_S2C_SyncTime(cs.S2C_SyncTime data)
		{
			int num = data.server_time - Singleton<TimeUtils>.Instance.localTime;
			Debuger.Log("timedis=" + num);
			int serverTimeDis = Singleton<TimeUtils>.Instance.serverTimeDis;
			if (serverTimeDis != 0)
			{
				// Example: a stored gap of 100 and a new gap of 160 differ by 60. If the
				// configured maximum is below 60, this counts as a cheat, is reported, and the new
				// gap is adopted.
				if (Mathf.Abs(num - serverTimeDis) > GameConst_info.GetIntValue("ANTI_CHEAT_SYNCTIME_TIMELONG_MAX", null))
				{
					Singleton<PlayerData>.Instance.cheatTimes++;
					if (Singleton<PlayerData>.Instance.cheatTimes > GameConst_info.GetIntValue("ANTI_CHEAT_SYNCTIME_TIMES_MAX", null))
					{
						// Thrown once the cheat count exceeds its configured maximum; it escapes
						// through the reflective dispatch and stops further handling of this
						// packet.
						throw new Exception("speed_cheating");
					}
					Singleton<PlayerData>.Instance.ReportCheat(CheatType.TimeCheat);
					Singleton<TimeUtils>.Instance.serverTimeDis = num;
				}
			}
			else
			{
				Singleton<TimeUtils>.Instance.serverTimeDis = num;
				Singleton<TimeUtils>.Instance.curDay = 0;
			}
		}
	}
}
