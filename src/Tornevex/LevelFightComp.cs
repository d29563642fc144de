/*
 * Runs the normal level-by-level PVE fight on top of PVEFightComp. Init finds the HUD objects and
 * builds the level info panel, then hands wave settings and callbacks to the PVEFight, which calls
 * back into OnMonsterDie and OnWaveComplete. A cleared wave advances LevelData and shows a level
 * tip after a delay. The tip's callback, ToNextWave, either starts the next wave or, on every
 * fifth level, enters the boss flow: it waits for a countdown panel and for server drop data, then
 * runs a timed fight that ends in a win, a paid time extension or a give-up that steps back one
 * level. Destroy undoes the listeners, timers, components and open tip panels set up along the
 * way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class LevelFightComp : PVEFightComp
    {
        /// <summary>
        /// Set in SetUpWave to the opposite of LevelData.IsShowBossFight(). ToNextWave reads it to
        /// decide whether a pass counts toward the level-pass task.
        /// </summary>
        private bool isCompleteLevel;
        /// <summary>
        /// True once the boss countdown panel has called OnCountDown. CheckLevelCanStart combines
        /// it with IsBossDropDataReady to decide when a boss wave may start, and ToNextWave resets
        /// it for each boss level.
        /// </summary>
        private bool _isCountDown;
        /// <summary>
        /// Repeating timer started in Init that polls for a fairy sprite. It is stopped in Destroy.
        /// </summary>
        private Timer _fairyTimer;
        /// <summary>
        /// Kept so Destroy can close the panel without firing ToNextWave. It is cleared when that
        /// callback runs.
        /// </summary>
        private UIFightTipLevel _uiFightTipLevel;
        /// <summary>
        /// Kept so Destroy can close the countdown without firing OnCountDown. It is cleared when
        /// the callback runs.
        /// </summary>
        private UIFightTipCountDown _uiFightTipCountDown;
        /// <summary>
        /// Delay in seconds before ProcessHorse mounts or dismounts the horse after a wave is set
        /// up.
        /// </summary>
        private float horseDelayTime = 0.2f;
        /// <summary>
        /// Must run before any other member, because every later method reads the UI objects and
        /// the _pveFight reference stored here. The horse component is reused if the object already
        /// has one and added otherwise. InitFight comes after InitUI, so the panel's buttons and
        /// event listeners exist before the first wave's callbacks can arrive.
        /// </summary>
        public void Init(PVEFight pveFight, GameObject mainUI, GameObject skillUI)
        {
            _pveFight = pveFight;

            _horseUI = UIPanel.FindObject(mainUI, "u_bottom_bg/u_main/Panel_horse");
            _infoUI = UIPanel.FindObject(mainUI, "Panel_boss");
            _skillUI = skillUI;
            _touchPanel = UIPanel.FindObject(mainUI, "RawImage/panelTouch");
            isCompleteLevel = false;

            _skillUnitComps = new Dictionary<int, SkillUnitComp>();
            _horseComp = _horseUI.GetComponent<HorseComp>();
            if (_horseComp == null)
            {
                _horseComp = _horseUI.AddComponent<HorseComp>();
            }

            UIPanel.FindObject(mainUI, "Panel_boss").SetActive(true);
	    UIPanel.FindObject(mainUI, "Panel_boss2").SetActive(false);
            UIPanel.FindObject(mainUI, "u_top_bg").SetActive(true);
            InitUI();
            InitFight();

            // Ticks every 10 time units and repeats. Each tick only asks FlySpriteData whether a
            // fairy should appear.
            _fairyTimer = Singleton<TimeUtils>.Instance.SetTimer(mainUI, 10, OnFairyTimer, true);
        }

        /// <summary>
        /// Player and pet attributes are set before SetUpWave so the first wave starts with them in
        /// place. The four callbacks routed to this class are assigned after the wave is set up.
        /// </summary>
        public override void InitFight()
        {
            //设置主角和宠物的属性
            SetPlayerAttr();
            SetPetAttr();
            SetUpWave();
            _pveFight.Action_MaxClick = OnActionMaxClick;
            _pveFight.Action_WaveComplete = OnWaveComplete;
            _pveFight.Action_MonsterDie = OnMonsterDie;
            _pveFight.Action_BossHp = ShowBossHp;
            // Pointer-down on the touch panel goes to OnClick. The same panel is the parent for
            // fly sprites and is emptied by ClearItems.
            UIPanel.BindListener(_touchPanel, OnClick, EventTriggerType.PointerDown);
        }

        /// <summary>
        /// Forces every info-panel element visible first. The Show* calls that follow then hide
        /// whatever does not apply to the current level.
        /// </summary>
        void InitUI()
        {
            UIPanel.FindObject(_infoUI, "Image_grade").SetActive(true);
            UIPanel.FindObject(_infoUI, "Image_monster").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/Image_boss_box").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_boss").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_spirit").SetActive(true);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_spirit_num").SetActive(true);
            UIPanel.FindComponent<Button>(_infoUI, "Button_challenge").gameObject.SetActive(true);
            UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").gameObject.SetActive(true);

            ShowCurLevel();
            ShowEnemyCount();
            ShowSkills();
            ShowHorse();
            ShowBossInfo();
            UIPanel.BindListener(UIPanel.FindComponent<Button>(_infoUI, "Button_challenge").gameObject, OnBtnFightBoss);
            UIPanel.BindListener(UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").gameObject, OnBtnGiveUpBoss);

            // All three listeners are keyed on _infoUI, and Destroy removes the same three.
            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_FUWEN, EvtFuwenAction);
            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_S2C_BOSS_DROP, EvtS2CBossDropAction);
            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_PARTNER, ShowCurLevelPetAtkAdd);
        }

        /// <summary>
        /// value is the level number the drop data belongs to. Data for any other level is ignored.
        /// A match refreshes the level display and retries CheckLevelCanStart, which may start a
        /// boss wave that was waiting on this data.
        /// </summary>
        private void EvtS2CBossDropAction(object value)
        {
            Debuger.Log("收到了BOSS掉落数据, 关卡是" + value);
            Debuger.Log("当前关卡是" + Singleton<LevelData>.Instance.GetCurLevel());
            if ((int)value == Singleton<LevelData>.Instance.GetCurLevel())
            {
                ShowCurLevel();
                CheckLevelCanStart();
            }
        }
        /// <summary>
        /// count is the tick number and is not used. The sprite is parented to the touch panel.
        /// </summary>
        private void OnFairyTimer(int count)
        {
            bool flag = Singleton<FlySpriteData>.Instance.IsFairyAppear();
            if (flag)
            {
                Singleton<FlySpriteData>.Instance.CreateSprite(_touchPanel, EM_FlySprite_Type.fairy);
            }
        }

        /// <summary>
        /// Builds the LevelWave for the current level from Level_info and LevelData and passes it
        /// to PVEFight. If a boss challenge is on offer, max_count becomes -1 instead of the
        /// level's enemy maximum, and isCompleteLevel becomes false. kill_count is the one stored
        /// in LevelData, so a rebuilt wave carries on from the kills already recorded.
        /// </summary>
        public override void SetUpWave()
        {
            bool showBossFight = Singleton<LevelData>.Instance.IsShowBossFight();
            isCompleteLevel = !showBossFight;
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            Level_info levelInfo = Level_info.Get(curLevel);
            LevelWave levelWave = new LevelWave();
            levelWave.id = curLevel;
            levelWave.stageName = levelInfo.scene;
            levelWave.poolMonsters = levelInfo.t_poolMonsters;
            levelWave.max_count = showBossFight ? -1 : Singleton<LevelData>.Instance.GetLevelEnemyNumMax();
            levelWave.kill_count = Singleton<LevelData>.Instance.GetKillCount();
            levelWave.boss = Singleton<LevelData>.Instance.IsLevelBoss();
            // Every monster gets the level's property as its element, while name and float height
            // come from each Monster_info.
            LevelWaveMonster[] wave_monsters = new LevelWaveMonster[levelInfo.monsters.Count];
            levelWave.monsters = wave_monsters;
            for (int i = 0; i < levelInfo.monsters.Count; i++)
            {
                Monster_info monsterInfo = levelInfo.monsters[i];
                LevelWaveMonster levelMonster = new LevelWaveMonster();
                levelMonster.name = monsterInfo.name;
                levelMonster.fiveElement = levelInfo.property;
                levelMonster.height = monsterInfo.floatHeight;
                wave_monsters[i] = levelMonster;
            }
            _pveFight.SetUpWave(levelWave,false);
            // Runs after every wave setup, so the horse state is re-applied each time a wave is
            // built.
            ProcessHorse();
            
        }

        /// <summary>
        /// Compares the all-time max level with HORSE_FREERIDE_LEVEL_MAX. Below it, the horse is
        /// mounted with EffectHorse(1) after horseDelayTime. Exactly at it, the horse is
        /// dismounted. Above it, nothing happens. For example, with a limit of 20, max level 19
        /// mounts, 20 dismounts and 21 leaves the horse as it is.
        /// </summary>
        void ProcessHorse()
        {
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < GameConst_info.GetIntValue("HORSE_FREERIDE_LEVEL_MAX"))
            {
                Singleton<TimeUtils>.Instance.SetTimer(_infoUI, horseDelayTime, (times) =>
                {
                    EffectHorse(1);

                }, false);
            }
			if (Singleton<StatisticsData>.Instance.GetMaxLevel() == GameConst_info.GetIntValue("HORSE_FREERIDE_LEVEL_MAX"))
            {
                Singleton<TimeUtils>.Instance.SetTimer(_infoUI, horseDelayTime, (times) =>
                {

                    DownHorse();
                }, false);
            }
        }

        /// <summary>
        /// Called by PVEFight when a wave is cleared. The boss timer is stopped first, so a win
        /// cannot also reach OnBossTimerEnd.
        /// </summary>
        public override void OnWaveComplete(int level)
        {
            StopBossTimer();
            UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").gameObject.SetActive(false);

            //1.判断是不是boss关卡, 下一关卡
            bool isBoss = false;
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            // Every fifth level is a boss level, for example 5, 10 and 15. Winning one records the
            // boss kill and task progress, adds the drop item and resets the bought-time count to
            // 0.
            if (curLevel % 5 == 0)
            {
                isBoss = true;
                Singleton<TaskData>.Instance.AddFightBossTimes(1);
                Singleton<StatisticsData>.Instance.AddKilledBoss(1);
                Singleton<LevelData>.Instance.AddBossDropItem();
                Singleton<LevelData>.Instance.SetBossBuyCount(0);
            }
            // The max level is recorded before ToNextLevel, so it stores the level just cleared.
            Singleton<StatisticsData>.Instance.SetMaxLevel(curLevel);
            Singleton<LevelData>.Instance.ToNextLevel();

            //2.显示下一关卡提示
            string levelName = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_FightTip_LevelNum"), level);
            // The tip panel opens 2.3 seconds later, and its callback ToNextWave runs the move
            // into the next level. The text uses the level argument passed in, not the level read
            // from LevelData.
            Singleton<TimeUtils>.Instance.SetTimer(GlobalVar.CurrentRoot.rootGameObject, 2.3f, (times) =>
            {
                _uiFightTipLevel = GlobalVar.LayerBattle.PushPanel<UIFightTipLevel>(levelName, new UIFightTipLevel.CallBack(ToNextWave), isBoss)as UIFightTipLevel;
            }, false);

            //3.如果是boss, 恢复普通音乐
            if (isBoss)
            {
                SoundManager.Instance.PlayMusic("bgm_normal");
            }
        }

        /// <summary>
        /// Boss levels drop a Star and/or a Stone item at the death position whenever their
        /// configured counts are above zero. The kills credited are the difference from the stored
        /// count: with 7 stored and waveTotalDieCount 9, two kills pay gold and count toward
        /// statistics, and 9 is stored.
        /// </summary>
        public override void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
        {
            //boss宝箱掉落
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            if (curLevel % 5 == 0)
            {
                long starDropNum = Singleton<LevelData>.Instance.GetBossLevelStarDrop(curLevel);
                if (starDropNum > 0)
                {
                    _pveFight.DropItem("Star", position);
                }

                long soulDropNum = Singleton<LevelData>.Instance.GetBossLevelSoulDrop(curLevel);
                if (soulDropNum > 0)
                {
                    _pveFight.DropItem("Stone", position);
                }
            }

            //记录杀死怪物的数量
            int phyLastKilled = Singleton<LevelData>.Instance.GetKillCount();
            int killedPhyAtk = waveTotalDieCount - phyLastKilled;
            Singleton<LevelData>.Instance.SetKillCount(waveTotalDieCount);
            ShowEnemyCount();
            //根据怪物的数量增加金币
            BigInteger goldAdd =
                Singleton<LevelData>.Instance.GetCurLevelMonsterGold() * killedPhyAtk;

            //根据符文的金币加成计算
            var goldRunePer = Singleton<FuwenData>.Instance.GetFuwenSkillData((int)EM_FuwenSkillType.ADD_GOLD, 1);
            // goldRunePer is treated as a fraction and turned into a percent. With 0.15, floor(15)
            // = 15, so a roll of 1 to 15 from RandInt(1, 100) multiplies the gold by 10.
            if (GameUtils.RandInt(1, 100) <= Mathf.Floor((float)goldRunePer * 100))
            {
                goldAdd *= 10;
            }

            // Applied after the rune bonus: the gold is multiplied by 1 plus the month-card ratio,
            // converted to BigInteger before the multiplication.
            goldAdd *= (BigInteger)(1.0 + Singleton<BuffData>.Instance.GetGoldAddRatioMonthCard());

            Singleton<MoneyData>.Instance.AddGold(goldAdd);
            Singleton<StatisticsData>.Instance.AddKilledMonsters(killedPhyAtk);
            Singleton<TaskData>.Instance.AddKillMonsterTimes(killedPhyAtk);
        }

        /// <summary>
        /// The equality check uses Unity's overloaded comparison, which is true once the component
        /// is destroyed, so a late tip-panel callback does nothing. LevelData has already moved on
        /// when this runs, so curLevel is the level about to be played.
        /// </summary>
        void ToNextWave()
        {
            if (this == null)
            {
                return;
            }
            _uiFightTipLevel = null;

            //1.增加等级(waveClear时),
            //进入下一个关卡
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            ShowCurLevel();
            ShowEnemyCount();
            ShowBossInfo();
            // Boss level: the fight idles and the give-up button stays disabled during a one-step
            // countdown. Drop data is requested only if it is not cached. The wave itself starts
            // later through OnCountDown, EvtS2CBossDropAction and CheckLevelCanStart.
            if (curLevel % 5 == 0)
            {
                SoundManager.Instance.PlayMusic("bgm_fight_boss");
                _pveFight.idle = true;
                InitBossPanel();
                UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").interactable = false;
                if (!IsBossDropDataReady())
                {
                    Singleton<LevelData>.Instance.SendGetBossDropData(curLevel);
                }
                _isCountDown = false;
                _uiFightTipCountDown = GlobalVar.LayerBattle.PushPanel<UIFightTipCountDown>(1, new UIFightTipCountDown.CallBack(OnCountDown))as UIFightTipCountDown;
            }
            else
            {
                StartNewWave();
            }

            //2.周关卡任务完成一次,如果不是刷新关卡不算
            if (isCompleteLevel)
            {
                Singleton<TaskData>.Instance.AddPassLvTimes(1);
            }
        }

        //3,2,1 结束倒计时
        public void OnCountDown()
        {
            if (this == null)
            {
                return;
            }
            _uiFightTipCountDown = null;

            _isCountDown = true;
            UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").interactable = true;
            CheckLevelCanStart();
        }

        //Bosss开始前的处理时间流程
        //1.ToNextWave  计时器动画倒计时
        //2.OnCountDown 记时器动画结束, 设置为Y标识
        //3.设置X标识
        //4.检查然后设置的Y与X标识:
        //这里会有两种情况, 1种是需要等待服务器数据, 1种是不需要等待
        //如果不需要等待的话, 进入关卡动画直接进入,
        //如果需要等待的话, 检查X标识==true, 打开菊花等待服务器数据,
        //一旦以上的XY标识都ok了, 启动新的关卡,
        //此判定逻辑中同样可以直接检查X标识, 如果X, 说明服务器数据到了

        private void CheckLevelCanStart()
        {
            Debuger.Log("-----CheckLevelCanStart--------");

            if (!_isCountDown && IsBossDropDataReady())
            {
                return;
            }

            if (_isCountDown && !IsBossDropDataReady())
            {
                Singleton<PopManager>.Instance.ShowWaiting();
                return;
            }

            StartNewWave();
        }

        /// <summary>
        /// On a boss level, the fight leaves idle and the boss timer starts before the wave is
        /// built. On the first level of each group of five, for example 1, 6 and 11, a treasure-box
        /// sprite may be spawned.
        /// </summary>
        private void StartNewWave()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();

            if (curLevel % 5 == 0)
            {
                _pveFight.idle = false;
                StartUpBossTimer();
            }
            if ((curLevel - 1) % 5 == 0)
            {
                CheckSpriteBox();
            }

            SetUpWave();

        }

        /// <summary>
        /// Each part reads the same curLevel and Level_info so the grade, pet bonus, boss icons and
        /// challenge button refresh together.
        /// </summary>
        void ShowCurLevel()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            Level_info levelInfo = Level_info.Get(curLevel);
            ShowCurLevel_Level(curLevel, levelInfo);
            ShowCurLevel_Shuxing(curLevel, levelInfo);
            ShowCurLevel_Boss(curLevel, levelInfo);
            ShowCurLevel_BossNext(curLevel, levelInfo);
        }
        void ShowCurLevel_Level(int curLevel, Level_info levelInfo)
        {
            UIPanel.SetTextValue(_infoUI, "Image_grade/Text_grade_bg", curLevel.ToString());
            UIPanel.SetTextValue(_infoUI, "Image_grade/Text_grade", curLevel.ToString());
        }
        /// <summary>
        /// Both bonus elements are hidden first and shown again only when the pets' bonus against
        /// this level's property is positive. A bonus of 0.25 shows as "+25%".
        /// </summary>
        void ShowCurLevel_Shuxing(int curLevel, Level_info levelInfo)
        {
            //11.18 屏蔽BOSS属性加成显示
            UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(false);
            if (Singleton<PetData>.Instance.GetBossAdd(levelInfo.property) > 0)
            {
                UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(true);
                UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(true);
                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_PetDpss", "+" + Singleton<PetData>.Instance.GetBossAdd(levelInfo.property) * 100f + "%");
            }
        }
        /// <summary>
        /// Boss icons use the path prefix plus levelInfo.property. The spirit icon and count are
        /// shown only when the level's soul drop is above zero.
        /// </summary>
        void ShowCurLevel_Boss(int curLevel, Level_info levelInfo)
        {
            if (Singleton<LevelData>.Instance.IsLevelBoss())
            {
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(true);
                UIPanel.SetImage(_infoUI, "Button_giveup/ico_boss", "UGUI/UI/ico/ico_boss_" + levelInfo.property);
                UIPanel.SetImage(_infoUI, "Panel_boss/ico_boss", "UGUI/UI/ico/ico_boss_" + levelInfo.property);
                long bossNum = Singleton<LevelData>.Instance.GetBossLevelSoulDrop(curLevel);
                Debuger.Log("神力数量" + bossNum);
                UIPanel.FindObject(_infoUI, "Panel_boss/ico_spirit").SetActive(bossNum > 0);
                UIPanel.FindObject(_infoUI, "Panel_boss/Text_spirit_num").SetActive(bossNum > 0);
                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_spirit_num", "x" + BigInteger.FormatNumStr(bossNum));
            }
            else
            {
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(false);
            }
        }
        /// <summary>
        /// The icon uses the next level's property, because taking the challenge in OnBtnFightBoss
        /// moves to curLevel + 1 before the boss wave starts.
        /// </summary>
        void ShowCurLevel_BossNext(int curLevel, Level_info levelInfo)
        {
            Level_info nextLevelInfo = Level_info.Get(curLevel + 1);
            //关闭/开启挑战BOSS按钮

            if (Singleton<LevelData>.Instance.IsShowBossFight())
            {
                //开启
                UIPanel.FindObject(_infoUI, "Button_challenge").SetActive(true);
                UIPanel.SetImage(_infoUI, "Button_challenge/ico_boss", "UGUI/UI/ico/ico_boss_" + nextLevelInfo.property);
            }
            else
            {
                //关闭
                UIPanel.FindObject(_infoUI, "Button_challenge").SetActive(false);
            }
        }
       
        /// <summary>
        /// Listener for EVT_PARTNER. It repeats the pet bonus refresh of ShowCurLevel_Shuxing, but
        /// only while the current level is a boss level.
        /// </summary>
        void ShowCurLevelPetAtkAdd()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            Level_info levelInfo = Level_info.Get(curLevel);
            //boss战中修改上阵宠物, 攻击加成是否更改
            if (Singleton<LevelData>.Instance.IsLevelBoss())
            {
                //11.18 屏蔽BOSS属性加成显示
                UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(false);
                UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(false);
                if (Singleton<PetData>.Instance.GetBossAdd(levelInfo.property) > 0)
                {
                    UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(true);
                    UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(true);
                    UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_PetDpss", "+" + Singleton<PetData>.Instance.GetBossAdd(levelInfo.property) * 100f + "%");
                }
            }
        }

        private void EvtFuwenAction(object param)
        {
            // Only this one parameter value refreshes the enemy counter. Other values are ignored.
            if ((int)param == 13)
            {
                ShowEnemyCount();
            }
        }

        /// <summary>
        /// Level 0 hides both the counter and the give-up button. A boss level hides the counter
        /// and shows give-up. Any other level shows the counter. The text is still written in every
        /// case, for example "7/10".
        /// </summary>
        void ShowEnemyCount()
        {
            if (Singleton<LevelData>.Instance.GetCurLevel() == 0)
            {
                UIPanel.FindObject(_infoUI, "Image_monster").SetActive(false);
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(false);
            }
            else if (Singleton<LevelData>.Instance.GetCurLevel() > 0 && Singleton<LevelData>.Instance.IsLevelBoss())
            {
                UIPanel.FindObject(_infoUI, "Image_monster").SetActive(false);
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(true);
            }
            else
            {
                UIPanel.FindObject(_infoUI, "Image_monster").SetActive(true);
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(false);
            }
            //显示当前关卡消灭了多少怪物
            int kill_count = Singleton<LevelData>.Instance.GetKillCount();
            int kill_count_max = Singleton<LevelData>.Instance.GetLevelEnemyNumMax();
            UIPanel.SetTextValue(_infoUI, "Image_monster/Text_monster", kill_count + "/" + kill_count_max);
        }

        /// <summary>
        /// The current wave is cleared and the level advanced, then ToNextWave runs at once,
        /// without the delayed level tip that OnWaveComplete uses.
        /// </summary>
        private void OnBtnFightBoss()
        {
            SoundManager.Instance.PlayOneShot("ui_challenge");
            _pveFight.ClearWave(false);
            Singleton<LevelData>.Instance.ToNextLevel();

            ToNextWave();
        }

        /// <summary>
        /// Stops _bossTimer after BossGiveUp has reset the level and the wave.
        /// </summary>
        private void OnBtnGiveUpBoss()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            BossGiveUp();
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
        }
        #region Boss关卡
        /// <summary>
        /// Outside boss levels, the boss panel is hidden and any running boss timer is stopped. On
        /// a boss level, the remaining time is shown in the "00.0" format.
        /// </summary>
        void ShowBossInfo()
        {
            //Boss信息
            if (Singleton<LevelData>.Instance.IsLevelBoss())
            {
                UIPanel.FindObject(_infoUI, "Panel_boss").SetActive(true);
                float leftTime = Singleton<LevelData>.Instance.GetBossLeftTime();
                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", leftTime.ToString("00.0"));
            }
            else
            {
                UIPanel.FindObject(_infoUI, "Panel_boss").SetActive(false);
                StopBossTimer();
            }
        }

        /// <summary>
        /// It returns at once while _bossTimer is still set, so two countdowns never run together.
        /// Each 0.1 tick shows maxTime - count * 0.1: with 30 seconds, tick 5 shows 29.5. Once that
        /// value goes below zero, the timer stops and OnBossTimerEnd runs.
        /// </summary>
        public void StartUpBossTimer()
        {
            if (_bossTimer != null)
            {
                Debug.Log("================定时器开重复了!!!=====================");
                return;
            }
            float maxTime = Singleton<LevelData>.Instance.GetBossLeftTime();
            UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", maxTime.ToString("00.0"));
            _bossTimer = Singleton<TimeUtils>.Instance.SetTimer(_infoUI, 0.1, (count) =>
            {
                float showTime = maxTime - count * 0.1f;
                if (showTime >= 0)
                {
                    UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", showTime.ToString("00.0"));
                    ShowBossTime(showTime, maxTime);
                }
                else
                {
                    StopBossTimer();
                    OnBossTimerEnd();
                }
            }, true);

            // A timer started while the fight is paused is created paused, so it does not run down
            // behind the pause.
            if (isPause)
            {
                _bossTimer.Pause();
            }
        }

        /// <summary>
        /// Offers to buy more time only if the loss warning setting is on, the current level is at
        /// least BUY_BOSSTIME_OPEN_LEVEL and the cost is positive. The fight is paused while the
        /// offer is shown. Otherwise the boss fight is lost at once.
        /// </summary>
        public void OnBossTimerEnd()
        {
            int tempTimeValue = (int)GameConst_info.GetValue("BUY_BOSSTIME_TIME");
            int buyCostMoney = (int)Singleton<LevelData>.Instance.GetBossBuyCost();
            if (Singleton<SettingData>.Instance.GetBossLoseWarning() && Singleton<LevelData>.Instance.GetCurLevel() >= (int)GameConst_info.GetValue("BUY_BOSSTIME_OPEN_LEVEL")
                && buyCostMoney > 0)
            {
                SetUpPause(true);
                ShowBossBuyTip();
            }
            else
            {
                //战斗失败        
                BossGiveUp();
            }
        }

        /// <summary>
        /// Confirming spends buyCostMoney and extends the fight, or gives up if the money cannot be
        /// spent. Cancelling always gives up. Either path ends in BossBuy or BossGiveUp, and both
        /// clear the pause.
        /// </summary>
        private void ShowBossBuyTip()
        {
            int tempTimeValue = (int)GameConst_info.GetValue("BUY_BOSSTIME_TIME");
            int buyCostMoney = (int)Singleton<LevelData>.Instance.GetBossBuyCost();
            string strTip = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVE_BuyBossTime"), buyCostMoney, tempTimeValue);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, (result) =>
            {
                if (Singleton<MoneyData>.Instance.CostMoney(buyCostMoney))
                {
                    BossBuy();
                }
                else
                {
                    BossGiveUp();
                }
            }, (result) =>
            {
                BossGiveUp();
            });
        }

        /// <summary>
        /// The local remaining time is set to BUY_BOSSTIME_TIME. The boss timer is then started
        /// again from that value, after the server request has been sent and the buy count
        /// increased.
        /// </summary>
        private void BossBuy()
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");
            Singleton<LevelData>.Instance.C2S_FightBuyBossTime();
            Singleton<LevelData>.Instance.AddBossBuyCount(1);
            Singleton<LevelData>.Instance.SetBossLeftTime((int)GameConst_info.GetValue("BUY_BOSSTIME_TIME"));
            ShowBossInfo();
            StartUpBossTimer();

            SetUpPause(false);
        }

        /// <summary>
        /// Losing a boss clears the wave, returns to the normal music and steps LevelData back one
        /// level. The display and wave are rebuilt for that level, and the pause from the buy offer
        /// is lifted.
        /// </summary>
        private void BossGiveUp()
        {
            //战斗失败
            Debuger.Log("--------------------放弃战斗-------------------");
            _pveFight.ClearWave(false);
            SoundManager.Instance.PlayMusic("bgm_normal");
            SoundManager.Instance.PlayOneShot("sound_boss_fail");
            Singleton<LevelData>.Instance.ToPreLevel();
            ShowCurLevel();
            ShowBossInfo();
            SetUpWave();

            SetUpPause(false);
        }

        /// <summary>
        /// Non-boss levels need no drop data, so they always count as ready. A boss level is ready
        /// once levelStoneDropData has an entry keyed by its level number.
        /// </summary>
        private bool IsBossDropDataReady()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            if (curLevel % 5 != 0)
            {
                return true;
            }
            else
            {
                return Singleton<LevelData>.Instance.levelStoneDropData.ContainsKey(curLevel);
            }
        }
        #endregion

        //检查是不是有宝箱来到
        void CheckSpriteBox()
        {
            int boxType = Singleton<FlySpriteData>.Instance.IsBoxAppear();
            if (boxType > 0)
            {
                Singleton<FlySpriteData>.Instance.CreateSprite(_touchPanel, (EM_FlySprite_Type)boxType);
            }
        }

        /// <summary>
        /// Removes every child of the touch panel, including fly sprites. Unity's Destroy takes
        /// effect later in the frame, so the child count stays the same while the loop runs.
        /// </summary>
        public void ClearItems()
        {
            for (int j = 0; j < _touchPanel.transform.childCount; j++)
            {
                UnityEngine.Object.Destroy(_touchPanel.transform.GetChild(j).gameObject);
            }
        }

        /// <summary>
        /// Clears the wave and dismounts only when a fight was set. Skill components are destroyed
        /// and skill slots 1 to 6 disabled. The listeners added in InitUI are removed and both
        /// timers stopped. Open tip panels are closed without their callbacks, so ToNextWave and
        /// OnCountDown do not run on a torn-down component.
        /// </summary>
        public void Destroy()
        {
            if (_pveFight != null)
            {
                _pveFight.ClearWave(true);
                DownHorse();
            }
            
            foreach (SkillUnitComp comp in _skillUnitComps.Values)
            {
                comp.Destroy();
                DestroyImmediate(comp);
            }
            for (int i = 1; i <= 6; i++)
            {
                DisAbleSkill(i);
            }
            if (_horseComp != null)
            {
                _horseComp.Destroy();
                DestroyImmediate(_horseComp);
            }
            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_FUWEN, EvtFuwenAction);
            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_S2C_BOSS_DROP, EvtS2CBossDropAction);
            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_PARTNER,ShowCurLevelPetAtkAdd);
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
            Singleton<TimeUtils>.Instance.StopTimer(_fairyTimer);
            if (_uiFightTipCountDown != null)
            {
                _uiFightTipCountDown.CloseWithutCallBack();
            }
            if (_uiFightTipLevel != null)
            {
                _uiFightTipLevel.CloseWithoutCallBack();
            }
        }
    }
}
