/*
 * Holds client state for a boss run made of stages and boss indexes. The boss info object lives on
 * GlobalVar.Me.warPathData and most methods read or change it, while the run's countdown and its
 * kill, damage and honor totals are fields on this singleton. AddBossChanllangeTimes or
 * ResetBossCountDownTime start a run by reloading the countdown and zeroing the totals. ToNextBoss
 * then moves the index forward and refills hp from WARPATH_BOSS_HP until the last index is
 * reached. The open and close countdowns compare the info's open_time with the server time.
 */
using cs;
using XLua;

namespace Tornevex
{
    [Hotfix]
    public class WarPathData : Singleton<WarPathData>
    {
        private bool isInit = false;
        private int totalBossKill = 0;
        private long totalHarm = 0;
        private long totalHonor = 0;
        /// <summary>
        /// Holds the constant ENDLESS_TOTAL_TIME times 1000. ReduceBossCountDownTime subtracts from
        /// it with no floor, so the value can drop below zero.
        /// </summary>
        private int bossCountDownTime = 0;

        public void initConfig()
        {
            if (isInit)
            {
                return;
            }
        }

        /// <summary>
        /// Base hp is 15120 when the index equals ENDLESS_MAX_BOSS and 600 for any other index. It
        /// is multiplied by ENDLESS_HURT_RATIO and by stage raised to 0.08, then truncated. E.g.
        /// ratio 1, a non-last index and stage 10 give 600 × 1.2023 ≈ 721.4, returned as 721; stage
        /// 1 gives exactly 600.
        /// </summary>
        public static long WARPATH_BOSS_HP(int stage, int index)
        {
            long bossHP;
            int endlessMaxBoss = GameConst_info.GetIntValue("ENDLESS_MAX_BOSS");
            int endlessHurtRatio = GameConst_info.GetIntValue("ENDLESS_HURT_RATIO");
            if (index == endlessMaxBoss)
            {
                bossHP = 15120;
            }
            else
            {
                bossHP = 600;
            }
            bossHP = bossHP * endlessHurtRatio;
            // Mathf.Pow works in float, so the multiplier has float precision before it is widened
            // to double.
            double col = UnityEngine.Mathf.Pow(stage, 0.08f);
            return (long)(bossHP * col);
        }


        /// <summary>
        /// 获取boss信息
        /// </summary>
        /// <returns></returns>
        public WarPathBossInfo GetBossInfo()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo;
        }

        /// <summary>
        /// 获取今日boss挑战次数
        /// </summary>
        /// <returns></returns>
        public int GetBossChanllangeTimes()
        {
            return GlobalVar.Me.warPathData.times;
        }

        /// <summary>
        /// 增加boss挑战次数
        /// </summary>
        /// <returns></returns>
        public void AddBossChanllangeTimes()
        {
            // Reloads the countdown and zeroes the run totals just as ResetBossCountDownTime does,
            // and also counts one more challenge.
            bossCountDownTime = GameConst_info.GetIntValue("ENDLESS_TOTAL_TIME") * 1000;
            GlobalVar.Me.warPathData.times++;
            totalBossKill = 0;
            totalHarm = 0;
            totalHonor = 0;
        }

        /// <summary>
        /// 刷新boss数据
        /// </summary>
        public void UpdateBossInfo(WarPathBossInfo bossInfo)
        {
            GlobalVar.Me.warPathData.warpathBossInfo = bossInfo;

            // The whole object is replaced, so any hp stored earlier through SetCurHp is lost;
            // listeners receive the new info as the event argument.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WARPATH_BOSSINFO, bossInfo);
        }

        /// <summary>
        /// 设置总荣誉
        /// </summary>
        /// <param name="honor"></param>
        public void SetTotalHonor(int honor)
        {
            totalHonor = honor;
        }

        /// <summary>
        /// 获取当日boss消除时间
        /// </summary>
        /// <returns></returns>
        public int GetBossCountDownTime()
        {
            return bossCountDownTime;
        }

        /// <summary>
        /// 減掉Boss消除时间
        /// </summary>
        /// <returns></returns>
        public void ReduceBossCountDownTime(int value)
        {
            bossCountDownTime -= value;
        }

        /// <summary>
        /// 重置boss消除时间
        /// </summary>
        public void ResetBossCountDownTime()
        {
            bossCountDownTime = GameConst_info.GetIntValue("ENDLESS_TOTAL_TIME") * 1000;
            totalBossKill = 0;
            totalHarm = 0;
            totalHonor = 0;
        }

