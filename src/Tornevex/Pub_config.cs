/*
 * Static balance formulas for levels. Monster HP grows exponentially per level, and the growth
 * rate drops in each level band. Base gold is derived from that HP, and offline gold multiplies it
 * by chance and bonus factors from several singletons and scales it by offline seconds.
 * GetCurLevelOffLineGold calls GetOffLineGold, then GetLevelOffLineGold, GetBaseGold and
 * GetLevelHp. The file also holds a guild factor that doubles per level and a card combat-point
 * formula.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    public static class PubDesign
    {
        /// <summary>
        /// 玩家怪物等级对应的血量
        /// </summary>
        /// <param name="level">玩家等级</param>
        /// <returns>血量</returns>
        public static BigInteger GetLevelHp(int level)
        {
            BigInteger num = 10;//第1级
            // Level 0 returns a configured constant before any band formula and before the
            // every-fifth-level rule. A negative level falls into the below-100 branch with a
            // negative exponent.
            if (level == 0)
                return GameConst_info.GetIntValue("LEVEL_ZERO_HP");//飘字测试用
            if (level == 1)
            {
                num = 10;//第1级
            }
            else if (level < 100)
            {
                num = 10 * PowHelper.Pow(1.45, level - 1);
            }
            else if (level < 200)
            {
                num = 10 * PowHelper.Pow(1.45, 99);
                num *= PowHelper.Pow(1.35, level - 100);
            }
            else if (level < 500)
            {
                // Each higher band starts from the full product of the bands below it, then
                // applies its own rate to the levels past its start.
                num = 10 * PowHelper.Pow(1.45, 99);
                num *= PowHelper.Pow(1.35, 100);
                num *= PowHelper.Pow(1.25, level - 200);
            }
            else
            {
                num = 10 * PowHelper.Pow(1.45, 99);
                num *= PowHelper.Pow(1.35, 100);
                num *= PowHelper.Pow(1.25, 300);    //新公式，暗金吃
                num *= PowHelper.Pow(1.15, level - 500);    //新公式，暗金吃
            }
            // Every fifth level has ten times the HP. For example, level 5 is 10 × 1.45^4 ≈ 44.2,
            // which becomes about 442.
            if (level % 5 == 0)
            {
                num *= 10;
            }
            return num;
        }

        /// <summary>
        /// 玩家怪物等级对应的金币量
        /// </summary>
        /// <param name="level">玩家等级</param>
        /// <returns>金币数量</returns>
        public static BigInteger GetBaseGold(int level)
        {
            BigInteger levelHp = GetLevelHp(level);

            BigInteger goldNum = levelHp;

            // Below level 250 the HP is scaled by 1.005^level × 0.03666666.
            if (level < 250)
            {
                goldNum = (BigInteger)(goldNum * (Mathf.Pow(1.005f, level) * 0.03666666f));
            }
            else
            {
                goldNum = goldNum * (BigInteger)(Mathf.Pow(1.005f, 250) * 0.03666666f) + (BigInteger)((level - 250) * 0.00036666f);
            }

            // Gold never drops below the level number itself.
            if (goldNum < level)
            {
                goldNum = level;
            }

            return goldNum;
        }

        /// <summary>
        /// 每一关的离线收益
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static BigInteger GetLevelOffLineGold(int level)
        {
            double chestProbability = Singleton<LevelData>.Instance.GetChestProbability();
            double critProbability = Singleton<LevelData>.Instance.GetMoneyCritProbability();
            BigInteger goldNum = GetBaseGold(level);
            // The chest term is 1 − p + 10p(1 + rune bonus), so p = 0.1 with no bonus gives 1.9.
            // The crit line has the same form without the bonus.
            goldNum *= (BigInteger)(1 - chestProbability + 10 * chestProbability * (1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 3)));
            goldNum *= (BigInteger)(1 - critProbability + 10 * critProbability);
            goldNum *= (BigInteger)(1 + Singleton<EquipData>.Instance.GetMToMoneyAddition());
            goldNum *= (BigInteger)(1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 2));
            goldNum *= (BigInteger)(1 + Singleton<PetData>.Instance.GetUpNum(4));
            goldNum *= (BigInteger)(1 + Singleton<SMData>.Instance.GetAddRatio(cs.EM_AltarType.GOLD_TYPE));
            goldNum *= (BigInteger)(1 + Singleton<BuffData>.Instance.GetGoldAddRatioMonthCard());

            return goldNum;
        }

        /// <summary>
        /// 获得玩家离线时间内总共增加的金币收益
        /// </summary>
        /// <param name="time">离线时间(秒)</param>
        /// <param name="level">当前关卡</param>
        /// <returns></returns>
        public static BigInteger GetOffLineGold(int time, int level)
        {
            double time_ = time;
            double level_ = level;

            BigInteger goldNum = GetLevelOffLineGold(level);
            // The divisor is ceil(level²/1000) clamped to 3..30, and the gold multiplier is
            // seconds / divisor × 3. For example, 600 s gives 600 at level 20 (divisor 3) and 180
            // at level 100 (divisor 10).
            double topLevel = Math.Min(Math.Max(Math.Ceiling(level_ * level_ / 1000), 3f), 30f);
            double timeAdd = time_ / topLevel * 3f;
            goldNum *= (BigInteger)timeAdd;
            return goldNum;
        }

        public static BigInteger GetCurLevelOffLineGold(int time)
        {
            int level = Singleton<LevelData>.Instance.GetCurLevel();
            // A level that is a multiple of 5 is replaced by the one before it, so offline gold
            // avoids the tenfold HP rule. For example, 10 becomes 9.
            level = level % 5 == 0 ? level - 1 : level;
            return GetOffLineGold(time, level);
        }

        //公会增加公会副本杀怪所获得的金币到赞助玩家
        public static BigInteger GetEnchantmentAttackAdd(int level)
        {
            // Doubles per level: level 1 gives 1 and level 4 gives 8.
            BigInteger buff = BigInteger.Pow(2f, new BigInteger(level - 1));
            return buff;
        }

        public static int GetCardAttackPoint(double hp, double attack, double crit, double dodge)
        {
            double tmp = GameConst_info.GetValueWithParams("CARD_ATTACK_POINT", hp, attack, crit, dodge);
            // The configured formula's result is floored to an int.
            return (int)Math.Floor(tmp);
        }
    }
}
