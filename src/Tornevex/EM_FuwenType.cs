namespace Tornevex
{
    // 符文效果大类 (Fuwen_info.big_type): 装备升级花费减少
    public enum EM_FuwenType
    {
        BLUE = 3
    }
}
