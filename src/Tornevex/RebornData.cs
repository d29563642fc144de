/*
 * Runs the rebirth flow and works out its rewards and unlock level from GameConst_info values and
 * other data singletons. OnReborn ends the current fight and takes one reborn unit. It then clears
 * the menu and UI panels, resets the kill count and calls Send on equipment and pet data, all
 * before the reborn request goes out. OnSuperReborn takes the same cost but skips the fight end
 * and the panel clearing, and sends only the super request. Each request is followed by a waiting
 * indicator, and the query methods below only read state.
 */
using UnityEngine;

namespace Tornevex
{
    public class RebornData:Singleton<RebornData>
    {
        public RebornData()
        {
        }

        #region Local Fun

        /// <summary>
        /// The fight is ended first, and the cost is applied locally before any request is sent.
        /// </summary>
        public void OnReborn()
        {
            FightManager.Instance.FightEnd();
            MoneyData.Instance.CostReborn(1);
            this.SendReborn();
        }

        public void OnSuperReborn()
        {
            MoneyData.Instance.CostReborn(1);
            SendSunperReborn();
        }


        void SendReborn()
        {
            GlobalVar.LayerMenu.PopAllPanel();
            GlobalVar.LayerUI.PopAllPanel();
            // The kill count is reset and the equipment and pet Send calls are issued before the
            // reborn message itself is sent.
            Singleton<LevelData>.Instance.SetKillCount(0);
            Singleton<EquipData>.Instance.Send();
            Singleton<PetData>.Instance.Send();
            var data = new cs.C2S_Reborn();
            // The sequence number and time are copied from NetManager at the moment of sending.
            data.oseq = Singleton<NetManager>.Instance.oseq;
            data.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send(data);
            // The waiting indicator is shown here but nothing in this class hides it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        void SendSunperReborn()
        {
            var data = new cs.C2S_SuperReborn();
            data.oseq = Singleton<NetManager>.Instance.oseq;
            data.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send(data);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        #endregion

        #region external
        /// <summary>
        /// 获取 重生后增加金币值
        /// </summary>
        public BigInteger GetRebornAddGold()
        {
            // Gold is the base value times (99 + rune skill value for 2,1), for example base 100
            // and skill 1 gives 100 × 100 = 10000; BigInteger keeps large products from
            // overflowing.
            BigInteger num = (BigInteger)(GameConst_info.GetIntValue("PLAYER_GOLD_INIT_REBORN", null));
            num *= (BigInteger)(99 + Singleton<FuwenData>.Instance.GetFuwenSkillData(2,1));
            return num;
        }

        /// <summary>
        /// 获取每场DPS增加百分比
        /// </summary>
        /// <returns></returns>
        public double GetDpsAddRatio()
        {
            // The ratio comes from the horse skill of type REBORN_TIMES, evaluated at the current
            // reborn count.
            return Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.REBORN_TIMES,Singleton<StatisticsData>.Instance.GetRebornTimes());
        }

        public long GetRebornAddSoul()
        {
            // Integer division drops the remainder, for example (30 + 70) / 20 = 5; the task power
            // number and stone count are then added; a config divisor of 0 would throw.
            long num = (Singleton<PetData>.Instance.GetLv() + Singleton<EquipData>.Instance.GetTotalLevel()) / GameConst_info.GetIntValue("REBORN_LEVEL_TO_SY", null);
            num += Singleton<TaskData>.Instance.GetCurPowerNum();
            num += Singleton<MoneyData>.Instance.GetStone();
            return num;
        }

        public int GetUnlockLevel()
        {
            // Base plus step times reborn count, capped at the max, for example 100 + 10 × 3 =
            // 130, cut to 120 if the max is 120.
            int num = GameConst_info.GetIntValue("REBORN_LEVEL_BASE", null) + GameConst_info.GetIntValue("REBORN_LEVEL_ADDSTEP", null) * Singleton<StatisticsData>.Instance.GetRebornTimes();
            num = num <= GameConst_info.GetIntValue("REBORN_LEVEL_MAX", null)
                ? num
                : GameConst_info.GetIntValue("REBORN_LEVEL_MAX", null);

            return num;
        }

        public int GetAutoFightMaxLevel()
        {
            // There is no clamp, so the result goes negative when the max level is below the
            // config offset.
            return Singleton<StatisticsData>.Instance.GetMaxLevel() -
                   GameConst_info.GetIntValue("AUTOFIGHT_MAX_LEVEL", null);
        }

        public bool IsShowRedDot()
        {
            int nowLevel = Singleton<LevelData>.Instance.GetCurLevel();
            // Both conditions are needed: a reborn unit in stock and the current level at or above
            // the unlock level.
            int unLockLevel = Singleton<RebornData>.Instance.GetUnlockLevel();
            bool hasReborn = Singleton<MoneyData>.Instance.GetReborn() > 0;
            bool isUnLockReborn = nowLevel >= unLockLevel;
            return hasReborn & isUnLockReborn;
        }

        #endregion

    }
}
