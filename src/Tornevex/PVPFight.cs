/*
 * Runs a turn-based fight between two PVPRole objects on a loaded stage, rendered through
 * CameraModelRendering. SetUp stores the inputs and loads the stage. OnLevelFinishedLoading then
 * places the roles at the two ends of the stage's Plane, gives both one XRandom and draws who acts
 * first. The first round starts only after both StartUp has been called and the scene is ready, in
 * either order. Each NextAttack plays one round, reports it through Action_Round and swaps turns.
 * The next round comes from OnAttackComplete, or at once when immediately is set, until
 * CheckGameOver ends the fight.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/PVPFight")]
    public class PVPFight : CameraModelRendering
    {
		public float design_width = 640;
		public float design_height = 628;

		private PVPRole attacker;
        private PVPRole defencer;
		public XRandom random;
		private PVPRole next_attacker;
		private PVPRoundInfo round_info;
		private Action<int> _action_gameover = null;
		private Action<float> _action_hurt = null;
		private Action<PVPRoundInfo> _action_round = null;
		private bool immediately = false;
		public Action<int> Action_GameOver
		{
			set
			{
				_action_gameover = value;
			}
		}
		public Action<float> Action_Hurt
		{
			set
			{
				_action_hurt = value;
			}
		}

		public Action<PVPRoundInfo> Action_Round
		{
			set
			{
				_action_round = value;
			}
        }

        private void OnLevelFinishedLoading()
        {
			GameObject source = GameObject.Find(level);
			source.layer = layer;
			RectTransform rect = this.gameObject.GetComponent<RectTransform>();
			Vector2 delta = new Vector2(design_width, design_height);
			// The width stays design_width and the height follows the screen aspect at a 640
			// width. For example, a 640x1136 screen gives (1136 - 508) / 640 * 640 = 628, which is
			// design_height.
			delta.y = ((Screen.height - (1136 - design_height) * Screen.width / 640) / Screen.width)*640;
			rect.sizeDelta = delta;
			SetUp(source,false);
			Transform plane = source.transform.Find("Plane");
			Bounds bb = plane.GetComponent<MeshFilter>().mesh.bounds;
			var plane_position = plane.position;
			// v0 and v1 are the scaled mesh bounds' min-x and max-x points, at the plane's center
			// height and depth and offset from its position. They are the two standing spots.
			Vector3 v0 = plane_position + new Vector3(bb.min.x * plane.localScale.x, bb.center.y* plane.localScale.y, bb.center.z* plane.localScale.z);
			Vector3 v1 = plane.position + new Vector3(bb.max.x * plane.localScale.x, bb.center.y * plane.localScale.y, bb.center.z * plane.localScale.z);
			// A yaw of 90 turns the role at v0 toward +x and a yaw of -90 turns the role at v1
			// toward -x, so the two face each other.
			var from0 = Quaternion.Euler(0,90,0);
			var from1 = Quaternion.Euler(0, -90, 0);
			// Both roles and the first-turn draw below use this one instance, so their random
			// results all come from one sequence fixed by seed.
			random = new XRandom(seed);
			if (changePosition) {
				attacker = new PVPRole(this, attacker_info, random,v1, from1);
				defencer = new PVPRole(this, defencer_info, random, v0, from0);
			}
			else {
				attacker = new PVPRole(this, attacker_info, random, v0, from0);
				defencer = new PVPRole(this, defencer_info, random, v1, from1);
			}
            GameUtils.ChangeLayersRecursively(attacker.gameObject.transform, GetLayer());
			GameUtils.ChangeLayersRecursively(defencer.gameObject.transform, GetLayer());
			OnFightStart();
			attacker.DebugInfo();
			defencer.DebugInfo();
			// A draw above 5000 out of 10000 gives the first turn to the role built from
			// attacker_info. A draw of 5000 or below gives it to the defencer.
			if(random.nextInt(10000) > 5000) {
				next_attacker = attacker;
			}
			else {
				next_attacker = defencer;
			}
            // Whichever runs second, this method or StartUp, starts the first round.
            _sceneReady = true;
			if (_startUp)
				NextAttack();
		}

		private string level;
		private int layer;
		private bool changePosition;
		private long seed;
		public void SetUp(int layer, string level, long seed, PVPRoleInfo attacker_info, PVPRoleInfo defencer_info, bool changePosition = false)
		{
			layer = 14;
            this.layer = layer;
			this.level = level;
			this.seed = seed;
			this.attacker_info = attacker_info;
			this.defencer_info = defencer_info;
			this.changePosition = changePosition;
			// OnLevelFinishedLoading is the load callback that builds the fight.
			StageLoader.GetInstance().LoadStage(level, OnLevelFinishedLoading, false);
		}

		public PVPRole GetEnemy(PVPRoleAnimation role)
		{
			// The match is by reference. Any role other than the stored attacker field, including
			// the defencer, gets that field back.
			if (role == this.attacker)
				return this.defencer;
			return this.attacker;
		}


		private PVPRoleInfo attacker_info;
		private PVPRoleInfo defencer_info;
		private bool _startUp = false;
		private bool _sceneReady = false;
		public void StartUp(bool immediately = false)
		{
			this._startUp = true;
			this.immediately = immediately;
			if (_sceneReady)
				NextAttack();
		}

		private void OnGameOver(int gameoverType)
		{
			if (_action_gameover != null)
				_action_gameover(gameoverType);
		}

		/// <summary>
		/// Codes sent to Action_GameOver: 0 means both died, 2 means only the first role died and
		/// the defencer wins, and 1 means only the defencer died. The first role is checked first,
		/// so a double death reports 0.
		/// </summary>
		public bool CheckGameOver()
		{

			if (attacker.IsDie())
			{
				attacker.ToDead();
				if (defencer.IsDie())
				{
					defencer.ToDead();
					OnGameOver(0);
				}
				else
				{
					OnGameOver(2);
					defencer.ToWin();
				}
				return true;
			}
			else if (defencer.IsDie())
			{
				defencer.ToDead();
				OnGameOver(1);
				attacker.ToWin();
				return true;
			}
			return false;
		}

		private void TurnAttacker()
		{
			if (next_attacker == attacker)
				next_attacker = defencer;
			else
				next_attacker = attacker;
		}


		/// <summary>
		/// Switches to instant play. It cancels a NextAttack that OnAttackComplete delayed by 0.5 s
		/// and runs the remaining rounds now. A second call does nothing.
		/// </summary>
		public void Skip()
		{
			if (!immediately)
			{
				immediately = true;
				CancelInvoke("NextAttack");
				NextAttack();
			}
        }

        private void NextAttack()
        {
			if (CheckGameOver())
			{
				// In instant mode the ended fight sends 0.1 to Action_Hurt.
				if (immediately)
				{
					OnHurt(0.1f);
                }
				return;
			}

			// The acting role attacks the other one, which goes idle. attacker_round records which
			// side acted, for OnAttackComplete and Action_Round.
			if (next_attacker == attacker)
			{
				round_info = next_attacker.Attack(defencer);
				round_info.attacker_round = true;
				next_attacker.ToAnimation(round_info.animation);
				defencer.ToIdle();
			}
			else
			{
				round_info = next_attacker.Attack(attacker);
				round_info.attacker_round = false;
				next_attacker.ToAnimation(round_info.animation);
				attacker.ToIdle();
			}
			if (_action_round != null)
				_action_round(round_info);

			// The turn is swapped only after Action_Round has seen this round.
			TurnAttacker();
			// In instant mode this calls itself once per round until CheckGameOver returns true.
			if (immediately)
			{
				NextAttack();
			}
		}

		public void OnFightStart()
		{
			// Each role gets its opponent before either applies its base attributes.
			attacker.OnFightStart(defencer);
			defencer.OnFightStart(attacker);        
			attacker.ApplyBaseAttribute();
			defencer.ApplyBaseAttribute();
		}

		public void OnHurt(float time)
		{
			if (_action_hurt != null)
				_action_hurt(time);
		}

		/// <summary>
		/// Runs the next round in animated mode. In instant mode NextAttack is already looping, so
		/// this does nothing.
		/// </summary>
		public void OnAttackComplete()
		{
			if (!immediately)
			{
				
				bool interval = false;
				// recover_hp belongs to the side that acted and defencer_recover_hp to the other
				// side, so attacker_round decides which role shows each effect.
				if(round_info.recover_hp != 0)
                {
					interval = true;
					if (round_info.attacker_round)
						attacker.RecoverHpEffect();
					else
						defencer.RecoverHpEffect();
                }
				if (round_info.defencer_recover_hp != 0)
				{
					interval = true;
					if (round_info.attacker_round)
						defencer.RecoverHpEffect();
					else
						attacker.RecoverHpEffect();
				}
				// When a heal effect plays, the next round waits 0.5 s. Skip can cancel this wait.
				if (interval) {
					Invoke("NextAttack", 0.5f);
					return;
				}
				NextAttack();
			}
		}
		void Update()
		{
			if (attacker != null)
				attacker.DoUpdate();
			if (defencer != null)
				defencer.DoUpdate();
		}
		protected override void OnDestroy()
		{
			
            // The roles are destroyed and cleared first, then the base teardown runs and unused
            // assets are unloaded.
            if (attacker != null) {
				attacker.Destroy();
				attacker = null;
            }
			if (defencer != null) {
				defencer.Destroy();
				defencer = null;
            }
			base.OnDestroy();
			GameUtils.UnloadUnusedAssets();
		}
	}
}
