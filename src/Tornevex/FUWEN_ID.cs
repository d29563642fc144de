namespace Tornevex
{
    // 符文效果大类 (Fuwen_info.big_type): 击杀金币十倍的几率, 同 EM_FuwenSkillType.ADD_GOLD
    public enum FUWEN_ID
    {
        MOEN_FIND = 2
    }
}
