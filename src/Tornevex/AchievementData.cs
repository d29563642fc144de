/*
 * Builds lookup tables over the achievement config rows. It also checks the player's achievement
 * list in GlobalVar.Me.achievementData against statistics from StatisticsData and MoneyData.
 * Config rows can be found by a "type_index" string key, and rows are grouped by id / 100 to count
 * how many tiers a type has. The On* checks compare one statistic with the target of the current
 * tier, and on success mark the entry Compliting, send a C2S_AchievementUpdate and dispatch
 * EVT_ACHIVEMENT. Counts, progress text, progress rates, the attack bonus and the red-dot flag are
 * all read from that same list, and each method uses only the first entry it finds for a type.
 */
using cs;
using System;
using System.Collections.Generic;
using System.Text;

namespace Tornevex
{
    /// <summary>
    /// Singleton whose constructor builds both config indexes once. The player's achievement list
    /// is read fresh from GlobalVar on every call, so no method here caches player progress.
    /// </summary>
    public class AchievementData : Singleton<AchievementData>
    {
        /// <summary>
        /// Config rows exactly as GameConfigManager returns them, under the map's own object keys.
        /// GetAllAchieveConfigs hands this same dictionary out.
        /// </summary>
        private Dictionary<object, Achievement_info> cDatas;
        /// <summary>
        /// The same rows keyed by type + "_" + index, so type 3 tier 2 becomes "3_2". Rows that
        /// share both type and index overwrite each other, and the last one read wins.
        /// </summary>
        private Dictionary<string, Achievement_info> _typeIndex2Info;
        /// <summary>
        /// Key is id / 100 with integer division, and the value is how many rows share that key.
        /// For example, ids 301, 302 and 303 give countByIndex[3] = 3.
        /// </summary>
        public Dictionary<int, int> countByIndex; // 记录成就需要的次数，用于提速

        public AchievementData()
        {
            // The config map must already be loaded when the singleton is first created, because
            // both indexes are filled only here.
            cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Achievement_info>();
            _typeIndex2Info = new Dictionary<string, Achievement_info>();
            countByIndex = new Dictionary<int, int>();
            // One pass fills both indexes. Row order matters only when two rows share a type/index
            // key.
            foreach (Achievement_info info in cDatas.Values)
            {
                // This key format must match the one built in GetConfigByTypeAndIndex, or every
                // lookup misses.
                _typeIndex2Info[info.type + "_" + info.index] = info;
                // Integer division drops the last two digits, so ids 1201 through 1299 all land in
                // group 12.
                int index = info.id / 100;
                // The first row in a group sets the count to 1, and each later row adds 1.
                countByIndex[index] = countByIndex.ContainsKey(index) ? countByIndex[index] + 1 : 1;
            }
        }

        /// <summary>
        /// Returns the stored dictionary itself, so changes made through it are not reflected in
        /// the two derived indexes.
        /// </summary>
        public Dictionary<object, Achievement_info> GetAllAchieveConfigs()
        {
            return cDatas;
        }

        public Achievement_info GetConfigByTypeAndIndex(int type, int index)
        {
            // Builds the key in the same type_index shape the constructor used, e.g. type 7, index
            // 4 gives "7_4".
            StringBuilder sb = new StringBuilder();
            sb.Append(type).
            Append("_").
            Append(index);

            string key = sb.ToString();
            // A missing key returns null instead of throwing. Callers such as the On* checks and
            // GetCountByType use the result without a null check, so the requested tier's row must
            // exist for them.
            if (_typeIndex2Info.ContainsKey(key))
                return _typeIndex2Info[key];
            return null;
        }

        public int GetAllCount()
        {
            // Counts the map fetched again from GameConfigManager, not the cDatas captured at
            // construction.
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Achievement_info>().Count;
        }

        public int GetTypeCount()
        {
            // Counts entries in the player's achievement list, not distinct config types.
            return GlobalVar.Me.achievementData.achievements.Count;
        }

