/*
 * Drives one battle object on a HoldGround. Each DoUpdate frame counts down freezing, moves the
 * object by its active speed, replays a looping stretch of the current legacy Animation clip,
 * fires the config events the playhead crossed, steps owned effects and raises an end event when
 * the clip wraps. ToAnimation must run before DoUpdate, because it sets the AnimationState that
 * DoUpdate reads and rebuilds the event list from the RoleConfig entries for that animation.
 * Events go by exact type to handlers that set speed, start loops, play sounds or spawn effects,
 * with virtual hooks for subclasses. DoHurt uses CaculateHurt to compute damage from GameAttribute
 * values, lowers the defender's HP and shows throttled damage-number popups.
 */
using UnityEngine;
using System.Collections;
using System.Text;

namespace Tornevex
{
    public class HoldGroundObject
    {
        //全局图块，用于获取自身动态信息
        protected HoldGround holdGround = null;
        //战斗动画播放的实际速度，如果是很特殊的速度场景，比如变速减速之类，可以直接调节这个值和addition_speed_multiply，慢动作不调节本速度
        public float speed_multiply = 1.0f;
        //附加变速度
        private float addition_speed_multiply = 1.0f;
        //冰冻时间
        private float _frozen_cooling = 0;
        //速度信息
        protected SpeedInfo _speed = new SpeedInfo();
        //循环信息
        protected LoopInfo _loop = new LoopInfo();
        //速度叠加信息，该信息拥有更高优先级
        protected SpeedInfo _addition_speed = new SpeedInfo();
        //图形对象
        public GameObject gameObject = null;
        //动画信息
        protected MODEL_ANIMATION current_animation = 0;
        //图形配置
        protected RoleConfig config = null;
        //缓冲动画事件
        protected ArrayList animationEvents = new ArrayList();

        //=========================================================
        // 在动作过程中归属自己的图形效果
        //=========================================================
        protected ArrayList effects = new ArrayList();
        //上次动画时间
        protected float lastAnimationTime = -1.0f;
        //正在播放的动画
        protected AnimationState currentAnimationState = null;

        //属性
        protected GameAttribute _attribute;
        //当前生命值
        protected EncryptBigInteger _currentHp = new BigInteger(0);

        /// <summary>
        /// Static counter shared by every instance, so ids are unique across all objects rather
        /// than per object.
        /// </summary>
        static int _id_index = 0;
        static int GetNextId()
        {
            // Pre-increment, so the first id handed out is 1 and 0 is never returned.
            _id_index++;
            return _id_index;
        }

        /// <summary>
        /// One shared instance is raised for every object's end of animation, so handlers must not
        /// store per-object state in it.
        /// </summary>
        static EndAnimationEvent END_ANIMATION_EVENT = new EndAnimationEvent();

        //冰冻效果
        public void Frozen(float cooling, float speed_multiply)
        {
            // A freeze only takes effect when none is running, so a second call during a freeze
            // neither extends the time nor changes the multiplier. DoUpdate counts the time down
            // and restores the multiplier to 1.
            if (_frozen_cooling <= 0)
            {
                _frozen_cooling = cooling;
                // The multiplier is not applied to the current speed. It only scales speeds set by
                // later SpeedEvents in OnSpeedEvent.
                this.addition_speed_multiply = speed_multiply;
            }
        }

        //速度信息
        public SpeedInfo Speed
        {
            get
            {
                return _speed;
            }
        }

        //速度信息
        public SpeedInfo Addition_Speed
        {
            get
            {
                return _addition_speed;
            }
        }

        /// <summary>
        /// Virtual so subclasses can intercept HP changes. DoHurt always reads and writes a
        /// defender's HP through this property.
        /// </summary>
        public virtual BigInteger CurrentHp
        {
            get
            {
                return _currentHp.Value;
            }
            set
            {
                _currentHp.Value = value;
            }
        }

        public BigInteger MaxHp
        {
            get
            {
                return _attribute.Get((byte)eAttributeType.ATTR_HP_MAX);
            }
        }

        public virtual GameAttribute Attribute
        {
            get
            {
                return _attribute;
            }
            set
            {
                _attribute = value;
                // Assigning attributes also refills current HP to the new ATTR_HP_MAX, so it must
                // not be reassigned mid-fight unless a full heal is wanted.
                _currentHp = _attribute.Get((byte)eAttributeType.ATTR_HP_MAX);
            }
        }

