/*
 * Runs a castle-defense mode: the daily attempt count, attempt cooldown and raid end time live on
 * GlobalVar.Me.defendData, while per-skill cast timestamps and the raid wave and count are kept in
 * this singleton. Upgrade costs come from the DefendCost_info row one level above the current one,
 * and bonuses, monster HP, pet DPS, gold and drops scale from GameConst_info constants. Init must
 * run before GetCDTime, GetCastTime or CDSKill, because only Init creates the timestamp
 * dictionary. Remaining times subtract TimeUtils server time, so they turn negative once expired.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    public class DefendData : Singleton<DefendData>
    {
        private Dictionary<int, int> _skillTimes;
        private int _maxDefendCostLevel;
        public int MaxDefendLevel;
        private EncryptInt _raidWave;
        private EncryptInt _RaidCount;

        public DefendData()
        {
            _raidWave = (EncryptInt)0;
            _RaidCount = (EncryptInt)0;
            // The row count of DefendCost_info; GetRandCrystalDrop clamps waves to it.
            _maxDefendCostLevel = Singleton<GameConfigManager>.Instance.GetConfigMap<DefendCost_info>().Count;
            MaxDefendLevel = Singleton<GameConfigManager>.Instance.GetConfigMap<Defend_info>().Count;
        }

        public void Init()
        {
            _skillTimes = new Dictionary<int, int>();
            foreach (int skillId in SkillData.defendSkillList)
            {
                // A start time of 0 makes GetCDTime return the max CD minus the current server
                // time, which is normally negative, so each skill starts ready. Add throws if
                // defendSkillList repeats an id.
                _skillTimes.Add(skillId, 0);
            }
            // Init overwrites the wave to 20 and seeds the raid count from the saved maxScore.
            _raidWave = (EncryptInt)20;
            _RaidCount = (EncryptInt)GlobalVar.Me.defendData.maxScore;
        }

        public int GetLeftCDTime()
        {
            // Positive while cooling down; zero or negative once the cooldown has passed.
            return GlobalVar.Me.defendData.cdtime - Singleton<TimeUtils>.Instance.serverTime;
        }

        private void SetCD()
        {
            GlobalVar.Me.defendData.cdtime = Singleton<TimeUtils>.Instance.serverTime + GameConst_info.GetIntValue("CASTLE_CD_TIME", null);
        }

        public int GetFightTimes()
        {
            return GameConst_info.GetIntValue("CASTLE_TIMES_PER_DAY", null) - GlobalVar.Me.defendData.times;
        }

        public bool CostFightTimes()
        {
            // With no attempts left, nothing changes and false is returned. The attempt cooldown
            // is not checked here.
            if (GetFightTimes() > 0)
            {
                GlobalVar.Me.defendData.times++;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACTIVITY_REDDOT, null);
                SetCD();
                return true;
            }
            return false;
        }

        public int GetCritLevelUpCost(int curLevel)
        {
            // Cost of reaching the next level: curLevel 3 reads row 4.
            curLevel++;
            return DefendCost_info.Get(curLevel).critCost;
        }

        public int GetAttackLevelUpCost(int curLevel)
        {
            curLevel++;
            return DefendCost_info.Get(curLevel).attackCost;
        }

        public int GetDropLevelUpCost(int curLevel)
        {
            curLevel++;
            return DefendCost_info.Get(curLevel).speedCost;
        }

        public double GetCritLevelUpAdd(int curLevel)
        {
            // Linear bonus: the level times CASTLE_SKILL_LEVELUP_INC read with argument 0. Attack
            // and drop pass 1 and 2.
            return curLevel * GameConst_info.GetValue("CASTLE_SKILL_LEVELUP_INC", 0);
        }

        public double GetAttackLevelUpAdd(int curLevel)
        {
            return curLevel * GameConst_info.GetValue("CASTLE_SKILL_LEVELUP_INC", 1);
        }

        public double GetDropLevelUpAdd(int curLevel)
        {
            return curLevel * GameConst_info.GetValue("CASTLE_SKILL_LEVELUP_INC", 2);
        }

        public BigInteger GetMonserHp(int level)
        {
            BigInteger hp = GetPetDps(0) * (BigInteger)GameConst_info.GetIntValue("CASTLE_MONSTER_HP_RATIO", null);
            // BigInteger cannot hold fractions, so the factor is scaled by 7e9 and then divided by
            // 1e10, giving 0.7 × inc^(level−1). With inc 1.1 at level 3: 1.21 × 7e9 = 8.47e9, and
            // dividing by 1e10 gives a factor of 0.847. Precision is limited by float.
            hp *= (BigInteger)(Mathf.Pow((float)GameConst_info.GetValue("CASTLE_MONSTER_HP_INC", null), level - 1) * 7e9);
            hp /= (BigInteger)1e10;
            return hp;
        }

        public BigInteger GetMonserHpByLevel(BigInteger baseHp, int level)
        {
            // Same scaling as GetMonserHp, applied to a caller-supplied base.
            BigInteger hp = baseHp;
            hp *= (BigInteger)(Mathf.Pow((float)GameConst_info.GetValue("CASTLE_MONSTER_HP_INC", null), level - 1) * 7e9);
            hp /= (BigInteger)1e10;
            return hp;
        }

        public BigInteger GetPetDps(int attackLevel)
        {
            BigInteger dps = Singleton<PetData>.Instance.GetPartnerDps(0);
            // Multiplies by (99 + bonus) and keeps 5 decimal places. With a bonus of 2.5:
            // ×10,150,000, then /100,000, which is ×101.5.
            dps *= (BigInteger)((99d + GetAttackLevelUpAdd(attackLevel)) * 100000d);
            dps /= (BigInteger)100000;
            return dps;
        }

        public BigInteger GetPetDpsByLevel(BigInteger baseDps, int attackLevel)
        {
            BigInteger dps = baseDps;
            dps *= (BigInteger)((99d + GetAttackLevelUpAdd(attackLevel)) * 100000d);
            dps /= (BigInteger)100000;
            return dps;
        }

        public int GetTotalGoldSec(int killCount)
        {
            // Gold per second = NUM^(IDX × kills) × RATIO, floored. It is computed in float, so
            // large kill counts lose precision before the int cast.
            double exponent = GameConst_info.GetValue("CASTLE_GOLD_REWARD_IDX", null) * killCount;
            double gold = Mathf.Pow((float)GameConst_info.GetValue("CASTLE_REWARD_GOLD_NUM", null), (float)exponent);
            gold *= GameConst_info.GetValue("CASTLE_REWARD_GOLD_RATIO", null);
            return (int)Mathf.Floor((float)gold);
        }

        public BigInteger GetTotalGold(int killCount)
        {
            int goldSec = GetTotalGoldSec(killCount);
            return PubDesign.GetCurLevelOffLineGold(goldSec);
        }

        public int GetCDTime(int skillId)
        {
            // Throws if skillId is not in defendSkillList, or if Init has not run.
            int startTime = _skillTimes[skillId];
            return startTime + GetCDMaxTime(skillId) - Singleton<TimeUtils>.Instance.serverTime;
        }

        public int GetCastTime(int skillId)
        {
            int startTime = _skillTimes[skillId];
            return startTime + GetCastMaxTime(skillId) - Singleton<TimeUtils>.Instance.serverTime;
        }

        public int GetCDMaxTime(int skillId)
        {
            float cdTime = Skill_info.Get(skillId).cd_time;
            // Rune and pet reductions multiply. Example: 60 s with 0.1 and 0.2 gives 60 × 0.9 ×
            // 0.8 = 43.2, floored to 43.
            cdTime *= 1f - (float)Singleton<FuwenData>.Instance.GetFuwenSkillData(5, skillId);
            cdTime *= 1f - (float)Singleton<PetData>.Instance.GetUpNum(3);
            return (int)Mathf.Floor(cdTime);
        }

        public int GetCastMaxTime(int skillId)
        {
            int duration = Skill_info.Get(skillId).duration;
            // The rune bonus adds to the duration and is truncated to int.
            duration += (int)Singleton<FuwenData>.Instance.GetFuwenSkillData(4, skillId);
            return duration;
        }

        public void CDSKill(int id)
        {
            // One timestamp drives both the remaining cast time and the remaining cooldown.
            _skillTimes[id] = Singleton<TimeUtils>.Instance.serverTime;
        }

        public int GetRandManaDrop(int dropLevel)
        {
            double minRate = GameConst_info.GetValue("CASTLE_MAGIC_DROP_RATE", null) + GetDropLevelUpAdd(dropLevel);
            // The roll is a percentage between minRate and 101, scaled by NUM. The result is
            // truncated, then 1 is added. Example: a roll of 90 with NUM 10 gives 9 + 1 = 10.
            float drop = Random.Range((float)minRate, 101f) / 100f * (float)GameConst_info.GetValue("CASTLE_MAGIC_DROP_NUM", null);
            return (int)drop + 1;
        }

        public int GetRandCrystalDrop(int curWave)
        {
            // Keeps DefendCost_info.Get within the table's row count.
            if (curWave > _maxDefendCostLevel)
            {
                curWave = _maxDefendCostLevel;
            }
            double rate = GameConst_info.GetValue("CASTLE_ZH_DROP_RATE", null);
            // The roll falls between 0.01 and 1.01, and rate is compared against it as a fraction.
            float roll = Random.Range(1f, 101f) / 100f;
            return rate >= roll ? DefendCost_info.Get(curWave).fall : 0;
        }

        public int GetRaidLeftTime()
        {
            return GlobalVar.Me.defendData.raidEndTime - Singleton<TimeUtils>.Instance.serverTime;
        }

        public void SetRaidLeftTime(int value)
        {
            GlobalVar.Me.defendData.raidEndTime = value;
        }

        public int GetRaidCount()
        {
            return (int)_RaidCount;
        }

        public void SetRaidCount(int value)
        {
            _RaidCount = (EncryptInt)value;
        }

        public int GetRaidWave()
        {
            return (int)_raidWave;
        }

        public void SetRaidWave(int value)
        {
            _raidWave = (EncryptInt)value;
        }

        public void OnNextDay()
        {
            // Resets only the daily attempts; the cooldown and raid state stay as they are.
            GlobalVar.Me.defendData.times = 0;
        }
    }
}
