namespace Tornevex
{
    // Equip_info.skType 的技能类型
    public enum EM_SkillType
    {
        SELF_DPS = 1,
        DPS = 2,
        WISDOM = 3,
        CRIT_RATE = 4,
        CRIT_HURT = 5,
        STRIKE = 6,
    }
}
