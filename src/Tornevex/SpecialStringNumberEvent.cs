namespace Tornevex
{
    /// <summary>
    /// 数字图片字体,值为该字体中数字0的图片序号
    /// </summary>
    public enum SpecialStringNumberEvent
    {
        SKILL_DAMAGE = 1,           //技能伤害
    }
}
