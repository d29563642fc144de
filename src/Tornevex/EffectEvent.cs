using System;
using UnityEngine;

namespace Tornevex
{
    //特效:world为true时放在场景中,否则挂在角色身上
    [Serializable]
    public class EffectEvent : BaseAnimationEvent
    {
        public GameObject effect;
        public float lifeTime;
        public bool world;
    }
}
