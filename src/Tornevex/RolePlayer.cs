/*
 * Drives a player character in a PVE fight by running, attacking, celebrating and riding a horse.
 * On each DoUpdate it ticks the attack cooldown, keeps the character behind the nearest monster,
 * applies hits to live monsters and counts down the mount timers. Equipment comes from
 * ResourcePool: role model, main and off-hand weapons, fashion weapon, horse and horse weapon.
 * CombRole attaches the gear to bones, and FashionHorseEnabled keeps the base weapons, the fashion
 * weapon and the horse gear from showing together. Init must run first, because it sets Fight and
 * builds the model through SetRole. Animation end events in OnEndEvent choose the next action, so
 * attack combos and dismounting depend on those callbacks.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Tornevex
{
	public class RolePlayer :GenericObject{
		//关于资源的数据
		private int roleIndex;
		/// <summary>
		/// CombRole attaches weapon to the right-hand bone and weapon1 to the left-hand bone. Both
		/// are hidden whenever the fashion weapon or the horse gear is shown.
		/// </summary>
		private GameObject weapon;
		private GameObject weapon1;
		private GameObject horseWeapon;
		private GameObject fashionWeapon;
		private GameObject horse;
		/// <summary>
		/// The current resource names are cached so that each setter does nothing when it is passed
		/// the name that is already loaded.
		/// </summary>
		private string weaponName;
        private string horseDressName;
        private string fashionWeaponName;
        private string horseWeaponName;
		private string dressName;
		
		/// <summary>
		/// When the victory idle is playing, the character runs again once the nearest monster is
		/// more than run_distance ahead. An attack starts when the absolute gap is under
		/// attack_distance. The mounted values replace these while _up_horse is set.
		/// </summary>
		private float run_distance =5;
		private float uphorse_run_distance =6;
		private float attack_distance =5;
		private float uphorse_attack_distance = 6;

		/// <summary>
		/// ToAttack picks a random entry from these pools when no GONGJI combo step is in progress.
		/// attack_animations has a single entry, so an unmounted character without a fashion weapon
		/// always opens with GONGJI1.
		/// </summary>
		private MODEL_ANIMATION[] attack_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.GONGJI1 };
		private MODEL_ANIMATION[] fashion_attack_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.GONGJI1, MODEL_ANIMATION.SPECIAL };
		private MODEL_ANIMATION[] horse_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.HORSE_GONGJI1, MODEL_ANIMATION.HORSE_SKILL1, MODEL_ANIMATION.HORSE_SKILL2 };

		/// <summary>
		/// Example: mounted returns 6 and on foot returns 5. DoUpdate and OnEndEvent compare this
		/// value with the gap to the nearest monster.
		/// </summary>
		public float Attack_Distance
		{
			get { 
				if(_up_horse)
				{
					return uphorse_attack_distance;
				}
				return attack_distance;
			}
		}
		
		/// <summary>
		/// Only the victory-idle check in DoUpdate reads this value. It decides when a celebrating
		/// character starts running toward monsters again.
		/// </summary>
		public float Run_Distance
		{
			get {
				if(_up_horse)
				{
					return uphorse_run_distance;
				}
				return run_distance;
			}
		}

		/// <summary>
		/// A value of -1 means no timer is running. A mount with up_horse_left_time at -1 lasts
		/// until Up_Horse is cleared some other way. is_downing_horse becomes true when HORSE_DOWN
		/// finishes, and the horse is hidden once down_horse_left_time runs out.
		/// </summary>
		private float up_horse_left_time = -1;	//上马剩余时间
		private float down_horse_left_time = -1;//下马剩余时间
		private bool is_downing_horse = false;	//是否处于下马过程
		
		private bool _up_horse = false;
		/// <summary>
		/// The setter acts only on a real change. Mounting shows the horse and horse weapon, hides
		/// the fashion and base weapons, plays HORSE_UP and cancels a pending dismount, so the
		/// horse is not hidden later. Dismounting clears the ride timer and plays HORSE_DOWN. The
		/// horse stays visible until that animation ends and one more second passes.
		/// </summary>
		public bool Up_Horse
		{
			get { return _up_horse; }
			set
			{
				if (_up_horse!=value)
				{
					_up_horse = value;
					if(_up_horse)
					{
						FashionHorseEnabled(false,true);
						ToAnimation(MODEL_ANIMATION.HORSE_UP);
						is_downing_horse = false;
					}
					else {
						up_horse_left_time = -1;
						ToAnimation(MODEL_ANIMATION.HORSE_DOWN);
					}
				}
			}
		}
		
		/// <summary>
		/// If the character is already mounted, the setter does nothing and only the timer is
		/// restarted. Example: time 10 dismounts after about 10 seconds of DoUpdate ticks while
		/// Fight is set.
		/// </summary>
		public void UpHorseWithTime(float time)
		{
			Up_Horse = true;
			up_horse_left_time = time;
		}
		
        /// <summary>
        /// Movement is frozen while the fight reports idle.
        /// </summary>
        public override void UpdatePosition() {
            if (! Fight.idle)
            {
                base.UpdatePosition();
            }
        }
		
		/// <summary>
		/// The cooldown only counts down while an attack event is active. It runs on scaled time
		/// (deltaTime × TimeScale), and ResetAttack is called once it drops below zero.
		/// </summary>
		public override void DoUpdate ()
		{
			if(_attackEvent!=null)
			{
				_attack_cooling-=Time.deltaTime * TimeScale;
				if(_attack_cooling<0)
				{
					ResetAttack();
				}
			}

			base.DoUpdate ();
			
            //矫正自己显示位置
            CorrectPosition();

            if (Fight != null)
            {
                //检测是否命中怪物
                if (AttackEvent != null)
                {
                    // Every live monster is tested each tick. Hurt itself limits how often one
                    // attack can hit the same monster.
                    for (int i = 0; i < Fight.Monsters.Count; i++)
                    {
                        Monster m = Fight.Monsters[i] as Monster;
                        if (!m.IsDie)
                        {
                            Hurt(m);
                        }
                    }
                }

                //胜利状态检测
                if (current_animation == MODEL_ANIMATION.WIN_IDLE)
                {
                    // float.MaxValue is treated as "no monster", so a celebrating character stays
                    // idle. Example: monster at 20, player at 12, on foot: 8 > 5, so the character
                    // runs.
                    float mp = Fight.GetMinPositionX();
                    if (mp!=float.MaxValue && mp -GetPositionX() > Run_Distance)
                    {
                        ToRun();
                    }
                }

                //进入攻击
                if (IsRun())
                {
                    float mp = Fight.GetMinPositionX();
                    // The gap is absolute, so a monster slightly behind also triggers an attack.
                    // Example: monster at 14, player at 10: 4 < 5, so ToAttack runs. With no
                    // monsters, float.MaxValue makes the gap huge and no attack starts.
                    if (Mathf.Abs(mp - GetPositionX()) < Attack_Distance)
                    {
                        ToAttack();
                    }
                }

                //坐骑时间相关
                if (_up_horse && up_horse_left_time >= 0){
                    // The ride timer uses unscaled Time.deltaTime, unlike the attack cooldown
                    // above.
                    up_horse_left_time -= Time.deltaTime;
                    if (up_horse_left_time < 0){
                        Up_Horse = false;
                    }
                }

                // OnEndEvent sets this one-second timer when HORSE_DOWN ends. The horse is hidden
                // only if the player has not mounted again in the meantime.
                if (is_downing_horse && down_horse_left_time >= 0){
                    down_horse_left_time -= Time.deltaTime;
                    if (down_horse_left_time < 0){
                        is_downing_horse = false;
                        if (!_up_horse && horse != null){
                            horse.SetActive(false);
                        }
                    }
                }
            }
		}
        /// <summary>
        /// HurtValue on the monster tracks hits per attack id. A new id resets its counter. A hit
        /// lands only when the interval since the last hit has passed, the hit count is below the
        /// event's count, the monster is alive and the x distance is within hurtDistance. Example:
        /// interval 0.2 and count 3 give at most three hits, at least 0.2 scaled seconds apart.
        /// </summary>
        public void Hurt(Monster defencer)
        {
            HurtValue m = defencer.hurtValue;
            if (m.id != _attack_id)
            {
                m.reset(_attack_id);
            }
            // now uses the same scaled clock as the stored lastTime, so the interval check
            // compares like with like.
            float now = Time.time * TimeScale;
            if (m.lastTime + _attackEvent.interval > now)
            {
                return;
            }
            if (m.count >= _attackEvent.count)
            {
                return;
            }

            //是否被命中
            if (!defencer.IsDie && Mathf.Abs(defencer.GetPositionX() - this.GetPositionX()) <= _attackEvent.hurtDistance)
            {
                // The hit is recorded before damage is applied, so a monster killed by this hit
                // still counts toward the limit.
                m.lastTime = now;
                m.count++;
                defencer.AddEffect(_attackEvent.hittedEffect, 0);
                // DoHurt reports whether this hit killed the monster. The dead branch plays the
                // event's death animations instead of a hit reaction.
                bool dead = DoHurt(defencer, _attackEvent.hurtRate, true, false);
                //boss血量
                if (defencer.IsBoss)
                {
                    // Keeps the boss health display in step after every landed hit on a boss.
                    Fight.BossHpChanged(defencer.CurrentHp, defencer.MaxHp);
                }

                if (dead)
                {
                    defencer.ToDie(_attackEvent.dead_animations);
                }
                else
                {
                    //被命中动作
                    bool played_shit = false;
                    // The monster plays the first hit animation from the event's list that it
                    // actually has. If it has none, only the default hit sound plays.
                    foreach (MODEL_ANIMATION a in _attackEvent.hitted_animations)
                    {
                        if (defencer.HasAnimation(a))
                        {
                            defencer.ToAnimation(a);
                            played_shit = true;
                            break;
                        }
                    }
                    if (!played_shit)
                    {
                        defencer.PlayDefaultHittedSound();
                    }
                }
                //击飞
                SpeedInfo speed = defencer.Hurt_Speed;
                speed.clear();
                if (_attackEvent != null)
                {

                    speed.cooling = _attackEvent.speed.cooling;
                    if (defencer.IsBoss)
                    {
                        speed.speed = _attackEvent.speed.speed * GameUtils.RandFloat(0.5f, 0.6f);
                    }
                    else
                    {
                        speed.speed = _attackEvent.speed.speed *  GameUtils.RandFloat(1f, 1.5f);
                    }
                }
                else
                {
                    Debuger.LogWarning("_attackEvent == null");
                }
            }
        }

        #region 玩家动作处理
        /// <summary>
        /// ResetAttack runs on every animation change, the same way it runs when the cooldown
        /// expires in DoUpdate.
        /// </summary>
        protected override void OnAnimationChange()
        {
            //复位
            ResetAttack();
        }
        /// <summary>
        /// Fight is set first because SetRole calls Fight.SetParent. SetRole builds the body and
        /// base weapons, then the horse, fashion weapon and horse weapon each load and attach.
        /// FashionHorseEnabled(false, false) then shows only the base weapons and hides the horse,
        /// before running starts.
        /// </summary>
        public void Init(Tornevex.PVEFight fight, Vector3 position, Quaternion rotation, int roleIndex, string dressName, string weaponName, string horseDressName, string horseWeaponName, string fashionWeaponName)
        {
            Fight = fight;
            SetRole(roleIndex, dressName, weaponName, position, rotation);
            SetHorse(horseDressName);
            SetFashionWeapon(fashionWeaponName);
            SetHorseWeapon(horseWeaponName);
            
            FashionHorseEnabled(false, false);
            this.ToAnimation(MODEL_ANIMATION.RUN);
            
            //Debug
            Debuger.LogFormat("debug--init--dressName:{0},weaponName:{1},horseDressName:{2},horseWeaponName:{3},fashionWeaponName:{4}", dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName);
        }

		/// <summary>
		/// Does nothing for null or an unchanged name. Both old weapon objects are destroyed and
		/// new ones are fetched at the current transform, then attached by CombRole. If the fashion
		/// weapon was visible, it stays visible and the base weapons stay hidden.
		/// </summary>
		public void SetWeapon(string weaponName)
		{
			if (weaponName!=null && !weaponName.Equals(this.weaponName))
			{
				this.weaponName = weaponName;
				GameUtils.Destroy(weapon);
				GameUtils.Destroy(weapon1);
				Vector3 position = this.gameObject.transform.position;
                Quaternion rotation = this.gameObject.transform.rotation;
                weapon = ResourcePool.Instance.GetWeapon(roleIndex, weaponName, position, rotation);
                weapon1 = ResourcePool.Instance.GetWeapon1(roleIndex, weaponName,position, rotation);

                CombRole();
                if (fashionWeapon != null && fashionWeapon.activeSelf) {
                    FashionHorseEnabled(true, _up_horse);
                } else {
                    FashionHorseEnabled(false, _up_horse);
                }
                SetLayer(weapon);
                SetLayer(weapon1);
			}
		}
        /// <summary>
        /// Swaps only the horse weapon. Whether it shows still depends on _up_horse through
        /// FashionHorseEnabled.
        /// </summary>
        public void SetHorseWeapon(string horseWeaponName)
        {
            if (horseWeaponName != null && !horseWeaponName.Equals(this.horseWeaponName))
            {
                GameUtils.Destroy(horseWeapon);
                this.horseWeaponName = horseWeaponName;
                Vector3 position = this.gameObject.transform.position;
                Quaternion rotation = this.gameObject.transform.rotation;
                horseWeapon = ResourcePool.Instance.GetHorseWeapon(horseWeaponName, position, rotation);

                CombRole();
                if(fashionWeapon!=null && fashionWeapon.activeSelf){
                    FashionHorseEnabled(true,_up_horse);
                }else{
                    FashionHorseEnabled(false,_up_horse);
                }
                SetLayer(horseWeapon);
            }
        }
        public void SetFashionWeapon(string fashionWeaponName)
        {
            if (fashionWeaponName != null && !fashionWeaponName.Equals(this.fashionWeaponName))
            {
                // The old fashion weapon's visibility is read before it is destroyed, so the
                // replacement keeps that state. Without a previous fashion weapon, the new one
                // starts hidden. While mounted with fashionEnabled true, FashionHorseEnabled
                // returns false and toggles nothing.
                bool fashionEnabled = false;
                if (fashionWeapon != null) {
                    fashionEnabled = fashionWeapon.activeSelf;
                }
                GameUtils.Destroy(fashionWeapon);
                this.fashionWeaponName = fashionWeaponName;
                Vector3 position = this.gameObject.transform.position;
                Quaternion rotation = this.gameObject.transform.rotation;
                fashionWeapon = ResourcePool.Instance.GetFashionWeapon(fashionWeaponName, position, rotation);

                CombRole();
                FashionHorseEnabled(fashionEnabled, _up_horse);
                SetLayer(fashionWeapon);
            }
        }
        /// <summary>
        /// The horse is parented to the character root rather than a bone, so it follows the whole
        /// model. SetRole parents it again when the model is replaced.
        /// </summary>
        public void SetHorse(string horseDressName)
        {
            if (horseDressName != null && !horseDressName.Equals(this.horseDressName))
            {
                GameUtils.Destroy(horse);
                Vector3 position = this.gameObject.transform.position;
                Quaternion rotation = this.gameObject.transform.rotation;
                horse = ResourcePool.Instance.GetHorse(horseDressName, position,rotation);
                if(horse!=null)
                {
                    horse.transform.parent = this.gameObject.transform;
                }

                if (fashionWeapon != null && fashionWeapon.activeSelf) {
                    FashionHorseEnabled(true, _up_horse);
                } else {
                    FashionHorseEnabled(false, _up_horse);
                }
                SetLayer(horse);
            }
        }
        
        //设置人物 roleIndex:职业，dressName:装扮
        public void SetRole(int roleIndex, string dressName)
        {
            Vector3 position = this.gameObject.transform.position;
            Quaternion rotation = this.gameObject.transform.rotation;
            SetRole(roleIndex, dressName,weaponName,position, rotation);
        }
        public void SetRole(int roleIndex, string dressName, string weaponName, Vector3 position, Quaternion rotation)
        {
            // The model is rebuilt only when the role index changes or a non-null, different dress
            // name is given. A new index with a null dress stores null as dressName.
            if (roleIndex != this.roleIndex || (dressName != null && !dressName.Equals(this.dressName)))
            {
                this.roleIndex = roleIndex;
                this.dressName = dressName;
                
                GameObject role = ResourcePool.Instance.GetRole(roleIndex, dressName, position, rotation);

                GameObject old_gameObject = gameObject;

                // Shadows are turned off on the first skinned mesh found under the new model.
                SkinnedMeshRenderer skin = role.GetComponentInChildren<SkinnedMeshRenderer>();
                if (skin)
                {
                    skin.receiveShadows = false;
                }

                RoleConfig config = role.GetComponent<RoleConfig>();
                
                //特效同步
                if(effects!=null)
                {
                    // Attached effects are moved onto the new model before the swap, so they are
                    // not left under the old model that is destroyed at the end.
                    for(int i=effects.Count-1;i>=0;i--)
                    {
                        c_effect e=effects[i] as c_effect;
                        e.m_vEffectInst.transform.parent = role.transform;
                    }
                }
                
                // From here on gameObject is the new model. CombRole below looks up its bones, and
                // the horse is parented to it.
                gameObject = role;

                if (horse != null)
                {
                    horse.transform.parent = gameObject.transform;
                }
                
                this.config = config;

                CombRole();
                
                // SetWeapon is called with the cached name it already holds here, so the name
                // check inside it makes the call do nothing. CombRole just above handles moving
                // the existing weapons onto the new bones.
                SetWeapon(weaponName);
                // After a role change the fashion weapon is hidden and the horse gear follows the
                // current mount state.
                FashionHorseEnabled(false, _up_horse);
                this.ToRun();
                
                SetLayer(role);
                
				if(Fight!=null)
				{
					Fight.SetParent(this.gameObject);
				}

                // The old model is destroyed last, after its effects, horse and weapons have been
                // moved onto the new one.
                GameUtils.Destroy(old_gameObject);
            }
        }
        #endregion

        #region 玩家行为相关
        /// <summary>
        /// Keeps the character at least min_distance behind the nearest monster on x. Example:
        /// min_distance 3, monster at 10, player at 8.5 moves to 7. With no monsters,
        /// float.MaxValue keeps the check false.
        /// </summary>
        public void CorrectPosition()
        {
            if (Fight.GetMinPositionX() - GetPositionX() < Fight.min_distance)
            {
                Vector3 v = gameObject.transform.position;
                v.x = Fight.GetMinPositionX() - Fight.min_distance;
                gameObject.transform.position = v;
            }
        }
        /// <summary>
        /// GONGJI1 to GONGJI5 each move on to the next step. Because OnEndEvent calls ToAttack
        /// again when an attack ends in range, a combo runs up to GONGJI6. After GONGJI6, or from
        /// any other animation, a random pool is chosen: the mounted pool first, then the fashion
        /// pool when a fashion weapon name is set, otherwise the plain pool.
        /// </summary>
        public void ToAttack()
        {
            if (current_animation == MODEL_ANIMATION.GONGJI1)
            {
                ToAnimation(MODEL_ANIMATION.GONGJI2);
            }
            
            else if (current_animation == MODEL_ANIMATION.GONGJI2)
            {
                ToAnimation(MODEL_ANIMATION.GONGJI3);
            }

            else if (current_animation == MODEL_ANIMATION.GONGJI3)
            {
                ToAnimation(MODEL_ANIMATION.GONGJI4);
            }

            else if (current_animation == MODEL_ANIMATION.GONGJI4)
            {
                ToAnimation(MODEL_ANIMATION.GONGJI5);
            }

            else if (current_animation == MODEL_ANIMATION.GONGJI5)
            {
                ToAnimation(MODEL_ANIMATION.GONGJI6);
            }

            else if (_up_horse)
            {
                int i = GameUtils.RandInt(horse_animations.Length);
                ToAnimation(horse_animations[i]);
            }
            else if (fashionWeaponName != null && fashionWeaponName != String.Empty)
            {
                int i = GameUtils.RandInt(fashion_attack_animations.Length);
                ToAnimation(fashion_attack_animations[i]);
            }
            else
            {
                //普通随机攻击
                int i = GameUtils.RandInt(attack_animations.Length);
                ToAnimation(attack_animations[i]);
            }
        }
        public bool IsRun()
        {
            // Both the on-foot and the mounted run count, so the range check in DoUpdate works in
            // either state.
            return current_animation == MODEL_ANIMATION.RUN || current_animation == MODEL_ANIMATION.HORSE_RUN;
        }
        public void ToRun()
        {
            if (_up_horse)
            {
                this.ToAnimation(MODEL_ANIMATION.HORSE_RUN);
            }
            else
            {
                this.ToAnimation(MODEL_ANIMATION.RUN);
            }
        }
        /// <summary>
        /// Looping playback is ignored. When HORSE_DOWN ends, the base weapons are restored but the
        /// horse is left visible, and the one-second hide timer starts. When SPECIAL ends, the
        /// fashion weapon is hidden again. On foot, WIN leads to WIN_IDLE and WIN_IDLE stays put.
        /// Any other finished animation attacks if a monster is in range, or otherwise runs.
        /// </summary>
        protected override void OnEndEvent(EndAnimationEvent e)
        {
            if (Fight != null)
            {
                if (_loop.loop)
                {
                    return;
                }

                if (current_animation == MODEL_ANIMATION.HORSE_DOWN)
                {
                    this.FashionHorseEnabledWithoutHorse(false, false);
                    is_downing_horse = true;
                    down_horse_left_time = 1;
                }
                if (current_animation == MODEL_ANIMATION.SPECIAL)
                {
                    this.FashionHorseEnabled(false, _up_horse);
                }
                if (!_up_horse)
                {
                    if (current_animation == MODEL_ANIMATION.WIN)
                    {
                        ToAnimation(MODEL_ANIMATION.WIN_IDLE);
                        return;
                    }
                    else if (current_animation == MODEL_ANIMATION.WIN_IDLE)
                    {
                        return;
                    }
                }

                float mp = Fight.GetMinPositionX();
                if (Mathf.Abs(mp - GetPositionX()) < Attack_Distance)
                {
                    ToAttack();
                }
                else if (!IsRun())
                {
                    ToRun();
                }
            }
        }
        #endregion

        /// <summary>
        /// Picks a wrap mode for each animation: runs and victory idle loop, everything else plays
        /// once. The horse animations are mirrored on the horse model. HORSE_GONGJI1 plays the
        /// horse run clip once. SPECIAL plays only when FashionHorseEnabled(true, _up_horse)
        /// succeeds, so while mounted it plays nothing.
        /// </summary>
        public void ToAnimation(MODEL_ANIMATION animation)
        {
            switch (animation)
            {
                case MODEL_ANIMATION.HORSE_UP:
                    {
                        ToAnimation(animation, WrapMode.Once);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_UP, WrapMode.Once);
                    }
                    break;
                case MODEL_ANIMATION.HORSE_DOWN:
                    {
                        ToAnimation(animation, WrapMode.Once);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_DOWN, WrapMode.Once);
                    }
                    break;
                case MODEL_ANIMATION.HORSE_RUN:
                    {
                        ToAnimation(animation, WrapMode.Loop);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_RUN, WrapMode.Loop);
                    }
                    break;
                case MODEL_ANIMATION.HORSE_GONGJI1:
                    {
                        ToAnimation(animation, WrapMode.Once);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_RUN, WrapMode.Once);
                    }
                    break;
                case MODEL_ANIMATION.HORSE_SKILL1:
                    {
                        ToAnimation(animation, WrapMode.Once);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_HORSE_SKILL1, WrapMode.Once);
                    }
                    break;
                case MODEL_ANIMATION.HORSE_SKILL2:
                    {
                        ToAnimation(animation, WrapMode.Once);
                        HorseAnimation(MODEL_ANIMATION.HORSE_ANIMATION_HORSE_SKILL2, WrapMode.Once);
                    }
                    break;
                case MODEL_ANIMATION.RUN:
                    {
                        this.ToAnimation(animation, WrapMode.Loop);
                    }
                    break;
                case MODEL_ANIMATION.WIN_IDLE:
                    {
                        this.ToAnimation(animation, WrapMode.Loop);
                    }
                    break;
                case MODEL_ANIMATION.SPECIAL:
                    {
                        if (FashionHorseEnabled(true, _up_horse))
                        {
                            this.ToAnimation(animation, WrapMode.Once);
                        }
                    }
                    break;
                default:
                    {
                        this.ToAnimation(animation, WrapMode.Once);
                    }
                    break;
            }
        }
        /// <summary>
        /// Has the same visibility rules as FashionHorseEnabled but never touches the horse object.
        /// The dismount path uses it so the horse stays shown until its timer hides it.
        /// </summary>
        public bool FashionHorseEnabledWithoutHorse(bool fashionEnabled, bool horseEnabled)
        {
            if (fashionEnabled && horseEnabled)
            {
                return false;
            }
            if (weapon)
            {
                if (fashionEnabled || horseEnabled)
                {
                    weapon.SetActive(false);
                }
                else
                {
                    weapon.SetActive(true);
                }
            }
            if (weapon1)
            {
                if (fashionEnabled || horseEnabled)
                {
                    weapon1.SetActive(false);
                }
                else
                {
                    weapon1.SetActive(true);
                }
            }
            if (fashionWeapon)
            {
                if (fashionEnabled)
                {
                    fashionWeapon.SetActive(true);
                }
                else
                {
                    fashionWeapon.SetActive(false);
                }
            }
            if (horseWeapon)
            {
                if (horseEnabled)
                {
                    horseWeapon.SetActive(true);
                }
                else
                {
                    horseWeapon.SetActive(false);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false and changes nothing when both flags are true. Otherwise the base weapons
        /// show only when both flags are false, the fashion weapon follows fashionEnabled, and the
        /// horse and horse weapon follow horseEnabled. Unity's GameObject bool check skips gear
        /// that is missing or destroyed.
        /// </summary>
        public bool FashionHorseEnabled(bool fashionEnabled,bool horseEnabled)
        {
            if (fashionEnabled && horseEnabled)
            {
                return false;
            }
            if (weapon)
            {
                if (fashionEnabled || horseEnabled)
                {
                    weapon.SetActive(false);
                }
                else
                {
                    weapon.SetActive(true);
                }
            }
            if (weapon1)
            {
                if (fashionEnabled || horseEnabled)
                {
                    weapon1.SetActive(false);
                }
                else
                {
                    weapon1.SetActive(true);
                }
            }
            if (fashionWeapon)
            {
                if (fashionEnabled)
                {
                    fashionWeapon.SetActive(true);
                }
                else
                {
                    fashionWeapon.SetActive(false);
                }
            }
            if (horse)
            {
                if (horseEnabled)
                {
                    horse.SetActive(true);
                }
                else
                {
                    horse.SetActive(false); 
                }
            }
			if(horseWeapon)
			{
				if(horseEnabled)
				{
					horseWeapon.SetActive(true);
				}
				else
				{
					horseWeapon.SetActive(false);
				}
			}
            return true;
        }

        /// <summary>
        /// The last horse clip state is kept so SetAnimationTime can seek the horse together with
        /// the rider.
        /// </summary>
        protected UnityEngine.AnimationState currentHorseAnimationState;
        /// <summary>
        /// The enum is turned into a clip name with GetStringValue. Playback speed is set to
        /// TimeScale so the horse keeps pace with the rider. This runs whenever a horse exists,
        /// even if it is hidden.
        /// </summary>
        public void HorseAnimation(MODEL_ANIMATION state, WrapMode mode)
        {
            if (horse)
            {
                UnityEngine.Animation a = horse.GetComponent<UnityEngine.Animation>();
                string name = GameUtils.GetStringValue(state);
                a.Stop();
                a.Play(name);
                currentHorseAnimationState = a[name];
                currentHorseAnimationState.wrapMode = mode;
                currentHorseAnimationState.speed = TimeScale;
            }
        }
        /// <summary>
        /// The horse clip is also seeked and replayed, but only while the horse is visible and has
        /// a clip state.
        /// </summary>
        protected override void SetAnimationTime(float time)
        {
            base.SetAnimationTime(time);
            if (horse != null && horse.activeSelf && currentHorseAnimationState != null)
            {
                currentHorseAnimationState.time = time;
                UnityEngine.Animation a = horse.GetComponent<UnityEngine.Animation>();
                a.Play(currentHorseAnimationState.name);
            }
        }

        /// <summary>
        /// Bones are looked up by path, trying the two spellings Bip001 and Bip01. The weapon goes
        /// on the right-hand bone. weapon1 goes on the left-hand bone, but only if that bone is
        /// found. The horse and fashion weapons go on wuqi1 under the right hand. The local
        /// transform is reset so each piece sits at its bone's origin.
        /// </summary>
        public void CombRole()
        {
            Transform t = gameObject.transform;
            Transform dao = t.Find("Bip001/Bip001 R dao");
            if (dao == null)
            {
                dao = t.Find("Bip001/Bip01 R dao");
            }
            if (weapon)
            {
                // If neither right-hand path exists, dao is null and the weapon is parented to the
                // scene root.
                weapon.transform.parent = dao;
                weapon.transform.localPosition = Vector3.zero;
                weapon.transform.localRotation = GameUtils.m_Zero_Rotation;
                weapon.transform.localScale = Vector3.one;
            }
            if (weapon1)
            {
                dao = t.Find("Bip001/Bip001 L dao"); if (dao == null)
                {
                    dao = t.Find("Bip001/Bip01 L dao");
                }
                if (dao)
                {
                    weapon1.transform.parent = dao;
                    weapon1.transform.localPosition = Vector3.zero;
                    weapon1.transform.localRotation = GameUtils.m_Zero_Rotation;
                    weapon1.transform.localScale = Vector3.one;
                }
            }
			if(horseWeapon)
			{
                dao = t.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/wuqi1");
				horseWeapon.transform.parent = dao; 
                horseWeapon.transform.localPosition = Vector3.zero;
                horseWeapon.transform.localRotation = GameUtils.m_Zero_Rotation;
                horseWeapon.transform.localScale = Vector3.one;
			}
			if(fashionWeapon)
			{
                dao = t.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/wuqi1");
                fashionWeapon.transform.parent = dao;
                fashionWeapon.transform.localPosition = Vector3.zero;
                fashionWeapon.transform.localRotation = GameUtils.m_Zero_Rotation;
                fashionWeapon.transform.localScale = Vector3.one;
			}
        }
		
        /// <summary>
        /// Prewarms the effect pools: ten of each attack hit effect and one of each effect from
        /// config's effect events. It reads config, so it needs SetRole to have run.
        /// </summary>
        public void PoolResource()
        {
            ArrayList resource = GetAttackHittedEffects();
            if (resource != null)
            {
                foreach (GameObject go in resource)
                {
                    ResourcePool.Instance.AddPool(go, 10, PoolType.EFFECT, true);
                }
            }

            if (config.effect_events != null)
            {
                foreach (EffectEvent e in config.effect_events)
                {
                    if (e.effect != null)
                    {
                        ResourcePool.Instance.AddPool(e.effect, 1, PoolType.EFFECT, true);
                    }
                }
            }
        }
        /// <summary>
        /// The base object is torn down first, then every equipment object this class created is
        /// destroyed.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            GameUtils.Destroy(weapon);
            GameUtils.Destroy(weapon1);
            GameUtils.Destroy(horse);
            GameUtils.Destroy(horseWeapon);
            GameUtils.Destroy(fashionWeapon);
        }
	}
}
