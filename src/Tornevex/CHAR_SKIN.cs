namespace Tornevex
{
    /// <summary>
    /// 角色蒙皮,对应js_role_config中的骨骼名列表
    /// </summary>
    public enum CHAR_SKIN
    {
        NORMAL,
        DEAD01,
        DEAD02,
        DEAD03,
        DEAD04,
        DEAD05,
        END,
    }
}
