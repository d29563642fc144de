namespace Tornevex
{
    // 界面层面板打开时的动画 (UIPanel.Tween 的类型)
    public class TweenSequenceType
    {
        public const int OpenLayer = UIPanel.TWEEN_TYPE_R_TO_L;
    }
}
