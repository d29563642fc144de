/*
 * Runs a side-scrolling PVE battle that a dedicated camera renders into a RenderTexture, which
 * this RawImage then displays. Awake builds the render root and camera. SetUpPlayer, SetUpPet and
 * SetUpTail create the actors. SetUpWave picks a LevelWave and asks StageLoader to load its stage,
 * and LoadWaveComplete sets _wave_loaded, which gates both Update and LateUpdate. Each frame,
 * Update ticks the actors, batches taps and pet auto-attacks into Fire calls, spawns monsters on a
 * timer, prunes disposed monsters and checks for wave completion. LateUpdate shifts the whole
 * scene back once the player passes the level's unit_distance, then eases the camera; results are
 * reported through the Action_ callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/PVEFight")]
    public class PVEFight : RawImage
    {
        /// <summary>
        /// Layer that every spawned battle object is moved to; the battle camera's cullingMask is
        /// built as 1 &lt;&lt; this value, so with 15 it draws only layer 15.
        /// </summary>
        private int _layer_value = 15;
        /// <summary>
        /// Minimum seconds between batched Fire calls in Update; shots that pile up in
        /// left_fireCount inside this window are sent as a single Fire(count).
        /// </summary>
        static float MIN_FIRE_INTERVAL = 0.1f;
        /// <summary>
        /// Automatic shots per second while not idle; Update turns it into an interval of 1/n
        /// seconds, so 4 adds one pending shot every 0.25 s, and 0 turns auto-attack off.
        /// </summary>
        EncryptInt _pet_auto_attack_per_sec = 0;
        float _last_auto_fire = 0f;
        BattleCameraConfig[] camera_configs;
        GameObject _rendering;
        RolePlayer _rolePlayer;
        PetObject _pet;
        TailObject _tail;
        /// <summary>
        /// Holds Monster objects, including dead ones, until they report IsDisposed or a clear
        /// removes them; _coins holds the pooled coin GameObjects created by AddCoin.
        /// </summary>
        ArrayList _monsters = new ArrayList();
        ArrayList _coins = new ArrayList();
        Camera layer_camera;
        Vector3 offset = new Vector3();
        /// <summary>
        /// Lerp speed per second used by UpdateCamera; with damping 3 and a 0.016 s frame, the
        /// camera covers about 4.8% of the remaining gap each frame.
        /// </summary>
        float damping = 3.0f;
        public float min_distance = 2.0f;

        /// <summary>
        /// Copied into every effect created by AddEffect, so changing it affects only effects
        /// created afterwards.
        /// </summary>
        EncryptFloat timeScale = 1.5f;
        bool _paused = false;

        LevelWave levelWave;
        EncryptBool _wave_completed = false;
        /// <summary>
        /// Time.time of the last spawn attempt that passed the interval check in ProduceMonster,
        /// whether or not a monster was actually spawned.
        /// </summary>
        float lastProduceTime = 0;

        /// <summary>
        /// Seconds that must pass between spawn attempts; _max_live_count caps how many monsters
        /// may be alive at once before spawning pauses.
        /// </summary>
        EncryptFloat _produceInterval = 0.5f;
        EncryptInt _max_live_count = 5;

        protected ArrayList effects = new ArrayList();
        /// <summary>
        /// Effects in this list are also moved forward each frame by UpdateEffect and explode once
        /// they drop to y &lt;= 0; effects in the other list are only ticked and retired.
        /// </summary>
        protected ArrayList fire_effects = new ArrayList();

        /// <summary>
        /// FIFO of ClickCount entries, each stamped with Time.time when Fire ran; HandleClickCount
        /// drops entries older than one second, so the sum of the rest is the rolling
        /// shots-per-second figure.
        /// </summary>
        Queue _clickStack = new Queue();
        /// <summary>
        /// Best rolling one-second shot total seen so far; it only ever rises, and each rise is
        /// reported through _max_click_action.
        /// </summary>
        int _max_click_per_sec = 0;
        System.Action<int> _max_click_action;
        System.Action<int> _wave_complete_action;
        System.Action<int, int, Vector3> _monster_die_action;
        System.Action<BigInteger, BigInteger> _boss_hp_action;
        /// <summary>
        /// When enabled, a tap can drop a coin near the player, limited by _last_touch_drop_time
        /// and _touch_drop_interval to at most one coin per 0.5 s.
        /// </summary>
        bool _touch_get_enabled = false;
        float _last_touch_drop_time = 0f;
        float _touch_drop_interval = 0.5f;
        Stack _pop_hurts = new Stack();
        bool _active = false;

        public int PetAutoAttackPerSec
        {
            get { return _pet_auto_attack_per_sec.Value; }
            set { _pet_auto_attack_per_sec.Value = value; }
        }

        public bool WaveComplete
        {
            get { return _wave_completed.Value; }
        }

        public float ProduceInterval
        {
            get { return _produceInterval.Value; }
        }

        public float max_live_count
        {
            get { return _max_live_count.Value; }
        }

        /// <summary>
        /// When true, Update skips auto-attack, hurt-number cleanup, spawning, click tracking and
        /// the wave-over check, and OnTouch ignores taps; actors and effects keep updating.
        /// </summary>
        public bool idle
        {
            get;
            set;
        }

        public bool Slient
        {
            get;
            set;
        }

        public void SetCameraEnabled(bool enabled)
        {
            layer_camera.enabled = enabled;
        }

        /// <summary>
        /// Sets the flag that makes Update and LateUpdate return early and OnTouch ignore input,
        /// then pauses each actor and every listed monster, dead ones included.
        /// </summary>
        public void Pause()
        {
            _paused = true;
            if (_tail != null)
                _tail.Pause();
            if (_pet != null)
                _pet.Pause();
            if (_rolePlayer != null)
                _rolePlayer.Pause();
            int i = 0, j = _monsters.Count;
            Monster m;
            for (; i < j; i++)
            {
                m = _monsters[i] as Monster;
                m.Pause();
            }
        }

        /// <summary>
        /// Mirror of Pause: clears the flag and resumes the same set of actors and monsters.
        /// </summary>
        public void Resume()
        {
            _paused = false;
            if (_tail != null)
                _tail.Resume();
            if (_pet != null)
                _pet.Resume();
            if (_rolePlayer != null)
                _rolePlayer.Resume();
            int i = 0, j = _monsters.Count;
            Monster m;
            for (; i < j; i++)
            {
                m = _monsters[i] as Monster;
                m.Resume();
            }
        }

        public bool IsPause()
        {
            return _paused;
        }

        /// <summary>
        /// Uses ClearMonsters without clearAll, which destroys disposed and still-living monsters
        /// but keeps dead ones that are not yet disposed, then makes every tracked coin Eat.
        /// </summary>
        public void GiveUp()
        {
            ClearMonsters();
            ClearCoins();
        }

        /// <summary>
        /// Count of pending shots; taps in OnTouch and auto-attack in Update add to it, and Update
        /// flushes it into Fire and resets it to 0.
        /// </summary>
        public int left_fireCount
        {
            get { return _left_fireCount.Value; }
            set { _left_fireCount.Value = value; }
        }

        EncryptInt _left_fireCount = 0;

        public bool TouchGetEnabled
        {
            get { return _touch_get_enabled; }
            set { _touch_get_enabled = value; }
        }

        public int LayerValue
        {
            get { return _layer_value; }
        }

        public Camera LayerCamera
        {
            get { return layer_camera; }
        }

        public GameObject Rendering
        {
            get { return _rendering; }
        }

        public System.Action<int> Action_MaxClick
        {
            set { _max_click_action = value; }
        }

        public System.Action<int> Action_WaveComplete
        {
            set { _wave_complete_action = value; }
        }

        public System.Action<int, int, Vector3> Action_MonsterDie
        {
            set { _monster_die_action = value; }
        }

        public System.Action<BigInteger, BigInteger> Action_BossHp
        {
            set { _boss_hp_action = value; }
        }

        public LevelWave M_LevelWave
        {
            get { return levelWave; }
        }

        public float TimeScale
        {
            get { return timeScale.Value; }
            set { timeScale.Value = value; }
        }

        public ArrayList Monsters
        {
            get { return _monsters; }
        }

        public TailObject M_TailObject
        {
            get { return _tail; }
            set { _tail = value; }
        }         

        public RolePlayer M_RolePlayer
        {
            get { return _rolePlayer; }
            set { _rolePlayer = value; }
        }

        public PetObject M_Pet
        {
            get { return _pet; }
            set { _pet = value; }
        }

        public int CameraIndex
        {
            get { return _current_camera_index; }
            set { _current_camera_index = value; }
        }

        /// <summary>
        /// 设置角色动画速度
        /// </summary>
        public float RoleTimeScale
        {
            set
            {
                if (_rolePlayer != null)
                    _rolePlayer.TimeScale = value;
            }
        }     
        
        /// <summary>
        /// For a monster built elsewhere: it is attached to this fight, tracked for updates and
        /// clears, and moved onto the battle layer.
        /// </summary>
        public void AddMonster(Monster monster)
        {
            monster.Fight = this;
            _monsters.Add(monster);

            SetLayer(monster.gameObject);
        }

        public void SetParent(GameObject go)
        {
            go.transform.parent = _rendering.transform;
        }

        /// <summary>
        /// Creates and initialises a monster for this fight at the given pose from a wave config,
        /// plays its entry animation, tracks it, and puts it on the battle layer.
        /// </summary>
        public Monster AddMonster(Vector3 position, Quaternion rotation, LevelWaveMonster m)
        {
            Monster monster = new Monster();
            monster.Init(this, position, rotation, m);
            _monsters.Add(monster);
            monster.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_INTO);
            SetLayer(monster.gameObject);
            return monster;
        }

        /// <summary>
        /// Convenience overload that places the player at the origin with GameUtils.ROLE_ROTATION.
        /// </summary>
        public void SetUpPlayer(GameAttribute attr, int roleIndex, string dressName, string weaponName,
            string horseDressName, string horseWeaponName, string fashionWeaponName, bool up_horse)
        {
            SetUpPlayer(attr, Vector3.zero, GameUtils.ROLE_ROTATION, roleIndex, dressName, weaponName,
                horseDressName, horseWeaponName, fashionWeaponName, up_horse); 
        }

        /// <summary>
        /// Does nothing if a player already exists, so a second call cannot replace it. The shared
        /// pools are registered before the player is created, and the player's own pools
        /// afterwards.
        /// </summary>
        public void SetUpPlayer(GameAttribute attr, Vector3 position, Quaternion rotation, int roleIndex, string dressName, string weaponName,
            string horseDressName, string horseWeaponName, string fashionWeaponName, bool up_horse)
        {
            if (_rolePlayer != null)
                return;
            PoolResource();
            RolePlayer player = new RolePlayer();
            player.Init(this, position, rotation, roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName);
            player.Attribute = attr;
            _rolePlayer = player;
            player.Up_Horse = up_horse;
            offset = layer_camera.transform.position - _rolePlayer.gameObject.transform.position;
            player.PoolResource();
            SetLayer(player.gameObject);
        }

        /// <summary>
        /// Null transforms are ignored; otherwise the transform and all of its children are moved
        /// to LayerValue so that only the battle camera renders them.
        /// </summary>
        public void SetLayer(Transform transform)
        {
            if (transform != null)
            {
                //将所有子物体的层级设为指定层
                GameUtils.ChangeLayersRecursively(transform, LayerValue);
            }
        }

        public void SetLayer(GameObject gameObject)
        {
            if (gameObject != null)
            {
                SetLayer(gameObject.transform);
            }
        }

        /// <summary>
        /// Registers pools for coins, HP bars and four hurt-text prefabs. All four hurt-text
        /// prefabs share PoolType.HURT_NUMBER, and only the coin pool passes true as the last
        /// argument.
        /// </summary>
        public void PoolResource()
        {
            Singleton<ResourcePool>.Instance.AddPool("prefabs/common/", "Coin1", 10, PoolType.COIN, true);
            Singleton<ResourcePool>.Instance.AddPool("UI/Common/", "HpBar", 5, PoolType.HP_BAR, false);
            Singleton<ResourcePool>.Instance.AddPool("UI/Common/", "HurtText", 10, PoolType.HURT_NUMBER, false);
            Singleton<ResourcePool>.Instance.AddPool("UI/Common/", "HurtText1", 10, PoolType.HURT_NUMBER, false);
            Singleton<ResourcePool>.Instance.AddPool("UI/Common/", "HurtText2", 10, PoolType.HURT_NUMBER, false);
            Singleton<ResourcePool>.Instance.AddPool("UI/Common/", "HurtText3", 10, PoolType.HURT_NUMBER, false);
        }

        /// <summary>
        /// Convenience overload that places the pet 2.5 units above the origin with
        /// GameUtils.PET_ROTATION.
        /// </summary>
        public void SetUpPet(GameAttribute attr, string petName)
        {
            Vector3 p = new Vector3(0, 2.5f, 0);
            SetUpPet(attr, p, GameUtils.PET_ROTATION, petName);
        }

        /// <summary>
        /// No-op when a pet already exists; otherwise it creates the pet, assigns its attributes,
        /// fills its pools and moves it onto the battle layer.
        /// </summary>
        public void SetUpPet(GameAttribute attr, Vector3 position, Quaternion rotation, string petName)
        {
            if (_pet != null)
                return;
            PetObject pet = new PetObject();
            pet.Init(this, position, rotation, petName);
            pet.Attribute = attr;
            _pet = pet;
            _pet.PoolResource();
            SetLayer(_pet.gameObject);
        }

        /// <summary>
        /// No-op when a tail already exists; the tail starts at the origin with the pet rotation.
        /// </summary>
        public void SetUpTail(string tailName)
        {
            if (_tail != null)
                return;
            TailObject tail = new TailObject();
            tail.Init(this, Vector3.zero, GameUtils.PET_ROTATION, tailName);
            _tail = tail;
            SetLayer(tail.gameObject);
        }

        /// <summary>
        /// The item is instantiated directly rather than pooled. It is not added to _coins, so
        /// ClearCoins and TranslateX never touch it.
        /// </summary>
        public void DropItem(string name, Vector3 position)
        {
            GameObject g = GameUtils.Instantiate("prefabs/common/", name, position, GameUtils.m_Zero_Rotation);
            SetLayer(g);
        }

        /// <summary>
        /// Always drops one coin; a boss drops four more, offset 1 to 1.5 units to +x, -x, +z and
        /// -z. kill_count is incremented before the callback, so with max_count 10 the tenth kill
        /// reports (10, 10, position).
        /// </summary>
        public void MonsterDie(Vector3 position, Quaternion rotation, bool isBoss)
        {
            AddCoin(position, rotation);
            if(isBoss)
            {
                AddCoin(position + new Vector3(GameUtils.RandFloat(1, 1.5f), 0, 0), rotation);
                AddCoin(position + new Vector3(GameUtils.RandFloat(-1.5f, -1), 0, 0), rotation);
                AddCoin(position + new Vector3(0, 0, GameUtils.RandFloat(1, 1.5f)), rotation);
                AddCoin(position + new Vector3(0, 0, GameUtils.RandFloat(-1.5f, -1)), rotation);
            }
            levelWave.kill_count++;
            if(_monster_die_action != null)
            {
                _monster_die_action(levelWave.kill_count, levelWave.max_count, position);
            }
        }

        public void BossHpChanged(BigInteger current_hp, BigInteger max_hp)
        {
            if(_boss_hp_action != null)
            {
                _boss_hp_action(current_hp, max_hp);
            }
        }

        /// <summary>
        /// Takes a coin from the pool, parents it under the render root and records it in _coins so
        /// that ClearCoins can eat it and TranslateX can shift it.
        /// </summary>
        void AddCoin(Vector3 position, Quaternion rotation)
        {
            GameObject go = Singleton<ResourcePool>.Instance.GetCoin(position, rotation);
            SetParent(go);
            _coins.Add(go);

            SetLayer(go);
        }

        /// <summary>
        /// The effect inherits the current TimeScale and is parented under the render root. It goes
        /// into the list passed in, or this.effects when none is given; UpdateEffect only ticks
        /// effects and fire_effects, so any other list must be ticked by its owner.
        /// </summary>
        public c_effect AddEffect(GameObject effect, Vector3 position, Quaternion rotation, float lifeTime = 0f, ArrayList effects = null)
        {
            c_effect e = new c_effect();
            e.m_timeScale = TimeScale;
            e.Init(effect, 0, false, lifeTime);
            e.m_vEffectInst.transform.parent = _rendering.transform;
            e.PlayEffect(position, rotation);
            if (effects == null)
                this.effects.Add(e);
            else
                effects.Add(e);

            SetLayer(e.m_vEffectInst);
            return e;
        }

        /// <summary>
        /// Static, so the last fire time is shared by every PVEFight instance, not kept per battle.
        /// </summary>
        static float last_fire_time = 0f;

        /// <summary>
        /// Does nothing without a pet. Only fired shots are recorded in _clickStack, so the
        /// per-second click rate counts what actually reached the pet.
        /// </summary>
        public void Fire(int count)
        {
            if (_pet != null)
            {
                _pet.Fire(count);
                last_fire_time = Time.time;
                ClickCount click = new ClickCount();
                click.time = Time.time;
                click.count = count;
                _clickStack.Enqueue(click);
            }
        }

        /// <summary>
        /// Reused buffer: OnTouch returns this same list every call, so a caller that wants to keep
        /// the positions must copy them.
        /// </summary>
        List<Vector3> touchPositions = new List<Vector3>();

        /// <summary>
        /// When paused or idle, returns the previous call's positions without clearing them.
        /// Otherwise it records up to five touches that began this frame and adds one pending shot
        /// for each, so seven new touches give five positions and +5 shots.
        /// </summary>
        public List<Vector3> OnTouch()
        {
            if (_paused || idle)
                return touchPositions;
            bool clicked = false;
            touchPositions.Clear();
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began && touchPositions.Count < 5)
                {
                    left_fireCount++;
                    touchPositions.Add(touch.position);
                    clicked = true;
                }
            }

            // The coin lands at the player's position shifted by a random amount between -3 and 3
            // on x.
            if(_touch_get_enabled && clicked)
            {
                if(_last_touch_drop_time + _touch_drop_interval < Time.time)
                {
                    _last_touch_drop_time = Time.time;
                    AddCoin(_rolePlayer.gameObject.transform.position + new Vector3(GameUtils.RandFloat(-3, 3), 0, 0), GameUtils.MONSTER_ROTATION);
                }
            }


            return touchPositions;

        }

        /// <summary>
        /// 锁定怪物的X坐标,获取活的怪物中最小的X坐标
        /// </summary>
        public float GetMinPositionX()
        {
            // Stays float.MaxValue when there is no player or no living monster, so callers can
            // treat that value as nothing to lock onto.
            float minX = float.MaxValue;
            if (_rolePlayer != null)
            {
                foreach (Monster m in _monsters)
                {
                    if (!m.IsDie)
                    {
                        float pos_x = m.GetPositionX();
                        if (pos_x < minX)
                        {
                            minX = pos_x;
                        }
                    }
                }
            }
            return minX;
        }

        /// <summary>
        /// Both loops run backwards so that RemoveAt does not shift the entries still to be
        /// visited. A state of 0 after StepProcess is treated as finished, and the effect is
        /// released.
        /// </summary>
        void UpdateEffect()
        {
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect e = effects[i] as c_effect;
                e.StepProcess();
                if (e.m_i32State == 0)
                {
                    e.UnInit();
                    effects.RemoveAt(i);
                }
            }
            for (int i = fire_effects.Count - 1; i >= 0; i--)
            {
                c_effect e = fire_effects[i] as c_effect;
                e.StepProcess();
                if (e.m_i32State == 0)
                {
                    e.UnInit();
                    fire_effects.RemoveAt(i);
                }
                else
                {
                    FireEffectConfig config = (FireEffectConfig)e.m_UserData;
                    if (config != null)
                    {
                        // Moves forward at config.speed units per second along the effect's own
                        // forward axis.
                        e.m_vEffectInst.transform.Translate(Vector3.forward * Time.deltaTime * config.speed);
                        Vector3 g_pos = e.m_vEffectInst.transform.position;
                        // On reaching the ground, a bomb effect is spawned one unit toward -z. It
                        // goes into the plain effects list, so it stays in place instead of
                        // travelling.
                        if (g_pos.y <= 0)
                        {
                            AddEffect(config.bomb, e.m_vEffectInst.transform.position + new Vector3(0, 0, -1), Quaternion.Euler(new Vector3(0, 0, 0)));
                            e.StopEffect();
                            e.UnInit();
                            fire_effects.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every tracked coin runs its CoinScript.Eat, and then the list is emptied; null entries
        /// are skipped.
        /// </summary>
        void ClearCoins()
        {
            GameObject go;
            CoinScript script;
            int i = 0, j = _coins.Count;
            for (; i < j; i++)
            {
                go = _coins[i] as GameObject;
                if (go != null)
                {
                    script = go.GetComponent<CoinScript>();
                    script.Eat();
                }
            }
            _coins.Clear();
        }
        /// <summary>
        /// 获取最近怪物的HpBar坐标
        /// </summary>
        public Vector3 NearestMonsterUIPostion
        {
            get
            {
                Monster nearestMonster = null;
                Vector3 r = Vector3.zero;
                //遍历怪物线，得到最近怪物
                for (int i = 0, j = _monsters.Count; i < j; ++i)
                {
                    Monster m = _monsters[i] as Monster;
                    if (!m.IsDie)
                    {
                        if(nearestMonster == null)
                        {
                            nearestMonster = m;
                        }
                        else
                        {
                            if(m.GetPositionX() < nearestMonster.GetPositionX())
                            {
                                nearestMonster = m;
                            }
                        }
                    }
                }
                if(nearestMonster != null)
                {
                    return nearestMonster.HpBarPosition;
                }
                return r;
            }
        }

        /// <summary>
        /// Completes the wave only when no monster is alive, max_count is positive and kills have
        /// reached max_count. For example, max_count 10 and kill_count 10 give remain 0.
        /// _wave_completed makes the callback fire once, until SetUpWave resets it.
        /// </summary>
        void CheckWaveOver()
        {
            if (levelWave == null)
                return;
            if (WaveComplete)
                return;
            int m_count = GetLiveMonsterCount();
            if (m_count != 0)
            {
                //还有怪物活着，还不用处理
                return;
            }
            if (levelWave.max_count <= 0)
            {
                //无限波，还不用处理
                return;
            }
            // m_count is 0 at this point, so this reduces to max_count minus kill_count.
            int remain = levelWave.max_count - (levelWave.kill_count + m_count);
            if (remain > 0)
            {
                //还有余下未出现的怪物，还不用处理
                return;
            }
            // The win animation plays only for a player who is not mounted; a mounted player keeps
            // its current state.
            if (_rolePlayer != null && !_rolePlayer.Up_Horse)
            {
                _rolePlayer.FashionHorseEnabled(false, false);
                _rolePlayer.ToAnimation(MODEL_ANIMATION.WIN);
            }

            _wave_completed = true;
            //怪物都死了，通关
            if (_wave_complete_action != null)
            {
                _wave_complete_action(levelWave.id);
            }
        }

        /// <summary>
        /// After HandleClickCount has trimmed the queue, this is the number of shots fired during
        /// the last second.
        /// </summary>
        int GetClickCount()
        {
            int n = 0;
            foreach (ClickCount item in _clickStack)
            {
                n += item.count;
            }
            return n;
        }

        /// <summary>
        /// Fire enqueues in Time.time order, so trimming can stop at the first recent entry. At
        /// time 4.6 with entries (3.2, 2), (3.9, 1) and (4.5, 3), the first is dropped because 4.2
        /// &lt; 4.6, the second stays because 4.9 is not, and the total is 4. It is reported only
        /// if it beats the best so far.
        /// </summary>
        public void HandleClickCount()
        {
            while (_clickStack.Count > 0)
            {
                ClickCount c = (ClickCount)_clickStack.Peek();
                float t = c.time;
                if (t + 1 < Time.time)
                {
                    _clickStack.Dequeue();
                }
                else
                {
                    break;
                }
            }

            int m_c = GetClickCount();
            if (m_c > _max_click_per_sec)
            {
                _max_click_per_sec = m_c;
                if (_max_click_action != null)
                {
                    _max_click_action(m_c);
                }
            }
        }

        public int GetLiveMonsterCount()
        {
            int count = 0;
            foreach (Monster m in _monsters)
            {
                if (!m.IsDie)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Spawns at most one monster per call. lastProduceTime is updated before the live-cap
        /// check, so a full field still waits a whole interval before the next try.
        /// </summary>
        void ProduceMonster()
        {
            if (levelWave == null)
                return;
            if (!_wave_loaded)
                return;
            if (Time.time <= lastProduceTime + ProduceInterval)
                return;
            lastProduceTime = Time.time;
            int m_count = GetLiveMonsterCount();
            if (m_count >= max_live_count)
            {
                //怪物数量已达最大数
                return;
            }
            // Counts monsters not yet spawned: with max_count 10, 6 kills and 3 alive, remain is 1
            // and one more may spawn.
            int remain = levelWave.max_count - (levelWave.kill_count + m_count);
            if (levelWave.max_count > 0 && remain <= 0)
            {
                //怪物全部刷出
                return;
            }
            if (levelWave.monsters.Length > 0)
            {
                // Picks a monster type uniformly at random from the wave's list; an empty list
                // spawns nothing.
                LevelWaveMonster m_config = levelWave.monsters[GameUtils.RandInt(levelWave.monsters.Length)];
                if (levelWave.boss)
                {
                    // Bosses appear 5 to 6 units ahead of the player on x, in line with it on z;
                    // normal monsters appear 5 to 10 ahead with z spread over ±3.
                    Vector3 distance = new Vector3(GameUtils.RandFloat(5, 6), 0, 0);
                    Monster m = AddMonster(_rolePlayer.gameObject.transform.position + distance, GameUtils.MONSTER_ROTATION, m_config);
                    m.IsBoss = true;
                    m.Attribute = levelWave.GetAttribute(m_config.name);
                }
                else
                {
                    Vector3 distance = new Vector3(GameUtils.RandFloat(5, 10), 0, GameUtils.RandFloat(-3, 3));
                    Monster m = AddMonster(_rolePlayer.gameObject.transform.position + distance, GameUtils.MONSTER_ROTATION, m_config);
                    m.IsBoss = false;
                    m.Attribute = levelWave.GetAttribute(m_config.name);
                }
            }
        }

        /// <summary>
        /// Skipped entirely when there is no player, including for the monsters.
        /// </summary>
        void CorrectPosition()
        {
            if (_rolePlayer != null)
            {
                _rolePlayer.CorrectPosition();
                int i = 0, j = _monsters.Count;
                Monster m;
                for (; i < j; i++)
                {
                    m = _monsters[i] as Monster;
                    m.CorrectPosition();
                }
            }
        }

        /// <summary>
        /// Stores the configs and applies the config at the current index immediately.
        /// </summary>
        public void SetUpCameraConfig(BattleCameraConfig[] configs)
        {
            camera_configs = configs;
            ApplyCamera();
        }

        /// <summary>
        /// Blends between the 4:3 and 16:9 offsets by screen width/height. ratio becomes 0 at or
        /// above 0.75 and 1 otherwise, so 1536x2048 (0.75) uses the 4:3 offsets. Only the first
        /// call snaps the current offsets; later changes are eased in by UpdateCamera.
        /// </summary>
        public void ApplyCamera()
        {
            if (camera_configs != null && camera_configs.Length > 0)
            {
                BattleCameraConfig config = camera_configs[_current_camera_index];
                _current_camera_config = config;
                var ratio = 1.0f;
                if (wh_ratio >= 0.75f)
                {
                    ratio = 0.0f;//4 : 3
                }
                if(wh_ratio <= 0.5625f)
                {
                    ratio = 1.0f;//16 : 9
                }
                _target_camera_offset = config.camera_offset43 + ratio * (config.camera_offset - config.camera_offset43);
                _target_camera_lookat_offset = config.target_offset43 + ratio * (config.target_offset - config.target_offset43);
                if(!_currentcamera_offset_inited)
                {
                    _current_camera_offset = _target_camera_offset;
                    _current_camera_lookat_offset = _target_camera_lookat_offset;
                    _currentcamera_offset_inited = true;
                }
            }
        }

        /// <summary>
        /// Cycles through the configs and wraps to 0 after the last. With no configs it clears the
        /// current config, which stops UpdateCamera from moving the camera.
        /// </summary>
        public void NextCamera()
        {
            if (camera_configs != null && camera_configs.Length > 0)
            {
                _current_camera_index++;
                if (_current_camera_index >= camera_configs.Length)
                    _current_camera_index = 0;
                ApplyCamera();
            }
            else
            {
                _current_camera_config = null;
                _current_camera_index = 0;
            }
        }

        /// <summary>
        /// Takes one instance out of the new pool and puts it back, only to read its RoleConfig,
        /// then pools that config's death object with the same capacity.
        /// </summary>
        public void PoolMonster(string monster, int capacity)
        {
            GameObjectPool pool = Singleton<ResourcePool>.Instance.AddPool("prefabs/char/fight/monster/", monster, capacity, PoolType.MONSTER, true);
            if (pool != null)
            {
                var r = pool.Get();
                pool.Set(r);
                RoleConfig c = r.GetComponent<RoleConfig>();
                Singleton<ResourcePool>.Instance.AddPool(c.deadGameObject, capacity, PoolType.MONSTER, true);
            }
        }

        /// <summary>
        /// clearAll destroys every monster. Otherwise the monsters that are disposed or still alive
        /// are removed and destroyed, and dead ones that are not yet disposed stay in the list.
        /// </summary>
        void ClearMonsters(bool clearAll = false)
        {
            int i, j;
            Monster m;
            if (clearAll)
            {
                for (i = 0, j = _monsters.Count; i < j; i++)
                {
                    m = _monsters[i] as Monster;
                    m.Destroy();
                }
                _monsters.Clear();
            }
            else
            {
                for (i = 0, j = _monsters.Count; i < j; i++)
                {
                    m = _monsters[i] as Monster;
                    if (m.IsDisposed)
                    {
                        _monsters.RemoveAt(i);
                        m.Destroy();
                        // Stepping back i and j after RemoveAt keeps the loop from skipping the
                        // element that moved into slot i.
                        j--;
                        i--;
                    }
                    else if (!m.IsDie)
                    {
                        _monsters.RemoveAt(i);
                        m.Destroy();
                        j--;
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Coins are cleared only together with clearAll; otherwise they stay in the scene.
        /// </summary>
        public void ClearWave(bool clearAll = false)
        {
            ClearMonsters(clearAll);
            if (clearAll)
                ClearCoins();
        }

        /// <summary>
        /// The monster pools are cleared and a new list is built only on the first wave or when
        /// poolMonsters differs from the previous wave's; otherwise poolMonsters stays null and the
        /// existing pools are reused. Resetting _wave_loaded stops Update and LateUpdate until
        /// LoadWaveComplete runs, and no load starts while CanLoadPVE is false.
        /// </summary>
        public void SetUpWave(LevelWave wave, bool clearAll = false)
        {
            ClearWave(clearAll);
            String[] poolMonsters = null;
            if (levelWave == null || levelWave.poolMonsters != wave.poolMonsters)
            {
                Singleton<ResourcePool>.Instance.ClearPool(PoolType.MONSTER);
                if (!String.IsNullOrEmpty(wave.poolMonsters))
                {
                    poolMonsters = wave.poolMonsters.Split(',');
                }
            }

            levelWave = wave;
            _wave_completed = false;
            _wave_loaded = false;
            if (StageLoader.GetInstance().CanLoadPVE)
            {
                StageLoader.GetInstance().LoadStage(levelWave.stageName, LoadWaveComplete, true, poolMonsters, LoadMonsterCallback);
            }
            // The player is shown running with its mount state kept, in contrast to the win pose
            // set in CheckWaveOver.
            if (_rolePlayer != null)
            {
                _rolePlayer.FashionHorseEnabled(false, _rolePlayer.Up_Horse);
                _rolePlayer.ToRun();
            }
        }

        /// <summary>
        /// An already loaded stage is reloaded without monster pooling. Otherwise the load also
        /// passes the current wave's monster list and pooling callback, as in SetUpWave.
        /// </summary>
        public void ReloadStage()
        {
            if (_wave_loaded)
            {
                _wave_loaded = false;
                StageLoader.GetInstance().LoadStage(levelWave.stageName, LoadWaveComplete, true, null, null);
            }
            else
            {
                String[] poolMonsters = null;
                if (levelWave != null && !String.IsNullOrEmpty(levelWave.poolMonsters))
                {
                    poolMonsters = levelWave.poolMonsters.Split(',');
                }
                StageLoader.GetInstance().LoadStage(levelWave.stageName, LoadWaveComplete, true, poolMonsters, LoadMonsterCallback);
            }
        }

        /// <summary>
        /// Marks the wave as loaded before looking up the stage root by stageName. level_config and
        /// the rebasing step are set only when the root is found.
        /// </summary>
        public void LoadWaveComplete()
        {
            _wave_loaded = true;
            GameObject prefab = GameObject.Find(levelWave.stageName);
            if (prefab != null)
            {
                SetLayer(prefab);
                level_config = prefab.GetComponent<LevelConfig>();
                OnLevelFinishedLoading();
            }
        }

        /// <summary>
        /// Pools one instance of each monster reported by the stage loader.
        /// </summary>
        public void LoadMonsterCallback(string monster)
        {
            PoolMonster(monster, 1);
        }

        bool _wave_loaded = false;

        /// <summary>
        /// Shifts the whole scene back by the player's x so that the player returns to x 0 with
        /// everything else keeping its relative position, then drops dead or disposed monsters and
        /// eats all coins.
        /// </summary>
        public void OnLevelFinishedLoading()
        {
            if (_rolePlayer != null)
            {
                Vector3 pos = _rolePlayer.gameObject.transform.position;
                TranslateX(pos.x);
            }
            for (int i = 0, j = _monsters.Count; i < j; i++)
            {
                Monster m = _monsters[i] as Monster;
                if (m.IsDisposed || m.IsDie)
                {
                    _monsters.RemoveAt(i);
                    m.Destroy();
                    j--;
                    i--;
                }
            }
            ClearCoins();
        }

        LevelConfig level_config;

        /// <summary>
        /// Parents for floating damage numbers, created as children of this UI element in Awake.
        /// </summary>
        [NonSerialized]
        public Transform hurt_transform_role;
        [NonSerialized]
        public Transform hurt_transform_pet;
        [NonSerialized]
        public Transform hurt_transform_pet_crit;

        /// <summary>
        /// Hurt tweens that UpdateHurtNumber destroys once they report complete, and that OnDestroy
        /// destroys unconditionally.
        /// </summary>
        [NonSerialized]
        public List<UIHurtTween> role_hurts = new List<UIHurtTween>();
        [NonSerialized]
        public float _last_role_hurt_time = 0f;

        [NonSerialized]
        public List<UIHurtTween> pet_hurts = new List<UIHurtTween>();
        [NonSerialized]
        public float _last_pet_hurt_time = 0f;

        /// <summary>
        /// Order matters: pending shots are flushed before the actors update, monsters update
        /// before CorrectPosition, and spawning runs before CheckWaveOver, so a freshly spawned
        /// monster counts as alive in the same frame.
        /// </summary>
        void Update()
        {
            if (!_wave_loaded)
                return;
            if (_paused)
                return;
            if (_tail != null)
                _tail.DoUpdate();
            if (_pet != null)
                _pet.DoUpdate();
            if(!idle)
            {               
                float t = Time.deltaTime;
                if (PetAutoAttackPerSec > 0)
                {
                    // Interval between auto shots; for example, PetAutoAttackPerSec 2 gives 0.5 s.
                    float f = 1f / PetAutoAttackPerSec;
                    if (Time.time - _last_auto_fire >= f)
                    {
                        left_fireCount++;
                        _last_auto_fire = Time.time; ;
                    }
                }

            }
            // Taps that pile up within MIN_FIRE_INTERVAL go out together; three taps inside 0.1 s
            // become one Fire(3). The counter is reset even when Fire has no pet to act on.
            if (last_fire_time + MIN_FIRE_INTERVAL < Time.time && left_fireCount > 0)
            {
                Fire(left_fireCount);
                left_fireCount = 0;
            }
            if (_rolePlayer != null)
            {
                _rolePlayer.DoUpdate();
                int live_monster_count = 0;
                int i = 0, j = _monsters.Count;
                Monster m;
                for (; i < j; i++)
                {
                    m = _monsters[i] as Monster;
                    // Disposed monsters are destroyed and removed here, with the index stepped
                    // back; the rest get their per-frame update.
                    if (m.IsDisposed)
                    {
                        _monsters.RemoveAt(i);
                        m.Destroy();
                        j--;
                        i--;
                    }
                    else
                    {
                        if (!m.IsDie)
                            live_monster_count++;

                        m.DoUpdate();
                    }
                }
                CorrectPosition();
            }

            UpdateEffect();

            if (!idle)
            {
                UpdateHurtNumber();
                ProduceMonster();
                HandleClickCount();
                CheckWaveOver();
            }
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not skip entries; only tweens that report complete
        /// are destroyed.
        /// </summary>
        void UpdateHurtNumber()
        {
            for (var i = pet_hurts.Count - 1; i >= 0; i--)
            {

                var m = pet_hurts[i];
                if (m.complete)
                {
                    m.Destroy();
                    pet_hurts.RemoveAt(i);
                }
            }

            for (var i = role_hurts.Count - 1; i >= 0; i--)
            {
                var m = role_hurts[i];
                if (m.complete)
                {
                    m.Destroy();
                    role_hurts.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Rebases the scene by x. Actors get their own TranslateX(x), while coins, effects and the
        /// camera are moved by -x, so relative positions and the camera's view stay the same.
        /// </summary>
        void TranslateX(float x)
        {
            _rolePlayer.TranslateX(x);
            int i = 0, j = _monsters.Count;
            Monster m;
            for (; i < j; i++)
            {
                m = _monsters[i] as Monster;
                m.TranslateX(x);
            }

            for (i = 0, j = _coins.Count; i < j; i++)
            {
                var coin = _coins[i] as GameObject;
                coin.transform.Translate(-x, 0, 0);
            }

            for (i = effects.Count - 1; i >= 0; i--)
            {
                c_effect e = effects[i] as c_effect;
                e.m_vEffectInst.transform.Translate(-x, 0, 0);
            }
            for (i = fire_effects.Count - 1; i >= 0; i--)
            {
                c_effect e = fire_effects[i] as c_effect;
                e.m_vEffectInst.transform.Translate(-x, 0, 0);
            }
            if (_tail != null)
                _tail.TranslateX(x);
            if (_pet != null)
                _pet.TranslateX(x);
            layer_camera.transform.Translate(-x, 0, 0);
        }

        /// <summary>
        /// When the player's x reaches unit_distance, everything is shifted back by that amount:
        /// with 20, a player at 20.3 ends up at 0.3. The camera is eased after the shift so it
        /// follows the new position in the same frame.
        /// </summary>
        void LateUpdate()
        {
            if (!_wave_loaded)
                return;
            if (_paused)
                return;
            Vector3 pos = _rolePlayer.gameObject.transform.position;
            if (pos.x >= level_config.unit_distance)
            {
                TranslateX(level_config.unit_distance);
            }
            UpdateCamera();
            if (_pet != null)
                _pet.DoLateUpdate();
        }

        /// <summary>
        /// SetUpCamera runs first, then three empty children are created as hurt-number parents.
        /// SetParent with false keeps their local transform.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            SetUpCamera();
            var pet_hurt = new GameObject("__hurt_pet");
            pet_hurt.transform.SetParent(transform, false);
            hurt_transform_pet = pet_hurt.transform;

            pet_hurt = new GameObject("__hurt_pet_crit");
            pet_hurt.transform.SetParent(transform, false);
            hurt_transform_pet_crit = pet_hurt.transform;

            pet_hurt = new GameObject("__hurt_role");
            pet_hurt.transform.SetParent(transform, false);
            hurt_transform_role = pet_hurt.transform;
        }

        /// <summary>
        /// Computed once, when the component is constructed; later screen-size changes do not
        /// update it.
        /// </summary>
        float wh_ratio = (float)Screen.width / Screen.height;

        Vector3 _target_camera_offset;
        Vector3 _target_camera_lookat_offset;

        Vector3 _current_camera_offset;
        Vector3 _current_camera_lookat_offset;
        /// <summary>
        /// False until the first ApplyCamera call with configs, which snaps the current offsets
        /// straight to the targets instead of easing in from zero.
        /// </summary>
        bool _currentcamera_offset_inited = false;

        /// <summary>
        /// Eases the current offsets toward the targets each frame, then places the camera at
        /// offset + player position and aims it at look-at offset + player position.
        /// </summary>
        public void UpdateCamera()
        {
            if(_current_camera_config != null && _rolePlayer != null)
            {
                _current_camera_offset = Vector3.Lerp(_current_camera_offset, _target_camera_offset, Time.deltaTime * damping);
                _current_camera_lookat_offset = Vector3.Lerp(_current_camera_lookat_offset, _target_camera_lookat_offset, Time.deltaTime * damping);
                layer_camera.transform.position = _current_camera_offset + _rolePlayer.gameObject.transform.position;
                layer_camera.transform.LookAt(_current_camera_lookat_offset + _rolePlayer.gameObject.transform.position);
            }
        }

        BattleCameraConfig _current_camera_config;
        int _current_camera_index = 0;

        /// <summary>
        /// Runs only while layer_camera is unset. It instantiates the FightRoot prefab, reads the
        /// camera configs from its Camera child, and sizes this RawImage before creating the render
        /// target.
        /// </summary>
        private void SetUpCamera()
        {
            if (layer_camera == null)
            {
                _rendering = GameUtils.Instantiate("prefabs/common/", "FightRoot");
                Transform camera = _rendering.transform.Find("Camera");
                FightCameraConfig config = camera.GetComponent<FightCameraConfig>();

                SetUpCameraConfig(config.camera_configs);
                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                Vector2 size = new Vector2(config.stage_size.x, config.stage_size.y);
                // The height is taken as the screen height minus (1136 - stage_size.y) scaled by
                // Screen.width/640, and the result is then rescaled by 640/Screen.width.
                size.y = (Screen.height - (1136 - config.stage_size.y) * Screen.width / 640) / Screen.width * 640;
                // sizeDelta gets the unclamped size; the clamps below to at least 1 apply only to
                // the RenderTexture.
                rectTransform.sizeDelta = size;
                layer_camera = camera.GetComponent<Camera>();
                layer_camera.cullingMask = 1 << LayerValue;
                if(size.x <= 0)
                {
                    size.x = 1;
                }
                if(size.y <= 0)
                {
                    size.y = 1;
                }
                // The texture is the UI size times RENDERTEXTURE_SCALE, with a 24-bit depth buffer
                // and 2x antialiasing, and becomes both the camera's target and this RawImage's
                // texture.
                RenderTexture rt = new RenderTexture((int)(size.x * GameUtils.RENDERTEXTURE_SCALE),
                    (int)(size.y * GameUtils.RENDERTEXTURE_SCALE),
                    24, RenderTextureFormat.ARGB32);
                rt.antiAliasing = 2;
                layer_camera.targetTexture = rt;
                texture = rt;
                GameUtils.ChangeLayersRecursively(_rendering.transform, LayerValue);
                ApplyCamera();
            }
        }

        /// <summary>
        /// The camera is detached from the RenderTexture before the texture is destroyed. The scene
        /// is then cleared with clearAll, every actor, effect and hurt tween is released, and
        /// finally all resource pools are cleared.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (layer_camera != null)
                layer_camera.targetTexture = null;
            GameUtils.Destroy(texture);
            texture = null;
            GameUtils.Destroy(_rendering);
            _rendering = null;

            ClearWave(true);
            if (_rolePlayer != null)
            {
                _rolePlayer.Destroy();
            }
            if (_pet != null)
            {
                _pet.Destroy();
                _pet = null;
            }
            if (_tail != null)
            {
                _tail.Destroy();
                _tail = null;
            }
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                c_effect e = effects[i] as c_effect;
                e.UnInit();
            }
            effects.Clear();

            for (int i = fire_effects.Count - 1; i >= 0; i--)
            {
                c_effect e = fire_effects[i] as c_effect;
                e.UnInit();
            }
            fire_effects.Clear();
            for (int i = pet_hurts.Count - 1; i >= 0; i--)
            {
                var m = pet_hurts[i];
                m.Destroy();
            }
            pet_hurts.Clear();

            for (int i = role_hurts.Count - 1; i >= 0; i--)
            {
                var m = role_hurts[i];
                m.Destroy();
            }
            role_hurts.Clear();

            Singleton<ResourcePool>.Instance.ClearPools();
        }
    }
}
