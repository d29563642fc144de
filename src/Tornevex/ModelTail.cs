/*
 * Shows a tail model inside a UI rendering component, swinging it back and forth and playing a
 * tail animation that is replaced each time it completes a cycle. SetUp records the layer, loads
 * the model through SetTail, passes it to the base SetUp and starts an animation. SetTail swaps
 * the model instance, parents it under the rendering object, starts a looping swing tween and
 * applies the layer. Update spots the end of a cycle when the animation time drops back, then
 * calls NextAnimation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Newtonsoft.Json;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelTail")]
    public class ModelTail : ModelRendering
    {

        private GameObject vTail;
        protected MODEL_ANIMATION current_animation;
        /// <summary>
        /// Starts at -1, below any wrapped time, so the first Update after a new animation is never
        /// counted as a loop.
        /// </summary>
        protected float lastAnimationTime = -1;
        protected AnimationState currentAnimationState;

        public void SetUp(int layer, string tail, bool dragable = true)
        {
            layer = 11;

            // 预加载等自由调用，需要先记录层级
            this._layer = layer;
            this.SetTail(tail);
            this.SetUp(vTail, dragable);

            NextAnimation();
        }

        public void SetTail(string tailName)
        {
            // A null name or the already loaded name leaves the current model and animation
            // unchanged.
            if (tailName != null && !tailName.Equals(this.tailName))
            {
                GameUtils.Destroy(vTail);

                vTail = GameUtils.Instantiate("UIModel/tail/", tailName + "-ui");
                if (vTail != null)
                {
                    this.tailName = tailName;
                    if (rendering != null)
                    {
                        vTail.transform.parent = rendering.transform;
                    }

                    vTail.transform.localPosition = new Vector3(0, 0, 0);
                    vTail.transform.rotation = Quaternion.Euler(0, -65, 0);
                    modelObject = vTail;

                    // Cancelling first keeps repeated loads from stacking tweens on the same
                    // object.
                    LeanTween.cancel(vTail);
                    // The value runs 0 to 1 over 3 seconds and back; y = -65 + 130 * val gives
                    // -65° at 0, 0° at 0.5 and 65° at 1.
                    LeanTween.value(vTail, 0, 1, 3).setOnUpdate((val) =>
                    {
                        float y = -65 + 130 * val;
                        vTail.transform.rotation = Quaternion.Euler(0, y, 0);
                    }).setLoopPingPong();
                }

                if (vTail != null)
                {
                    GameUtils.ChangeLayersRecursively(vTail.transform, _layer);
                }
                NextAnimation();
            }
        }

        void Update()
        {
            if(vTail != null)
            {
                // Lesson, using % with int doesn't work right. You only get integers. Use % with float
                float _currentTime = currentAnimationState.time % currentAnimationState.length;
                bool loopAnimation = false;
                // A drop such as 1.9 then 0.1 means the cycle wrapped.
                if (_currentTime < lastAnimationTime)
                {
                    loopAnimation = true;
                }
                lastAnimationTime = _currentTime;

                if (loopAnimation)
                {
                    NextAnimation();
                }
            }

            UpdateDragable();
        }

        public override void NextAnimation()
        {
            // Picks from the two entries in animations, using an index from GameUtils.RandInt.
            MODEL_ANIMATION ma = animations[GameUtils.RandInt(animations.Length)];
            ToAnimation(ma, WrapMode.Once);
        }

        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            if (vTail == null)
            {
                return false;
            }
            Animation anim = vTail.GetComponent<Animation>();

            string animationName = GameUtils.GetStringValue(ma);
            var state = anim[animationName];
            if (state == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the model has no clip for ma, nothing changes and the previous state stays current.
        /// </summary>
        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                Animation anim = vTail.GetComponent<Animation>();

                string animationName = GameUtils.GetStringValue(ma);

                anim.Stop();
                anim.Play(animationName);
                current_animation = ma;
                currentAnimationState = anim[animationName];
                currentAnimationState.wrapMode = mode;

                // Resets loop detection for the new state.
                lastAnimationTime = -1;
            }
        }

        private string tailName;
        MODEL_ANIMATION[] animations = { MODEL_ANIMATION.TAIL_ANIMATION_IDLE,  MODEL_ANIMATION.TAIL_ANIMATION_RUN };


        int _layer;

        void CallBaseNextAnimation()
        {
            // Runs the base class version, bypassing the override above.
            base.NextAnimation();
        }
    }



    public class ClickCount
    {
        public float time = 0;
        public int count = 0;
    }

}
