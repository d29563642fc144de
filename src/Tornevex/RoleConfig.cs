/*
 * Inspector-editable data for a role: event lists, death animations and object, speed defaulting
 * to 1, hit and recover sounds, an offset, and a list of fire effects.
 */
using UnityEngine;


namespace Tornevex
{
    [System.Serializable]
    public class FireEffectConfig
    {
        public AudioClip fire_sound;
        public GameObject fire;
        public GameObject bomb;
        public Vector3 startOffset;
        public Vector3 rotation;
        public float speed;

        /// <summary>
        /// Each fire effect carries its own attack settings, so projectiles can differ in hurt rate
        /// and reach.
        /// </summary>
        public PetAttack attack;
    }
    //角色属性
    public class RoleConfig : MonoBehaviour
    {
        public SoundEvent[] sound_events;
        public EffectEvent[] effect_events;
        public RoleAttackEvent[] attack_events;
        public SpeedEvent[] speed_events;
        public LoopEvent[] loop_events;

        public MODEL_ANIMATION[] deads;
        public GameObject deadGameObject;

        public float speed = 1;

        public AudioClip[] hitted_sounds;

        public FireEffectConfig[] fireEffects;

        public AudioClip recover_sound;

        public Vector3 offset;
    }
}
