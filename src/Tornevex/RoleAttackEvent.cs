using System;
using UnityEngine;

namespace Tornevex
{
    //攻击判定:lastingTime内每隔interval对hurtDistance内的目标造成伤害,最多count次
    [Serializable]
    public class RoleAttackEvent : BaseAnimationEvent
    {
        public float lastingTime = 0.1f;
        public float interval;
        public int count = 1;
        public float hurtDistance = 3;
        public float hurtRate = 1;
        public GameObject hittedEffect;
        public MODEL_ANIMATION[] hitted_animations;
        public MODEL_ANIMATION[] dead_animations;
        public SpeedInfo speed = new SpeedInfo();
    }
}
