namespace Tornevex
{
    // 弹出层面板打开时的动画 (UIPanel.Tween 的类型)
    public class UIAnimName
    {
        public const int NINEFACE_TWEEN = UIPanel.TWEEN_TYPE_SCALE;
    }
}
