namespace Tornevex
{
    /// <summary>
    /// 坐骑技能,值为解锁它的坐骑进阶等级(horse_info的id)
    /// </summary>
    public enum EM_HorseSKillType
    {
        REBORN_TIMES = 1,
        SOUL_COUNT = 2,
        FASHION_COUNT = 3,
        STAR_COUNT = 4,
        FUWEN_STAR_LEVEL = 5,
        FUWEN_SOUL_LEVEL = 6,
        FUWEN_GOLD_LEVEL = 7,
        ALTAR_STAR_LEVEL = 8,
        ALTAR_SOUL_LEVEL = 9,
        ALTAR_GOLD_LEVEL = 10,
        GUILD_ENCHANTMENT_LEVEL = 11,
    }
}
