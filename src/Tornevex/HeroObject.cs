/*
 * Drives one hero model on a display altar. The constructor instantiates the hero prefab, adjusts
 * its shadows and starts an animation picked from a fixed list. DoUpdate detects when the current
 * clip wraps around so it can start the next one, and keeps an optional UI output item pinned
 * above the hero on the altar's rect. Patrol chains tweens to random points inside the scaled
 * bounds until Destroy cancels them.
 */
using UnityEngine;

namespace Tornevex
{
	public class HeroObject
	{
		public ModelAltar altar;
		public GameObject gameObject;
		public GameObject outputItem;
		public bool outputItemAutoMove = true;
		/// <summary>
		/// World-space lift of 4.8 units above the hero's pivot that GetScreenUpPosition projects,
		/// so the item sits above the model rather than at its pivot.
		/// </summary>
		private Vector3 outputItemOffset;
		
		protected MODEL_ANIMATION current_animation;
		/// <summary>
		/// Starts at -1 so the first clip time, which is not negative, cannot look like a wrap;
		/// ToAnimation resets it for the same reason.
		/// </summary>
		protected float lastAnimationTime = -1f;
		protected AnimationState currentAnimationState;

		public string heroName;
		public Bounds bounds;
		public Vector3 base_position;
		public Vector3 base_localScale;
		
		public HeroObject(ModelAltar altar, string name)
		{
			this.altar = altar;
			this.heroName = name;
			this.gameObject = GameUtils.Instantiate("prefabs/char/fight/hero/", name);
			this.outputItemOffset = new Vector3(0,4.8f,0);
			
			InitGameObject(gameObject);
			
			NextAnimation();
		}

		public void InitGameObject(GameObject gameObject)
		{
			// Only the first SkinnedMeshRenderer found under the object is adjusted. Received
			// shadows are always turned off; cast shadows are turned off only when the highSpeed
			// setting is on.
			SkinnedMeshRenderer smr = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			if (smr)
			{
				if (Setting.GetInstance().highSpeed)
				{
					smr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
				smr.receiveShadows = false;
			}
		}

		public void AddOutputItem(string name)
		{
			// At most one output item exists at a time; a second call keeps the existing one and
			// ignores the new name.
			if (this.outputItem != null)
			{
				return;
			}
			this.outputItem = Singleton<ResourcePool>.Instance.GetGameObject("UI/Common/", name);
			// Parented with worldPositionStays false, so the localPosition set by UpdateOutputItem
			// is in the altar's rect space.
			this.outputItem.transform.SetParent(this.altar.transform, false);
			UpdateOutputItem();
		}

		public void DestroyOutputItem()
		{
			if (this.outputItem != null)
			{
				// The pool key is rebuilt from the instance's name with the same prefix
				// AddOutputItem used to fetch it.
				Singleton<ResourcePool>.Instance.DestroyGameObject("UI/Common/" + this.outputItem.name, this.outputItem);
				this.outputItem = null;
			}
		}
		
		private void UpdateOutputItem()
		{
			// With outputItemAutoMove false, the item stays wherever it was last placed.
			if (this.outputItem != null && this.outputItemAutoMove)
			{
				this.outputItem.transform.localPosition = GetScreenUpPosition();
			}
		}

		public Vector3 GetScreenUpPosition()
		{
			RectTransform rect = this.altar.gameObject.GetComponent<RectTransform>();
			Vector2 size1 = rect.sizeDelta;
			Vector3 basePos = new Vector3(-size1.x / 2, 0, 0);
			Vector3 v = this.altar.model_camera.WorldToViewportPoint(this.gameObject.transform.position + this.outputItemOffset); //坐标转换
			// The depth from the projection is dropped so the item stays on the rect's plane.
			v.z = 0;
			// Viewport coordinates run from 0 to 1 starting at the camera's lower-left, so scaling
			// by sizeDelta and shifting left by half the width gives a local position. For an
			// 800x600 rect and viewport (0.5, 0.25), this yields (-400,0,0) + (400,150,0) =
			// (0,150,0).
			v.x *= rect.sizeDelta.x;
			v.y *= rect.sizeDelta.y;
			return basePos + v;
		}

		public void NextAnimation()
		{
			// The animations field initializer runs before the constructor body, so the array is
			// already filled when the constructor calls here. With a single entry, any valid index
			// picks the walk clip.
			MODEL_ANIMATION ma = animations[GameUtils.RandInt(animations.Length)];
			this.ToAnimation(ma, WrapMode.Once);
		}
		
		public void DoUpdate()
		{
			if (this.gameObject != null)
			{
				// A wrap is detected when the clip time modulo its length falls below the previous
				// frame's value. For example, with a 2 s clip, a last value of 1.9 and a time of
				// 2.1 give t = 0.1 < 1.9, so the next animation starts.
				float t = this.currentAnimationState.time % this.currentAnimationState.length;
				bool change = false;
				if (t < this.lastAnimationTime)
				{
					change = true;
				}
				this.lastAnimationTime = t;

				if (change)
				{
					NextAnimation();
				}
				
				UpdateOutputItem();
			}
		}
		
		public bool HasAnimation(MODEL_ANIMATION ma)
		{
			Animation animation = this.gameObject.GetComponent<Animation>();
			string key = GameUtils.GetStringValue(ma);
			AnimationState state = animation[key];
			if (state == null)
			{
				return false;
			}
			return true;
		}
		
		public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
		{
			// Clips the model lacks are ignored, leaving the previous animation and its state
			// untouched.
			if (HasAnimation(ma))
			{
				Animation animation = this.gameObject.GetComponent<Animation>();
				string key = GameUtils.GetStringValue(ma);
				animation.Stop();
				animation.Play(key);
				current_animation = ma;
				currentAnimationState = animation[key];
				currentAnimationState.wrapMode = mode;
				lastAnimationTime = -1;
			}
		}
		
		public Vector3 GetRandPosition()
		{
			// x and z come from RandFloat over the bounds' min..max, scaled by base_localScale. y
			// is fixed at the scaled bounds centre, and all three are offset from base_position.
			return base_position + new Vector3(GameUtils.RandFloat(bounds.min.x * base_localScale.x, bounds.max.x * base_localScale.x),
			                                   bounds.center.y * base_localScale.y,
			                                   GameUtils.RandFloat(bounds.min.z * base_localScale.z, bounds.max.z * base_localScale.z));
		}
		
		public void Patrol()
		{
			LeanTween.cancel(this.gameObject);
			Vector3 pos = GetRandPosition();
			float dd = Vector3.Distance(pos, this.gameObject.transform.position);
			// Retries until the target differs from the current position, since a zero distance
			// would give a zero-length tween.
			while (dd == 0)
			{
				pos = GetRandPosition();
				dd = Vector3.Distance(pos, this.gameObject.transform.position);
			}
			// A duration of dd/2 means a constant speed of 2 units per second. The completion
			// callback calls Patrol again, so patrolling continues until LeanTween.cancel is
			// called on this object.
			LeanTween.move(this.gameObject, pos, dd / 2f).setOnComplete(Patrol);
			this.gameObject.transform.LookAt(pos);
		}

		private MODEL_ANIMATION[] animations = new MODEL_ANIMATION[]
		{
			MODEL_ANIMATION.UI_HERO_WALK
		};

		public void Destroy()
		{
			if (this.gameObject != null)
			{
				this.DestroyOutputItem();
				// Cancels the patrol tween before destroying the object, so no pending Patrol
				// callback runs afterwards.
				LeanTween.cancel(this.gameObject);
				GameUtils.Destroy(this.gameObject);
			}
		}
	}
}
