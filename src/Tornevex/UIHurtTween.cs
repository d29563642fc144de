/*
 * Floats a hurt label away in two LeanTween stages. Born cancels any running tweens on the object
 * and resets its alpha to 1. It then eases the label a short way up, then moves it further while
 * fading its text over 0.8 s, and sets complete when that move ends. Destroy returns the object to
 * the ResourcePool under prefab_path + prefab_name.
 */
using UnityEngine;
using System;


namespace Tornevex
{
    public class UIHurtTween : MonoBehaviour
    {
		public float lastingTime = 0.3F;

		[NonSerialized]
		public string prefab_path;
		[NonSerialized]
		public string prefab_name;
		/// <summary>
		/// Set false when Born starts and true when the second move ends. Nothing is released at
		/// that point.
		/// </summary>
		[NonSerialized]
		public bool complete = false;

        public static int TWEEN_TYPE_ROLE = 0;
        public static int TWEEN_TYPE_PET = 1;
        public static int TWEEN_TYPE_PET_CRIT = 2;
        public int tweenType = TWEEN_TYPE_ROLE;

		void Start ()
		{
			Born ();
		}

		/// <summary>
		/// Because tweens are cancelled and alpha is reset first, Born can restart the effect on an
		/// object that already ran it.
		/// </summary>
		public void Born()
		{
            complete = false;

			LeanTween.cancel (gameObject);
			GameUtils.AlphaRecursive (gameObject.transform, 1, true);

            Vector3 nowPostion;
            Vector3 step2Postion;
            // Role labels drift up and to the right. Pet and pet-crit labels are first shifted 70
            // units left, then mirror the path to the left. Starting from (0,0,0), a pet label
            // jumps to (-70,0,0), then heads to (-100,75,0), then to (-320,300,0).
            if (tweenType == TWEEN_TYPE_ROLE ) {
                nowPostion = gameObject.transform.localPosition + new Vector3(30, 75, 0);
                step2Postion = gameObject.transform.localPosition + new Vector3(250, 300, 0);
            }
            else {
                gameObject.transform.localPosition = gameObject.transform.localPosition + new Vector3(-70, 0, 0);
                nowPostion = gameObject.transform.localPosition + new Vector3(-30, 75, 0);
                step2Postion = gameObject.transform.localPosition + new Vector3(-250, 300, 0);
            }

			LeanTween.moveLocal(gameObject, nowPostion, 0.5f).setEaseOutQuad().setOnComplete(delegate{
				LeanTween.moveLocal(gameObject, step2Postion, 0.8f).setEaseInQuad().setOnComplete(OnComplete);
				// The fade runs alongside the second move and has the same 0.8 s length, so the
				// label is invisible when complete is set.
				LeanTween.textAlpha(gameObject.GetComponent<RectTransform>(), 0, 0.8f).setEaseInQuint();
			});
		}

		public void OnComplete()
		{
            complete = true;
		}

		public void Destroy ()
		{
			Singleton<ResourcePool>.Instance.DestroyGameObject( prefab_path + prefab_name, gameObject );
		}

    }
}
