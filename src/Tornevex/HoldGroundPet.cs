/*
 * Controls a pet on a hold ground. It spawns fireball effects aimed down toward the monsters'
 * spawn height and moves them each frame. When a fireball reaches that height, it is swapped for
 * an impact effect and damages living monsters near the impact's x. DoUpdate chains the base
 * update, CorrectPosition and UpdateFireEffect, keeping the pet inside its allowed x range and
 * behind the nearest monster. Damage from both fireballs and hold-ground skills goes through the
 * two Hurt overloads, which share a distance test and let DoHurt decide kills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Tornevex
{
	public class HoldGroundPet : HoldGroundObject
	{
		private string petName;

		public HoldGroundPet(HoldGround holdGround, Vector3 position, Quaternion rotation, string monsterName)
		{
			this.holdGround = holdGround;
			Init(position, rotation, monsterName);
			// Read after Init, from the hold ground. Fire aims at this point's y and z, and
			// UpdateFireEffect treats its y as ground level.
			monster_born_position = holdGround.GetMonsterBornPosition();
		}

		/// <summary>
		/// Live fireball c_effect instances owned by this pet. Entries leave the list when they
		/// finish, when they explode, or on Destroy.
		/// </summary>
		protected ArrayList fire_effects = new ArrayList();
		
		private void Init(Vector3 position, Quaternion rotation, string petName)
		{
			this.petName = petName;
			Object prefab = GameUtils.LoadObject("prefabs/char/fight/pet/", petName);
			gameObject = Object.Instantiate(prefab, position, rotation) as GameObject;
			
			InitGameObject(gameObject);
			
			// Null if the prefab has no RoleConfig; GetFireEffectConfg then returns null and Fire
			// does nothing.
			config = gameObject.GetComponent<RoleConfig>();
			
			ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
		}

		public void Fire(int count)
		{
			FireEffectConfig cfg = GetFireEffectConfg();
			if (cfg != null)
			{
				Audior.PlayOneShot(Audior.GetAudioSource(), cfg.fire_sound);

				// Spawned at the config's startOffset from the pet and turned 90 degrees around y,
				// then re-aimed below.
				c_effect e = AddFireEffect(cfg.fire, cfg.startOffset + gameObject.transform.position, Quaternion.Euler(new Vector3(0, 90, 0)));
				if (e != null)
				{
					Vector3 pos = gameObject.transform.position;
					// The aim point is 2 units ahead of the pet in x, at the monsters' born height
					// and depth, so translating along forward in UpdateFireEffect carries the ball
					// down toward that height.
					Vector3 target_pos = new Vector3(pos.x + 2, monster_born_position.y, monster_born_position.z);
					e.m_UserData = cfg;
					// The hit count travels with the effect so Attack can apply it when the ball
					// lands.
					e.m_i32UserData = count;
					e.m_vEffectInst.transform.LookAt(target_pos);
				}
			}
		}
		
		public c_effect AddFireEffect(GameObject effect, Vector3 position, Quaternion rotation, float lifeTime = 0f)
		{
			c_effect e = new c_effect();
			e.Init(effect, 0, false, lifeTime);
			// Parented to the pet, so a ball in flight also moves with the pet.
			e.m_vEffectInst.transform.parent = gameObject.transform;
			e.PlayEffect(position, rotation);
			fire_effects.Add(e);
			GameUtils.ChangeLayersRecursively(e.m_vEffectInst.transform, holdGround.GetLayer());
			return e;
		}

		public FireEffectConfig GetFireEffectConfg()
		{
			// Only the first configured fire effect is ever used.
			if (config != null && config.fireEffects.Length > 0)
			{
				return config.fireEffects[0];
			}
			return null;
		}
		
		public void CorrectPosition()
		{
			Vector3 pos = gameObject.transform.position;
			// Smallest x among living monsters at or beyond PetMinX. It stays float.MaxValue when
			// there are none, and MaxValue - 2 still exceeds PetMaxX, so the pet is not pulled.
			float tmpmin = float.MaxValue;
			foreach (HoldGroundMonster monster in holdGround.Monsters)
			{
				if (!monster.IsDie)
				{
					float posx = monster.GetPositionX();
					if (posx < holdGround.PetMinX)
						continue;
					if (posx < tmpmin)
						tmpmin = posx;
				}
			}
			//tmpmin为离英雄最近的怪物坐标
			if (tmpmin - 2 <= holdGround.PetMaxX && tmpmin -2 < GetPositionX())
			{
				// Keeps the pet 2 units behind that monster, never below PetMinX. For example,
				// with PetMinX 0, PetMaxX 10 and the pet at 8, a nearest monster at 7 gives tmpx
				// 5, and one at 1 gives -1, clamped to 0. This branch only moves the pet back in
				// x.
				float tmpx = tmpmin - 2;
				if (tmpx < holdGround.PetMinX)
				{
					tmpx = holdGround.PetMinX;
				}
				pos.x = tmpx;
				gameObject.transform.position = pos;
			}

			// pos holds any x set above, so this final clamp also applies to the corrected
			// position.
			if (pos.x > holdGround.PetMaxX)
			{
				pos.x = holdGround.PetMaxX;
				gameObject.transform.position = pos;
			}
		}
		
		protected override void OnEndEvent(EndAnimationEvent e) 
		{
			// Any non-idle clip that ends drops back to the looping idle.
			if (current_animation != MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE)
			{
				ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
			}
		}

		public void UpdateFireEffect()
		{
			// Iterates backwards so RemoveAt does not skip the next entry.
			for (int i = fire_effects.Count - 1; i >= 0; i--)
			{
				c_effect e = fire_effects[i] as c_effect;
				e.StepProcess();
				// State 0 marks a finished effect; it is released without an explosion or damage.
				if (e.m_i32State == 0)
				{
					e.UnInit();
					fire_effects.RemoveAt(i);
				}
				else
				{
					FireEffectConfig cfg = (FireEffectConfig)e.m_UserData;
					if (cfg != null)
					{
						e.m_vEffectInst.transform.Translate(Vector3.forward * Time.deltaTime * cfg.speed);
						// Reaching the monsters' born height counts as landing.
						if (e.m_vEffectInst.transform.position.y <= monster_born_position.y)
						{
							c_effect e1 = AddEffect(cfg.bomb);
							// The impact effect is placed 3 units toward -z from the ball, with no
							// rotation.
							e1.m_vEffectInst.transform.position = e.m_vEffectInst.transform.position + new Vector3(0, 0, -3);
							e1.m_vEffectInst.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
							e.StopEffect();
							e.UnInit();
							fire_effects.RemoveAt(i);
							// Damage uses the impact's x and the hit count stored by Fire.
							Attack(cfg, e.m_i32UserData, e1.m_vEffectInst.transform.position.x);
						}
					}
				}
			}
		}

		public void Attack(FireEffectConfig cfg, int count, float posx)
		{
			// No damage while the hold ground is stopped or missing; the impact effect still
			// plays.
			if (holdGround != null && !holdGround.Stopped)
			{
				foreach (HoldGroundMonster monster in holdGround.Monsters)
				{
					if (!monster.IsDie)
					{
						Hurt(monster, cfg.attack, count, posx);
					}
				}
			}
		}
		
		public void Attack(HoldGroundSkill cfg, float posx)
		{
			// This overload checks only that a hold ground exists.
			if (holdGround != null)
			{
				foreach (HoldGroundMonster monster in holdGround.Monsters)
				{
					if (!monster.IsDie)
					{
						Hurt(monster, cfg.attack, posx);
					}
				}
			}
		}

		public void Hurt(HoldGroundMonster defencer, RoleAttackEvent attack, float posx)
		{
			if (defencer.IsDie)
				return;
			
			float defencerpos = defencer.GetPositionX();
			// Only monsters within hurtDistance of the impact x are hit. With hurtDistance 3 and x
			// 10, a monster at 12.5 is hit and one at 13.5 is not.
			if (Mathf.Abs(defencerpos - posx) > attack.hurtDistance)
				return;
			
			defencer.AddEffect(attack.hittedEffect);
			
			// A single hit, with true for the third argument and false for the fourth.
			bool killed = DoHurt(defencer, attack.hurtRate, true, false);
			
			if (killed)
			{
				defencer.PlayDefaultHittedSound();
				defencer.ToDie(attack.dead_animations);
			}
			else
			{
				defencer.PlayDefaultHittedSound();
			}
		}

		public void Hurt(HoldGroundMonster defencer, PetAttack attack, int count, float posx)
		{
			if (defencer.IsDie)
				return;
			
			float defencerpos = defencer.GetPositionX();
			if (Mathf.Abs(defencerpos - posx) > attack.hurtDistance)
				return;
			
			defencer.AddEffect(attack.hittedEffect);
			bool killed = false;
			while (count > 0)
			{
				// Applies up to count hits, passing true as the third argument only for the last
				// one and stopping at the first kill. A count of 3 gives flags false, false, true
				// unless a kill ends it early. A count of 0 or less deals no damage, but the hit
				// effect and sound still play.
				killed = DoHurt(defencer, attack.hurtRate, count == 1, true);
				--count;

				if (killed)
					break;
			}
			

			if (killed)
			{
				defencer.PlayDefaultHittedSound();
				defencer.ToDie(attack.dead_animations);
			}
			else
			{
				defencer.PlayDefaultHittedSound();
			}
		}
		

		public override void DoUpdate()
		{
			base.DoUpdate();
			CorrectPosition();
			UpdateFireEffect();
		}

		public void DoLateUpdate()
		{
			// Finds the child named CG on each call and zeroes its local z, keeping it on the
			// pet's own z plane.
			Transform t = gameObject.transform.Find("CG");
			if (t != null)
			{
				Vector3 pos = t.localPosition;
				pos.z = 0;
				t.localPosition = pos;
			}
		}
		
		public void ToAnimation(MODEL_ANIMATION animation)
		{
			switch (animation)
			{
				case MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE:
				{
					// Idle and fireball-attack clips loop; anything else plays once, or falls back
					// to idle if the model lacks it.
					ToAnimation(animation, WrapMode.Loop);
					break;
				}
				case MODEL_ANIMATION.PET_ANIMATION_FLY_ATTACK_FIREBALL:
				{
					ToAnimation(animation, WrapMode.Loop);
					break;
				}
				default:
				{
					if (HasAnimation(animation))
					{
						ToAnimation(animation, WrapMode.Once);
					}
					else
					{
						ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
					}
				}
					break;
			}
			// Set after every switch outcome; on the fallback path, the recursive idle call sets
			// them too.
			_speed.cooling = 50000;
			_speed.speed.x = 5;
		}		
		
		public override void Destroy()
		{
			// UnInit every live fireball before clearing the list; DestroyEffects then handles
			// effects held by the base class.
			for (int i = fire_effects.Count - 1; i >= 0; i--)
			{
				c_effect e = fire_effects[i] as c_effect;
				e.UnInit();
			}
			fire_effects.Clear();
			DestroyEffects();
			GameUtils.Destroy(gameObject);
		}

		private Vector3 monster_born_position;
	}
}
