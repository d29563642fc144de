/*
 * Refreshes weapon tasks when the daily reset arrives and tells listeners. For a claimed
 * weapon-task reward, marks the matching task with status 3, appends the reward items and
 * broadcasts a state change.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class WeaponTaskHandler : HandlerBase
	{
		public WeaponTaskHandler()
		{
		}

		public void on_S2C_TimeZeroFresh(cs.S2C_TimeZeroFresh data)
		{
			Debuger.Log("[S2C_TimeZeroFresh] 神器任务刷新");
			Singleton<WeaponTaskData>.Instance.RefreshWeaponTaskInfos();
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPONTASK_REFRESH, null);
		}

		public void on_S2C_WeaponTaskGetReward(cs.S2C_WeaponTaskGetReward data)
		{
			// No result code is checked here, and the items are appended even when no task id
			// matches.
			foreach (cs.WeaponTaskUnitInfo weaponTaskUnitInfo in GlobalVar.Me.weaponTaskData.weapon_task_infos)
			{
				if (weaponTaskUnitInfo.id == data.id)
				{
					weaponTaskUnitInfo.status = 3;
					break;
				}
			}
			ItemUtils.AppendItemInfos(data.items);
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPONTASK_STATE_CHANGE, null);
		}
	}
}
