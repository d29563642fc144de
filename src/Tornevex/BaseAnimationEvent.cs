using System;

namespace Tornevex
{
    //动画事件:在动画播放到time(秒)时触发
    [Serializable]
    public class BaseAnimationEvent
    {
        public MODEL_ANIMATION animation;
        public float time;
    }
}
