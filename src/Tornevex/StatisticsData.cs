/*
 * Keeps the player's lifetime statistics. Most members read or write fields of
 * GlobalVar.Me.statisticsData directly and then notify other singletons, mostly AchievementData,
 * when a counter grows or a record is beaten. Init caches the max level in an EncryptInt, so it
 * must run after GlobalVar.Me is loaded and before GetMaxLevel or SetMaxLevel. Each gold gain
 * updates a saved running total and an in-memory map keyed by server time, which is summed over
 * the last 60 time units. The soul ratio for a reborn is built from config constants, rune, altar
 * and horse bonuses.
 */
using System.Collections.Generic;
using cs;
using UnityEngine;

namespace Tornevex
{
    public class StatisticsData : Singleton<StatisticsData>
    {
        /// <summary>
        /// Recent gold gains keyed by serverTime, holding at most one entry per key; this map is
        /// not written to the saved statistics.
        /// </summary>
        private Dictionary<int, BigInteger> _recentGolds;
        /// <summary>
        /// Cached max level that GetMaxLevel and SetMaxLevel use instead of the saved field; it
        /// keeps its default until Init runs.
        /// </summary>
        private EncryptInt maxLevel;

        public StatisticsData()
        {
            _recentGolds = new Dictionary<int, BigInteger>();
        }

        public void Init()
        {
            maxLevel = GlobalVar.Me.statisticsData.maxLevel;
        }

        //玩家历史最高等级
        public int GetMaxLevel()
        {
            return maxLevel;
        }

        public void SetMaxLevel(int level)
        {
            // Compares against the cached value, so a lower or equal level changes nothing and
            // fires no notifications.
            if (level > maxLevel.Value)
            {
                GlobalVar.Me.levelData.maxLevel = level;
                maxLevel = level;
                // The cache is updated before the event and listeners run, so any of them calling
                // GetMaxLevel already sees the new level.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MAX_LEVEL, level);
                Singleton<AttendantData>.Instance.OnMaxLevel();
                Singleton<AchievementData>.Instance.OnMaxLevel();
                Singleton<AchievementData>.Instance.OnMaxBossLv();
                Singleton<PetData>.Instance.OnMaxLevel();
                Singleton<MoneyData>.Instance.OnMaxLevel();
            }
        }

        //历史最高爬塔
        public int GetMaxRank()
        {
            return GlobalVar.Me.statisticsData.maxRank;
        }

        public void SetMaxRank(int rank)
        {
            if (rank > GlobalVar.Me.statisticsData.maxRank)
            {
                GlobalVar.Me.statisticsData.maxRank = rank;
            }
        }

        //历史最高点击dps
        public string GetMaxDps()
        {
            return GlobalVar.Me.statisticsData.maxdps;
        }

        public void SetMaxDps(BigInteger curDps)
        {
            // The record is stored as a string and parsed on every call; for example, stored "100"
            // with curDps 150 replaces the record and triggers the achievement check.
            if (curDps > new BigInteger(GlobalVar.Me.statisticsData.maxdps))
            {
                GlobalVar.Me.statisticsData.maxdps = curDps.ToEString();
                Singleton<AchievementData>.Instance.OnMaxDps();
            }
        }

        //所有获得的金币
        public string GetAllGold()
        {
            return GlobalVar.Me.statisticsData.gotGold;
        }

        public void AddAllGold(BigInteger gNum)
        {
            // Parses the stored total, adds the gain and stores it back as a string; the
            // achievement check and the recent-gold entry follow the saved update.
            GlobalVar.Me.statisticsData.gotGold = (new BigInteger(GlobalVar.Me.statisticsData.gotGold) + gNum).ToEString();
            Singleton<AchievementData>.Instance.OnAllGold();
            SetRecentGotGold(gNum);
        }

        public void SetRecentGotGold(BigInteger add)
        {
            int currServerTime = Singleton<TimeUtils>.Instance.serverTime;
            // Dictionary.Add throws on a duplicate key, so an existing entry is removed first; two
            // gains of 5 and 7 in the same server time leave only 7.
            if (_recentGolds.ContainsKey(currServerTime))
            {
                _recentGolds.Remove(currServerTime);
            }
            _recentGolds.Add(currServerTime, add);
            // The sum is discarded here; the call is made to prune entries older than the window.
            CalcRecentGotGold();
        }

        public BigInteger CalcRecentGotGold()
        {
            BigInteger totalGold = 0;
            int currServerTime = Singleton<TimeUtils>.Instance.serverTime;
            // Keys are copied into a list because removing from the dictionary while enumerating
            // its Keys would throw.
            List<int> keyList = new List<int>(_recentGolds.Keys);
            for (int i = 0; i < keyList.Count; i++)
            {
                int time = keyList[i];
                // Entries more than 60 units old are dropped while the rest are summed; with now
                // 1000, an entry at 940 counts and one at 939 is removed.
                if (currServerTime - time > 60)
                {
                    _recentGolds.Remove(time);
                }
                else
                {
                    totalGold += _recentGolds[time];
                }
            }
            return totalGold;
        }

        /// <summary>
        /// Every read also prunes expired entries, so the map shrinks only when gold is added or
        /// read.
        /// </summary>
        public BigInteger GetRecentGotGold()
        {
            return CalcRecentGotGold();
        }

        public int GetClickTimes()
        {
            return GlobalVar.Me.statisticsData.clickTimes;
        }

        public void AddClickTimes(int cTimes)
        {
            GlobalVar.Me.statisticsData.clickTimes += cTimes;
            Singleton<AchievementData>.Instance.OnClickTimes();
        }

        //所有获得的灵魂数
        public long GetAllSoul()
        {
            return GlobalVar.Me.statisticsData.gotSoul;
        }

