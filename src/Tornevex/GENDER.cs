namespace Tornevex
{
    /// <summary>
    /// 角色模型序号(roleIndex)
    /// </summary>
    public enum GENDER
    {
        GENDER_1 = 1,
    }
}
