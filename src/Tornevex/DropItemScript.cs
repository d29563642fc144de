/*
 * Animates a dropped item. On its first Update it rises 2 units, then tweens in two steps to a
 * random point near where it started, at its starting height. After 0.5 s it plays the pickup
 * sound, lifts 0.5 and is destroyed. Update spins it about y, twice as fast while it falls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Tornevex
{
    public class DropItemScript : MonoBehaviour
    {
        int _state = 0;

        float deltaAngle = 3;
        float currentRotationY;

        public AudioClip getAudio;

        void Update()
        {
            // State 0 means not yet born, so Born runs on the first frame, not in Start.
            if (_state == 0) {
                Born();
                return;
            }
            float _deltaAngle = deltaAngle;
            if (_state == 1)
            {
                _deltaAngle *= 2;
            }
            currentRotationY = currentRotationY + _deltaAngle;
            Quaternion ro = Quaternion.Euler(0, currentRotationY, 0);
            transform.rotation = ro;
        }

        public void Born()
        {
            LeanTween.cancel(this.gameObject);
            _state = 1;
            Vector3 position = this.transform.position;
            float y = position.y;
            position.y = position.y + 2f;
            this.transform.position = position;
            // The int overload of Random.Range excludes its max, so each offset is -2, -1, 0 or 1.
            Vector3 pos_target = new Vector3(position.x + UnityEngine.Random.Range(-2, 2), y, position.z + UnityEngine.Random.Range(-2, 2));
            // Midpoint on x and z at the raised height: an offset of -2 gives a first 0.1 s move
            // of -1, then a 0.2 s move down to the target.
            Vector3 pos_target2 = new Vector3(position.x + (pos_target.x - position.x)/2, position.y, position.z + (pos_target.z - position.z)/2);
            LeanTween.move(gameObject, pos_target2, 0.1f).setOnComplete(() => {
                LeanTween.move(gameObject, pos_target, 0.2f).setOnComplete(() => {                
                    _state = 2;
                    LeanTween.delayedCall(gameObject, 0.5f, TweenDisappear);
                });
            });
        }

        public void TweenDisappear()
        {
            if (getAudio)
            {
                Audior.PlayOneShot(Audior.GetAudioSource(), getAudio);
            }

            LeanTween.moveY(this.gameObject, this.transform.position.y + 0.5f, 0.1f).setOnComplete(Eat);
        }

        public void Eat()
        {
            LeanTween.cancel(this.gameObject);
            // Destroyed through GameUtils, not returned to ResourcePool like coins.
            GameUtils.Destroy(this.gameObject);
        }
    }
}
