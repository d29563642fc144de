namespace Tornevex
{
    // 装备技能图标类型，None 为本装备自身加成
    public enum EM_EquipSkillType
    {
        None = 1,
        DPS = 2,
        WISDOM = 3,
        CRIT_RATE = 4,
        CRIT_HURT = 5,
        STRIKE = 6,
    }
}
