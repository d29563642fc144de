/*
 * Tracks the player's horse (mount) progress: a level inside the current advance tier, the advance
 * tier itself, bless value, skill cooldown and daily clear count. Static tables (Horse_info,
 * GameConst_info) set the limits and formulas, and GlobalVar.Me.horseData supplies or stores the
 * server-side values. Init must run before the level getters, because the two level fields are
 * filled only there. Changes to either level dispatch events so that listeners and DPS figures
 * refresh. The file also computes skill and PVP bonus ratios, sends buy and advance requests, and
 * decides when to show a red dot.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using XLua;

namespace Tornevex
{
    [Hotfix]
    public class HorseData : Singleton<HorseData>
    {
        public int HORSE_OPEN_LEVEL;

        public int maxHorseAdvance;

        public int maxHorseLevel;

        private readonly Dictionary<int, double> _levelAddPVPRatios;

        private EncryptInt horseLevel;

        private EncryptInt horseAdvanceLevel;

        public HorseData()
        {
            // Horse_info rows are assumed to have ids 1..Count, so the row count is the highest
            // tier and that row's level_max is the overall level cap.
            HORSE_OPEN_LEVEL = GameConst_info.GetIntValue("HORSE_OPEN_LEVEL");
            maxHorseAdvance = Horse_info.GetAll().Count;
            maxHorseLevel = Horse_info.Get(maxHorseAdvance).level_max;
            _levelAddPVPRatios = new Dictionary<int, double>();
        }

        public void Init()
        {
            horseLevel = GlobalVar.Me.horseData.horseLevel;
            horseAdvanceLevel = GlobalVar.Me.horseData.horseAdvanceLevel;
        }

        public bool IsFunctionOpen()
        {
            return Singleton<StatisticsData>.Instance.GetMaxLevel() >= HORSE_OPEN_LEVEL;
        }

        /// <summary>
        /// Math.Log returns a double, and the cast to long truncates it toward zero, so the result
        /// is the whole number of times v2 divides into v1.
        /// </summary>
        public long LOG(long v1, long v2)
        {
            var num = Math.Log(v1, v2);
            return (long)num;
        }

        /// <summary>
        /// The enum value doubles as an unlock tier: the skill counts only once the advance level
        /// reaches it. Below P1 the result is 0. Otherwise the formula's multiplier has 1
        /// subtracted, so the method returns only the extra ratio.
        /// </summary>
        public double GetHorseSkillRatio(EM_HorseSKillType eMSkill, long value)
        {
            var skillId = (int)eMSkill;
            if (!IsHave(skillId)) return 0;
            var sInfo = Horse_info.GetBySkillType(eMSkill);
            var P1 = sInfo.P1;
            var P2 = sInfo.P2;
            var P3 = sInfo.P3;

            double result = 0;

            if (value >= P1)
            {
                switch (eMSkill)
                {
                    case EM_HorseSKillType.REBORN_TIMES:
                        // Linear steps: each full P2 above P1 (plus the first) adds P3.
                        result = 1 + ((value - P1) / P2 + 1) * P3;
                        break;
                    case EM_HorseSKillType.SOUL_COUNT:
                        // Log steps. With value 40, P1 5 and P2 2, the quotient 8 gives log2 about
                        // 3 after truncation, so the exponent is 4 and the result is P3^4.
                        result = Math.Pow(P3, (LOG(value / P1, P2) + 1));
                        break;
                    case EM_HorseSKillType.FASHION_COUNT:
                        // Geometric steps. With value 20, P1 10, P2 5 and P3 1.1, the exponent is
                        // 10/5+1 = 3, which gives 1.331 and, after the later decrement, 0.331.
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    case EM_HorseSKillType.STAR_COUNT:
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    case EM_HorseSKillType.FUWEN_STAR_LEVEL:
                        result = Math.Pow(P3, (LOG(value / P1, P2) + 1));
                        break;
                    case EM_HorseSKillType.FUWEN_SOUL_LEVEL:
                        result = Math.Pow(P3, (LOG(value / P1, P2) + 1));
                        break;
                    case EM_HorseSKillType.FUWEN_GOLD_LEVEL:
                        result = Math.Pow(P3, (LOG(value / P1, P2) + 1));
                        break;
                    case EM_HorseSKillType.ALTAR_STAR_LEVEL:
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    case EM_HorseSKillType.ALTAR_SOUL_LEVEL:
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    case EM_HorseSKillType.ALTAR_GOLD_LEVEL:
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    case EM_HorseSKillType.GUILD_ENCHANTMENT_LEVEL:
                        result = Math.Pow(P3, (value - P1) / P2 + 1);
                        break;
                    default:
                        break;
                }

                // Turns the multiplier into a bonus over the base.
                result--;
            }

            return result;
        }

        public bool IsHave(int id)
        {
            return GetHorseAdvanceLevel() >= id;
        }

        public int GetHorseLevel()
        {
            // Once the feature is open, a stored 0 is raised to 1 and written back, so later reads
            // see 1 too.
            if (IsFunctionOpen() && horseLevel == 0) horseLevel = 1;

            return horseLevel;
        }

        public void SetHorseLevel(int value)
        {
            horseLevel = value;
        }

        /// <summary>
        /// SetHorseLevel alone dispatches no events; this wrapper dispatches level and DPS
        /// refreshes.
        /// </summary>
        public void AddHorseLevel(int value = 1)
        {
            SetHorseLevel(GetHorseLevel() + value);
            EventManager.Instance.Dispatch(EM_Event.EVT_HORSE_LEVEL);
            EventManager.Instance.Dispatch(EM_Event.EVT_DPS);
        }

        public int GetHorseAdvanceLevel()
        {
            var isOpen = IsFunctionOpen();
            var advanceLevel = (int)horseAdvanceLevel;
            // Same lazy minimum of 1 as the horse level, written back only while the feature is
            // open.
            if (isOpen) horseAdvanceLevel = Math.Max(1, advanceLevel);

            return horseAdvanceLevel;
        }

        public void SetHorseAdvanceLevel(int value)
        {
            horseAdvanceLevel = value;
            // Reaching exactly advance level 3 resets FashionData.
            if (value == 3) Singleton<FashionData>.Instance.Reset(null);

            EventManager.Instance.Dispatch(EM_Event.EVT_HORSE);
            EventManager.Instance.Dispatch(EM_Event.EVT_DPS);
        }

        public void AddHorseAdvanceLevel(int value = 1)
        {
            SetHorseAdvanceLevel(GetHorseAdvanceLevel() + value);
        }

        public string GetHorseM3d()
        {
            var horse = GetHorse();
            if (horse != null) return horse.m3d;

            return string.Empty;
        }

        public Horse_info GetHorse()
        {
            // The advance level is the Horse_info id, so the current tier row is the row for that
            // id.
            var id = GetHorseAdvanceLevel();
            var sInfo = Horse_info.Get(id);
            return sInfo;
        }

        public string GetHorseWeaponM3d()
        {
            var id = GetHorseAdvanceLevel();
            var sInfo = Horse_info.Get(id);
            if (sInfo != null) return sInfo.weapon_m3d;

            return string.Empty;
        }

        public int GetBlessValue()
        {
            return GlobalVar.Me.horseData.blessValue;
        }

        public void SetBlessValue(int value)
        {
            GlobalVar.Me.horseData.blessValue = value;
        }

        public void AddBlessValue(int add = 1)
        {
            SetBlessValue(GetBlessValue() + add);
        }

        /// <summary>
        ///     PVE
        /// </summary>
        public double GetTotalPVEAddRatio()
        {
            if (!IsFunctionOpen()) return 0;

            var result = (double)0;
            return result;
        }


        public double GetTotalPVPAddRatio()
        {
            var level = GetHorseLevel();
            return GetLevelAddPVPRatio(level);
        }

        /// <summary>
        /// Sums the per-level bonus across tiers. Each tier's e_levelup_add is in ten-thousandths
        /// and counts for the levels between the previous cap and its own cap. With caps 10 and 20
        /// and adds 100 and 200, level 15 gives 0.01*10 + 0.02*5 = 0.2. Results are cached per
        /// level and never cleared. The closed-feature 0 returns before the cache is read or
        /// written.
        /// </summary>
        public double GetLevelAddPVPRatio(int level)
        {
            if (!IsFunctionOpen()) return 0;

            if (_levelAddPVPRatios.ContainsKey(level))
                return _levelAddPVPRatios[level];

            double result = 0;
            var horses = Horse_info.GetAll();
            var lastMax = 0;
            for (var i = 1; i <= horses.Count; ++i)
            {
                var sInfo = Horse_info.Get(i);
                var max = sInfo.level_max;
                var add = sInfo.e_levelup_add / 10000.0;

                if (level >= max)
                {
                    // A fully passed tier contributes all of its levels.
                    result += add * (max - lastMax);
                }
                else
                {
                    // The level falls inside this tier, so only the partial span counts and later
                    // tiers are skipped.
                    result += add * (level - lastMax);
                    break;
                }

                lastMax = max;
            }

            _levelAddPVPRatios[level] = result;

            return result;
        }

        /// <summary>
        /// Buys only the shortfall between the tier's adv_count and the stones held. Money is
        /// deducted on the client first, and the waiting popup and server request follow only if
        /// CostMoney succeeds.
        /// </summary>
        public void AUTO_HorseBuyAdvanceStone()
        {
            var horse = Singleton<HorseData>.Instance.GetHorse();
            var needGem = horse.adv_count;
            var have = Singleton<MoneyData>.Instance.GetHorseAdvanceStone();
            var buyCount = needGem - have;
            if (buyCount > 0)
            {
                var cost = buyCount * GameConst_info.GetIntValue("HORSE_ADV_STONE_PRICE");
                if (Singleton<MoneyData>.Instance.CostMoney(cost))
                {
                    Singleton<PopManager>.Instance.ShowWaiting();
                    C2S_HorseBuyAdvanceStone(buyCount);
                }
            }
        }

        public void C2S_HorseBuyAdvanceStone(int buyCount)
        {
            // Each request carries NetManager's current sequence number and time.
            var request = new cs.C2S_HorseBuyAdvanceStone
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                count = buyCount
            };
            NetManager.Instance.Send(request);
        }

        public void C2S_HorseAdvanceOne()
        {
            var request = new cs.C2S_HorseAdvanceOne
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time
            };
            NetManager.Instance.Send(request);
        }

        public int GetCDTime()
        {
            var serverCDTime = GlobalVar.Me.horseData.cdTime;
            // Remaining cooldown: the time the skill was last used plus the current max cooldown,
            // minus now. Zero or negative means ready.
            var timeSeconds = serverCDTime + GetCDMaxTime() -
                              Singleton<TimeUtils>.Instance.serverTime;
            return timeSeconds;
        }

        public int GetCastTime()
        {
            var serverCDTime = GlobalVar.Me.horseData.cdTime;
            // Same anchor as the cooldown, but measured against the cast duration, so it counts
            // down the active period.
            var timeSeconds = serverCDTime + GetCastMaxTime() -
                              Singleton<TimeUtils>.Instance.serverTime;
            return timeSeconds;
        }

        /// <summary>
        /// Base seconds are scaled down by the fuwen value (slot 5, 8), halved while the super card
        /// lasts, then floored. A base of 60 with 0.2 gives 48, or 24 with the card.
        /// </summary>
        public int GetCDMaxTime()
        {
            float seconds = GameConst_info.GetIntValue("HORSE_SKILL_CD_TIME");
            seconds *= 1 - (float)Singleton<FuwenData>.Instance.GetFuwenSkillData(5, 8);
            if (Singleton<BuffData>.Instance.GetSuperCardLeftTime() > 0) seconds *= 0.5f;
            return (int)Mathf.Floor(seconds);
        }

        public int GetCastMaxTime()
        {
            var temp = GameConst_info.GetIntValue("HORSE_SKILL_CAST_TIME");
            // The fuwen value (slot 4, 8) is truncated and added as whole seconds.
            temp += (int)Singleton<FuwenData>.Instance.GetFuwenSkillData(4, 8);
            return temp;
        }

        [DoNotToLua]
        public void ClearCD()
        {
            // Moves the anchor one hour into the past, so GetCDTime returns GetCDMaxTime() minus
            // 3600.
            var nextTime = Singleton<TimeUtils>.Instance.serverTime - 3600;
            GlobalVar.Me.horseData.cdTime = nextTime;
        }

        public int GetClearTimes()
        {
            return GlobalVar.Me.horseData.clearTimes;
        }

        public void SetClearTimes(int value)
        {
            GlobalVar.Me.horseData.clearTimes = value;
        }

        public void AddClearTimes(int add = 1)
        {
            SetClearTimes(GetClearTimes() + add);
        }

        /// <summary>
        /// Anchoring at now starts both the cast window and the cooldown from their full lengths.
        /// </summary>
        public void CDSKill()
        {
            var nextTime = Singleton<TimeUtils>.Instance.serverTime;
            GlobalVar.Me.horseData.cdTime = nextTime;
        }

        public void OnNextDay()
        {
            // Daily reset of the clear counter.
            SetClearTimes(0);
        }

        public bool IsCanLevelUp()
        {
            var horse = Singleton<HorseData>.Instance.GetHorse();
            var needGem = horse.levelup_count;
            var have = Singleton<MoneyData>.Instance.GetHorseLevelStone();
            var lv = Singleton<HorseData>.Instance.GetHorseLevel();
            // Leveling needs a level below the current tier's cap and at least levelup_count level
            // stones.
            return lv < horse.level_max && !(have < needGem);
        }

        public bool IsCanAdvance()
        {
            var horse = Singleton<HorseData>.Instance.GetHorse();
            var lv = Singleton<HorseData>.Instance.GetHorseLevel();
            var maxHorseLv = Singleton<HorseData>.Instance.maxHorseLevel;
            // Advancing is offered only at the exact cap of the current tier, and never at the
            // overall cap.
            return lv == horse.level_max && lv < maxHorseLv;
        }

        public bool IsShowRedDot()
        {
            var isFunctionOpen = IsFunctionOpen();
            var isCanLevelUp = IsCanLevelUp();
            var isCanAdvance = IsCanAdvance();
            return isFunctionOpen && (isCanLevelUp || isCanAdvance);
        }
    }
}
