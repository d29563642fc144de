/*
 * Sets up a test PVE battle from inspector fields when the UI root starts, then keeps replaying
 * one wave. OnStart calls InitGame, which calls TestBattle; TestBattle finds the PVEFight child
 * and configures the player, wave, pet and tail on it. The fight then calls back into WaveComplete
 * after each wave, and clicks on "Image" step the camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
	public class LevelDemo : UIRoot {
		public BattleCameraConfig[]		cameraConfigs;
		private PVEFight 				fight;
		
		public int						roleIndex		= 0;
		public string					dressName		= string.Empty;
		public string					weaponName		= string.Empty;
		
		public string					horseDressName	= string.Empty;
		public string					horseWeaponName	= string.Empty;
		public string					fashionWeaponName = string.Empty;
		
		public MODEL_ANIMATION			roleAnimation;
		
		public bool						up_horse	= false;
		public float					timeScale	= 1;

		/// <summary>
		/// The same wave object is handed to the fight on every setup, so WaveComplete can reset it
		/// and pass it back in.
		/// </summary>
		public LevelWave				wave;
		
		protected override void InitPrefabPath()
        {
            prefab_path = "UI/";
            prefab_name = "StageEditorTest";
        }
        protected override void BindListeners()
        {
			BindListener("Image", OnClick1, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.IsDebug = true;
            Debuger.Log("OnStart");
			InitGame();
		}
		
        /// <summary>
        /// Bound to a pointer click on "Image"; it does nothing if TestBattle found no fight.
        /// </summary>
        void OnClick1(BaseEventData eventData)
        {
			if(fight != null){
				fight.NextCamera();
			}
        }
        
        /// <summary>
        /// wave_id is ignored: kill_count goes back to 0 and the same wave is set up again rather
        /// than a next one.
        /// </summary>
        public void WaveComplete(int wave_id)
        {
			wave.kill_count = 0;
			fight.SetUpWave(wave,false);
        }
        
        private void TestBattle()
        {
			// If no child named PVEFight exists, fight stays null, nothing is configured and
			// camera clicks are ignored.
			var myObj = rootGameObject.transform.Find("PVEFight");
			if(myObj != null) {
				fight = myObj.gameObject.GetComponent<PVEFight>();	
					
				var gameAttri = new GameAttribute();
				gameAttri.Set(GameAttribute.Hp, 1);
				fight.SetUpPlayer(gameAttri,roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName, up_horse);
				fight.RoleTimeScale = timeScale;
				fight.SetUpWave(wave,false);
				
				fight.PetAutoAttackPerSec = 0;
				
				var attrDic = new GameAttribute();
				attrDic.Set(GameAttribute.Hp, 1000);
				attrDic.Set(GameAttribute.Speed, 400);
				attrDic.Set(GameAttribute.AttackDestance,5);	
				attrDic.Set(GameAttribute.AttackPerSec,500);
				attrDic.Set(GameAttribute.SSRPutOn,500);
				attrDic.Set(GameAttribute.SuperSSRPutOn,500);
				attrDic.Set(GameAttribute.SSRResistence,500);
				attrDic.Set(GameAttribute.SuperSSRResistence,500);

				fight.SetUpPet(attrDic, "pet1");
				fight.SetUpTail("Hogs");
				
				// Registering WaveComplete here makes every finished wave restart the configured
				// wave.
				fight.Action_WaveComplete = WaveComplete;

				// Two calls move the camera two steps on from the fight's starting camera.
				fight.NextCamera();
				fight.NextCamera();
			}
        }

		private void InitGame()
		{
			Debuger.IsDebug = true;
			PowPrint(1.07f);
			PowPrint(1.15f);
			PowPrint(1.25f);
			PowPrint(1.35f);
			PowPrint(1.45f);
			TestBattle();
		}
		
		private void PowPrint(float bv)
		{
		}

		/// <summary>
		/// Counts Update calls since the component started.
		/// </summary>
		private int frame = 0;
		void Update()
		{
			++frame;
			if(frame == 1000) {
			}
		}
	}
}
