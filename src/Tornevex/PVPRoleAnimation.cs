/*
 * Drives one fighter's model in a PVP bout on Unity's legacy Animation component. It plays named
 * animation states and fires the role's RoleConfig effect, sound, attack, speed and loop events as
 * playback time crosses them. It also moves the model and applies hits to the opponent that
 * PVPFight returns. DoUpdate runs the per-frame step: movement, a held loop section, event
 * dispatch, ticking spawned effects, detecting the end of a clip and then trying to hurt the
 * enemy. ToAnimation is the single entry for clip changes and resets attack state, the event list
 * and speeds each time. The Set* methods build the role, weapons and horse from ResourcePool, and
 * Init calls them in an order that creates the root object before anything attaches to it.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;

namespace Tornevex
{
	public class PVPRoleAnimation
	{
		protected PVPFight fight;
		public HurtValue hurtValue;
		protected SpeedInfo _speed;
		protected LoopInfo _loop;
		protected SpeedInfo _hurt_speed;
		/// <summary>
		/// Multiplier on Time.deltaTime for movement, cooling and loop timing. It is copied into an
		/// animation state's speed and an effect's m_timeScale only when those start, so changing
		/// it mid-clip does not alter the clip already playing.
		/// </summary>
		private float timeScale = 1.0f;
		
		public GameObject gameObject;
		
		protected MODEL_ANIMATION current_animation;
		
		protected RoleConfig config;

		/// <summary>
		/// Playback position, modulo clip length, seen on the previous DoUpdate. It is set to -1 on
		/// each clip change so the first frame's window [-1, now) includes events at time 0.
		/// </summary>
		protected float lastAnimationTime = -1.0f;
		protected AnimationState currentAnimationState;
		/// <summary>
		/// Events of the current clip only, rebuilt by ResetAnimationEvents from the config lists.
		/// They are kept in the order effects, sounds, attacks, speeds, loops, which is also their
		/// firing order within one frame.
		/// </summary>
		protected ArrayList animationEvents = new ArrayList ();

		//攻击
		protected RoleAttackEvent _attackEvent;
		/// <summary>
		/// Id of the attack window now open; 0 means none, since GetNextId starts from 1. Defenders
		/// compare it with HurtValue.id to count hits per attack.
		/// </summary>
		protected int _attack_id = 0;
		/// <summary>
		/// Static, so ids differ across every instance, including both fighters.
		/// </summary>
		private static int _id_index = 0;
		/// <summary>
		/// Seconds of scaled time left before DoUpdate closes the attack window; it is set from
		/// lastingTime.
		/// </summary>
		protected float _attack_cooling = 0.0f;

		/// <summary>
		/// Spawned effect instances owned by this role; DoUpdate steps them and drops each one once
		/// its m_i32State reaches 0.
		/// </summary>
		protected ArrayList effects = new ArrayList ();
		
		public PVPRoleAnimation()
		{
			hurtValue = new HurtValue ();
			_speed = new SpeedInfo ();
			_loop = new LoopInfo ();
			_hurt_speed = new SpeedInfo ();
		}
		
		public SpeedInfo Speed {
			get {
				return this._speed;
			}
		}
		
		public SpeedInfo Hurt_Speed {
			get {
				return this._hurt_speed;
			}
		}
		
		public float TimeScale {
			get {
				return this.timeScale;
			}
			set { 
				this.timeScale = value;
			}
		}
		
		public RoleAttackEvent AttackEvent {
			get {
				return this._attackEvent;
			}
		}
		
		public int AttackId {
			get {
				return this._attack_id;
			}
			set { 
				this._attack_id = value;
			}
		}

		/// <summary>
		/// Passed to OnEvent when DoUpdate sees a non-looped clip wrap; the same static instance
		/// serves every role.
		/// </summary>
		private static EndAnimationEvent END_ANIMATION_EVENT = new EndAnimationEvent ();

		/// <summary>
		/// Collects the hit effect of every attack event in the config across all animations,
		/// skipping null ones. Returns an empty list when the config or its list is missing;
		/// PoolResource uses it to prewarm those effects.
		/// </summary>
		public ArrayList GetAttackHittedEffects()
		{
			ArrayList effectList = new ArrayList ();
			if(config != null && config.attack_events != null)
			{
				foreach(RoleAttackEvent attackEvent in config.attack_events)
				{
					if(attackEvent.hittedEffect != null)
					{
						effectList.Add (attackEvent.hittedEffect);
					}
				}
			}
			return effectList;
		}
		
		/// <summary>
		/// Both speed infos advance every frame, but only one moves the model: a valid hurt speed
		/// takes priority over the ordinary speed. Displacement is speed times scaled delta, e.g.
		/// speed (2,0,0) at dt 0.05 moves 0.1 on x.
		/// </summary>
		public virtual void UpdatePosition ()
		{
			float dt = Time.deltaTime * timeScale;
			if (_hurt_speed.valid ()) {
				_hurt_speed.step (dt);
			}
			if (_speed.valid ()) {
				_speed.step (dt);
			}
			if (_hurt_speed.valid ()) {
				this.gameObject.transform.position += _hurt_speed.speed * dt;
			} else if (_speed.valid ()) {
				this.gameObject.transform.position += _speed.speed * dt;
			}
		}

		public bool InAnimation(MODEL_ANIMATION animation)
		{
			return current_animation == animation;
		}

		/// <summary>
		/// Turns a damage number into one looked-up string per decimal digit and joins them, e.g.
		/// 305 gives the SKILL_DAMAGE entries for 3, 0 and 5 in that order. The builder is sized at
		/// ten characters per digit.
		/// </summary>
		public string CreateHurtString(bool is_crit, int hurt)
		{
			string hurtString = hurt.ToString();
			if (hurtString.Length > 0)
			{
				StringBuilder hurtBuilder = new StringBuilder(hurtString.Length * 10);
				for (int i = 0; i < hurtString.Length; i++)
				{
					hurtBuilder.Append(GameString.GetString(SpecialStringNumberEvent.SKILL_DAMAGE, int.Parse(hurtString.Substring(i, 1))));
				}

				return hurtBuilder.ToString();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Order matters here. The attack window is timed out first, so a closed attack cannot hit
		/// this frame. The loop rewind happens before the event scan, so the scan sees the rewound
		/// time. The hurt check comes last, so attack events fired this frame already count.
		/// </summary>
		public virtual void DoUpdate()
		{
			// Cooling runs only while an attack event is open. When it drops below zero,
			// ResetAttack clears the event and id, which stops the Hurt call at the end.
			if (_attackEvent != null) {
				_attack_cooling -= Time.deltaTime * TimeScale;
				if (_attack_cooling < 0.0f) {
					ResetAttack ();
				}
			}

			float dt = Time.deltaTime * timeScale;
			
			UpdatePosition ();
			// Held loop section: when the clip is at 0 or has passed start_time + interval, it is
			// rewound to start_time. E.g. start 0.4 and interval 0.3 keep playback between 0.4 and
			// 0.7 until the LoopInfo runs out.
			if (_loop.loop) {
				float end = currentAnimationState.length;
				float anim_time_before_loop = this._loop.start_time + this._loop.interval;
				if (currentAnimationState.time == 0 || currentAnimationState.time >= this._loop.start_time + this._loop.interval) {
					SetAnimationTime (this._loop.start_time);
				} 
			}
			
			// Position inside one cycle; for a state with length 1.0 and time 2.3 this is 0.3.
			float anim_time = currentAnimationState.time%currentAnimationState.length;
			
			// An event fires when its time falls in the window from lastAnimationTime to
			// anim_time. A smaller anim_time than before means playback jumped back (a wrap or a
			// loop rewind), so the window is split instead of being empty.
			foreach (BaseAnimationEvent e in animationEvents) {
				float time = e.time;
				if (anim_time < lastAnimationTime) {
					// For a wrap-mode Loop clip the window is the tail after the last time plus
					// the head up to now: last 0.9 and now 0.1 fire events at 0.95 and at 0.05.
					if (currentAnimationState.wrapMode == WrapMode.Loop) {
						if (time > lastAnimationTime) {
							OnEvent (e);
						}
						if (time <= anim_time) {
							OnEvent (e);
						}
					}
					// After a loop rewind, events between the last time and the loop's end are
					// still owed, so they fire here.
					if (_loop.loop && time > lastAnimationTime && time <= this._loop.start_time + this._loop.interval) {
						OnEvent (e);
					}
				} else {
					// Normal forward step: the window includes its start and excludes its end, so
					// an event exactly at the current time fires on the next frame.
					if (time >= lastAnimationTime && time < anim_time) {
						OnEvent (e);
					}
				}
			}

			// Walked backwards so RemoveAt does not shift an element not yet visited.
			for(int i=effects.Count-1;i>=0;i--)
			{
				c_effect effect = effects[i] as c_effect;
				effect.StepProcess();
				if(effect.m_i32State==0)
				{
					effect.UnInit();
					effects.RemoveAt(i);
				}
			}

			// Any backwards move of the cycle position counts as the clip ending, including a loop
			// rewind; the loop branch below keeps that case from sending the end event.
			bool ended = false;
			if (anim_time < lastAnimationTime) {
				ended = true;
			}

				lastAnimationTime = anim_time;

			// While a loop section is held, the end event is withheld. When the LoopInfo reports
			// its time used up and playback sits exactly on start_time, playback is nudged 0.01
			// past it and lastAnimationTime is matched. The next window then starts after
			// start_time, so events at start_time are not crossed again.
			if (_loop.loop) {
				this._loop.step (dt);
				if (this._loop.loopEnded ()) {
						if (currentAnimationState.time%currentAnimationState.length == this._loop.start_time) {
							SetAnimationTime (this._loop.start_time + 0.01f);
							lastAnimationTime = this._loop.start_time + 0.01f;
						}
						this._loop.reset ();
				}
			}
			else if (ended) {
				OnEvent (END_ANIMATION_EVENT);
			}

			// Hits are attempted every frame while an attack window is open; Hurt itself limits
			// how often and how many times they land.
			PVPRoleAnimation enemy = fight.GetEnemy (this);
			if (enemy != null && AttackEvent != null) {
				Hurt (enemy);
			}
		}

		public float GetPositionX()
		{
			Vector3 position = gameObject.transform.position;
			return position.x;
		}

		/// <summary>
		/// Looks the state up by name, converting the enum with GameUtils.GetStringValue.
		/// ToAnimation does nothing when this is false, leaving current_animation unchanged.
		/// </summary>
		public bool HasAnimation(MODEL_ANIMATION ma)
		{
			Animation anim = gameObject.GetComponent<Animation>();

			string stateName = GameUtils.GetStringValue (ma);
			AnimationState state = anim [stateName];

			if (state == null) {
				return false;
			}
			else {
				return true;
			}
		}
		
		/// <summary>
		/// Core clip switch. Stop then Play restarts the state from its start, even when it is the
		/// current one. Attack state is reset first, and events are re-collected after
		/// current_animation is updated, since ResetAnimationEvents filters by it. Both speeds are
		/// cleared so movement from the previous clip does not carry over.
		/// </summary>
		public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
		{
			if (HasAnimation (ma)) {
				OnAnimationChange ();
				Animation anim = gameObject.GetComponent<Animation> ();
				
				string stateName = GameUtils.GetStringValue (ma);
				
				anim.Stop ();
				anim.Play (stateName);
				
				current_animation = ma;
				currentAnimationState = anim [stateName];
				currentAnimationState.wrapMode = mode;
				currentAnimationState.speed = timeScale;
				
				ResetAnimationEvents ();
				
				_hurt_speed.clear ();
				_speed.clear ();
			}
		}

		/// <summary>
		/// Closes the attack window so DoUpdate stops calling Hurt.
		/// </summary>
		public void ResetAttack()
		{
			_attackEvent = null;
			_attack_id = 0;
			_attack_cooling = 0.0f;
		}
		
		/// <summary>
		/// Clears the held loop and sets lastAnimationTime to -1. It then gathers, from each config
		/// list, only the events tagged with current_animation. With no config the list stays empty
		/// and the clip fires only the end event.
		/// </summary>
		protected void ResetAnimationEvents()
		{
			_loop.reset ();
			lastAnimationTime = -1.0f;
			animationEvents.Clear ();
			if (config != null && config.effect_events != null) {
				foreach(EffectEvent e in config.effect_events)
				{
					if(e.animation == current_animation)
					{
						animationEvents.Add(e);
					}
				}
			}

			if(config != null && config.sound_events != null)
			{
				foreach(SoundEvent e in config.sound_events)
				{
					if(e.animation == current_animation)
					{
						animationEvents.Add(e);
					}
				}
			}

			if (config != null && config.attack_events != null) {
				foreach(RoleAttackEvent e in config.attack_events)
				{
					if(e.animation == current_animation)
					{
						animationEvents.Add(e);
					}
				}
			}

			if (config != null && config.speed_events != null) {
				foreach(SpeedEvent e in config.speed_events)
				{
					if(e.animation == current_animation)
					{
						animationEvents.Add(e);
					}
				}
			}

			if(config != null && config.loop_events != null)
			{
				foreach(LoopEvent e in config.loop_events)
				{
					if(e.animation == current_animation)
					{
						animationEvents.Add(e);
					}
				}
			}
		}
		
		/// <summary>
		/// Dispatches by exact runtime type, so a subclass of one of these event types matches none
		/// of the branches and is ignored.
		/// </summary>
		protected void OnEvent(BaseAnimationEvent e)
		{
			if(typeof(SoundEvent)==e.GetType())
			{
				OnSoundEvent((SoundEvent)e);
			}
			else if(typeof(EffectEvent)==e.GetType())
			{
				OnEffectEvent((EffectEvent)e);
			}
			else if(typeof(RoleAttackEvent)==e.GetType())
			{
				OnAttackEvent((RoleAttackEvent)e);
			}
			else if(typeof(EndAnimationEvent)==e.GetType())
			{
				OnEndEvent((EndAnimationEvent)e);
			}
			else if(typeof(SpeedEvent) == e.GetType())
			{
				OnSpeedEvent((SpeedEvent)e);
			}
			else if(typeof(LoopEvent) == e.GetType())
			{
				OnLoopEvent((LoopEvent)e);
			}
		}
		
		/// <summary>
		/// Only the first LoopEvent arms a loop; while one is held, later LoopEvents are ignored.
		/// start_time is the event's own time, so the loop begins where the event sits on the clip.
		/// </summary>
		protected void OnLoopEvent(LoopEvent e)
		{
			if (!_loop.loop) {
				this._loop.loop = true;
				this._loop.start_time = e.time;
				this._loop.interval = e.interval;
				this._loop.left_time = e.loopTime;
			}
		}
		
		protected void OnSpeedEvent (SpeedEvent e)
		{
		
		}
		
		/// <summary>
		/// Opens an attack window with a fresh global id, so defenders restart their hit count. The
		/// window lasts lastingTime seconds of scaled time.
		/// </summary>
		protected void OnAttackEvent (RoleAttackEvent e)
		{
			_attackEvent = e;
			_attack_id = GetNextId ();
			_attack_cooling = _attackEvent.lastingTime;
		}

		/// <summary>
		/// Uses the main camera's AudioSource, adding one on first use; subclasses may supply
		/// another source.
		/// </summary>
		protected virtual AudioSource GetAudioSource()
		{
			GameObject cameraObject = Camera.main.gameObject;
			AudioSource source = cameraObject.GetComponent<AudioSource>();
			if(source==null)
			{
				source = cameraObject.AddComponent<AudioSource>();
			}
			return source;
		}

		/// <summary>
		/// When sounds2 has clips, one of the two lists is chosen by GameUtils.RandInt(2), and
		/// every clip in the chosen list plays as a one-shot. Otherwise sounds alone is used.
		/// </summary>
		protected void OnSoundEvent(SoundEvent e)
		{
			AudioSource source = GetAudioSource();

			if (e.sounds2 != null && e.sounds2.Length > 0) {
				int soundsIndex = GameUtils.RandInt (2);
				if (soundsIndex == 0) {
					if (e.sounds != null) {
						foreach (AudioClip clip in e.sounds) {
							Audior.PlayOneShot (source, clip);
						}
					}
				} else {
					if (e.sounds2 != null) {
						foreach (AudioClip clip in e.sounds2) {
							Audior.PlayOneShot (source, clip);
						}
					}
				}
			} else {
				if (e.sounds != null) {
					foreach (AudioClip clip in e.sounds) {
						Audior.PlayOneShot (source, clip);
					}
				}
			}
		}
		
		protected void OnEffectEvent(EffectEvent e)
		{
			AddEffect (e.effect, e.lifeTime);
		}

		/// <summary>
		/// Spawns the recovery effect on the role and plays recover_sound. config must be set,
		/// since it is read directly.
		/// </summary>
		public void RecoverHpEffect()
		{
			AddEffect(GameUtils.Instantiate("prefabs/effect/","qinnajiaxue_fx"), 0);
			
			if (config.recover_sound != null) {
				AudioSource source = GetAudioSource ();
				Audior.PlayOneShot (source, config.recover_sound);
			}
		}
		
		/// <summary>
		/// The instance is parented to the role so it follows it, placed at the role's current
		/// pose, and moved to the fight's layer. lifeTime goes to c_effect.Init unchanged. Removal
		/// happens in DoUpdate once m_i32State becomes 0.
		/// </summary>
		public c_effect AddEffect(GameObject effect, float lifeTime = 0.0f)
		{
			c_effect ret = new c_effect ();
			ret.m_timeScale = timeScale;
			ret.Init (effect, 0, false, lifeTime);
			ret.m_vEffectInst.transform.parent = this.gameObject.transform;
			ret.PlayEffect (
				this.gameObject.transform.position,
				this.gameObject.transform.rotation);

			effects.Add (ret);

			GameUtils.ChangeLayersRecursively (ret.m_vEffectInst.transform, this.fight.GetLayer ());

			return ret;
		}

		/// <summary>
		/// Pre-increment, so ids start at 1 and 0 stays free to mean no attack.
		/// </summary>
		private static int GetNextId()
		{
			_id_index ++;
			return _id_index;
		}

		/// <summary>
		/// Setting true shows the horse and horse weapon, hides the other weapons and plays
		/// HORSE_UP. Setting false only plays HORSE_DOWN. Assigning the current value does nothing.
		/// </summary>
		private bool _up_horse = false;
		public bool Up_Horse {
			set {
				if (_up_horse != value) {
					_up_horse = value;
					if (_up_horse) {
						FashionHorseEnabled (false, true);
						ToAnimation (MODEL_ANIMATION.HORSE_UP);
					} else {
						ToAnimation (MODEL_ANIMATION.HORSE_DOWN);
					}
				}
			}
			get {
				return this._up_horse;
			}
		}

		private MODEL_ANIMATION[] attack_animations = new MODEL_ANIMATION[]{MODEL_ANIMATION.SKILL2, MODEL_ANIMATION.SKILL3};
		private MODEL_ANIMATION[] fashion_attack_animations = new MODEL_ANIMATION[]{MODEL_ANIMATION.SKILL2, MODEL_ANIMATION.SKILL3, MODEL_ANIMATION.SPECIAL};
		private MODEL_ANIMATION[] horse_animations = new MODEL_ANIMATION[]{MODEL_ANIMATION.HORSE_GONGJI1, MODEL_ANIMATION.HORSE_SKILL1, MODEL_ANIMATION.HORSE_SKILL2};
		/// <summary>
		/// Picks a random attack clip: the horse set when mounted, the set that includes SPECIAL
		/// when a fashion weapon exists, otherwise the two skill clips.
		/// </summary>
		public MODEL_ANIMATION NextAttackAnimation()
		{
			if (_up_horse) {
				return horse_animations [GameUtils.RandInt (horse_animations.Length)];
			} else if (fashionWeapon != null) {
				return fashion_attack_animations [GameUtils.RandInt (fashion_attack_animations.Length)];
			} else {
				return attack_animations [GameUtils.RandInt (attack_animations.Length)];
			}
		}

		/// <summary>
		/// Called on the attacker with its opponent. The defender's HurtValue counts hits per
		/// attack id, and a new id resets it. A hit lands only if interval has passed since the
		/// last hit in scaled time, count is below the attack's limit, and the x gap is within
		/// hurtDistance. E.g. interval 0.2 and count 3 allow at most three hits, 0.2 apart. Each
		/// hit shows the effect, plays a sound, switches the defender to SHOUJI and passes the
		/// attacker's remaining clip time to the fight.
		/// </summary>
		public void Hurt(PVPRoleAnimation defencer)
		{
			HurtValue hv = defencer.hurtValue;
			if (hv.id != this._attack_id) {
				hv.reset (this._attack_id);
			}
			// Time.time scaled by this role's TimeScale, so the interval is measured in the
			// attacker's time.
			float currentTime = Time.time * this.TimeScale;
			if (hv.lastTime + this._attackEvent.interval > currentTime) {
				return;
			}
			if (hv.count >= this._attackEvent.count) {
				return;
			}
			if (Mathf.Abs (defencer.GetPositionX () - GetPositionX ()) > this._attackEvent.hurtDistance) {
				return;
			}
			hv.lastTime = currentTime;
			hv.count = hv.count + 1;
			defencer.AddEffect (this._attackEvent.hittedEffect);
			defencer.PlayDefaultHittedSound ();
			// Through ToAnimation this also resets the defender's own attack, so being hit cuts
			// off an unmounted defender's attack window.
			defencer.ToShouJi ();
			fight.OnHurt (GetCurrentAnimationLeftTime ());
		}
		
		/// <summary>
		/// Mounted roles keep their current clip when hit.
		/// </summary>
		public void ToShouJi()
		{
			if (_up_horse) {
				return;
			}
			ToAnimation (MODEL_ANIMATION.SHOUJI);
		}
		
		/// <summary>
		/// During a held loop, the LoopInfo's remaining time is reported. Otherwise it is clip
		/// length minus position, floored at 0, e.g. length 1.2 at time 0.9 gives 0.3.
		/// </summary>
		public float GetCurrentAnimationLeftTime()
		{
			if (_loop.loop) {
				return _loop.left_time;
			} else {
				float ret = currentAnimationState.length - currentAnimationState.time;
				return Mathf.Max(0.0f, ret);
			}
		}
		
		protected void OnAnimationChange()
		{
			ResetAttack ();
		}
		
		/// <summary>
		/// Order matters: SetRole creates the root object, which the later Set* calls read for
		/// position and attach to. Extra weapons and the horse start hidden. A present horse then
		/// mounts the role, and ToIdle replaces HORSE_UP with the idle clip, HORSE_RUN when
		/// mounted.
		/// </summary>
		public void Init (Vector3 position, Quaternion rotation, int roleIndex, string dressName, string weaponName, string horseDressName, string horseWeaponName, string fashionWeaponName)
		{
			SetRole (roleIndex, dressName, weaponName, position, rotation);
			SetHorse (horseDressName);
			SetFashionWeapon (fashionWeaponName);
			SetHorseWeapon (horseWeaponName);
			FashionHorseEnabled (false, false);
			if (horse != null) {
				Up_Horse = true;
			}
			ToIdle ();
		}
		
		/// <summary>
		/// Unlike the other setters, this rebuilds even for the same name. Both weapon objects are
		/// replaced and attached to the hand bones by CombRole. The fashion weapon's current
		/// visibility is kept.
		/// </summary>
		public void SetWeapon(string weaponName)
		{
			if (weaponName != null) {
				this.weaponName = weaponName;

				GameUtils.Destroy(weapon);
				GameUtils.Destroy(weapon1);
				
				Vector3 position = this.gameObject.transform.position;
				Quaternion rotation = this.gameObject.transform.rotation;
				weapon = Singleton<ResourcePool>.Instance.GetWeapon (roleIndex, weaponName, position, rotation);
				weapon1 = Singleton<ResourcePool>.Instance.GetWeapon1 (roleIndex, weaponName, position, rotation);
				CombRole ();

				if(fashionWeapon!=null && fashionWeapon.activeSelf)
				{
					FashionHorseEnabled(true, _up_horse);
				}
				else
				{
					FashionHorseEnabled(false, _up_horse);
				}
			}
		}
		
		public void SetHorseWeapon(string horseWeaponName)
		{
			// Skips a null or unchanged name. Otherwise it replaces the horse weapon and reapplies
			// visibility from the fashion weapon's state and the mount flag.
			if (horseWeaponName != null && !horseWeaponName.Equals(this.horseWeaponName)) {
				GameUtils.Destroy(horseWeapon);

				this.horseWeaponName = horseWeaponName;
				
				Vector3 position = this.gameObject.transform.position;
				Quaternion rotation = this.gameObject.transform.rotation;
				horseWeapon = Singleton<ResourcePool>.Instance.GetHorseWeapon (horseWeaponName, position, rotation);
				CombRole ();
				
				if(fashionWeapon!=null && fashionWeapon.activeSelf)
				{
					FashionHorseEnabled(true, _up_horse);
				}
				else
				{
					FashionHorseEnabled(false, _up_horse);
				}
			}
		}
		
		public void SetFashionWeapon(string fashionWeaponName)
		{
			// The old fashion weapon's active state is read before it is destroyed and applied to
			// the new one.
			if (fashionWeaponName != null && !fashionWeaponName.Equals(this.fashionWeaponName)) {
				bool isActive = false;
				if (fashionWeapon != null) {
					isActive = fashionWeapon.activeSelf;
				}
				GameUtils.Destroy (fashionWeapon);

				this.fashionWeaponName = fashionWeaponName;
				
				Vector3 position = this.gameObject.transform.position;
				Quaternion rotation = this.gameObject.transform.rotation;
				fashionWeapon = Singleton<ResourcePool>.Instance.GetFashionWeapon (fashionWeaponName, position, rotation);
				CombRole ();
				
				FashionHorseEnabled(isActive, _up_horse);
			}
		}
		
		/// <summary>
		/// Replaces the horse and parents it under the role root; CombRole does not bone-attach it.
		/// </summary>
		public void SetHorse(string horseDressName)
		{
			if (horseDressName != null && !horseDressName.Equals(this.horseDressName)) {
				GameUtils.Destroy(horse);

				Vector3 position = this.gameObject.transform.position;
				Quaternion rotation = this.gameObject.transform.rotation;
				horse = Singleton<ResourcePool>.Instance.GetHorse (horseDressName, position, rotation);
				if (horse != null) {
					horse.transform.parent = this.gameObject.transform;
				}

				if(fashionWeapon!=null && fashionWeapon.activeSelf)
				{
					FashionHorseEnabled(true, _up_horse);
				}
				else
				{
					FashionHorseEnabled(false, _up_horse);
				}
			}
		}
		
		public void SetRole(int roleIndex, string dressName, string weaponName = null)
		{
			Vector3 position = this.gameObject.transform.position;
			Quaternion rotation = this.gameObject.transform.rotation;
			SetRole (roleIndex, dressName, weaponName, position, rotation);
		}

		/// <summary>
		/// Rebuilds only when the role index changes or a non-null dress differs; e.g. the same
		/// index with a null dress keeps the current model. The new model's config is read before
		/// the old root is destroyed. The horse is then moved onto the new root, and SetWeapon
		/// recreates the weapons for the new skeleton before the idle clip starts.
		/// </summary>
		public void SetRole(int roleIndex, string dressName, string weaponName, Vector3 position, Quaternion rotation)
		{
			if (roleIndex != this.roleIndex || (dressName != null && !dressName.Equals(this.dressName))) {
				this.roleIndex = roleIndex;
				this.dressName = dressName;
				GameObject _gameObject = Singleton<ResourcePool>.Instance.GetRole (roleIndex, dressName, position, rotation);

				SkinnedMeshRenderer _smr = _gameObject.GetComponentInChildren<SkinnedMeshRenderer> ();
				if (_smr == null) {
					// 没有蒙皮数据忽略
				} else {
					// 是否接受阴影
					_smr.receiveShadows = false;
				}

				RoleConfig _config = _gameObject.GetComponent<RoleConfig> ();
				GameUtils.Destroy(this.gameObject);
				this.gameObject = _gameObject;

				if(horse!=null)
				{
					horse.transform.parent = this.gameObject.transform;
				}

				config = _config;
				SetWeapon(weaponName);

				FashionHorseEnabled(false, _up_horse);
				ToIdle();
			}
		}
		
		public void PlayDefaultHittedSound()
		{
			// Picks one clip from hitted_sounds by random index; nothing plays when the array is
			// empty.
			if (config.hitted_sounds != null && config.hitted_sounds.Length > 0) {
				AudioClip clip = config.hitted_sounds [GameUtils.RandInt (config.hitted_sounds.Length)];
				Audior.PlayOneShot(GetAudioSource (), clip);
			}
		}
		
		public bool IsIdle()
		{
			// HORSE_RUN is the mounted idle, so OnEndEvent leaves it running.
			return current_animation == MODEL_ANIMATION.IDLE || current_animation == MODEL_ANIMATION.HORSE_RUN;
		}
		
		public void ToIdle()
		{
			if (_up_horse) {
				ToAnimation (MODEL_ANIMATION.HORSE_RUN);
			} else {
				ToAnimation(MODEL_ANIMATION.IDLE);
			}
		}
		
		/// <summary>
		/// Runs when a non-looped clip wraps. The GONGJI clips chain from 1 to 6 with an early
		/// return, and WIN moves to WIN_IDLE, which then stays. Other non-idle clips except DEAD go
		/// to idle. GONGJI6, the skills and SPECIAL then report completion to the fight, after idle
		/// has started.
		/// </summary>
		protected void OnEndEvent(EndAnimationEvent e)
		{
			if (_loop.loop) {
				return;
			}

			// Leaving SPECIAL hides the fashion weapon again.
			if (current_animation == MODEL_ANIMATION.SPECIAL) {
				FashionHorseEnabled(false, _up_horse);
			}

			if (current_animation == MODEL_ANIMATION.WIN) {
				ToAnimation(MODEL_ANIMATION.WIN_IDLE);
				return;
			}
			if (current_animation == MODEL_ANIMATION.WIN_IDLE) {
				return;
			}

			bool isAttackComplete = false;
			if (current_animation == MODEL_ANIMATION.GONGJI1) {
				ToAnimation(MODEL_ANIMATION.GONGJI2);
				return;
			} else if (current_animation == MODEL_ANIMATION.GONGJI2) {
				ToAnimation(MODEL_ANIMATION.GONGJI3);
				return;
			} else if (current_animation == MODEL_ANIMATION.GONGJI3) {
				ToAnimation(MODEL_ANIMATION.GONGJI4);
				return;
			} else if (current_animation == MODEL_ANIMATION.GONGJI4) {
				ToAnimation(MODEL_ANIMATION.GONGJI5);
				return;
			} else if (current_animation == MODEL_ANIMATION.GONGJI5) {
				ToAnimation(MODEL_ANIMATION.GONGJI6);
				return;
			} else if (current_animation == MODEL_ANIMATION.GONGJI6) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.HORSE_SKILL1) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.HORSE_SKILL2) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.HORSE_GONGJI1) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.SPECIAL) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.SKILL2) {
				isAttackComplete = true;
			} else if (current_animation == MODEL_ANIMATION.SKILL3) {
				isAttackComplete = true;
			}

			// DEAD is not followed by idle.
			if (!IsIdle () && current_animation != MODEL_ANIMATION.DEAD) {
				ToIdle ();
			}

			if (isAttackComplete) {
				fight.OnAttackComplete ();
			}
		}
		
		public void ToWin()
		{
			if (_up_horse) {
				ToAnimation (MODEL_ANIMATION.HORSE_RUN);
			} else {
				ToAnimation(MODEL_ANIMATION.WIN);
			}
		}
		
		/// <summary>
		/// When mounted, the horse switches to its idle loop while the rider plays DEAD.
		/// </summary>
		public void ToDead()
		{
			if (_up_horse) {
				ToAnimation(MODEL_ANIMATION.DEAD, WrapMode.Once);
				HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_IDLE, WrapMode.Loop);
			} else {
				ToAnimation(MODEL_ANIMATION.DEAD, WrapMode.Once);
			}
		}

		/// <summary>
		/// Chooses a wrap mode per clip: run, idle, win-idle and horse-run loop, and everything
		/// else plays once. Horse clips also start the matching horse animation. SPECIAL plays only
		/// when the fashion weapon can be shown, which FashionHorseEnabled refuses while mounted.
		/// </summary>
		public void ToAnimation(MODEL_ANIMATION animation)
		{
			switch (animation) {
			case MODEL_ANIMATION.HORSE_UP:
				ToAnimation (animation, WrapMode.Once);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_UP, WrapMode.Once);
				break;
			case MODEL_ANIMATION.HORSE_DOWN:
				ToAnimation (animation, WrapMode.Once);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_DOWN, WrapMode.Once);
				break;
			case MODEL_ANIMATION.HORSE_RUN:
				ToAnimation (animation, WrapMode.Loop);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_RUN, WrapMode.Loop);
				break;
			case MODEL_ANIMATION.HORSE_GONGJI1:
				ToAnimation (animation, WrapMode.Once);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_RUN, WrapMode.Once);
				break;
			case MODEL_ANIMATION.HORSE_SKILL1:
				ToAnimation (animation, WrapMode.Once);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_HORSE_SKILL1, WrapMode.Once);
				break;
			case MODEL_ANIMATION.HORSE_SKILL2:
				ToAnimation (animation, WrapMode.Once);
				HorseAnimation (MODEL_ANIMATION.HORSE_ANIMATION_HORSE_SKILL2, WrapMode.Once);
				break;
			case MODEL_ANIMATION.RUN:
				ToAnimation (animation, UnityEngine.WrapMode.Loop);
				break;
			case MODEL_ANIMATION.IDLE:
				ToAnimation (animation, UnityEngine.WrapMode.Loop);
				break;
			case MODEL_ANIMATION.DEAD:
				ToAnimation (animation, UnityEngine.WrapMode.Once);
				break;
			case MODEL_ANIMATION.WIN_IDLE:
				ToAnimation (animation, UnityEngine.WrapMode.Loop);
				break;
			case MODEL_ANIMATION.SPECIAL:
				if (FashionHorseEnabled (true, _up_horse)) {
					ToAnimation (animation, UnityEngine.WrapMode.Once);
				}
				break;
			default:
				ToAnimation (animation, UnityEngine.WrapMode.Once);
				break;
			}
		}

		/// <summary>
		/// Same visibility rule as FashionHorseEnabled, but it leaves the horse object itself
		/// untouched.
		/// </summary>
		public bool FashionHorseEnabledWithoutHorse(bool fashionEnabled, bool horseEnabled)
		{
			if (fashionEnabled && horseEnabled) {
				return false;
			}
			else {
				// enable weapon
				
				if (weapon) {
					if (fashionEnabled || horseEnabled) {
						weapon.SetActive (false);
					} else {
						weapon.SetActive (true);
					}
				}
				if (weapon1) {
					if (fashionEnabled || horseEnabled) {
						weapon1.SetActive (false);
					} else {
						weapon1.SetActive (true);
					}
				}
				
				if (fashionWeapon) {
					if (fashionEnabled) {
						fashionWeapon.SetActive (true);
					} else {
						fashionWeapon.SetActive (false);
					}
				}
				if (horseWeapon) {
					if (horseEnabled) {
						horseWeapon.SetActive (true);
					} else {
						horseWeapon.SetActive (false);
					}
				}
				
				return true;
			}
		}

		/// <summary>
		/// Shows one weapon set. Both flags true is refused and returns false without changes.
		/// Otherwise the base weapons show only when neither flag is set, the fashion weapon
		/// follows fashionEnabled, and the horse and horse weapon follow horseEnabled. E.g. (false,
		/// true) hides both base weapons and shows the horse with its weapon.
		/// </summary>
		public bool FashionHorseEnabled(bool fashionEnabled, bool horseEnabled)
		{
			if (fashionEnabled && horseEnabled) {
				return false;
			}
			else{
				// enable weapon
				
				if (weapon) {
					if (fashionEnabled || horseEnabled) {
						weapon.SetActive (false);
					}else{
						weapon.SetActive (true);
					}
				}
				if (weapon1) {
					if (fashionEnabled || horseEnabled) {
						weapon1.SetActive (false);
					}else{
						weapon1.SetActive (true);
					}
				}
				
				if (fashionWeapon) {
					if (fashionEnabled) {
						fashionWeapon.SetActive (true);
					}else{
						fashionWeapon.SetActive (false);
					}
				}
				if (horse) {
					if (horseEnabled) {
						horse.SetActive (true);
					}else{
						horse.SetActive (false);
					}
				}
				if (horseWeapon) {
					if (horseEnabled) {
						horseWeapon.SetActive (true);
					}else{
						horseWeapon.SetActive (false);
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Drives the horse's own Animation alongside the rider; the state is kept so
		/// SetAnimationTime can seek it too.
		/// </summary>
		public void HorseAnimation(MODEL_ANIMATION state, UnityEngine.WrapMode mode)
		{
			if (horse) {
				Animation anim = horse.GetComponent<Animation> ();

				string stateName = GameUtils.GetStringValue (state);
				
				anim.Stop ();
				anim.Play (stateName);
				
				currentHorseAnimationState = anim [stateName];
				currentHorseAnimationState.wrapMode = mode;
				currentHorseAnimationState.speed = TimeScale;
			}
		}

		/// <summary>
		/// Seeks the rider and, if it is shown, the horse to the same time, calling Play again so
		/// the seeked state is the one playing.
		/// </summary>
		protected void SetAnimationTime(float time)
		{
			if (currentAnimationState != null) {
				currentAnimationState.time = time;

				Animation anim = gameObject.GetComponent<Animation> ();
				anim.Play (currentAnimationState.name);
			}

			if (horse != null && horse.activeSelf && this.currentHorseAnimationState != null) {
				currentHorseAnimationState.time = time;

				Animation anim = horse.GetComponent<Animation> ();
				anim.Play (currentHorseAnimationState.name);
			}
		}
		
		protected AnimationState currentHorseAnimationState;
		private string weaponName;
		private string horseDressName;
		private string fashionWeaponName;
		private string horseWeaponName;
		private string dressName;

		private int roleIndex = 0;
		private GameObject weapon;
		private GameObject weapon1;
		private GameObject horseWeapon;
		private GameObject fashionWeapon;
		private GameObject horse;

		/// <summary>
		/// Attaches weapons to bones of the current skeleton, trying the Bip001 bone name first and
		/// the Bip01 name second. The left weapon is skipped if neither bone exists. The right
		/// weapon, horse weapon and fashion weapon need their bones to be present. The horse and
		/// fashion weapons share one hand bone.
		/// </summary>
		public void CombRole()
		{
			Transform _transform = gameObject.transform;
			// 绑定武器
			Transform point = _transform.Find ("Bip001/Bip001 R dao");
			if (point == null) {
				point = _transform.Find ("Bip001/Bip01 R dao");
			}
			if(weapon)
			{
				weapon.transform.position = point.position;
				weapon.transform.rotation = point.rotation;
				weapon.transform.parent = point;
			}
			
			if(weapon1)
			{
				point = _transform.Find ("Bip001/Bip001 L dao");
				if(point==null)
				{
					point = _transform.Find ("Bip001/Bip01 L dao");
				}
				if(point)
				{
					weapon1.transform.position = point.position;
					weapon1.transform.rotation = point.rotation;
					weapon1.transform.parent = point;
				}
			}

			// 绑定坐骑武器
			if (horseWeapon) {
				point = _transform.Find ("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/wuqi1");
				horseWeapon.transform.position = point.position;
				horseWeapon.transform.rotation = point.rotation;
				horseWeapon.transform.parent = point;
			}
			
			// 绑定时装武器
			if (fashionWeapon) {
				point = _transform.Find ("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/wuqi1");
				fashionWeapon.transform.position = point.position;
				fashionWeapon.transform.rotation = point.rotation;
				fashionWeapon.transform.parent = point;
			}
		}
		
		/// <summary>
		/// Registers pool entries with ResourcePool: ten for each attack hit effect and one for
		/// each effect-event effect. config must be set for the second part.
		/// </summary>
		public void PoolResource()
		{
			ArrayList effectList = GetAttackHittedEffects ();
			if(effectList!=null)
			{
				foreach(GameObject effect in effectList)
				{
					Singleton<ResourcePool>.Instance.AddPool(effect, 10, PoolType.EFFECT, true);
				}
			}

			if(config.effect_events!=null)
			{
				foreach (EffectEvent e in config.effect_events) {
					if(e.effect!=null)
					{
						Singleton<ResourcePool>.Instance.AddPool(e.effect, 1, PoolType.EFFECT, true);
					}
				}
			}
		}

		/// <summary>
		/// Releases every live effect and empties the list, without the state check DoUpdate uses.
		/// </summary>
		protected void DestroyEffects()
		{
			for(int i=effects.Count-1;i>=0;i--)
			{
				c_effect effect = effects[i] as c_effect;
				effect.UnInit();
			}
			effects.Clear ();
		}
		
		/// <summary>
		/// Tears down effects first, then the root and every attached object.
		/// </summary>
		public void Destroy()
		{
			DestroyEffects ();
			GameUtils.Destroy (this.gameObject);
			
			GameUtils.Destroy (weapon);
			GameUtils.Destroy (weapon1);
			GameUtils.Destroy (horse);
			GameUtils.Destroy (horseWeapon);
			GameUtils.Destroy (fashionWeapon);
		}
	}
}
