namespace Tornevex
{
    /// <summary>
    /// 法宝技能图标类型,与EM_SkillType相同编号,None为按数值显示的自身加成
    /// </summary>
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
