using System;

namespace Tornevex
{
    //从time开始循环播放interval长的一段,持续loopTime(-1为一直循环)
    [Serializable]
    public class LoopEvent : BaseAnimationEvent
    {
        public float interval;
        public float loopTime;
    }
}
