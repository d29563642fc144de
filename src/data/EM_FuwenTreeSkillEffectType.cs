namespace Tornevex
{
    // 按卡牌职业加成的符文大类 (Fuwen_info.big_type, small_type 为职业)
    public enum EM_FuwenTreeSkillEffectType
    {
        PMT_F_BASE_ATTACK = 7,
        PMT_F_BASE_HP = 8,
    }
}
