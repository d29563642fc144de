/*
 * A tail model that trails the player along x. Init or SetTailName destroys any earlier model,
 * instantiates the named prefab from the tail folder, turns off its shadows, starts the looping
 * run animation, sets its layer and parents it under the fight. Each DoUpdate runs the base update
 * and then eases the tail's x toward one unit behind the player. When a one-shot animation ends,
 * the tail goes back to running.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tornevex
{
    public class TailObject : GenericObject
    {
        protected string tailName;
        /// <summary>
        /// Rate used in the x easing of CorrectPosition; a higher value closes the gap faster.
        /// </summary>
        protected float damping = 3f;

        public void Init(PVEFight fight, Vector3 position, Quaternion rotation, string tailName)
        {
            this.Fight = fight;
            SetTailName(tailName, position, rotation);
        }

        public void SetTailName(string tailName)
        {
            // Swapping the model keeps the current world position and rotation.
            SetTailName(tailName, gameObject.transform.position,
                        gameObject.transform.rotation);
        }

        void SetTailName(string tailName, Vector3 position,
                         Quaternion rotation)
        {
            // The old instance is destroyed before the new one is made, so a tail owns at most one
            // model.
            if (gameObject != null)
            {
                GameUtils.Destroy(gameObject);
            }

            this.tailName = tailName;
            gameObject = GameUtils.Instantiate("prefabs/char/fight/tail/", tailName, position, rotation);
            InitGameObject(gameObject);
            ToAnimation(MODEL_ANIMATION.TAIL_ANIMATION_RUN);

            SetLayer(gameObject);
            // With no fight set, the model is left unparented.
            if (Fight != null)
            {
                Fight.SetParent(gameObject);
            }
            
        }

        public void InitGameObject(GameObject gameObject)
        {
            SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skin)
            {
				if (Setting.GetInstance().highSpeed)
				{
					skin.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
                skin.receiveShadows = false;
            }
        }

        public virtual void CorrectPosition()
        {
            Vector3 pos = gameObject.transform.position;
            

            // The target is one unit below the player's x; y and z are left as they are.
            float held_x = Fight.M_RolePlayer.GetPositionX() - 1f;
            // Mathf.Lerp clamps t to 0–1. With damping 3 and a 0.02 s frame, t = 0.06; from x 0
            // toward a target of 10, the tail moves to 0.6. Frames longer than 1/3 s snap it
            // straight to the target.
            float x = Mathf.Lerp( pos.x, held_x, Time.deltaTime * damping);
            pos.x = x;
            gameObject.transform.position = pos;
        }

        protected override void OnEndEvent(EndAnimationEvent e)
        {
            // Run and idle loop, so their end events are ignored. Any other animation that ends
            // hands control back to run.
            if (current_animation == MODEL_ANIMATION.TAIL_ANIMATION_RUN || current_animation == MODEL_ANIMATION.TAIL_ANIMATION_IDLE)
            {
                return;
            }

            ToAnimation(MODEL_ANIMATION.TAIL_ANIMATION_RUN);
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            CorrectPosition();
        }

        public void ToAnimation(MODEL_ANIMATION animation)
        {
            switch(animation)
            {
                case MODEL_ANIMATION.TAIL_ANIMATION_RUN:
                    {
                        ToAnimation(animation, WrapMode.Loop);
                    }
                    break;
                case MODEL_ANIMATION.TAIL_ANIMATION_IDLE:
                    {
                        ToAnimation(animation, WrapMode.Loop);
                    }
                    break;
                default:
                    {
                        // An animation the model lacks falls back to run. Run has its own case, so
                        // the fallback recurses only once.
                        if (HasAnimation(animation))
                        {
                            ToAnimation(animation, WrapMode.Once);
                        }
                        else
                        {
                            ToAnimation(MODEL_ANIMATION.TAIL_ANIMATION_RUN);
                        }
                    }
                    break;
            }
        }

        public override void Destroy()
        {
            base.Destroy();

        }
    }
}
