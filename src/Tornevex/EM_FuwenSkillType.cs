namespace Tornevex
{
    // 符文效果大类 (Fuwen_info.big_type): 击杀金币十倍的几率
    public enum EM_FuwenSkillType
    {
        ADD_GOLD = 2
    }
}
