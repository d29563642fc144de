/*
 * Base class for a combat character in a Unity fight. It keeps hit points from a GameAttribute and
 * moves the character's GameObject each frame, using a knockback velocity when one is active and a
 * normal velocity otherwise. It also drives legacy Animation clips. Switching clips through
 * ToAnimation or Blend gathers the configured effect, sound, attack, speed and loop events for
 * that clip. DoUpdate then fires each event as the clip time passes it, handles a repeated loop
 * section, steps the attached effects, and raises an end event when a non-looping clip wraps.
 * DoHurt works out damage through CaculateHurt, takes it from the defender's HP and spawns a
 * rate-limited floating damage number through the shared PVEFight; the rest of the class turns
 * skinned mesh renderers on and off to swap skins.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Events;

namespace Tornevex
{
    /// <summary>
    /// Subclasses supply the screen position for damage numbers and react to clip changes and clip
    /// ends through the virtual hooks.
    /// </summary>
    public abstract class GenericObject
    {
        /// <summary>
        /// Velocity from the most recent SpeedEvent. It moves the object only while _hurt_speed is
        /// not valid, and both are cleared on every clip change.
        /// </summary>
        protected SpeedInfo _speed;
        /// <summary>
        /// State of the looping section started by a LoopEvent: start time, interval and remaining
        /// time, stepped in DoUpdate.
        /// </summary>
        protected LoopInfo _loop;
        /// <summary>
        /// Velocity that takes priority over _speed in UpdatePosition whenever it is valid.
        /// </summary>
        protected SpeedInfo _hurt_speed;

        public SpeedInfo Speed
        {
            get
            {
                return _speed;
            }
        }

        public SpeedInfo Hurt_Speed
        {
            get
            {
                return _hurt_speed;
            }
        }

        protected GenericObject()
        {
            _speed = new SpeedInfo();
            _loop = new LoopInfo();
            _hurt_speed = new SpeedInfo();
        }

        /// <summary>
        /// Multiplies Time.deltaTime in UpdatePosition and DoUpdate, and is copied into the clip
        /// speed and new effects. A change only reaches the playing clip on the next ToAnimation,
        /// Blend or Resume.
        /// </summary>
        private float timeScale = 1.0f;
        public float TimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        public GameObject gameObject;

        /// <summary>
        /// Clip last started by ToAnimation or Blend; ResetAnimationEvents keeps only the config
        /// events whose animation matches it.
        /// </summary>
        protected MODEL_ANIMATION current_animation;

        protected RoleConfig config;

        /// <summary>
        /// Clip time seen on the previous DoUpdate. Resetting it to -1 lets an event at time 0 pass
        /// the check eventTime &gt;= lastAnimationTime on the first frame of a clip.
        /// </summary>
        protected float lastAnimationTime = -1;

        protected AnimationState currentAnimationState;

        /// <summary>
        /// Events for the current clip only, rebuilt by ResetAnimationEvents and scanned every
        /// DoUpdate.
        /// </summary>
        protected ArrayList animationEvents = new ArrayList();

        /// <summary>
        /// Attack state written by OnAttackEvent and cleared by ResetAttack, together with
        /// _attack_id and _attack_cooling.
        /// </summary>
        protected RoleAttackEvent _attackEvent;

        protected int _attack_id;

        protected float _attack_cooling = 0;

        /// <summary>
        /// Current hit points. The Attribute setter refills them to full and DoHurt lowers them.
        /// </summary>
        protected EncryptBigInteger _currentHp = new BigInteger(0);

        public virtual BigInteger CurrentHp
        {
            get { return _currentHp.Value; }
            set { _currentHp.Value = value; }
        }

        /// <summary>
        /// Read from the attribute set on every access, so it follows later attribute changes while
        /// CurrentHp does not.
        /// </summary>
        public BigInteger MaxHp
        {
            get { return _attribute.Get((int)ePropertyID.HP); }
        }
        
        private PVEFight _fight;
        public PVEFight Fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        protected ArrayList effects = new ArrayList();

        public RoleAttackEvent AttackEvent
        {
            get
            {
                return _attackEvent;
            }
        }

        public int AttackId
        {
            get {
                return _attack_id;
            }
            set { _attack_id = value; }
        }

        protected GameAttribute _attribute;
        public virtual GameAttribute Attribute
        {
            get { return _attribute; }
            // Assigning attributes also resets current HP to the new HP value, so a character is
            // back at full health after any reassignment.
            set
            {
                _attribute = value;
                _currentHp = _attribute.Get((int)ePropertyID.HP);
            }
        }

        /// <summary>
        /// Gathers the hit effect of every configured attack event, whatever the clip. Events
        /// without one are skipped, and the list is empty when there is no config.
        /// </summary>
        public ArrayList GetAttackHittedEffects()
        {
            ArrayList list = new ArrayList();

            if (config != null && config.attack_events != null)
            {
                foreach (var e in config.attack_events)
                {
                    if (e.hittedEffect != null)
                    {
                        list.Add(e.hittedEffect);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Both velocities are stepped every frame, but only one moves the object: the hurt
        /// velocity when valid, otherwise the normal one. The step is velocity times scaled delta
        /// time.
        /// </summary>
        public virtual void UpdatePosition()
        {
            var vDeltaTime = Time.deltaTime * timeScale;

            if (_hurt_speed.valid())
            {
                _hurt_speed.step(vDeltaTime);
            }

            if (_speed.valid())
            {
                _speed.step(vDeltaTime);
            }

            if (_hurt_speed.valid())
            {
                gameObject.transform.position =
                    gameObject.transform.position + _hurt_speed.speed * vDeltaTime;
            }
            else if (_speed.valid())
            {
                gameObject.transform.position =
                    gameObject.transform.position + (_speed.speed * vDeltaTime);
            }
        }

        /// <summary>
        /// After setting the clip time, the clip is played again by name so the jump takes effect.
        /// Nothing happens when no clip has been started.
        /// </summary>
        protected virtual void SetAnimationTime(float time)
        {
            if(currentAnimationState != null)
            {
                currentAnimationState.time = time;
                Animation animation = gameObject.GetComponent<Animation>();
                animation.Play(currentAnimationState.name);
            }
        }

        public bool InAnimation(MODEL_ANIMATION animation)
        {
            return current_animation == animation;
        }

        /// <summary>
        /// Static, so the attack ids from GetNextId increase across every character rather than per
        /// instance.
        /// </summary>
        private static int _id_index = 0;

        /// <summary>
        /// Applies one hit from this object to defencer and returns true when the hit brings its HP
        /// to zero. A damage number is spawned only when popHurt is set or the hit kills.
        /// </summary>
        public virtual bool DoHurt(GenericObject defencer, float hurtRate, bool popHurt, bool isPet = true)
        {
            bool is_crit = false;
            bool isDead = false;

            var hurt = CaculateHurt(defencer, out is_crit);

            // A rate of exactly 1 skips the multiplication; any other rate scales the damage from
            // CaculateHurt.
            if (hurtRate != 1.0f)
            {
                hurt = (BigInteger)(hurt * (BigInteger)hurtRate);
            }

            // Damage is clamped to at least 1, so a hit always costs HP even when attack or rate
            // works out to zero.
            if (hurt < (BigInteger)1)
            {
                hurt = (BigInteger)1;
            }

            // Overkill never drives HP negative. For example, HP 50 and damage 80 leave HP at 0
            // and isDead is true.
            if (hurt >= defencer.CurrentHp)
            {
                defencer.CurrentHp = (BigInteger)0;
                isDead = true;
            }
            else
            {
                defencer.CurrentHp -= hurt;
            }

            if (popHurt || isDead)
            {
                string ResourcePath = null;
                string ResourceName = null;
                int TweenType = 0;

                // Pet hits use one prefab for normal hits and another for crits; any non-pet hit
                // uses the role prefab and ignores crit.
                if (isPet)
                {
                    if (is_crit)
                    {
                        ResourcePath = ("UI/Common/");
                        ResourceName = ("HurtText3");
                        TweenType = (UIHurtTween.TWEEN_TYPE_PET_CRIT);
                    }
                    else
                    {
                        ResourcePath = "UI/Common/";
                        ResourceName = ("HurtText1");
                        TweenType = UIHurtTween.TWEEN_TYPE_PET;
                    }
                }
                else
                {
                    ResourcePath = ("UI/Common/");
                    ResourceName = ("HurtText2");
                    TweenType = UIHurtTween.TWEEN_TYPE_ROLE;
                }

                if (TweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                {
                    // Popup rate limit: no new text is spawned while five or more role popups are
                    // tracked and the last one appeared under 0.2 s ago. For example, with 6
                    // tracked and the last at 10.0 s, a hit at 10.1 s is dropped and one at 10.25
                    // s is shown.
                    if (Fight.role_hurts.Count >= 5 && Time.time - Fight._last_role_hurt_time < 0.2f)
                    { }
                    else
                    {
                        // The text object comes from the shared ResourcePool by path and prefab
                        // name, and is expected to carry both a Text and a UIHurtTween component.
                        var text = Singleton<ResourcePool>.Instance.GetGameObject(ResourcePath, ResourceName);

                        var uiText = text.GetComponent<UnityEngine.UI.Text>();
                        uiText.text = hurt.ToNumStr();

                        var tween = text.GetComponent<UIHurtTween>();
                        tween.tweenType = TweenType;

                        if (TweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                        {
                            // Parented under the fight's container for this tween type. Passing
                            // false keeps the local transform, so the localPosition set below is
                            // relative to that container.
                            text.transform.SetParent(Fight.hurt_transform_role, false);
                        }
                        else if (TweenType == UIHurtTween.TWEEN_TYPE_PET)
                        {
                            text.transform.SetParent(Fight.hurt_transform_pet, false);
                        }
                        else if (TweenType == UIHurtTween.TWEEN_TYPE_PET_CRIT)
                        {
                            text.transform.SetParent(Fight.hurt_transform_pet_crit, false);
                        }

                        // Placed at the defender's GetScreenUpPosition, which is the origin unless
                        // a subclass overrides it. The time and tween recorded next feed the rate
                        // limit above.
                        text.transform.localPosition = defencer.GetScreenUpPosition();
                        Fight._last_role_hurt_time = Time.time;
                        Fight.role_hurts.Add(tween);
                    }
                }
                else
                {
                    // Pet popups are limited in the same way but with their own list and
                    // timestamp, so role and pet numbers do not hold each other back.
                    if (Fight.pet_hurts.Count >= 5 && Time.time - Fight._last_pet_hurt_time < 0.2f)
                    {

                    }
                    else
                    {
                        var text = Singleton<ResourcePool>.Instance.GetGameObject(ResourcePath, ResourceName);

                        var uiText = text.GetComponent<UnityEngine.UI.Text>();
                        uiText.text = hurt.ToNumStr();

                        var tween = text.GetComponent<UIHurtTween>();
                        tween.tweenType = TweenType;

                        if (TweenType == UIHurtTween.TWEEN_TYPE_ROLE)
                        {
                            text.transform.SetParent(Fight.hurt_transform_role, false);
                        }
                        else if (TweenType == UIHurtTween.TWEEN_TYPE_PET)
                        {
                            text.transform.SetParent(Fight.hurt_transform_pet, false);
                        }
                        else if (TweenType == UIHurtTween.TWEEN_TYPE_PET_CRIT)
                        {
                            text.transform.SetParent(Fight.hurt_transform_pet_crit, false);
                        }

                        text.transform.localPosition = defencer.GetScreenUpPosition();
                        Fight._last_pet_hurt_time = Time.time;
                        Fight.pet_hurts.Add(tween);
                    }
                }
            }

            return isDead;
        }

        /// <summary>
        /// Base position for damage numbers is the origin; subclasses return a screen-space point
        /// above the character.
        /// </summary>
        public virtual Vector3 GetScreenUpPosition()
        {
            return new Vector3(0.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// A character's position in this array is the sprite index CreateHurtString writes for it.
        /// </summary>
        string[] hurtIndexs = new string[] { ".", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "B", "e", "K", "M", "T", "万", "亿", "億", "萬" };

        /// <summary>
        /// Linear search for an exact one-character match. Any character not in the table gets
        /// index 0, the same as ".".
        /// </summary>
        private int GetHurtTextMeshIndex(string key)
        {
            for (int i = 0; i < hurtIndexs.Length; i++)
            {
                if (hurtIndexs[i] == key)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Moves along world X by the negated amount. For example, x = 2 takes position x from 5 to
        /// 3. It does nothing when there is no GameObject.
        /// </summary>
        public void TranslateX(float x)
        {
            if(gameObject != null)
            {
                gameObject.transform.Translate(-x, 0, 0, Space.World);
            }
        }

        /// <summary>
        /// Turns the formatted number into one sprite tag per character. For example, "12K" becomes
        /// &lt;sprite=2&gt;&lt;sprite=3&gt;&lt;sprite=13&gt;. An empty formatted string returns an
        /// empty result.
        /// </summary>
        public string CreateHurtString(bool is_crit, BigInteger hurtValue)
        {
            var num = hurtValue.ToNumStr();

            if (num.Length > 0)
            {
                StringBuilder sb = new StringBuilder(num.Length * 10);
                for (int i = 0; i < num.Length; i++)
                {
                    sb.Append("<sprite=");
                    sb.Append(GetHurtTextMeshIndex(num.Substring(i, 1)));
                    sb.Append(">");
                }

                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Damage starts as the attacker's PHY_ATTACK. Only the defender's ROLE_TYPE is read, so no
        /// defender stat reduces the result.
        /// </summary>
        public BigInteger CaculateHurt(GenericObject defencer, out bool is_crit)
        {
            var defencerRoleType = defencer._attribute.Get((int)ePropertyID.ROLE_TYPE);
            var attackerPhysAttack = _attribute.Get((int)ePropertyID.PHY_ATTACK);
            var attackerCrit = _attribute.Get((int)ePropertyID.CRIT);

            is_crit = false;
            // A zero CRIT skips the random draw. Otherwise CRIT is compared with
            // GameUtils.RandInt(10000), so larger values crit more often.
            if(!attackerCrit.IsZero)
            {

                if((BigInteger)GameUtils.RandInt(10000) < attackerCrit)
                {
                    var critFactor = _attribute.Get((int)ePropertyID.CRIT_FACTOR);
                    // The crit multiplies attack by CRIT_FACTOR as a plain factor, not a
                    // ten-thousandths rate. A zero factor cancels the crit even after a successful
                    // roll, and is_crit stays false.
                    if(!critFactor.IsZero)
                    {
                        attackerPhysAttack *= critFactor;
                        is_crit = true;
                    }
                }
            }

            // Per-race bonus in ten-thousandths added on top of 100 percent. For example, attack
            // 1000 with a bonus of 2500 gives 1000 * 12500 / 10000 = 1250. Role types outside
            // these five get no bonus.
            if (BigInteger.ToInt32(defencerRoleType) == ((int)RoleType.Protoss))
            {
                attackerPhysAttack = (attackerPhysAttack * (10000 + _attribute.Get((int)ePropertyID.PROTOSS_DAMAGE))) / 10000;
            }
            else if(BigInteger.ToInt32(defencerRoleType) == ((int)RoleType.Formicidae))
            {
                attackerPhysAttack = (attackerPhysAttack * (10000 + _attribute.Get((int)ePropertyID.FORMICIDAE_DAMAGE))) / 10000;
            }
            else if(BigInteger.ToInt32(defencerRoleType) == ((int)RoleType.Herding))
            {
                attackerPhysAttack = (attackerPhysAttack * (10000 + _attribute.Get((int)ePropertyID.HERDING_DAMAGE))) / 10000;
            }
            else if(BigInteger.ToInt32(defencerRoleType) == ((int)RoleType.Evil))
            {
                attackerPhysAttack = (attackerPhysAttack * (10000 + _attribute.Get((int)ePropertyID.EVIL_DAMAGE))) / 10000;
            }
            else if(BigInteger.ToInt32(defencerRoleType) == ((int)RoleType.Hazardous))
            {
                attackerPhysAttack = (attackerPhysAttack * (10000 + _attribute.Get((int)ePropertyID.HAZARDOUS_DAMAGE))) / 10000;
            }

            return attackerPhysAttack;
        }

        /// <summary>
        /// Forwards layer assignment to the fight and does nothing while Fight is null; the
        /// Transform overload below works the same way.
        /// </summary>
        public void SetLayer(GameObject gameObject)
        {
            if(Fight != null)
            {
                Fight.SetLayer(gameObject);
            }
        }

        public void SetLayer(Transform transform)
        {
            if (Fight != null)
            {
                Fight.SetLayer(transform);
            }
        }

        /// <summary>
        /// Per-frame driver. It runs movement, the loop jump-back, event firing, effect stepping,
        /// end detection and loop timing in that order. Each step relies on lastAnimationTime still
        /// holding last frame's value until it is overwritten near the end.
        /// </summary>
        public virtual void DoUpdate()
        {
            var vDeltaTime = Time.deltaTime * timeScale;

            UpdatePosition();

            // Inside an active loop section, a clip at time 0 or at or past start_time + interval
            // is sent back to start_time.
            if(_loop.loop)
            {
                if(currentAnimationState.time == 0 || currentAnimationState.time >= _loop.start_time + _loop.interval)
                {
                    SetAnimationTime(_loop.start_time);
                }
            }

            // Wraps the raw clip time into one cycle. For example, length 2 and time 4.5 give 0.5,
            // so wrapped clips can be compared with lastAnimationTime.
            float newCurAnimationTime = currentAnimationState.time % currentAnimationState.length;

            foreach (BaseAnimationEvent e in animationEvents)
            {
                float eventTime = e.time;
                // A time lower than last frame's means the clip wrapped or jumped back. In Loop
                // wrap mode, events in the tail after the old time and in the head up to the new
                // time both fire. For example, with last 1.8 and new 0.3, events at 1.9 and 0.1
                // fire.
                if (newCurAnimationTime < lastAnimationTime)
                {
                    if (currentAnimationState.wrapMode == WrapMode.Loop)
                    {
                        if (eventTime > lastAnimationTime)
                        {
                            OnEvent(e);
                        }

                        if (eventTime <= newCurAnimationTime)
                        {
                            OnEvent(e);
                        }
                    }

                    // When a loop section jumped back, events between the old time and the end of
                    // the section still fire, so the part skipped by the jump is not lost.
                    if (_loop.loop)
                    {
                        if (eventTime > lastAnimationTime && eventTime <= (_loop.start_time + _loop.interval))
                        {
                            OnEvent(e);
                        }
                    }
                }
                else
                {
                    // Normal forward play fires events in the half-open range from last time up to
                    // new time. An event exactly at the new time fires on the next frame instead.
                    if (eventTime >= lastAnimationTime && eventTime < newCurAnimationTime)
                    {
                        OnEvent(e);
                    }
                }
            }

            // Walks backward so RemoveAt does not skip the next entry. An effect whose state
            // reaches 0 is uninitialised and dropped.
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect effect = effects[i] as c_effect;
                effect.StepProcess();
                if (effect.m_i32State == 0)
                {
                    effect.UnInit();
                    effects.RemoveAt(i);
                }

            }

            bool animationEnd = false;

            // A backward move of the clip time counts as the clip ending. This covers both a
            // natural wrap and a loop jump-back.
            if (newCurAnimationTime < lastAnimationTime)
            {
                animationEnd = true;
            }

            lastAnimationTime = newCurAnimationTime;

            // While looping, the end event is never raised; only the loop timer advances.
            if (_loop.loop)
            {
                _loop.step(vDeltaTime);

                if (_loop.loopEnded())
                {
                    // When the section ends exactly at start_time, the clip time and
                    // lastAnimationTime both move 0.01 s past it. This keeps an event placed at
                    // start_time out of the next frame's range check.
                    if (currentAnimationState.time % currentAnimationState.length == _loop.start_time)
                    {
                        SetAnimationTime(_loop.start_time + 0.01f);
                        lastAnimationTime = _loop.start_time + 0.01f;
                    }

                    _loop.reset();
                }
            }
            else
            {
                // END_ANIMATION_EVENT reaches OnEndEvent only for non-looping play after a wrap.
                // With the Loop wrap mode that happens on every cycle.
                if (animationEnd)
                {
                    OnEvent(END_ANIMATION_EVENT);
                }
            }
        }

        public float GetPositionX()
        {
            var pos = gameObject.transform.position;
            return pos.x;
        }

        /// <summary>
        /// Looks the clip up by the name GameUtils.GetStringValue gives for ma, and returns false
        /// when the Animation component has no such clip.
        /// </summary>
        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            Animation animation = gameObject.GetComponent<Animation>();
            string aniName = GameUtils.GetStringValue(ma);

            AnimationState state = animation[aniName];
            if (state == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Freezes the clip by setting its speed to 0. Resume sets the speed back to timeScale, not
        /// to any speed in use before the pause.
        /// </summary>
        public void Pause()
        {
            if (currentAnimationState != null)
            {
                currentAnimationState.speed = 0;
            }
        }

        public void Resume()
        {
            if (currentAnimationState != null)
            {
                currentAnimationState.speed = timeScale;
            }
        }

        /// <summary>
        /// Does nothing, leaving the current clip and events in place, when the clip is missing.
        /// OnAnimationChange runs before the switch, so overrides still see the old clip. Stop then
        /// Play restarts the clip from the start.
        /// </summary>
        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                OnAnimationChange();

                Animation animation = gameObject.GetComponent<Animation>();
                string aniName = GameUtils.GetStringValue(ma);

                animation.Stop();
                animation.Play(aniName);
                current_animation = ma;
                currentAnimationState = animation[aniName];
                currentAnimationState.wrapMode = mode;
                currentAnimationState.speed = timeScale;

                // Events must be rebuilt after current_animation is updated, because the rebuild
                // filters on it. Both velocities are cleared so movement from the old clip's speed
                // events does not carry over.
                ResetAnimationEvents();

                _hurt_speed.clear();
                _speed.clear();
            }
        }

        /// <summary>
        /// Same as ToAnimation except that it cross-fades from the playing clip instead of stopping
        /// it.
        /// </summary>
        public void Blend(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                OnAnimationChange();

                Animation animation = gameObject.GetComponent<Animation>();
                string aniName = GameUtils.GetStringValue(ma);

                animation.CrossFade(aniName);
                current_animation = ma;
                currentAnimationState = animation[aniName];
                currentAnimationState.wrapMode = mode;
                currentAnimationState.speed = timeScale;

                ResetAnimationEvents();

                _hurt_speed.clear();
                _speed.clear();
            }
        }

        protected virtual void OnAnimationChange()
        {
        }

        /// <summary>
        /// Clears the attack set by OnAttackEvent; id 0 is never given out by GetNextId, which
        /// starts at 1.
        /// </summary>
        public void ResetAttack()
        {
            _attackEvent = null;
            _attack_id = 0;
            _attack_cooling = 0;
        }

        /// <summary>
        /// Rebuilds the event list for current_animation and clears the loop state and last time.
        /// Events are added effect, sound, attack, speed, loop, and DoUpdate fires them in list
        /// order, so events sharing a time follow this order.
        /// </summary>
        protected void ResetAnimationEvents()
        {
            _loop.reset();

            lastAnimationTime = -1;
            animationEvents.Clear();            

            if (config != null && config.effect_events != null)
            {
                foreach (EffectEvent e in config.effect_events)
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
                foreach (RoleAttackEvent e in config.attack_events)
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

        /// <summary>
        /// Dispatches on the exact runtime type. An instance of a subclass of these event types
        /// matches no branch and is ignored.
        /// </summary>
        protected void OnEvent(BaseAnimationEvent e)
        {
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

        /// <summary>
        /// Only the first loop event takes effect while a loop is active. The section starts at the
        /// event's own time and runs for its interval, with loopTime as the total duration.
        /// </summary>
        protected void OnLoopEvent(LoopEvent e)
        {
            if (!_loop.loop)
            {
                _loop.loop = true;
                _loop.start_time = e.time;
                _loop.interval = e.interval;
                _loop.left_time = e.loopTime;
            }
        }

        /// <summary>
        /// Copies the event's velocity and cooling into _speed, which UpdatePosition then steps and
        /// applies.
        /// </summary>
        protected void OnSpeedEvent(SpeedEvent e)
        {
            _speed.cooling = e.speed.cooling;
            _speed.speed = e.speed.speed;
        }

        /// <summary>
        /// Every attack event gets a fresh id from the shared counter, and _attack_cooling starts
        /// at the event's lastingTime.
        /// </summary>
        protected void OnAttackEvent(RoleAttackEvent e)
        {
            _attackEvent = e;
            _attack_id = GetNextId();
            _attack_cooling = _attackEvent.lastingTime;
        }

        protected virtual void OnEndEvent(EndAnimationEvent e)
        {

        }

        /// <summary>
        /// Uses one AudioSource on the main camera for all sounds, adding it the first time it is
        /// missing.
        /// </summary>
        protected virtual AudioSource GetAudioSource()
        {
            var cameraObject = Camera.main.gameObject;
            var audioSource = cameraObject.GetComponent<AudioSource>();

            if (audioSource == null)
            {
                audioSource = cameraObject.AddComponent<AudioSource>();
            }

            return audioSource;
        }

        /// <summary>
        /// Nothing plays when the fight is silent. With a non-empty second set,
        /// GameUtils.RandInt(2) picks between the two sets, 0 meaning the first. Every clip in the
        /// chosen set plays at once.
        /// </summary>
        protected void OnSoundEvent(SoundEvent e)
        {
            if (Fight.Slient)
            {
                return;
            }

            var audioSource = GetAudioSource();


            if (e.sounds2 != null && e.sounds2.Length > 0)
            {
                int v = GameUtils.RandInt(2);
                if (v == 0)
                {
                    if (e.sounds != null)
                    {
                        foreach (var clip in e.sounds)
                        {
                            Audior.PlayOneShot(audioSource, clip);
                        }
                    }
                }
                else
                {
                    if (e.sounds2 != null)
                    {
                        foreach (var clip in e.sounds2)
                        {
                            Audior.PlayOneShot(audioSource, clip);
                        }
                    }
                }
            }
            else
            {
                if (e.sounds != null)
                {
                    foreach (var clip in e.sounds)
                    {
                        Audior.PlayOneShot(audioSource, clip);
                    }
                }
            }
        }

        /// <summary>
        /// World effects are handed to the fight at the current position and rotation and do not
        /// follow the character. Otherwise AddEffect attaches the effect to this object.
        /// </summary>
        protected void OnEffectEvent(EffectEvent e)
        {
            if(e.world)
            {
                Fight.AddEffect(e.effect, gameObject.transform.position, gameObject.transform.rotation, e.lifeTime, null);
            }
            else
            {
                AddEffect(e.effect, e.lifeTime);
            }
        }

        /// <summary>
        /// The effect is parented to this object so it moves with it, and is kept in effects until
        /// DoUpdate sees its state reach 0 or DestroyEffects runs. It takes the current timeScale
        /// once, at creation.
        /// </summary>
        public c_effect AddEffect(GameObject effect, float lifeTime = 0)
        {
            c_effect o = new c_effect();
            o.m_timeScale = timeScale;
            o.Init(effect, 0, false, lifeTime);
            o.m_vEffectInst.transform.parent = gameObject.transform;
            o.PlayEffect(gameObject.transform.position, gameObject.transform.rotation);
            effects.Add(o);

            Fight.SetLayer(o.m_vEffectInst);

            return o;
        }

        private static int GetNextId()
        {
            _id_index++;
            return _id_index;
        }

        /// <summary>
        /// Uninitialises every tracked effect, whatever its state, then empties the list.
        /// </summary>
        protected void DestroyEffects()
        {
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect e = effects[i] as c_effect;
                e.UnInit();
            }

            effects.Clear();
        }

        /// <summary>
        /// One shared instance for all characters, passed to OnEndEvent whenever a non-looping clip
        /// wraps.
        /// </summary>
        private static EndAnimationEvent END_ANIMATION_EVENT = new EndAnimationEvent();

        /// <summary>
        /// Effects are released before the GameObject they are parented to is destroyed.
        /// </summary>
        public virtual void Destroy()
        {
            DestroyEffects();
            GameUtils.Destroy(gameObject);
        }
		
		/// <summary>
		/// Checks the five weapon lists in order, so a later match wins. For example, a name found
		/// in lists 2 and 4 gives index 3. A name in no list falls back to index 0.
		/// </summary>
		public void SetRoleWeaponSkin(string vSkinName)
        {
            int iIndex = 0;
            var man60 = gameObject.GetComponent<js_role_config>();
            if(man60 == null)
            {
                return;
            }
            
            if(IsSame(vSkinName, man60.m_pBoneWeapon01NameList))
            {
                iIndex = 0;
            }
            
            if(IsSame(vSkinName, man60.m_pBoneWeapon02NameList))
            {
                iIndex = 1;
            }
            
            if(IsSame(vSkinName, man60.m_pBoneWeapon03NameList))
            {
                iIndex = 2;
            }
            
            if(IsSame(vSkinName, man60.m_pBoneWeapon04NameList))
            {
                iIndex = 3;
            }
            
            if(IsSame(vSkinName, man60.m_pBoneWeapon05NameList))
            {
                iIndex = 4;
            }
            
            SetRoleWeaponSkin(iIndex);
        }

        /// <summary>
        /// Hides the meshes of all five weapon lists, then shows the list for iIndex. An index
        /// outside 0 to 4 leaves every weapon hidden.
        /// </summary>
        public void SetRoleWeaponSkin(int iIndex)
        {            
            var man60 = gameObject.GetComponent<js_role_config>();
            if(man60)
            {
                SetCharSkin(0, man60.m_pBoneWeapon01NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneWeapon02NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneWeapon03NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneWeapon04NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneWeapon05NameList, gameObject);
            }
            
            switch(iIndex)
            {
                case 0:
                {
                    SetCharSkin(1, man60.m_pBoneWeapon01NameList, gameObject);
                    break;
                }
                
                case 1:
                {
                    SetCharSkin(1, man60.m_pBoneWeapon02NameList, gameObject);
                    break;
                }
                
                case 2:
                {
                    SetCharSkin(1, man60.m_pBoneWeapon03NameList, gameObject);
                    break;
                }
                
                case 3:
                {
                    SetCharSkin(1, man60.m_pBoneWeapon04NameList, gameObject);
                    break;
                }
                
                case 4:
                {
                    SetCharSkin(1, man60.m_pBoneWeapon05NameList, gameObject);
                    break;
                }
                
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Dress version of the same pattern: hide all five lists, then show the one for iIndex.
        /// Other values hide all of them.
        /// </summary>
        public void SetRoleDressSkin(int iIndex)
        {
            var man60 = gameObject.GetComponent<js_role_config>();
            if(man60)
            {
                SetCharSkin(0, man60.m_pBoneDress01NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneDress02NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneDress03NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneDress04NameList, gameObject);
                SetCharSkin(0, man60.m_pBoneDress05NameList, gameObject);
            }
            
            switch(iIndex)
            {
                case 0:
                    SetCharSkin(1, man60.m_pBoneDress01NameList, gameObject);
                    break;
                        
                case 1:
                    SetCharSkin(1, man60.m_pBoneDress02NameList, gameObject);
                    break;
                    
                case 2:
                    SetCharSkin(1, man60.m_pBoneDress03NameList, gameObject);
                    break;
                    
                case 3:
                    SetCharSkin(1, man60.m_pBoneDress04NameList, gameObject);
                    break;
                    
                case 4:
                    SetCharSkin(1, man60.m_pBoneDress05NameList, gameObject);
                    break;
                    
                default:
                    break;
            }
        }

        /// <summary>
        /// Passing -1 hides every dress list. Then the single child named vSkinName is shown,
        /// whether or not it belongs to a list.
        /// </summary>
        public void SetRoleDressSkin(string vSkinName)
        {
            SetRoleDressSkin(-1);
            SetCharSkin(1, vSkinName, gameObject);
        }
		
		/// <summary>
		/// Finds the child by name or path under vObject and turns its SkinnedMeshRenderer on for
		/// any nonzero flag and off for 0. A missing child or renderer is skipped silently.
		/// </summary>
		public void SetCharSkin(int blEnable, string vSkinName, GameObject vObject)
        {
            var animation = vObject.transform.Find(vSkinName);
            if(!animation)
            {
                return;
            }
            
            var mesh = animation.gameObject.GetComponent<SkinnedMeshRenderer>();
            if(mesh)
            {
                if(blEnable != 0)
                {
                    mesh.enabled = true;
                }
                else
                {
                    mesh.enabled = false;
                }
            }
        }
        
        /// <summary>
        /// Applies the same flag to each name in the array in turn.
        /// </summary>
        public void SetCharSkin(int blEnable, string[] vpSkinName, GameObject vObject)
        {
            for(int i=0; i<vpSkinName.Length; i++)
            {
                SetCharSkin(blEnable, vpSkinName[i], vObject);
            }
        }
        
        /// <summary>
        /// Body skin swap: hides the normal list and the five dead lists, then shows the one for
        /// iIndex. CHAR_SKIN.END or other values leave all of them hidden.
        /// </summary>
        public void SetCharSkin(CHAR_SKIN iIndex, GameObject vObject)
        {
            var man60 = vObject.GetComponent<js_role_config>();
            if(man60)
            {
                SetCharSkin(0, man60.m_pBoneNormalNameList, vObject);
                SetCharSkin(0, man60.m_pBoneDead1NameList,  vObject);
                SetCharSkin(0, man60.m_pBoneDead2NameList,  vObject);
                SetCharSkin(0, man60.m_pBoneDead3NameList,  vObject);
                SetCharSkin(0, man60.m_pBoneDead4NameList,  vObject);
                SetCharSkin(0, man60.m_pBoneDead5NameList,  vObject);
            }
            
            switch(iIndex)
            {
                case CHAR_SKIN.NORMAL:
                    SetCharSkin(1, man60.m_pBoneNormalNameList, vObject);
                    break;
                
                case CHAR_SKIN.DEAD01:
                    SetCharSkin(1, man60.m_pBoneDead1NameList, vObject);
                    break;
                
                case CHAR_SKIN.DEAD02:
                    SetCharSkin(1, man60.m_pBoneDead2NameList, vObject);
                    break;
                
                case CHAR_SKIN.DEAD03:
                    SetCharSkin(1, man60.m_pBoneDead3NameList, vObject);
                    break;
                
                case CHAR_SKIN.DEAD04:
                    SetCharSkin(1, man60.m_pBoneDead4NameList, vObject);
                    break;

                case CHAR_SKIN.DEAD05:
                    SetCharSkin(1, man60.m_pBoneDead5NameList, vObject);
                    break;
                
                default:
                    break;
            }
        }
        
        /// <summary>
        /// CHAR_SKIN.END falls to the default case, so all body lists stay hidden before the single
        /// named child is shown.
        /// </summary>
        public void SetCharSkin(string vSkinName, GameObject vObject)
        {
            SetCharSkin(CHAR_SKIN.END, vObject);
            SetCharSkin(1, vSkinName, vObject);
        }
        
        /// <summary>
        /// String.Compare with two arguments is case-sensitive and culture-aware, and a result of 0
        /// counts as a match. An empty array returns false.
        /// </summary>
        public bool IsSame(string vSkinName, string[] vpSkinName)
        {
            for(int i=0; i<vpSkinName.Length; i++)
            {
                if(0 == String.Compare(vSkinName, vpSkinName[i]))
                {
                    return true;
                }
                
            }
            
            return false;
        }
    }
}
