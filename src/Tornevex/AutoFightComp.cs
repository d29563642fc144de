/*
 * Runs the automatic PVE level loop and keeps the level, enemy-count and boss panels in step with
 * it. Init finds the UI nodes, adds a HorseComp, calls InitUI and InitFight, and starts a
 * repeating fairy timer. The fight engine reports kills to OnMonsterDie, which pays gold, and wave
 * ends to OnWaveComplete, which moves the level on and then shows a tip panel whose callback is
 * ToNextWave. On every fifth level, ToNextWave holds the fight idle until a countdown has ended
 * and the boss drop data has come from the server. CheckLevelCanStart, called from either side,
 * then starts the wave. A 0.1 s boss timer either offers to buy more time or gives up, which drops
 * back a level; Destroy removes the listeners and timers.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;


namespace Tornevex
{
	/// <summary>
	/// Apart from _isCountDown, isCompleteLevel and _fairyTimer, the fields used here are not
	/// declared in this class body, so in this non-partial class they come from PVEFightComp.
	/// </summary>
	public class AutoFightComp : PVEFightComp
	{
		/// <summary>
		/// Must run before any other method, because InitUI reads _infoUI and InitFight binds to
		/// _touchPanel. Fields are set first, then the panels, then the UI, then the fight
		/// callbacks, and the fairy timer last.
		/// </summary>
		public void Init(PVEFight pveFight, GameObject mainUI, GameObject skillUI)
		{
			_pveFight = pveFight;
            _horseUI = UIPanel.FindObject(mainUI, "u_bottom_bg/u_main/Panel_horse");
            _infoUI = UIPanel.FindObject(mainUI, "Panel_boss");
			_skillUI = skillUI;
			_touchPanel = UIPanel.FindObject (mainUI, "RawImage/panelTouch");
            // Cleared so that the first ToNextWave does not count as a passed level.
            isCompleteLevel = false;
            _skillUnitComps = new Dictionary<int, SkillUnitComp>();
            _horseComp = _horseUI.AddComponent<HorseComp>();

            // _infoUI is this same Panel_boss node, so the info panel is forced visible and the
            // second boss panel is hidden.
            UIPanel.FindObject(mainUI, "Panel_boss").SetActive(true);
            UIPanel.FindObject(mainUI, "Panel_boss2").SetActive(false);
            UIPanel.FindObject(mainUI, "u_top_bg").SetActive(true);
            // InitUI runs before InitFight so the labels are filled before the engine callbacks
            // are wired and can fire.
            InitUI();
			InitFight();

			// Repeating 10-second timer owned by mainUI; it is stopped in Destroy.
			_fairyTimer = Singleton<TimeUtils>.Instance.SetTimer(mainUI, 10d, this.OnFairyTimer ,true);
		}

		public override void InitFight()
		{
			SetPlayerAttr();

            SetPetAttr();

			SetUpWave();

			// These four callbacks are how _pveFight drives this component: full clicks, wave end,
			// each monster death and boss HP.
			_pveFight.Action_MaxClick = this.OnActionMaxClick;
			_pveFight.Action_WaveComplete = this.OnWaveComplete;
			_pveFight.Action_MonsterDie = this.OnMonsterDie;
            _pveFight.Action_BossHp = this.ShowBossHp;

            // A pointer-down anywhere on the touch panel goes to OnClick.
            UIPanel.BindListener(_touchPanel, OnClick, EventTriggerType.PointerDown);
        }

        /// <summary>
        /// Every boss-panel element is forced visible first; the Show* calls below then hide
        /// whatever does not apply to the current level.
        /// </summary>
        private void InitUI()
        {
            UIPanel.FindObject(_infoUI, "Image_grade").SetActive(true);
            UIPanel.FindObject(_infoUI, "Image_monster").SetActive(true);

            // These paths resolve to a nested child that is also named Panel_boss inside _infoUI.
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
            // Both listeners use _infoUI as their owner key, and Destroy removes them with the
            // same key.
            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_FUWEN, this.EvtFuwenAction);

            Singleton<EventManager>.Instance.AddListener(_infoUI, EM_Event.EVT_S2C_BOSS_DROP, this.EvtS2CBossDropAction);

        }

        /// <summary>
        /// Handles the server reply for boss drops, whose value is a level number. A reply for any
        /// other level is ignored. A matching one refreshes the soul label and retries the start
        /// gate.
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
        /// The tick count is unused; FlySpriteData alone decides each 10-second roll.
        /// </summary>
        private void OnFairyTimer(int count)
        {
            //获得一个随机数, 来决定是否创建妖精
            bool is_create = Singleton<FlySpriteData>.Instance.IsFairyAppear();
            if (is_create)
            {
                Singleton<FlySpriteData>.Instance.CreateSprite(_touchPanel, EM_FlySprite_Type.fairy);
            }
        }

        /// <summary>
        /// Left empty, so the calls from StartNewWave and BossGiveUp do nothing here.
        /// </summary>
        public override void SetUpWave()
		{
		}

        /// <summary>
        /// Set by OnWaveComplete and consumed once by ToNextWave to count a passed level. The
        /// challenge-button path never sets it.
        /// </summary>
        bool isCompleteLevel;

		public override void OnWaveComplete(int level)
		{
            isCompleteLevel = true;
            // The boss countdown is stopped first so that it cannot trigger a give-up after the
            // boss is already beaten.
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
            UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").gameObject.SetActive(false);

            bool isBoss = false;
            int levelOld = Singleton<LevelData>.Instance.GetCurLevel();

            // Levels divisible by 5 are boss levels: level 10 is a boss, level 11 is not.
            if (levelOld % 5 == 0)
            {
                //胜利,区分普通还是BOSS
                isBoss = true;
                Singleton<TaskData>.Instance.AddFightBossTimes(1);
                Singleton<StatisticsData>.Instance.AddKilledBoss(1);

                //增加当前关卡掉落物品的数量
                Singleton<LevelData>.Instance.AddBossDropItem();
                //清除Boss购买时间
                Singleton<LevelData>.Instance.SetBossBuyCount(0);
            }

            // The level is recorded as the maximum before it is advanced, so the statistic holds
            // the level just cleared.
            Singleton<StatisticsData>.Instance.SetMaxLevel(levelOld);
            Singleton<LevelData>.Instance.ToNextLevel();

            // The tip text uses the level passed in by the fight engine, not levelOld.
            string levelName = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_FightTip_LevelNum"), level);

            // One-shot 2.3 s delay on the root object. The pushed tip panel later calls
            // ToNextWave, and isBoss tells it which kind of win this was.
            Singleton<TimeUtils>.Instance.SetTimer(GlobalVar.CurrentRoot.rootGameObject, 2.3f,
                (int times) =>
                {
                    GlobalVar.LayerBattle.PushPanel<UIFightTipLevel>(levelName, new UIFightTipLevel.CallBack(ToNextWave), isBoss).SetParent(_touchPanel.transform);
                }, false);

            // Returns to normal music after a boss win, since ToNextWave switched to boss music on
            // entry.
            if (isBoss)
            {
                SoundManager.Instance.PlayMusic("bgm_normal");
            }
		}

		/// <summary>
		/// waveTotalDieCount is a running total for the wave, so new kills are its difference from
		/// the stored count. With 3 stored and 5 reported, count is 2, the store becomes 5, and the
		/// gold is the per-monster gold times 2.
		/// </summary>
		public override void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
		{
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            if (curLevel % 5 == 0)
            {
                // On boss levels the drop counts only decide whether a Star or Stone visual is
                // dropped at the death position.
                long itemDropCount = Singleton<LevelData>.Instance.GetBossLevelStarDrop(curLevel);
                if (itemDropCount > 0)
                {
                    _pveFight.DropItem("Star",position);
                }
                long soulDropCount = Singleton<LevelData>.Instance.GetBossLevelSoulDrop(curLevel);
                if (soulDropCount > 0)
                {
                    _pveFight.DropItem("Stone", position);
                }
            }

            int killCount = Singleton<LevelData>.Instance.GetKillCount();
            
			int count = waveTotalDieCount - killCount;
            
            Singleton<LevelData>.Instance.SetKillCount(waveTotalDieCount);
            ShowEnemyCount();
                
            BigInteger addGold = Singleton<LevelData>.Instance.GetCurLevelMonsterGold() * count;
            
			// The rune value is read as a probability. At 0.15, floor(15) means a roll of at most
			// 15 in RandInt(1, 100) multiplies the gold by 10.
			float fuwenEffect = (float)Singleton<FuwenData>.Instance.GetFuwenSkillData((int)FUWEN_ID.MOEN_FIND, 1);
            
			if (GameUtils.RandInt(1, 100) <= Mathf.Floor(fuwenEffect * 100))
            {
				addGold *= 10;
			}
			// The month-card bonus is applied after the rune roll, as a factor of 1 plus the
			// ratio.
			addGold *= (BigInteger)(1 + Singleton<BuffData>.Instance.GetGoldAddRatioMonthCard());
       
		    Singleton<MoneyData>.Instance.AddGold(addGold);

            // Statistics and tasks receive only the newly counted kills, never the running total.
            Singleton<StatisticsData>.Instance.AddKilledMonsters(count);
            Singleton<TaskData>.Instance.AddKillMonsterTimes(count);

        }

        /// <summary>
        /// Reached from the level tip panel and from the challenge button; both have already
        /// advanced the level. A boss level leaves the fight idle, pauses the timer that
        /// ShowBossInfo just created, and disables give-up. It then requests drop data if it is not
        /// cached and shows the countdown. StartNewWave resumes everything later.
        /// </summary>
        private void ToNextWave()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            ShowCurLevel();
            ShowEnemyCount();
            ShowBossInfo();
            if (curLevel % 5 == 0)
            {
                SoundManager.Instance.PlayMusic("bgm_fight_boss");
                _pveFight.idle = true;
                if (_bossTimer != null) _bossTimer.Pause();
                InitBossPanel();
                UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").interactable = false;

                if (!IsBossDropDataReady())
                {
                    Singleton<LevelData>.Instance.SendGetBossDropData(curLevel);
                }
                // Reset before the countdown is shown, so a server reply that arrives first only
                // waits in CheckLevelCanStart.
                _isCountDown = false;
                GlobalVar.LayerBattle.PushPanel<UIFightTipCountDown>(1, new UIFightTipCountDown.CallBack(OnCountDown)).SetParent(_touchPanel.transform);
            }
            //复活普通怪
            else
            { 
                StartNewWave();
            }

            // A pass is counted only when OnWaveComplete ran before this call, then cleared so it
            // is counted once.
            if (isCompleteLevel)
            {
                Singleton<TaskData>.Instance.AddPassLvTimes(1);
                isCompleteLevel = false;
            }
        }

        /// <summary>
        /// Becomes true when the countdown panel finishes, and is reset on each boss entry.
        /// </summary>
        private bool _isCountDown = false;
        public void OnCountDown()
        {
            _isCountDown = true;
            // Give-up is enabled only after the countdown ends.
            UIPanel.FindComponent<Button>(_infoUI, "Button_giveup").interactable = true;
            CheckLevelCanStart();
        }

        

        /// <summary>
        /// Gate for the boss start. Data ready with the countdown still running returns and waits
        /// for OnCountDown. Countdown done with no data shows the waiting popup, and
        /// EvtS2CBossDropAction calls this again later. Countdown done with data ready starts the
        /// wave.
        /// </summary>
        private void CheckLevelCanStart()
        {
            Debuger.Log("-----CheckLevelCanStart--------");
            if (!_isCountDown && IsBossDropDataReady())
            {
                Debuger.Log("数据到了,没有倒数完,等倒数完");
                return;
            }
            if (_isCountDown && !IsBossDropDataReady())
            {
                Debuger.Log("倒数完了,数据没到, 转圈等数据");
                // The waiting popup is not hidden anywhere in this class.
                Singleton<PopManager>.Instance.ShowWaiting();
                //转菊花
                return;
            }
            Debuger.Log("都好了,开打");
            StartNewWave();
            
        }

        

        /// <summary>
        /// Clears idle and resumes the boss timer paused in ToNextWave.
        /// </summary>
        private void StartNewWave()
        {
            _pveFight.idle = false;
            if(_bossTimer!=null)_bossTimer.Resume();

            //胜利一关的时候, Checksprite
            
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
         
            // Matches the level after a boss and level 1: with curLevel 11, (11-1)%5 is 0, so a
            // box may spawn.
            if ((curLevel - 1) % 5 == 0)
            {
                CheckSpriteBox();
                //创建宝箱
            }
            SetUpWave();

        }
		
		/// <summary>
		/// Refreshes the level number, the pet bonus, the soul count and the challenge and give-up
		/// buttons. It reads the next level's info so the challenge icon can be shown.
		/// </summary>
		private void ShowCurLevel()
		{
			int curLevel = Singleton<LevelData>.Instance.GetCurLevel();

            Level_info curLevelInfo = Level_info.Get(curLevel);

            //查询下一个level_info
            Level_info toInfo = Level_info.Get(curLevel + 1);

            UIPanel.SetTextValue(_infoUI, "Image_grade/Text_grade_bg", Singleton<LevelData>.Instance.GetCurLevel().ToString());
            UIPanel.SetTextValue(_infoUI, "Image_grade/Text_grade", Singleton<LevelData>.Instance.GetCurLevel().ToString());

            UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(false);
            UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(false);

            // The pet bonus is stored as a fraction, so 0.25 is shown as "+25%". The label stays
            // hidden when the bonus is 0 or less.
            if (Singleton<PetData>.Instance.GetBossAdd(curLevelInfo.property, 0) > 0)
            {
                UIPanel.FindObject(_infoUI, "Panel_boss/ico_PetDpss").SetActive(true);
                UIPanel.FindObject(_infoUI, "Panel_boss/Text_PetDpss").SetActive(true);

                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_PetDpss", "+" + Singleton<PetData>.Instance.GetBossAdd(curLevelInfo.property, 0) * 100 + "%");
            }

            // On boss levels the give-up button and boss icon use the level's property. The soul
            // icon and count are shown only when the drop is above zero.
            if (Singleton<LevelData>.Instance.IsLevelBoss())
			{
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(true);
                UIPanel.SetImage(_infoUI, "Button_giveup/ico_boss", "UGUI/UI/ico/ico_boss_" + curLevelInfo.property);
                UIPanel.SetImage(_infoUI, "Panel_boss/ico_boss", "UGUI/UI/ico/ico_boss_" + curLevelInfo.property);

                long soul = Singleton<LevelData>.Instance.GetBossLevelSoulDrop(curLevel);
                Debuger.Log("神力数量" + soul);
                UIPanel.FindObject(_infoUI, "Panel_boss/ico_spirit").SetActive(soul > 0);
                UIPanel.FindObject(_infoUI, "Panel_boss/Text_spirit_num").SetActive(soul > 0);
                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_spirit_num", "x" + soul);
            }
			else
			{
                UIPanel.FindObject(_infoUI, "Button_giveup").SetActive(false);
			}

          
        

            if (Singleton<LevelData>.Instance.IsShowBossFight())
            {
                UIPanel.FindObject(_infoUI, "Button_challenge").SetActive(true);
                // The icon comes from the next level, because the challenge button moves the
                // player to curLevel + 1.
                UIPanel.SetImage(_infoUI, "Button_challenge/ico_boss", "UGUI/UI/ico/ico_boss_" + toInfo.property);
            }
            else
            {
                UIPanel.FindObject(_infoUI, "Button_challenge").SetActive(false);
            }
		}


        /// <summary>
        /// Only rune changes of type SkillHarm refresh the enemy counter.
        /// </summary>
        private void EvtFuwenAction(object param)
        {
            if ((EM_FuwenAttrType)param == EM_FuwenAttrType.SkillHarm)
            {
                ShowEnemyCount();
            }
        }

        /// <summary>
        /// Level 0 hides both the counter and give-up, a boss level shows give-up instead of the
        /// counter, and any other level shows the counter. The text reads "kills/max", for example
        /// "3/10".
        /// </summary>
        private void ShowEnemyCount()
        {
            if(Singleton<LevelData>.Instance.GetCurLevel() == 0)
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


            int curCount = Singleton<LevelData>.Instance.GetKillCount();
            int maxCount = Singleton<LevelData>.Instance.GetLevelEnemyNumMax(0);

            UIPanel.SetTextValue(_infoUI, "Image_monster/Text_monster", curCount + "/" + maxCount);
        }

        /// <summary>
        /// Clears the current wave, advances the level, and enters ToNextWave directly. This skips
        /// OnWaveComplete, so no pass, boss kill or maximum-level statistics are recorded.
        /// </summary>
        private void OnBtnFightBoss()
        {
            SoundManager.Instance.PlayOneShot("ui_challenge");

            _pveFight.ClearWave(false);

            Singleton<LevelData>.Instance.ToNextLevel();

            ToNextWave();
        }

        /// <summary>
        /// BossGiveUp already drops to a non-boss level, whose ShowBossInfo stops the timer; the
        /// stop here comes after that.
        /// </summary>
        private void OnBtnGiveUpBoss()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            BossGiveUp();
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
        }

        /// <summary>
        /// Each call on a boss level creates a new 0.1 s repeating timer. The remaining time is
        /// maxTime minus count times 0.1: with maxTime 30 and count 50 it shows "25.0", and "00.0"
        /// formats 5 as "05.0".
        /// </summary>
        private void ShowBossInfo()
        {
            if (Singleton<LevelData>.Instance.IsLevelBoss())
            {
                UIPanel.FindObject(_infoUI, "Panel_boss").SetActive(true);

                float maxTime = Singleton<LevelData>.Instance.GetBossLeftTime();
                UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", maxTime.ToString("00.0"));

                _bossTimer = Singleton<TimeUtils>.Instance.SetTimer(_infoUI, 0.1, (int count) =>
                {
                    float curTime = maxTime - count * 0.1f;
                    if (curTime > 0)
                    {
                        UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", curTime.ToString("00.0"));
                        ShowBossTime(curTime, maxTime);
                    }
                    else
                    {
                        // On expiry the timer is stopped first so the popup path below runs only
                        // once.
                        Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);

                        int addTime = (int)GameConst_info.GetValue("BUY_BOSSTIME_TIME");
                        int buyCostMoney = Singleton<LevelData>.Instance.GetBossBuyCost();
                        
                        // Buying time is offered only when the warning setting is on, the level
                        // has reached the unlock level, and the cost is positive; otherwise the
                        // fight is given up at once.
                        if (Singleton<SettingData>.Instance.GetBossLoseWarning() && Singleton<LevelData>.Instance.GetCurLevel() >= (int)GameConst_info.GetValue("BUY_BOSSTIME_OPEN_LEVEL") && buyCostMoney > 0)
                        {
                            // The fight is paused while the popup is open. BossBuy and BossGiveUp
                            // both unpause it.
                            SetUpPause(true);
                            string message = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVE_BuyBossTime"), buyCostMoney, addTime);
                            Singleton<PopManager>.Instance.ShowTip(string.Empty, message,
                                delegate (string result)
                                {
                                    // Confirming buys time only if CostMoney succeeds, and gives
                                    // up otherwise; cancelling always gives up.
                                    if (Singleton<MoneyData>.Instance.CostMoney(buyCostMoney) )
                                    {
                                        BossBuy();
                                    }
                                    else
                                    {
                                        BossGiveUp();
                                    }
                                },
                                delegate (string result)
                                {
                                    BossGiveUp();
                                });
                        }
                        else
                        {
                            BossGiveUp();
                        }
                    }
                }, true);

            }
            else
            {
                UIPanel.FindObject(_infoUI, "Panel_boss").SetActive(false);
                Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
            }
        }

        /// <summary>
        /// Counts the purchase and sets the remaining time to the bought amount. ShowBossInfo then
        /// starts a new countdown from that value before the pause is lifted.
        /// </summary>
        private void BossBuy()
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");

            Singleton<LevelData>.Instance.AddBossBuyCount(1);
            Singleton<LevelData>.Instance.SetBossLeftTime((int)GameConst_info.GetValue("BUY_BOSSTIME_TIME"));

            ShowBossInfo();

            SetUpPause(false);
        }

        /// <summary>
        /// Clears the wave, plays the fail sound and drops back one level. ShowBossInfo on the now
        /// non-boss level hides the panel and stops the boss timer.
        /// </summary>
        private void BossGiveUp()
        {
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
        /// Non-boss levels count as always ready. A boss level is ready once levelStoneDropData
        /// holds an entry for it.
        /// </summary>
        bool IsBossDropDataReady()
        {
            int level = Singleton<LevelData>.Instance.GetCurLevel();
            if (level % 5 != 0)return true;
            return Singleton<LevelData>.Instance.levelStoneDropData.ContainsKey(level);
        }

        private void CheckSpriteBox()
        {
            // A positive result is used directly as the sprite type to spawn.
            int isCreateBox = Singleton<FlySpriteData>.Instance.IsBoxAppear();
            if (isCreateBox > 0)
            {
                Singleton<FlySpriteData>.Instance.CreateSprite(_touchPanel, (EM_FlySprite_Type)isCreateBox);
            }
        }

        /// <summary>
        /// Object.Destroy only takes effect at the end of the frame, so indexing the children by i
        /// stays valid throughout the loop.
        /// </summary>
        public void ClearItems()
        {
            int childCount = _touchPanel.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                UnityEngine.Object.Destroy(_touchPanel.transform.GetChild(i).gameObject);
            }
        }
		
		/// <summary>
		/// Tears down in this order: the wave, the skill components, the horse component, the event
		/// listeners, then both timers.
		/// </summary>
		public void Destroy()
		{
			if (_pveFight != null)
			{
				_pveFight.ClearWave(true);
			}

            foreach (SkillUnitComp comp in _skillUnitComps.Values)
            {
                comp.Destroy();
                // DestroyImmediate removes each component at once, after its own Destroy has run.
                UnityEngine.Object.DestroyImmediate(comp);
            }

            if(_horseComp != null)
            {
                _horseComp.Destroy();
                UnityEngine.Object.DestroyImmediate(_horseComp);
            } 

            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_FUWEN, this.EvtFuwenAction);
            Singleton<EventManager>.Instance.RemoveListener(_infoUI, EM_Event.EVT_S2C_BOSS_DROP, this.EvtS2CBossDropAction);
            Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);
            Singleton<TimeUtils>.Instance.StopTimer(_fairyTimer);
        }
		
		/// <summary>
		/// Handle for the repeating fairy timer started in Init and stopped in Destroy.
		/// </summary>
		private Timer _fairyTimer;
	}
}
