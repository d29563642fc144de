namespace Tornevex
{
    /// <summary>
    /// 守城中伙伴的技能
    /// </summary>
    public enum PET_SKILL_TYPE
    {
        SKILL_1 = 1,
        SKILL_2 = 2,
        SKILL_3 = 3,
        SKILL_4 = 4,
        SKILL_5 = 5,
        SKILL_6 = 6,
    }
}
