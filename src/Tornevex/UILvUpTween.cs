/*
 * Floats a level-up label 100 units up while fading its text out, both over lastingTime. When the
 * move ends, the object is returned to the ResourcePool under prefab_path + prefab_name.
 */
using UnityEngine;
using System;


namespace Tornevex
{
    public class UILvUpTween : MonoBehaviour
    {
		public float lastingTime = 0.3F;

		[NonSerialized]
		public string prefab_path;
		[NonSerialized]
		public string prefab_name;
        
        
        public static int TWEEN_TYPE_NONE = 0;

        public int tweenType = TWEEN_TYPE_NONE;

		void Start ()
		{
			Born ();
		}

		public void Born()
		{
			// Cancelling tweens and resetting alpha first makes a reused pooled object start fully
			// visible from its current spot.
			LeanTween.cancel (gameObject);
			GameUtils.AlphaRecursive (gameObject.transform, 1, true);

            Vector3 nowPostion = gameObject.transform.localPosition + new Vector3(0, 100, 0);
            

			// The move and the fade start together with the same duration, and the move's
			// completion releases the object.
			LeanTween.moveLocal(
                gameObject, nowPostion, lastingTime
                ).setEase(LeanTweenType.easeOutCubic).setOnComplete(OnComplete);
			LeanTween.textAlpha(
                gameObject.GetComponent<RectTransform>(), 0, lastingTime
                ).setEaseInQuint();
		}

		public void OnComplete()
		{
			Singleton<ResourcePool>.Instance.DestroyGameObject( prefab_path + prefab_name, gameObject );
		}

    }
}
