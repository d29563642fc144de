/*
 * On a successful task reward, marks the matching task with status 3 and grants the task's
 * configured item. It then broadcasts a task-state change.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class TaskHandler : HandlerBase
	{
		public TaskHandler()
		{
		}

		public void on_S2C_TaskGetReward(cs.S2C_TaskGetReward data)
		{
			if (data.ret == 0)
			{
				foreach (cs.TaskUnitInfo taskUnitInfo in GlobalVar.Me.taskData.taskInfos)
				{
					if (taskUnitInfo.id == data.id)
					{
						taskUnitInfo.status = 3;
						break;
					}
				}
				// Every third claimed reward grants a power point: taskNum goes 1, 2, 3, and at 3
				// it resets to 0 and shows the blessing tip.
				GlobalVar.Me.taskData.taskNum++;
				if (GlobalVar.Me.taskData.taskNum % 3 == 0)
				{
					GlobalVar.Me.taskData.taskNum = 0;
					Singleton<TaskData>.Instance.AddCurPowerNum();
					Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Get_Bless"));
				}
				Task_info task_info = Task_info.Get(data.id);
				cs.ItemInfo itemInfo = ItemUtils.GetItemInfo(task_info.item_info);
				ItemUtils.AppendItemInfo(itemInfo);
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_TASK_STATE_CHANGE, null);
			}
		}
	}
}