        protected void InitGameObject(GameObject gameObject)
        {
            // Only the first SkinnedMeshRenderer found in the hierarchy is adjusted. A model
            // without one is left unchanged.
            SkinnedMeshRenderer sm = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (sm)
            {
                // Shadow casting is turned off only in highSpeed mode, while receiving shadows is
                // turned off in every case.
                if (Setting.GetInstance().highSpeed)
                {
                    sm.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
                sm.receiveShadows = false;
            }
        }

        public virtual void UpdatePosition()
        {
            float elapse = Time.deltaTime;

            // Both speed infos are stepped every frame, even when only one of them moves the
            // object, so their timers keep running in parallel.
            if (_addition_speed.valid())
                _addition_speed.step(elapse);
            if (_speed.valid())
                _speed.step(elapse);

            // The additional speed takes priority: while it is valid the base speed is ignored for
            // movement. Example: addition (0,1,0) and base (5,0,0) at dt 0.1 move the object by
            // (0,0.1,0) only.
            if (_addition_speed.valid())
            {
                gameObject.transform.position = gameObject.transform.position + _addition_speed.speed * elapse;
            }
            else if (_speed.valid())
            {
                gameObject.transform.position = gameObject.transform.position + _speed.speed * elapse;
            }
        }

        //设置动画时间
        protected virtual void SetAnimationTime(float time)
        {
            // Requires an Animation component on gameObject. Play is called after setting the time
            // so the state is active at the new position.
            if (currentAnimationState != null)
            {
                currentAnimationState.time = time;
                Animation am = gameObject.GetComponent<Animation>();
                am.Play(currentAnimationState.name);
            }
        }

        //正在播放某个动画
        public bool InAnimation(MODEL_ANIMATION animation)
        {
            // Compares only the animation id, not whether the clip is still running.
            return this.current_animation == animation;
        }

        //脱离冰冻
        protected virtual void EscapeFrozen()
        {
        }

        //动画过程处理
        public virtual void DoUpdate()
        {
            // Requires a prior ToAnimation call, because currentAnimationState is dereferenced
            // below without a null check.
            float elapse = Time.deltaTime;
            //如果处于冰冻状态，处理过程
            if (_frozen_cooling > 0)
            {
                _frozen_cooling -= elapse;
                // When the countdown crosses zero, the multiplier is reset before the EscapeFrozen
                // hook runs, so overrides see normal speed.
                if (_frozen_cooling <= 0)
                {
                    addition_speed_multiply = 1.0f;
                    EscapeFrozen();
                }
            }
            //处理位移过程
            UpdatePosition();

            //处理动画中的循环
            if (_loop.loop)
            {
                float length = currentAnimationState.length;
                float end = (_loop.start_time + _loop.interval);
                // The playhead is sent back to the loop start both at time 0 and once it reaches
                // start_time + interval. Example: start 0.4, interval 0.3 means the playhead jumps
                // back from 0.7 to 0.4.
                if (currentAnimationState.time == 0.0f ||
                    currentAnimationState.time >= _loop.start_time + _loop.interval)
                {
                    SetAnimationTime(_loop.start_time);
                }
            }

            //获得真正的动画播放时间
            float animation_time = currentAnimationState.time % currentAnimationState.length;
            //处理动画中的动作事件
            foreach (BaseAnimationEvent e in animationEvents)
            {
                float time = e.time;

                // A playhead that moved backwards means the clip wrapped or a loop jump happened,
                // so the range test below cannot be used directly.
                if (animation_time < lastAnimationTime)//跨动画事件
                {
                    // For a looping wrap mode, the crossed range is split in two. Example: last
                    // 0.9, now 0.1: events at 0.95 (after last) and 0.05 (at or before now) both
                    // fire, while 0.5 does not.
                    if (currentAnimationState.wrapMode == WrapMode.Loop)
                    {
                        if (time > lastAnimationTime)
                            OnEvent(e);
                        if (time <= animation_time)
                            OnEvent(e);
                    }
                    //如果处于循环状态，那么稍后会退到前动画时间，也要处理好动画事件
                    if (_loop.loop && time > lastAnimationTime && time <= _loop.start_time + _loop.interval)
                        OnEvent(e);
                }
                else if (time >= lastAnimationTime && time < animation_time)
                {
                    OnEvent(e);
                }
            }
            #region 正在播放的效果的处理

            // Iterates backwards so RemoveAt does not shift entries that are still to be visited.
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect effect = effects[i] as c_effect;
                effect.StepProcess();
                // An effect whose m_i32State reaches 0 is uninitialised and dropped from the owned
                // list.
                if (effect.m_i32State == 0)
                {
                    effect.UnInit();
                    effects.RemoveAt(i);
                }
            }
            #endregion

            bool isEndAnimation = false;
            //判断是否结束动画了
            if (animation_time < lastAnimationTime)
                isEndAnimation = true;
            lastAnimationTime = animation_time;

            if (_loop.loop)//进一步处理循环状态
            {
                // Once the loop info reports that it has ended, it is reset and normal playback
                // continues past the loop end.
                _loop.step(elapse);
                if (_loop.loopEnded())
                {
                    // If the playhead sits exactly on the loop start, it is nudged 0.01 ahead and
                    // lastAnimationTime is synced to it. Events at start_time then fall below the
                    // next frame's range and are not fired again.
                    if (currentAnimationState.time % currentAnimationState.length == _loop.start_time)//退回点不能正好在开始动画处
                    {
                        SetAnimationTime(_loop.start_time + 0.01f);
                        lastAnimationTime = _loop.start_time + 0.01f;
                    }
                    _loop.reset();
                }
            }
            else if (isEndAnimation)
            {
                OnEvent(END_ANIMATION_EVENT);         
            }
        }

