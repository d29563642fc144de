namespace Tornevex
{
    // 两个 RectTransform 对齐的方式: 前者的边对后者的边
    public enum E_UI_DIS
    {
        TOP_TOP,
        BOTTOM_BOTTOM,
        LEFT_LEFT,
        RIGHT_RIGHT,
        Vertical,
        Horizontal,
        TOP_BOTTOM,
        BOTTM_TOP,
        RIGHT_LEFT,
        LEFT_RIGHT
    }
}
