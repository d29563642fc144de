/*
 * Runs a fighting pet that follows the player along x and fires projectiles. Each projectile
 * descends until it reaches ground height, then bursts and damages every living monster within
 * range of the burst. The pet's model comes from the shared resource pool and can be swapped by
 * name; existing effects are moved onto the new model before the old one is returned to the pool.
 * DoUpdate drives each frame in this order: the base update, easing toward the player, then
 * stepping the projectiles, which is where hits are resolved. Init must set Fight before Fire,
 * CorrectPosition or PlayDefaultHittedSound run, since they use it without a null check.
 */
using System.Collections;
using UnityEngine;

namespace Tornevex {
	public class PetObject : GenericObject 
	{
		protected string petName;
		protected float damping;
		/// <summary>
		/// In-flight projectiles as c_effect objects, kept apart from the general effects so
		/// UpdateFireEffect can move and test them each frame.
		/// </summary>
		protected ArrayList fire_effects;
		public PetObject()
		{
			damping = 5f;
			fire_effects = new ArrayList();
		}

		public void Init(PVEFight fight, Vector3 position, Quaternion rotation, string petName) {
			Fight = fight;
			SetPetName(petName, position, rotation);
		}

		public void SetPetName(string petName) {
			// Subtracting the current offset recovers the base position, so the new model's offset
			// is applied once rather than added on top of the old one.
			Vector3 position = gameObject.transform.position;
			if(config) {
				position-=(config.offset);
			} 
			SetPetName(petName, position, gameObject.transform.rotation);
		}

		private void SetPetName(string petName, Vector3 position, Quaternion rotation) {
			GameObject old = gameObject;
			string oldName = this.petName;
			this.petName = petName;
			gameObject = Singleton<ResourcePool>.Instance.GetPet(petName, position, rotation);
			InitGameObject(gameObject);
			config = gameObject.GetComponent<RoleConfig>();
			// The stored position is the base and the model's own offset is added here: base x 0
			// with offset x 1.5 places the model at x 1.5.
			gameObject.transform.position = position + config.offset;
			ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
			if(effects != null) {
				// Reparenting moves effects onto the new model, so they follow it instead of the
				// model that is returned to the pool below.
				for(int i = effects.Count - 1; i >= 0; i--) {
					c_effect eff = effects[i] as c_effect;
					eff.m_vEffectInst.transform.parent = gameObject.transform;
				}
			}
			for(int i = fire_effects.Count - 1; i >= 0; i--) {
				c_effect eff = fire_effects[i] as c_effect;
				eff.m_vEffectInst.transform.parent = gameObject.transform;
			}
			if(old != null) {
				// The old pool path must use oldName, because petName was already overwritten
				// above.
				Singleton<ResourcePool>.Instance.DestroyGameObject("prefabs/char/fight/pet/" + oldName, old);
			}
			SetLayer(gameObject);
			if(Fight != null) {
				Fight.SetParent(gameObject);
			}
		}

		public void Fire(int count) {
			FireEffectConfig cfg = GetFireEffectConfg();
			if(cfg != null) {
				if(cfg.fire_sound != null && Fight.Slient == false) {
					Audior.PlayOneShot(Audior.GetAudioSource(), cfg.fire_sound);
				}
				c_effect fire = AddFireEffect(cfg.fire, cfg.startOffset + gameObject.transform.position, Quaternion.Euler(new Vector3(0,90,0)));
				if(fire!=null){
					Vector3 p = gameObject.transform.position;
					// Aiming at (p.x + 2, 0, 0) points the projectile forward and down. From (0,
					// 3, 0) it looks toward (2, 0, 0), so moving forward lowers y until the ground
					// test in UpdateFireEffect is met.
					Vector3 direction = new Vector3(p.x + 2, 0, 0);
					fire.m_UserData = cfg;
					// The config and hit count ride on the effect so UpdateFireEffect can move it
					// by cfg.speed and later pass count to Attack.
					fire.m_i32UserData = count;
					fire.m_vEffectInst.transform.LookAt(direction);
				}
			}
		}

		public c_effect AddFireEffect(GameObject effect, Vector3 position, Quaternion rotation, float lifeTime = 0) {
			c_effect c = new c_effect();
			c.Init(effect, 0, false, lifeTime);
			c.m_vEffectInst.transform.parent = gameObject.transform;
			c.PlayEffect(position, rotation);
			fire_effects.Add(c);
			SetLayer(c.m_vEffectInst);
			return c;
		}

