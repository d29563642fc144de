namespace Tornevex
{
    /// <summary>
    /// 角色模型所在的层
    /// </summary>
    public static class ROLE
    {
        public const int ROLE_10 = 10;
    }
}
