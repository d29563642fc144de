/*
 * Stores arena rank and reward state from server replies and counts each arena fight toward
 * holiday and weapon-task progress. Neither method checks a result code, so every reply is
 * applied.
 */
using UnityEngine;
using cs;

namespace Tornevex
{
    public class ArenaHandler : HandlerBase
    {
        public override void Init(){}

        public void on_S2C_ArenaLoadInfo(S2C_ArenaLoadInfo data)
        {
            GlobalVar.Me.arenaData.todayRank = data.myrank;
            GlobalVar.Me.arenaData.oldRank = data.myrankOld;
            GlobalVar.Me.arenaData.reward = data.rewardState;
        }

        public void on_S2C_ArenaPK(S2C_ArenaPK data)
        {
            // The fight reply's rank replaces today's rank directly.
            GlobalVar.Me.arenaData.todayRank = data.rank;
            //节日消费返利
            Singleton<HolidayData>.Instance.AddTimes(EM_HolidayType.ARENA_TIMES, 1);
            Singleton<HolidayData>.Instance.AddJrExchangeMoney(GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_REWARD"));
            //任务
            Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.ArenaFight, 1);
        }
    }
}
