/*
 * Handles the timing, unlock levels, daily clear counter and energy of the rune skills, and keeps
 * all of that state in GlobalVar.Me.runicData. skillTimes holds each skill's last cast server time
 * at index skillId − 1. Remaining active time and remaining cooldown are both worked out from that
 * one timestamp, so CDSKill starts both together. Skill level is delegated to PetData, and every
 * power change goes through SetPower, which dispatches EVT_POWER.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    public class SkillData : Singleton<SkillData>
    {

        /// <summary>
        /// 技能列表 
        /// </summary>
        public static List<int> skillList = new List<int>() { 1, 2, 3, 4, 5, 6 };
        public static List<int> defendSkillList = new List<int>() { 11, 12, 13, 14, 15, 16 };

        /// <summary>
        /// 获取所有技能数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<object, Skill_info> GetAllConfigs()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Skill_info>();
        }

        /// <summary>
        /// 技能4加成比例
        /// </summary>
        /// <returns></returns>
        public double GetGoldRatio()
        {
            if (GetCastTime(4) > 0)
            {
                return 0.01;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取CD时间
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public int GetCDTime(int skillId)
        {
            int serverTime = GlobalVar.Me.runicData.skillTimes[skillId - 1];
            // Remaining cooldown in seconds, negative once the skill is ready. For example, cast
            // at 1000 with an effective cooldown of 300 and server time 1200 gives 100.
            int time = serverTime + GetCDMaxTime(skillId) - Singleton<TimeUtils>.Instance.serverTime;
            return time;
        }

        /// <summary>
        /// 获取施放时间
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public int GetCastTime(int skillId)
        {
            int serverTime = GlobalVar.Me.runicData.skillTimes[skillId - 1];
            // Positive while the skill is still active; other methods use "> 0" as the active
            // test.
            int time = serverTime + GetCastMaxTime(skillId) - Singleton<TimeUtils>.Instance.serverTime;
            return time;
        }

        /// <summary>
        /// 获取CD时长
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public int GetCDMaxTime(int skillId)
        {
            float time = Skill_info.Get(skillId).cd_time;
            // Both reductions multiply: a base of 100 with a 0.1 rune reduction and a 0.2 pet
            // reduction gives 100 × 0.9 × 0.8 = 72, floored.
            time *= 1f - (float)Singleton<FuwenData>.Instance.GetFuwenSkillData(5, skillId);
            time *= 1f - (float)Singleton<PetData>.Instance.GetUpNum(3);
            return (int)Mathf.Floor(time);
        }

        /// <summary>
        /// 获取施放时长
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public int GetCastMaxTime(int skillId)
        {
            int time = Skill_info.Get(skillId).duration;
            // The rune bonus adds flat seconds to the duration, truncated to an integer.
            time += (int)Singleton<FuwenData>.Instance.GetFuwenSkillData(4, skillId);

            return time;
        }


        /// <summary>
        /// 清除CD时间
        /// </summary>
        public void ClearCD()
        {
            for (int i = 0; i < skillList.Count; ++i)
            {
                int skillId = skillList[i];

                // Backdating every skill by one hour means both its duration and cooldown have
                // already run out, as long as each is under 3600 seconds.
                int time = Singleton<TimeUtils>.Instance.serverTime - 60 * 60;

                // The time list grows when it is shorter than the skill list, so a missing slot is
                // appended rather than indexed.
                if (GlobalVar.Me.runicData.skillTimes.Count >= i + 1)
                {
                    GlobalVar.Me.runicData.skillTimes[i] = time;
                }
                else
                {
                    GlobalVar.Me.runicData.skillTimes.Add(time);
                }
            }

            // Clearing cooldowns also refills energy to ENERGY_MAX_COUNT.
            SetPower(GameConst_info.GetIntValue("ENERGY_MAX_COUNT"));
        }

        public void CDSKill(int id)
        {
            int time = Singleton<TimeUtils>.Instance.serverTime;
            // Stamps the current server time, which starts both the active period and the cooldown
            // of skill id.
            GlobalVar.Me.runicData.skillTimes[id - 1] = time;
        }

        public int GetLevel()
        {
            return Singleton<PetData>.Instance.GetLv();
        }

        public void SetLevel(int level)
        {
            Singleton<PetData>.Instance.SetLv(level);
        }

        public bool isUnlock(int sId)
        {
            // A skill is unlocked once the PetData level reaches its level_unlock value.
            return GetLevel() >= Skill_info.Get(sId).level_unlock;
        }

        public int GetUnlockLevel(int skillId)
        {
            return Skill_info.Get(skillId).level_unlock;
        }

        public int GetClearTimes()
        {
            return GlobalVar.Me.runicData.clearTimes;
        }

        public void SetClearTimes(int value)
        {
            GlobalVar.Me.runicData.clearTimes = value;
        }

        public void AddClearTimes(int add = 1)
        {
            SetClearTimes(GetClearTimes() + add);
        }

        #region 能量
        //energy
        public int GetPower()
        {
            return GlobalVar.Me.runicData.power;
        }

        public void SetPower(int value)
        {
            GlobalVar.Me.runicData.power = value;

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_POWER);
        }

        public void AddPower(int value)
        {
            // Adds only while current power is below ENERGY_MAX_COUNT; at or above that value the
            // call does nothing.
            if (GetPower() < GameConst_info.GetIntValue("ENERGY_MAX_COUNT"))
            {
                SetPower(GetPower() + value);
            }
        }

        /// <summary>
        /// Deducts only when enough power is available, and returns false with power unchanged
        /// otherwise.
        /// </summary>
        public bool CostPower(int value)
        {
            if (GetPower() >= value)
            {
                SetPower(GetPower() - value);

                return true;
            }

            return false;
        }
        #endregion

        public double GetDpsAddRatio()
        {
            double ret = 0f;
            Skill_info info = Skill_info.Get(2);
            if (GetCastTime(2) > 0)
            {
                // The skill 2 value is stored scaled by 10000, so 2500 gives a 0.25 bonus, and
                // only while the skill is active.
                ret = info.value / 10000f;
            }
            return ret;
        }

        public void OnNextDay()
        {
            // Daily reset of the clear counter.
            SetClearTimes(0);
        }

        public List<int> GetUnlockSkill(int preLv, int curLv)
        {
            List<int> unlockSkillList = new List<int>();

            // The constant is read as a string and parsed, so a non-numeric value throws
            // FormatException.
            int skillCount = int.Parse(GameConst_info.GetString("BB_ACTIVE_SKILL_COUNT"));
            for (int i = 1; i <= skillCount; ++i)
            {
                int lv = Skill_info.Get(i).level_unlock;
                // Levels are checked in the range (preLv, curLv]: going from 5 to 10 includes a
                // skill unlocking at 10 but not one unlocking at 5.
                if (lv > preLv && lv <= curLv)
                {
                    unlockSkillList.Add(i);
                }

            }

            return unlockSkillList;
        }

        public int GetUseTime(int id, int time)
        {
            double value = Singleton<FuwenData>.Instance.GetFuwenSkillData(4, id);
            // Same flat rune bonus as GetCastMaxTime, applied to a given base time.
            return time + (int)value;
        }

        public int GetColdTime(int id, int time)
        {
            // Applies only the rune reduction, without the PetData factor used by GetCDMaxTime,
            // and truncates: 100 with a 0.15 reduction gives 85.
            int cd = (int)(time * (1 - Singleton<FuwenData>.Instance.GetFuwenSkillData(5, id)));
            return cd;
        }

        public void OnReborn()
        {
        }
    }
}
