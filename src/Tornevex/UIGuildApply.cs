/*
 * Shows the guild's pending join applications, lets the viewer accept, refuse or inspect each
 * applicant, and lets them edit the auto-accept level and toggle. OnInit is expected to supply the
 * member count first. OnStart then requests the list, and its reply fills guildApplyInfos and
 * calls InitView, which builds the rows and starts a one-second timer. Accept and refuse send the
 * same request with state 1 or 2, and the reply marks the matching entry with cd_time -1 and
 * removes its row. Closing stops the timer and raises a guild detail update only if someone was
 * accepted.
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuildApply : UIPanel
    {
        /// <summary>
        /// Filled from the server's apply-list reply. Rows are looked up by their position in this
        /// list, and handled entries are marked with cd_time -1 rather than taken out of it.
        /// </summary>
        private List<GuildApplyInfo> guildApplyInfos;
        /// <summary>
        /// Guild size passed to OnInit and raised by one for each accepted application. OnBtnAgree
        /// compares it with the cap for the guild's level before sending an accept request.
        /// </summary>
        private int memberCount = 0;
        /// <summary>
        /// Set once any acceptance succeeds, so that closing the panel dispatches the guild detail
        /// update.
        /// </summary>
        private bool isAgreeSomeone = false;
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Repeating one-second timer started in InitView and stopped in OnBtnClose.
        /// </summary>
        private Timer timer;

        public UIGuildApply()
        {
        }

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Guild/";
            this.prefab_name = "UIGuildApply";
        }

        protected override void BindListeners()
        {
            this.BindListener("Btn_Close", new Action(this.OnBtnClose));
            this.gameObject.transform.Find("Input_AutoLevel").GetComponent<InputField>().onEndEdit.AddListener(new UnityAction<string>(this.OnInputAutoLevel));
            this.BindListener("CheckBox_Auto", new Action(this.OnBtnSetAuto));
        }

        /// <summary>
        /// If this is never called, memberCount stays 0 and the cap check in OnBtnAgree compares
        /// against zero.
        /// </summary>
        public virtual void OnInit(int memberCount)
        {
            Debuger.Log("[UIGuildApply OnInit]");
            this.memberCount = memberCount;
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildApply] OnStart");
            Debuger.Log("[UIGuildApply] C2S_GuildLoadInfo");
            // The panel stays empty until the reply reaches on_S2C_GuildLoadApplyList, which
            // stores the list and builds the view.
            C2S_GuildLoadApplyList gameStart = new C2S_GuildLoadApplyList
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildLoadApplyList>(gameStart);
        }

        private void InitView()
        {
            // Without guild info, the settings and list are left unbuilt and no timer is started,
            // so RefreshCDTime never runs from the timer.
            if (Singleton<GuildData>.Instance.guildInfo == null)
            {
                return;
            }
            int auto_level = Singleton<GuildData>.Instance.guildInfo.auto_level;
            int is_auto = Singleton<GuildData>.Instance.guildInfo.is_auto;
            InputField component = this.gameObject.transform.Find("Input_AutoLevel").GetComponent<InputField>();
            component.text = string.Concat(auto_level, string.Empty);
            // Any is_auto value other than 1 leaves the toggle off.
            this.gameObject.transform.Find("CheckBox_Auto").GetComponent<Toggle>().isOn = (is_auto == 1 ? true : false);
            GameObject gameObject = this.gameObject.transform.Find("List_Unit").gameObject;
            // One column with no spacing. The handler's index is used as a position into
            // guildApplyInfos.
            this.scrollViewAsync = gameObject.AddComponent<ScrollViewAsync>();
            this.scrollViewAsync.RemoveAll();
            Vector2 vector2 = new Vector2
            {
                x = 0f,
                y = 0f
            };
            this.scrollViewAsync.SetSpacing(vector2);
            this.scrollViewAsync.SetCols(1);
            this.scrollViewAsync.SetDatas(0, this.guildApplyInfos.Count);
            this.scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Guild/", "Unit_GuildApply"));
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetUnitHandler));
            // Ticks every second to recount the cooldown shown on each row.
            this.timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, delegate (int callTimes)
            {
                this.RefreshCDTime();
            }, true);
        }

        /// <summary>
        /// Fills one row and binds its three buttons to the applicant's player_id, which the
        /// closures capture. The time labels start hidden. When the last row is filled,
        /// RefreshCDTime runs at once, so rows with a running cooldown show their time without
        /// waiting for the next tick.
        /// </summary>
        private void SetUnitHandler(GameObject unit, object index)
        {
            GuildApplyInfo guildApplyInfo = this.guildApplyInfos[(int)index];
            UIPanel.SetTextValue(unit, "Text_Name", guildApplyInfo.player_name);
            UIPanel.SetTextValue(unit, "Text_MaxLevel", string.Concat(guildApplyInfo.max_level, string.Empty));
            unit.transform.Find("Text_Time").gameObject.SetActive(false);
            unit.transform.Find("Text_Desc_Time").gameObject.SetActive(false);
            UIPanel.BindListener(unit.transform.Find("Btn_ViewDetail"), () => this.OnBtnViewPlayer(guildApplyInfo.player_id));
            UIPanel.BindListener(unit.transform.Find("Btn_Agree"), () => this.OnBtnAgree(guildApplyInfo.player_id));
            UIPanel.BindListener(unit.transform.Find("Btn_Refuse"), () => this.OnBtnRefuse(guildApplyInfo.player_id));
            if ((int)index >= this.guildApplyInfos.Count - 1)
            {
                this.RefreshCDTime();
            }
        }

        /// <summary>
        /// Only entries with a positive cd_time take part. The remaining time is cd_time minus
        /// server time minus one. With cd_time 1000 and server time 940, the row shows Sec2HMS(59).
        /// At server time 999 the result is 0, so the entry is set to -1 and its row removed, and
        /// later ticks skip it.
        /// </summary>
        private void RefreshCDTime()
        {
            int serverTime = Singleton<TimeUtils>.Instance.serverTime;
            for (int i = 0; i < this.guildApplyInfos.Count; i++)
            {
                GuildApplyInfo guildApplyInfo = this.guildApplyInfos[i];
                if (guildApplyInfo.cd_time > 0)
                {
                    int cdTime = guildApplyInfo.cd_time - serverTime - 1;
                    if (cdTime <= 0)
                    {
                        guildApplyInfo.cd_time = -1;
                        this.scrollViewAsync.Remove(i);
                    }
                    else
                    {
                        this.scrollViewAsync.GetUnit(i).transform.Find("Text_Time").gameObject.SetActive(true);
                        this.scrollViewAsync.GetUnit(i).transform.Find("Text_Desc_Time").gameObject.SetActive(true);
                        string hms = GameUtils.Sec2HMS(cdTime);
                        UIPanel.SetTextValue(this.scrollViewAsync.GetUnit(i), "Text_Time", hms);
                    }
                }
            }
        }

        private void OnBtnViewPlayer(long player_id)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log(string.Concat("[OnBtnViewPlayer]   player_id:", player_id));
            GlobalVar.LayerUI.PushPanel<UIRankUser>(new object[] { player_id });
        }

        private void OnBtnAgree(long player_id)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log(string.Concat("[OnBtnAgree]   player_id:", player_id));
            // The accept is refused locally with tip 2411 when the guild is already at the size
            // its level allows. For example, with a cap of 30 and memberCount 30, nothing is sent.
            int maxNumByLevel = GuildLevel_info.GetMaxNumByLevel(Singleton<GuildData>.Instance.guildInfo.guild_level);
            if (this.memberCount >= maxNumByLevel)
            {
                Singleton<PopManager>.Instance.ShowRetTip(2411, null);
                return;
            }
            Debuger.Log("[UIGuildApply] C2S_GuildDisposeApply");
            // state 1 means accept. on_S2C_GuildDisposeApply reads the same value back from the
            // reply to tell accept from refuse.
            C2S_GuildDisposeApply guildDisposeApply = new C2S_GuildDisposeApply
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                player_id = player_id,
                state = 1,
                guild_id = Singleton<GuildData>.Instance.guildInfo.id
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildDisposeApply>(guildDisposeApply);
        }

        private void OnBtnRefuse(long player_id)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log(string.Concat("[OnBtnRefusePlayer]   player_id:", player_id));
            Debuger.Log("[UIGuildApply] C2S_GuildDisposeApply");
            // state 2 marks a refusal, and no member cap is checked for it.
            C2S_GuildDisposeApply guildDisposeApply = new C2S_GuildDisposeApply
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                player_id = player_id,
                state = 2,
                guild_id = Singleton<GuildData>.Instance.guildInfo.id
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildDisposeApply>(guildDisposeApply);
        }

        private void OnInputAutoLevel(string input)
        {
            Debuger.Log("[OnInputAutoLevel]");
            int num;
            // Text that does not parse as an int is ignored, which leaves both the local data and
            // the server setting unchanged.
            if (!int.TryParse(input, out num))
            {
                return;
            }
            // Local guild info is changed before the server answers, and on_S2C_GuildSetApplyLevel
            // does not look at the reply.
            Singleton<GuildData>.Instance.guildInfo.auto_level = num;
            Debuger.Log("[UIGuildApply] C2S_GuildSetApplyLevel");
            C2S_GuildSetApplyLevel guildSetApplyLevel = new C2S_GuildSetApplyLevel
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                max_level = num
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildSetApplyLevel>(guildSetApplyLevel);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Singleton<TimeUtils>.Instance.StopTimer(this.timer);
            // Other views are told to reload guild detail only if at least one application was
            // accepted while the panel was open.
            if (this.isAgreeSomeone)
            {
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_DETAIL_UPDATE, null);
            }
            this.CloseSelf();
        }

        private void OnBtnSetAuto()
        {
            SoundManager.Instance.PlayOneShot("ui_view_switch");
            // Reads the toggle's new state and mirrors it into local guild info as 1 or 0 before
            // sending the same value to the server.
            bool isOn = this.FindObject("CheckBox_Auto").GetComponent<Toggle>().isOn;
            Singleton<GuildData>.Instance.guildInfo.is_auto = (isOn ? 1 : 0);
            Debuger.Log("[UIGuildApply] C2S_GuildSetApplyAuto");
            C2S_GuildSetApplyAuto guildSetApplyAuto = new C2S_GuildSetApplyAuto
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                state = (!isOn ? 0 : 1)
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildSetApplyAuto>(guildSetApplyAuto);
        }

        public void on_S2C_GuildLoadApplyList(S2C_GuildLoadApplyList data)
        {
            Debuger.Log("[on_S2C_GuildLoadApplyList]");
            this.guildApplyInfos = data.list;
            this.InitView();
        }

        public void on_S2C_GuildSetApplyLevel(S2C_GuildSetApplyLevel data)
        {
            Debuger.Log("[on_S2C_GuildSetApplyLevel]");
        }

        public void on_S2C_GuildSetApplyAuto(S2C_GuildSetApplyAuto data)
        {
            Debuger.Log("[on_S2C_GuildSetApplyAuto]");
        }

        public void on_S2C_GuildDisposeApply(S2C_GuildDisposeApply data)
        {
            Debuger.Log("[on_S2C_GuildDisposeApply]");
            // Only a zero ret counts as success. Any other result leaves the list, the rows and
            // memberCount unchanged.
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
                if (data.state == 1)
                {
                    // Raising memberCount here means later accepts are checked against the new
                    // size.
                    this.isAgreeSomeone = true;
                    this.memberCount++;
                    // Only the first row with a matching player_id is removed. Setting cd_time to
                    // -1 keeps RefreshCDTime from treating it as counting down.
                    for (int i = 0; i < this.guildApplyInfos.Count; i++)
                    {
                        GuildApplyInfo guildApplyInfo = this.guildApplyInfos[i];
                        if (guildApplyInfo.player_id != data.player_id)
                        {
                            continue;
                        }
                        guildApplyInfo.cd_time = -1;
                        this.scrollViewAsync.Remove(i);
                        break;
                    }
                }
                else if (data.state == 2)
                {
                    for (int j = 0; j < this.guildApplyInfos.Count; j++)
                    {
                        GuildApplyInfo guildApplyInfo1 = this.guildApplyInfos[j];
                        if (guildApplyInfo1.player_id != data.player_id)
                        {
                            continue;
                        }
                        guildApplyInfo1.cd_time = -1;
                        this.scrollViewAsync.Remove(j);
                        break;
                    }
                }
            }
        }
    }
}
