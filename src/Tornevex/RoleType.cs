namespace Tornevex
{
    /// <summary>
    /// 怪物种族,即关卡的五行属性(1-5)
    /// </summary>
    public enum RoleType
    {
        Protoss = 1,
        Formicidae = 2,
        Herding = 3,
        Evil = 4,
        Hazardous = 5,
    }
}
