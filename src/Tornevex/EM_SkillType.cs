namespace Tornevex
{
    /// <summary>
    /// 法宝技能类型(equip_info的sk_type)
    /// </summary>
    public enum EM_SkillType
    {
        SELF_DPS = 1,               //自身攻击加成
        DPS = 2,                    //全体攻击加成
        WISDOM = 3,
        CRIT_RATE = 4,
        CRIT_HURT = 5,
        STRIKE = 6,
    }
}
