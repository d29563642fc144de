/*
 * Animates a dropped item. On its first frame it jumps up two units and arcs to a random nearby
 * spot, spins while it waits, then plays a pickup sound, rises and destroys itself. A _state of 0
 * triggers Born, 1 spins at double speed during the arc, and 2 spins slowly until TweenDisappear.
 */
using System;
using UnityEngine;
using XLua;

namespace Tornevex
{
	public class HoldgroundDropItemScript : MonoBehaviour
	{
		private int _state;

		private float deltaAngle = 3f;

		private float currentRotationY;

		public AudioClip getAudio;

		private void Update()
		{
			if (_state == 0)
			{
				Born();
				return;
			}
			float num = this.deltaAngle;
			if (this._state == 1)
			{
				num *= 2f;
			}
			this.currentRotationY += num;
			Quaternion rotation = Quaternion.Euler(0f, this.currentRotationY, 0f);
			base.transform.rotation = rotation;
		}

		public void Born()
		{
			LeanTween.cancel(base.gameObject);
			this._state = 1;
			Vector3 position = base.transform.position;
			float ty = position.y;
			position.y += 2f;
			base.transform.position = position;
			// Random.Range with ints excludes the maximum, so each offset is -2, -1, 0 or 1, and
			// the landing spot is back at the original height.
			Vector3 target_pos = new Vector3(position.x + UnityEngine.Random.Range(-2, 2), ty, position.z + UnityEngine.Random.Range(-2, 2));
			// The midpoint keeps the raised height, so the item first moves out level and then
			// drops to the target.
			Vector3 mid_pos = new Vector3(position.x + (target_pos.x - position.x) / 2f, position.y, position.z + (target_pos.z - position.z) / 2f);
			LeanTween.move(base.gameObject, mid_pos, 0.1f).setOnComplete(delegate
			{
				LeanTween.move(this.gameObject, target_pos, 0.2f).setOnComplete(delegate
				{
					this._state = 2;
					LeanTween.delayedCall(this.gameObject, 0.5f, new Action(this.TweenDisappear));
				});
			});
		}

		public void TweenDisappear()
		{
			AudioClip @value = this.getAudio;
			if ((bool)@value)
			{
				Audior.PlayOneShot(Audior.GetAudioSource(), @value);
			}
			Vector3 position = base.transform.position;
			LeanTween.moveY(this.gameObject, position.y + 0.5f, 0.1f).setOnComplete(new Action(this.Eat));
		}

		public void Eat()
		{
			LeanTween.cancel(base.gameObject);
			GameUtils.Destroy(base.gameObject);
		}
	}
}