        /// <summary>
        /// 获取boss击杀数量
        /// </summary>
        /// <returns></returns>
        public int GetBossKill()
        {
            return totalBossKill;
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        /// <returns></returns>
        public bool isOpen()
        {
            // True only once open_time is strictly earlier than the server time, so at the exact
            // opening second it is still false.
            if (GlobalVar.Me.warPathData.warpathBossInfo.open_time < Singleton<TimeUtils>.Instance.serverTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否空闲
        /// </summary>
        /// <returns></returns>
        public bool isIdle()
        {
            if (GlobalVar.Me.warPathData.warpathBossInfo.statue == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 切换到下一个boss，已是最后一个时返回true
        /// </summary>
        /// <returns></returns>
        public bool ToNextBoss()
        {
            // The kill is counted even when the current boss is already the last one and the
            // method returns true.
            totalBossKill++;
            if (GlobalVar.Me.warPathData.warpathBossInfo.index < GameConst_info.GetIntValue("ENDLESS_MAX_BOSS"))
            {
                //boss位置+1
                GlobalVar.Me.warPathData.warpathBossInfo.index++;
                //重置boss hp
                long startHp = WarPathData.WARPATH_BOSS_HP(GetCurStage(), GetCurIndex());
                // hp is computed after the index increment, so it uses the new boss's index;
                // moving from index 9 to a last index of 10 uses the 15120 base.
                GlobalVar.Me.warPathData.warpathBossInfo.hp = startHp;
                Debuger.Log("当前boss 最大血量：" + startHp);
                return false;
            }
            else
            {
                return true;
            }
        }

        #region 持久化数据
        /// <summary>
        /// 当前boss 最大血量
        /// </summary>
        public long getCurBossMaxHp()
        {
            // Recomputed from stage and index on every call rather than read from the stored hp,
            // so it stays at the full value while GetCurHp falls.
            return WARPATH_BOSS_HP(GetCurStage(), GetCurIndex());
        }

        /// <summary>
        /// 获取当前关卡数
        /// </summary>
        public int GetCurStage()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo.stage;
        }

        /// <summary>
        /// 获取boss关卡数
        /// </summary>
        public int GetCurIndex()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo.index;
        }

        /// <summary>
        /// 返回状态
        /// </summary>
        /// <returns></returns>
        public int GetStatus()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo.statue;
        }

        /// <summary>
        /// 获取活动开始时间戳
        /// </summary>
        /// <returns></returns>
        public int GetOpenTime()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo.open_time;
        }

        /// <summary>
        /// 获取开启cd
        /// </summary>
        /// <returns></returns>
        public int GetOpenTimeCD()
        {
            int timeDiff = GlobalVar.Me.warPathData.warpathBossInfo.open_time - Singleton<TimeUtils>.Instance.serverTime;
            if (timeDiff <= 0)
            {
                // Returns -1 as soon as open_time has been reached, not 0.
                return -1;
            }
            return timeDiff;
        }

        /// <summary>
        /// 获取关闭cd
        /// </summary>
        /// <returns></returns>
        public int GetCloseTimeCD()
        {
            // The window closes 7 days (604800 seconds) after open_time. Returns the time left
            // until then, or -1 once that point is reached.
            int timeDiff = (GlobalVar.Me.warPathData.warpathBossInfo.open_time + 7*24 * 3600) - Singleton<TimeUtils>.Instance.serverTime;
            if (timeDiff <= 0)
            {
                return -1;
            }
            return timeDiff;
        }

        /// <summary>
        /// 当前boss Id
        /// </summary>
        public int GetBossId()
        {
            return 0;
        }

        /// <summary>
        /// 当前boss hp
        /// </summary>
        public long GetCurHp()
        {
            return GlobalVar.Me.warPathData.warpathBossInfo.hp;
        }

        /// <summary>
        /// 保存血量
        /// </summary>
        /// <param name="curHp"></param>
        public void SetCurHp(long curHp)
        {
            // Writes straight into the shared boss info that ToNextBoss and UpdateBossInfo also
            // overwrite.
            GlobalVar.Me.warPathData.warpathBossInfo.hp = curHp;
        }

        /// <summary>
        /// 累计伤害 - 每日清理
        /// </summary>
        public long GetTotalHarm()
        {
            return totalHarm;
        }
        #endregion
        #region 计算数据

        /// <summary>
        /// 开启下一关
        /// </summary>
        public void OpenNextStage()
        {

        }
        #endregion

    }
}