        public float GetPositionX()
        {
            Vector3 position = gameObject.transform.position;
            return position.x;
        }


        //判断该对象是否拥有某个动画
        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            // Looks up the clip by the string name GameUtils gives for the enum. A missing clip
            // yields a null state and false.
            Animation am = gameObject.GetComponent<Animation>();
            string key = GameUtils.GetStringValue(ma);
            AnimationState new_animationState = am[key];
            if (new_animationState == null)
                return false;
            return true;
        }
        //变成另一个动画
        public void ToAnimation(MODEL_ANIMATION ma, UnityEngine.WrapMode mode)
        {
            // An animation the model lacks is ignored entirely: the current state, events and
            // speed stay as they were.
            if (HasAnimation(ma))
            {
                // The hook runs while current_animation still holds the old animation.
                OnAnimationChange();
                Animation am = gameObject.GetComponent<Animation>();
                string key = GameUtils.GetStringValue(ma);
                am.Stop();
                am.Play(key);

                // current_animation must be set before ResetAnimationEvents, which filters config
                // events by it.
                this.current_animation = ma;
                this.currentAnimationState = am[key];
                // The wrap mode is set on the state after Play, and DoUpdate's wrap handling
                // checks it for Loop.
                this.currentAnimationState.wrapMode = mode;

                ResetAnimationEvents();
                // Any running base speed from the previous animation is cleared, while the
                // additional speed is kept.
                this._speed.clear();
            }
        }

        //得到UI所需的位置
        public virtual Vector3 GetScreenUpPosition()
        {
            // The base returns the origin. Subclasses supply the local position where DoHurt
            // places damage popups.
            return new Vector3(0, 0, 0);
        }

