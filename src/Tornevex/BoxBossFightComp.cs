/*
 * Runs a timed single-boss fight whose boss and payout depend on spriteType, then hands control
 * back to the regular level fight. Init wires the UI panels and calls InitUI and InitFight, then
 * holds the fight idle until a countdown panel calls StartWave. StartWave starts a ticking timer
 * that either runs out or is stopped by OnMonsterDie, and both paths lead to EndFight. EndFight
 * grants gold or marks the other type, reports to the server, records kills and calls
 * GotoLevelFight. Destroy undoes the listener, the timer and the components that Init and InitUI
 * created.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;

namespace Tornevex
{
    public class BoxBossFightComp : PVEFightComp
    {
        /// <summary>
        /// Selects the boss variant: gold picks pool id 10000001 and Monster_info 300, and any
        /// other value picks 10000002 and 301, plus request type 3 in EndFight.
        /// </summary>
        public EM_FlySprite_Type spriteType;

        /// <summary>
        /// Last boss HP ratio from ShowBossHp, read by EndFight to scale the gold when the boss
        /// survives; stays 0 until the first HP update.
        /// </summary>
        private float _hpRatio = 0.0f;
        public void Init(PVEFight pveFight, GameObject mainUI, GameObject skillUI)
        {
            _pveFight = pveFight;
            _horseUI = UIPanel.FindObject(mainUI, "u_bottom_bg/u_main/Panel_horse");
            _infoUI = UIPanel.FindObject(mainUI, "Panel_boss");

            _skillUI = skillUI;
            _touchPanel = UIPanel.FindObject(mainUI, "RawImage/panelTouch");
            _skillUnitComps = new Dictionary<int, SkillUnitComp>();
            _horseComp = _horseUI.AddComponent<HorseComp>();

            UIPanel.FindObject(mainUI, "Panel_boss").SetActive(true);
            UIPanel.FindObject(mainUI, "Panel_boss/Panel_boss").SetActive(true);
            UIPanel.FindObject(mainUI, "Panel_boss2").SetActive(false);
            UIPanel.FindObject(mainUI, "u_top_bg").SetActive(true);

            InitUI();
            InitFight();

            // Idle stays set until the countdown's StartWave callback clears it, so the fight does
            // not run during the countdown.
            _pveFight.idle = true;
            GlobalVar.LayerBattle.PushPanel<UIFightTipCountDown>(1, new UIFightTipCountDown.CallBack(StartWave))
                .SetParent(_touchPanel.transform);
        }

        // init ui
        private void InitUI()
        {
            UIPanel.FindObject(_infoUI, "Panel_boss/Image_bosslife_bg").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/Image_boss_box").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_boss").SetActive(true);
            UIPanel.SetImage(_infoUI, "Panel_boss/ico_boss", "UGUI/UI/ico/ico_goldboss");

            UIPanel.FindObject(_infoUI, "Image_grade").SetActive(false);
            UIPanel.FindObject(_infoUI, "Image_monster").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_spirit").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_spirit_num").SetActive(false);

            UIPanel.FindComponent<UnityEngine.UI.Button>(_infoUI, "Button_challenge").gameObject.SetActive(false);
            UIPanel.FindComponent<UnityEngine.UI.Button>(_infoUI, "Button_giveup").gameObject.SetActive(false);

            ShowSkills();
            ShowHorse();
            InitBossPanel();
            // This listener is removed in Destroy with the same owner and callback; both must
            // match for the removal to pair with this registration.
            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_DPS, SetPlayerAttr);
        }

        public override void ShowBossHp(BigInteger curHp, BigInteger maxHp)
        {
            // The ratio is computed before the base call but stored after it.
            var hpRatio = BigInteger.FormatPercent(curHp, maxHp);
            base.ShowBossHp(curHp, maxHp);
            _hpRatio = hpRatio;
        }

        public override void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
        {
            // Stops the countdown so it cannot call EndFight(false) as well; the delayed
            // EndFight(true) then runs once after 2.3 seconds.
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
            Singleton<TimeUtils>.Instance.SetTimer(GlobalVar.CurrentRoot.rootGameObject, 2.3f,
                delegate { EndFight(true); }, false);
        }

        private void StartWave()
        {
            _pveFight.idle = false;

            var maxTime = Singleton<LevelData>.Instance.GetBossLeftTime();
            // The callback's count drives the remaining time, e.g. maxTime 30 and count 50 give 30
            // - 5 = 25 shown as "25".
            _bossTimer = Singleton<TimeUtils>.Instance.SetTimer(_infoUI, 0.1, delegate(int count)
            {
                var time = maxTime - count * 0.1f;
                if (time > 0)
                {
                    UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", time.ToString(".#"));
                    ShowBossTime(time, maxTime);
                    return;
                }

                // Reached once time drops to zero or below; the timer is stopped so the failed
                // EndFight runs only once.
                _bossTimer.Stop();
                EndFight(false);
            }, true);
        }

        public override void SetUpWave()
        {
            // The wave holds exactly one boss monster, so max_count is 1 and the loop below runs
            // once.
            int poolid = spriteType == EM_FlySprite_Type.gold ? 10000001 : 10000002;
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            Level_info level_info = Level_info.Get(curLevel);

            LevelWave wave = new LevelWave();
            wave.id = poolid;
            wave.stageName = level_info.scene;
            wave.poolMonsters = level_info.t_poolMonsters;
            wave.max_count = 1;
            wave.kill_count = 0;
            wave.boss = true;

            LevelWaveMonster[] monsters = new LevelWaveMonster[1];
            wave.monsters = monsters;

            for (int i = 0; i < 1; i++)
            {
                Monster_info monster = level_info.monsters[i];
                // The name and height come from the spriteType-selected info, while the element
                // comes from the level.
                Monster_info monster2 = spriteType == EM_FlySprite_Type.gold ? Monster_info.Get(300) : Monster_info.Get(301);

                LevelWaveMonster newMonster = new LevelWaveMonster();
                newMonster.name = monster2.name;
                newMonster.fiveElement = level_info.property;
                newMonster.height = monster2.floatHeight;

                monsters[i] = newMonster;
            }

            _pveFight.SetUpWave(wave, false);
        }

        private void GotoLevelFight()
        {
            Singleton<FightManager>.Instance.BoxBossFightEnd();
            Singleton<FightManager>.Instance.LevelFightStart();
        }

        private void EndFight(bool isKilled)
        {
            C2S_FightGoldBossKill request = new C2S_FightGoldBossKill
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            // Set to 1 here and overwritten below to 3 for any non-gold spriteType.
            request.type = 1;
            request.t_gold = Singleton<MoneyData>.Instance.GetGold().ToString();
            request.isEnd = isKilled ? 1 : 0;

            if (spriteType == EM_FlySprite_Type.gold)
            {
                List<ItemDetailInfo> items = new List<ItemDetailInfo>();
                // A kill pays the full amount; a timeout scales it by the stored _hpRatio through
                // a double-to-BigInteger conversion.
                var goldCount = Singleton<LevelData>.Instance.GetGlodBossGold();
                if (!isKilled){
                    goldCount = goldCount * (BigInteger)(double)_hpRatio;
                }

                // Gold is added locally and shown before the request is sent, so the client total
                // and the reported t_gold are both read at their own points in this method.
                Singleton<MoneyData>.Instance.AddGold(goldCount);
                var item = ItemUtils.GetItemDetailInfo(1, 90002, goldCount.ToEString());
                items.Add(item);
                Singleton<PopManager>.Instance.ShowItemsTip(items);
                request.type = 1;
            }
            else
            {
                request.type = 3;
            }

            Singleton<NetManager>.Instance.Send(request);

            // Kill statistics and task progress count only a kill, not a timeout.
            if (isKilled){
                Singleton<StatisticsData>.Instance.AddKilledBoxes(1);
                Singleton<TaskData>.Instance.AddKillBoxTimes(1);
            }

            // Ends the box boss fight and starts the level fight, so nothing of this fight should
            // be used after this call.
            GotoLevelFight();
        }

        public void Destroy()
        {
            if (_pveFight != null)
            {
                // Guarded because Destroy may run when Init was never called and _pveFight is
                // still null.
                _pveFight.ClearWave(true);
            }

            foreach (var comp in _skillUnitComps.Values)
            {
                comp.Destroy();
                // Each component gets its own cleanup call before its Unity component is removed
                // right away.
                UnityEngine.Object.DestroyImmediate(comp);
            }

            if (_horseComp != null)
            {
                _horseComp.Destroy();
                UnityEngine.Object.DestroyImmediate(_horseComp);
            }
            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_DPS, SetPlayerAttr);
            // Stops the countdown so it cannot call EndFight after teardown.
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
        }
    }
}
