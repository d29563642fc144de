/*
 * Runs one defend-the-ground session: a HoldGround fight engine sends waves of monsters, and the
 * player's pet fights them while this panel keeps score. OnInit resets the session state, draws
 * the HUD, attaches chat, then starts the engine behind a countdown before the first wave. Engine
 * callbacks drive the loop. Kills earn mana for skills and crystals for upgrades, escapes cost
 * castle HP, and a finished wave goes to the server. The server reply opens either a reward panel
 * that starts the next wave or the final end panel. Every exit goes through OnGameOver, which pays
 * gold, reports the final tally and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    /// <summary>
    /// Panel that owns the session state. Counters are kept in the panel's own fields, and the
    /// engine only reports events back through the callbacks set in InitFightEngine.
    /// </summary>
    public class UIDefendFight : UIPanel
    {
        [XLua.CSharpCallLua]
        public delegate void CallBack(int result);
        /// <summary>
        /// Invoked once in OnGameOver with the total kill count.
        /// </summary>
        CallBack _callback;

        HoldGround _fight;
        EncryptInt _curWave;
        EncryptInt _killcount;
        /// <summary>
        /// Cumulative kills already counted for the current wave. SetUpWave resets it, and
        /// OnMonsterDie turns the engine's running total into a per-event increment with it.
        /// </summary>
        int _curWaveKillCount;

        EncryptInt _curHp;

        EncryptInt _manaCount;
        EncryptInt _crystalCount;

        EncryptInt _critLevel;
        EncryptInt _attackLevel;
        EncryptInt _dropLevel;

        double _critRewardAdd;
        double _attackRewardAdd;
        double _dropRewardAdd;

        /// <summary>
        /// Normal colour of a skill's mana-cost text, restored when mana becomes sufficient again
        /// after showing red.
        /// </summary>
        Color _manaOriColor;
        Dictionary<int, SkillUnitComp> _skillUnitComps;

        /// <summary>
        /// Base pet DPS taken at attack level 0. SetPetAttr and C2SDefendWinLevel scale it by the
        /// current attack level.
        /// </summary>
        EncryptBigInteger _initDps;
        /// <summary>
        /// Base monster HP taken at wave 1. SetUpWave scales it by the current wave.
        /// </summary>
        EncryptBigInteger _initHp;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Defend/";
            prefab_name = "UIDefendFight";
        }

        protected override void BindListeners()
        {
            BindListener("u_top/BntStop", OnBntStop);
            BindListener("u_bottom_bg/Button1", OnBntCritLevelUp);
            BindListener("u_bottom_bg/Button2", OnBntAttackLevelUp);
            BindListener("u_bottom_bg/Button3", OnBntDropLevelUp);
        }

        /// <summary>
        /// Puts the regular PVE fight into the background and pauses it for as long as this panel
        /// is active. OnGameOver reverses both calls.
        /// </summary>
        protected override void OnStart()
        {
            Debuger.Log("[UIDefendFight] OnStart");
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_UI_DEFEND_FIGHT_START);
            Singleton<FightManager>.Instance.PVEToBackGroud();
            Singleton<FightManager>.Instance.PVEPanse();
        }

        /// <summary>
        /// Order matters: InitData must run first, because InitUI's ShowSkills needs
        /// _skillUnitComps and _manaOriColor, and InitFight needs the levels for the pet
        /// attributes.
        /// </summary>
        public virtual void OnInit(CallBack callback)
        {
            Debuger.Log("[UIDefendFight OnInit]");
            _callback = callback;
            InitData();
            InitUI();
            InitChat();
            InitFight();
        }

        void InitChat()
        {
            var chatCompUtil = FindObject(gameObject, "u_bottom_bg/Panel_chat").gameObject.GetComponent<ChatCompUtil>();    // 添加聊天
            if (chatCompUtil == null)
            {
                chatCompUtil = FindObject(gameObject, "u_bottom_bg/Panel_chat").gameObject.AddComponent<ChatCompUtil>();
            }
            // Sets this panel as the chat component's pushParent.
            chatCompUtil.pushParent = this;
        }

        /// <summary>
        /// Castle HP and starting mana come from game constants. Crystals, kills and all three
        /// upgrade levels start at zero, and the wave starts at 1.
        /// </summary>
        void InitData()
        {
            _curWave = 1;
            _killcount = 0;
            _curHp = GameConst_info.GetIntValue("CASTLE_BASE_HP_NUMBER");
            _manaCount = GameConst_info.GetIntValue("CASTLE_BASE_ZH_NUM");
            _crystalCount = 0;

            _critLevel = 0;
            _attackLevel = 0;
            _dropLevel = 0;

            _critRewardAdd = 0;
            _attackRewardAdd = 0;
            _dropRewardAdd = 0;

            _initDps = Singleton<DefendData>.Instance.GetPetDps(_attackLevel);
            _initHp = Singleton<DefendData>.Instance.GetMonserHp(_curWave);

            _skillUnitComps = new Dictionary<int, SkillUnitComp>();
            // Samples the colour from the first skill slot's cost text, assumed to share its style
            // with the other slots.
            _manaOriColor = this.FindComponent<Text>("u_bottom_bg/Panel_skill/Panel" + 1 + "/Text").color;
        }

        /// <summary>
        /// The engine stays paused and the stop button disabled until the countdown finishes. Only
        /// then is the first wave created and the fight resumed, so no monsters spawn during the
        /// countdown.
        /// </summary>
        void InitFight()
        {
            InitFightEngine();
            SetUpPet();

            _fight.Pause();
            this.FindComponent<Button>("u_top/BntStop").interactable = false;
            // After 0.5 seconds the countdown panel is pushed. Its callback enables the stop
            // button, builds the wave and resumes the engine.
            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.5, (times) =>
            {
                PushPanel<UIFightTipCountDown>(2, new UIFightTipCountDown.CallBack(() =>
                {
                    this.FindComponent<Button>("u_top/BntStop").interactable = true;

                    SetUpWave();
                    _fight.Resume();
                }));
            }, false);
        }

        /// <summary>
        /// Reuses a HoldGround already on the RawImage child, or adds one. The three callbacks are
        /// bound before SetUp so no engine event is missed.
        /// </summary>
        void InitFightEngine()
        {
            var t = gameObject.transform.Find("RawImage");
            _fight = t.gameObject.GetComponent<HoldGround>();
            _fight = null != _fight ? _fight : t.gameObject.AddComponent<HoldGround>();
            _fight.Action_WaveComplete = OnWaveComplete;
            _fight.Action_MonsterDie = OnMonsterDie;
            _fight.Action_MonsterEscape = OnMonsterEscape;
            _fight.SetUp(14, "holdground");
        }

        /// <summary>
        /// Builds the current wave from Defend_info for _curWave. Every monster type in that wave
        /// gets the same HP, stored under attribute id 1 and scaled from _initHp by wave level. The
        /// wave's max_count comes from a game constant.
        /// </summary>
        void SetUpWave()
        {
            ShowCurLevel();
            _curWaveKillCount = 0;
            var wave = new HoldGroundLevelWave();
            wave.kill_count = 0;
            wave.max_count = GameConst_info.GetIntValue("CASTLE_WAVE_MONSTER_NUM");

            var tmp = Defend_info.Get(_curWave).monsters;
            var monsters = new HoldGroundMonsterInfo[tmp.Count];
            for (int i = 0; i < tmp.Count; i++)
            {
                var src = tmp[i];
                var dst = new HoldGroundMonsterInfo();
                dst.name = src.name;
                dst.speed_multiply = src.speed_multiply;
                dst.height = src.floatHeight;
                var hp = new GameAttribute();
                hp.Add(1, Singleton<DefendData>.Instance.GetMonserHpByLevel(_initHp, _curWave));
                dst.attribute = hp;
                monsters[i] = dst;
            }
            wave.monsters = monsters;
            _fight.SetUpWave(wave);
        }

        /// <summary>
        /// Passes a fresh attribute set, because _fight.Pet does not exist yet. Later upgrades call
        /// SetPetAttr with no argument to change the live pet's attributes instead.
        /// </summary>
        void SetUpPet()
        {
            GameAttribute attr = new GameAttribute();
            SetPetAttr(attr);

            int curPartnerId = Singleton<PetData>.Instance.GetCurPartnerId();
            var pet_info = Pet_info.Get(curPartnerId);
            string curPartner3d = pet_info.m3d;
            _fight.SetUpPet(attr, curPartner3d);
            _fight.PetAutoAttackPerSec = GameConst_info.GetIntValue("CASTLE_AUTOFIGHT_NUM_PER_SEC");
        }

        /// <summary>
        /// Writes attribute 2 (damage for the current attack level), attribute 3 (crit bonus scaled
        /// by 10000) and attribute 4 (fixed at 2). For example, a total crit bonus of 0.05 is
        /// stored as 500.
        /// </summary>
        void SetPetAttr(GameAttribute pet_attr = null)
        {
            pet_attr = pet_attr == null ? _fight.Pet.Attribute : pet_attr;
            pet_attr.Set(2, Singleton<DefendData>.Instance.GetPetDpsByLevel(_initDps, _attackLevel));
            var add = _critRewardAdd + Singleton<DefendData>.Instance.GetCritLevelUpAdd(_critLevel);
            pet_attr.Set(3, (BigInteger)(add * 10000));
            pet_attr.Set(4, (BigInteger)2);
        }

        /// <summary>
        /// The fight and every skill cooldown stay paused until the server replies and the reward
        /// or end panel is closed.
        /// </summary>
        void OnWaveComplete(int level)
        {
            SoundManager.Instance.PlayOneShot("sound_pvp_success");
            ShowEnemyCount();
            FightPause();
            C2SDefendWinLevel();
        }

        /// <summary>
        /// waveTotalDieCount is a running total for the current wave, so only the difference is
        /// new. For example, reports of 3 and then 5 add 3 kills and then 2.
        /// </summary>
        void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
        {
            var killIncrement = waveTotalDieCount - _curWaveKillCount;
            _curWaveKillCount = waveTotalDieCount;
            _killcount += killIncrement;
            ShowEnemyCount();

            // Each kill rolls one random mana drop, scaled by drop level, and one random crystal
            // drop, scaled by wave. Both are multiplied by the kill increment.
            var manaIncrement = killIncrement * Singleton<DefendData>.Instance.GetRandManaDrop(_dropLevel);
            _manaCount += manaIncrement;
            ShowMana();
            ShowSkills();
            var crystalIncrement = killIncrement * Singleton<DefendData>.Instance.GetRandCrystalDrop(_curWave);
            _crystalCount += crystalIncrement;
            ShowCrystal();
            ShowLevelUp();

            // A zero increment still passes these checks, so DropItem is also called with 0.
            if (manaIncrement >= 0)
                _fight.DropItem("TD_Soul", manaIncrement, position);
            if (crystalIncrement >= 0)
                _fight.DropItem("TD_Magic", crystalIncrement, position);
        }

        /// <summary>
        /// Every escape event costs exactly one HP, whatever count it reports. The guard at the top
        /// ignores escapes once HP is zero, so the loss panel opens only once. It opens with no
        /// continue callback, so the player can only end the game.
        /// </summary>
        void OnMonsterEscape(int count)
        {
            if (_curHp <= 0)
                return;
            SoundManager.Instance.PlayOneShot("ui_boss_countdown");
            _curHp -= 1;
            ShowCurHp();
            if (_curHp <= 0)
            {
                Debuger.Log("坚守阵地失败");
                _fight.Pause();
                PushPanel<UIDefendTip>(new UIDefendTip.CallBack(OnGameOver), null, (int)_killcount);
            }
        }

        void ShowCurLevel() { SetTextValue("Panel_boss/Image_grade/Text_grade", Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Level_Name", _curWave)); }
        void ShowEnemyCount() { SetTextValue("Panel_boss/Image_monster/Text_monster", _killcount); }
        void ShowCurHp() { SetTextValue("Panel_boss/Image_Garrison/Text_monster", _curHp); }
        void ShowMana() { SetTextValue("u_bottom_bg/box_money_top2/Text_diamonds_num", _manaCount); }
        void ShowCrystal() { SetTextValue("u_bottom_bg/box_money_top1/Text_gold_num", _crystalCount); }
        /// <summary>
        /// Refreshes cost labels, bonus percentages and button states for all three upgrades. A
        /// button is enabled only while crystals cover its next cost, and the level-up handlers
        /// depend on this, since they deduct without checking again.
        /// </summary>
        void ShowLevelUp()
        {
            var critCost = Singleton<DefendData>.Instance.GetCritLevelUpCost(_critLevel);
            SetTextValue("u_bottom_bg/Button1/TxtNumber", "-" + critCost);
            var attackCost = Singleton<DefendData>.Instance.GetAttackLevelUpCost(_attackLevel);
            SetTextValue("u_bottom_bg/Button2/TxtNumber", "-" + attackCost);
            var dropCost = Singleton<DefendData>.Instance.GetDropLevelUpCost(_dropLevel);
            SetTextValue("u_bottom_bg/Button3/TxtNumber", "-" + dropCost);

            // The bonus is shown as a percentage: a total of 0.05 is shown as "+5%".
            var critAdd = (_critRewardAdd + Singleton<DefendData>.Instance.GetCritLevelUpAdd(_critLevel)) * 100;
            var critAddString = critAdd != 0 ? critAdd.ToString() : "0";
            var critTips = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Crit") + "+" + critAddString + "%";
            SetTextValue("u_bottom_bg/Button1/Text", critTips);
            var attackAdd = (_attackRewardAdd + Singleton<DefendData>.Instance.GetAttackLevelUpAdd(_attackLevel)) * 100;
            var attackAddString = attackAdd != 0 ? attackAdd.ToString() : "0";
            var attackTips = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Attack") + "+" + attackAddString + "%";
            SetTextValue("u_bottom_bg/Button2/Text", attackTips);
            var dropAdd = (_dropRewardAdd + Singleton<DefendData>.Instance.GetDropLevelUpAdd(_dropLevel)) * 100;
            var dropAddString = dropAdd != 0 ? dropAdd.ToString() : "0";
            var dropTips = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_ManaDrop") + "+" + dropAddString + "%";
            SetTextValue("u_bottom_bg/Button3/Text", dropTips);

            FindComponent<Button>("u_bottom_bg/Button1").interactable = _crystalCount >= critCost;
            FindComponent<Button>("u_bottom_bg/Button2").interactable = _crystalCount >= attackCost;
            FindComponent<Button>("u_bottom_bg/Button3").interactable = _crystalCount >= dropCost;
        }

        void InitUI()
        {
            ShowEnemyCount();
            ShowCurHp();
            ShowMana();
            ShowCrystal();
            ShowLevelUp();
            ShowSkills();
        }

        /// <summary>
        /// Raises crit by one level, then refreshes the labels so the button turns off if the
        /// remaining crystals can't pay for the next level. SetPetAttr applies the new crit to the
        /// live pet.
        /// </summary>
        void OnBntCritLevelUp()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");
            var cost = Singleton<DefendData>.Instance.GetCritLevelUpCost(_critLevel);
            _crystalCount -= cost;
            _critLevel += 1;
            ShowCrystal();
            ShowLevelUp();

            SetPetAttr();
        }

        /// <summary>
        /// Same flow as the crit upgrade. The attack level feeds the pet damage value in attribute
        /// 2.
        /// </summary>
        void OnBntAttackLevelUp()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");
            var cost = Singleton<DefendData>.Instance.GetAttackLevelUpCost(_attackLevel);
            _crystalCount -= cost;
            _attackLevel += 1;
            ShowCrystal();
            ShowLevelUp();

            SetPetAttr();
        }

        /// <summary>
        /// Pauses the fight and offers a choice: OnGameOver ends the run, and OnGameContinue
        /// resumes the fight and skill cooldowns.
        /// </summary>
        void OnBntStop()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            FightPause();
            PushPanel<UIDefendTip>(new UIDefendTip.CallBack(OnGameOver), new UIDefendTip.CallBack(OnGameContinue), (int)_killcount);
        }

        void OnGameContinue()
        {
            FightResume();
        }

        /// <summary>
        /// Only the level changes here. The drop level is read in OnMonsterDie for mana rolls, so
        /// the pet's attributes are left alone.
        /// </summary>
        void OnBntDropLevelUp()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");
            var cost = Singleton<DefendData>.Instance.GetDropLevelUpCost(_dropLevel);
            _crystalCount -= cost;
            _dropLevel += 1;
            ShowCrystal();
            ShowLevelUp();
        }

        /// <summary>
        /// Gold is added before C2SDefendGetFinalReward runs, so the t_gold it reports already
        /// includes this session's payout.
        /// </summary>
        void OnGameOver()
        {
            SoundManager.Instance.PlayOneShot("sound_pvp_fail");
            Singleton<FightManager>.Instance.PVEToForceGround();
            Singleton<FightManager>.Instance.PVEResume();
            if (_callback != null)
                _callback(_killcount);
            var gold = Singleton<DefendData>.Instance.GetTotalGold(_killcount);
            Singleton<MoneyData>.Instance.AddGold(gold);
            Debuger.Log("坚守阵地结束结算金币" + gold.ToEString(6));

            var reward = new List<ItemDetailInfo>();
            var item = ItemUtils.GetItemDetailInfo(1, 90002, gold.ToString());
            reward.Add(item);
            Singleton<PopManager>.Instance.ShowItemsTip(reward, null);
            C2SDefendGetFinalReward();

            CloseSelfOnly();
        }

        /// <summary>
        /// End-panel callback after the last wave. It reuses the tip panel with no continue option,
        /// so the session ends through OnGameOver.
        /// </summary>
        public void OnGameEnd()
        {
            PushPanel<UIDefendTip>(new UIDefendTip.CallBack(OnGameOver), null, (int)_killcount);
        }

        /// <summary>
        /// Reports the cleared wave with the total kills, the current pet damage and current gold,
        /// formatted with ToEString(6). A waiting popup covers the screen until
        /// on_S2C_DefendWinLevel closes it.
        /// </summary>
        public void C2SDefendWinLevel()
        {
            var req = new C2S_DefendWinLevel()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = _curWave,
                killed = _killcount,
                t_dps = Singleton<DefendData>.Instance.GetPetDpsByLevel(_initDps, _attackLevel).ToEString(6),
                t_gold = Singleton<MoneyData>.Instance.GetGold().ToEString(6),
            };
            Singleton<NetManager>.Instance.Send(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        /// <summary>
        /// Ignores the reply if the castle fell while it was pending, because the loss panel
        /// already handles that case. On the maximum level the run ends. Otherwise the reward panel
        /// receives the server's flip rewards, and its choice is handled in OnRewardChooseEnd.
        /// </summary>
        public void on_S2C_DefendWinLevel(S2C_DefendWinLevel data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            if (_curHp <= 0)
                return;
            if (_curWave == Singleton<DefendData>.Instance.MaxDefendLevel)
            {
                Debuger.Log("坚守阵地通关");
                _fight.Pause();
                PushPanel<UIDefendEnd>(new UIDefendEnd.CallBack(OnGameEnd));
            }
            else
            {
                PushPanel<UIDefendReward>(new UIDefendReward.CallBack(OnRewardChooseEnd), (int)_curWave, data.flip_rewardInfos);
            }
        }

        public void C2SDefendGetFinalReward()
        {
            var req = new C2S_DefendGetFinalReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = _curWave,
                total = _killcount,
                t_gold = Singleton<MoneyData>.Instance.GetGold().ToEString(6),
            };
            Singleton<NetManager>.Instance.Send(req);
        }

        /// <summary>
        /// The chosen reward is added as crystals. The wave counter must go up before SetUpWave,
        /// which reads _curWave to choose monsters and their HP.
        /// </summary>
        public void OnRewardChooseEnd(int rewardCount)
        {
            _curWave += 1;
            _crystalCount += rewardCount;
            ShowCrystal();
            ShowLevelUp();
            SetUpWave();
            FightResume();
        }

        /// <summary>
        /// The engine and skill cooldown timers pause and resume together, so a skill's cooldown
        /// does not run out while the fight is stopped.
        /// </summary>
        void FightPause()
        {
            _fight.Pause();
            foreach (var item in _skillUnitComps.Values)
            {
                item.Pause();
            }
        }

        void FightResume()
        {
            _fight.Resume();
            foreach (var item in _skillUnitComps.Values)
            {
                item.Resume();
            }
        }

        /// <summary>
        /// Six skill slots, whose ids come from SkillData.defendSkillList. Each SkillUnitComp is
        /// created once, on the first call. Later calls only refresh the mana-cost text and
        /// castable state, so this runs after every mana change.
        /// </summary>
        void ShowSkills()
        {
            for (int i = 0; i < 6; i++)
            {
                var parent = FindObject("u_bottom_bg/Panel_skill/Panel_skill" + (i + 11));
                var skillid = SkillData.defendSkillList[i];
                if (!_skillUnitComps.ContainsKey(skillid))
                {
                    _skillUnitComps[skillid] = parent.AddComponent<SkillUnitComp>();
                    _skillUnitComps[skillid].onCastBegin = CastSkill;
                    _skillUnitComps[skillid].onCDEnd = SetSkillCastable;
                    _skillUnitComps[skillid].SetID(skillid);
                }
                ShowSkillManas(i);
                SetSkillCastable(skillid);
            }

        }

        /// <summary>
        /// Slot i uses the cost-text panel numbered i + 1, while ShowSkills uses the skill
        /// container numbered i + 11.
        /// </summary>
        void ShowSkillManas(int i)
        {
            var skillid = SkillData.defendSkillList[i];
            var textSet = this.FindComponent<Text>("u_bottom_bg/Panel_skill/Panel" + (i + 1) + "/Text");
            var cost = Skill_info.Get(skillid).cost;
            textSet.text = string.Empty + cost;
            var enough = _manaCount >= cost;
            textSet.color = enough ? _manaOriColor : Color.red;
        }

        /// <summary>
        /// Also bound as each component's onCDEnd, so a skill becomes usable after its cooldown
        /// only if mana can still pay for it.
        /// </summary>
        void SetSkillCastable(int skillid)
        {
            var cost = Skill_info.Get(skillid).cost;
            var enough = _manaCount >= cost;
            _skillUnitComps[skillid].SetCastable(enough);
        }

        /// <summary>
        /// Mana is deducted and every slot's affordability is refreshed before the effect fires.
        /// Ids 11 to 16 map to pet skills in a fixed order that is not sequential. Any other id
        /// only costs mana.
        /// </summary>
        void CastSkill(int skillid)
        {
            SoundManager.Instance.PlayOneShot("ui_use_skill");
            _manaCount -= Skill_info.Get(skillid).cost;
            ShowMana();
            ShowSkills();

            switch (skillid)
            {
                case 11:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_3);
                    break;
                case 12:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_2);
                    break;
                case 13:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_1);
                    break;
                case 14:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_4);
                    break;
                case 15:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_5);
                    break;
                case 16:
                    _fight.PetSkill(PET_SKILL_TYPE.SKILL_6);
                    break;
            }
        }
    }

}
