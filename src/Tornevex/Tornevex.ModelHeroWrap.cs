/*
 * Displays one hero model loaded by name from UIModel/hero/ and plays its walk clip on a loop.
 * SetUp stores the layer, loads the model through SetHero, hands it to the base SetUp and starts
 * the clip. Update only handles dragging, because a looping clip needs no wrap detection.
 */
using UnityEngine;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelHero")]
    public class ModelHero : ModelRendering
    {
        private GameObject vHero;
        protected MODEL_ANIMATION current_animation;
        protected float lastAnimationTime = -1f;
        protected AnimationState currentAnimationState;
        private string heroName;
        /// <summary>
        /// A single entry, so NextAnimation can only choose the walk clip.
        /// </summary>
        private MODEL_ANIMATION[] animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_HERO_WALK };
        private int _layer;

        public void SetUp(int layer, string heroName, bool dragable = true)
        {
            layer = 11;
            _layer = layer;
            SetHero(heroName);
            SetUp(vHero, dragable);
            NextAnimation();
        }

        /// <summary>
        /// Replaces the model only for a new non-null name; a failed instantiation leaves the
        /// stored name unchanged, so the same name can be tried again. The new model sits at the
        /// origin of the rendering object, if any, with zero rotation and on the stored layer.
        /// </summary>
        public void SetHero(string heroName)
        {
            if (heroName != null && !heroName.Equals(this.heroName))
            {
                GameUtils.Destroy(vHero);
                vHero = GameUtils.Instantiate("UIModel/hero/", heroName + "-ui");
                if (vHero != null)
                {
                    this.heroName = heroName;
                    if (rendering != null)
                    {
                        vHero.transform.parent = rendering.transform;
                    }
                    vHero.transform.localPosition = new Vector3(0f, 0f, 0f);
                    vHero.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    GameUtils.ChangeLayersRecursively(vHero.transform, _layer);
                    NextAnimation();
                }
            }
        }

        private void Update()
        {
            UpdateDragable();
        }

        /// <summary>
        /// WrapMode.Loop lets the clip repeat on its own.
        /// </summary>
        public override void NextAnimation()
        {
            MODEL_ANIMATION next = animations[GameUtils.RandInt(animations.Length)];
            ToAnimation(next, WrapMode.Loop);
        }

        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            Animation animation = vHero.GetComponent<Animation>();
            string clipName = GameUtils.GetStringValue(ma);
            AnimationState state = animation[clipName];
            return state != null;
        }

        /// <summary>
        /// Does nothing when the clip is missing; otherwise stops all clips, plays this one, sets
        /// its wrap mode and resets the time tracker.
        /// </summary>
        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                Animation animation = vHero.GetComponent<Animation>();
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
