/*
 * Runs one battle frame by frame. The host calls Init, then sets up the player, pet, camera
 * configs and a wave, and after that calls DoUpdate and DoLateUpdate every frame. DoUpdate merges
 * the frame's taps, clicks and the pet's auto-attack rate into one batched pet Fire call. It then
 * updates the player and monsters, spawns monsters on a timer until the wave quota is met, steps
 * effects and tracks the best clicks-per-second. Each kill reported through MonsterDie drops a
 * pooled coin and raises the wave's kill count, and once no monster is alive and the quota is met,
 * the wave-complete callback fires once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using Tornevex;


namespace Tornevex
{
	public class BattleControl
	{
		private static float MIN_FIRE_INTERVAL = 0.5f;

		/// <summary>
		/// Automatic attacks per second that DoUpdate adds to the fire count; zero or less turns
		/// auto-fire off.
		/// </summary>
		public int PetAutoAttackPerSec {
			set {
                _pet_auto_attack_per_sec = value;
            }
        }

        /// <summary>
        /// Receives the new record of Fire calls within the last second, raised by HandleClickCount
        /// only when the record rises.
        /// </summary>
        public Action<int> Action_MaxClick
        {
            set {
                _max_click_action = value;
            }
        }

        /// <summary>
        /// Receives the wave id when CheckWaveOver sees the wave finished, at most once per
        /// SetUpWave.
        /// </summary>
        public Action<int> Action_WaveComplete
        {
            set {
                _wave_complete_action = value;
            }
        }

        /// <summary>
        /// Receives the wave's kill count and max count after each MonsterDie.
        /// </summary>
        public Action<int, int> Action_MonsterDie
        {
            set {
                _monster_die_action = value;
            }
        }
		private RolePlayer _rolePlayer;
		private PetObject _pet;
		int _pet_auto_attack_per_sec;
		float _last_auto_fire;
		StageObject _stageObject = null;

		/// <summary>
		/// Disposed monsters are removed and destroyed in DoUpdate; dead but undisposed ones stay
		/// here and are skipped by the live counts.
		/// </summary>
		ArrayList _monsters = new ArrayList();
		ArrayList _coins = new ArrayList();

		public LevelWave M_LevelWave {
			get {
				return levelWave;
			}
		}

		

		Camera camera;				// キャラクターにフォーカスされたカメラ
		Vector3 offset;				// キャラクター位置とカメラ位置のオフセット

		float damping;				// 減衰係数
		public float min_distance = 2;			// 敵キャラクターの最低距離

		public float TimeScale {
			get {
				return timeScale;
			}
			set {
				timeScale = value;
			}
		}
		
		/// <summary>
		/// Copied into every effect made by AddEffect; the player's own scale is set separately
		/// through RoleTimeScale.
		/// </summary>
		float timeScale = 1.5f;

		LevelWave levelWave;		// 关卡波次
		/// <summary>
		/// Makes CheckWaveOver report completion once per wave; SetUpWave resets it.
		/// </summary>
		bool _wave_completed;

		/// <summary>
		/// ProduceMonster spawns at most once per ProduceInterval seconds and keeps at most
		/// max_live_count monsters alive.
		/// </summary>
		float lastProduceTime = 0;			// 开始时间
		float ProduceInterval = 1;			// 产生间隔
		int max_live_count = 10;			// 最大產生数量

		/// <summary>
		/// Plain effects are dropped when finished; fire_effects also fly forward each frame using
		/// the FireEffectConfig held in m_UserData.
		/// </summary>
		protected ArrayList effects = new ArrayList();
		protected ArrayList fire_effects = new ArrayList();

		public ArrayList Monsters {
			get {
				return _monsters;
			}
		}

		public RolePlayer M_RolePlayer {
			set {
				_rolePlayer = value;
			}
			get {
				return _rolePlayer;
			}
		}

		/// <summary>
		/// Must run before SetUpPlayer, which reads the cached camera to record its offset from the
		/// player.
		/// </summary>
		public void Init() {
			camera = Camera.main;
			
			PoolResource();
		}

		public float RoleTimeScale {
			set {
				if (_rolePlayer != null)
					_rolePlayer.TimeScale = value;
			}
		}

		public void AddMonster(Monster monster) {
			_monsters.Add(monster);
		}

		/// <summary>
		/// Registers the monster and starts its entry animation; ProduceMonster sets attribute and
		/// boss flag on the returned object.
		/// </summary>
		public Monster AddMonster(Vector3 position, Quaternion rotation, LevelWaveMonster m) {
			Monster monster = new Monster();
			monster.Init(null, position, rotation, m);
			_monsters.Add(monster);
			monster.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_INTO);
			return monster;
		}

		public void SetUpPlayer(GameAttribute attr, Vector3 position, Quaternion rotation, int roleIndex, 
			string dressName, string weaponName, string horseDressName, string horseWeaponName, string fashionWeaponName,
		bool up_horse) {
			// Only the first call takes effect while a player exists.
			if (_rolePlayer != null)
				return;

			RolePlayer role = new RolePlayer();
			role.Init(null, position, rotation, roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName);
			role.Attribute = attr;
			_rolePlayer = role;
			role.Up_Horse = up_horse;
			// The offset is taken before ApplyCamera, and ApplyCamera needs _rolePlayer set to
			// pick a config.
			offset = camera.transform.position - _rolePlayer.gameObject.transform.position;
			ApplyCamera();
			role.PoolResource();
		}

		public void PoolResource() {
			// Pre-pools ten coins so AddCoin can fetch them through GetCoin.
			Singleton<ResourcePool>.Instance.AddPool("prefabs/common/","Coin1", 10, PoolType.COIN, true);
		}

		public void SetUpPet(GameAttribute attr, Vector3 position, Quaternion rotation, string petName) {
			// Later calls are ignored once a pet exists; without a pet, Fire does nothing and
			// counted taps are discarded.
			if (_pet != null)
				return;
			PetObject pet = new PetObject();
			pet.Init(null, position, rotation, petName);
			pet.Attribute = attr;
			_pet = pet;
			_pet.PoolResource();
		}

		/// <summary>
		/// Besides dropping a coin, the raised kill_count feeds both ProduceMonster and
		/// CheckWaveOver when they work out how many monsters the wave still owes.
		/// </summary>
		public void MonsterDie(Vector3 position, Quaternion rotation) {
			AddCoin(position, rotation);
			levelWave.kill_count++;
			if (_monster_die_action != null) {
                _monster_die_action(levelWave.kill_count, levelWave.max_count);
            }
		}

		static float last_fire_time;

		private void AddCoin(Vector3 position, Quaternion rotation) {
			GameObject coin = Singleton<ResourcePool>.Instance.GetCoin(position, rotation);
			_coins.Add(coin);
		}

		/// <summary>
		/// If a list is passed, the effect goes there and not into this.effects, so UpdateEffect
		/// will not step or release it.
		/// </summary>
		public c_effect AddEffect(GameObject effect, Vector3 position, Quaternion rotation, float lifeTime = 0, ArrayList effects = null) {
			c_effect xx = new c_effect();
			xx.m_timeScale = timeScale;
			xx.Init(effect, 0, false, lifeTime);
			xx.PlayEffect(position, rotation);
			if (effects == null)
				this.effects.Add(xx);
			else
				effects.Add(xx);
			return xx;
		}

		//开枪
		public void Fire(int count) {
			if (_pet != null) {
                _pet.Fire(count);
                last_fire_time = Time.time;
				// One timestamp per call whatever the count, so three taps in one frame count as
				// one click in HandleClickCount.
				_clickStack.Push(Time.time);
			}
		}

		int left_fireCount = 0;
        BattleCameraConfig[] camera_configs;
        BattleCameraConfig _current_camera_config;
        int _current_camera_index = 0;

        public int CameraIndex {
            get {
                return _current_camera_index;
            }
            set {
                _current_camera_index = value;
            }
        }
		/// <summary>
		/// Time.time of each Fire call, newest on top; HandleClickCount trims it to the last
		/// second.
		/// </summary>
		System.Collections.Stack _clickStack = new System.Collections.Stack();
		int _max_click_per_sec = 0;
		System.Action<int> _max_click_action;
        System.Action<int> _wave_complete_action;
        System.Action<int, int> _monster_die_action;
		System.Collections.Stack _pop_hurts = new System.Collections.Stack();

		/// <summary>
		/// Counts this frame's new touches and left mouse press; the next DoUpdate sends the total
		/// as one Fire call and resets it.
		/// </summary>
		public void OnTouch() {
			int count = Input.touchCount;
			for (int i = 0; i < count; i ++) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) {
					left_fireCount++;
				}
			}

			if (Input.GetMouseButtonDown(0)) {
				left_fireCount++;
			}
		}

		/// <summary>
		/// Puts the camera at the config's camera_offset from the player and aims at target_offset
		/// from the player; it runs from DoLateUpdate, after DoUpdate has moved the player.
		/// </summary>
		public void UpdateCamera() {
			if (_current_camera_config != null && _rolePlayer != null) {
				Vector3 camera_pos = _current_camera_config.camera_offset + _rolePlayer.gameObject.transform.position;
				Vector3 target_pos = _current_camera_config.target_offset + _rolePlayer.gameObject.transform.position;
                camera.transform.position = camera_pos;
                camera.transform.LookAt(target_pos);
            }
		}
		
		public float GetMinPositionX() {
			// Stays float.MaxValue when there is no player or no living monster.
			float min = float.MaxValue;
			if (_rolePlayer != null) {
				foreach (Monster m in _monsters) {
					if ( ! m.IsDie) {
						float pos = m.GetPositionX();
						if ( pos < min)
							min = pos;
					}
				}
			}
			return min;
		}

		private void UpdateEffect() {
			// Walking backwards keeps RemoveAt from shifting entries not yet visited.
			for (int i = effects.Count - 1; i >=0; i--) {
				var effect = effects[i] as c_effect;
				effect.StepProcess();
				if (effect.m_i32State == c_effect.STATE_MACHINE.STATE_MACHINE_FINISH) {
					effect.UnInit();
					effects.RemoveAt(i);
				}
			}

			for (int i = fire_effects.Count - 1; i >=0; i--) {
				var effect = fire_effects[i] as c_effect;
				effect.StepProcess();
				if (effect.m_i32State == c_effect.STATE_MACHINE.STATE_MACHINE_FINISH) {
					effect.UnInit();
					fire_effects.RemoveAt(i);
				}
				else {
					// A projectile moves along its local forward at config.speed; on reaching y <=
					// 0 it spawns the config's bomb effect one unit back on z and is stopped and
					// removed.
					FireEffectConfig config = (FireEffectConfig)effect.m_UserData;
					if (config != null) {
						effect.m_vEffectInst.transform.Translate(Vector3.forward * Time.deltaTime * config.speed);
						Vector3 position = effect.m_vEffectInst.transform.position;
						if (position.y <= 0) {
							AddEffect(config.bomb, effect.m_vEffectInst.transform.position + new Vector3(0, 0, -1), Quaternion.Euler(new Vector3(0,0,0)));
							effect.StopEffect();
							effect.UnInit();
							fire_effects.RemoveAt(i);
						}
					}
				}
			}
		}

		public void DoUpdate() {
			if (_pet != null) {
                _pet.DoUpdate();
            }

			float fireInternal = Time.deltaTime;

            if (_pet_auto_attack_per_sec > 0) {
                // With a rate of 4 the interval is 0.25 s, and at most one auto shot is added per
                // frame even after a long frame.
                float time = 1.0f / _pet_auto_attack_per_sec;
                if (Time.time - _last_auto_fire >= time) {
                    left_fireCount++;
                    _last_auto_fire = Time.time;
                }
            }
			//射击
			if (left_fireCount > 0) {
				// All of this frame's taps and auto shots reach the pet as one batch.
				Fire(left_fireCount);
				left_fireCount = 0;
			}

			if (_rolePlayer != null) {
				_rolePlayer.DoUpdate();

				int count = 0;
				for (int i = 0, l = _monsters.Count; i < l; i++) {
					Monster m = _monsters[i] as Monster;
					if (m.IsDisposed) {
						// Decrementing both l and i keeps the bound valid and revisits index i,
						// which now holds the next monster.
						_monsters.RemoveAt(i);
						m.Destroy();
						l--;
						i--;
					}
					else {
						if ( ! m.IsDie)
							count++;
						m.DoUpdate();
					}
				}
				CorrectPosition();
			}

			// Spawning, effects, click tracking and the wave check run every frame, even without a
			// player.
			ProduceMonster();
			
			UpdateEffect();

			HandleClickCount();

			CheckWaveOver();
		}

		private void CheckWaveOver() {
			if (levelWave == null)
				return;

			if (_wave_completed)
				return;

			// Completion needs no live monster and kill_count at least max_count; with max 10 and
			// 9 kills the check waits for more spawns.
			int count = GetLiveMonsterCount();
			if (count != 0)
				return;

			int left_count = levelWave.max_count - (levelWave.kill_count + count);
			if (left_count > 0)
				return;
			// The win animation plays only when the player is not mounted.
			if (!_rolePlayer.Up_Horse)
				_rolePlayer.ToAnimation(MODEL_ANIMATION.WIN);
			if (_wave_complete_action != null) {
                _wave_complete_action(levelWave.id);
            }
			_wave_completed = true;
		}

		public void HandleClickCount() {
			// ToArray lists newest first, so the leading run within one second is kept: pushes at
			// 1.0, 1.6, 2.3 with Time.time 2.5 give keep 2.
			object[] clicks = _clickStack.ToArray();
			int keep = 0;
			while (keep < clicks.Length && ((float)clicks[keep] + 1.0f) >= Time.time) {
				keep++;
			}
			if (keep < clicks.Length) {
				_clickStack.Clear();
				// Pushing the kept entries oldest first leaves the newest on top again.
				for (int i = keep - 1; i >= 0; i--) {
					_clickStack.Push(clicks[i]);
				}
			}
			// The record only grows for the life of this instance.
			if (_clickStack.Count > _max_click_per_sec) {
				_max_click_per_sec = _clickStack.Count;
				if (_max_click_action != null)
					_max_click_action(_clickStack.Count);
			}
		}

		public void DoLateUpdate() {
			UpdateCamera();
			if (_pet != null) {
                _pet.DoLateUpdate();
            }
		}

		// 現在生きているモンスター数取得
		public int GetLiveMonsterCount() {
			int count = 0;
			foreach (Monster m in _monsters) {
				if ( ! m.IsDie)
					count++;
			}
			return count;
		}

		// モンスター出現
		void ProduceMonster() {
			// With max_count 20, 15 kills and 4 alive, one monster is still owed, so one spawns
			// this tick.
			if (levelWave != null && Time.time > lastProduceTime + ProduceInterval) {
				lastProduceTime = Time.time;

				int count = GetLiveMonsterCount();

				if (count < max_live_count) {
					int left_count = levelWave.max_count - (levelWave.kill_count + count);
					if (left_count > 0) {
						// Picks a random monster type of the wave.
						LevelWaveMonster m = levelWave.monsters[GameUtils.RandInt(levelWave.monsters.Length)];
						if (levelWave.boss) {
							
							// Bosses appear 5 to 6 units ahead on x; others 10 to 20 ahead on x
							// and within 3 on z.
							Vector3 offset = new Vector3(GameUtils.RandFloat(5, 6),0,0);
							Monster monster = AddMonster(_rolePlayer.gameObject.transform.position + offset, GameUtils.MONSTER_ROTATION, m);
							monster.Attribute = levelWave.GetAttribute(m.name);
							monster.IsBoss = true;
						}
						else {
							Vector3 position = new Vector3(GameUtils.RandFloat(10, 20),0, GameUtils.RandFloat(-3, 3));	
							Monster monster = AddMonster(_rolePlayer.gameObject.transform.position + position, GameUtils.MONSTER_ROTATION, m);
							monster.Attribute = levelWave.GetAttribute(m.name);
							monster.IsBoss = false;
						}
					}
				}
			}
		}		

		private void CorrectPosition() {
			if (_rolePlayer != null) {
				// Player first, then every listed monster, dead ones included.
				_rolePlayer.CorrectPosition();
				for (int i = 0, l = _monsters.Count; i < l; i++) {
					Monster m = _monsters[i] as Monster;
					m.CorrectPosition();
				}
			}
		}

        public void SetUpCameraConfig(BattleCameraConfig[] configs) {
            camera_configs = configs;
            ApplyCamera();
        }

        public void ApplyCamera() {
            // Nothing is chosen until a player exists, which is why SetUpPlayer calls this again.
            if (camera_configs != null && camera_configs.Length > 0 && _rolePlayer != null) {
                var camera_config = camera_configs[_current_camera_index];
                _current_camera_config = camera_config;
            }
        }

        /// <summary>
        /// Cycles through configs and wraps to 0; with no configs the camera config is cleared and
        /// UpdateCamera stops moving the camera.
        /// </summary>
        public void NextCamera() {
            if (camera_configs != null && camera_configs.Length > 0) {
                _current_camera_index++;
                if (_current_camera_index >= camera_configs.Length) {
                    _current_camera_index = 0;
                }
                ApplyCamera();
            }
            else {
                _current_camera_config = null;
                _current_camera_index = 0;
            }
        }

		public void PoolMonster(string monster, int capacity) {
			GameObjectPool pool = Singleton<ResourcePool>.Instance.AddPool("prefabs/char/fight/monster/", monster, capacity, PoolType.MONSTER, true);
			if (pool != null) {
				// One instance is taken to read its RoleConfig, and its deadGameObject is pooled
				// with capacity five.
				var m = pool.Get();
				var config = m.GetComponent<RoleConfig>();
				Singleton<ResourcePool>.Instance.AddPool(config.deadGameObject, 5, PoolType.MONSTER, true);
			}
		}

		public void SetUpWave(LevelWave wave) {
			levelWave = wave;
			_wave_completed = false;
			// Monster pools are cleared first; boss waves then pool one of each monster type,
			// other waves five.
			Singleton<ResourcePool>.Instance.ClearPool(PoolType.MONSTER);
			foreach (LevelWaveMonster m in levelWave.monsters) {
				if (levelWave.boss)
					PoolMonster(m.name, 1);
				else
					PoolMonster(m.name, 5);
			}

			SetUpStage(wave.stageName);

			if (_rolePlayer != null) {
				_rolePlayer.ToRun();
			}
		}

		public void SetUpStage(string name, Vector3 position, Quaternion rotation) {
			// Null or whitespace names leave the stage unchanged; the first valid name creates the
			// stage object and later ones switch it.
			if (name == null || string.Empty.Equals(name.Trim()))
				return;

			if (_stageObject == null) {
				_stageObject = new StageObject();
				_stageObject.Init(null, name);
			}
			else {
				_stageObject.SetStage(name);
			}		
		}

		public void SetUpStage(string name) {
			// Same rule: blank names are ignored, the first call creates the stage and later calls
			// switch it.
			if (name == null || string.Empty.Equals(name.Trim()))
				return;

			if (_stageObject == null) {
				_stageObject = new StageObject();
				Vector3 pos = new Vector3(0, 0, 0);
				Quaternion rotation = Quaternion.Euler(pos);
				_stageObject.Init(null, name);
			}
			else {
				_stageObject.SetStage(name);
			}		
		}
	}
}
