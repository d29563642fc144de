namespace Tornevex
{
    /// <summary>
    /// 伙伴/角色战斗属性,编号与怪物属性ePropertyID一致
    /// </summary>
    public enum AttributeType
    {
        ATTACK = 2,                 //攻击力(每秒伤害)
        DPS = ATTACK,
        POWER_PER_SEC = ATTACK,
        CRIT = 3,                   //暴击率(万分比)
        CRIT_RATE = CRIT,
        CRIT_HURT = 4,              //暴击倍率
        CRIT_ATTACK = CRIT_HURT,
        CRIT_HURT_RATE = CRIT_HURT,
        Hp = 5,                     //五行加成的起始编号,Hp + 五行(1-5) - 1
        METAL_RATE = 5,             //对金属性boss的伤害加成(万分比)
        WOOD_RATE = 6,
        WATER_RATE = 7,
        FIRE_RATE = 8,
        EARTH_RATE = 9,
    }
}