        public int GetCountById(int id)
        {
            // Uses the same id / 100 grouping as the constructor, so id 305 falls in group 3. Any
            // tier id of a type therefore gives that type's tier count.
            int index = id / 100;
            if (countByIndex.ContainsKey(index))
                return countByIndex[index];
            // An unknown group returns 0 rather than throwing.
            return 0;
        }

        public int GetCountByType(int type)
        {
            // Uses the tier-1 row to stand for the whole type. If the type has no index-1 row, cfg
            // is null and the next line throws a NullReferenceException.
            Achievement_info cfg = GetConfigByTypeAndIndex(type, 1);
            return GetCountById(cfg.id);
        }

        public int GetCompleteCount()
        {
            // Sums finished tiers across all entries. An entry on tier 3 adds 3 when Complete and
            // 2 otherwise, so one of each gives 5.
            int count = 0;
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.status == (int)AchieveStatus.AchieveStatus_Complete)
                {
                    count = count + achi.index;
                }
                else
                {
                    count = count + (achi.index - 1); // 未领取的只是次数-1
                }
            }
            return count;
        }

        // 是否所有的type成就都已经派发
        public bool IsCompleteAchiev(int type)
        {
            // Only the first entry whose type matches is examined, because the method returns from
            // inside the loop either way.
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (type == achi.type)
                {
                    // True only for the last tier in Complete status. For a type with 5 rows,
                    // index 5 Complete passes, while index 5 Compliting or index 4 Complete both
                    // fail.
                    if (GetCountByType(type) == achi.index && achi.status == (int)AchieveStatus.AchieveStatus_Complete)
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Reached only when no entry has this type.
            return false;
        }

        public int GetAchimentValue(int type)
        {
            // Returns the current tier index of the first matching entry.
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == type)
                {
                    return achi.index;
                }
            }
            // A type missing from the list reports tier 1.
            return 1;
        }

        // 设置成就的状态
        public void SetAchimentValue(int type, int status)
        {
            // Changes only the first matching entry, and only locally; nothing is sent here. An
            // unknown type is ignored.
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == type)
                {
                    achi.status = status;
                    break;
                }
            }
        }

        // 获取成就获得的攻击力加成
        public double GetDpsAddRatio()
        {
            // Summed as integer config units before the single division at the end.
            int ratio = 0;
            int typeCount = GlobalVar.Me.achievementData.achievements.Count;
            for (int i = 0; i < typeCount; i++)
            {
                cs.AchievementUnitInfo unitInfo = GlobalVar.Me.achievementData.achievements[i];
                // Same finished-tier rule as GetCompleteCount: the current tier counts only once
                // its status is Complete.
                int finishedIndex = unitInfo.status == ((int)AchieveStatus.AchieveStatus_Complete) ? unitInfo.index : (unitInfo.index - 1);
                // Tiers are 1-based, so this visits 1 through finishedIndex inclusive. An entry on
                // tier 1 that is not Complete has finishedIndex 0 and adds nothing.
                for (int j = 1; j <= finishedIndex; j++)
                {
                    Achievement_info cfg = GetConfigByTypeAndIndex(unitInfo.type, j);
                    // A tier with no config row is skipped by the null check instead of throwing.
                    if (cfg != null && cfg.item.type == EM_ItemType.ITEM_ATTACK_ADD && cfg.item.id == 1) // 1是攻击力类型
                    {
                        // int.Parse throws a FormatException if the count text is not a whole
                        // number.
                        ratio = ratio + int.Parse(cfg.item.count); // 字符串强转为int
                    }
                }
            }
            // The 10000.0 literal keeps this floating point, so 250 + 500 gives 750 / 10000.0 =
            // 0.075.
            return ratio / 10000.0; // 配置表按万分比配的，需要转换为%
        }

        /// <summary>
        /// Pattern shared by every On* check: read one statistic, find the first entry of the
        /// matching type, and act only when it is UnComplete and the statistic reaches the current
        /// tier's target. Only the current tier is tested, so even a statistic far past several
        /// targets flags just one tier per call.
        /// </summary>
        public void OnMaxClickCount()
        {
            int count = Singleton<StatisticsData>.Instance.GetMaxClickSpeed();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_MaxClickCount)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        // The entry's current index must have a config row, otherwise cfg is null
                        // when target is read.
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        // Compared as int, so the target text must parse as an int or this throws.
                        if (count >= int.Parse(cfg.target))
                        {
                            // Status changes to Compliting before the send. A repeated call then
                            // finds the entry no longer UnComplete and does not send the same id
                            // again.
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            // The message carries the config row id, not type or index, plus
                            // NetManager's current oseq and time values.
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            // Dispatched after the status change and the send, so listeners that
                            // read the list already see Compliting.
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    // Breaks after the first entry of this type whether or not anything changed,
                    // so later entries with the same type are never checked.
                    break;
                }

            }
        }

        /// <summary>
        /// Same check, driven by the magic level from StatisticsData.GetMagicGotLevel.
        /// </summary>
        public void OnMagicUpLevel()
        {
            int count = Singleton<StatisticsData>.Instance.GetMagicGotLevel();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_MagicLevel)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        // Reaching the target exactly is enough, since the comparison is >=.
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for max DPS, which arrives as a string.
        /// </summary>
        public void OnMaxDps()
        {
            string count = Singleton<StatisticsData>.Instance.GetMaxDps();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_MaxDps)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        // Both sides are parsed as BigInteger, so values beyond int range still
                        // compare correctly.
                        if (new BigInteger(count) >= new BigInteger(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the killed-monster count, compared as int.
        /// </summary>
        public void OnKilledMonsters()
        {
            int count = Singleton<StatisticsData>.Instance.GetKilledMonsters();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_KilledMonsters)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the click count, compared as int.
        /// </summary>
        public void OnClickTimes()
        {
            int count = Singleton<StatisticsData>.Instance.GetClickTimes();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_Clicktimes)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Same check against current gold from MoneyData, compared with the target parsed as
        /// BigInteger.
        /// </summary>
        public void OnHaveGold()
        {
            var count = Singleton<MoneyData>.Instance.GetGold();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_Gold)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        // Nothing here resets a Compliting flag, so gold spent after this point
                        // does not undo it.
                        if (count >= new BigInteger(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the total-gold statistic, which is a string and is compared as
        /// BigInteger.
        /// </summary>
        public void OnAllGold()
        {
            string count = Singleton<StatisticsData>.Instance.GetAllGold();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_AllGold)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        // Both the statistic text and the target text must parse as BigInteger.
                        if (new BigInteger(count) >= new BigInteger(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the value from StatisticsData.GetMaxLevel, compared as int.
        /// </summary>
        public void OnMaxLevel()
        {
            int count = Singleton<StatisticsData>.Instance.GetMaxLevel();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_MaxLevel)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Checks BossMaxLv entries against the value from StatisticsData.GetMaxLevel, compared as
        /// int.
        /// </summary>
        public void OnMaxBossLv()
        {
            int count = Singleton<StatisticsData>.Instance.GetMaxLevel();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_BossMaxLv)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the killed-boss count, compared as int.
        /// </summary>
        public void OnKilledBoss()
        {
            int count = Singleton<StatisticsData>.Instance.GetKilledBoss();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_KilledBoss)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the count from StatisticsData.GetRebornTimes, compared as int.
        /// </summary>
        public void OnRobornTimes()
        {
            int count = Singleton<StatisticsData>.Instance.GetRebornTimes();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_Reborntimes)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// Same check for the killed-box count, compared as int.
        /// </summary>
        public void OnKilledBoxes()
        {
            int count = Singleton<StatisticsData>.Instance.GetKilledBoxes();
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)AchieveType.AchieveType_KilledBoxes)
                {
                    if (achi.status == (int)AchieveStatus.AchieveStatus_UnComplete)
                    {
                        Achievement_info cfg = GetConfigByTypeAndIndex(achi.type, achi.index);
                        if (count >= int.Parse(cfg.target))
                        {
                            achi.status = (int)AchieveStatus.AchieveStatus_Compliting;
                            C2S_AchievementUpdate send = new C2S_AchievementUpdate()
                            {
                                oseq = Singleton<NetManager>.Instance.oseq,
                                tm = Singleton<NetManager>.Instance.time,
                                id = cfg.id
                            };
                            Singleton<NetManager>.Instance.Send(send);
                            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT);
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// 根据类型更新成就状态
        /// </summary>
        /// <param name="type"></param>
        public void OnByType(int type)
        {
            // Each case runs exactly one On* check, and types without a case do nothing.
            // Re-checking every type therefore means calling this once per type.
            switch (type)
            {
                case (int)AchieveType.AchieveType_Gold:
                    OnHaveGold();
                    break;
                case (int)AchieveType.AchieveType_AllGold:
                    OnAllGold();
                    break;
                case (int)AchieveType.AchieveType_MaxLevel:
                    OnMaxLevel();
                    break;
                case (int)AchieveType.AchieveType_BossMaxLv:
                    OnMaxBossLv();
                    break;
                case (int)AchieveType.AchieveType_KilledBoss:
                    OnKilledBoss();
                    break;
                case (int)AchieveType.AchieveType_MagicLevel:
                    OnMagicUpLevel();
                    break;
                case (int)AchieveType.AchieveType_Clicktimes:
                    OnClickTimes();
                    break;
                case (int)AchieveType.AchieveType_MaxClickCount:
                    OnMaxClickCount();
                    break;
                case (int)AchieveType.AchieveType_Reborntimes:
                    OnRobornTimes();
                    break;
                case (int)AchieveType.AchieveType_KilledMonsters:
                    OnKilledMonsters();
                    break;
                case (int)AchieveType.AchieveType_KilledBoxes:
                    OnKilledBoxes();
                    break;
                case (int)AchieveType.AchieveType_MaxDps:
                    OnMaxDps();
                    break;
            }
        }

        /// <summary>
        /// Builds the progress number shown for a tier, capped at the target. With 120 bosses
        /// killed and a target of "100" the result is 100, formatted by ToNumStr; with 40 kills it
        /// is 40. cfg is only used inside a case, so an unmatched type never reads it.
        /// </summary>
        public string GetCountDesc(int type, int index)
        {
            // Returned unchanged for types with no case.
            string desc = "0";
            Achievement_info cfg = GetConfigByTypeAndIndex(type, index);
            switch (type)
            {
                case (int)AchieveType.AchieveType_Gold:
                    {
                        // Gold is kept as BigInteger on both sides, so large balances compare
                        // without overflow.
                        BigInteger haveGold = Singleton<MoneyData>.Instance.GetGold();
                        BigInteger needGold = new BigInteger(cfg.target);
                        if (haveGold >= needGold)
                        {
                            desc = needGold.ToNumStr();
                        }
                        else
                        {
                            desc = haveGold.ToNumStr();
                        }
                    }
                    break;
                case (int)AchieveType.AchieveType_AllGold:
                    {
                        // The total-gold statistic is text and is parsed again for both the
                        // comparison and the display.
                        string num = Singleton<StatisticsData>.Instance.GetAllGold();
                        var needNum = new BigInteger(cfg.target);
                        if (new BigInteger(num) >= needNum)
                        {
                            desc = needNum.ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_MaxLevel:
                    {
                        // Both branches format through BigInteger.ToNumStr, so int statistics
                        // share the same number formatting as the gold cases.
                        int num = Singleton<StatisticsData>.Instance.GetMaxLevel();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_BossMaxLv:
                    {
                        // Reads the same GetMaxLevel statistic as the MaxLevel case above.
                        int num = Singleton<StatisticsData>.Instance.GetMaxLevel();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_KilledBoss:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetKilledBoss();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_MagicLevel:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetMagicGotLevel();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_Clicktimes:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetClickTimes();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_MaxClickCount:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetMaxClickSpeed();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_Reborntimes:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetRebornTimes();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_KilledMonsters:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetKilledMonsters();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_KilledBoxes:
                    {
                        int num = Singleton<StatisticsData>.Instance.GetKilledBoxes();
                        if (num >= int.Parse(cfg.target))
                        {
                            desc = new BigInteger(cfg.target).ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }

                    break;
                case (int)AchieveType.AchieveType_MaxDps:
                    {
                        // Max DPS is handled like total gold: string statistic, BigInteger
                        // comparison and display.
                        string num = Singleton<StatisticsData>.Instance.GetMaxDps();
                        var needNum = new BigInteger(cfg.target);
                        if (new BigInteger(num) >= needNum)
                        {
                            desc = needNum.ToNumStr();
                        }
                        else
                        {
                            desc = new BigInteger(num).ToNumStr();
                        }
                    }
                    break;
            }
            return desc;
        }

        /// <summary>
        /// Progress fraction for a tier: the statistic divided by the target, so 30 kills against
        /// "50" gives 0.6. BigInteger statistics go through BigInteger.FormatPercent instead.
        /// Unmatched types stay at 0.
        /// </summary>
        public float GetRate(int type, int index)
        {
            float rate = 0;
            Achievement_info cfg = GetConfigByTypeAndIndex(type, index);
            switch (type)
            {
                case (int)AchieveType.AchieveType_Gold:
                    rate = BigInteger.FormatPercent(Singleton<MoneyData>.Instance.GetGold(), new BigInteger(cfg.target));
                    break;
                case (int)AchieveType.AchieveType_AllGold:
                    rate = BigInteger.FormatPercent(Singleton<StatisticsData>.Instance.GetAllGold(), cfg.target);
                    break;
                case (int)AchieveType.AchieveType_MaxLevel:
                    // Dividing an int by float.Parse(target) is float division, so the fractional
                    // part is kept.
                    rate = Singleton<StatisticsData>.Instance.GetMaxLevel() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_BossMaxLv:
                    rate = Singleton<StatisticsData>.Instance.GetMaxLevel() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_KilledBoss:
                    rate = Singleton<StatisticsData>.Instance.GetKilledBoss() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_MagicLevel:
                    rate = Singleton<StatisticsData>.Instance.GetMagicGotLevel() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_Clicktimes:
                    rate = Singleton<StatisticsData>.Instance.GetClickTimes() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_MaxClickCount:
                    rate = Singleton<StatisticsData>.Instance.GetMaxClickSpeed() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_Reborntimes:
                    rate = Singleton<StatisticsData>.Instance.GetRebornTimes() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_KilledMonsters:
                    rate = Singleton<StatisticsData>.Instance.GetKilledMonsters() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_KilledBoxes:
                    rate = Singleton<StatisticsData>.Instance.GetKilledBoxes() / float.Parse(cfg.target);
                    break;
                case (int)AchieveType.AchieveType_MaxDps:
                    rate = BigInteger.FormatPercent(Singleton<StatisticsData>.Instance.GetMaxDps(), cfg.target);
                    break;
            }
            // Caps the result at 1, so 80 / 50 = 1.6 is returned as 1.
            return Math.Min(rate, 1);
        }

        /// <summary>
        /// True while any entry is Compliting, the status the On* checks set when a target is
        /// reached. UnComplete and Complete entries never turn it on.
        /// </summary>
        public bool IsShowRedDot()
        {
            foreach (var achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.status == (int)AchieveStatus.AchieveStatus_Compliting)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
