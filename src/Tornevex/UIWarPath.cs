/*
 * Shows a guild boss-challenge panel with four tabs: rule, member record, log and guild rank. The
 * rule view is filled from WarPathData on init and again whenever an EVT_WARPATH_BOSSINFO event
 * arrives, and a one-second timer counts down one shared leftTime shown in the rule and log
 * headers. The other three tabs send a server request only while their cached list is null. The
 * matching on_S2C_ handler stores the list and builds a ScrollViewAsync that fills rows through a
 * per-tab handler. The challenge button sends a start request behind a waiting popup, and a
 * successful reply closes the guild views, counts the challenge and switches FightManager to the
 * war-path fight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using cs;

namespace Tornevex
{    
    public class UIWarPath : UIPanel
    {
        /// <summary>
        /// Reads VIEW_Rule even though that field is declared below, because static fields are
        /// initialized before any instance, so this starts at 1.
        /// </summary>
        private int viewType = VIEW_Rule;

        // Rule
        private static int VIEW_Rule = 1;

        // Record
        private static int VIEW_MemberRank = 2;

        // Log
        private static int VIEW_MemberLog = 3;

        // Rank
        private static int VIEW_GuildRank = 4;

        /// <summary>
        /// Each scroll view is added to its List_Unit object the first time its data arrives and is
        /// reused afterwards. RemoveAll clears the old rows before new data is set.
        /// </summary>
        private ScrollViewAsync recordScrollViewAsync;

        private ScrollViewAsync logScrollViewAsync;

        private ScrollViewAsync rankScrollViewAsync;

        // 排行列表记录
        private List<GuildMemberInfo > recordInfos;

        // 帮会排行记录
        private List<GuildInfo> guildRankInfos;
       
        // 日志
        private List<WarPathLogInfo> logInfos;

        // 倒计时
        private int leftTime;

        // 帮会当日排行
        private int myGuildRank;
       
        protected override void InitPrefabPath()
        {            
            prefab_path = "UI/WarPath/";
            prefab_name = "UIWarPath";
        }

        protected override void OnStart()
        {

        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);

            BindListener("TabGroup/Panel_Rule/Btn_Chanllenge", OnBtnChanllenge);            

            FindObject("TabGroup/Toggle_Btn_Rule").GetComponent<Toggle>().onValueChanged.AddListener(OnBtnTabRule);

            FindObject("TabGroup/Toggle_Btn_Record").GetComponent<Toggle>().onValueChanged.AddListener(OnBtnTabRecord);

            FindObject("TabGroup/Toggle_Btn_Log").GetComponent<Toggle>().onValueChanged.AddListener(OnBtnTabLog);

            FindObject("TabGroup/Toggle_Btn_Rank").GetComponent<Toggle>().onValueChanged.AddListener(OnBtnTabRank);

            // The payload is cast but not used; the whole rule view is rebuilt from WarPathData.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_WARPATH_BOSSINFO, (value)=> 
            {
                OnUpdateWarPath((WarPathBossInfo)value);
            });            
        }

        public virtual void OnInit()
        {            
            // Fades the panel's alpha to 0.5 over 1.5 seconds and back again, in a ping-pong loop.
            LeanTween.alpha(gameObject, 0.5f, 1.5f).setLoopPingPong();

            Debuger.Log("[UIWarPath OnInit]");

            LoadData();
        }

        void LoadData()
        {
            InitRuleView();
        }

        /// <summary>
        /// After a reply with ret 0 stores recordInfos, returning to this tab reuses the cached
        /// list without sending again. A failed reply leaves the list null, so the next tab click
        /// asks again.
        /// </summary>
        void LoadRecrodData()
        {
            if (recordInfos == null)
            {
                Debuger.Log("[UIWarPath] C2S_WarPathMemberRank ");
                C2S_WarPathMemberRank c2s = new C2S_WarPathMemberRank
                {
                    oseq = NetManager.Instance.oseq,
                    tm = NetManager.Instance.time,
                };
                NetManager.Instance.Send<C2S_WarPathMemberRank>(c2s);
            }
        }

        void LoadLogData()
        {
            if (logInfos == null)
            {
                Debuger.Log("[UIWarPath] C2S_WarPathLoadLog ");
                C2S_WarPathLoadLog c2s = new C2S_WarPathLoadLog
                {
                    oseq = NetManager.Instance.oseq,
                    tm = NetManager.Instance.time,
                };
                NetManager.Instance.Send<C2S_WarPathLoadLog>(c2s);
            }
        }

        void LoadGuildRankData()
        {
            if (guildRankInfos == null)
            {
                Debuger.Log("[UIWarPath] C2S_WarPathGuildRank ");
                C2S_WarPathGuildRank c2s = new C2S_WarPathGuildRank
                {
                    oseq = NetManager.Instance.oseq,
                    tm = NetManager.Instance.time,
                };
                NetManager.Instance.Send<C2S_WarPathGuildRank>(c2s);
            }
        }

        void InitRuleView()
        {
            SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Stage", Singleton<WarPathData>.Instance.GetCurStage());
            SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Kill", Singleton<WarPathData>.Instance.GetCurIndex() + "/200");
            // The closing countdown is the default; the not-open branch below may replace it.
            leftTime = Singleton<WarPathData>.Instance.GetCloseTimeCD();            
            SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Time", GameUtils.Sec2DHMS(leftTime));

            // The challenge button appears only when no challenge has been used yet, the event is
            // open and the state is idle. In every other case the status text is shown instead.
            if (Singleton<WarPathData>.Instance.GetBossChanllangeTimes() == 0 && Singleton<WarPathData>.Instance.isOpen() && Singleton<WarPathData>.Instance.isIdle())
            {
                FindObject("TabGroup/Panel_Rule/Btn_Chanllenge").SetActive(true);
                FindObject("TabGroup/Panel_Rule/Text_Status").SetActive(false);
            }
            else
            {
                FindObject("TabGroup/Panel_Rule/Text_Status").SetActive(true);
                FindObject("TabGroup/Panel_Rule/Btn_Chanllenge").SetActive(false);
            }

            // The three checks below run in order and each overwrites Text_Status, so the last
            // match wins. For example, with one challenge used and an opening time still ahead,
            // the not-open message replaces the limit message.
            if (Singleton<WarPathData>.Instance.GetStatus() == 1)
            {
                // 挑战时间已结束，请联系帮主
                SetTextValue("TabGroup/Panel_Rule/Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Status_Desc_1"));                
            }

            if (Singleton<WarPathData>.Instance.GetBossChanllangeTimes() > 0)
            {
                // 挑战次数已达到上限，请联系帮主
                SetTextValue("TabGroup/Panel_Rule/Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Status_Desc_3"));
            }

            if (Singleton<WarPathData>.Instance.GetOpenTime() > Singleton<TimeUtils>.Instance.serverTime)
            {
                // 挑战未开启，请联系帮主
                SetTextValue("TabGroup/Panel_Rule/Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Status_Desc_2"));
                SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Title_Time", Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Open_Time"));
                // Before opening, the header title changes and the countdown becomes time-to-open
                // instead of time-to-close.
                leftTime = Singleton<WarPathData>.Instance.GetOpenTimeCD(); // 开启时间
                SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Time", GameUtils.Sec2DHMS(leftTime));                              
            }

            // Each firing calls RefreshCDTime, which takes one second off leftTime and redraws
            // both headers.
            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1f, (int callTimes) =>
            {
                RefreshCDTime();
            }, true);
        }

        void InitRecordView()
        {
            // The view is first built from on_S2C_WarPathMemberRank; until the list arrives
            // nothing is built here.
            if (recordInfos == null)
            {
                return;
            }

            if (recordScrollViewAsync == null)
            {
                GameObject list = gameObject.transform.Find("TabGroup/Panel_Record/List_Unit").gameObject;
                recordScrollViewAsync = list.AddComponent<ScrollViewAsync>();

                recordScrollViewAsync.SetCols(1);
            }
            recordScrollViewAsync.RemoveAll();
            // The row count comes from the list size, and each row is filled by
            // SetRecordUnitHandler with its index.
            recordScrollViewAsync.SetDatas(0, recordInfos.Count);
            recordScrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/WarPath/", "Unit_WarPathRankMember"));
            recordScrollViewAsync.SetHandler(SetRecordUnitHandler);
        }

        void InitLogView()
        {
            SetTextValue("TabGroup/Panel_Log/Panel_StageInfo/Text_Stage", Singleton<WarPathData>.Instance.GetCurStage());
            SetTextValue("TabGroup/Panel_Log/Panel_StageInfo/Text_Kill", Singleton<WarPathData>.Instance.GetCurIndex() + "/200");
            // Same choice as the rule view: count down to opening if it is still ahead, otherwise
            // to closing.
            leftTime = Singleton<WarPathData>.Instance.GetOpenTime() > Singleton<TimeUtils>.Instance.serverTime ? Singleton<WarPathData>.Instance.GetOpenTimeCD() : Singleton<WarPathData>.Instance.GetCloseTimeCD();
            SetTextValue("TabGroup/Panel_Log/Panel_StageInfo/Text_Time", GameUtils.Sec2DHMS(leftTime));

            // The header above is filled even without log data, but the list waits for the server
            // reply.
            if (logInfos == null)
            {
                return;
            }

            if (logScrollViewAsync == null)
            {
                GameObject list = gameObject.transform.Find("TabGroup/Panel_Log/List_Unit").gameObject;
                logScrollViewAsync = list.AddComponent<ScrollViewAsync>();

                logScrollViewAsync.SetCols(1);
            }
            logScrollViewAsync.RemoveAll();
            logScrollViewAsync.SetDatas(0, logInfos.Count);
            logScrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/WarPath/", "Unit_WarPathLog"));
            logScrollViewAsync.SetHandler(SetLogUnitHandler);
        }

        void InitGuildRankView()
        {
            // myGuildRank holds 0 until a successful rank reply sets it.
            SetTextValue("TabGroup/Panel_Rank/Text_MyRank", myGuildRank);
            SetTextValue("TabGroup/Panel_Rank/Text_MyStage", "(" + Singleton<WarPathData>.Instance.GetCurStage() + "-" + Singleton<WarPathData>.Instance.GetCurIndex() + ")");            

            if (guildRankInfos==null)
            {
                return;
            }

            if (rankScrollViewAsync == null)
            {
                GameObject list = gameObject.transform.Find("TabGroup/Panel_Rank/List_Unit").gameObject;
                rankScrollViewAsync = list.AddComponent<ScrollViewAsync>();

                rankScrollViewAsync.SetCols(1);
            }
            rankScrollViewAsync.RemoveAll();
            rankScrollViewAsync.SetDatas(0, guildRankInfos.Count);
            rankScrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/WarPath/", "Unit_WarPathRankGuild"));
            rankScrollViewAsync.SetHandler(SetGuildRankUnitHandler);
        }

        void SetRecordUnitHandler(GameObject unit, object index)
        {
            // index arrives boxed and is cast back to int. The displayed rank is index + 1, so row
            // 0 shows rank 1.
            var info = recordInfos[(int)index];

            Sprite positionSprite = GameUtils.LoadSprite("UGUI/UI/Guild/img_guild_position_" + info.position);
            // A missing sprite is only logged, and the Image is still given the null sprite.
            if(positionSprite == null)
            {
                Debuger.Log(" positionSprite 图片为 null ：" + positionSprite);
            }

            unit.transform.Find("Img_Position").GetComponent<Image>().sprite = positionSprite;
            SetTextValue(unit, "Text_Rank", (int)index + 1);
            SetTextValue(unit, "Text_Name", info.player_name);
            SetTextValue(unit, "Text_Hurt", BigInteger.FormatNumStr(info.value));
        }

        void SetLogUnitHandler(GameObject unit, object index)
        {
            var info = logInfos[(int)index];
            SetTextValue(unit, "Text_Time", TimeUtils.ConvertTimeStampToDateTimeHMString(info.time));

            string log = String.Empty;
            // A kill entry shows the first and last entries of bossNum as a range: bossNum [3, 4,
            // 5] gives "3-5". Any other entry uses the first floor and the harm value.
            if (info.isKill == 1 && info.bossNum.Count > 0)
            {
                //  恭喜您，打死了（来自：{0}）[{1}-{2}]
                string logKill = Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Log_Desc_2");
                logKill = string.Format(logKill, info.name, info.bossNum[0] + "-" + info.bossNum[info.bossNum.Count - 1]);
                log = logKill;
            }
            else
            {
                //  您已对（来自：{0}）[{1}]层 造成 {2} 伤害
                string logHarm = Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Log_Desc_1");
                // harm gets a percent sign appended, so a harm of 12 is shown as "12%".
                logHarm = string.Format(logHarm, info.name, info.bossNum[0], info.harm + "%");
                log = logHarm;
            }
            SetTextValue(unit, "Text_Log", log);
        }

        void SetGuildRankUnitHandler(GameObject unit, object index)
        {
            var info = guildRankInfos[(int)index];
            var avatarSprite = GameUtils.LoadSprite("UGUI/UI/Guild/flag/guild_" + info.flag);
            unit.transform.Find("Img_Flag").GetComponent<Image>().sprite = avatarSprite;

            SetTextValue(unit, "Text_Rank", (int)index + 1);
            SetTextValue(unit, "Text_Name", info.name);
            // Formats stage and index as "(stage-index)": stage 3, index 17 shows "(3-17)".
            SetTextValue(unit, "Text_Stage", "(" + info.warpath_stage + "-" + info.warpath_index + ")");
        }

        void RefreshCDTime()
        {
            // One leftTime feeds both headers, so whichever view last set it decides what both
            // panels show.
            leftTime -= 1;
            SetTextValue("TabGroup/Panel_Rule/Panel_StageInfo/Text_Time", GameUtils.Sec2DHMS(leftTime));
            SetTextValue("TabGroup/Panel_Log/Panel_StageInfo/Text_Time", GameUtils.Sec2DHMS(leftTime));
        }

        void OnUpdateWarPath(WarPathBossInfo warPathBossInfo)
        {
            InitRuleView();
        }

        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        // 挑战BOSS
        void OnBtnChanllenge()
        {
            Debuger.Log("[OnBtnChanllenge]");
            SoundManager.Instance.PlayOneShot("ui_challenge");
            
            ReqestFight();            
        }
        
        /// <summary>
        /// The waiting popup stays up until on_S2C_WarPathStart closes it, which happens before ret
        /// is checked, so it also closes on failure.
        /// </summary>
        void ReqestFight()
        {
            // 请求服务器开始战斗
            C2S_WarPathStart c2s = new C2S_WarPathStart
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
            };
            NetManager.Instance.Send<C2S_WarPathStart>(c2s);

            Singleton<PopManager>.Instance.ShowWaiting();
        }
        
        void SetViewType(int viewType)
        {
        }

        // 规则
        void OnBtnTabRule(bool isOn)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            Debuger.Log("[OnBtnTaRule]");

            if (isOn)
            {
                SetViewType(VIEW_Rule);
            }
        }

        // 成员战绩
        void OnBtnTabRecord(bool isOn)
        {
            Debuger.Log("[OnBtnTabRecord]");
            SoundManager.Instance.PlayOneShot("ui_tab_click");

            if (isOn)
            {
                SetViewType(VIEW_MemberRank);
                LoadRecrodData();
            }
        }

        // 成员日志
        void OnBtnTabLog(bool isOn)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            Debuger.Log("[OnBtnTabLog]");

            if (isOn)
            {
                SetViewType(VIEW_MemberLog);
                LoadLogData();
            }
        }

        // 帮会排行
        void OnBtnTabRank(bool isOn)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            Debuger.Log("[OnBtnTabRank]");

            if (isOn)
            {
                SetViewType(VIEW_GuildRank);
                LoadGuildRankData();
            }
        }

        /**
         * 响应服务器消息
         */
        public void on_S2C_WarPathMemberRank(S2C_WarPathMemberRank data)
        {
            Debuger.Log("[on_S2C_WarPathMemberRank]");

            if (data.ret == 0)
            {
                // The server list is stored as is, and InitRecordView rebuilds the scroll view
                // from it.
                recordInfos = data.list;
                InitRecordView();
            }
        }

        /**
         * 战斗日志
         */
        public void on_S2C_WarPathLoadLog(S2C_WarPathLoadLog data)
        {
            Debuger.Log("[on_S2C_WarPathLoadLog]");
                       
            if (data.ret == 0)
            {
                logInfos = data.list;
                InitLogView();
            }            
        }

        /**
         * 战队排行
         */
        public void on_S2C_WarPathGuildRank(S2C_WarPathGuildRank data)
        {
            Debuger.Log("[on_S2C_WarPathGuildRank]");
                       
            if (data.ret == 0)
            {
                guildRankInfos = data.list;
                myGuildRank = data.my_guild_rank;
                InitGuildRankView();
            }            
        }

        /**
         * StartWarPath
         */
        public void on_S2C_WarPathStart(S2C_WarPathStart data)
        {
            Debuger.Log("[on_S2C_WarPathStart]");
            Singleton<PopManager>.Instance.CloseWaiting();

            if (data.ret == 0)
            {
                // On success the panels close first, then the local challenge count goes up, and
                // the level fight ends before the war-path fight starts.
                CloseView();

                // 更新挑战次数
                Singleton<WarPathData>.Instance.AddBossChanllangeTimes();

                Singleton<FightManager>.Instance.LevelFightEnd();
                Singleton<FightManager>.Instance.WarPathFightStart();
            }            
        }

        /// <summary>
        /// Closes only this panel without the normal close sound, then every guild view, then pops
        /// UIActivity off the UI layer.
        /// </summary>
        void CloseView()
        {
            CloseSelfOnly();
            Singleton<GuildData>.Instance.CloseAllGuildView();
            GlobalVar.LayerUI.PopPanel<UIActivity>();
        }
    }
        


}
