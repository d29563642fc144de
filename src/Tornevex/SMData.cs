/*
 * Keeps the player's three altar types (gold, soul, sun) in one place: their levels, card teams,
 * unlock state, level bonus and accumulated stone output. Levels are held twice, in a local
 * dictionary filled by Init from GlobalVar.Me.altarData and in the AltarInfo objects themselves,
 * and SetLevel and AddLevel update both copies. Team lists are not copied; the AltarInfo cardList
 * instances are read and changed in place. Bonus and output figures combine SmLevel_info rows with
 * values from HorseData, AttendantData, FuwenData and CardData, and the stone count is worked out
 * on the client from elapsed server time.
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    public class SMData : Singleton<SMData>
    {
        /// <summary>
        /// Altar picked by SetCurAltar; it defaults to gold and sets which altar C2S_AltarLoadInfo
        /// asks the server about.
        /// </summary>
        private EM_AltarType _curAltar = EM_AltarType.GOLD_TYPE;

        /// <summary>
        /// Player level needed to unlock each altar, read from the three entries of the
        /// OPEN_LEVEL_SM game constant and used by IsOpen.
        /// </summary>
        public int[] OPEN_LEVEL_SM;

        /// <summary>
        /// Local copy of each altar's level, keyed by altar type; it is null until Init runs, so
        /// the level methods need Init to be called first.
        /// </summary>
        private Dictionary<EM_AltarType, EncryptInt> _altarLevels;

        private Dictionary<string, double> _addRatioCache = new Dictionary<string, double>();

        public SMData()
        {
            OPEN_LEVEL_SM = new int[] { (int)GameConst_info.GetValue("OPEN_LEVEL_SM",0),
                                        (int)GameConst_info.GetValue("OPEN_LEVEL_SM",1),
                                        (int)GameConst_info.GetValue("OPEN_LEVEL_SM",2) };
        }

        public void Init()
        {
            //初始化祭坛等级
            _altarLevels = new Dictionary<EM_AltarType, EncryptInt>();
            // Each altar type gets its own key, so GetLevel for any other type throws
            // KeyNotFoundException.
            _altarLevels[EM_AltarType.GOLD_TYPE] = GlobalVar.Me.altarData.gold.level;
            _altarLevels[EM_AltarType.SOUL_TYPE] = GlobalVar.Me.altarData.soul.level;
            _altarLevels[EM_AltarType.SUN_TYPE] = GlobalVar.Me.altarData.sun.level;
        }

        public int GetLevel(EM_AltarType altarType)
        {
            return _altarLevels[altarType];
        }

        public void SetLevel(EM_AltarType altarType, int level)
        {
            // The dictionary and the AltarInfo both get the new level so the two copies do not
            // drift apart.
            _altarLevels[altarType] = level;
            GetAltarInfo(altarType).level = level;
        }

        public void AddLevel(EM_AltarType altarType, int addLevel = 1)
        {
            _altarLevels[altarType] += addLevel;
            GetAltarInfo(altarType).level += addLevel;
        }

        public void SetCurAltar(EM_AltarType curAltar)
        {
            _curAltar = curAltar;
        }

        public EM_AltarType GetCurAltarType()
        {
            return _curAltar;
        }



        /// <summary>
        /// Index is 1-based: index 1 returns the first card, and an index larger than the team size
        /// returns null.
        /// </summary>
        public object GetTeamMember(EM_AltarType altarType, int index)
        {
            var list = GetTeam(altarType);
            if (list.Count >= index)
            {
                return list[index - 1];
            }

            return null;
        }

        /// <summary>
        /// Maps each of the three altar types to its AltarInfo on GlobalVar.Me; any other value
        /// throws.
        /// </summary>
        public AltarInfo GetAltarInfo(EM_AltarType altarType)
        {
            switch (altarType)
            {
                case EM_AltarType.GOLD_TYPE:
                    return GlobalVar.Me.altarData.gold;
                case EM_AltarType.SOUL_TYPE:
                    return GlobalVar.Me.altarData.soul;
                case EM_AltarType.SUN_TYPE:
                    return GlobalVar.Me.altarData.sun;
                default:
                    throw new ArgumentOutOfRangeException("altarType out of range!");
            }
        }

        public List<int> GetTeam(EM_FightType fightType)
        {
            return GetTeam(Fight2Altar(fightType));
        }

        public List<int> GetTeam(EM_AltarType altarType)
        {
            return GetAltarInfo(altarType).cardList;
        }

        /// <summary>
        /// Clears and refills the altar's existing list rather than replacing it, so any other
        /// reference to that cardList sees the new team; if the altar has no list, nothing happens.
        /// </summary>
        public void SetTeam(EM_AltarType altarType, List<int> cards)
        {
            List<int> teamList = GetTeam(altarType);
            if (teamList != null)
            {
                teamList.Clear();
                foreach (var card in cards)
                {
                    teamList.Add(card);
                }
            }
        }

        /// <summary>
        /// The id must be a boxed int, because it is unboxed with a direct cast before the lookup.
        /// </summary>
        public bool IsCardInTeam(EM_AltarType altarType, object id)
        {
            List<int> teamList = GetTeam(altarType);

            return teamList.Contains((int)id);
        }

        /// <summary>
        /// Checks the two altars other than the given one, so a card can be found in another team
        /// before it is placed in this one.
        /// </summary>
        public bool IsCardInOtherTeam(EM_AltarType altarType, object id)
        {
            bool inOtherTeam = false;
            switch (altarType)
            {
                case EM_AltarType.GOLD_TYPE:
                    inOtherTeam = IsCardInTeam(EM_AltarType.SOUL_TYPE, id) ||
                                  IsCardInTeam(EM_AltarType.SUN_TYPE, id);
                    break;
                case EM_AltarType.SOUL_TYPE:
                    inOtherTeam = IsCardInTeam(EM_AltarType.GOLD_TYPE, id) ||
                                  IsCardInTeam(EM_AltarType.SUN_TYPE, id);
                    break;
                case EM_AltarType.SUN_TYPE:
                    inOtherTeam = IsCardInTeam(EM_AltarType.GOLD_TYPE, id) ||
                                  IsCardInTeam(EM_AltarType.SOUL_TYPE, id);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("altarType out of range!");
            }

            return inOtherTeam;
        }

        public BigInteger GetAddRatio(EM_AltarType altarType)
        {
            int level = GetLevel(altarType);
            return GetAddRatio(altarType, level);
        }

        /// <summary>
        /// 判断祭坛是否开启
        /// </summary>
        /// <param name="altarType"></param>
        /// <returns></returns>
        public bool IsOpen(EM_AltarType altarType)
        {
            // Altar type values are used 1-based here: the type whose value is 1 reads entry 0 of
            // OPEN_LEVEL_SM.
            int lv = OPEN_LEVEL_SM[(int)altarType - 1];
            // The unlock test compares against the highest level reported by StatisticsData.
            int curLv = Singleton<StatisticsData>.Instance.GetMaxLevel();
            return curLv >= lv;
        }

        //从SmLevel_info中取
        public BigInteger GetAddRatio(EM_AltarType altarType, int level)
        {
            // A locked altar gives no bonus, whatever its level.
            if (!IsOpen(altarType))
            {
                return (BigInteger)0;
            }

            int max = GetAltarMaxLevel();
            // Levels above the number of SmLevel_info rows are clamped to that count before the
            // row lookup.
            level = level >= max ? max : level;

            BigInteger value = (BigInteger)(SmLevel_info.Get(level).t_ratio / (EncryptBigInteger)10000f);

            switch (altarType)
            {
                case EM_AltarType.SUN_TYPE:
                    value *= (BigInteger)(1 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.ALTAR_STAR_LEVEL, level));
                    break;
                case EM_AltarType.GOLD_TYPE:
                    value *= (BigInteger)(1 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.ALTAR_GOLD_LEVEL, level));
                    break;
                case EM_AltarType.SOUL_TYPE:
                    value *= (BigInteger)(1 + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.ALTAR_SOUL_LEVEL, level));
                    break;
            }

            // Subtracting 1 removes the base value, so the caller gets only the bonus part of the
            // multiplier.
            return value - (BigInteger)1;
        }

        public int GetAltarMaxLevel()
        {
            // The maximum altar level is the number of SmLevel_info config rows.
            return Singleton<GameConfigManager>.Instance.GetConfigMap<SmLevel_info>().Count;
        }

        /// <summary>
        /// 获取玩家队伍战力
        /// </summary>
        /// <param name="cardList"></param>
        /// <returns></returns>
        public int GetPlayerTeamCE(List<CardSimpleInfo> cardList)
        {
            int sum = 0;
            foreach (var card in cardList)
            {
                // Empty list gives 0; each card's combat value comes from CardData using its id,
                // level and talent.
                sum += Singleton<CardData>.Instance.GetCE(card.id, card.level, card.talent, true);
            }
            return sum;
        }

        /// <summary>
        /// 获取玩家队伍总产出
        /// </summary>
        /// <param name="cardList"></param>
        /// <returns></returns>
        public int GetPlayerTeamOutput(List<CardSimpleInfo> cardList)
        {
            int sum = 0;
            foreach (var card in cardList)
            {
                // Output here depends only on each card's level, not on its id.
                sum += Singleton<CardData>.Instance.GetOutPutByLevel(card.level);
            }
            return sum;
        }

        /// <summary>
        /// Returns the stones waiting at the altar: the stored stoneNum plus output earned since
        /// cdTime, capped at maxNum.
        /// </summary>
        public int GetAtarStoneNum(EM_AltarType altarType)
        {
            AltarInfo info = GetAltarInfo(altarType);

            long totalOutPut = 0;
            float addRatio = 0;
            long addValue = 0;

            foreach (int id in info.cardList)
            {
                totalOutPut += Singleton<CardData>.Instance.GetOutPut(id);
            }

            // The bonus ratio adds a share of the base output, truncated to an integer. For
            // example, base output 100 with ratio 0.25 adds 25, giving 125.
            addRatio = (float)GetTotalOutputAddRatio(altarType);
            addValue = (int)(totalOutPut * addRatio);

            totalOutPut += addValue;

            int cdSecond = Singleton<TimeUtils>.Instance.serverTime - info.cdTime;
            // Elapsed time is clamped at zero, so a cdTime later than server time adds nothing.
            cdSecond = Mathf.Max(cdSecond, 0);
            // Output is per minute, so elapsed seconds are divided by 60. For example, 90 seconds
            // at 125 per minute adds 90 × 125 / 60 = 187 after integer division.
            long addNum = cdSecond * totalOutPut / 60;

            long num = info.stoneNum + addNum;
            num = Math.Min(num, info.maxNum);

            return (int)num;
        }

        /// <summary>
        /// 获取祭坛总产出加成比例
        /// </summary>
        /// <param name="altarType"></param>
        /// <returns></returns>
        public double GetTotalOutputAddRatio(EM_AltarType altarType)
        {
            // The bonus is the AttendantData addition that applies to all altars plus a FuwenData
            // skill value specific to this altar; the ratios add together rather than multiply.
            double ratio = 0;
            ratio += Singleton<AttendantData>.Instance.GetAllAltarAddition();

            switch (altarType)
            {
                case EM_AltarType.GOLD_TYPE:
                    ratio += Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 15);
                    break;
                case EM_AltarType.SOUL_TYPE:
                    ratio += Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 14);
                    break;
                case EM_AltarType.SUN_TYPE:
                    ratio += Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 13);
                    break;
            }

            return ratio;
        }

        /// <summary>
        /// Fight types that are not altar fights are logged and fall back to the gold altar instead
        /// of throwing.
        /// </summary>
        public EM_AltarType Fight2Altar(EM_FightType fightType)
        {
            switch (fightType)
            {
                case EM_FightType.ALTAR_GOLD:
                    return EM_AltarType.GOLD_TYPE;
                case EM_FightType.ALTAR_SOUL:
                    return EM_AltarType.SOUL_TYPE;
                case EM_FightType.ALTAR_SUN:
                    return EM_AltarType.SUN_TYPE;
                default:
                    Debuger.LogError("Error AltarType:" + fightType);
                    return EM_AltarType.GOLD_TYPE;
            }
        }

        /// <summary>
        /// Reverse of Fight2Altar; unknown altar types are logged and map to the gold altar fight.
        /// </summary>
        public EM_FightType Altar2Fight(EM_AltarType altarType)
        {
            switch (altarType)
            {
                case EM_AltarType.GOLD_TYPE:
                    return EM_FightType.ALTAR_GOLD;
                case EM_AltarType.SOUL_TYPE:
                    return EM_FightType.ALTAR_SOUL;
                case EM_AltarType.SUN_TYPE:
                    return EM_FightType.ALTAR_SUN;
                default:
                    Debuger.LogError("Error AltarType:" + altarType);
                    return EM_FightType.ALTAR_GOLD;
            }
        }

        /// <summary>
        /// Sends a load request for the altar last set by SetCurAltar, stamped with NetManager's
        /// current sequence number and time.
        /// </summary>
        public void C2S_AltarLoadInfo()
        {
            EM_AltarType altarType = Singleton<SMData>.Instance.GetCurAltarType();

            C2S_AltarLoadInfo msg = new C2S_AltarLoadInfo()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                em_altarType = (int)altarType
            };

            Singleton<NetManager>.Instance.Send(msg);

        }
    }
}
