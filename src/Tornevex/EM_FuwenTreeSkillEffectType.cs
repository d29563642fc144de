namespace Tornevex
{
    // 符文效果大类 (Fuwen_info.big_type), 小类为卡牌职业 (Card_info.job)
    public enum EM_FuwenTreeSkillEffectType
    {
        PMT_F_BASE_ATTACK = 7,
        PMT_F_BASE_HP = 8
    }
}
