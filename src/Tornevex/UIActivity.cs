/*
 * Builds a one-column scrolling list of game functions (sign-in, altar, defence, card copy, free
 * life, mine, war path, mystery shop, arena) and sends taps on them to their panels. OnInit calls
 * InitList, which sets up a ScrollViewAsync and adds each entry of FunctionData.listFuncs, leaving
 * out WarPath when GetGuildId returns 0. When the scroll view reports completion, InitList starts
 * a timer that calls CheckTime. SetButtonUnit draws one row from live data (open level, counters,
 * cooldowns, holiday bonus) and binds its clicks to OnClickUnit. Guild-info events add or remove
 * the WarPath row, and fight-start events close the panel.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIActivity : UIPanel
    {
        /// <summary>
        /// UIPanel loads the prefab UI/Activity/UIActivity, and the row prefab unitActivity sits in
        /// the same folder.
        /// </summary>
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Activity/";
            prefab_name = "UIActivity";
        }

        /// <summary>
        /// InitList creates this; SetWarPath and CheckTime use it, so both need InitList to have
        /// run first.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;

        /// <summary>
        /// Close reacts on pointer down, not on click release.
        /// </summary>
        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerDown);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIActivity] OnStart");

            // Listeners are registered against this panel's gameObject, so a guild change can add
            // or drop the WarPath row while the panel is open.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_GUILD_INFO, value =>
            {
                SetWarPath();
            });
            // Starting a defence or war-path fight closes only this panel through CloseSelfOnly,
            // unlike the close button, which calls CloseSelf.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_UI_DEFEND_FIGHT_START, value =>
            {
                CloseSelfOnly();
            });
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_UI_WARPATH_FIGHT_START, value =>
            {
                CloseSelfOnly();
            });
        }

        /// <summary>
        /// Entry point after the panel is pushed. index is only logged, and value is not read here.
        /// </summary>
        public virtual void OnInit(int index, string value)
        {
            Debuger.Log("[UIActivity OnInit]" + index);
            SoundManager.Instance.PlayOneShot("ui_view_open");
            InitList();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void InitList()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            // Expects a child named list under the panel root; the scroll view component is added
            // to it at runtime.
            GameObject list = gameObject.transform.Find("list").gameObject;
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            // One column, so each function gets a full-width row built from the unitActivity
            // prefab and filled by SetButtonUnit.
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas();

            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Activity/", "unitActivity"));
            scrollViewAsync.SetHandler(SetButtonUnit);
            // The CheckTime timer starts from the completion callback rather than here, so
            // refreshes begin only once the scroll view reports it is done.
            scrollViewAsync.SetCompleteHandler((ScrollRect obj) =>
            {
                Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, CheckTime, true);
            });

            // Row order follows FunctionData.listFuncs. WarPath is skipped while GetGuildId
            // returns 0, and SetWarPath adds it later if a guild-info event brings a nonzero id.
            foreach (var value in FunctionData.listFuncs)
            {
                if (value == FunctionData.Em_Func.WarPath)
                {
                    if (Singleton<GuildData>.Instance.GetGuildId() == 0)
                    {
                        continue;
                    }
                }
                scrollViewAsync.Add(value);
            }
        }

        /// <summary>
        /// id is the boxed Em_Func value that was added to the list, converted back by name through
        /// ToString and Enum.Parse. Each known function plays a switch sound and pushes its panel
        /// onto the UI layer. FreeLife instead plays a reward sound and claims in place through
        /// GetLife, and any other value shows a "feature not yet implemented" tip.
        /// </summary>
        void OnClickUnit(object id)
        {
            FunctionData.Em_Func em = (FunctionData.Em_Func)System.Enum.Parse(typeof(FunctionData.Em_Func), id.ToString());

            switch (em)
            {
                case FunctionData.Em_Func.CardCopy:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UICardCopy>();
                    }
                    break;
                case FunctionData.Em_Func.Altar:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIAltar>();
                    }
                    break;
                case FunctionData.Em_Func.Defence:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIDefend>();
                    }
                    break;
                case FunctionData.Em_Func.Mine:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIMine>();
                    }
                    break;
                case FunctionData.Em_Func.Arena:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIArena>();
                    }
                    break;
                case FunctionData.Em_Func.WarPath:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIWarPath>();
                    }
                    break;
                case FunctionData.Em_Func.MysteryShop:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UIShopBlack>();
                    }
                    break;
                case FunctionData.Em_Func.Sign:
                    {
                        SoundManager.Instance.PlayOneShot("ui_view_switch");
                        GlobalVar.LayerUI.PushPanel<UISign>();
                    }
                    break;
                case FunctionData.Em_Func.FreeLife:
                    {
                        SoundManager.Instance.PlayOneShot("ui_reward_get");
                        GetLife();
                    }
                    break;
                default:
                    {
                        Singleton<PopManager>.Instance.ShowTip(string.Empty, "功能暂未实现", null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Registered as the scroll view's row handler. It resets the row, fills texts per
        /// function, then derives three flags: enabled (player max level at or above openLevel),
        /// isCanJoin (button visible) and isOpen (button clickable). Functions with no level gate
        /// keep enabled true and openLevel -1.
        /// </summary>
        void SetButtonUnit(GameObject unit, object id)
        {
            FunctionData.Em_Func em = (FunctionData.Em_Func)System.Enum.Parse(typeof(FunctionData.Em_Func), id.ToString());
            int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
            string icon = Singleton<FunctionData>.Instance.FuncIcon(em);
            SetImage(unit, "Button_activity", icon);

            // 先隐藏剩余次数和冷却时间
            unit.transform.Find("Panel").gameObject.SetActive(false);
            // Resetting Panel, btn and txtNameTop_1 first means a row drawn again starts from the
            // same baseline; each case then turns on only what it needs.
            unit.transform.Find("btn").gameObject.SetActive(true);
            // 每日复位的按钮先隐藏
            unit.transform.Find("txtNameTop_1").gameObject.SetActive(false);

            // These defaults apply to any function that doesn't set them: no counters, no open
            // level, open and joinable.
            int freeTimes = 0;      // 最大次数
            int leftTimes = 0;      // 剩余次数
            int openLevel = -1;     // 开启等级
            bool isOpen = true;     // 开启状态
            bool isCanJoin = true;  // 开启是否有加入次数
            // 有无充能状态
            bool isDouble = false;
            // 是否开启
            bool enabled = true;

            switch (em)
            {
                // Sign has no level gate. Having signed today only relabels and grays the button;
                // isOpen stays true, so the button is still set interactable below.
                case FunctionData.Em_Func.Sign:
                    {
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_Name");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Empty;
                        unit.transform.Find("txtNameTop").gameObject.SetActive(false);
                        if (Singleton<SignData>.Instance.IsSignToday())
                        {
                            unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_IS_Signed");
                            GameUtils.GrayObject(unit.transform.Find("btn").gameObject);
                        }
                        else
                        {
                            unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Sign_Btn");
                            GameUtils.UnGrayObject(unit.transform.Find("btn").gameObject);
                        }
                    }
                    break;
                case FunctionData.Em_Func.Altar:
                    {
                        // Altar, MysteryShop and Arena show only the middle name when unlocked,
                        // and the top name plus the open-level description when locked.
                        openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_SM", 0);
                        enabled = maxLevel >= openLevel;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Name");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Empty;
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Btn");
                        unit.transform.Find("txtNameTop").gameObject.SetActive(false);
                        if (enabled)
                        {
                            ShowUnitMidnameOnly(unit);
                        }
                        else
                        {
                            ShowUnitTopnameAndDesc(unit);
                        }
                    }
                    break;
                case FunctionData.Em_Func.Defence:
                    {
                        openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_CASTLE");
                        enabled = maxLevel >= openLevel;
                        // leftTimes from DefendData is shown against the daily cap
                        // CASTLE_TIMES_PER_DAY, e.g. "2/ 5" in txtNameTop_1 and through the
                        // Defend_Desc format.
                        freeTimes = GameConst_info.GetIntValue("CASTLE_TIMES_PER_DAY");
                        leftTimes = Singleton<DefendData>.Instance.GetFightTimes();
                        int leftTime = Singleton<DefendData>.Instance.GetLeftCDTime();
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Name");
                        unit.transform.Find("txtNameTop_1").GetComponent<Text>().text = leftTimes + "/ " + freeTimes;
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_Desc", leftTimes, freeTimes);
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Challenge");
                        unit.transform.Find("txtName").gameObject.SetActive(false);
                        // Example: leftTimes 2 and leftTime 30 give hasCDTime true, so the button
                        // hides and Panel shows the formatted remaining time. leftTimes 0 gives
                        // hasCDTime false, so the button shows, but isOpen is false and it can't
                        // be clicked. leftTimes 2 with no cooldown leaves it open.
                        var hasCDTime = leftTimes > 0 && leftTime > 0;
                        isCanJoin = !hasCDTime;
                        isOpen = leftTimes > 0 && !hasCDTime;
                        unit.transform.Find("Panel").gameObject.SetActive(hasCDTime);
                        unit.transform.Find("Panel/Text_time").GetComponent<Text>().text = GameUtils.Sec2HMS(leftTime);
                    }
                    break;
                case FunctionData.Em_Func.CardCopy:
                    {
                        // CardCopy has no counters or cooldown, so only its level gate can close
                        // it.
                        openLevel = GameConst_info.GetIntValue("CARD_COPY_OPEN_LEVEL");
                        enabled = maxLevel >= openLevel;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_Name");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_Desc");
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Challenge");
                        unit.transform.Find("txtName").gameObject.SetActive(false);
                    }
                    break;
                case FunctionData.Em_Func.FreeLife:
                    {
                        // FreeLife shares the CardCopy open level. isDouble comes from the
                        // LIFE_DOUBLE holiday and only drives the Imgx2 badge.
                        isDouble = Singleton<HolidayData>.Instance.IsOpen(cs.EM_HolidayType.LIFE_DOUBLE);
                        openLevel = GameConst_info.GetIntValue("CARD_COPY_OPEN_LEVEL");
                        enabled = maxLevel >= openLevel;
                        // The cap is the constant CardCopyData.FREE_LIFE_TIMES, and the
                        // description is built by concatenation, e.g. the left-times label
                        // followed by "1/3".
                        freeTimes = CardCopyData.FREE_LIFE_TIMES;
                        leftTimes = Singleton<CardCopyData>.Instance.GetCurFreeLifeLeftTimes();
                        int time = Singleton<CardCopyData>.Instance.GetFreeLifeCD();
                        // 判断是否有免费次数
                        bool isNullTimes = leftTimes > 0 && time > 0;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_FreeLife_Name");
                        unit.transform.Find("txtNameTop_1").GetComponent<Text>().text = leftTimes + "/ " + freeTimes;
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_FreeLife_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_LeftTimes") + leftTimes + "/" + freeTimes;
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Get");
                        unit.transform.Find("txtName").gameObject.SetActive(false);
                        // 按钮显示
                        isCanJoin = !isNullTimes;
                        // isNullTimes means times remain but the cooldown is running. The button
                        // then follows the same rules as Defence: hidden with a timer during
                        // cooldown, visible but not clickable at zero times.
                        isOpen = leftTimes > 0 && !isNullTimes;
                        // 冷却时显示
                        unit.transform.Find("Panel").gameObject.SetActive(isNullTimes);
                        unit.transform.Find("Panel/Text_time").GetComponent<Text>().text = GameUtils.Sec2HMS(time);
                    }
                    break;
                case FunctionData.Em_Func.Mine:
                    {
                        openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_MINE");
                        enabled = maxLevel >= openLevel;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_Name");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_Desc");
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Join");
                        unit.transform.Find("txtName").gameObject.SetActive(false);
                    }
                    break;
                case FunctionData.Em_Func.WarPath:
                    {
                        // WarPath has no level gate. txtNameTop_1 is switched back on to show the
                        // boss stage and index from WarPathData, e.g. stage 3, index 2 shows
                        // "(3-2)".
                        freeTimes = 3;
                        leftTimes = 1;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildBoss_Name");
                        unit.transform.Find("txtNameTop_1").gameObject.SetActive(true);
                        unit.transform.Find("txtNameTop_1").GetComponent<Text>().text = "(" + Singleton<WarPathData>.Instance.GetBossInfo().stage + "-" + Singleton<WarPathData>.Instance.GetBossInfo().index + ")";
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildBoss_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildBoss_Desc");
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Challenge");
                        unit.transform.Find("txtName").gameObject.SetActive(false);
                    }
                    break;
                case FunctionData.Em_Func.MysteryShop:
                    {
                        openLevel = GameConst_info.GetIntValue("R_STORE_MYSTERY_OPEN_LEVEL");
                        enabled = maxLevel >= openLevel;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_MysteryShop_Name");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_MysteryShop_Name");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Empty;
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Buy");
                        unit.transform.Find("txtNameTop").gameObject.SetActive(false);
                        if (enabled)
                        {
                            ShowUnitMidnameOnly(unit);
                        }
                        else
                        {
                            ShowUnitTopnameAndDesc(unit);
                        }
                    }
                    break;
                case FunctionData.Em_Func.Arena:
                    {
                        openLevel = GameConst_info.GetIntValue("OPEN_LEVEL_ARENA");
                        enabled = maxLevel >= openLevel;
                        unit.transform.Find("txtNameTop").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_ArenaName");
                        unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_ArenaName");
                        unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Empty;
                        unit.transform.Find("btn/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Join");
                        unit.transform.Find("txtNameTop").gameObject.SetActive(false);
                        if (enabled)
                        {
                            ShowUnitMidnameOnly(unit);
                        }
                        else
                        {
                            ShowUnitTopnameAndDesc(unit);
                        }
                    }
                    break;
                default:
                    break;
            }

            // A locked function is never clickable, whatever its counters say; e.g. Altar below
            // OPEN_LEVEL_SM ends with isOpen false.
            isOpen = enabled && isOpen;

            if (!enabled)
            {
                // Locked rows replace the description with the open-level message, formatted with
                // openLevel.
                unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", openLevel);
            }
            // 显示双倍体力
            FindObject(unit, "Imgx2").SetActive(isDouble);
            // 显示按钮
            FindObject(unit, "btn").SetActive(isCanJoin);

            // The button is visible when isCanJoin holds and clickable only when isOpen holds, and
            // its click listener is bound only when open.
            FindComponent<Button>(unit, "btn").interactable = isOpen;
            // Clearing before binding keeps repeated draws of the same row from stacking click
            // handlers on btn.
            FindComponent<Button>(unit, "btn").onClick.RemoveAllListeners();
            if (isOpen)
            {
                BindListener(FindObject(unit, "btn"), () => { OnClickUnit(id); });
            }

            // Every enabled function except FreeLife also opens on a tap anywhere on the row, so
            // Defence during cooldown can still be entered even though its button is hidden.
            // FreeLife can be claimed only through the button.
            if (em != FunctionData.Em_Func.FreeLife)
            {
                if (enabled)
                {
                    BindListener(unit, () => { OnClickUnit(id); });
                }
            }

            // 红点
            var hasRedPoint = Singleton<FunctionData>.Instance.HasRedPoint(em);
            // The red dot shows only when FunctionData flags the function and the function is
            // unlocked.
            FindObject(unit, "dot").SetActive(hasRedPoint && enabled);
        }

        /// <summary>
        /// Toggles the three name and description texts; Altar, MysteryShop and Arena use it for
        /// unlocked rows.
        /// </summary>
        private void ShowUnitMidnameOnly(GameObject unit)
        {
            unit.transform.Find("txtNameTop").GetComponent<Text>().gameObject.SetActive(false);
            unit.transform.Find("txtName").GetComponent<Text>().gameObject.SetActive(true);
            unit.transform.Find("txtDesc").GetComponent<Text>().gameObject.SetActive(false);
        }

        /// <summary>
        /// The opposite layout, used for locked rows so the open-level description is visible.
        /// </summary>
        private void ShowUnitTopnameAndDesc(GameObject unit)
        {
            unit.transform.Find("txtNameTop").GetComponent<Text>().gameObject.SetActive(true);
            unit.transform.Find("txtName").GetComponent<Text>().gameObject.SetActive(false);
            unit.transform.Find("txtDesc").GetComponent<Text>().gameObject.SetActive(true);
        }

        public void ShowDefence()
        {
        }

        /// <summary>
        /// Timer callback; times is not read. Refreshes every function in listFuncs with false as
        /// the second argument, so rows can pick up new counts and cooldowns.
        /// </summary>
        public void CheckTime(int times)
        {
            foreach (var value in FunctionData.listFuncs)
            {
                scrollViewAsync.Refresh(value, false);
            }
        }

        /// <summary>
        /// 领取体力
        /// </summary>
        public void GetLife()
        {
            bool created;
            // Returns with no effect unless CardCopyData reports that a claim is available.
            if (!Singleton<CardCopyData>.Instance.IsFreeLifeCanGet(out created)) return;
            // time holds the reward amount, not a duration: with STRENGTH_REWARD_NUM 10 and the
            // LIFE_DOUBLE holiday open, the tip shows 20.
            var time = (int)GameConst_info.GetValue("STRENGTH_REWARD_NUM");
            if (Singleton<HolidayData>.Instance.IsOpen(cs.EM_HolidayType.LIFE_DOUBLE))
            {
                time = time * 2;
            }
            var name = Singleton<LangData>.Instance.Get("client_lang_info_name_Money_90014");
            // The success tip and SetFreeLifeCanGet(false) both happen before the request is sent,
            // without waiting for a reply.
            Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_ItemGet", name, time));

            Singleton<CardCopyData>.Instance.SetFreeLifeCanGet(false);

            var msg = new C2S_CardFBDailyGetLife
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send(msg);
        }

        /// <summary>
        /// Called on guild-info events: a nonzero guild id adds the WarPath row, and zero removes
        /// it.
        /// </summary>
        private void SetWarPath()
        {
            if (Singleton<GuildData>.Instance.GetGuildId() != 0)
            {
                scrollViewAsync.Add(FunctionData.Em_Func.WarPath);
            }
            else
            {
                scrollViewAsync.Remove(FunctionData.Em_Func.WarPath);
            }
        }
    }
}
