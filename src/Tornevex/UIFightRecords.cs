/*
 * A panel that lists recent fight records for one fight type and replays a chosen one. OnInit
 * sends the load request for that type and shows the waiting overlay. The matching on_S2C handler
 * closes the overlay, stores the list and builds a one-column async scroll view, whose UnitHandler
 * fills each row from localized strings. A row's play button sends a replay request, and the
 * replay reply pushes a fight panel on the UI layer with the callback kept from OnInit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using cs;

namespace Tornevex
{
    public class UIFightRecords : UIPanel
    {
        private EM_FightType _fightType;

        /// <summary>
        /// This list is set by whichever load reply arrives, and rows index into it. It must be
        /// filled before ShowList runs or a play button is clicked.
        /// </summary>
        private List<FightLogSimpleInfo> _records;

        /// <summary>
        /// This callback is kept only to hand to the replay fight panel.
        /// </summary>
        private UIPVPFight.CallBack _callback;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Common/FightRecord/";
            prefab_name = "UIFightRecords";
        }
        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }
        protected override void OnStart()
        {
            Debuger.Log("[UITip] OnStart");
        }
        public virtual void OnInit(EM_FightType fightType , UIPVPFight.CallBack callback = null)
        {
            _fightType = fightType;
            _callback = callback;
            // The three altar types share one request that carries the fight type as an int; a
            // type without a case sends no request.
            switch(_fightType)
            {
                case EM_FightType.ARENA:
                    C2S_ArenaLoadFightLog log = new C2S_ArenaLoadFightLog
                    {
                        oseq = NetManager.Instance.oseq,
                        tm = NetManager.Instance.time
                    };
                    NetManager.Instance.Send(log);
                    break;
                case EM_FightType.ALTAR_GOLD:
                case EM_FightType.ALTAR_SOUL:
                case EM_FightType.ALTAR_SUN:
                    C2S_AltarLoadFightLog alog = new C2S_AltarLoadFightLog
                    {
                        oseq = NetManager.Instance.oseq,
                        tm = NetManager.Instance.time,
                        em_fightType = (int)fightType,
                    };
                    NetManager.Instance.Send(alog);
                    break;
                case EM_FightType.MINE:
                    C2S_MineLoadFightLog target = new C2S_MineLoadFightLog()
                    {
                        oseq = NetManager.Instance.oseq,
                        tm = NetManager.Instance.time,
                    };
                    NetManager.Instance.Send(target);
                    break;
            }
            PopManager.Instance.ShowWaiting();

        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        /// <summary>
        /// Each load reply closes the waiting overlay that OnInit opened, then renders the rows.
        /// </summary>
        public void on_S2C_ArenaLoadFightLog(S2C_ArenaLoadFightLog data)
        {
            PopManager.Instance.CloseWaiting();
            _records = data.list;
            ShowList();
        }
        public void on_S2C_AltarLoadFightLog(S2C_AltarLoadFightLog data)
        {
            PopManager.Instance.CloseWaiting();
            _records = data.list;
            ShowList();
        }
        public void on_S2C_MineLoadFightLog(S2C_MineLoadFightLog data)
        {
            PopManager.Instance.CloseWaiting();
            _records = data.list;
            ShowList();
        }
        public void ShowList()
        {
            // An empty list returns before any scroll view is made, so the list area stays
            // unpopulated.
            if(_records.Count == 0)
            {
                return;
            }
            GameObject left = FindObject("list");
            ScrollViewAsync scroll = left.AddComponent<ScrollViewAsync>();
            scroll.SetCols(1);
            scroll.SetProfab((GameObject)GameUtils.LoadObject("UI/Common/FightRecord/", "UnitFightRecord"));
            scroll.SetDatas(0, _records.Count);
            // UnitHandler is the row callback; the index it gets is a boxed int into _records.
            scroll.SetHandler(UnitHandler);
        }

        public void UnitHandler(GameObject unit, object index)
        {
            // The index arrives as an object and must hold a boxed int, because it is unboxed
            // straight into a list index.
            FightLogSimpleInfo log = _records[(int)index];
            EM_FightType fightType = (EM_FightType)log.em_fightType;
            EM_ChallengeType challenge = (EM_ChallengeType)log.em_challengeType;
            EM_WinType winState = (EM_WinType)log.win;
            string infoType = string.Empty;
            switch (fightType)
            {
                case EM_FightType.ARENA:
                    infoType = Singleton<LangData>.Instance.Get("client_lang_info_name_ArenaName");
                    break;
                case EM_FightType.ALTAR_GOLD:
                    infoType = Singleton<LangData>.Instance.Get("client_lang_info_name_AltarName_1");
                    break;
                case EM_FightType.ALTAR_SOUL:
                    infoType = Singleton<LangData>.Instance.Get("client_lang_info_name_AltarName_2");
                    break;
                case EM_FightType.ALTAR_SUN:
                    infoType = Singleton<LangData>.Instance.Get("client_lang_info_name_AltarName_3");
                    break;
                case EM_FightType.MINE:
                    infoType = Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_Name");
                    break;
            }

            // A win value of 1 shows the win icon and 2 shows the lose icon; any other value shows
            // neither.
            FindObject(unit,"iconWin").SetActive(log.win == 1);
            FindObject(unit, "iconLose").SetActive(log.win == 2);

            // Both arrows start hidden, so a row shows at most one arrow, and only for arena
            // fights.
            FindObject(unit, "imgUp").SetActive(false);
            FindObject(unit, "imgDowm").SetActive(false);
            if (fightType == EM_FightType.ARENA)
            {
                // An arena attacker who won shows an up arrow with the value, but only when the
                // value is positive.
                if (challenge == EM_ChallengeType.CHALLENGE_ATTACKER && winState == EM_WinType.WIN) {
                    if(log.value > 0)
                    {
                        FindObject(unit, "imgUp").SetActive(true);
                        SetTextValue(unit, "textUp", Mathf.Abs(log.value));
                    }
                }
                // A defender who won shows nothing; otherwise any non-zero value shows a down
                // arrow with its absolute value, e.g. -12 shows 12.
                if (challenge == EM_ChallengeType.CHALLENGE_DEFENDER)
                {
                    if (winState == EM_WinType.WIN)
                    {
                        // do nothing
                    }
                    else if(log.value != 0)
                    {
                        FindObject(unit, "imgDowm").SetActive(true);
                        SetTextValue(unit, "textDown", Mathf.Abs(log.value));
                    }
                }
            }

            // Localization keys are built from the record's numbers; e.g. challenge type 1 and win
            // 2 read client_lang_info_name_FightInfo_1_2.
            string info = Singleton<LangData>.Instance.Get("client_lang_info_name_FightInfo_" + log.em_challengeType + "_" + log.win);
            string result = Singleton<LangData>.Instance.Get("client_lang_info_name_FightWin_" + log.win);
            // Fight types 2 through 4 share one reward key; e.g. type 3 with challenge 1 and win 1
            // reads FightGet_2_1_1, while type 1 stays 1.
            int target = log.em_fightType >= 2 && log.em_fightType <= 4 ? 2 : log.em_fightType;
            string get = Singleton<LangData>.Instance.Get("client_lang_info_name_FightGet_" + target + "_" + log.em_challengeType + "_" + log.win);
            // Only reward texts that contain a placeholder are formatted. They get the resource
            // name for the fight type as {0} and the value as {1}; arena text, with no case below,
            // is left as it is.
            if (get.Contains("{0}"))
            {
                switch (fightType)
                {
                    case EM_FightType.ALTAR_GOLD:
                        get = string.Format(get, Singleton<LangData>.Instance.Get("client_lang_info_name_AltarExp_" + 1), log.value);
                        break;
                    case EM_FightType.ALTAR_SOUL:
                        get = string.Format(get, Singleton<LangData>.Instance.Get("client_lang_info_name_AltarExp_" + 2), log.value);
                        break;
                    case EM_FightType.ALTAR_SUN:
                        get = string.Format(get, Singleton<LangData>.Instance.Get("client_lang_info_name_AltarExp_" + 3), log.value);
                        break;
                    case EM_FightType.MINE:
                        get = string.Format(get, Singleton<LangData>.Instance.Get("client_lang_info_name_Money_90008"), log.value);
                        break;
                }
            }
            
            // The info text takes the fight type name as {0}; the result text takes the opponent's
            // name as passed through GetServerLang.
            SetTextValue(unit, "txtInfo", string.Format(info, infoType));
            SetTextValue(unit, "txtResult", string.Format(result, Singleton<LangData>.Instance.GetServerLang(log.opp_name)));
            SetTextValue(unit, "txtGet", get);
            // The lambda captures this row's index, so the play button replays the matching
            // record.
            BindListener(FindObject(unit, "btnPlay"), () => OnRecordPlay(index));
        }
        private void OnRecordPlay(object index)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            FightLogSimpleInfo log = _records[(int)index];
            PopManager.Instance.ShowWaiting();
            // The replay request carries only the record's id, and its reply arrives in
            // on_S2C_CardFightReplay.
            C2S_ArenaReplayFight replay = new C2S_ArenaReplayFight
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                log_id = log.id
            };
            NetManager.Instance.Send(replay);
        }

        public void on_S2C_CardFightReplay(S2C_CardFightReplay data)
        {
            PopManager.Instance.CloseWaiting();
            // The _callback from OnInit is forwarded here, even when it is null.
            GlobalVar.LayerUI.PushPanel<UIPVPFight>(data.fightLogDetailInfo, _callback);
        }
    }
}
