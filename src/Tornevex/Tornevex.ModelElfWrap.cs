/*
 * Displays one elf model in a rendering view, loaded by name from UIModel/elf/, and restarts its
 * clip whenever it wraps. SetUp records the layer, loads the elf through SetElf, passes it to the
 * base SetUp and starts an animation. Update watches the clip time for a wrap, applies any change
 * to model_rotation, then handles dragging.
 */
using UnityEngine;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelElf")]
    public class ModelElf : ModelRendering
    {
        private GameObject vElf;
        protected MODEL_ANIMATION current_animation;
        protected float lastAnimationTime = -1f;
        protected AnimationState currentAnimationState;
        private string elfName;
        /// <summary>
        /// With a single entry, NextAnimation can only pick this run clip.
        /// </summary>
        private MODEL_ANIMATION[] animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.TAIL_ANIMATION_RUN };
        private int _layer;
        /// <summary>
        /// Euler angles set from outside; Update writes them to the elf only when they differ from
        /// old_model_rotation, and since both start at zero nothing is written until a change.
        /// </summary>
        public Vector3 model_rotation;
        private Vector3 old_model_rotation;

        public void SetUp(int layer, string elf, bool dragable = true)
        {
            layer = 11;
            _layer = layer;
            SetElf(elf);
            SetUp(vElf, dragable);
            NextAnimation();
        }

        /// <summary>
        /// Does nothing for null or for the name already loaded; otherwise destroys the old model
        /// and instantiates name + "-ui". If that returns null, the stored name is kept, so a later
        /// call with the same name tries again.
        /// </summary>
        public void SetElf(string elfName)
        {
            if (elfName != null && !elfName.Equals(this.elfName))
            {
                GameUtils.Destroy(vElf);
                vElf = GameUtils.Instantiate("UIModel/elf/", elfName + "-ui");
                if (vElf != null)
                {
                    this.elfName = elfName;
                    if (rendering != null)
                    {
                        // Parented under the rendering object when there is one, then reset to the
                        // parent's origin with zero rotation.
                        vElf.transform.parent = rendering.transform;
                    }
                    vElf.transform.localPosition = new Vector3(0f, 0f, 0f);
                    vElf.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    modelObject = vElf;
                    GameUtils.ChangeLayersRecursively(vElf.transform, _layer);
                    NextAnimation();
                }
            }
        }

        private void Update()
        {
            if (vElf != null)
            {
                // Wrap detection: time is the clip time folded into one length, so on a 2 s clip a
                // step from 1.95 to 0.03 counts as a wrap and starts the next clip. The -1 that
                // ToAnimation sets keeps the first frame from counting.
                float time = currentAnimationState != null ? currentAnimationState.time % currentAnimationState.length : lastAnimationTime;
                bool looped = time < lastAnimationTime;
                lastAnimationTime = time;
                if (looped)
                {
                    NextAnimation();
                }
                if (!old_model_rotation.Equals(model_rotation))
                {
                    old_model_rotation = model_rotation;
                    vElf.transform.rotation = Quaternion.Euler(old_model_rotation);
                }
            }
            UpdateDragable();
        }

        public override void NextAnimation()
        {
            MODEL_ANIMATION next = animations[GameUtils.RandInt(animations.Length)];
            ToAnimation(next, WrapMode.Once);
        }

        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            // Assumes vElf is non-null and carries an Animation component.
            Animation animation = vElf.GetComponent<Animation>();
            string clipName = GameUtils.GetStringValue(ma);
            AnimationState state = animation[clipName];
            return state != null;
        }

        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                Animation animation = vElf.GetComponent<Animation>();
                string clipName = GameUtils.GetStringValue(ma);
                // Stops every clip so only the new one plays; the wrap mode is set on the state
                // after Play, and the wrap tracker is reset.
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