        public int GetMagicGotLevel()
        {
            return GlobalVar.Me.statisticsData.magicGotLevel;
        }

        public void AddMagicGotLevel(int addLv)
        {
            GlobalVar.Me.statisticsData.magicGotLevel += addLv;
            Singleton<AchievementData>.Instance.OnMagicUpLevel();
        }

        //最大点击速度
        public int GetMaxClickSpeed()
        {
            return GlobalVar.Me.statisticsData.maxClickSpeed;
        }

        public void SetMaxClick(int clickCount)
        {
            if (clickCount > GlobalVar.Me.statisticsData.maxClickSpeed)
            {
                GlobalVar.Me.statisticsData.maxClickSpeed = clickCount;
                Singleton<AchievementData>.Instance.OnMaxClickCount();
            }
        }

        //玩游戏的时间
        public int GetPlayTime()
        {
            return GlobalVar.Me.statisticsData.playTime;
        }

        //玩家的种子
        public int GetSrand()
        {
            return GlobalVar.Me.statisticsData.srand;
        }

        //杀死了几个宝箱
        public int GetKilledBoxes()
        {
            return GlobalVar.Me.statisticsData.killedBoxes;
        }

        public void AddKilledBoxes(int count)
        {
            GlobalVar.Me.statisticsData.killedBoxes += count;
            Singleton<AchievementData>.Instance.OnKilledBoxes();
        }

        //记录游戏QX打开时的时间
        public int GetTime()
        {
            return GlobalVar.Me.statisticsData.time;
        }

        public int GetRebornTime()
        {
            return GlobalVar.Me.statisticsData.rebornTime;
        }

        /// <summary>
        /// Unlike the record setters, this overwrites the value without any comparison.
        /// </summary>
        public void SetRebornTime(int time)
        {
            GlobalVar.Me.statisticsData.rebornTime = time;
        }

        //暴击了几次
        public int GetRunicCritTimes()
        {
            return GlobalVar.Me.statisticsData.runicCritTimes;
        }

        /// <summary>
        /// This counter notifies no listener, unlike the other Add methods.
        /// </summary>
        public void AddRunicCritTimes(int times)
        {
            GlobalVar.Me.statisticsData.runicCritTimes += times;
        }

        //消灭了几个怪物
        public int GetKilledMonsters()
        {
            return GlobalVar.Me.statisticsData.killedMonsters;
        }

        public void AddKilledMonsters(int count)
        {
            GlobalVar.Me.statisticsData.killedMonsters += count;
            Singleton<AchievementData>.Instance.OnKilledMonsters();
        }

        //消灭了几个Boss
        public int GetKilledBoss()
        {
            return GlobalVar.Me.statisticsData.killedBosses;
        }

        public void AddKilledBoss(int count)
        {
            GlobalVar.Me.statisticsData.killedBosses += count;
            Singleton<AchievementData>.Instance.OnKilledBoss();
        }

        //最大连击次数
        public int GetMaxSeriesTimes()
        {
            return GlobalVar.Me.statisticsData.maxSeriesTimes;
        }

        //重生次数
        public int GetRebornTimes()
        {
            return GlobalVar.Me.statisticsData.rebornTimes;
        }

        public void AddRobornTimes()
        {
            // Each call counts exactly one reborn before achievements are checked.
            GlobalVar.Me.statisticsData.rebornTimes += 1;
            Singleton<AchievementData>.Instance.OnRobornTimes();
        }

        //计算单次祭祀灵魂获得的比例
        public BigInteger GetSingleSoulRatio()
        {
            // Uses a soul amount of 1, giving the ratio for a single soul at the current reborn
            // count.
            return GetSoulRatio(1, GetRebornTimes());
        }

        //计算灵魂转换比例
        public BigInteger GetSoulRatio()
        {
            long soulNum = Singleton<MoneyData>.Instance.GetSoul();
            int rTimes = GetRebornTimes();
            return GetSoulRatio(soulNum, rTimes);
        }

        /// <summary>
        /// 计算祭祀获得的灵魂加成比例
        /// </summary>
        /// <param name="soulNum">原始灵魂</param>
        public static BigInteger GetSoulRatio(long soulNum, int rTimes)
        {
            BigInteger addRatio = 0;
            // The per-reborn bonus applies only above the start count; with a start of 10 and
            // rTimes 13, SY_RATIO_ADD is counted 3 times.
            if (rTimes > GameConst_info.GetIntValue("SY_RATIO_START_REBORN_NUM"))
            {
                addRatio = GameConst_info.GetValue("SY_RATIO_ADD") * (rTimes - GameConst_info.GetIntValue("SY_RATIO_START_REBORN_NUM"));
            }
            addRatio += GameConst_info.GetValue("EQUIP_SY_RATIO");
            addRatio += Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 6);//取在汲取灵魂上的钻石祭坛加成比例
            // The summed base bonuses are scaled by the raw soul amount before the altar and horse
            // multipliers.
            addRatio = addRatio * soulNum;
            //注：技能灵气汲取
            if (Singleton<SMData>.Instance.GetAltarInfo(EM_AltarType.SOUL_TYPE).level > 0)
                addRatio *= 1 + Singleton<SMData>.Instance.GetAddRatio(EM_AltarType.SOUL_TYPE);
            // Adding 1, multiplying by (1 + horse bonus) and subtracting 1 makes the horse bonus
            // scale both the value and that extra unit; with 4 and a horse bonus of 1 the result
            // is 5 * 2 - 1 = 9.
            addRatio++;
            addRatio *= 1 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.SOUL_COUNT, soulNum);
            addRatio -= 1;
            return addRatio;
        }

        public void OnReborn()
        {

        }
    }
}