		public void InitGameObject(GameObject gameObject) {
			SkinnedMeshRenderer sr = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			if(sr) {
				if(Setting.GetInstance().highSpeed) {
					sr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
				sr.receiveShadows = false;
			}
		}

		public void PlayDefaultHittedSound() {
			if(Fight.Slient) return;
			if(config.hitted_sounds != null) {
				foreach(AudioClip clip in config.hitted_sounds) {
					Audior.PlayOneShot(GetAudioSource(), clip);
				}
			}
		}


		public FireEffectConfig GetFireEffectConfg() {
			if(config !=null && config.fireEffects.Length>0){
				return config.fireEffects[0];
			}
			return null;
		}

		public virtual  void CorrectPosition() {
			Vector3 p = gameObject.transform.position;
			float ty = Fight.M_RolePlayer.GetPositionX() + config.offset.x;
			// The lerp factor is deltaTime times damping. With damping 5 at 60 fps it is about
			// 0.083, so each frame closes roughly 8% of the gap; a factor of 1 or more snaps
			// straight to the target.
			float tx = Mathf.Lerp(p.x, ty, Time.deltaTime*damping);
			p.x = tx;
			gameObject.transform.position = p;
		}

		protected override void OnEndEvent (EndAnimationEvent e)
		{
			if(current_animation != MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE) {
				ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
			}
		}


		public void UpdateFireEffect(){
			// Walking backwards lets RemoveAt(i) drop entries without skipping the next one.
			for(int i = fire_effects.Count - 1; i >= 0; i--) {
				c_effect fire = fire_effects[i] as c_effect;
				fire.StepProcess();
				if(fire.m_i32State == 0) {
					fire.UnInit();
					fire_effects.RemoveAt(i);
				} else {
					FireEffectConfig cfg = (FireEffectConfig)fire.m_UserData;
					if(cfg != null) {
						fire.m_vEffectInst.transform.Translate(Vector3.forward*Time.deltaTime*cfg.speed);
						// Reaching y 0 or below ends the flight: a bomb effect spawns 3 units back
						// on z, the projectile is removed, and damage is applied at the bomb's x.
						if(fire.m_vEffectInst.transform.position.y <=0){
							c_effect bomb = AddEffect(cfg.bomb);
							bomb.m_vEffectInst.transform.position =  fire.m_vEffectInst.transform.position + new Vector3(0,0,-3);
							bomb.m_vEffectInst.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
							fire.StopEffect();
							fire.UnInit();
							fire_effects.RemoveAt(i);
							Attack(cfg, fire.m_i32UserData, bomb.m_vEffectInst.transform.position.x);
						}

					}
				}
			}
		}

		public void Attack(FireEffectConfig cfg, int count, float posx) {
			if(Fight != null) {
				for(int i = 0; i < Fight.Monsters.Count; i ++) {
					Monster m = Fight.Monsters[i] as Monster;
					if(m.IsDie == false) {
						Hurt(m, cfg.attack, count, posx);
					}
				}
			}
		}
		
		public void Hurt(Monster defencer, PetAttack attack, int count, float posx) {
			// Range is tested on x only. With hurtDistance 2 and posx 5, a monster at x 6.5 is
			// hit.
			if(defencer.IsDie == false && Mathf.Abs(defencer.GetPositionX() - posx) <= attack.hurtDistance) {
				defencer.AddEffect(attack.hittedEffect);
				bool isDead = false;
				// Applies count hits in turn, flags only the last one, and stops early once the
				// monster dies.
				while(count > 0) {
					isDead= DoHurt(defencer, attack.hurtRate, count == 1, true);
					count--;
					if(isDead) {
						break;
					}
				}
				if(defencer.IsBoss) {
					Fight.BossHpChanged(defencer.CurrentHp, defencer.MaxHp);
				}

				if(isDead) {
					defencer.ToDie(attack.dead_animations);
				} else {
					// Only a walking monster reacts; it plays the first hit animation it has,
					// otherwise its default hit sound.
					if(defencer.InAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK)) {
						bool hasAnim = false;
						foreach(MODEL_ANIMATION i in attack.hitted_animations) {
							if(defencer.HasAnimation(i)) {
								defencer.ToAnimation(i);
								hasAnim = true;
								break;
							}
						}
						if(hasAnim == false) { 
							defencer.PlayDefaultHittedSound();
						}
					}
				}
			}
		}

		public override void DoUpdate() {
			base.DoUpdate();
			CorrectPosition();
			UpdateFireEffect();
		}

		public void DoLateUpdate() {
			Transform tr = gameObject.transform.Find("CG");
			if(tr != null) {
				Vector3 v = tr.localPosition;
				// Pins the CG child's local z to 0, keeping it in the model's plane.
				v.z = 0f;
				tr.localPosition = v;
			}
		}

		/// <summary>
		/// Idle and fireball loop; any other animation plays once if the model has it, and falls
		/// back to idle if not. OnEndEvent then returns to idle.
		/// </summary>
		public void ToAnimation(MODEL_ANIMATION animation) {
			switch(animation) {
				case MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE:
					ToAnimation(animation, WrapMode.Loop);
					break;
				case MODEL_ANIMATION.PET_ANIMATION_FLY_ATTACK_FIREBALL:
					ToAnimation(animation, WrapMode.Loop);
					break;
				default:
					if(HasAnimation(animation)) {
						ToAnimation(animation, WrapMode.Once);
					} else {
						ToAnimation(MODEL_ANIMATION.PET_ANIMATION_FLY_IDLE);
					}
					break;
			}
		}

		public void PoolResource () {
			FireEffectConfig cfg = GetFireEffectConfg();
			if(cfg != null) {
				if(cfg.attack != null) {
					GameObject go = cfg.attack.hittedEffect;
					// Pre-fills pools: 10 hit effects, 10 projectiles and 5 bombs.
					Singleton<ResourcePool>.Instance.AddPool(go, 10, PoolType.EFFECT, true);
				}
				Singleton<ResourcePool>.Instance.AddPool(cfg.fire, 10, PoolType.EFFECT, true);
				Singleton<ResourcePool>.Instance.AddPool(cfg.bomb, 5, PoolType.EFFECT, true);
			
			}
		}

		public override void Destroy() {
			// Projectiles are torn down first, then the general effects, and the model is returned
			// to the pool last.
			for(int i = fire_effects.Count - 1; i >= 0; i--) {
				c_effect eff = fire_effects[i] as c_effect;
				eff.UnInit();
			}
			fire_effects.Clear();
			DestroyEffects();
			Singleton<ResourcePool>.Instance.DestroyGameObject("prefabs/char/fight/pet/" + petName, gameObject);
		}		
	}
}
