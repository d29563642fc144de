/*
 * Sets up a scripted test battle from the Inspector fields. When the UI starts, it finds a
 * PVEFight child under the root object, equips the player, pet and tail with fixed values, and
 * loads the configured wave. Clicking the "Image" element moves the fight to its next camera. Each
 * completed wave zeroes the same wave's kill count and loads it again, so the battle keeps
 * looping.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Newtonsoft.Json;
using Tornevex;
using XLua;

namespace Tornevex
{
    public class UIStageEditorTest : UIRoot
    {
        public BattleCameraConfig[] cameraConfigs;

        /// <summary>
        /// Stays null until TestBattle finds a PVEFight under the root, and OnClick1 checks for
        /// that. WaveComplete skips the check because it is only registered after fight has been
        /// assigned.
        /// </summary>
        private PVEFight fight;

        /// <summary>
        /// This field and the six after it, through up_horse, go unchanged into SetUpPlayer, so
        /// they can be tuned in the Inspector before play.
        /// </summary>
        public int roleIndex = 6;

        public string dressName = "";

        public string weaponName = "weaponm6";

        public string horseDressName = "Animal_HorseHD";

        public string horseWeaponName = "";

        public string fashionWeaponName = "";

        public MODEL_ANIMATION roleAnimation = MODEL_ANIMATION.NAME_Attack_A;

        public bool up_horse = false;

        public float timeScale = 1.0f;

        /// <summary>
        /// The same object is used for every round: WaveComplete resets its kill_count and submits
        /// it again.
        /// </summary>
        public LevelWave wave;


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

        void OnClick1(BaseEventData eventData)
        {
            if(fight!=null)
            {
                fight.NextCamera();
            }            
        }

        /// <summary>
        /// wave_id is ignored, so every completion restarts the one configured wave whatever its
        /// id.
        /// </summary>
        public void WaveComplete(int wave_id)
        {
            wave.kill_count = 0;
            fight.SetUpWave(wave, false);
        }

        void TestBattle()
        {
            Transform trans = rootGameObject.transform.Find("PVEFight");
            // With no child named PVEFight, nothing is set up and fight stays null, so clicks on
            // the image do nothing.
            if (trans!=null)
            {
                fight = trans.gameObject.GetComponent<PVEFight>();

                GameAttribute attr = new GameAttribute();
                attr.Set(2, 1);
                fight.SetUpPlayer(attr,roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName, up_horse);
                fight.RoleTimeScale = timeScale;
                fight.SetUpWave(wave, false);
                fight.PetAutoAttackPerSec = 0;

                GameAttribute attr3 = new GameAttribute();
                attr3.Set(2, 1000);
                attr3.Set(3, 400);
                attr3.Set(4, 5);
                attr3.Set(21, 500);
                attr3.Set(22, 500);
                attr3.Set(23, 500);
                attr3.Set(24, 500);
                attr3.Set(25, 500);
                // The pet gets eight attribute entries, while the player above gets one.
                fight.SetUpPet(attr3, "pet16");


                fight.SetUpTail("Hogs");

                // Hooked up last, after player, wave, pet and tail are in place.
                fight.Action_WaveComplete = WaveComplete;

            }
        }

        void InitGame()
        {
            Debuger.IsDebug = true;           

            TestBattle();
        }


        void Update()
        {
        }
    }

}
