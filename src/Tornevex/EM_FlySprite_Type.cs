namespace Tornevex
{
    /// <summary>
    /// 飞行精灵类型,大于精灵的是宝箱(1普通宝箱,2Boss宝箱)
    /// </summary>
    public enum EM_FlySprite_Type
    {
        fairy = 0,                  //精灵
        EM_FLYSPRITE_TYPE_FAIRY = fairy,
        gold = 1,                   //金币宝箱
    }
}
