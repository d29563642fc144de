/*
 * Builds a character preview on top of ModelRendering from a role body, optional main, left-hand,
 * fashion and mounted weapons, and an optional horse, each loaded by name through
 * GameUtils.Instantiate and attached under the role. SetUp fills the parts in a fixed order and
 * hands the role to the base SetUp, which places it in front of the render camera. Update watches
 * the role and horse clips for the moment their time wraps and then picks the next random idle
 * clip. Which weapon objects are visible depends on the playing clip and on whether the role is
 * mounted, and is reapplied after each role clip change or re-attach.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Tornevex
{
    [AddComponentMenu("UI/Tornevex/ModelRole")]
    public class ModelRole : ModelRendering
    {
        /// <summary>
        /// A last time of -1 means no sample has been taken yet, so Update's first reading of a
        /// clip can never count as a wrap.
        /// </summary>
        public ModelRole()
        {
            lastAnimationTime = -1;
            horse_lastAnimationTime = -1;
        }

        GameObject vRole, vWeapon, vWeapon1, vFashionWeapon, vHorseWeapon;
        string horseWeaponName, weaponName, fashionWeaponName, horseName;
        int roleIndex; string dressName;
        protected MODEL_ANIMATION current_animation;
        protected float lastAnimationTime;
        protected AnimationState currentAnimationState;

        GameObject vHorse;
        protected MODEL_ANIMATION horse_current_animation;
        protected float horse_lastAnimationTime;
        protected AnimationState horse_currentAnimationState;

        /// <summary>
        /// Idle clips picked at random for the role when not mounted; SetAnimations can replace
        /// both this list and the horse list.
        /// </summary>
        MODEL_ANIMATION[] animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_DL_IDLE, MODEL_ANIMATION.UI_DL_IDLE_F, MODEL_ANIMATION.UI_DL_IDLE_F1, MODEL_ANIMATION.UI_DL_IDLE_F2, MODEL_ANIMATION.UI_DL_IDLE_F3 };
        /// <summary>
        /// Four of the five slots hold UI_HORSE_D_IDLE, so under an even pick of index it comes up
        /// far more often than UI_HORSE_IDLE_B.
        /// </summary>
        MODEL_ANIMATION[] horse_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_HORSE_D_IDLE, MODEL_ANIMATION.UI_HORSE_D_IDLE, MODEL_ANIMATION.UI_HORSE_D_IDLE, MODEL_ANIMATION.UI_HORSE_D_IDLE, MODEL_ANIMATION.UI_HORSE_IDLE_B };

        /// <summary>
        /// Mounted clips are used in pairs: one index picks the role clip here and the horse clip
        /// in up_horse_animations, so both arrays must keep the same length and order.
        /// </summary>
        MODEL_ANIMATION[] up_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_H_IDLE_1, MODEL_ANIMATION.UI_H_IDLE_A, MODEL_ANIMATION.UI_H_IDLE_B };
        MODEL_ANIMATION[] up_horse_animations = new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_HORSE_D_IDLE, MODEL_ANIMATION.UI_HORSE_IDLE_A, MODEL_ANIMATION.UI_HORSE_IDLE_B };

        /// <summary>
        /// Invoked each time the role's clip completes a cycle, not just once.
        /// </summary>
        Action end_callback;

        int _layer = 0;

        bool upHorseEnabled = false;
        /// <summary>
        /// Set only when SetUp allowed mounting and a horse loaded; it changes the poses, the clip
        /// choice and which weapon is shown.
        /// </summary>
        bool upHorse;

        public void SetUp(int layer, int roleIndex, string dressName, string weaponName, string fashionWeaponName, string horse, string horseWeaponName = "", bool dragable = true, System.Action callback = null, bool upHorseEnabled=false)
        {
            layer = 11;
            this.upHorseEnabled = upHorseEnabled;
            _layer = layer;
            end_callback = callback;
            // The role is created first because each weapon and horse setter attaches to it and
            // relabels its layers. upHorseEnabled is stored before this, so SetRole picks the
            // -city variant and SetHorse can mount.
            SetRole(roleIndex, dressName);
            SetWeapon(weaponName);
            SetFashionWeapon(fashionWeaponName);
            SetHorse(horse);
            SetHorseWeapon(horseWeaponName);
            // Hands the finished role to the base SetUp, which parents it under the render root
            // with the camera; NextAnimation then starts the first clips.
            SetUp(vRole, dragable);
            NextAnimation();
        }

        public void SetOrthographicSize(float s)
        {
            if(layer_camera!=null){
                layer_camera.orthographicSize = s;
            }
        }

        /// <summary>
        /// The arrays are stored as given and take effect from the next random clip choice.
        /// </summary>
        public void SetAnimations(MODEL_ANIMATION[] animations, MODEL_ANIMATION[] horse_animations)
        {
            this.animations = animations;
            this.horse_animations = horse_animations;
        }

        public void SetHorseWeapon(string horseWeaponName)
        {
            // A null name, or the name already shown, leaves the current object untouched. Any
            // other name replaces it and is stored even if loading returns null.
            if (horseWeaponName != null && !horseWeaponName.Equals(this.horseWeaponName))
            {
                this.horseWeaponName = horseWeaponName;

                GameUtils.Destroy(vHorseWeapon);
                vHorseWeapon = GameUtils.Instantiate("UIModel/weapon/", horseWeaponName + "-ui");
                CombRole();
                GameUtils.ChangeLayersRecursively(vRole.transform, _layer);
            }
        }

        public void SetWeapon(string weaponName)
        {
            if (weaponName != null && !weaponName.Equals(this.weaponName))
            {
                this.weaponName = weaponName;

                GameUtils.Destroy(vWeapon);
                GameUtils.Destroy(vWeapon1);
                vWeapon = GameUtils.Instantiate("UIModel/weapon/", weaponName + "-ui");
                // The second piece uses the _1 suffix and goes to the left-hand mount in CombRole.
                vWeapon1 = GameUtils.Instantiate("UIModel/weapon/", weaponName + "_1-ui");
                CombRole();
                GameUtils.ChangeLayersRecursively(vRole.transform, _layer);
            }
        }

        public void SetFashionWeapon(string fashionWeaponName)
        {
            if (fashionWeaponName != null && !fashionWeaponName.Equals(this.fashionWeaponName))
            {
                this.fashionWeaponName = fashionWeaponName;
                GameUtils.Destroy(vFashionWeapon);
                vFashionWeapon = GameUtils.Instantiate("UIModel/fashion/", fashionWeaponName + "-ui");
                CombRole();
                GameUtils.ChangeLayersRecursively(vRole.transform, _layer);
            }
        }

        public void SetHorse(string horseDressName)
        {
            if (horseDressName != null && !horseDressName.Equals(horseName))
            {
               
                GameUtils.Destroy(vHorse);
                vHorse = GameUtils.Instantiate("UIModel/horse/", horseDressName + "-ui");

                if(vHorse != null)
                {
                    // The name is recorded only after a successful load, so a failed horse is
                    // tried again on the next call with that name.
                    horseName = horseDressName;
                    if(upHorseEnabled)
                    {
                        upHorse = true;
                    }
                    // As a child of the role, the horse goes with the role into the render root
                    // and turns with it when the role is dragged.
                    vHorse.transform.parent = vRole.transform;
                    SetUpTransform();
                }
                GameUtils.ChangeLayersRecursively(vRole.transform, _layer);

            }
        }

        private void SetUpTransform()
        {
            // Mounted: the role and the horse share the origin, with the role turned 60 degrees.
            if(upHorse)
            {
                if (vRole != null)
                {
                    vRole.transform.localPosition = new Vector3(0, 0, 0);
                    vRole.transform.localRotation = Quaternion.Euler(0, 60, 0);
                }
                if (vHorse != null)
                {
                    vHorse.transform.localPosition = new Vector3(0, 0, 0);
                    vHorse.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
            } else {
                // Unmounted: the role faces forward at the origin and the horse stands one unit
                // behind it, turned 60 degrees.
                if (vRole != null)
                {
                    vRole.transform.localPosition = new Vector3(0, 0, 0);
                    vRole.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                if (vHorse != null)
                {
                    vHorse.transform.localPosition = new Vector3(0, 0, -1);
                    vHorse.transform.localRotation = Quaternion.Euler(0, 60, 0);
                }
            }
        }

        public void SetRole(int roleIndex, string dressName)
        {
            // Rebuilds when the index changes or a different non-null dress name arrives; a null
            // dress with an unchanged index does nothing.
            if (roleIndex != this.roleIndex || (dressName != null && !dressName.Equals(this.dressName)))
            {
                this.roleIndex = roleIndex;
                this.dressName = dressName;

                // The old model stays alive until the horse and weapons have moved onto the new
                // one, because destroying a GameObject also destroys its children.
                GameObject prev_model = vRole;
                if(upHorseEnabled){
                    vRole = GameUtils.Instantiate("UIModel/role" + (roleIndex + 1) + "/", dressName + "-city");
                } else {
                    vRole = GameUtils.Instantiate("UIModel/role" + (roleIndex + 1) + "/", dressName + "-ui");
                }
                // modelObject is what the base class rotates on drag, so it must follow the new
                // role.
                modelObject = vRole;
                // rendering is still null before the first base SetUp, and that SetUp does this
                // parenting itself.
                if( rendering != null)
                {
                    modelObject.transform.parent = rendering.transform;
                }
                if(vHorse != null)
                {
                  vHorse.transform.parent = vRole.transform;
                }
                CombRole();
                GameUtils.ChangeLayersRecursively(vRole.transform, _layer);
                SetUpTransform();

                // Clips start here only once the preview exists; during SetUp, the NextAnimation
                // call after the base SetUp does it instead.
                if ((rendering != null) )
                {
                    NextAnimation();
                }
                GameUtils.Destroy(prev_model);
            }
        }

        /// <summary>
        /// Plays the clip once; when it wraps, Update moves on to a random idle clip.
        /// </summary>
        public void Celebrate()
        {
            ToAnimation(MODEL_ANIMATION.UI_DL_IDLE_F3, WrapMode.Once);
        }

        void Update()
        {
            if (vRole != null)
            {
                // A cycle ends when the clip time modulo its length drops below the last sample.
                // With length 2, a last value of 1.95 and a time of 2.05, the wrapped value 0.05
                // is lower, so the next clip starts.
                float _animationtime = currentAnimationState.time % currentAnimationState.length;
                bool playNext = false;
                if (_animationtime < lastAnimationTime)
                {
                    playNext = true;
                }
                lastAnimationTime = _animationtime;
                if (playNext)
                {
                    // When mounted, NextAnimation picks a matched role and horse pair; otherwise
                    // only the role's clip changes here.
                    if(upHorse){
                        NextAnimation();
                    } else {
                        NextRoleAnimation();
                    }
                    if (null != end_callback)
                    {
                        end_callback();
                    }
                }
            }
            
            if (vHorse != null)
            {
                float _horseanimationtime = horse_currentAnimationState.time % horse_currentAnimationState.length;
                bool playHorseNext = false;
                if (_horseanimationtime < horse_lastAnimationTime)
                {
                    playHorseNext = true;
                }
                horse_lastAnimationTime = _horseanimationtime;
                // While mounted, the horse's own cycle is ignored, because the role's cycle
                // already restarts both.
                if (playHorseNext && !upHorse)
                {
                    NextHorseAnimation();
                }
            }

            // Calls UpdateDragable so drag rotation keeps working in this class.
            UpdateDragable();
        }

        public override void NextAnimation()
        {
            if(upHorse){
                // One random index serves both mounted arrays, which keeps the role and horse
                // clips paired.
                int indx = GameUtils.RandInt(up_animations.Length);
                MODEL_ANIMATION ma = up_animations[indx];
                ToAnimation(ma, WrapMode.Once);
                ToHorseAnimation(up_horse_animations[indx], WrapMode.Once);
            } else {
                NextRoleAnimation();
                NextHorseAnimation();
            }
        }

        public void NextRoleAnimation()
        {        
            MODEL_ANIMATION ma = animations[GameUtils.RandInt(animations.Length)];
            ToAnimation(ma, WrapMode.Once);
        }

        public void NextHorseAnimation()
        {
            if (vHorse != null)
            {
                MODEL_ANIMATION ma = horse_animations[GameUtils.RandInt(horse_animations.Length)];
                ToHorseAnimation(ma, WrapMode.Once);
            }
        }

        /// <summary>
        /// A clip counts as present when the role's Animation has a state under the name
        /// GameUtils.GetStringValue gives for it.
        /// </summary>
        public bool HasAnimation(MODEL_ANIMATION ma)
        {
            Animation animation = vRole.GetComponent<Animation>();
            string maStr = GameUtils.GetStringValue(ma);
            AnimationState state = animation[maStr];
            if (state == null)
            {
                return false;
            }
            return true;
        }

        public bool HasHorseAnimation(MODEL_ANIMATION ma)
        {
            Animation animation = vHorse.GetComponent<Animation>();
            string maStr = GameUtils.GetStringValue(ma);
            AnimationState state = animation[maStr];
            if (state == null)
            {
                return false;
            }
            return true;
        }

        public void ToHorseAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            // A missing clip is skipped and leaves the previous clip and its state in place.
            if (HasHorseAnimation(ma))
            {
                Animation animation = vHorse.GetComponent<Animation>();
                string maStr = GameUtils.GetStringValue(ma);
                animation.Stop();
                animation.Play(maStr);
                horse_current_animation = ma;
                // The state is kept for Update's wrap check, and the last time goes back to -1 so
                // the new clip's first sample is not read as a wrap.
                horse_currentAnimationState = animation[maStr];
                horse_currentAnimationState.wrapMode = mode;
                horse_lastAnimationTime = -1;
            }
        }

        public void ToAnimation(MODEL_ANIMATION ma, WrapMode mode)
        {
            if (HasAnimation(ma))
            {
                    Animation animation = vRole.GetComponent<Animation>();
                    string maStr = GameUtils.GetStringValue(ma);
                    animation.Stop();
                    animation.Play(maStr);
                    current_animation = ma;
                    currentAnimationState = animation[maStr];
                    currentAnimationState.wrapMode = mode;
                    lastAnimationTime = -1;

                    // Weapon visibility depends on the current clip, so it is refreshed after
                    // every role clip change.
                    SetUpActive();
            }
        }

        private void SetUpActive()
        {
            // UI_FASHION_IDLE shows the fashion weapon alone when one exists and otherwise falls
            // back to the normal pair; the horse weapon stays hidden in both cases.
            if(current_animation == MODEL_ANIMATION.UI_FASHION_IDLE)
            {
                
                    if ((vFashionWeapon != null))
                    {
                        vFashionWeapon.SetActive(true);
                        if (vWeapon != null)
                        {
                            vWeapon.SetActive(false);  
                        }
                        if (vWeapon1 != null)
                        {
                            vWeapon1.SetActive(false);  
                        }
                        if (vHorseWeapon != null)
                        {
                            vHorseWeapon.SetActive(false);
                        }               
                    }
                    else
                    {
                        if (vWeapon != null)
                        {
                            vWeapon.SetActive(true);  
                        }
                        if (vWeapon1 != null)
                        {
                            vWeapon1.SetActive(true);  
                        }
                        if (vHorseWeapon != null)
                        {
                            vHorseWeapon.SetActive(false);
                        }              
                    }    
            } else {

                // For other clips, a mounted role shows only the horse weapon and an unmounted one
                // shows only the normal pair.
                if(upHorse){
                    if ((vFashionWeapon != null))
                    {
                        vFashionWeapon.SetActive(false);    
                    }            
                    if (vWeapon != null)
                    {
                        vWeapon.SetActive(false);  
                    }
                    if (vWeapon1 != null)
                    {
                        vWeapon1.SetActive(false);  
                    }
                    if (vHorseWeapon != null)
                    {
                        vHorseWeapon.SetActive(true);
                    }
                } else {
                    if ((vFashionWeapon != null))
                    {
                        vFashionWeapon.SetActive(false);    
                    }            
                    if (vWeapon != null)
                    {
                        vWeapon.SetActive(true);  
                    }
                    if (vWeapon1 != null)
                    {
                        vWeapon1.SetActive(true);  
                    }
                    if (vHorseWeapon != null)
                    {
                        vHorseWeapon.SetActive(false);  
                    }
                }
            }
        }

        private void CombRole()
        {
            Transform vRoleTransform = vRole.transform;

            // Each hand mount is looked up under the Bip001 bone spelling first, then under Bip01.
            Transform mount_point_dao = vRoleTransform.Find("Bip001/Bip001 R dao");
            if (mount_point_dao == null)
            {
                mount_point_dao = vRoleTransform.Find("Bip001/Bip01 R dao");
            }

            // Each part first takes the mount's world position and rotation and is then parented
            // to it, so it sits on the mount and follows its animation.
            if (vWeapon != null)
            {
                vWeapon.transform.position = mount_point_dao.position;
                vWeapon.transform.rotation = mount_point_dao.rotation;
                vWeapon.transform.parent = mount_point_dao;
            }

            if (vWeapon1)
            {
                Transform mount_point_dao_l = vRoleTransform.Find("Bip001/Bip001 L dao");
                if (mount_point_dao_l == null)
                {
                    mount_point_dao_l = vRoleTransform.Find("Bip001/Bip01 L dao");
                }
                if (mount_point_dao_l)
                {
                    vWeapon1.transform.position = mount_point_dao_l.position;
                    vWeapon1.transform.rotation = mount_point_dao_l.rotation;
                    vWeapon1.transform.parent = mount_point_dao_l;
                }
            }

            if (vHorseWeapon)
            {
                // The horse weapon prefers the wuqi1 node under the right hand and falls back to
                // the right-hand mount when that path is absent.
                Transform mountpointHorse = vRoleTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/wuqi1");
                if (mountpointHorse != null)
                {
                    vHorseWeapon.transform.position = mountpointHorse.position;
                    vHorseWeapon.transform.rotation = mountpointHorse.rotation;
                    vHorseWeapon.transform.parent = mountpointHorse;
                }
                else
                {
                    vHorseWeapon.transform.position = mount_point_dao.position;
                    vHorseWeapon.transform.rotation = mount_point_dao.rotation;
                    vHorseWeapon.transform.parent = mount_point_dao;
                }
            }

            if (vFashionWeapon != null)
            {
                vFashionWeapon.transform.position = mount_point_dao.position;
                vFashionWeapon.transform.rotation = mount_point_dao.rotation;
                vFashionWeapon.transform.parent = mount_point_dao;
            }

            // Visibility is reapplied for the current clip after every re-attach, so newly loaded
            // parts match what that clip shows.
            SetUpActive();
        }
    }
}
