/*
 * Tracks the player's current tasks, their progress and a power counter on the client, keeping all
 * of that on GlobalVar.Me.taskData rather than in this object. A server refresh
 * (on_S2C_TaskRefresh) replaces the task list. Gameplay code then reports events through the typed
 * Add…/Set… methods. Each one finds the current task of one type, advances it while its status is
 * 1, and on reaching the configured goal caps the count, sets status 2 and calls OnTaskFinish.
 * GetTaskAsyncData hands out snapshots of progress not yet reported, tracked in _taskAsyncData.
 * Init must run before a refresh or a snapshot call, because it creates that list.
 */
using cs;
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Hotfix]
    public class TaskData : Singleton<TaskData>
    {
        /// <summary>
        /// Task configuration map loaded in the constructor; GetAllTaskConfigs returns this same
        /// dictionary object, so a change made through it is seen by every caller.
        /// </summary>
        private Dictionary<object, Task_info> cDatas;
        /// <summary>
        /// Clones of task progress already handed out by GetTaskAsyncData, matched on id and num;
        /// null until Init runs, and emptied on every server refresh.
        /// </summary>
        private List<TaskUnitInfo> _taskAsyncData;

        public TaskData()
        {
            cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Task_info>();
        }

        /// <summary>
        /// 初始化，每次登录时调用
        /// </summary>
        public void Init()
        {
            // Registered again on each Init call, against the game object of
            // GlobalVar.CurrentRoot.
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_NEXTDAY,
                (val) =>
                {
                    RefreshTaskInfos();
                });

            // A fresh list on each Init, so snapshots from an earlier login are dropped and the
            // next GetTaskAsyncData call reports every task with progress again.
            _taskAsyncData = new List<TaskUnitInfo>();
        }

        /// <summary>
        /// 跨天刷新
        /// </summary>
        private void RefreshTaskInfos()
        {
        }

        public void on_S2C_TaskRefresh(S2C_TaskRefresh data)
        {
            // The server list replaces the local one. The local list is emptied and refilled in
            // server order, and snapshots are cleared so every unfinished task with nonzero
            // progress counts as new again.
            GlobalVar.Me.taskData.taskInfos.Clear();
            _taskAsyncData.Clear();

            //设置初始任务类型
            foreach (TaskUnitInfo info in data.taskInfos)
            {
                GlobalVar.Me.taskData.taskInfos.Add(info);
            }

            // Listeners get the list-refresh event first, then the same state-change event that
            // OnTaskFinish raises.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_TASK_REFRESH);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_TASK_STATE_CHANGE);
        }

        /// <summary>
        /// 获取任务配表
        /// </summary>
        /// <returns></returns>
        public Dictionary<object, Task_info> GetAllTaskConfigs()
        {
            return cDatas;
        }

        /// <summary>
        /// 是否完成所有任务
        /// </summary>
        /// <returns></returns>
        public bool IsFinishAllTask()
        {
            // Every task must have status 3 for this to return true; an empty list also returns
            // true.
            foreach (TaskUnitInfo taskUnitInfo in GlobalVar.Me.taskData.taskInfos)
            {
                if (taskUnitInfo.status != 3)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 是否有红点(完成任务)
        /// </summary>
        public bool HasRedPoint()
        {
            foreach (TaskUnitInfo taskUnitInfo in GlobalVar.Me.taskData.taskInfos)
            {
                // Status 2 is what the progress methods set when a task reaches its goal, so a red
                // dot shows while at least one task is left in that state.
                if (taskUnitInfo.status == 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取 DPS加成比例
        /// </summary>
        /// <returns></returns>
        public double GetDpsAddRatio()
        {
            // Each point of power adds 0.1, e.g. power 5 gives 0.5; the result is not capped here.
            return GetCurPowerNum()*0.1;
        }

        /// <summary>
        /// 获取玩家刷新次数
        /// </summary>
        /// <returns></returns>
        public int GetRefreshTimes()
        {
            return GlobalVar.Me.taskData.refreshTime;
        }

        /// <summary>
        /// 重置玩家刷新任务次数
        /// </summary>
        public void ResetRefreshTimes()
        {
            // Sets the count straight to 0 without reading the limit constant that AddRefreshTimes
            // uses.
            GlobalVar.Me.taskData.refreshTime = 0;  
        }

        /// <summary>
        /// 增加玩家刷新次数
        /// </summary>
        public void AddRefreshTimes()
        {
            int times = GlobalVar.Me.taskData.refreshTime + 1;
            // The count rises by one but never past the REFRESH_TASK_TIMES constant, e.g. with a
            // limit of 3 a count of 3 stays 3. int.Parse throws if the constant is not an integer
            // string.
            GlobalVar.Me.taskData.refreshTime = Math.Min(int.Parse(GameConst_info.GetString("REFRESH_TASK_TIMES")),times); 
        }

        /// <summary>
        /// 获取当前力量
        /// </summary>
        /// <returns></returns>
        public int GetCurPowerNum()
        {
            return GlobalVar.Me.taskData.power;
        }

        /// <summary>
        /// 增加1力量
        /// </summary>
        public void AddCurPowerNum()
        {
            // Only this path raises EVT_DPS; SetCurPowerNum and OnReborn change power without
            // dispatching an event.
            GlobalVar.Me.taskData.power += 1;

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
        }

        /// <summary>
        /// 设置当前力量
        /// </summary>
        /// <param name="num"></param>
        public void SetCurPowerNum(int num)
        {
            // Takes the value as given, with no range check and no event.
            GlobalVar.Me.taskData.power = num;
        }

        /// <summary>
        /// 获取任务异步数据
        /// </summary>
        /// <param name="taskList"></param>
        /// <returns></returns>
        public List<TaskUnitInfo> GetTaskAsyncData(List<TaskUnitInfo> taskList)
        {
            // Walks every task whose status is not 3 and makes a clone for each new (id, num)
            // pair, adding it both to _taskAsyncData and to the caller's taskList. taskList
            // therefore receives only the new entries, while the return value holds every snapshot
            // made since the last refresh or Init.
            foreach (TaskUnitInfo taskUnitInfo in GlobalVar.Me.taskData.taskInfos)
            {
                if (taskUnitInfo.status != 3)
                {
                    bool isNew = true;
                    foreach (TaskUnitInfo info in _taskAsyncData)
                    {
                        // Both id and num must match for a task to count as already reported.
                        // Progress on task 5 moving from 2 to 3 adds a second snapshot (5, 3) next
                        // to (5, 2).
                        if (info.id == taskUnitInfo.id && info.num == taskUnitInfo.num)
                        {
                            isNew = false;
                            break;
                        }
                    }

                    // A task with no progress is never reported, not even the first time it is
                    // seen.
                    if (taskUnitInfo.num == 0)
                    {
                        isNew = false;
                    }

                    if (isNew)
                    {
                        // A copy is stored so that later in-place progress changes on the live
                        // object do not alter what was already handed out.
                        TaskUnitInfo cloneInfo = new TaskUnitInfo()
                        { id = taskUnitInfo.id, status = taskUnitInfo.status, num = taskUnitInfo.num };
                        _taskAsyncData.Add(cloneInfo);

                        taskList.Add(cloneInfo);
                    }
                }
            }
            
            return _taskAsyncData;
        }

        /// <summary>
        /// boss复活，需要重置dps任务
        /// </summary>
        public void OnReborn()
        {
            // Power is reset through SetCurPowerNum, so no EVT_DPS is dispatched for it.
            SetCurPowerNum(0);
        }

        /// <summary>
        /// 获取某个任务信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TaskUnitInfo GetTaskInfoById(int id)
        {
            // Returns the live list element, so a caller that changes its fields changes the
            // player's task data directly; returns null when no task has the id.
            foreach (TaskUnitInfo info in GlobalVar.Me.taskData.taskInfos)
            {
                if (info.id == id)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据任务类型获取任务Id
        /// </summary>
        /// <returns></returns>
        public int GetTaskIdByType(int type)
        {
            // Returns the id of the first task in list order whose config has this type, or 0 when
            // none does. Every Add…/Set… method treats 0 as no task of that type and does nothing.
            foreach (TaskUnitInfo info in GlobalVar.Me.taskData.taskInfos)
            {
                Task_info task_info = Task_info.Get(info.id);
                if (task_info.task_type == type)
                {
                    return info.id;
                }
            }
            return 0;
        }

        /// <summary>
        /// 自动资源奖励
        /// </summary>
        /// <param name="times">完成的次数</param>
        public void AddIdleRewardTimes(int times)
        {
            int taskId = GetTaskIdByType(1);
            if (taskId != 0)
            {
                // The id came from the same list, so the lookup finds the task. Only status 1
                // accumulates; any other status ignores the call.
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    // Counts are capped at the goal. With goal 10, num 8 and times 5, num reaches
                    // 13, is stored as 10 and status becomes 2. OnTaskFinish fires once for that
                    // change, because later calls no longer see status 1.
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 挑战boss
        /// </summary>
        /// <param name="times"></param>
        public void AddFightBossTimes(int times)
        {
            // The steps match AddIdleRewardTimes, applied to the task of type 2.
            int taskId = GetTaskIdByType(2);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 通关
        /// </summary>
        /// <param name="times"></param>
        public void AddPassLvTimes(int times)
        {
            int taskId = GetTaskIdByType(3);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 宝宝挑战
        /// </summary>
        /// <param name="times"></param>
        public void AddBBFightTimes(int times)
        {
            int taskId = GetTaskIdByType(4);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 单次点击伤害记录
        /// </summary>
        /// <param name="times"></param>
        public void SetMaxClick(int times)
        {
            int taskId = GetTaskIdByType(5);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    // Progress here is a record rather than a sum. num changes only when one click
                    // beats it, e.g. num 300 becomes 500 on a click of 500 but stays 300 on a
                    // click of 200.
                    if (times > info.num)
                    {
                        info.num = times;

                        Task_info task_info = Task_info.Get(taskId);
                        if (info.num >= task_info.goal)
                        {
                            info.num = task_info.goal;
                            info.status = 2;
                            OnTaskFinish(info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 装备升级
        /// </summary>
        /// <param name="times"></param>
        public void AddEquipUpTimes(int times)
        {
            int taskId = GetTaskIdByType(6);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 宝宝升级
        /// </summary>
        /// <param name="times"></param>
        public void AddBBUpTimes(int times)
        {
            int taskId = GetTaskIdByType(7);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 符文升级
        /// </summary>
        /// <param name="times"></param>
        public void AddFuwenUpTimes(int times)
        {
            int taskId = GetTaskIdByType(8);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 使用技能
        /// </summary>
        /// <param name="times"></param>
        public void AddUseSkillTimes(int times)
        {
            int taskId = GetTaskIdByType(9);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 击杀魔盒
        /// </summary>
        /// <param name="times"></param>
        public void AddKillBoxTimes(int times)
        {
            int taskId = GetTaskIdByType(10);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 击杀怪物
        /// </summary>
        /// <param name="times"></param>
        public void AddKillMonsterTimes(int times)
        {
            int taskId = GetTaskIdByType(11);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 获取魔盒
        /// </summary>
        /// <param name="times"></param>
        public void AddGetBoxTimes(int times)
        {
            int taskId = GetTaskIdByType(12);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 获取石头(单次最多计100000)
        /// </summary>
        /// <param name="times"></param>
        public void AddStoneTimes(long times)
        {
            // Each call counts at most 100000, e.g. gaining 250000 stones adds 100000. The clamp
            // also keeps large gains inside int range for the cast below.
            if (times > 100000)
            {
                times = 100000;
            }
            int taskId = GetTaskIdByType(13);
            if (taskId != 0)
            {
                TaskUnitInfo info = GetTaskInfoById(taskId);
                if (info.status == 1)
                {
                    info.num += (int)times;
                    Task_info task_info = Task_info.Get(taskId);
                    if (info.num >= task_info.goal)
                    {
                        // Stone progress stops at the goal the same way as the other task types.
                        info.num = task_info.goal;
                        info.status = 2;
                        OnTaskFinish(info);
                    }
                }
            }
        }

        /// <summary>
        /// 任务完成
        /// </summary>
        /// <param name="info"></param>
        private void OnTaskFinish(TaskUnitInfo info)
        {
            //更新关卡界面
            Singleton<LevelData>.Instance.SendFightRefresh();
            // Dispatched after SendFightRefresh; it is the same state-change event that
            // on_S2C_TaskRefresh sends.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_TASK_STATE_CHANGE);
        }

    }
}