        /*
        * 一种攻击过程
        */
        public bool DoHurt(HoldGroundObject defencer, float hurtRate, bool popHurt, bool isPet = true)
        {
            // Applies damage immediately and returns true when the defender reaches 0 HP. The
            // popup may still be skipped by throttling.
            bool is_crit = false;
            bool isDead = false;

            int HurtTweenType = 0;

            BigInteger hurtValue = CaculateHurt(defencer, out is_crit);
            //限定伤害倍数
            if (hurtRate != 1.0f)
            {
                // The rate is truncated to whole percent before integer scaling. Example: 1000
                // damage at rate 1.5 gives 1000*150/100 = 1500, and rate 0.337 gives 337.
                hurtValue = hurtValue * (int)(hurtRate * 100) / 100;
            }

            //生命值小于伤害值，所有伤害均传递
            if (hurtValue >= defencer.CurrentHp)
            {
                defencer.CurrentHp = new BigInteger(0);
                isDead = true;
            }
            else
            {
                defencer.CurrentHp = defencer.CurrentHp - hurtValue;
            }
            //以下是对界面产生数字
            if (popHurt || isDead)
            {
                string url = null;
                string path = null;
                // Pet attackers get a crit or normal pet popup. All others get the role popup,
                // which never shows crits.
                if (isPet)
                {
                    if (is_crit)
                    {
                        url = "UI/Common/";
                        path = "HurtText3";
                        HurtTweenType = UIHurtTween.TWEEN_TYPE_PET_CRIT;
                    }
                    else
                    {
                        url = "UI/Common/";
                        path = "HurtText1";
                        HurtTweenType = UIHurtTween.TWEEN_TYPE_PET;
                    }
                }
                else
                {
                    url = "UI/Common/";
                    path = "HurtText2";
                    HurtTweenType = UIHurtTween.TWEEN_TYPE_ROLE;
                }

                if (HurtTweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                {
                    // Throttling: with 5 or more tracked role popups and the last one under 0.2
                    // seconds ago, the popup is skipped, but the HP change above has already been
                    // applied.
                    if (holdGround.role_hurts.Count >= 5)
                    {
                        if (Time.time - holdGround._last_role_hurt_time < 0.2)
                        {
                            return isDead;
                        }
                    }
                    // Popups come from the shared ResourcePool and are parented by tween type
                    // without keeping world position.
                    GameObject hurt = Tornevex.ResourcePool.Instance.GetGameObject(url, path);
                    UnityEngine.UI.Text text = hurt.GetComponent<UnityEngine.UI.Text>();
                    text.text = hurtValue.ToNumStr();
                    UIHurtTween tween = hurt.GetComponent<UIHurtTween>();
                    tween.tweenType = HurtTweenType;
                    if (HurtTweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_role, false);
                    }
                    else if (HurtTweenType == UIHurtTween.TWEEN_TYPE_PET)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_pet, false);
                    }
                    else if (HurtTweenType == UIHurtTween.TWEEN_TYPE_PET_CRIT)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_pet_crit, false);
                    }
                    hurt.transform.localPosition = defencer.GetScreenUpPosition();
                    // The timestamp and list are updated only when a popup is actually shown, and
                    // drive the throttle check above.
                    holdGround._last_role_hurt_time = Time.time;
                    holdGround.role_hurts.Add(tween);
                }
                else
                {
                    // Same throttle as for role popups, but with the separate pet list and
                    // timestamp, so each kind is limited independently.
                    if (holdGround.pet_hurts.Count >= 5)
                    {
                        if (Time.time - holdGround._last_pet_hurt_time < 0.2)
                        {
                            return isDead;
                        }
                    }
                    GameObject hurt = Tornevex.ResourcePool.Instance.GetGameObject(url, path);
                    UnityEngine.UI.Text text = hurt.GetComponent<UnityEngine.UI.Text>();
                    text.text = hurtValue.ToNumStr();
                    UIHurtTween tween = hurt.GetComponent<UIHurtTween>();
                    tween.tweenType = HurtTweenType;
                    if (HurtTweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_role, false);
                    }
                    else if (HurtTweenType == UIHurtTween.TWEEN_TYPE_PET)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_pet, false);
                    }
                    else if (HurtTweenType == UIHurtTween.TWEEN_TYPE_PET_CRIT)
                    {
                        hurt.transform.SetParent(holdGround.hurt_transform_pet_crit, false);
                    }
                    hurt.transform.localPosition = defencer.GetScreenUpPosition();
                    holdGround._last_pet_hurt_time = Time.time;
                    holdGround.pet_hurts.Add(tween);
                }
            }
            return isDead;
        }


        /// <summary>
        /// Turns each character of the number into a sprite tag. Example: 305 gives
        /// &lt;sprite=3&gt;&lt;sprite=0&gt;&lt;sprite=5&gt;. Ten characters per digit matches the
        /// length of one tag.
        /// </summary>
        public string CreateHurtString(bool is_crit, BigInteger hurtValue)
        {
            //number是一个数值拆为字符串列表
            string number = hurtValue.ToString();
            if (number.Length > 0)
            {
                StringBuilder line = new StringBuilder(number.Length * 10);
                for (int i = 0; i < number.Length; i++)
                {
                    line.Append("<sprite=");
                    line.Append(number.Substring(i, 1));
                    line.Append(">");
                }
                return line.ToString();
            }
            return string.Empty;
        }

        /*
         * 计算伤害数值，同时会制造暴击效果
         */
        public BigInteger CaculateHurt(HoldGroundObject defencer, out bool is_crit)
        {
            // The defender's defence type decides below which of the attacker's bonus attributes
            // applies.
            BigInteger defence_level = defencer._attribute.Get((byte)eAttributeType.ATTR_DEFENCE_METHOD);
            //物攻没有暴击，只有魔法有暴击
            BigInteger attackPow = _attribute.Get((byte)eAttributeType.ATTR_ATTACK);
            BigInteger probCrit = _attribute.Get((byte)eAttributeType.ATTR_CRIT_PROB);
            is_crit = false;//是否被暴击
            //首先攻击力暴击，暴击概率为万分之probCrit
            if (!probCrit.IsZero && (BigInteger)(GameUtils.RandInt(10000)) < probCrit)
            {
                BigInteger damageCrit = _attribute.Get((byte)eAttributeType.ATTR_CRIT_DAMAGE);
                if (!damageCrit.IsZero)//不为零的时候暴击
                {
                    // Crit damage is a whole multiplier, not basis points. Example: attack 100
                    // with crit damage 2 becomes 200. A zero multiplier cancels the crit instead
                    // of zeroing damage.
                    attackPow *= damageCrit;
                    is_crit = true;
                }
            }
            //魔法免疫
            if (BigInteger.ToInt32(defence_level) == (int)eAttributeType.DEFENCE_MAGIC_IMMUNE)
            {
                // Each defence type adds a bonus in basis points. Example: 200 attack with a bonus
                // of 500 gives 200*10500/10000 = 210. The division truncates.
                attackPow = attackPow * (10000 + _attribute.Get((byte)eAttributeType.ATTR_CLEAVAGE)) / 10000;
            }
            //物理免疫
            else if (BigInteger.ToInt32(defence_level) == (int)eAttributeType.DEFENCE_ATTACK_IMMUNE)
            {
                attackPow = attackPow * (10000 + _attribute.Get((byte)eAttributeType.ATTR_MAGIC_CLEAVAGE)) / 10000;
            }
            //魔法攻击
            else if (BigInteger.ToInt32(defence_level) == (int)eAttributeType.DEFENCE_MAGIC)
            {
                attackPow = attackPow * (10000 + _attribute.Get((byte)eAttributeType.ATTR_MAGIC_REPONSE)) / 10000;
            }
            //物理被攻击
            else if (BigInteger.ToInt32(defence_level) == (int)eAttributeType.DEFENCE_ATTACK)
            {
                attackPow = attackPow * (10000 + _attribute.Get((byte)eAttributeType.ATTR_ATTACK_REPONSE)) / 10000;
            }
            //无护盾
            else if (BigInteger.ToInt32(defence_level) == (int)eAttributeType.DEFENCE_NONE)
            {
                // Uses attribute index 22 as it stands. A defence type that matches no branch
                // leaves the attack unchanged.
                attackPow = attackPow * (10000 + _attribute.Get(22)) / 10000;
            }
            return attackPow;
        }

        //动画转换，基类不进行任何有效操作
        protected virtual void OnAnimationChange()
        {
        }

        //重置动画事件
        protected void ResetAnimationEvents()
        {
            // Resets loop state and sets lastAnimationTime to -1, so the new clip's events from
            // time 0 fire on the first update.
            _loop.reset();
            lastAnimationTime = -1.0f;
            animationEvents.Clear();
            // Events are appended in the order effect, sound, attack, speed, loop. DoUpdate fires
            // them in list order, so same-time events follow this order.
            if (config != null && config.effect_events != null)
            {
                foreach (Tornevex.EffectEvent e in config.effect_events)
                {
                    if (e.animation == current_animation)
                    {
                        animationEvents.Add(e);
                    }
                }
            }

            if (config != null && config.sound_events != null)
            {
                foreach (SoundEvent e in config.sound_events)
                {
                    if (e.animation == current_animation)
                    {
                        animationEvents.Add(e);
                    }
                }
            }

            if (config != null && config.attack_events != null)
            {
                foreach (Tornevex.RoleAttackEvent e in config.attack_events)
                {
                    if (e.animation == current_animation)
                    {
                        animationEvents.Add(e);
                    }
                }
            }

            if (config != null && config.speed_events != null)
            {
                foreach (SpeedEvent e in config.speed_events)
                {
                    if (e.animation == current_animation)
                    {
                        animationEvents.Add(e);
                    }
                }
            }

            if (config != null && config.loop_events != null)
            {
                foreach (LoopEvent e in config.loop_events)
                {
                    if (e.animation == current_animation)
                    {
                        animationEvents.Add(e);
                    }
                }
            }
        }

        protected void OnEvent(BaseAnimationEvent e)
        {
            // Dispatch compares exact runtime types, so a subclass of any event type would be
            // silently ignored.
            if (typeof(SoundEvent) == e.GetType())
            {
                OnSoundEvent((SoundEvent)e);
            }
            else if (typeof(EffectEvent) == e.GetType())
            {
                OnEffectEvent((EffectEvent)e);
            }
            else if (typeof(RoleAttackEvent) == e.GetType())
            {
                OnAttackEvent((RoleAttackEvent)e);
            }
            else if (typeof(EndAnimationEvent) == e.GetType())
            {
                OnEndEvent((EndAnimationEvent)e);
            }
            else if (typeof(SpeedEvent) == e.GetType())
            {
                OnSpeedEvent((SpeedEvent)e);
            }
            else if (typeof(LoopEvent) == e.GetType())
            {
                OnLoopEvent((LoopEvent)e);
            }
        }

        //OnLoopEvent的处理事件
        protected void OnLoopEvent(LoopEvent e)
        {
            // A loop event is ignored while a loop is active, so nested or repeated loop events
            // cannot restart it.
            if (!_loop.loop)
            {
                _loop.loop = true;
                _loop.start_time = e.time;
                _loop.interval = e.interval;
                _loop.left_time = e.loopTime;
            }
        }

        //OnSpeedEvent的处理事件
        protected void OnSpeedEvent(SpeedEvent e)
        {
            _speed.cooling = e.speed.cooling;
            // Multipliers are applied once, when the event fires. Example: speed 2 with
            // speed_multiply 1 and freeze 0.5 gives 1, and the value stays at 1 after the freeze
            // ends.
            _speed.speed = e.speed.speed * speed_multiply * addition_speed_multiply;
        }

        //RoleAttackEvent的处理事件
        protected void OnAttackEvent(RoleAttackEvent e)
        {
        }

        //eEndAnimationEvent的处理事件，基类不做任何有意义事情
        protected virtual void OnEndEvent(EndAnimationEvent e)
        {
        }


        //获得音频播放对象
        protected virtual AudioSource GetAudioSource()
        {
            // Sounds play through an AudioSource on the main camera, which is added the first time
            // it is needed.
            GameObject gameObject = Camera.main.gameObject;
            AudioSource source = gameObject.GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            return source;
        }

        //OnSoundEvent的处理事件
        protected void OnSoundEvent(SoundEvent e)
        {
            AudioSource source = GetAudioSource();
            // When a second sound set exists, GameUtils.RandInt(2) picks a set: 0 plays sounds,
            // other values play sounds2. Every clip in the chosen set is played.
            if (e.sounds2 != null && e.sounds2.Length > 0)
            {
                int index = GameUtils.RandInt(2);
                if (index == 0)
                {
                    if (e.sounds != null)
                    {
                        foreach (AudioClip clip in e.sounds)
                        {
                            Audior.PlayOneShot(source, clip);
                        }
                    }
                }
                else
                {
                    if (e.sounds2 != null)
                    {
                        foreach (AudioClip clip in e.sounds2)
                        {
                            Audior.PlayOneShot(source, clip);
                        }
                    }
                }
            }
            else
            {
                if (e.sounds != null)
                {
                    foreach (AudioClip clip in e.sounds)
                    {
                        Audior.PlayOneShot(source, clip);
                    }
                }
            }

        }

        //OnEffectEvent的处理事件
        protected void OnEffectEvent(EffectEvent e)
        {
            AddEffect(e.effect, e.world, e.lifeTime);
        }

        public c_effect AddEffect(GameObject effect, bool world = false, float lifeTime = 0.0f)
        {
            c_effect ctl_effect = new c_effect();
            // Takes the lifeTime passed in. The effect is parented to the object unless world is
            // true, so world effects stay put when the object moves.
            ctl_effect.Init(effect, 0, false, lifeTime);
            if (!world)
            {
                ctl_effect.m_vEffectInst.transform.parent = gameObject.transform;
            }
            ctl_effect.PlayEffect(gameObject.transform.position, gameObject.transform.rotation);
            effects.Add(ctl_effect);
            // Requires holdGround to be set, since the effect's hierarchy is moved to its layer.
            // The effect is tracked in effects so DoUpdate steps and removes it.
            GameUtils.ChangeLayersRecursively(ctl_effect.m_vEffectInst.transform, holdGround.GetLayer());
            return ctl_effect;
        }

        protected void DestroyEffects()
        {
            // Every owned effect is uninitialised before the list is cleared. The count stays
            // fixed during the loop because nothing is removed inside it.
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect effect = effects[i] as c_effect;
                effect.UnInit();
            }
            effects.Clear();
        }
        public virtual void Destroy()
        {
            // Only owned effects are released here. Subclasses override to clean up more.
            DestroyEffects();
        }
    }
}
