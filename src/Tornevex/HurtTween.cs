/*
 * A floating hit popup: on Start or Born it clears earlier tweens and restores full opacity, then
 * drifts to a random point above and to the side while fading out. It faces a camera every frame.
 * When the move finishes it returns itself to the ResourcePool. Start fires only once per object,
 * so a reused instance must call Born again.
 */
using UnityEngine;

namespace Tornevex {
    public class HurtTween : MonoBehaviour {
        public static int TWEEN_TYPE_NONE = 0;

        public float lastingTime = 0.5f;
        public Camera targetCamera = null;

        [System.NonSerialized]
        public string prefab_path;
        [System.NonSerialized]
        public string prefab_name;

        public int tweenType = TWEEN_TYPE_NONE;

        // Use this for initialization
        void Start() {
            Born();
        }

        public void Born() {
            // Cancelling first stops tweens from an earlier run from still moving or fading the
            // object, or firing OnComplete a second time.
            LeanTween.cancel(gameObject);
            GameUtils.AlphaRecursive(gameObject.transform, 1f, true);

            // x offset is in [-0.5, 2.1] and y offset in [2, 4]; e.g. offsets 1 and 3 move it 1
            // right and 3 up over lastingTime.
            Vector3 vec = gameObject.transform.position + new Vector3(GameUtils.RandFloat(-0.5f, 2.1f), GameUtils.RandFloat(2f, 4f), 0);
            LeanTween.move(gameObject, vec, lastingTime).setEase(LeanTweenType.easeOutCubic).setOnComplete(OnComplete);
            LeanTween.alpha(gameObject, 0f, lastingTime).setEaseInQuint();

            gameObject.transform.LookAt(Camera.main.transform.position);
        }

        void Update() {
            if (targetCamera == null) {
                gameObject.transform.LookAt(Camera.main.transform.position);
            }
            else {
                gameObject.transform.LookAt(targetCamera.transform.position);
            }
        }

        public void OnComplete() {
            // The pool key is the two strings joined, so both must be set before the tween ends.
            Singleton<ResourcePool>.Instance.DestroyGameObject(prefab_path + prefab_name,gameObject);
        }
    }
}
