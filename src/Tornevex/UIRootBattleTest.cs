/*
 * Runs a battle test screen: the UI root loads the "UI/BattleTest" prefab, and on start turns
 * debug logging on and goes through InitGame to TestBattle. TestBattle hides the model-preview
 * children and sets up the PVEFight child with the player look, wave, pet and tail from the
 * inspector fields. It stores that component in fight, which the click handler, Update and the
 * Delay* methods all use, so they need TestBattle to have run first. WaveComplete resets the
 * shared wave and hands it back, so the same wave repeats. The other public and private methods
 * test model previews, BigInteger speed and round trips, and print attack timing for each role
 * prefab.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Tornevex
{
	public class UIRootBattleTest : UIRoot
	{
		/// <summary>
		/// Passed to SetUpCameraConfig only in TestModelImage; TestBattle does not pass it on.
		/// </summary>
		public BattleCameraConfig[] cameraConfigs;

		/// <summary>
		/// Null until TestBattle finds a PVEFight child; OnClick1 and Update check for null, but
		/// WaveComplete and the Delay* methods do not.
		/// </summary>
		private PVEFight fight;

		public int roleIndex;

		/// <summary>
		/// The appearance fields from roleIndex to fashionWeaponName, plus up_horse, are set in the
		/// inspector and passed unchanged to both SetUpPlayer calls.
		/// </summary>
		public string dressName;

		public string weaponName;

		public string horseDressName;

		public string horseWeaponName;

		public string fashionWeaponName;

		public MODEL_ANIMATION roleAnimation;

		public bool up_horse;

		/// <summary>
		/// Copied into RoleTimeScale when a fight is set up.
		/// </summary>
		public float timeScale = 1f;

		/// <summary>
		/// One LevelWave object shared by every SetUpWave call here; WaveComplete changes its
		/// kill_count in place before giving it back.
		/// </summary>
		public LevelWave wave;

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/";
			prefab_name = "BattleTest";
		}

		protected override void BindListeners()
		{
			// A click on the child named "Image" moves the active fight to its next camera.
			BindListener("Image", OnClick1, EventTriggerType.PointerClick);
		}

		protected override void OnStart()
		{
			Debuger.IsDebug = true;
			Debuger.Log("OnStart");
			InitGame();
		}

		private void OnClick1(BaseEventData eventData)
		{
			if (fight != null)
			{
				fight.NextCamera();
			}
		}

		/// <summary>
		/// Builds a 1000-digit decimal string from 100 copies of "1234567890". It then times three
		/// loops of count runs each: construction, ToString and ToEString, resetting the stopwatch
		/// between loops and logging each result in milliseconds.
		/// </summary>
		private void TestBigIntegerNoneE(int count)
		{
			StringBuilder stringBuilder = new StringBuilder(1000);
			for (int i = 0; i < 100; i++)
			{
				stringBuilder.Append("1234567890");
			}
			string text = stringBuilder.ToString();
			BigInteger obj = new BigInteger(text);
			Stopwatch watch = new Stopwatch();
			watch.Start();
			for (int j = 0; j < count; j++)
			{
				BigInteger bigInteger = new BigInteger(text);
			}
			watch.Stop();
			Debuger.Log(string.Format("普通大数初始化{0}次耗时: {1} ms", count, watch.ElapsedMilliseconds));
			// A separate instance, so the conversion timings do not include the construction loop.
			BigInteger bigInteger2 = new BigInteger(text);
			watch.Reset();
			watch.Start();
			for (int k = 0; k < count; k++)
			{
				bigInteger2.ToString();
			}
			watch.Stop();
			Debuger.Log("ToString " + count + "\u6b21\u8017\u65f6: " + watch.ElapsedMilliseconds + " ms");
			watch.Reset();
			watch.Start();
			for (int l = 0; l < count; l++)
			{
				bigInteger2.ToEString();
			}
			watch.Stop();
			Debuger.Log("ToEString " + count + "\u6b21\u8017\u65f6: " + watch.ElapsedMilliseconds + " ms");
		}

		/// <summary>
		/// Same three timings as TestBigIntegerNoneE, but the input is written in scientific
		/// notation, and one instance built before the timing is reused for both conversion loops.
		/// </summary>
		private void TestBigIntegerE(int count)
		{
			string text = "1.23456789E1000";
			BigInteger obj = new BigInteger(text);
			Stopwatch watch = new Stopwatch();
			watch.Start();
			for (int i = 0; i < count; i++)
			{
				BigInteger bigInteger = new BigInteger(text);
			}
			watch.Stop();
			Debuger.Log(string.Format("科学计数法初始化{0}次耗时: {1} ms", count, watch.ElapsedMilliseconds));
			watch.Reset();
			watch.Start();
			for (int j = 0; j < count; j++)
			{
				obj.ToString();
			}
			watch.Stop();
			Debuger.Log("ToString " + count + "\u6b21\u8017\u65f6: " + watch.ElapsedMilliseconds + " ms");
			watch.Reset();
			watch.Start();
			for (int k = 0; k < count; k++)
			{
				obj.ToEString();
			}
			watch.Stop();
			Debuger.Log("ToEString " + count + "\u6b21\u8017\u65f6: " + watch.ElapsedMilliseconds + " ms");
		}

		/// <summary>
		/// Applies each operator and then its inverse to 1234567, for both long and BigInteger
		/// operands, and logs after every step so any drift is visible. It then logs plain and
		/// E-form strings for decimal and scientific-notation inputs, including fractional
		/// mantissas and negative signs.
		/// </summary>
		private void TestFenvabexBigInteger()
		{
			BigInteger big = new BigInteger(1234567L);
			Debuger.Log("test init value: " + big.ToString());

			big++;
			Debuger.Log("test ++ value: " + big.ToString());

			big--;
			Debuger.Log("test -- value: " + big.ToString());

			big += 1000;
			Debuger.Log("test +1000 value: " + big.ToString());
			big -= 1000;
			Debuger.Log("test -1000 value: " + big.ToString());
			big *= 1000;
			Debuger.Log("test *1000 value: " + big.ToString());
			big /= 1000;
			Debuger.Log("test /1000 value: " + big.ToString());

			big += new BigInteger(1000L);
			Debuger.Log("test +BigInteger(1000) value: " + big.ToString());
			big -= new BigInteger(1000L);
			Debuger.Log("test -BigInteger(1000) value: " + big.ToString());
			big *= new BigInteger(1000L);
			Debuger.Log("test *BigInteger(1000) value: " + big.ToString());
			big /= new BigInteger(1000L);
			Debuger.Log("test /BigInteger(1000) value: " + big.ToString());

			big = new BigInteger("1234567890");
			Debuger.Log("test string construct value: " + big.ToString());
			Debuger.Log("EString: " + big.ToEString());

			big = new BigInteger("123e100");
			Debuger.Log("test string construct(123e100) value: " + big.ToString());
			Debuger.Log("EString: " + big.ToEString());

			big = new BigInteger("1.23e100");
			Debuger.Log("test string construct(1.23e100) value: " + big.ToString());
			Debuger.Log("EString: " + big.ToEString());

			big = new BigInteger("-123e100");
			Debuger.Log("test string construct(-123e100) value: " + big.ToString());
			Debuger.Log("EString: " + big.ToEString());

			big = new BigInteger("-1.23e100");
			Debuger.Log("test string construct(-1.23e100) value: " + big.ToString());
			Debuger.Log("EString: " + big.ToEString());
		}

		/// <summary>
		/// Sets up every preview child found by name and skips any that is missing, so one prefab
		/// can hold any subset of them. None of this touches the fight field: the PVEFight set up
		/// here is a local component, so clicks and touches are not sent to it.
		/// </summary>
		public void TestModelImage()
		{
			//role
			UnityEngine.Transform transform = rootGameObject.transform.Find("RoleImage");
			if (transform != null)
			{
				ModelRole component = transform.gameObject.GetComponent<ModelRole>();
				component.SetUp(10, 1, "role2-sz11", "role2-weapon7", "sz3_weapon", "horse1", "horse_weapon8", true, null, true);
				component.SetRole(1, "role2-sz3");
			}
			//horse
			UnityEngine.Transform transform2 = rootGameObject.transform.Find("HorseImage");
			if (transform2 != null)
			{
				ModelHorse component2 = transform2.gameObject.GetComponent<ModelHorse>();
				component2.SetUp(11, "horse1", true);
				component2.SetHorse("horse2");
			}
			//pet
			UnityEngine.Transform transform3 = rootGameObject.transform.Find("PetImage");
			if (transform3 != null)
			{
				ModelPet component3 = transform3.gameObject.GetComponent<ModelPet>();
				component3.SetUp(12, "pet1", true);
				component3.SetPet("pet2");
			}
			//tail
			UnityEngine.Transform transform4 = rootGameObject.transform.Find("TailImage");
			if (transform4 != null)
			{
				ModelTail component4 = transform4.gameObject.GetComponent<ModelTail>();
				component4.SetUp(16, "Hogs", true);
			}
			//hero
			UnityEngine.Transform transform5 = rootGameObject.transform.Find("HeroImage");
			if (transform5 != null)
			{
				ModelHero component5 = transform5.gameObject.GetComponent<ModelHero>();
				component5.SetUp(17, "hero14", true);
			}
			//altar
			UnityEngine.Transform transform6 = rootGameObject.transform.Find("AltarImage");
			if (transform6 != null)
			{
				ModelAltar component6 = transform6.gameObject.GetComponent<ModelAltar>();
				component6.SetUp(13, "altar", null);
				// The same hero name is added five times.
				component6.AddHero("hero1");
				component6.AddHero("hero1");
				component6.AddHero("hero1");
				component6.AddHero("hero1");
				component6.AddHero("hero1");
			}
			//hold ground
			UnityEngine.Transform transform7 = rootGameObject.transform.Find("HoldGroundImage");
			if (transform7 != null)
			{
				HoldGround component7 = transform7.gameObject.GetComponent<HoldGround>();
				component7.SetUp(14, "holdground");
				// A wave with no kills yet and a cap of 30, holding two monster entries; the
				// second moves at half speed.
				HoldGroundLevelWave holdGroundLevelWave = new HoldGroundLevelWave();
				holdGroundLevelWave.kill_count = 0;
				holdGroundLevelWave.max_count = 30;
				HoldGroundMonsterInfo[] array = new HoldGroundMonsterInfo[2];
				HoldGroundMonsterInfo holdGroundMonsterInfo = new HoldGroundMonsterInfo();
				holdGroundMonsterInfo.name = "monster1";
				holdGroundMonsterInfo.speed_multiply = 1f;
				GameAttribute gameAttribute = new GameAttribute();
				gameAttribute.Add(1, 3000);
				holdGroundMonsterInfo.attribute = gameAttribute;
				array[0] = holdGroundMonsterInfo;
				holdGroundMonsterInfo = new HoldGroundMonsterInfo();
				holdGroundMonsterInfo.name = "monster2";
				holdGroundMonsterInfo.speed_multiply = 0.5f;
				gameAttribute = new GameAttribute();
				gameAttribute.Add(1, 5000);
				holdGroundMonsterInfo.attribute = gameAttribute;
				array[1] = holdGroundMonsterInfo;
				holdGroundLevelWave.monsters = array;
				component7.SetUpWave(holdGroundLevelWave);
				gameAttribute = new GameAttribute();
				gameAttribute.Add(2, 100);
				component7.SetUpPet(gameAttribute, "pet1");
				// Pause and Resume are called back to back, then the three callbacks are connected
				// before any pet skill fires.
				component7.Pause();
				component7.Resume();
				component7.Action_MonsterDie = MonsterDie;
				component7.Action_MonsterEscape = MonsterEscape;
				component7.Action_WaveComplete = WaveComplete;
				component7.PetSkill(PET_SKILL_TYPE.SKILL_1);
				component7.PetSkill(PET_SKILL_TYPE.SKILL_2);
				component7.PetSkill(PET_SKILL_TYPE.SKILL_3);
				component7.PetSkill(PET_SKILL_TYPE.SKILL_4);
				component7.PetSkill(PET_SKILL_TYPE.SKILL_5);
				component7.PetSkill(PET_SKILL_TYPE.SKILL_6);
				// Starts the DelaySkill chain: the first call comes after 5 seconds and then
				// repeats every 8 seconds.
				Invoke("DelaySkill", 5f);
			}
			UnityEngine.Transform transform8 = rootGameObject.transform.Find("PVPFight");
			if (transform8 != null)
			{
				// A random seed below 1000000 is passed to SetUp, so each run can play out
				// differently even though both sides are the same.
				int randomInt = GameUtils.RandInt(1000000);
				PVPFight component8 = transform8.gameObject.GetComponent<PVPFight>();
				PVPRoleInfo pVPRoleInfo = new PVPRoleInfo();
				pVPRoleInfo.name = "IM_A";
				pVPRoleInfo.roleIndex = 1;
				pVPRoleInfo.dressName = "role2-sz15";
				pVPRoleInfo.horseDressName = "horse1";
				pVPRoleInfo.fashionWeaponName = "sz15_weapon";
				pVPRoleInfo.horseWeaponName = "horse_weapon2";
				pVPRoleInfo.weaponName = "role2-weapon1";
				PVPAttribute pVPAttribute = new PVPAttribute();
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.ATTACK, 16161L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, 283L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, 2000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.HP, 158291L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, 2000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, 20000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE, 44444L);
				pVPRoleInfo.attribute = pVPAttribute;
				// Adds cards 50001 to 50005, five cards, because the upper bound is excluded.
				for (int i = 50001; i < 50006; i++)
				{
					pVPRoleInfo.AddCard(Card_info.Get(i));
				}
				PVPRoleInfo pVPRoleInfo2 = new PVPRoleInfo();
				pVPRoleInfo2.name = "IM_B";
				pVPRoleInfo2.roleIndex = 1;
				pVPRoleInfo2.dressName = "role2-sz15";
				pVPRoleInfo2.horseDressName = "horse1";
				pVPRoleInfo2.fashionWeaponName = "sz15_weapon";
				pVPRoleInfo2.horseWeaponName = "horse_weapon2";
				pVPRoleInfo2.weaponName = "role2-weapon1";
				pVPAttribute = new PVPAttribute();
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.ATTACK, 16161L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, 283L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, 2000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.HP, 158291L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, 2000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, 20000L);
				pVPAttribute.Set(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE, 44444L);
				pVPRoleInfo2.attribute = pVPAttribute;
				for (int j = 50001; j < 50006; j++)
				{
					pVPRoleInfo2.AddCard(Card_info.Get(j));
				}
				// SetUp receives both role infos before StartUp is called.
				component8.SetUp(14, "pvp1", randomInt, pVPRoleInfo, pVPRoleInfo2, false);
				component8.StartUp(false);
			}
			UnityEngine.Transform transform9 = rootGameObject.transform.Find("PVEFight");
			if (transform9 != null)
			{
				PVEFight component9 = transform9.gameObject.GetComponent<PVEFight>();
				Vector3 zero = UnityEngine.Vector3.zero;
				Quaternion rOLE_ROTATION = GameUtils.ROLE_ROTATION;
				GameAttribute gameAttribute2 = new GameAttribute();
				gameAttribute2.Set(2, 100);
				// Unlike TestBattle, this overload also takes a position, here the origin, and the
				// shared role rotation.
				component9.SetUpPlayer(gameAttribute2, zero, rOLE_ROTATION, roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName, up_horse);
				component9.RoleTimeScale = timeScale;
				component9.SetUpWave(wave, false);
				component9.SetUpCameraConfig(cameraConfigs);
				component9.PetAutoAttackPerSec = 0;
				// The pet is placed 3.5 units up and 1 unit forward of the origin.
				UnityEngine.Vector3 position = new UnityEngine.Vector3(0f, 3.5f, 1f);
				GameAttribute gameAttribute3 = new GameAttribute();
				gameAttribute3.Set(2, 1000);
				gameAttribute3.Set(2, 1000);
				gameAttribute3.Set(3, 400);
				gameAttribute3.Set(4, 5);
				gameAttribute3.Set(21, 500);
				gameAttribute3.Set(22, 500);
				gameAttribute3.Set(23, 500);
				gameAttribute3.Set(24, 500);
				gameAttribute3.Set(25, 500);
				component9.SetUpPet(gameAttribute3, position, rOLE_ROTATION, "pet1");
			}
		}

		/// <summary>
		/// Skips the PVP fight if that child exists; otherwise does nothing.
		/// </summary>
		public void SkipPvp()
		{
			UnityEngine.Transform transform = rootGameObject.transform.Find("PVPFight");
			if (transform != null)
			{
				PVPFight component = transform.gameObject.GetComponent<PVPFight>();
				component.Skip();
			}
		}

		/// <summary>
		/// Empty handler connected to HoldGround's monster-die callback in TestModelImage.
		/// </summary>
		public void MonsterDie(int kill_count, int max_count, Vector3 position)
		{
		}

		public void MonsterEscape(int escape_count)
		{
		}

		/// <summary>
		/// wave_id is ignored. Setting kill_count back to 0 and handing the same wave to fight
		/// starts the wave over. Because TestBattle connects this as the wave-complete callback,
		/// the battle keeps looping one wave.
		/// </summary>
		public void WaveComplete(int wave_id)
		{
			wave.kill_count = 0;
			fight.SetUpWave(wave, false);
		}

		/// <summary>
		/// Fires pet skill 6 and reschedules itself for 8 seconds later; the chain stops only once
		/// HoldGroundImage can no longer be found.
		/// </summary>
		public void DelaySkill()
		{
			UnityEngine.Transform transform = rootGameObject.transform.Find("HoldGroundImage");
			if (transform != null)
			{
				HoldGround component = transform.gameObject.GetComponent<HoldGround>();
				component.PetSkill(PET_SKILL_TYPE.SKILL_6);
				Invoke("DelaySkill", 8f);
			}
		}

		/// <summary>
		/// Deactivates every preview child and the PVP fight, but not PVEFight, so only the battle
		/// stays visible.
		/// </summary>
		private void DisableModel()
		{
			UnityEngine.Transform transform = rootGameObject.transform.Find("RoleImage");
			if (transform != null)
			{
				transform.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform2 = rootGameObject.transform.Find("HorseImage");
			if (transform2 != null)
			{
				transform2.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform3 = rootGameObject.transform.Find("PetImage");
			if (transform3 != null)
			{
				transform3.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform4 = rootGameObject.transform.Find("TailImage");
			if (transform4 != null)
			{
				transform4.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform5 = rootGameObject.transform.Find("HeroImage");
			if (transform5 != null)
			{
				transform5.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform6 = rootGameObject.transform.Find("AltarImage");
			if (transform6 != null)
			{
				transform6.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform7 = rootGameObject.transform.Find("HoldGroundImage");
			if (transform7 != null)
			{
				transform7.gameObject.SetActive(false);
			}
			UnityEngine.Transform transform8 = rootGameObject.transform.Find("PVPFight");
			if (transform8 != null)
			{
				transform8.gameObject.SetActive(false);
			}
		}

		private void TestBattle()
		{
			// Runs before the search so the previews are already hidden when the battle starts.
			DisableModel();
			UnityEngine.Transform transform = rootGameObject.transform.Find("PVEFight");
			if (transform != null)
			{
				fight = transform.gameObject.GetComponent<PVEFight>();
				GameAttribute gameAttribute = new GameAttribute();
				gameAttribute.Set(2, 1);
				// This overload takes no position or rotation, unlike the one in TestModelImage.
				fight.SetUpPlayer(gameAttribute, roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName, up_horse);
				fight.RoleTimeScale = timeScale;
				fight.SetUpWave(wave, false);
				fight.PetAutoAttackPerSec = 0;
				GameAttribute gameAttribute2 = new GameAttribute();
				gameAttribute2.Set(2, 1000);
				gameAttribute2.Set(3, 400);
				gameAttribute2.Set(4, 5);
				gameAttribute2.Set(21, 500);
				gameAttribute2.Set(22, 500);
				gameAttribute2.Set(23, 500);
				gameAttribute2.Set(24, 500);
				gameAttribute2.Set(25, 500);
				fight.SetUpPet(gameAttribute2, "pet1");
				fight.SetUpTail("Hogs");
				// Connecting this last means a completed wave restarts through WaveComplete.
				fight.Action_WaveComplete = WaveComplete;
			}
		}

		/// <summary>
		/// Marks the fight idle and clears its wave; needs fight set by TestBattle.
		/// </summary>
		public void DelayIdle()
		{
			fight.idle = true;
			fight.ClearWave(false);
		}

		/// <summary>
		/// DelayEnabled and DelayDisabled switch the camera and the pause state together, in
		/// opposite directions.
		/// </summary>
		public void DelayEnabled()
		{
			fight.SetCameraEnabled(true);
			fight.Resume();
		}

		public void DelayDisabled()
		{
			fight.SetCameraEnabled(false);
			fight.Pause();
		}

		/// <summary>
		/// Simulates one play of animation ma at 60 steps per second and counts the hits it deals,
		/// using the RoleConfig's attack and loop events for that animation. It returns the elapsed
		/// time, the total hit count and the hurtRate of the last attack event. The simulation
		/// stops on the first step where the clip wraps with no loop active. The clip named by
		/// GameUtils.GetStringValue(ma) must be on the object's Animation.
		/// </summary>
		public void PrintOneAnimation(GameObject g, MODEL_ANIMATION ma, out float total_time, out int attack_count, out float hurtRate)
		{
			Animation component = g.GetComponent<Animation>();
			string stringValue = GameUtils.GetStringValue(ma);
			AnimationState animationState = component[stringValue];
			RoleConfig component2 = g.GetComponent<RoleConfig>();
			RoleAttackEvent[] attack_events = component2.attack_events;
			LoopEvent[] loop_events = component2.loop_events;
			LoopInfo loopInfo = new LoopInfo();
			loopInfo.reset();
			// Position within the clip on the previous step. It starts at -1 so that events at
			// time 0 fall inside the first window.
			float num = -1f;
			ArrayList arrayList = new ArrayList();
			arrayList.Clear();
			if (component2 != null && component2.attack_events != null)
			{
				// Attack events and loop events for this animation go into one list, so a single
				// pass each step can check both.
				RoleAttackEvent[] array = component2.attack_events;
				foreach (RoleAttackEvent roleAttackEvent in array)
				{
					if (roleAttackEvent.animation == ma)
					{
						arrayList.Add(roleAttackEvent);
					}
				}
			}
			if (component2 != null && component2.loop_events != null)
			{
				LoopEvent[] array2 = component2.loop_events;
				foreach (LoopEvent loopEvent in array2)
				{
					if (loopEvent.animation == ma)
					{
						arrayList.Add(loopEvent);
					}
				}
			}
			// num2 is the clip clock, which loops can move back; num3 is total time and never
			// moves back; num4 is one 60 fps step. num5 counts attack events fired, starting at 1
			// so the first id is 2. num6 is the active attack's id and num7 its remaining time.
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0.016666668f;
			int num5 = 1;
			int num6 = 0;
			float num7 = 0f;
			HurtValue hurtValue = new HurtValue();
			RoleAttackEvent roleAttackEvent2 = null;
			// Maps attack id to the hits counted for it; the final attack_count is the sum of its
			// values.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			hurtRate = 0f;
			while (true)
			{
				num2 += num4;
				num3 += num4;
				// An attack stays active for its lastingTime. Once that runs below zero it is
				// dropped, and num6 goes back to 0.
				if (roleAttackEvent2 != null)
				{
					num7 -= num4;
					if (num7 < 0f)
					{
						roleAttackEvent2 = null;
						num6 = 0;
						num7 = 0f;
					}
				}
				if (loopInfo.loop)
				{
					// While a loop is running, the clock jumps back to the loop start once it
					// reaches start_time + interval. For example, with a start of 0.5 and an
					// interval of 0.4, time 0.9 becomes 0.5 and that stretch plays again.
					if (num2 == 0f || num2 >= loopInfo.start_time + loopInfo.interval)
					{
						num2 = loopInfo.start_time;
					}
				}
				// num8 is the position in the clip this step; a value below num means the clip
				// wrapped or a loop jumped back.
				float num8 = num2 % animationState.length;
				foreach (BaseAnimationEvent item in arrayList)
				{
					float time = item.time;
					if (num8 < num)
					{
						// On a wrap step, an event is taken only while a loop is active and only
						// if its time lies after the previous position and no later than the loop
						// end; all others are skipped for this step.
						if (!loopInfo.loop || !(time > num) || !(time <= loopInfo.start_time + loopInfo.interval))
						{
							continue;
						}
						if (typeof(RoleAttackEvent) == item.GetType())
						{
							// Each fired attack gets a new id from num5, so two firings of the
							// same event are counted separately. A hurtRate that differs from the
							// previous attack's is logged, and the latest value is kept.
							roleAttackEvent2 = (item as RoleAttackEvent);
							num5++;
							num6 = num5;
							num7 = roleAttackEvent2.lastingTime;
							if (hurtRate != 0f && roleAttackEvent2.hurtRate != hurtRate)
							{
								Debuger.Log("hurtRate not the same");
							}
							hurtRate = roleAttackEvent2.hurtRate;
						}
						else if (typeof(LoopEvent) == item.GetType() && !loopInfo.loop)
						{
							// Only the first loop event starts a loop; later ones are ignored
							// until loopInfo is reset.
							LoopEvent loopEvent2 = item as LoopEvent;
							loopInfo.loop = true;
							loopInfo.start_time = loopEvent2.time;
							loopInfo.interval = loopEvent2.interval;
							loopInfo.left_time = loopEvent2.loopTime;
						}
					}
					else if (time >= num && time < num8)
					{
						// Normal step: an event fires if its time lies in [previous position,
						// current position). For example, with num at 0.29 and num8 at 0.3, an
						// event at 0.295 fires once.
						if (typeof(RoleAttackEvent) == item.GetType())
						{
							roleAttackEvent2 = (item as RoleAttackEvent);
							num5++;
							num6 = num5;
							num7 = roleAttackEvent2.lastingTime;
							if (hurtRate != 0f && roleAttackEvent2.hurtRate != hurtRate)
							{
								Debuger.Log("hurtRate not the same");
							}
							hurtRate = roleAttackEvent2.hurtRate;
						}
						else if (typeof(LoopEvent) == item.GetType() && !loopInfo.loop)
						{
							LoopEvent loopEvent3 = item as LoopEvent;
							loopInfo.loop = true;
							loopInfo.start_time = loopEvent3.time;
							loopInfo.interval = loopEvent3.interval;
							loopInfo.left_time = loopEvent3.loopTime;
						}
					}
				}
				bool flag = false;
				if (num8 < num)
				{
					flag = true;
				}
				// The current position becomes the lower bound of the next step's window.
				num = num8;
				if (loopInfo.loop)
				{
					loopInfo.step(num4);
					if (loopInfo.loopEnded())
					{
						// When the loop ends exactly on its start time, both clocks move 0.01 past
						// it. The loop event at start_time is then below the next window and does
						// not start the loop again.
						if (num2 % animationState.length == loopInfo.start_time)
						{
							num2 = loopInfo.start_time + 0.01f;
							num = loopInfo.start_time + 0.01f;
						}
						loopInfo.reset();
					}
				}
				else if (flag)
				{
					// A wrap with no loop running ends the play: the per-id hits are added up and
					// the total time is returned.
					int num9 = 0;
					foreach (KeyValuePair<int, int> item2 in dictionary)
					{
						num9 += item2.Value;
					}
					attack_count = num9;
					total_time = num3;
					break;
				}
				if (roleAttackEvent2 != null)
				{
					// A new attack id resets the hit tracker, so the interval and count limits
					// apply to each attack on its own.
					if (hurtValue.id != num6)
					{
						hurtValue.reset(num6);
					}
					// A hit is counted only when at least the event's interval has passed since
					// the last counted hit and fewer than count hits have been made. With count 3,
					// an attack adds at most 3 hits.
					if (!(hurtValue.lastTime + roleAttackEvent2.interval > num3) && hurtValue.count < roleAttackEvent2.count)
					{
						hurtValue.lastTime = num3;
						hurtValue.count++;
						if (dictionary.ContainsKey(hurtValue.id))
						{
							dictionary[hurtValue.id] = dictionary[hurtValue.id] + 1;
						}
						else
						{
							dictionary[hurtValue.id] = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// For role2-sz1 to role2-sz21, takes the six normal attacks together and finds the normal
		/// rate as total hits divided by total time. Each skill is then given that rate divided by
		/// the skill's own hits per second; SPECIAL and the horse animations multiply the result by
		/// 3. For example, 12 normal hits in 6 s gives 2 per second; SKILL2 with 4 hits in 2 s
		/// gives 1, and SPECIAL with 3 hits in 3 s gives 6.
		/// </summary>
		public void PrintTime()
		{
			for (int i = 1; i <= 21; i++)
			{
				string text = "role2-sz" + i;
				GameObject g = GameUtils.Instantiate("prefabs/char/fight/role2/", text);
				Debuger.Log(text);
				float total_time = 0f;
				int attack_count = 0;
				float num = 0f;
				int num2 = 0;
				float total_time2 = 0f;
				int attack_count2 = 0;
				float hurtRate = 0f;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI1, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI2, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI3, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI4, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI5, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				PrintOneAnimation(g, MODEL_ANIMATION.GONGJI6, out total_time, out attack_count, out hurtRate);
				num += total_time;
				num2 += attack_count;
				float num3 = (float)num2 / num;
				PrintOneAnimation(g, MODEL_ANIMATION.SKILL2, out total_time, out attack_count, out hurtRate);
				float hurtRate2 = hurtRate;
				float num4 = num3 / ((float)attack_count / total_time);
				PrintOneAnimation(g, MODEL_ANIMATION.SKILL3, out total_time, out attack_count, out hurtRate);
				float hurtRate3 = hurtRate;
				float num5 = num3 / ((float)attack_count / total_time);
				PrintOneAnimation(g, MODEL_ANIMATION.SPECIAL, out total_time, out attack_count, out hurtRate);
				float hurtRate4 = hurtRate;
				float num6 = 3f * num3 / ((float)attack_count / total_time);
				PrintOneAnimation(g, MODEL_ANIMATION.HORSE_GONGJI1, out total_time2, out attack_count2, out hurtRate);
				float hurtRate5 = hurtRate;
				float num7 = 3f * num3 / ((float)attack_count2 / total_time2);
				PrintOneAnimation(g, MODEL_ANIMATION.HORSE_SKILL1, out total_time2, out attack_count2, out hurtRate);
				float hurtRate6 = hurtRate;
				float num8 = 3f * num3 / ((float)attack_count2 / total_time2);
				PrintOneAnimation(g, MODEL_ANIMATION.HORSE_SKILL2, out total_time2, out attack_count2, out hurtRate);
				float hurtRate7 = hurtRate;
				float num9 = 3f * num3 / ((float)attack_count2 / total_time2);
				// Logs one line per role, pairing each skill's hurtRate with its computed ratio.
				Debuger.Log(string.Format("skill2：[{0}-->>{1}]", hurtRate2, num4) + string.Format(" skill3：[{0}-->>{1}]", hurtRate3, num5) + string.Format(" special：[{0}-->>{1}]", hurtRate4, num6) + string.Format(" horse_gj：[{0}-->>{1}]", hurtRate5, num7) + string.Format(" horse_skill1：[{0}-->>{1}]", hurtRate6, num8) + string.Format(" horse_skill2：[{0}-->>{1}]", hurtRate7, num9));
			}
		}

		/// <summary>
		/// DelayCall pauses and DelayCall2 resumes; both need fight to be set.
		/// </summary>
		public void DelayCall()
		{
			fight.Pause();
		}

		public void DelayCall2()
		{
			fight.Resume();
		}

		/// <summary>
		/// Called from OnStart; this is where the battle gets built.
		/// </summary>
		private void InitGame()
		{
			Debuger.IsDebug = true;
			TestBattle();
		}

		public void ChangeDress()
		{
		}

		/// <summary>
		/// The touch branch calls OnTouch on every frame a finger is down; the mouse branch calls
		/// it only on the frame the left button is pressed.
		/// </summary>
		private void Update()
		{
			if (fight != null)
			{
				if (Input.touchCount > 0)
				{
					fight.OnTouch();
				}
				if (Input.GetMouseButtonDown(0))
				{
					fight.OnTouch();
				}
			}
		}

		public void BinaryFormatterTest()
		{
			// Loads all tables through the DbcLoader singleton before the BinaryFormatter is
			// created.
			Singleton<DbcLoader>.Instance.LoadAll();
			BinaryFormatter binaryFormatter = new BinaryFormatter();
		}
	}
}
