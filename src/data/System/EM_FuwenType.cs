namespace Tornevex
{
    // 符文大类 (Fuwen_info.big_type)
    public enum EM_FuwenType
    {
        BLUE = 3,
    }
}
