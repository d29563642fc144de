namespace Tornevex
{
    /// <summary>
    /// 对象池分类,用于按类清理
    /// </summary>
    public enum PoolType
    {
        DEFAULT,
        EFFECT,
        COIN,
        HP_BAR,
        HURT_NUMBER,
        MONSTER,
    }
}
