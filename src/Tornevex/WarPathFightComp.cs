/*
 * Runs one war path boss fight on a PVEFight it is given. Init swaps the main UI to the boss
 * panel, disables skills, sets player and pet damage, builds a single-boss wave and hooks the
 * fight callbacks. A 0.1 s timer takes 100 ms off the boss countdown unless the fight is paused,
 * the opening countdown is running or the run is over. Each boss kill reports progress to the
 * server and then advances after a tip. A timeout or the last boss ends the run and requests the
 * reward, and a reward event opens the result tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class WarPathFightComp : MonoBehaviour
    {
        /// <summary>
        /// The fight engine passed to Init. Its idle flag is true during the opening countdown and
        /// after game over.
        /// </summary>
        private PVEFight _pveFight;

        private GameObject _fightObject;
        private GameObject _touchPanel;
        private GameObject _mainUI;
        private GameObject _infoUI;
        private GameObject _skillUI;

        /// <summary>
        /// Repeating timer attached to _infoUI; every 0.1 s it calls RefreshCountDownTime.
        /// </summary>
        private Timer _bossTimer;

     
        private int _roleIndex;

        /// <summary>
        /// Skill button components keyed by skill id. DisableSkillsUI fills this, and Destroy
        /// destroys every entry.
        /// </summary>
        private Dictionary<int, SkillUnitComp> _skillUnitComps = new Dictionary<int, SkillUnitComp>();

        /// <summary>
        /// Panel_boss2 becomes the info panel, while Panel_boss, the top background and the scroll
        /// view are hidden. Destroy later re-shows only the scroll view. InitUI runs before
        /// InitFight, and the start event is dispatched last.
        /// </summary>
        public void Init(PVEFight pveFight, GameObject mainUI, GameObject skillUI)
        {
            _pveFight = pveFight;

            _infoUI = UIPanel.FindObject(mainUI, "Panel_boss2");

            _skillUI = skillUI;
            _mainUI = mainUI;

            _touchPanel = UIPanel.FindObject(mainUI, "RawImage/panelTouch");
            UIPanel.FindObject(mainUI, "Panel_boss").SetActive(false);
            UIPanel.FindObject(mainUI, "Panel_boss2").SetActive(true);
            UIPanel.FindObject(mainUI, "u_top_bg").SetActive(false);
            UIPanel.FindObject(mainUI, "Scroll View").SetActive(false);

            InitUI();
            InitFight();

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_UI_WARPATH_FIGHT_START, null);
        }

        private void InitUI()
        {

            string t = Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Stage_Tip");
            t = string.Format(t, Singleton<WarPathData>.Instance.GetCurStage());
            UIPanel.SetTextValue(_infoUI, "Panel/TextStage", t); 

            // The countdown is reset before it is first drawn, so the text starts at the full
            // time.
            Singleton<WarPathData>.Instance.ResetBossCountDownTime();
            SetBossCountDownTime();

            // Each 0.1 s tick takes 100 ms off the countdown, so the countdown follows real time
            // while it is running.
            _bossTimer = Singleton<TimeUtils>.Instance.SetTimer(_infoUI, 0.1, delegate (int count)
            {
                RefreshCountDownTime();
            }, true);

            ShowBossHp(new BigInteger( Singleton<WarPathData>.Instance.GetCurHp()), Singleton<WarPathData>.Instance.getCurBossMaxHp());
            DisableSkillsUI();
            UpdateBossUI();

            // The fight stays idle and the countdown stays frozen until the UIFightTipCountDown
            // panel calls OnCountDown.
            _pveFight.idle = true;
            isCountDown = true;
            GlobalVar.LayerBattle.PushPanel<UIFightTipCountDown>(1, new UIFightTipCountDown.CallBack(OnCountDown));
            // The reward reply is handled here through an event; on_S2C_WarPathGetReward only logs
            // it.
            Singleton<EventManager>.Instance.AddListener(_mainUI, EM_Event.EVT_WARPATH_GET_REWARD, delegate (object value)
            {
                ShowResultTip((cs.S2C_WarPathGetReward)value);
            });
        }

        private void OnCountDown()
        {
            _pveFight.idle = false;
            isCountDown = false;
        }

        private void InitFight()
        {
            SetPlayerAttr();
            SetPetAttr();
            SetUpWave();

            // Monster deaths need no handling. A completed wave means the boss died, and boss hp
            // changes update the life bar.
            _pveFight.Action_MonsterDie = OnMonsterDie;
            _pveFight.Action_WaveComplete = OnWaveComplete;
            _pveFight.Action_BossHp = ShowBossHp;
            // Each pointer-down on the touch panel counts as a damage click.
            UIPanel.BindListener(_touchPanel, OnClick, EventTriggerType.PointerDown);
        }

        private void UpdateBossUI()
        {
            UpdateBossIndexUI();
            ShowCurBossInfo();
            ShowNextBossInfo();
        }

        private void UpdateBossIndexUI()
        {
            string t = Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Index_Tip");
            t = string.Format(t, Singleton<WarPathData>.Instance.GetCurIndex());
            UIPanel.SetTextValue(_infoUI, "Panel/TextStage1", t);
        }

        public void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
        {
        }

        /// <summary>
        /// The boss is dead. This shows a level tip whose callback is ToNextBoss and reports the
        /// kill immediately, so the report carries the current index before it advances.
        /// </summary>
        private void OnWaveComplete(int level)
        {
           
            Debuger.Log("[本关已经通过]：" + level);
            int index = Singleton<WarPathData>.Instance.GetCurIndex();
            string name = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_FightTip_WarPathBossNum"),index);
            GlobalVar.LayerBattle.PushPanel<UIFightTipLevel>(name, new UIFightTipLevel.CallBack(ToNextBoss), true).SetParent(_touchPanel.transform);

            C2S_WarPathKill();

        }

        private void ToNextBoss()
        {
            // True means there is no next boss, which ends the run the same way a timeout does.
            bool isEnd =Singleton<WarPathData>.Instance.ToNextBoss();

            if (isEnd) {
                GameOver();
            }
            else
            {
                UpdateBossUI();
                SetUpWave();
                Debuger.Log("[开始 关卡]：" + Singleton<WarPathData>.Instance.GetCurIndex());
            }
        }

        /// <summary>
        /// isCountDown holds the timer during the opening countdown. isGameOver stops it after
        /// GameOver, so the timer can trigger GameOver at most once.
        /// </summary>
        bool isCountDown = false;
        bool isGameOver = false;
        private void RefreshCountDownTime()
        {
            if (!_pveFight.IsPause()  && !isCountDown && !isGameOver)
            {
                Singleton<WarPathData>.Instance.ReduceBossCountDownTime(100);

                SetBossCountDownTime();
                // At zero or below the run ends. For example, with 300 ms left the ticks give 200,
                // 100 and then 0, so the third tick ends the run.
                if (Singleton<WarPathData>.Instance.GetBossCountDownTime() <= 0) {
                    GameOver();
                }
            }
        }

        private void SetBossCountDownTime()
        {
            // Converts milliseconds to seconds in format 00.0; for example, 12300 ms shows 12.3
            // and 5000 ms shows 05.0.
            double t = Singleton<WarPathData>.Instance.GetBossCountDownTime() * 1f / 1000f;
            string text = t.ToString("00.0");
            UIPanel.SetTextValue(_infoUI, "Text_time", text);
        }

        int _lastClickFrame = -1;
        void OnClick(BaseEventData eventData)
        {
         
            // Only the first pointer event in a frame is handled, so several touches in one frame
            // spend at most one power.
            if (_lastClickFrame == Time.frameCount)
            {
                return;
            }
            _lastClickFrame = Time.frameCount;
            // Each accepted click costs 1 power; if the cost cannot be paid, the touch deals no
            // damage.
            if (Singleton<SkillData>.Instance.CostPower(1))
            {
                _pveFight.OnTouch();
            }
        }
        /// <summary>
        /// Builds a one-monster boss wave from the Warpath_info row for the current index. It uses
        /// the row's scene and element property, plus the monster's name and float height.
        /// </summary>
        void SetUpWave()
        {
            int index = Singleton<WarPathData>.Instance.GetCurIndex();
            
            Warpath_info info = Warpath_info.Get(index);
            LevelWave wave = new LevelWave();
            wave.id = index;
            wave.stageName = info.scene;
            wave.max_count = 1;
            wave.kill_count = 0;
            wave.boss = true;
            LevelWaveMonster[] waveMonster = new LevelWaveMonster[1];
            wave.monsters = waveMonster;
            var monsterInfo =Monster_info.GetMonster(info.monster);
            LevelWaveMonster monster = new LevelWaveMonster();
            monster.name = monsterInfo.name;
            monster.fiveElement = info.property;
            monster.height = monsterInfo.floatHeight;
            waveMonster[0] = monster;
            _pveFight.SetUpWave(wave,false);
        }

        private void SetPlayerAttr()
        {
            BigInteger powerPerClick = Singleton<PlayerData>.Instance.GetWarpathTotalDPS();
            Debuger.Log("warpath 角色攻击力:" + powerPerClick);
            Singleton<FightManager>.Instance.PVESetRoleDps(powerPerClick);
        }

        private void SetPetAttr()
        {
            //宠物属性
            GameAttribute attribute = new GameAttribute();
            var totalDps = Singleton<PetData>.Instance.GetPartnerWarPathDps();
            Debuger.Log("warpath 宠物攻击力:"+ totalDps.ToString());
            attribute.Set(AttributeType.POWER_PER_SEC, totalDps);
            // Rates are multiplied by 10000 before the BigInteger conversion, so a crit rate of
            // 0.25 is stored as 2500. Crit attack is fixed at 2.
            attribute.Set(AttributeType.CRIT_RATE, (BigInteger)(Singleton<PetData>.Instance.GetPartnerCrit() * 10000)); //宠物暴击率
            attribute.Set(AttributeType.CRIT_ATTACK, (BigInteger)(2));
            attribute.Set(AttributeType.METAL_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.METAL_RATE) * 10000));
            attribute.Set(AttributeType.WOOD_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.WOOD_RATE) * 10000));
            attribute.Set(AttributeType.WATER_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.WATER_RATE) * 10000));
            attribute.Set(AttributeType.FIRE_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.FIRE_RATE) * 10000));
            attribute.Set(AttributeType.EARTH_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.EARTH_RATE) * 10000));

            Singleton<FightManager>.Instance.PVESetPetAttr(attribute);

            int curPartnerId = Singleton<PetData>.Instance.GetCurPartnerId();
            Pet_info info = Pet_info.Get(curPartnerId);
            // The pet's auto attacks per second come from the current partner's e_click_speed,
            // truncated to int.
            _pveFight.PetAutoAttackPerSec = (int)info.e_click_speed;
        }

        private void ShowNextBossInfo()
        {
            int index = Singleton<WarPathData>.Instance.GetCurIndex();
    
            // At the ENDLESS_MAX_BOSS index there is no next boss to preview, so the tip panel is
            // hidden.
            if (index == GameConst_info.GetIntValue("ENDLESS_MAX_BOSS"))
            {
                _infoUI.transform.Find("Panel_BossTips").gameObject.SetActive(false);
                return;
            }else
            {
                _infoUI.transform.Find("Panel_BossTips").gameObject.SetActive(true);
            }

            Warpath_info info = Warpath_info.Get(index+1);
            // The preview icon path is the next boss's property followed by "a"; for example,
            // property 3 loads ico_boss_3a.
            Sprite boss = GameUtils.LoadSprite("UGUI/UI/ico/ico_boss_"+ info.property+ "a");
            _infoUI.transform.Find("Panel_BossTips/ico_boss_a").GetComponent<Image>().sprite=boss;
        }

        private void ShowCurBossInfo()
        {
            int index = Singleton<WarPathData>.Instance.GetCurIndex();
            Warpath_info info = Warpath_info.Get(index);
            int type = info.property;
           
            int curType = Singleton<PetData>.Instance.GetCurPartnerFiveMent();

            Sprite boss = GameUtils.LoadSprite("UGUI/UI/ico/ico_boss_" + type);
            _infoUI.transform.Find("Panel_boss/ico_boss").GetComponent<Image>().sprite = boss;

            // This is the current partner's bonus against the boss's element. A bonus of 0.35
            // shows "35%", and a bonus of zero or less hides the panel.
            double extraValue = Singleton<PetData>.Instance.GetBossAdd(type, Singleton<PetData>.Instance.GetCurPartnerId());
            
            if (extraValue > 0)
            {
                _infoUI.transform.Find("PanelPetDpss").gameObject.SetActive(true);
                double t = extraValue*100;
                var text = t.ToString("f0");
                UIPanel.SetTextValue(_infoUI, "PanelPetDpss/Text_PetDpss", text + "%");
            }
            else
            {
                _infoUI.transform.Find("PanelPetDpss").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Stores the current hp as a long in WarPathData. The life bar's x scale is current hp
        /// over the max stored there, so 250 of 1000 gives 0.25.
        /// </summary>
        private void ShowBossHp(BigInteger curHp, BigInteger maxHp)
        {
            long tempCurHp = BigInteger.ToInt64(curHp);
            Singleton<WarPathData>.Instance.SetCurHp(tempCurHp);
            long tempMaxHp = Singleton<WarPathData>.Instance.getCurBossMaxHp();
            Debuger.Log("当前curHp ， maxHp  ："+tempCurHp.ToString()+" ， "+tempMaxHp.ToString());
            float rate = tempCurHp*1f / tempMaxHp;
            UIPanel.FindObject(_infoUI, "Panel_boss/Image_bosslife_bg/Panel_bosslife").transform.localScale = new Vector3(rate, 1, 1);
        }

        private void SetUpCameraConfig()
        {

            _pveFight.NextCamera();
        }

        private void SetUpPause(bool isPause)
        {
            if (isPause)
            {
                _pveFight.Pause();
            }
            else
            {
                _pveFight.Resume();
            }
        }

        /// <summary>
        /// Forbids the horse button and the first six skill buttons, adding components where they
        /// are missing. Only ids not yet in _skillUnitComps are processed, so later calls leave
        /// existing entries unchanged.
        /// </summary>
        private void DisableSkillsUI()
        {
            GameObject obj = UIPanel.FindObject(_mainUI, "u_bottom_bg/u_main/Panel_horse");
            UIPanel.FindObject(obj, "Text_time").SetActive(false);
            HorseComp horseComp = obj.GetComponent<HorseComp>();
            if (null == horseComp)
            {
                horseComp = obj.AddComponent<HorseComp>();
            }
            horseComp.SetForbidden(true);
            
            for (int i = 0; i < 6; i++)
            {
                int id = SkillData.skillList[i];

                GameObject unit = UIPanel.FindObject(_skillUI, "Panel_skill" + (i + 1));

                if (!_skillUnitComps.ContainsKey(id))
                {
                    _skillUnitComps[id] = unit.GetComponent<SkillUnitComp>();
                    if (_skillUnitComps[id] == null)
                    {
                        _skillUnitComps[id] = unit.AddComponent<SkillUnitComp>();
                        _skillUnitComps[id].SetID(id);

                    }

                    _skillUnitComps[id].SetForbidden(true);
                }
            }
        }

        /// <summary>
        /// Stops the countdown logic and idles the fight. It then reports the final hp and index
        /// before asking for the reward.
        /// </summary>
        private void GameOver()
        {
            isGameOver = true;
            _pveFight.idle = true;
            C2S_WarPathKill();
            C2S_WarPathGetReward();
        }



        /// <summary>
        /// Sends the current hp, the boss index and gold formatted by ToEString(6), along with the
        /// net manager's sequence number and time.
        /// </summary>
        public void C2S_WarPathKill()
        {
            string t = "当前curHp  ：";
            var a=Singleton<WarPathData>.Instance.GetCurHp();
            Debuger.Log(t+a.ToString());
            Debuger.Log("[C2S_WarPathKill]");
            cs.C2S_WarPathKill request = new cs.C2S_WarPathKill()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                hp = Singleton<WarPathData>.Instance.GetCurHp(),
                index = Singleton<WarPathData>.Instance.GetCurIndex(),
                t_gold=Singleton<MoneyData>.Instance.GetGold().ToEString(6),
            };
            Singleton<NetManager>.Instance.Send<cs.C2S_WarPathKill>(request);
        }

        public void on_S2C_WarPathKill(cs.S2C_WarPathKill data)
        {
            Debuger.Log("[on_S2C_WarPathKill]");
        }

        public void C2S_WarPathGetReward()
        {
            Debuger.Log("[C2S_WarPathGetReward]");
            cs.C2S_WarPathGetReward request = new cs.C2S_WarPathGetReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send<cs.C2S_WarPathGetReward>(request);
            
            // A waiting indicator is shown once the reward request has been sent.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_WarPathGetReward(cs.S2C_WarPathGetReward data)
        {
            
            Debuger.Log("[on_S2C_WarPathGetReward]");
        }
        
        private void ShowResultTip(cs.S2C_WarPathGetReward data) {
            int honor = data.honour;
            string t_gold = data.t_gold;
            // Pressing OK on the tip calls OnFightEnd. The kill count comes from WarPathData,
            // while gold and honour come from the reply.
            GlobalVar.LayerUI.PushPanel<UIWarPathResultTip>(new UIWarPathResultTip.CallBack(OnFightEnd), Singleton<WarPathData>.Instance.GetBossKill(),t_gold,honor);
            SoundManager.Instance.PlayOneShot("sound_pvp_success");
        }

        /// <summary>
        /// Ends the war path fight in FightManager and then starts a level fight.
        /// </summary>
        private void OnFightEnd()
        {
            Singleton<FightManager>.Instance.WarPathFightEnd();
            Singleton<FightManager>.Instance.LevelFightStart();
        }

        /// <summary>
        /// Clears the wave and re-shows the scroll view hidden by Init. It then destroys every
        /// collected SkillUnitComp, including ones already on the buttons, and the horse component
        /// if one is present.
        /// </summary>
        public void Destroy()
        {
            if (_pveFight != null)
            {
                _pveFight.ClearWave(false);
            }

            UIPanel.FindObject(_mainUI, "Scroll View").SetActive(true);

            foreach (var item in _skillUnitComps.Values)
            {
                item.Destroy();
                // DestroyImmediate removes the component at once instead of at the end of the
                // frame.
                UnityEngine.Object.DestroyImmediate(item);
            }

            GameObject obj = UIPanel.FindObject(_mainUI, "u_bottom_bg/u_main/Panel_horse");
            UIPanel.FindObject(obj, "Text_time").SetActive(false);
            HorseComp horseComp = obj.GetComponent<HorseComp>();
            if (null != horseComp)
            {
                horseComp.Destroy();
                UnityEngine.Object.DestroyImmediate(horseComp);
            }
        }
    }
}
