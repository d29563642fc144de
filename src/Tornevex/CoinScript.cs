/*
 * Animates a spawned coin: Born bounces it up 2 units and back down, 0.3 s each way, then after
 * 0.5 s TweenDisappear plays the pickup sound and lifts it 0.5, and Eat hands it back to
 * ResourcePool. Update spins it about y throughout, twice as fast during the bounce.
 */
using UnityEngine;

namespace Tornevex {
	public class CoinScript : MonoBehaviour {
		int _state = 0;

		float deltaAngle = 3;
        float currentRotationY;

		public AudioClip getAudio;
		// Use this for initialization
		void Start() {
			Born();
		}
		
		// Update is called once per frame
		void Update() {
			float _deltaAngle = deltaAngle;
			if (_state == 1) {
			    _deltaAngle *= 2;
			}
			currentRotationY = currentRotationY + _deltaAngle;
            Quaternion ro = Quaternion.Euler(0, currentRotationY, 0);
            transform.rotation = ro;
		}

		public void Born() {
			// Cancels tweens still running on this object before new ones start.
			LeanTween.cancel(this.gameObject);
			_state = 1;
			LeanTween.moveY(gameObject, 2, 0.3f).setOnComplete( () => {
				LeanTween.moveY(gameObject, 0, 0.3f).setOnComplete( () => {
					_state = 2;
					LeanTween.delayedCall(gameObject, 0.5f, TweenDisappear);
		        });
	        });
		}

		public void TweenDisappear() {
			if (getAudio) {
				Audior.PlayOneShot(Audior.GetAudioSource(), getAudio);
			}
			
			LeanTween.moveY(this.gameObject, this.transform.position.y + 0.5f, 0.1f).setOnComplete(Eat);
		}		

		public void Eat() {
			LeanTween.cancel(this.gameObject);
			Singleton<ResourcePool>.Instance.DestroyCoin(gameObject);
		}
	}
}
