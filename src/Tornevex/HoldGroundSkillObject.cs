/*
 * Plays one skill effect on the hold ground and deals its damage over time. DoUpdate steps the
 * effect; once its state reaches 0, the effect is released and IsDisposed turns true. Until then,
 * after attack.time seconds of accumulated frame time, it hits living monsters near the effect's x
 * at most once per attack.interval. Each hit goes through the pet's Hurt, so no damage is dealt
 * without a pet.
 */
namespace Tornevex
{
	using UnityEngine;

	public class HoldGroundSkillObject
	{
		public GameObject gameObject;
		
		private HoldGround holdGround;
		private c_effect effect;
		private HoldGroundSkill skill_config;
		/// <summary>
		/// Starts far in the past so the first attack waits only for attack.time, not for an
		/// interval.
		/// </summary>
		private float last_attack_time = -1000;
		private float time_escape;
		
		public HoldGroundSkillObject(HoldGround holdGround, HoldGroundSkill skill_config, Vector3 position, Quaternion rotation)
		{
			this.holdGround = holdGround;
			this.skill_config = skill_config;

			effect = new c_effect();
			effect.Init(skill_config.effect, 0, false, 0f);
			holdGround.AddGameObject(effect.m_vEffectInst);
			effect.PlayEffect(position, rotation);
			GameUtils.ChangeLayersRecursively(effect.m_vEffectInst.transform, holdGround.GetLayer());
		}

		public bool IsDisposed
		{
			get
			{
				return effect == null;
			}
		}
		
		public void DoUpdate()
		{
			if (effect != null)
			{
				effect.StepProcess();
				if (effect.m_i32State == 0)
				{
					effect.UnInit();
					effect = null;
				}
				else
				{
					time_escape += Time.deltaTime;
					// The interval test is strict. With an interval of 1 and the last attack at
					// 5.0, the next attack needs Time.time above 6.0.
					if (time_escape >= skill_config.attack.time
					    && last_attack_time + skill_config.attack.interval < Time.time)
					{
						Attack();
						last_attack_time = Time.time;
					}
				}
			}
		}

		private void Attack()
		{
			if (holdGround != null && !holdGround.Stopped)
			{
				Vector3 pos = effect.m_vEffectInst.transform.position;
				float posx = pos.x;

				foreach (HoldGroundMonster monster in holdGround.Monsters)
				{
					if (!monster.IsDie)
					{
						if (holdGround.Pet != null)
						{
							holdGround.Pet.Hurt(monster, skill_config.attack, posx);
						}
					}
				}
			}
		}		

		public void Destroy()
		{
			if (effect != null)
			{
				effect.UnInit();
				effect = null;
			}
		}
	}
}
