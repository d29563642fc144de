/*
 * Displays one horse model loaded by dress name from UIModel/horse/ and swings it slowly left and
 * right while it plays idle clips. SetHorse builds the model and starts a ping-pong tween on its
 * rotation. Update detects when the current clip wraps, picks another, then handles dragging.
 */
using UnityEngine;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelHorse")]
    public class ModelHorse : ModelRendering
    {
        private GameObject vHorse;
        protected MODEL_ANIMATION current_animation;
        protected float lastAnimationTime = -1f;
        protected AnimationState currentAnimationState;
        private string horseName;
        /// <summary>
        /// D_IDLE fills four of the five entries, so if RandInt picks indices evenly it plays four
        /// times in five and IDLE_B once.
        /// </summary>
        private MODEL_ANIMATION[] animations = new MODEL_ANIMATION[]
        {
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_IDLE_B
        };
        private int _layer;

        public void SetUp(int layer, string horse, bool dragable = true)
        {
            layer = 11;
            _layer = layer;
            SetHorse(horse);
            SetUp(vHorse, dragable);
            NextAnimation();
        }

        /// <summary>
        /// Only a new non-null name replaces the model; a failed instantiation keeps the old name,
        /// so the same name can be retried.
        /// </summary>
        public void SetHorse(string horseDressName)
        {
            if (horseDressName != null && !horseDressName.Equals(horseName))
            {
                GameUtils.Destroy(vHorse);
                vHorse = GameUtils.Instantiate("UIModel/horse/", horseDressName + "-ui");
                if (vHorse != null)
                {
                    horseName = horseDressName;
                    if (rendering != null)
                    {
                        vHorse.transform.parent = rendering.transform;
                    }
                    // Starts slightly forward on z and turned to -65°, the tween's starting angle,
                    // so the swing begins without a jump.
                    vHorse.transform.localPosition = new Vector3(0f, 0f, -1f);
                    vHorse.transform.rotation = Quaternion.Euler(0f, -65f, 0f);
                    // Any tween already bound to this object is cancelled before the new one is
                    // added.
                    LeanTween.cancel(vHorse);
                    LeanTween.value(vHorse, 0f, 1f, 4f).setOnUpdate(new System.Action<float>(val =>
                    {
                        // val runs from 0 to 1 over 4 s and back, so the angle sweeps from -65° to
                        // 65°; val 0.5 gives 0°, facing straight on.
                        float angle = -65f + 130f * val;
                        vHorse.transform.rotation = Quaternion.Euler(0f, angle, 0f);
                    })).setLoopPingPong();
                    GameUtils.ChangeLayersRecursively(vHorse.transform, _layer);
                    NextAnimation();
                }
            }
        }

        private void Update()
        {
            if (vHorse != null)
            {
                // A drop in folded clip time marks a wrap, for example 1.9 to 0.1 on a 2 s clip,
                // and triggers the next idle; the -1 set by ToAnimation stops the first frame from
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

        public override void NextAnimation()
        {
            MODEL_ANIMATION next = animations[GameUtils.RandInt(animations.Length)];
            ToAnimation(next, WrapMode.Once);
        }

        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            // Requires vHorse to exist and to have an Animation component.
            Animation animation = vHorse.GetComponent<Animation>();
            string clipName = GameUtils.GetStringValue(ma);
            AnimationState state = animation[clipName];
            return state != null;
        }

        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                Animation animation = vHorse.GetComponent<Animation>();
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
