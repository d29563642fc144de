/*
 * Runs one PVE fight scene held on a single GameObject. Init stores that object and the two UI
 * roots, makes sure a PVEFight engine is on it, and loads the pet, familiar, player and event
 * listeners into it. The current fight mode is whichever mode component (LevelFightComp,
 * WarPathFightComp, BoxBossFightComp, AutoFightComp) is attached. Each Start method adds and
 * initializes one, each End method tears it down, and the is* properties and GetCurLevelMaxHP read
 * them back. The PVESet* methods copy current data from the data singletons into the engine's
 * player, pet and tail, mostly when EventManager events fire.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    /// <summary>
    /// Most members call GetComponent on _fightObject directly, so Init must run before them.
    /// </summary>
    public class FightManager : Singleton<FightManager>
    {
        /// <summary>
        /// Holds the PVEFight engine and the current mode component. Only isLevelPVE,
        /// isBoxBossFight, PVESetIdle, PVEPanse, PVEResume and PVESlient check it for null first.
        /// </summary>
        private GameObject _fightObject;
        private GameObject _fightUI;
        private GameObject _skillUI;
        /// <summary>
        /// Set to 1 in Init and passed unchanged to SetUpPlayer and SetRole; nothing else in this
        /// class writes it.
        /// </summary>
        private int _roleIndex;
        /// <summary>
        /// Server time of the last SendFightRefresh. Starting at 0 means the first tick sends as
        /// soon as serverTime reaches the configured interval.
        /// </summary>
        private int _lastFightRefreshTime = 0;
        
        // pve是否切换到前台
        public bool pveToForceGroundOnEnd = true;
        // pve是否在前台
        public bool isPveInForceGround = true;

        /// <summary>
        /// Also returns false before Init, because it checks _fightObject for null first.
        /// </summary>
        public bool isLevelPVE
        {
            get
            {
                if (_fightObject == null)
                    return false;

                var levelFightComp = _fightObject.GetComponent<LevelFightComp>();

                if (levelFightComp != null)
                {
                    return true;
                }

                return false;
            }
        
        }

        public bool isBoxBossFight
        {
            get
            {
                if (_fightObject == null)
                    return false;

                var boxbossFightComp = _fightObject.GetComponent<BoxBossFightComp>();

                if (boxbossFightComp != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Unlike isLevelPVE, this reads _fightObject without a null check, so it needs Init to
        /// have run.
        /// </summary>
        public bool isAutoFight
        {
            get
            {
                var autoFightComp = _fightObject.GetComponent<AutoFightComp>();

                if (autoFightComp != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Decides whether GetPetAttributeAuto and the EVT_DPS listener use the war-path DPS
        /// sources. Like isAutoFight, it needs Init to have run.
        /// </summary>
        public bool isWarPath
        {
            get
            {
                var componet = _fightObject.GetComponent<WarPathFightComp>();

                if (componet != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The fields are assigned before InitFightEngine because it and every Init* helper read
        /// them.
        /// </summary>
        public void Init(GameObject fightObject, GameObject fightUI, GameObject skillUI)
        {
            _roleIndex = 1;
            _fightObject = fightObject;
            _fightUI = fightUI;
            _skillUI = skillUI;
            
            Input.multiTouchEnabled = true;

            InitFightEngine();

            // Registers OnRefreshTimer as a repeating timer owned by fightUI, with 10 as the
            // interval argument.
            TimeUtils.Instance.SetTimer(fightUI, 10, OnRefreshTimer, true);
        }
        
        /// <summary>
        /// Sends at most one refresh per configured interval, and only while a level fight
        /// component is attached. Example: interval 30 and last refresh at 100. At serverTime 125,
        /// 25 &lt; 30, so it skips. At 130 it sends and stores 130.
        /// </summary>
        private void OnRefreshTimer(int count)
        {
            LevelFightComp fightComp = _fightObject.GetComponent<LevelFightComp>();
            if (fightComp == null)
            {
                return;
            }
            
            if (TimeUtils.Instance.serverTime - _lastFightRefreshTime < GameConst_info.GetIntValue("FIGHT_REFRESH_INTERVAL"))
            {
                return;
            }
            LevelData.Instance.SendFightRefresh();
            _lastFightRefreshTime = TimeUtils.Instance.serverTime;
        }
        /// <summary>
        /// Reuses an existing PVEFight or adds one, so repeated Init calls do not add a second
        /// engine. It then sets up pet, tail, player and UI in that order, and each of those
        /// fetches the engine again.
        /// </summary>
        private void InitFightEngine()
        {
            var fightEngine = _fightObject.GetComponent<PVEFight>();
            fightEngine = fightEngine != null ? fightEngine : _fightObject.AddComponent<PVEFight>();
            // Restores the saved camera by calling NextCamera as many times as the stored index
            // says. A saved 2 means two calls. PVESetUpCameraConfig keeps this index in 0..2.
            int count = PlayerPrefs.GetInt("cameraIndex", 0);
            for (int i = count; i > 0; i--)
            {
                fightEngine.NextCamera();
            }
            InitPet();
            InitTail();
            InitPlayer();
            InitUI();
        }

        /// <summary>
        /// Pet_info.Get's result is used without a check, so the current partner id needs an entry.
        /// </summary>
        void InitPet()
        {
            PVEFight fightEngine = _fightObject.GetComponent<PVEFight>();
            if (null == fightEngine) return;

            // 宠物/怪成 数据要注意
            GameAttribute petAttr = GetPetAttributeAuto();
            int partnerId = PetData.Instance.GetCurPartnerId();

            Pet_info info = Pet_info.Get(partnerId);
            string m3d = info.m3d;
            fightEngine.SetUpPet(petAttr, m3d);
            // The click speed is cast to int before the engine stores it as auto-attacks per
            // second.
            fightEngine.PetAutoAttackPerSec = (int)info.e_click_speed;
        }

        void InitTail()
        {
            PVESetUpTail();
        }

        /// <summary>
        /// Builds a fresh attribute set on each call. In war path, DPS comes from the war-path
        /// value and crit hurt rate is fixed at 2; otherwise both come from the partner. The rate
        /// values are scaled by 10000 before conversion, so a crit of 0.125 becomes 1250.
        /// </summary>
        private GameAttribute GetPetAttributeAuto()
        {
            GameAttribute Attr = new GameAttribute();

            // 宠物的dps
            if (isWarPath)
            {
                Attr.Set((int)AttributeType.DPS, PetData.Instance.GetPartnerWarPathDps());
                Attr.Set((int)AttributeType.CRIT_HURT_RATE, (BigInteger)2);
            }
            else
            {
                Attr.Set((int)AttributeType.DPS, PetData.Instance.GetPartnerDps(0));
                Attr.Set((int)AttributeType.CRIT_HURT_RATE, (BigInteger)PetData.Instance.GetPartnerCritHurtRate());
            }
            Attr.Set((int)AttributeType.CRIT_RATE, (BigInteger)(PetData.Instance.GetPartnerCrit() * 10000.0));
            Attr.Set((int)AttributeType.METAL_RATE, (BigInteger)(PetData.Instance.GetBossAdd(AttributeType.METAL_RATE) * 10000.0));
            Attr.Set((int)AttributeType.WOOD_RATE, (BigInteger)(PetData.Instance.GetBossAdd(AttributeType.WOOD_RATE) * 10000.0));
            Attr.Set((int)AttributeType.WATER_RATE, (BigInteger)(PetData.Instance.GetBossAdd(AttributeType.WATER_RATE) * 10000.0));
            Attr.Set((int)AttributeType.FIRE_RATE, (BigInteger)(PetData.Instance.GetBossAdd(AttributeType.FIRE_RATE) * 10000.0));
            Attr.Set((int)AttributeType.EARTH_RATE, (BigInteger)(PetData.Instance.GetBossAdd(AttributeType.EARTH_RATE) * 10000.0));
            return Attr;
        }

        /// <summary>
        /// Only DPS is set on the player here, and it is always the normal total DPS. The EVT_DPS
        /// listener is what later switches to war-path DPS.
        /// </summary>
        void InitPlayer()
        {
            PVEFight fightEngine = _fightObject.GetComponent<PVEFight>();
            if (null == fightEngine) return;

            GameAttribute Attr = new GameAttribute();
            Attr.Set((int)AttributeType.DPS, PlayerData.Instance.GetTotalDps());

            // 英雄信息
            string fashionm3d = FashionData.Instance.GetFashionM3d();
            string weaponm3d = WeaponData.Instance.GetWeaponM3d();
            string horseM3d = HorseData.Instance.GetHorseM3d();
            string horseWeaponM3d = HorseData.Instance.GetHorseWeaponM3d();
            string fashionWeaponM3d = FashionData.Instance.GetFashionWeaponM3d();

            // The player is always set up unmounted; mounting happens later through
            // PVESetRoleUpHorseWithTime.
            bool Up_Horse = false;

            fightEngine.SetUpPlayer(Attr, _roleIndex, fashionm3d, weaponm3d, horseM3d,
                horseWeaponM3d, fashionWeaponM3d, Up_Horse);
        }

        /// <summary>
        /// Binds the camera button and registers listeners with _fightUI as owner. EVT_DPS gets two
        /// listeners: one refreshes the player's DPS and the other the pet's attributes.
        /// </summary>
        public void InitUI()
        {
            GameObject cameraSet = UIPanel.FindObject(_fightUI, "Panel_boss/Button_3D");
            UIPanel.BindListener(cameraSet, PVESetUpCameraConfig);

            // 添加事件观察
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_DPS, (value) =>
            {
                if (isWarPath)
                {
                    PVESetRoleDps(PlayerData.Instance.GetWarpathTotalDPS());
                }
                else
                {
                    PVESetRoleDps(PlayerData.Instance.GetTotalDps());
                }
            });
            // A fashion change refreshes fashion, fashion weapon, weapon and horse weapon, in that
            // order.
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_FASHION, (value) =>
            {
                PVESetRoleFashion();
                PVESetRoleFashionWeapon();
                PVESetRoleWeapon();
                PVESetRoleHorseWeapon();
            });
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_WEAPON, (value) =>
            {
                PVESetRoleWeapon();
            });
            // A horse change swaps the horse model and then its weapon.
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_HORSE, (value) =>
            {
                PVESetRoleHorse();
                PVESetRoleHorseWeapon();
            });
            // 添加宠物观察事件
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_PARTNER, (value) =>
            {
                PVESetPetName();
                PVESetPetAttr(GetPetAttributeAuto());
            });
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_DPS, (value) =>
            {
                PVESetPetAttr(GetPetAttributeAuto());
            });
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_PARTNER_LEVEL, (value) =>
            {
                PVESetPetAttr(GetPetAttributeAuto());
            });
            // 添加守护精灵
            Singleton<EventManager>.Instance.AddListener(_fightUI, EM_Event.EVT_FAMILIAR, (value) =>
            {
                PVESetTailName();
            });
        }

        /// <summary>
        /// Adds LevelFightComp if it is missing. With no engine, the component stays attached but
        /// uninitialized, and isLevelPVE still reports true.
        /// </summary>
        public void LevelFightStart()
        {
            SoundManager.Instance.PlayMusic("bgm_normal", 1f);

            LevelFightComp fightComp = _fightObject.GetComponent<LevelFightComp>();
            fightComp = fightComp != null ? fightComp : _fightObject.AddComponent<LevelFightComp>();
            var engine = _fightObject.GetComponent<PVEFight>();
            if (engine != null)
            {
                fightComp.Init(engine, _fightUI, _skillUI);
                // Wakes the engine, since AutoFightStart and PVESetIdle may have left it idle.
                engine.idle = false;
            }
        }

        /// <summary>
        /// Destroy() is called on the component before the Unity object is removed.
        /// LevelData.ProceCurLevel runs whether or not a component was found.
        /// </summary>
        public void LevelFightEnd()
        {
            LevelFightComp fightComp = _fightObject.GetComponent<LevelFightComp>();
            if (null != fightComp)
            {
                fightComp.Destroy();
                // DestroyImmediate removes the component at once, so a later GetComponent in the
                // same frame returns null.
                UnityEngine.Object.DestroyImmediate(fightComp);
            }
            LevelData.Instance.ProceCurLevel();
        }

        /// <summary>
        /// Like LevelFightStart, this reuses or adds the mode component, but it does not touch
        /// engine.idle.
        /// </summary>
        public void WarPathFightStart()
        {
            SoundManager.Instance.PlayMusic("bgm_fight_boss", 1f);
            WarPathFightComp fightComp = _fightObject.GetComponent<WarPathFightComp>();
            fightComp = fightComp != null ? fightComp : _fightObject.AddComponent<WarPathFightComp>();

            var engine = _fightObject.GetComponent<PVEFight>();
            if (engine != null)
            {
                fightComp.Init(engine, _fightUI, _skillUI);
            }
        }

        public void WarPathFightEnd()
        {
            var fightComp = _fightObject.GetComponent<WarPathFightComp>();
            if (null != fightComp)
            {
                fightComp.Destroy();
                // Object.Destroy is deferred to the end of the frame, so isWarPath still reads
                // true until then.
                UnityEngine.Object.Destroy(fightComp);
            }
        }

        /// <summary>
        /// spriteType is set before Init so the component has it during initialization.
        /// </summary>
        public void BoxBossFightStart(EM_FlySprite_Type spriteType)
        {
            SoundManager.Instance.PlayMusic("bgm_fight_suprise", 1f);

            BoxBossFightComp fightComp = _fightObject.GetComponent<BoxBossFightComp>();
            fightComp = fightComp != null ? fightComp : _fightObject.AddComponent<BoxBossFightComp>();
            fightComp.spriteType = spriteType;

            var engine = _fightObject.GetComponent<PVEFight>();
            if (engine != null)
            {
                // 暴走不骑马
                engine.M_RolePlayer.Up_Horse = false;
                fightComp.Init(engine, _fightUI, _skillUI);
            }
        }

        public void BoxBossFightEnd()
        {
            var boxcomp = _fightObject.GetComponent<BoxBossFightComp>();
            if (null != boxcomp)
            {
                boxcomp.Destroy();
                UnityEngine.Object.Destroy(boxcomp);
            }
        }

        /// <summary>
        /// Ends level and war-path fights (not box boss), idles the engine and starts the
        /// auto-fight model. Then it attaches AutoFightComp, clears the current wave and
        /// initializes the component. It schedules the UIAutoing panel to open after a short
        /// one-shot timer and pops all UI and menu panels.
        /// </summary>
        public void AutoFightStart()
        {
            SoundManager.Instance.PlayMusic("bgm_normal", 1f);
            // 先结束PVE
            Singleton<FightManager>.Instance.FightEnd();
            Singleton<FightManager>.Instance.PVESetIdle(true);

            Singleton<AutofightModel>.Instance.StartAutoFight();

            AutoFightComp fightComp = _fightObject.GetComponent<AutoFightComp>();
            fightComp = fightComp != null ? fightComp : _fightObject.AddComponent<AutoFightComp>();

            var engine = _fightObject.GetComponent<PVEFight>();
            if (engine != null)
            {
                engine.ClearWave(true);
                fightComp.Init(engine, _fightUI, _skillUI);

                // 这里添加挂机UI
                TimeUtils.Instance.SetTimer(GlobalVar.CurrentRoot.rootGameObject, 0.1f, AddUIAutoing, false);
            }

            GlobalVar.LayerUI.PopAllPanel();
            GlobalVar.LayerMenu.PopAllPanel();
        }

        /// <summary>
        /// Receives the timer count but does not use it; it looks the engine up again before
        /// pushing the panel.
        /// </summary>
        public void AddUIAutoing(int count)
        {
            var engine = _fightObject.GetComponent<PVEFight>();

            GlobalVar.LayerUI.PushPanel<UIAutoing>(engine, _fightUI, _skillUI);
        }

        /// <summary>
        /// Uses DestroyImmediate so AutoFightComp is gone before the level fight restarts in the
        /// same call.
        /// </summary>
        public void AutoFightEnd()
        {
            AutoFightComp fightComp = _fightObject.GetComponent<AutoFightComp>();
            if (null != fightComp)
            {
                fightComp.Destroy();
                UnityEngine.Object.DestroyImmediate(fightComp);
            }

            Singleton<AutofightModel>.Instance.EndAutofight();

            // LevelFightStart already clears idle when an engine exists; the PVESetIdle(false)
            // call after it sets the same value.
            Singleton<FightManager>.Instance.LevelFightStart();
            Singleton<FightManager>.Instance.PVESetIdle(false);
        }

        /// <summary>
        /// Box-boss and auto-fight components are left in place. Because LevelFightEnd always calls
        /// ProceCurLevel, so does this.
        /// </summary>
        public void FightEnd()
        {
            LevelFightEnd();
            WarPathFightEnd();
        }

        public bool GetPveFightSlient()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return false;

            return engine.Slient;

        }
        /// <summary>
        /// Clears only the engine's idle and silent flags; it does not remove AutoFightComp, which
        /// AutoFightEnd does.
        /// </summary>
        public void EndAutoFight()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.idle = false;
            engine.Slient = false;
        }

        // 1.压屏的时候关闭相机的更新
        public void PVESetCameraEnabled(bool isEnable)
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.SetCameraEnabled(isEnable);
        }

        // 2.跳转到钻石抽奖界面或者商城界面时将底栏隐藏
        public void HideMainUI(bool isHide)
        {
            // Only direct children of the current root are checked, and only those with exactly
            // these two names are toggled.
            var root = GlobalVar.CurrentRoot.rootGameObject;
            for (int i = 0; i < root.transform.childCount; i++)
            {
                GameObject child = root.transform.GetChild(i).gameObject;
                if (child.name == "Scroll View" || child.name == "u_bottom_bg")
                {
                    child.SetActive(!isHide);
                }
            }

        }

        // 切换到后台
        public void PVEToBackGroud()
        {
            // Turns off the camera and silences the engine without pausing it, and records that
            // PVE is in the background.
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.SetCameraEnabled(false);

            engine.Slient = true;

            isPveInForceGround = false;
        }
        // 切换到前台
        public void PVEToForceGround()
        {
            // While pveToForceGroundOnEnd is false this returns before doing anything, including
            // playing music.
            if (!pveToForceGroundOnEnd)
                return;

            // The music starts even if the engine lookup below fails.
            SoundManager.Instance.PlayMusic("bgm_normal", 1f);
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;
            engine.SetCameraEnabled(true);

            engine.Slient = false;

            // After reloading the stage, this resumes the level boss timer if one exists.
            engine.ReloadStage();

            isPveInForceGround = true;

            var levelFightComp = _fightObject.GetComponent<LevelFightComp>();
            if (levelFightComp != null && levelFightComp._bossTimer != null)
            {
                levelFightComp._bossTimer.Resume();
            }
        }

        public void PVESetIdle(bool isIdle)
        {
            if (_fightObject == null)
            {
                return;
            }
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.idle = isIdle;
        }

        /// <summary>
        /// Pauses the engine and, during a level fight, its boss timer.
        /// </summary>
        public void PVEPanse()
        {
            if (_fightObject == null)
            {
                return;
            }
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;
            engine.Pause();
            var comp = _fightObject.GetComponent<LevelFightComp>();
            if (null != comp)
            {
                comp.PauseBossTimer();
            }
        }
        // 继续攻击
        public void PVEResume()
        {
            // Mirrors PVEPanse: resumes the engine and boss timer, then calls JudgeState on every
            // skill unit of the level fight.
            if (_fightObject == null)
            {
                return;
            }
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;
            engine.Resume();

            var comp = _fightObject.GetComponent<LevelFightComp>();
            //触发所有技能
            if (null != comp)
            {
                comp.ResumeBossTimer();
                foreach (var skillUnit in comp._skillUnitComps.Values)
                {
                    skillUnit.JudgeState(false, false);
                }
            }
        }

        public void PVESlient(bool isSilent)
        {
            if (_fightObject == null)
            {
                return;
            }
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.Slient = isSilent;
        }

        public void VideoClick()
        {
        }

        /// <summary>
        /// Advances the engine camera, then stores the next index modulo 3: stored 2 becomes 0.
        /// InitFightEngine replays this count. Nothing is stored when there is no engine.
        /// </summary>
        public void PVESetUpCameraConfig()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.NextCamera();

            int index = (PlayerPrefs.GetInt("cameraIndex", 0) + 1) % 3;

            PlayerPrefs.SetInt("cameraIndex", index);
        }

        /// <summary>
        /// Changes only the player's DPS attribute; the other attributes are left as they are.
        /// </summary>
        public void PVESetRoleDps(BigInteger dps)
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.M_RolePlayer.Attribute.Set((int)AttributeType.DPS, dps);
        }

        /// <summary>
        /// Each of these PVESetRole* methods reads the current model id from its data singleton and
        /// hands it to the engine's role player. Without an engine, nothing happens.
        /// </summary>
        public void PVESetRoleWeapon()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            string m3d = WeaponData.Instance.GetWeaponM3d();

            engine.M_RolePlayer.SetWeapon(m3d);
        }

        public void PVESetRoleFashion()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            string fashionm3d = FashionData.Instance.GetFashionM3d();

            // Uses the role index fixed in Init, so only the fashion model changes.
            engine.M_RolePlayer.SetRole(_roleIndex, fashionm3d);
        }

        public void PVESetRoleFashionWeapon()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            string fashionWeaponM3d = FashionData.Instance.GetFashionWeaponM3d();

            engine.M_RolePlayer.SetFashionWeapon(fashionWeaponM3d);
        }

        public void PVESetRoleHorse()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            string horseM3d = HorseData.Instance.GetHorseM3d();

            engine.M_RolePlayer.SetHorse(horseM3d);
        }

        /// <summary>
        /// Forwards the duration unchanged to the role player.
        /// </summary>
        public void PVESetRoleUpHorseWithTime(float time)
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.M_RolePlayer.UpHorseWithTime(time);
        }

        public void PVESetRoleHorseWeapon()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            string horsemm3d = HorseData.Instance.GetHorseWeaponM3d();

            engine.M_RolePlayer.SetHorseWeapon(horsemm3d);
        }


        /// <summary>
        /// Does nothing when the current familiar id has no Attendant_info entry.
        /// </summary>
        public void PVESetUpTail()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            int tailId = AttendantData.Instance.GetCurFamiliarId();
            Attendant_info tailInfo = Attendant_info.Get(tailId);

            if (tailInfo != null)
            {
                engine.SetUpTail(tailInfo.m3d);
            }
        }
        /// <summary>
        /// Creates the tail if the engine has none yet; otherwise it only changes the existing
        /// tail's model.
        /// </summary>
        public void PVESetTailName()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            int tailId = AttendantData.Instance.GetCurFamiliarId();
            Attendant_info tailInfo = Attendant_info.Get(tailId);

            if (tailInfo != null)
            {
                if(engine.M_TailObject == null)
                {
                    engine.SetUpTail(tailInfo.m3d);
                }
                else
                {
                    engine.M_TailObject.SetTailName(tailInfo.m3d);

                }
            }
        }

        /// <summary>
        /// Like InitPet, this uses Pet_info.Get's result unchecked, and it needs the engine's pet
        /// to exist already.
        /// </summary>
        public void PVESetPetName()
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            int partnerId = PetData.Instance.GetCurPartnerId();
            Pet_info info = Pet_info.Get(partnerId);
            string m3d = info.m3d;

            engine.M_Pet.SetPetName(m3d);
            engine.PetAutoAttackPerSec = (int)info.e_click_speed;
        }

        /// <summary>
        /// Copies the eight attributes built by GetPetAttributeAuto into the pet's existing
        /// attribute set, field by field.
        /// </summary>
        public void PVESetPetAttr(GameAttribute pet_attr)
        {
            var engine = _fightObject.GetComponent<PVEFight>();
            if (null == engine) return;

            engine.M_Pet.Attribute.Set((int)AttributeType.DPS, pet_attr.Get((int)AttributeType.DPS));
            engine.M_Pet.Attribute.Set((int)AttributeType.CRIT_RATE, pet_attr.Get((int)AttributeType.CRIT_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.CRIT_HURT_RATE, pet_attr.Get((int)AttributeType.CRIT_HURT_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.METAL_RATE, pet_attr.Get((int)AttributeType.METAL_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.WOOD_RATE, pet_attr.Get((int)AttributeType.WOOD_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.WATER_RATE, pet_attr.Get((int)AttributeType.WATER_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.FIRE_RATE, pet_attr.Get((int)AttributeType.FIRE_RATE));
            engine.M_Pet.Attribute.Set((int)AttributeType.EARTH_RATE, pet_attr.Get((int)AttributeType.EARTH_RATE));
        }

        /// <summary>
        /// Checks mode components in priority order: war path, then level, then box boss. With none
        /// attached, it logs a warning and returns the starting value of 1.
        /// </summary>
        public BigInteger GetCurLevelMaxHP(int levelId)
        {
            BigInteger hp = 1;

            var warpathComp = _fightObject.GetComponent<WarPathFightComp>();
            var levelComp = _fightObject.GetComponent<LevelFightComp>();
            var boxBossComp = _fightObject.GetComponent<BoxBossFightComp>();
            if (warpathComp != null)
            {
                // War-path HP comes from a long and is converted to BigInteger.
                long endlessCurBossHp = WarPathData.Instance.GetCurHp();
                hp = new BigInteger(endlessCurBossHp);
                Debuger.Log("获取无尽征途 Boss 血量：" + hp);
            }
            else if (levelComp != null)
            {
                hp = LevelData.Instance.GetCurLevelMaxHP();
            }
            else if (boxBossComp != null)
            {
                Monster_info monsterInfo = levelId == 10000001 ? Monster_info.Get(300) : Monster_info.Get(301);
                hp = LevelData.Instance.GetCurLevelMaxHP();
                // Box-boss HP is the level max HP, times 10 unless the current level is a multiple
                // of 5. Example: max HP 500 at level 12 gives 5000; at level 15 it stays 500.
                if (LevelData.Instance.GetCurLevel() % 5 != 0)
                {
                    hp = hp * 10;
                }
            }
            else
            {
                Debuger.LogWarning("获取怪物血量出错");
            }

            return hp;
        }
    }
}
