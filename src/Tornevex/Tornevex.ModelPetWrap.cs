/*
 * Displays one pet model loaded by name from UIModel/pet/ and swings it between -65° and 65° while
 * it plays its idle clip. SetPet builds the model, registers it as modelObject and starts the
 * rotation tween. Update restarts the clip whenever it wraps, then handles dragging. LateUpdate
 * flattens the depth of the model's CG child after animation has moved it.
 */
using UnityEngine;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelPet")]
    public class ModelPet : ModelRendering
    {
        private GameObject vPet;
        protected MODEL_ANIMATION current_animation;
        protected float lastAnimationTime = -1f;
        protected AnimationState currentAnimationState;
        private string petName;
        /// <summary>
        /// A single entry, so every restart plays the same fly idle clip.
        /// </summary>
        private MODEL_ANIMATION[] animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_PET_FLY_IDLE };
        private int _layer;

        public void SetUp(int layer, string pet, bool dragable = true)
        {
            layer = 11;
            _layer = layer;
            SetPet(pet);
            SetUp(vPet, dragable);
            NextAnimation();
        }

        /// <summary>
        /// Only a new non-null name replaces the model; a failed instantiation keeps the old name,
        /// so the same name can be retried.
        /// </summary>
        public void SetPet(string petName)
        {
            if (petName != null && !petName.Equals(this.petName))
            {
                GameUtils.Destroy(vPet);
                vPet = GameUtils.Instantiate("UIModel/pet/", petName + "-ui");
                if (vPet != null)
                {
                    this.petName = petName;
                    if (rendering != null)
                    {
                        // Parented under the rendering object when one exists, then reset to its
                        // origin with zero rotation before the tween takes over.
                        vPet.transform.parent = rendering.transform;
                    }
                    vPet.transform.localPosition = new Vector3(0f, 0f, 0f);
                    vPet.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    modelObject = vPet;
                    LeanTween.cancel(vPet);
                    // A 3 s ping-pong from 0 to 1 mapped to -65 + 130·val, so val 0.25 gives
                    // -32.5°; cancelling first removes any tween already on the object.
                    LeanTween.value(vPet, 0f, 1f, 3f).setOnUpdate(new System.Action<float>(val =>
                    {
                        float angle = -65f + 130f * val;
                        vPet.transform.rotation = Quaternion.Euler(0f, angle, 0f);
                    })).setLoopPingPong();
                    GameUtils.ChangeLayersRecursively(vPet.transform, _layer);
                    NextAnimation();
                }
            }
        }

        private void Update()
        {
            if (vPet != null)
            {
                // A drop in folded clip time, such as 2.9 to 0.05 on a 3 s clip, counts as a wrap
                // and restarts the clip; the -1 from ToAnimation keeps the first frame from
                // counting.
                float time = currentAnimationState != null ? currentAnimationState.time % currentAnimationState.length : lastAnimationTime;
                bool looped = time < lastAnimationTime;
                lastAnimationTime = time;
                if (looped)
                {
                    NextAnimation();
                }
            }
            UpdateDragable();
        }

        /// <summary>
        /// Runs after the frame's animation has been applied, so zeroing the CG child's local z
        /// undoes any depth motion the clip gives it; without a CG child nothing changes.
        /// </summary>
        private void LateUpdate()
        {
            if (vPet != null)
            {
                Transform centre = vPet.transform.Find("CG");
                if (centre != null)
                {
                    Vector3 position = centre.localPosition;
                    position.z = 0f;
                    centre.localPosition = position;
                }
            }
        }

        public override void NextAnimation()
        {
            MODEL_ANIMATION next = animations[GameUtils.RandInt(animations.Length)];
            // Once mode plus the wrap check in Update replays the single idle clip when Update
            // sees it wrap.
            ToAnimation(next, WrapMode.Once);
        }

        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            // Requires vPet to exist and to have an Animation component.
            Animation animation = vPet.GetComponent<Animation>();
            string clipName = GameUtils.GetStringValue(ma);
            AnimationState state = animation[clipName];
            return state != null;
        }

        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                // Stops all clips before playing this one, then sets the wrap mode on its state
                // and resets the wrap tracker.
                Animation animation = vPet.GetComponent<Animation>();
                string clipName = GameUtils.GetStringValue(ma);
                animation.Stop();
                animation.Play(clipName);
                current_animation = ma;
                currentAnimationState = animation[clipName];
                currentAnimationState.wrapMode = mode;
                lastAnimationTime = -1f;
            }
        }
    }
}
