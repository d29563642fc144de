/*
 * Drives the altar screen, where each of three altar types (sun, gold, soul) has a level,
 * experience, a stone store with a capacity, and a five-card team that produces stones. OnStart
 * pauses the PVE fight and starts a one-unit repeating timer. OnInit attaches the ModelAltar and
 * asks the server for altar data. Tab buttons switch the current type held in SMData and then
 * redraw through SwitchCurAltarUI and ShowAltar. Level-up, capacity and rob-reset purchases change
 * the local data first, send a C2S request, and redraw. The timer plays a stone-flying animation,
 * and closing the panel resumes the PVE fight once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using cs;

namespace Tornevex
{
    /// <summary>
    /// 祭坛
    /// </summary>
    public class UIAltar : UIPanel
    {
        /// <summary>
        /// Scene model that shows the team's heroes. It is set in OnInit, and ShowCards,
        /// PlayStoneAnimation and the fight callbacks all use it.
        /// </summary>
        ModelAltar _altar;
        /// <summary>
        /// Repeating timer started in OnStart that calls OnTimer.
        /// </summary>
        Timer _timer;
        /// <summary>
        /// Set by whichever of OnDestory or CloseBeforeTween runs first, so the PVE fight is
        /// resumed and brought to the foreground only once.
        /// </summary>
        bool _isClose = false;
        /// <summary>
        /// Experience from the last won rob, stored by on_S2C_AltarRob and shown by onFightEnd.
        /// </summary>
        long _robExp = 0;
        /// <summary>
        /// Minimum serverTime gap between two stone animations for the current altar, checked in
        /// OnTimer.
        /// </summary>
        int OUTPUT_INTERVAL = 58;
        /// <summary>
        /// Last time each altar type produced or redrew its stones. OnStart seeds all three keys,
        /// and the indexer reads in OnTimer depend on that.
        /// </summary>
        private Dictionary<EM_AltarType, long> _lastProductTime;
        
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Altar/";
            prefab_name = "UIAltar";
        }

        protected override void BindListeners()
        {
            // Each path is relative to the panel prefab. The three product buttons share one
            // handler that acts on the current altar type, not on which button was pressed.
            BindListener("panelMenu/btnClose", OnBtnClose);
            BindListener("panelMenu/btnHelp", OnBtnHelp);
            BindListener("panelMenu/btnAltar1", OnBtnAltar1);
            BindListener("panelMenu/btnAltar2", OnBtnAltar2);
            BindListener("panelMenu/btnAltar3", OnBtnAltar3);
            BindListener("panelInfo/btnLevelUp", OnBtnLevelUp);
            BindListener("panelInfo2/PanelBnt/btnFight", OnBtnFight);
            BindListener("panelInfo2/PanelBnt/btnRecord", OnBtnRecord);
            BindListener("panelInfo2/btnAddRongliang", OnBtnAddRongliang);
            BindListener("panelInfo2/btnGetProduct1", OnBtnGetProduct, EventTriggerType.PointerClick);
            BindListener("panelInfo2/btnGetProduct2", OnBtnGetProduct, EventTriggerType.PointerClick);
            BindListener("panelInfo2/btnGetProduct3", OnBtnGetProduct, EventTriggerType.PointerClick);

            BindListener("panelTeam/BntCard", OnBtnTeam);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAltar] OnStart");

            // The background PVE fight is moved to the background and paused while this panel is
            // open. Clearing pveToForceGroundOnEnd keeps the fight from returning to the
            // foreground on its own; the close methods undo all three.
            Singleton<FightManager>.Instance.PVEToBackGroud();
            Singleton<FightManager>.Instance.PVEPanse();
            Singleton<FightManager>.Instance.pveToForceGroundOnEnd = false;
            _lastProductTime = new Dictionary<EM_AltarType, long>();
            // All three types start from the current server time, so no stone animation plays
            // until OUTPUT_INTERVAL has passed after opening.
            _lastProductTime[EM_AltarType.GOLD_TYPE] = (long)Singleton<TimeUtils>.Instance.serverTime;
            _lastProductTime[EM_AltarType.SUN_TYPE] = (long)Singleton<TimeUtils>.Instance.serverTime;
            _lastProductTime[EM_AltarType.SOUL_TYPE] = (long)Singleton<TimeUtils>.Instance.serverTime;
            // Repeats every 1 time unit (the final argument is true) and is tied to this panel's
            // gameObject.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
            // The server confirms a stone collection (C2S_AltarAddExp) through this event, and the
            // listener redraws experience and stone counts.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_ALTAR_EXP, (value) =>
            {
                ShowInfos();
            });

        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIAltar OnInit]");

            // The ModelAltar is reused if the AltarImage object already has one and added
            // otherwise, so _altar is never null after this.
            Transform modelTran = FindObject("AltarImage").transform;
            _altar = modelTran.GetComponent<ModelAltar>();
            if (null == _altar)
            {
                _altar = modelTran.gameObject.AddComponent<ModelAltar>();
            }

            // The waiting popup stays until on_S2C_AltarLoadInfo closes it. The screen is drawn at
            // once from whatever SMData already holds, then redrawn when the reply arrives.
            Singleton<SMData>.Instance.C2S_AltarLoadInfo();
            Singleton<PopManager>.Instance.ShowWaiting();

            SwitchCurAltarUI();
            ShowAltar();
        }

        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");

            CloseSelf();
        }

        void OnBtnHelp()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            PushPanel<UIAltarHelp>();

        }

        void OnBtnAltar1()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");

            // Tapping the tab that is already selected does nothing, which avoids rebuilding the
            // heroes.
            if (Singleton<SMData>.Instance.GetCurAltarType() == EM_AltarType.SUN_TYPE)
                return;
            // The sun altar unlocks once the player's highest level reaches OPEN_LEVEL_SM, read
            // with 2 as the second argument. The soul tab reads the same constant with 1.
            int level = (int)GameConst_info.GetValue("OPEN_LEVEL_SM", 2);
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < level)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", level));
                return;
            }


            // The selection is stored in SMData, and every draw method reads it back from there
            // instead of taking a parameter.
            Singleton<SMData>.Instance.SetCurAltar(EM_AltarType.SUN_TYPE);

            SwitchCurAltarUI();
            ShowAltar();
        }

        void OnBtnAltar2()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");

            if (Singleton<SMData>.Instance.GetCurAltarType() == EM_AltarType.GOLD_TYPE)
                return;

            Singleton<SMData>.Instance.SetCurAltar(EM_AltarType.GOLD_TYPE);

            SwitchCurAltarUI();
            ShowAltar();
        }
        void OnBtnAltar3()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            
            if (Singleton<SMData>.Instance.GetCurAltarType() == EM_AltarType.SOUL_TYPE)
                return;

            // Same unlock check as the sun tab, but the constant is read with 1 as the second
            // argument.
            int level = (int)GameConst_info.GetValue("OPEN_LEVEL_SM", 1);
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < level)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", level));
                return;
            }

            Singleton<SMData>.Instance.SetCurAltar(EM_AltarType.SOUL_TYPE);

            SwitchCurAltarUI();
            ShowAltar();
        }
        /// <summary>
        /// 编辑队伍
        /// </summary>
        void OnBtnTeam()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            // Opens team editing for the fight type that matches this altar. OnTeamChange redraws
            // the info and the heroes when the editor reports back.
            PushPanel<UITeamEdit>(Singleton<SMData>.Instance.Altar2Fight(type), new UITeamEdit.CallBack(OnTeamChange),0,true);
        }

        void OnTeamChange(int result)
        {
            ShowAltar();
        }

        /// <summary>
        /// 掠夺
        /// </summary>
        void OnBtnFight()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            int level = GameConst_info.GetIntValue("SM_ATTACK_OPEN_LEVEL");
            // Robbing is locked until the current altar reaches SM_ATTACK_OPEN_LEVEL. The tip
            // shows the level that is needed.
            if (info.level < level)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Rob_Level", level));
                return;
            }

            // There are three outcomes. With rob attempts left, the player list opens. With none
            // left but resets remaining, a confirm popup offers to buy SM_ATTACK_ADD attempts for
            // SM_ATTACK_COST. Otherwise a plain notice is shown.
            if (GlobalVar.Me.altarData.robNum > 0)
            {
                PushPanel<UIPlayerList>(Singleton<SMData>.Instance.GetCurAltarType(), new UIPVPFight.CallBack(onFightEnd));
            }
            else if (GlobalVar.Me.altarData.reset > 0)
            {
                string hint = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_ResetConfirm");
                hint = string.Format(hint, GameConst_info.GetValue("SM_ATTACK_COST"), GameConst_info.GetValue("SM_ATTACK_ADD"));
                Singleton<PopManager>.Instance.ShowTip(string.Empty, hint, BuyReset);
            }
            else
            {
                Singleton<PopManager>.Instance.ShowTip(string.Empty, Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_NoRobNum"));
            }
        }

        /// <summary>
        /// Called when the player confirms the rob reset offered in OnBtnFight.
        /// </summary>
        void BuyReset(string result)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");


            // Nothing changes unless CostMoney reports success. On success the attempts and
            // remaining resets are changed locally before the request is sent, so the redraw shows
            // the new counts at once.
            if (Singleton<MoneyData>.Instance.CostMoney((int)GameConst_info.GetValue("SM_ATTACK_COST", null)))
            {
                GlobalVar.Me.altarData.robNum += (int)GameConst_info.GetValue("SM_ATTACK_ADD");
                GlobalVar.Me.altarData.reset--;
                C2S_AltarResetRobTimes cmd = new C2S_AltarResetRobTimes();
                cmd.oseq = Singleton<NetManager>.Instance.oseq;
                cmd.tm = Singleton<NetManager>.Instance.time;
                Singleton<NetManager>.Instance.Send<C2S_AltarResetRobTimes>(cmd);
                ShowInfos();
            }
        }

        void OnBtnRecord()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            int level = GameConst_info.GetIntValue("SM_ATTACK_OPEN_LEVEL");
            // The fight record uses the same unlock level as robbing.
            if (info.level < level)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Rob_Level", level));
                return;
            }

            // Gold is the default, so any altar type outside the three cases opens the gold
            // records. ReloadAltar only reloads the stage and ignores the result.
            EM_FightType fightType = EM_FightType.ALTAR_GOLD;

            switch (Singleton<SMData>.Instance.GetCurAltarType())
            {
                case EM_AltarType.GOLD_TYPE:
                    fightType = EM_FightType.ALTAR_GOLD;
                    break;
                case EM_AltarType.SUN_TYPE:
                    fightType = EM_FightType.ALTAR_SUN;
                    break;
                case EM_AltarType.SOUL_TYPE:
                    fightType = EM_FightType.ALTAR_SOUL;
                    break;
                default:
                    break ;
            }
            PushPanel<UIFightRecords>(fightType, new UIPVPFight.CallBack(ReloadAltar));
        }

        /// <summary>
        /// No experience check is made here. The button is only visible when ShowInfos finds exp at
        /// or above the level's required exp.
        /// </summary>
        void OnBtnLevelUp()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");

            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            
            // The cost of the current level is taken from info.exp before the level goes up. For
            // example, exp 1200 with a level requirement of 1000 leaves 200 carried into the next
            // level.
            info.exp -= SmLevel_info.Get(info.level).exp;
            Singleton<SMData>.Instance.AddLevel(type, 1);
            C2S_AltarLevelUp cmd = new C2S_AltarLevelUp();
            cmd.oseq = Singleton<NetManager>.Instance.oseq;
            cmd.tm = Singleton<NetManager>.Instance.time;
            cmd.em_altarType = (int)type;
            Singleton<NetManager>.Instance.Send<C2S_AltarLevelUp>(cmd);

            ShowInfos();
        }

        void OnBtnAddRongliang()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);

            string hint = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_ExtConfirm");
            // The purchase count is treated as 1 when it is 0, so the first and second purchase
            // both pass 0 to the cost lookup. For example, exnum 0 gives 0, exnum 1 gives 0, and
            // exnum 2 gives 1.
            int exnum = info.exnum;
            if (exnum == 0)
            {
                exnum = 1;
            }
            // The popup shows the price and the capacity after buying, that is the current maxNum
            // plus SM_EXP_LIMIT_ADD_BUY.
            hint = string.Format(hint, (int)GameConst_info.GetValue("SM_EXP_LIMIT_ADD_COST", (exnum - 1)), info.maxNum + (int)GameConst_info.GetValue("SM_EXP_LIMIT_ADD_BUY", null));
            Singleton<PopManager>.Instance.ShowTip(string.Empty, hint, BuyRongliang);
        }

        /// <summary>
        /// Computes the cost again the same way as OnBtnAddRongliang, so the amount charged matches
        /// the popup as long as exnum has not changed in between.
        /// </summary>
        void BuyRongliang(string result)
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            int exnum = info.exnum;
            if (exnum == 0)
            {
                exnum = 1;
            }
            if (Singleton<MoneyData>.Instance.CostMoney((int)GameConst_info.GetValue("SM_EXP_LIMIT_ADD_COST", (exnum - 1))))
            {
                // Capacity and the purchase count are raised locally before the server is told.
                // The raised exnum moves the next price one step.
                info.maxNum += (int)GameConst_info.GetValue("SM_EXP_LIMIT_ADD_BUY", null);
                info.exnum++;
                C2S_AltarUpLimit cmd = new C2S_AltarUpLimit();
                cmd.oseq = Singleton<NetManager>.Instance.oseq;
                cmd.tm = Singleton<NetManager>.Instance.time;
                cmd.em_altarType = (int)type;
                Singleton<NetManager>.Instance.Send<C2S_AltarUpLimit>(cmd);
                ShowInfos();
            }
        }

        void OnBtnGetProduct(BaseEventData eventData)
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            // Collecting needs the stored stones to be strictly above SM_REWARD_EXP_RATIO of
            // capacity. For example, capacity 1000 and ratio 0.5 give num 500, so 500 stones is
            // refused and the tip names 500, while 501 is allowed.
            bool  isOver = ((double)Singleton<SMData>.Instance.GetAtarStoneNum(type) / (double)info.maxNum > GameConst_info.GetValue("SM_REWARD_EXP_RATIO"));
            int num =  Mathf.FloorToInt(info.maxNum * (float)GameConst_info.GetValue("SM_REWARD_EXP_RATIO"));
            if (!isOver)
            {
                SoundManager.Instance.PlayOneShot("ui_common_click");

                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Stone_CanGet_Num", num));
                return;
            }

            SoundManager.Instance.PlayOneShot("ui_clear_cdtime");
            // Only the request is sent here. The redraw comes from the EVT_ALTAR_EXP listener that
            // was set up in OnStart.
            C2S_AltarAddExp cmd = new C2S_AltarAddExp();
            cmd.oseq = Singleton<NetManager>.Instance.oseq;
            cmd.tm = Singleton<NetManager>.Instance.time;
            cmd.em_altarType = (int)type;
            Singleton<NetManager>.Instance.Send<C2S_AltarAddExp>(cmd);
        }

        void ShowAltar()
        {
            ShowInfos();
            ShowCards();
        }

        void ShowInfos()
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            // Every product button and its glow are hidden first, then only the current type's
            // button is shown. This depends on (int)type matching the button suffix, which
            // SwitchCurAltarUI pairs as 1 with sun, 2 with gold and 3 with soul.
            for (int i = 1; i <= 3; i++)
            {
                FindObject("panelInfo2/btnGetProduct" + i).SetActive(false);
                FindObject("panelInfo2/btnGetProduct" + i + "/EffectPane2").SetActive(false);
            }

            FindObject("panelInfo2/btnGetProduct" + ((int)type)).SetActive(true);

            string hint = Singleton<LangData>.Instance.Get("client_lang_info_name_Level");
            SetTextValue("panelInfo/ImgLv/txtLevel", string.Format(hint, info.level));
            long exp = info.exp;
            // Required experience for the current level. The bar shows exp divided by this, and
            // the level-up button appears once exp reaches it.
            int exp2 = SmLevel_info.Get(info.level).exp;
            SetTextValue("panelInfo/txtExp", exp + ("/" + exp2));
            // The SliderComp is added to the bar the first time if the prefab does not carry one.
            SliderComp slider =  FindObject("panelInfo/barExp").GetComponent<SliderComp>();
            if (slider == null)
            {
                slider = FindObject("panelInfo/barExp").AddComponent<SliderComp>();
            }
            slider.value((float)exp / (float)exp2);
            FindObject("panelInfo/btnLevelUp").SetActive(exp >= exp2);

            hint = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_RobNum");
            SetTextValue("panelInfo2/PanelBnt/txtTimes", string.Format(hint, GlobalVar.Me.altarData.robNum));
            hint = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_ResetNum");
            SetTextValue("panelInfo2/PanelBnt/txtBuyTimes", string.Format(hint, GlobalVar.Me.altarData.reset));

             // Calls ShowStoneNum, which also resets this type's production clock, so every info
             // redraw restarts the animation countdown.
             SetTextValue("panelInfo2/txtAttack", Singleton<CardData>.Instance.GetTeamCE(info.cardList.ToArray()));
             ShowStoneNum();

            SetTextValue("panelInfo/Panel/titlCur", Singleton<LangData>.Instance.Get("client_lang_info_name_AltarEffect_" + ((int)type)));
            BigInteger curNum = Singleton<SMData>.Instance.GetAddRatio(type, info.level);
            SetTextValue("panelInfo/Panel/txtCur", "+" + GameUtils.Number2Percent(curNum));
            // At the maximum level the next level stays the same, so the current and next bonus
            // texts show the same value.
            int nextLevel = info.level == Singleton<SMData>.Instance.GetAltarMaxLevel()   ? info.level : (info.level + 1);
            BigInteger nextNum = Singleton<SMData>.Instance.GetAddRatio(type, nextLevel);
            SetTextValue("panelInfo/Panel/txtNext", "+" + GameUtils.Number2Percent(nextNum));
            // The capacity-purchase button is hidden once maxNum reaches SM_EXP_LIMIT_MAX.
            FindComponent<Button>("panelInfo2/btnAddRongliang").gameObject.SetActive(
                info.maxNum < GameConst_info.GetIntValue("SM_EXP_LIMIT_MAX"));
        }

        /// <summary>
        /// Runs every tick, but only for the currently selected altar. Stones stop animating once
        /// the store is full.
        /// </summary>
        void OnTimer(int times)
        {
                EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
                AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
                if (Singleton<SMData>.Instance.GetAtarStoneNum(type) < info.maxNum)
                {
                    // For example, with the last time at 1000 and OUTPUT_INTERVAL 58, the
                    // animation plays once serverTime reaches 1058, and the clock moves to that
                    // time.
                    if (Singleton<TimeUtils>.Instance.serverTime - _lastProductTime[type] >= OUTPUT_INTERVAL)
                    {
                        _lastProductTime[type] = (long)Singleton<TimeUtils>.Instance.serverTime;
                        PlayStoneAnimation();
                    }
                }
        }


        /// <summary>
        /// One output item is made per hero on the model. Each is parented to the current product
        /// button's image and drifts by itself for 1.5 seconds. It is then tweened for 0.5 seconds
        /// to the icon position pushed 10 along z, destroyed, and the stone count is redrawn.
        /// </summary>
        void PlayStoneAnimation()
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            
            GameObject icon = FindObject("panelInfo2/btnGetProduct" + (int)type + "/Image");
            GameObject target = icon;
            Vector3 goalPosition = icon.transform.position + new Vector3(0f, 0f, 10f);
            foreach (HeroObject hero in _altar.heroObjects)
            {
                hero.AddOutputItem("AltarIOutput" + (int)type);
                hero.outputItem.transform.SetParent(target.transform, false);
                hero.outputItemAutoMove = true;


                GameObject outputItem = hero.outputItem;
                // The delayed call also checks outputItem, in case the item is gone before the
                // tween starts.
                if (outputItem != null)
                {
                    LeanTween.delayedCall(outputItem, 1.5f, () =>
                    {
                        hero.outputItemAutoMove = false;
                        if (outputItem != null)
                        {
                            LeanTween.move(outputItem, goalPosition, 0.5f).setEaseInSine().setOnComplete(() =>
                            {
                                hero.DestroyOutputItem();
                                // The count is redrawn after each item lands. This also resets the
                                // production clock again.
                                ShowStoneNum();
                            });
                        }
                    });
                }
            }

        }

        void ShowStoneNum()
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            AltarInfo info = Singleton<SMData>.Instance.GetAltarInfo(type);
            SetTextValue("panelInfo2/txtRongliang", Singleton<SMData>.Instance.GetAtarStoneNum(type) + "/" + info.maxNum);
            // Uses the same strictly-greater-than-ratio test as OnBtnGetProduct. When collecting
            // is possible, the button is enabled, its glow is shown, and its spin animation runs
            // at 1.5 instead of 0.5.
            bool canClick = ((double)Singleton<SMData>.Instance.GetAtarStoneNum(type) / (double)info.maxNum > GameConst_info.GetValue("SM_REWARD_EXP_RATIO"));
            FindComponent<Button>("panelInfo2/btnGetProduct" + (int)type).interactable = canClick;
            FindObject("panelInfo2/btnGetProduct" + (int)type + "/EffectPane2").SetActive(canClick);
            FindObject("panelInfo2/btnGetProduct" + (int)type + "/EffectPanel/xuanzhuan4").GetComponent<Animator>().speed = canClick?1.5f:0.5f;
            // Every stone redraw counts as production, which pushes the next OnTimer animation a
            // full interval away.
            _lastProductTime[type] = (long)Singleton<TimeUtils>.Instance.serverTime;
        }

        void ShowCards()
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();

            Transform avatar = gameObject.transform.Find("AltarImage");
            // Old heroes are cleared before the stage is set up for the current type, so switching
            // tabs does not stack heroes.
            _altar.RemoveHeros();

            if (type == EM_AltarType.GOLD_TYPE)
            {
                _altar.SetUp(13, "altar", "altar1");
               
            }
            if (type == EM_AltarType.SOUL_TYPE)
            {
                _altar.SetUp(13, "altar", "altar2");
           
            }
            if (type == EM_AltarType.SUN_TYPE)
            {
                _altar.SetUp(13, "altar", "altar3");
               
            }

            int totalYield = 0;
            // Walks the five team slots. A slot with a member adds a hero to the model, shows its
            // card icon and adds its yield to the total. An empty slot hides both the icon and the
            // yield badge.
            for (int i = 1; i <= 5; i++)
            {
                GameObject go = FindObject("panelTeam/BntCard/Icon_Card" + i);
                GameObject goYield = FindObject("panelTeam/BntCard/PanelYield" + i);
                object cardId = Singleton<SMData>.Instance.GetTeamMember(type, i);
                if (cardId != null)
                {
                        Card_info cardInfo = Card_info.Get(cardId);
                        HeroObject hero= _altar.AddHero(cardInfo.avatar);

                    go.SetActive(true);
                    IconCardUtil card = go.GetComponent<IconCardUtil>();
                    // A card icon that already existed is refreshed explicitly from the card data.
                    // A newly added one only gets its id and the flag set here.
                    bool reused = card != null;
                    if (!reused)
                    {
                        card = go.AddComponent<IconCardUtil>();
                    }
                    card.cardId = (int)cardId;
                    card.isUseMyCardData = true;
                    if (reused)
                    {
                        card.SetConfigData(card.cardId);
                        card.SetLevel(Singleton<CardData>.Instance.GetLevel(cardId));
                        card.SetTalent(Singleton<CardData>.Instance.GetTalent(cardId));
                    }
                    
                    FindObject(goYield, "Image1").SetActive(true);
                    int cardYield = Singleton<CardData>.Instance.GetOutPut(cardId);
                    SetTextValue(goYield, "Image1/Text", cardYield);
                    totalYield += cardYield;
                }
                else
                {
                    go.SetActive(false);
                    FindObject(goYield, "Image1").SetActive(false);
                }
            }
            float  addRatio =(float) Singleton<SMData>.Instance.GetTotalOutputAddRatio(type);
            // The bonus is the total yield times the ratio, cut to an int. For example, yields 100
            // and 50 give 150, and a ratio of 0.2 shows "150+30" and "+20%".
            int totalAdd = (int)(totalYield * addRatio);
            SetTextValue("panelInfo2/txtProduct", totalYield + ("+" + totalAdd));
            SetTextValue("panelInfo2/txtProduct2", "+" + Mathf.Floor(addRatio * 100) + "%");
        }

        /// <summary>
        /// 切换右侧UI
        /// </summary>
        public void SwitchCurAltarUI()
        {
            EM_AltarType type = Singleton<SMData>.Instance.GetCurAltarType();
            FindObject("panelInfo2/btnGetProduct1").SetActive(type == EM_AltarType.SUN_TYPE);
            FindObject("panelInfo2/btnGetProduct2").SetActive(type == EM_AltarType.GOLD_TYPE);
            FindObject("panelInfo2/btnGetProduct3").SetActive(type == EM_AltarType.SOUL_TYPE);
            FindObject("panelMenu/btnAltar1/Text").SetActive(type == EM_AltarType.SUN_TYPE);
            FindObject("panelMenu/btnAltar2/Text").SetActive(type == EM_AltarType.GOLD_TYPE);
            FindObject("panelMenu/btnAltar3/Text").SetActive(type == EM_AltarType.SOUL_TYPE);

            FindObject("panelMenu/btnAltar1/Text2").SetActive(!(type == EM_AltarType.SUN_TYPE));
            FindObject("panelMenu/btnAltar2/Text2").SetActive(!(type == EM_AltarType.GOLD_TYPE));
            FindObject("panelMenu/btnAltar3/Text2").SetActive(!(type == EM_AltarType.SOUL_TYPE));
        }

        /// <summary>
        /// Reply to the C2S_AltarLoadInfo request sent in OnInit. It closes the waiting popup and
        /// redraws the info only; the heroes stay as drawn in OnInit.
        /// </summary>
        public void on_S2C_AltarLoadInfo(S2C_AltarLoadInfo data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            ShowInfos();
        }

        /// <summary>
        /// Called when a rob fight ends. The stage is always reloaded. A win (1) with stored rob
        /// experience shows the gain after half a time unit.
        /// </summary>
        public void onFightEnd(int winType)
        {
            Debuger.Log("[祭坛掠夺]本地结果:" + winType);
            _altar.ReloadStage();
            if (winType == 1 && _robExp > 0)
            {
                Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.5d, (int param ) => {
                    Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Rob_Exp_Add", _robExp));
                }, false);
            }
        }

        public void ReloadAltar(int winType) // 忽略战斗结果强制刷新
        {
            _altar.ReloadStage();
        }
        
        /// <summary>
        /// Undoes the pause made in OnStart. This runs together with CloseBeforeTween, and
        /// whichever comes first sets _isClose, so the PVE fight resumes only once. The flag for
        /// returning to the foreground is set both times.
        /// </summary>
        public override void OnDestory()
        {
            Singleton<FightManager>.Instance.pveToForceGroundOnEnd = true;
            if (!_isClose)
            {
                Singleton<FightManager>.Instance.PVEResume();
                Singleton<FightManager>.Instance.PVEToForceGround();
                _isClose = true;
            }

        }

        /// <summary>
        /// Same resume as OnDestory, run before the closing tween, so the fight is resumed before
        /// the panel has finished disappearing.
        /// </summary>
        public override void CloseBeforeTween()
        {
            Singleton<FightManager>.Instance.pveToForceGroundOnEnd = true;
            if (!_isClose)
            {
                Singleton<FightManager>.Instance.PVEResume();
                Singleton<FightManager>.Instance.PVEToForceGround();
                _isClose = true;
            }

        }


        /// <summary>
        /// Only a successful reply (ret 0) reporting a win (win 1) stores the experience. Any other
        /// reply leaves the previous value in place.
        /// </summary>
        public void on_S2C_AltarRob(S2C_AltarRob data)
        {
            if (data.ret == 0 && data.win == 1)
            {
                _robExp = data.num;
            }
        }

    }
}
