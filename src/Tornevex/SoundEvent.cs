using System;
using UnityEngine;

namespace Tornevex
{
    //音效:sounds2不为空时随机播放sounds或sounds2
    [Serializable]
    public class SoundEvent : BaseAnimationEvent
    {
        public AudioClip[] sounds;
        public AudioClip[] sounds2;
    }
}
