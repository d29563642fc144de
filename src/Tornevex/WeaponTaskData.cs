/*
 * Tracks progress of artifact tasks: per-task server records in GlobalVar.Me.weaponTaskData are
 * matched by id to WeaponTask_info rows, counters grow through AddWeaponTaskTimes or the
 * horse-level check, and each change is pushed to the server through OnTaskFinish. Status 1 marks
 * a task in progress, 2 one whose goal was reached, which drives HasRedPoint, and 3 is the value
 * IsFinishAllTask requires of every task. State changes raise EVT_WEAPONTASK_STATE_CHANGE.
 */
using System;
using System.Collections.Generic;

namespace Tornevex
{
    public class WeaponTaskData : Singleton<WeaponTaskData>
    {
        /// <summary>
        /// Captured once in the constructor, so the WeaponTask_info config must be loaded before
        /// the instance is first used.
        /// </summary>
        private Dictionary<object, WeaponTask_info> cDatas = null;

        /// <summary>
        /// Values are task ids: AddWeaponTaskTimes converts the member to int and uses it both as
        /// the server record id and as the config key.
        /// </summary>
        public enum Em_TType
        {
            UpHorse = 1,     //坐骑进阶次数
            Reborn = 2,     //重生次数
            UpGod = 3,      //神器进阶次数
            TransStar = 4,  //转换神器原石
            GiveDebris = 5,
            BlagDebris = 6,
            GuildSigned = 7,
            GuildBOSS = 8,
            GuildShopping = 9,
            Recharge = 10,
            TempleExp = 11,
            TempleFight = 12,
            CastleDefend = 13,
            GodTest = 14,
            FreeLife = 15,
            RoyalMine = 16,
            MysteryShopping = 17,
            ArenaFight = 18,
            ArenaShopping = 19,
        }



        public WeaponTaskData()
        {
            cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<WeaponTask_info>();
        }

        public void Init()
        {
            this.IsHorseAutoUp();
        }

        public Dictionary<object, WeaponTask_info> GetAllTaskConfigs()
        {
            return cDatas;
        }

        public int GetTaskCount()
        {
            return this.cDatas.Count;
        }

        /// <summary>
        /// 刷新所有任务的状态
        /// </summary>
        public void RefreshWeaponTaskInfos()
        {
            // Resets every record locally to in progress with a zero count, then reruns the horse
            // check so a horse already at max completes task 1 again before listeners refresh.
            foreach (var item in GlobalVar.Me.weaponTaskData.weapon_task_infos)
            {
                item.status = 1;
                item.num = 0;
            }

            IsHorseAutoUp();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPON_TASK_REFRESH, null);
        }

        /// <summary>
        /// 获取某个任务的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public cs.WeaponTaskUnitInfo GetTaskInfoById(int id)
        {
            foreach (var item in GlobalVar.Me.weaponTaskData.weapon_task_infos)
            {
                if (id == item.id)
                    return item;
            }

            return null;
        }

        public bool IsFinishAllTask()
        {
            foreach (var item in GlobalVar.Me.weaponTaskData.weapon_task_infos)
            {
                // An empty task list counts as all finished.
                if (item.status != 3)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 神器任务全部完成后，是否显示红点
        /// </summary>
        public bool HasRedPoint()
        {
            foreach (var item in GlobalVar.Me.weaponTaskData.weapon_task_infos)
            {
                if (item.status == 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// //坐骑进度达到0要自动更新
        /// </summary>
        public void IsHorseAutoUp()
        {
            //任务达成条件
            int maxHorseLevel = Singleton<HorseData>.Instance.maxHorseLevel;

            //玩家 坐骑进化等级
            int curHorseLevel = Singleton<HorseData>.Instance.GetHorseLevel();

            // Task id 1, matching Em_TType.UpHorse; a record with this id must exist, since info
            // is dereferenced without a null check.
            int type = 1;

            //实际情况
            cs.WeaponTaskUnitInfo info = GetTaskInfoById(type);
            // Only an in-progress task is completed, so repeated calls after status 2 change
            // nothing.
            if (curHorseLevel >= maxHorseLevel && info.status == 1)
            {
                //更新所需要的数值
                WeaponTask_info togoInfo = WeaponTask_info.Get(type);
                info.num = togoInfo.goal;

                //坐骑进度达到0要自动更新
                info.status = 2;

                //更新数值  补偿显示0-100的问题
                this.OnTaskFinish(info);

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPONTASK_STATE_CHANGE, null);
            }
        }

        public void AddWeaponTaskTimes(Em_TType type, int times = 1)
        {
            int typeValue = Convert.ToInt32(type);
            cs.WeaponTaskUnitInfo info = GetTaskInfoById(typeValue);

            // Example with goal 5: num 4 plus 3 gives 7, clamped to 5 with status 2 and a
            // state-change event; tasks not at status 1 ignore the call.
            if (info.status == 1)//代表该任务正在进行
            {
                info.num += times;
                WeaponTask_info conf = WeaponTask_info.Get(typeValue);
                if (info.num >= conf.goal)
                {
                    info.num = conf.goal;
                    info.status = 2;
                    Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPONTASK_STATE_CHANGE, null);
                }
                // Submits on every increment, not just on completion, so the server receives each
                // new count.
                OnTaskFinish(info);
            }
        }


        /// <summary>
        /// Sends one task record in a submit request stamped with NetManager's oseq and time.
        /// </summary>
        private void OnTaskFinish(cs.WeaponTaskUnitInfo info)
        {
            cs.C2S_WeaponTaskSubmitStatus req = new cs.C2S_WeaponTaskSubmitStatus
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            req.weaponTaskInfos.Add(info);
            Singleton<NetManager>.Instance.Send(req);
        }
    }
}
