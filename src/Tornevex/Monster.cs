/*
 * A fight-scene monster wraps a pooled model. Init fetches the model and parents it to the fight.
 * Setting Attribute reads HP from key 1 and fetches an HP bar parented to the fight. DoUpdate
 * keeps the monster ahead of the hero and moves the bar over it in screen space. ToDie can swap in
 * a dead model, plays a death animation, notifies the fight and releases the bar. When the death
 * animation ends, OnEndEvent sinks the model and sets IsDisposed. Destroy returns every held
 * object to the pool.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex {
    public class HurtValue {
        public int id;
        public int count;
        public float lastTime;

        public void reset(int id) {
            this.id = id;
            count = 0;
            lastTime = 0f;
        }
    }

    public class Monster : GenericObject {
        private Slider hpBar;
        public HurtValue hurtValue = new HurtValue();
        string monsterName;

        private LevelWaveMonster m_data;

        GameObject oldGameObject = null;

        private RectTransform fightTransform = null;

        private Vector3 hpBarOffset;

        bool _isDie = false;

        public bool IsDisposed {
            get {
                return _isDisposed;
            }
        }

        bool _isBoss = false;
        bool _isDisposed = false;

        public bool IsBoss {
            get { return _isBoss; }
            set { _isBoss = value; }
        }

        public bool IsDie {
            get {
                return _isDie;
            }
        }

        public override BigInteger CurrentHp {
            get {
                return _currentHp.Value;
            }

            // The fraction is computed in integer percent: 37 of 120 HP gives 3700/120 = 30, so
            // the bar shows 0.30. A MaxHp of zero or less shows an empty bar and avoids dividing
            // by zero.
            set {
                _currentHp = value;
                if (hpBar != null) {
                    if (MaxHp > 0)
                        hpBar.value = BigInteger.ToInt32(_currentHp.Value * 100 / MaxHp) / 100f;
                    else
                        hpBar.value = 0;
                }
            }
        }

        public override GameAttribute Attribute {
            get {
                return _attribute;
            }
            // Needs Fight set by Init first, since the bar is parented to Fight.transform. IsBoss
            // must already be set for the bar to be hidden.
            set {
                _attribute = value;
                _currentHp = (EncryptBigInteger)_attribute.Get(1);
                hpBar = Singleton<ResourcePool>.Instance.GetGameObject("UI/Common/", "HpBar").GetComponent<Slider>();
                hpBar.value = (float)1;
                hpBar.transform.SetParent(Fight.transform, false);
                UpdateHpBar();

                if (IsBoss)
                    hpBar.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Projects the point height units above the monster to the viewport and scales it by the
        /// fight rect size. x is then shifted by half the width, so viewport centre maps to 0; y is
        /// not shifted. For example, size 1000x600 and viewport (0.5, 0.8) give (0, 480).
        /// </summary>
        public override Vector3 GetScreenUpPosition() {
            // The rect is cached and cleared in DestroyHpBar.
            if (fightTransform == null) {
                fightTransform = Fight.gameObject.GetComponent<RectTransform>();
            }
            Vector2 halfRect = fightTransform.sizeDelta;
            Vector3 offset = new Vector3(-halfRect.x / 2, 0, 0);
            Vector3 upPos = Fight.LayerCamera.WorldToViewportPoint(gameObject.transform.position + hpBarOffset);
            upPos.z = 0;
            upPos.x *= fightTransform.sizeDelta.x;
            upPos.y *= fightTransform.sizeDelta.y;
            return offset + upPos;
        }

        private void UpdateHpBar() {
            if (hpBar != null) {
                hpBar.transform.localPosition = GetScreenUpPosition();
                // The colour is re-picked each update from the current bar fraction.
                Color color = GameUtils.GetHpBarColor(hpBar.value);
                hpBar.fillRect.GetComponent<Image>().color = color;
            }
        }

        public Vector3 HpBarPosition {
            get {
                if (hpBar != null) {
                    return hpBar.transform.position;
                }
                return Vector3.zero;
            }
        }

        /// <summary>
        /// Must run before Attribute is assigned.
        /// </summary>
        public void Init(PVEFight fight, Vector3 position, Quaternion rotation, LevelWaveMonster monster) {
            Fight = fight;
            m_data = monster;
            hpBarOffset = new Vector3(0, m_data.height, 0);
            monsterName = monster.name;
            gameObject = Singleton<ResourcePool>.Instance.GetMonster(monsterName, position, rotation);
            if (Fight != null) {
                Fight.SetParent(gameObject);
            }
            InitGameObject(gameObject);
            // config comes from the fetched model and is used later by sounds, death and Destroy.
            config = gameObject.GetComponent<RoleConfig>();
        }

        public void InitGameObject(GameObject gameObject) {
            Renderer renderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (renderer) {
                // Only the first SkinnedMeshRenderer is touched. Shadow casting is turned off only
                // in highSpeed, while receiving shadows is always off.
                if (Setting.GetInstance().highSpeed) {
                    renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
                renderer.receiveShadows = false;
            }
        }

        public void PlayDefaultHittedSound() {
            // A silent fight skips sound entirely; otherwise every configured clip plays at once.
            if (Fight.Slient) {
                return;
            }

            if (config.hitted_sounds != null) {
                foreach (AudioClip clip in config.hitted_sounds) {
                    Audior.PlayOneShot(GetAudioSource(), clip);
                }
            }
        }

        /// <summary>
        /// Keeps the monster at least min_distance ahead in +x. With the hero at 10, min 3 and the
        /// monster at 12, it moves to 13. A dead monster is never pushed.
        /// </summary>
        public void CorrectPosition() {
            if (!IsDie) {
                float heroPosX = Fight.M_RolePlayer.GetPositionX();
                if (GetPositionX() - heroPosX < Fight.min_distance) {
                    Vector3 pos = gameObject.transform.position;
                    pos.x = heroPosX + Fight.min_distance;
                    gameObject.transform.position = pos;
                }
            }
        }

        /// <summary>
        /// After the death animation ends, the model waits 2s, sinks 3 units over 1s, then is
        /// marked disposed. Otherwise any finished non-walk, non-run animation returns to walk.
        /// </summary>
        protected override void OnEndEvent(EndAnimationEvent e) {
            if (_isDie) {
                LeanTween.moveY(gameObject, gameObject.transform.position.y - 3, 1f).setDelay(2).setOnComplete(Disappeared);
            }
            else if (current_animation != MODEL_ANIMATION.MONSTER_ANIMATION_WALK && current_animation != MODEL_ANIMATION.MONSTER_ANIMATION_RUN) {
                ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
            }
        }

        private void Disappeared() {
            _isDisposed = true;
        }

        public override void DoUpdate() {
            base.DoUpdate();
            // Position is corrected before the bar is placed, so the bar follows the corrected
            // spot.
            CorrectPosition();
            UpdateHpBar();
        }

        /**
         * 立即死亡
         **/
        public void ToDie(MODEL_ANIMATION[] deads) {
            // The flag makes repeat calls do nothing.
            if (_isDie == false) {
                _isDie = true;
                if (config.deadGameObject != null) {
                    // The living model is hidden, not released, so Destroy can later return it
                    // under its own pool key.
                    oldGameObject = gameObject;
                    oldGameObject.SetActive(false);
                    gameObject = Singleton<ResourcePool>.Instance.GetGameObject(config.deadGameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Fight.SetLayer(gameObject);
                    InitGameObject(gameObject);
                    if (Fight != null) {
                        Fight.SetParent(gameObject);
                    }
                }
                // A random entry is chosen. If the model lacks it, DEAD1 is played without a
                // check. A null or empty array leaves the current animation running.
                if (deads != null && deads.Length > 0) {
                    int index = GameUtils.RandInt(deads.Length);
                    MODEL_ANIMATION deadAnimation = deads[index];
                    if (HasAnimation(deadAnimation)) {
                        ToAnimation(deadAnimation);
                    }
                    else {
                        deadAnimation = MODEL_ANIMATION.MONSTER_ANIMATION_DEAD1;
                        ToAnimation(deadAnimation);
                    }
                }
                Fight.MonsterDie(gameObject.transform.position, gameObject.transform.rotation, _isBoss);
                DestroyHpBar();
            }
        }

        /// <summary>
        /// Unlike ToAnimation, walk blends in when interrupting a SHOUJI animation. Run and SHOUJI
        /// animations blend rather than switch, and a missing animation falls back to walk.
        /// </summary>
        public void BossToAnimation(MODEL_ANIMATION animation) {
            switch (animation) {
                case MODEL_ANIMATION.MONSTER_ANIMATION_WALK:
                    if (InAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI1) || InAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI2) || InAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI3)) {
                        Blend(animation, WrapMode.Loop);
                    }
                    else {
                        ToAnimation(animation, WrapMode.Loop);
                    }
                    break;
                case MODEL_ANIMATION.MONSTER_ANIMATION_RUN:
                    if (HasAnimation(animation)) {
                        Blend(animation, WrapMode.Loop);
                    }
                    else {
                        ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
                    }
                    break;
                default:
                    if (HasAnimation(animation)) {
                        if (animation == MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI1 || animation == MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI2 || animation == MODEL_ANIMATION.MONSTER_ANIMATION_SHOUJI3) {
                            Blend(animation, WrapMode.Once);
                        }
                        else {
                            ToAnimation(animation, WrapMode.Once);
                        }
                    }
                    else {
                        ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
                    }
                    break;
            }
        }

        /// <summary>
        /// Walk loops; run loops if present, else walk. Others play once if present, else walk. The
        /// walk case calls the two-argument overload, which ends the recursion.
        /// </summary>
        public void ToAnimation(MODEL_ANIMATION animation) {
            switch (animation) {
                case MODEL_ANIMATION.MONSTER_ANIMATION_WALK:
                    ToAnimation(animation, WrapMode.Loop);
                    break;
                case MODEL_ANIMATION.MONSTER_ANIMATION_RUN:
                    if (HasAnimation(animation)) {
                        ToAnimation(animation, WrapMode.Loop);
                    }
                    else {
                        ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
                    }
                    break;
                default:

                    if (HasAnimation(animation)) {
                        ToAnimation(animation, WrapMode.Once);
                    }
                    else {
                        ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
                    }
                    break;
            }
        }

        /// <summary>
        /// The bar goes back under the same path it was fetched from. Nulling it stops CurrentHp
        /// and UpdateHpBar from touching it and makes repeat calls harmless.
        /// </summary>
        private void DestroyHpBar() {
            if (hpBar != null) {
                Singleton<ResourcePool>.Instance.DestroyGameObject("UI/Common/HpBar", hpBar.gameObject);
                hpBar = null;
                fightTransform = null;
            }
        }

        public override void Destroy() {
            DestroyHpBar();
            DestroyEffects();
            // After a dead-model swap, both the hidden living model and the dead model are
            // returned, each under its own key.
            if (oldGameObject != null) {
                Singleton<ResourcePool>.Instance.DestroyGameObject("prefabs/char/fight/monster/" + monsterName, oldGameObject);
                Singleton<ResourcePool>.Instance.DestroyGameObject(config.deadGameObject, gameObject);
            }
            else {
                Singleton<ResourcePool>.Instance.DestroyGameObject("prefabs/char/fight/monster/" + monsterName, gameObject);
            }
        }
    }
}
