/*
 * Serializable attack settings: hurt rate, hit effect, reach, and hit and death animations,
 * defaulting to rate 1 and distance 3.
 */
using System;
using UnityEngine;

namespace Tornevex
{
    [Serializable]
    public class PetAttack
    {
        public float hurtRate;

        public GameObject hittedEffect;
        public float hurtDistance;

        public MODEL_ANIMATION[] hitted_animations;
        public MODEL_ANIMATION[] dead_animations;

        public PetAttack()
        {
            this.hurtRate = 1;

            this.hurtDistance = 3;
        }
    }
}
