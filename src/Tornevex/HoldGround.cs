/*
 * Runs a hold-the-ground minigame inside a camera-rendered UI view. SetUp loads a stage in the
 * background, and Update does no work until OnLevelFinishedLoading has measured the Plane and
 * PlanePet meshes. SetUpWave builds the wave's monsters in advance and hides them on a stack.
 * UpdateMonster then releases one every produceInterval seconds at the right edge of Plane, and a
 * monster that passes the plane's left edge counts as escaped. The pet auto-fires at the rate set
 * through PetAutoAttackPerSec, while PetSkill adds fire boosts, freezes, knock-backs and skill
 * effects, and the kill, escape and wave callbacks report progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{

	[AddComponentMenu("UI/Tornevex/HoldGround")]
	[ExecuteInEditMode]
	public class HoldGround : CameraModelRendering
	{
		/// <summary>
		/// Minimum seconds a batch of earned auto-fire shots waits after the last Fire call before
		/// it is sent.
		/// </summary>
		static float MIN_FIRE_INTERVAL = 0.1f;

		public float design_width = 640;

		public float design_height = 643;

		private Bounds bounds;

		private Transform plane;

		private Bounds pet_bounds;

		private Transform pet_plane;

		/// <summary>
		/// World positions derived from the Plane and PlanePet mesh bounds in
		/// OnLevelFinishedLoading; they stay at zero until the stage has loaded.
		/// </summary>
		private Vector3 monster_born_position;
		private Vector3 pet_born_position;

		private Vector3 skill_effect_born_position;

		/// <summary>
		/// escape_x is the left edge of Plane in world x; pet_min_x and pet_max_x are the x extent
		/// of PlanePet.
		/// </summary>
		private float escape_x;
		private float pet_min_x;
		private float pet_max_x;

		private ArrayList _monsters = new ArrayList();

		private ArrayList _skills = new ArrayList();

		/// <summary>
		/// Base auto-fire rate; UpdatePet multiplies it by _auto_attack_multiply, which SKILL_4
		/// raises for a limited time.
		/// </summary>
		private int _pet_auto_attack_per_sec = 5;

		public int PetAutoAttackPerSec
		{
			set
			{
				_pet_auto_attack_per_sec = value;
			}
		}
		private float _auto_attack_multiply = 1;

		private float _auto_attack_multiply_cooling = 0;

		private float _last_auto_fire = 0;

		public ArrayList Monsters
		{
			get
			{
				return _monsters;
			}
		}

		/// <summary>
		/// Static and written by Fire, so a volley from any instance holds back batched auto-fire
		/// in every instance.
		/// </summary>
		private static float last_fire_time = 0.0f;

		/// <summary>
		/// Auto-fire shots earned but not yet sent; UpdatePet sends them together in one Fire call.
		/// </summary>
		private int left_fireCount = 0;

		/// <summary>
		/// Monsters built by SetUpWave but not yet released; they are popped one at a time, so they
		/// enter in reverse creation order.
		/// </summary>
		private Stack _left_monsters = new Stack();

		/// <summary>
		/// Seconds of SKILL_2 freeze remaining; while it is positive, UpdateFrozen calls Frozen on
		/// every live monster each frame.
		/// </summary>
		private float frozen_left_time = 0;

		private HoldGroundLevelWave levelWave;

		/// <summary>
		/// Set once CheckWaveOver has reported the wave; it stops auto-fire and further checks
		/// until SetUpWave resets it.
		/// </summary>
		private bool _wave_completed = false;

		private float lastProduceTime = 0;

		/// <summary>
		/// Seconds between releases from _left_monsters.
		/// </summary>
		private float produceInterval = 2;

		private Action<int> _wave_complete_action;

		private Action<int, int, Vector3> _monster_die_action;

		private Action<int> _monster_escape_action;

		/// <summary>
		/// Stopped blocks auto-fire and pet skills but, unlike Pause, still lets monsters move and
		/// the wave finish.
		/// </summary>
		private bool _stopped = false;

		public bool Stopped
		{
			get
			{
				return _stopped;
			}
			set
			{
				_stopped = value;
			}
		}

		private HoldGroundConfig config;

		private HoldGroundPet _pet;

		public HoldGroundPet Pet
		{
			get
			{
				return _pet;
			}
		}



		public Action<int> Action_WaveComplete
		{
			set
			{
				_wave_complete_action = value;
			}
		}

		public Action<int, int, Vector3> Action_MonsterDie
		{
			set
			{
				_monster_die_action = value;
			}
		}


		public Action<int> Action_MonsterEscape
		{
			set
			{
				_monster_escape_action = value;
			}
		}

		/// <summary>
		/// Paused skips all of Update and makes PetSkill return; LateUpdate still runs the pet's
		/// late update.
		/// </summary>
		private bool _paused = false;

		private string level;
		private int layer;

		private string pet_name;
		/// <summary>
		/// Kept by SetUpPet so the pet can be created later if the stage has not finished loading.
		/// </summary>
		private GameAttribute pet_attribute;

		/// <summary>
		/// Parent for floating damage numbers, created in Awake.
		/// </summary>
		[NonSerialized]
		public Transform hurt_transform_role;

		[NonSerialized]
		public Transform hurt_transform_pet;

		[NonSerialized]
		public Transform hurt_transform_pet_crit;

		/// <summary>
		/// Active damage-number tweens; UpdateHurtNumber destroys and drops those that have
		/// completed, and OnDestroy destroys the rest.
		/// </summary>
		[NonSerialized]
		public List<UIHurtTween> role_hurts = new List<UIHurtTween>();

		[NonSerialized]
		public float _last_role_hurt_time;

		[NonSerialized]
		public List<UIHurtTween> pet_hurts = new List<UIHurtTween>();

		[NonSerialized]
		public float _last_pet_hurt_time;

		/// <summary>
		/// Starts the stage load; nothing updates until the callback runs, so the pet and the wave
		/// can be set before loading completes.
		/// </summary>
		public void SetUp(int layer, string level)
		{
			layer = 13;
			this.layer = layer;
			this.level = level;
			StageLoader.GetInstance().LoadStage(level, OnLevelFinishedLoading, false, null, null);
		}

		private bool loaded = false;

		/// <summary>
		/// Load callback: finds the stage object by the level name, takes its HoldGroundConfig,
		/// sizes this view and derives spawn and escape positions before setting loaded.
		/// </summary>
		private void OnLevelFinishedLoading()
		{
			GameObject go = GameObject.Find(level);

			go.layer = layer;

			config = go.GetComponent<HoldGroundConfig>();

			RectTransform rect = this.gameObject.GetComponent<RectTransform>();

			Vector2 size = new Vector2(design_width, design_height);
			// The height follows the screen's aspect ratio; on a 640x1136 screen with
			// design_height 643 it gives (1136 - 493) / 640 * 640 = 643, and taller screens give
			// more.
			size.y = (Screen.height - (1136 - design_height) * Screen.width / 640f) / (float)Screen.width * 640;

			rect.sizeDelta = size;

			SetUp(go, false);

			plane = go.transform.Find("Plane");
			bounds = plane.GetComponent<MeshFilter>().mesh.bounds;
			pet_plane = go.transform.Find("PlanePet");
			pet_bounds = pet_plane.GetComponent<MeshFilter>().mesh.bounds;

			go.layer = layer;

			// The spawn point sits on the right edge of Plane at its vertical and depth centre;
			// the bounds are local, so they are scaled and offset by the plane's transform.
			monster_born_position = plane.position + new Vector3(bounds.max.x * plane.localScale.x, bounds.center.y * plane.localScale.y, bounds.center.z * plane.localScale.z);

			escape_x = plane.position.x + bounds.min.x * plane.localScale.x;

			pet_min_x = pet_plane.position.x + pet_bounds.min.x * pet_plane.localScale.x;

			pet_max_x = pet_plane.position.x + pet_bounds.max.x * pet_plane.localScale.x;

			// The pet starts at the left edge of PlanePet.
			pet_born_position = pet_plane.position + new Vector3(pet_bounds.min.x * pet_plane.localScale.x, pet_bounds.center.y * pet_plane.localScale.y, pet_bounds.center.z * pet_plane.localScale.z);

			skill_effect_born_position = plane.position + bounds.center;

			PoolResource();

			loaded = true;

			// Creates the pet now if SetUpPet was called before loading finished.
			if (_pet == null)
			{
				HoldGroundPet _pet_old = new HoldGroundPet(this, pet_born_position, GameUtils.PET_ROTATION, pet_name);

				_pet_old.Attribute = pet_attribute;

				_pet = _pet_old;

				GameUtils.ChangeLayersRecursively(_pet_old.gameObject.transform, GetLayer());
			}

			// Monsters queued by SetUpWave before loading were built at the then-zero spawn point,
			// so they are moved here.
			foreach (HoldGroundMonster monster in _left_monsters)
			{

				monster.gameObject.transform.position = monster_born_position;

			}
		}

		public Vector3 GetMonsterBornPosition()
		{
			return monster_born_position;
		}

		/// <summary>
		/// Spawns count copies of a prefab, each shifted randomly up to one unit left or right of
		/// the given x, and moves them onto this view's layer.
		/// </summary>
		public void DropItem(string name, int count, Vector3 position)
		{
			float center_x = position.x;

			for (int i = 0; i < count; i++)
			{

				position.x = GameUtils.RandFloat(-1f, 1f) + center_x;

				GameObject go = GameUtils.Instantiate("prefabs/common/", name, position, GameUtils.m_Zero_Rotation);

				GameUtils.ChangeLayersRecursively(go.transform, GetLayer());

			}
		}

		/// <summary>
		/// Counts a kill on the current wave and reports the kills, the wave size and the death
		/// position; needs a wave from SetUpWave.
		/// </summary>
		public void MonsterDie(Vector3 position, Quaternion rotation)
		{
			levelWave.kill_count++;

			if (_monster_die_action != null)
			{
				_monster_die_action(levelWave.kill_count, levelWave.max_count, position);
			}
		}

		public void MonsterEscape()
		{
			levelWave.escape_count++;

			if (_monster_escape_action != null)
			{
				_monster_escape_action(levelWave.escape_count);
			}

		}

		/// <summary>
		/// Replaces any previous wave: it destroys existing monsters, then creates max_count
		/// monsters of random kinds that stay hidden until UpdateMonster releases them.
		/// </summary>
		public void SetUpWave(HoldGroundLevelWave wave)
		{
			levelWave = wave;
			_wave_completed = false;

			ClearMonsters();
			for (int i = 0; i < this.levelWave.max_count; i++)
			{
				//随机一个怪兽
				HoldGroundMonsterInfo infoMonster = levelWave.monsters[GameUtils.RandInt(levelWave.monsters.Length)];

				HoldGroundMonster monster = CreateMonster(monster_born_position, GameUtils.MONSTER_ROTATION, infoMonster);

				monster.gameObject.SetActive(false);

				_left_monsters.Push(monster);
			}
		}

		public override int GetLayer()
		{
			return this.layer;
		}

		/// <summary>
		/// Only the first call takes effect; later calls return without replacing the pet.
		/// </summary>
		public void SetUpPet(GameAttribute attr, string petName)
		{
			if (_pet != null)
			{
				return;
			}

			pet_attribute = attr;

			pet_name = petName;

			if (loaded)
			{

				HoldGroundPet _pet_old = new HoldGroundPet(this, pet_born_position, GameUtils.PET_ROTATION, pet_name);
				_pet_old.Attribute = pet_attribute;

				_pet = _pet_old;
				GameUtils.ChangeLayersRecursively(_pet_old.gameObject.transform, GetLayer());

			}

		}

		/// <summary>
		/// SKILL_4 only boosts auto-fire; every other type also spawns the matching configured
		/// effect, if the config has one.
		/// </summary>
		public void PetSkill(PET_SKILL_TYPE skill_type)
		{
			if (_paused || _stopped || !loaded)
			{
				return;
			}

			if (skill_type == PET_SKILL_TYPE.SKILL_4)
			{

				// With the default 5 shots per second this gives 13 per second, one shot every
				// 1/13 ≈ 0.077 s, for 10 seconds.
				_auto_attack_multiply = 2.6f;
				_auto_attack_multiply_cooling = 10;
			}
			else
			{
				if (skill_type == PET_SKILL_TYPE.SKILL_2)
				{
					frozen_left_time = 5f;
				}
				else if (skill_type == PET_SKILL_TYPE.SKILL_5)
				{

					foreach (HoldGroundMonster monster in _monsters)
					{

						if (!monster.IsDie)
						{

							// The extra x speed is sized so that covering this distance takes 0.5
							// s, the same as its cooling: a monster 4 units away gets 8 units per
							// second. Monsters still at the spawn point are skipped.
							float distance = Vector3.Distance(monster.gameObject.transform.position, monster_born_position);
							if (distance > 0)
							{
								float maxSpeed = distance / 0.5f;
								monster.Addition_Speed.cooling = 0.5f;
								monster.Addition_Speed.speed.x = maxSpeed;
								monster.Addition_Speed.speed.y = 0;
								monster.Addition_Speed.speed.z = 0;

							}
						}

					}

				}
				HoldGroundSkill skillConfig = GetSkillConfig(skill_type);
				if (skillConfig != null)
				{
					HoldGroundSkillObject skillObj = new HoldGroundSkillObject(this, skillConfig, skill_effect_born_position + skillConfig.offset, GameUtils.m_Zero_Rotation);

					_skills.Add(skillObj);

				}


			}

		}


		public void Pause()
		{
			_paused = true;
		}

		public void Resume()
		{
			_paused = false;
		}



		/// <summary>
		/// Starts the monster in its entry animation; UpdateMonster switches it to walking when it
		/// is released.
		/// </summary>
		private HoldGroundMonster CreateMonster(Vector3 position, Quaternion rotation, HoldGroundMonsterInfo monster_info)
		{

			HoldGroundMonster monster = new HoldGroundMonster(this, position, rotation, monster_info);

			monster.Attribute = monster_info.attribute.clone();

			monster.speed_multiply = monster_info.speed_multiply;

			monster.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_INTO);

			return monster;
		}

		private void PoolResource()
		{


		}

		private int GetLiveMonsterCount()
		{
			int count = 0;
			foreach (HoldGroundMonster monster in _monsters)
			{
				if (!monster.IsDie)
				{
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// Returns float.MaxValue when no monster is alive.
		/// </summary>
		public float GetMinPositionX()
		{
			float min_x = float.MaxValue;

			foreach (HoldGroundMonster monster in _monsters)
			{
				if (!monster.IsDie)
				{
					float temp_x = monster.GetPositionX();

					if (temp_x < min_x)
					{
						min_x = temp_x;
					}
				}
			}

			return min_x;
		}

		public float PetMinX
		{
			get
			{
				return pet_min_x;
			}
		}

		public float PetMaxX
		{
			get
			{
				return pet_max_x;
			}
		}

		/// <summary>
		/// Stamps last_fire_time only when a pet exists to fire.
		/// </summary>
		public void Fire(int count)
		{
			if (_pet != null)
			{
				last_fire_time = Time.time;
				_pet.Fire(count);

			}
		}

		/// <summary>
		/// Returns the first configured skill of this type, or null when none matches.
		/// </summary>
		private HoldGroundSkill GetSkillConfig(PET_SKILL_TYPE skill_type)
		{
			foreach (HoldGroundSkill skill in config.skills)
			{
				if (skill.skillType == skill_type)
				{
					return skill;
				}
			}

			return null;
		}

		private void CheckWaveOver()
		{
			if (levelWave != null && !_wave_completed)
			{
				int live_monsters = GetLiveMonsterCount();
				if (live_monsters > 0)
				{
					return;
				}
				// live_monsters is zero here, so the wave ends when kills plus escapes reach
				// max_count; with 10 monsters, 7 kills and 3 escapes, left_count is 0.
				int left_count = levelWave.max_count - (levelWave.kill_count + live_monsters + levelWave.escape_count);

				if (left_count > 0)
				{
					return;
				}

				if (_wave_complete_action != null)
				{
					_wave_complete_action(levelWave.id);
				}

				_wave_completed = true;

			}
		}

		private void UpdateMonster()
		{

			// After RemoveAt both i and isize are decremented, so the element that shifts into
			// slot i is not skipped and the bound stays valid.
			for (int i = 0, isize = _monsters.Count; i < isize; i++)
			{
				HoldGroundMonster monster = _monsters[i] as HoldGroundMonster;

				if (monster.IsDisposed)
				{

					_monsters.RemoveAt(i);
					monster.Destroy();
					i--;
					isize--;
					continue;
				}

				monster.DoUpdate();

				Vector3 position_monster = monster.gameObject.transform.position;

				// Passing the left edge of Plane counts as an escape and removes the monster.
				if (position_monster.x < escape_x)
				{

					MonsterEscape();

					_monsters.RemoveAt(i);
					monster.Destroy();
					i--;
					isize--;
				}

			}


			if (levelWave != null)
			{
				// One queued monster is released per interval; with produceInterval 2, a wave of
				// 10 takes about 20 seconds to enter fully.
				if (Time.time > lastProduceTime + produceInterval)
				{
					lastProduceTime = Time.time;

					if (_left_monsters.Count > 0)
					{
						HoldGroundMonster monster = _left_monsters.Pop() as HoldGroundMonster;

						monster.gameObject.SetActive(true);

						monster.InitHpBar();

						monster.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);

						_monsters.Add(monster);

					}

				}

			}

		}

		private void UpdatePet()
		{
			if (_pet != null)
			{
				_pet.DoUpdate();

				if (!Stopped && !_wave_completed)
				{

					float deltaTime = Time.deltaTime;

					float attack_per_sec = _pet_auto_attack_per_sec * _auto_attack_multiply;


					// At most one shot is earned per frame, so a rate above the frame rate still
					// earns only one shot per frame.
					if (attack_per_sec > 0)
					{
						float gapTime_per_attack = 1.0f / attack_per_sec;
						if (Time.time - _last_auto_fire >= gapTime_per_attack)
						{
							left_fireCount += 1;
							_last_auto_fire = Time.time;
						}
					}


					// Earned shots are batched: at 5 per second a shot is earned every 0.2 s and
					// sent once 0.1 s have passed since the last Fire.
					if (last_fire_time + MIN_FIRE_INTERVAL < Time.time)
					{
						if (left_fireCount > 0)
						{
							Fire(left_fireCount);
							left_fireCount = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Monsters are moved and released before the pet fires, and the wave check runs last on
		/// the frame's final state.
		/// </summary>
		void Update()
		{
			if (_paused || !loaded)
			{
				return;
			}

			UpdateHurtNumber();

			UpdateAutoMultiply();

			UpdateMonster();

			UpdatePet();

			UpdateSkills();

			UpdateFrozen();

			if (!_wave_completed)
			{
				CheckWaveOver();
			}
		}

		/// <summary>
		/// Walks backwards so RemoveAt does not skip the entry that shifts down.
		/// </summary>
		private void UpdateHurtNumber()
		{
			
			//remove pet hurtnumber if complete
			for (int i = pet_hurts.Count - 1; i >= 0; i--)
			{
				UIHurtTween hurt = pet_hurts[i];
				if (hurt.complete)
				{
					hurt.Destroy();
					pet_hurts.RemoveAt(i);
				}
			}
			
			//remove role hurtnumber if complete
			for (int i = role_hurts.Count - 1; i >= 0; i--)
			{
				UIHurtTween hurt = role_hurts[i];
				if (hurt.complete)
				{
					hurt.Destroy();
					role_hurts.RemoveAt(i);
				}
			}
			
		}

		void UpdateFrozen()
		{
			if (frozen_left_time > 0)
			{
				frozen_left_time -= Time.deltaTime;
				foreach (HoldGroundMonster monster in _monsters)
				{
					if (!monster.IsDie)
					{

						monster.Frozen(5, 0.2f);

					}

				}

			}
		}

		void UpdateSkills()
		{
			for (int i = 0, isize = _skills.Count; i < isize; i++)
			{
				HoldGroundSkillObject skill_obj = _skills[i] as HoldGroundSkillObject;

				if (skill_obj.IsDisposed)
				{

					_skills.RemoveAt(i);
					skill_obj.Destroy();
					i--;
					isize--;
					continue;
				}

				skill_obj.DoUpdate();

			}
		}


		/// <summary>
		/// When the SKILL_4 boost runs out, the multiplier returns to 1.
		/// </summary>
		private void UpdateAutoMultiply()
		{
			if (_auto_attack_multiply_cooling > 0)
			{
				_auto_attack_multiply_cooling -= Time.deltaTime;

				if (_auto_attack_multiply_cooling <= 0)
				{
					_auto_attack_multiply = 1;
				}
			}

		}

		void LateUpdatePet()
		{
			if (_pet != null)
			{
				_pet.DoLateUpdate();
			}
		}

		void LateUpdate()
		{
			if (loaded)
			{
				LateUpdatePet();
			}
		}

		/// <summary>
		/// Creates three empty children under this view to hold role, pet and critical pet damage
		/// numbers.
		/// </summary>
		protected override void Awake()
		{

			GameObject go = null;

			base.Awake();

			go = new GameObject("__hurt_role");
			go.transform.SetParent(transform, false);

			hurt_transform_role = go.transform;


			go = new GameObject("__hurt_pet");
			go.transform.SetParent(transform, false);

			hurt_transform_pet = go.transform;


			go = new GameObject("__hurt_pet_crit");
			go.transform.SetParent(transform, false);

			hurt_transform_pet_crit = go.transform;

		}


		/// <summary>
		/// Destroys both released and queued monsters, so nothing from the old wave remains.
		/// </summary>
		private void ClearMonsters()
		{
			foreach (HoldGroundMonster monster in _monsters)
			{

				monster.Destroy();
			}
			_monsters.Clear();

			foreach (HoldGroundMonster monster in _left_monsters)
			{

				monster.Destroy();

			}

			_left_monsters.Clear();
		}

		/// <summary>
		/// Destroys every hurt tween, skill, monster and the pet before the base teardown, then
		/// unloads assets that are no longer referenced.
		/// </summary>
		protected override void OnDestroy()
		{

			for (int i = pet_hurts.Count - 1; i >= 0; i--)
			{
				UIHurtTween hurt = pet_hurts[i];
				hurt.Destroy();
			}
			pet_hurts.Clear();


			for (int i = role_hurts.Count - 1; i >= 0; i--)
			{
				UIHurtTween hurt = role_hurts[i];
				hurt.Destroy();
			}
			role_hurts.Clear();


			foreach (HoldGroundSkillObject skill in _skills)
			{
				skill.Destroy();

			}

			_skills.Clear();

			ClearMonsters();

			if (_pet != null)
			{
				_pet.Destroy();
			}

			base.OnDestroy();

			GameUtils.UnloadUnusedAssets();

		}

	}
}
