namespace Tornevex
{
    //动画播放结束
    public class EndAnimationEvent : BaseAnimationEvent
    {
    }
}
