using System;

namespace Tornevex
{
    //位移:以speed.speed移动speed.cooling秒
    [Serializable]
    public class SpeedEvent : BaseAnimationEvent
    {
        public SpeedInfo speed = new SpeedInfo();
    }
}
