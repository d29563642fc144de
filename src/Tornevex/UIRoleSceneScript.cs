/*
 * On Start, configures the ModelRole on the same GameObject with inspector-editable animation
 * lists and appearance names (dress, weapon, fashion weapon, horse and horse weapon) so a role
 * model can be previewed in a scene; Update does nothing.
 */
using UnityEngine;

namespace Tornevex
{
    public class UIRoleSceneScript : MonoBehaviour
    {
        public string dress = "role2-sz8";
        public string weaponName = "role2-weapon1";
        public string fashionWeaponName = "sz8-weapon";
        public string horse = "horse1";
        public string horseWeaponName = "horse_weapon8";
        public bool upHorseEnabled = false;

        private ModelRole role;
        /// <summary>
        /// Role animations passed to SetAnimations together with horse_animations before SetUp
        /// runs.
        /// </summary>
        public MODEL_ANIMATION[] animations = new MODEL_ANIMATION[]{
            MODEL_ANIMATION.UI_DL_IDLE,
            MODEL_ANIMATION.UI_DL_IDLE_F,
            MODEL_ANIMATION.UI_DL_IDLE_F1,
            MODEL_ANIMATION.UI_DL_IDLE_F2,
            MODEL_ANIMATION.UI_DL_IDLE_F3,
            MODEL_ANIMATION.UI_FASHION_IDLE,
        };
        /// <summary>
        /// Five horse entries, the first four the same animation.
        /// </summary>
        public MODEL_ANIMATION[] horse_animations = new MODEL_ANIMATION[]{
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_D_IDLE,
            MODEL_ANIMATION.UI_HORSE_IDLE_B,
        };


        // Use this for initialization
        void Start()
        {
            // Needs a ModelRole on this GameObject; the animation lists are set before SetUp uses
            // them.
            role = GetComponent<ModelRole>();
            role.SetAnimations(animations, horse_animations);
            role.SetUp(0, 1, dress, weaponName, fashionWeaponName, horse, horseWeaponName, true, null, upHorseEnabled);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
