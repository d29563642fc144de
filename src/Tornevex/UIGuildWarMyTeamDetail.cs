/*
 * Shows the player's guild war teams as rows in a scroll view and lets each row start a march,
 * revive a lost team or open team editing. OnInit stores the mode and target city, then builds the
 * list. The scroll view calls SetUnitHandler for each row, which fills in cards, stats, status
 * text and buttons and records that row's countdown in leftTimes. A one-second timer then counts
 * those values down and rewrites the row's time text. Button handlers send requests through
 * NetManager, and the server replies and the team push event redraw one row, using row = team
 * index - 1.
 */
using cs;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Tornevex
{
    public  class UIGuildWarMyTeamDetail : UIPanel   
    {
        /// <summary>
        /// Handle returned by the repeating one-second timer that InitView starts to drive
        /// RefreshCDTime.
        /// </summary>
        Timer timer;
        /// <summary>
        /// Created on the first InitView and kept afterwards; later calls only clear and refill it.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// When true, the panel is opened to pick a team to send to targetCityId: Go buttons appear
        /// according to team status and the edit button stays hidden.
        /// </summary>
        private bool isTypeGo =false;
        /// <summary>
        /// An empty value means there is no target, so free teams get no Go button and no travel
        /// estimate.
        /// </summary>
        private string targetCityId = String.Empty;
        List<int> leftTimes = new List<int>();
        

        /// <summary>
        /// Fills leftTimes with five zeros so SetUnitHandler can assign leftTimes[row] directly
        /// without growing the list.
        /// </summary>
        public UIGuildWarMyTeamDetail()
        {
            leftTimes = new List<int>() {0,0,0,0,0};
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarMyTeamDetail";
        }

        protected override void BindListeners()
        {
            this.BindListener("Btn_Close", OnBtnClose);
            Singleton<EventManager>.Instance.AddListener(gameObject,EM_Event.EVT_GUILDWAR_PUSH_TEAM_INFO,(value)=>
            {
                OnRefreshTeamInfo((cs.GuildWarTeamSimpleInfo)value);
            });
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildWarMyTeamDetail] OnStart");
        }

        /// <summary>
        /// Entry point after the panel is pushed; each call stores the mode and target and rebuilds
        /// the whole list.
        /// </summary>
        public virtual void OnInit(bool isTypeGo = false,string targetCityId ="")
        {
            Debuger.Log("[UIGuildWarMyTeamDetail OnInit]");
            this.isTypeGo = isTypeGo;
            this.targetCityId = targetCityId;
            LoadData();
        }

        private void LoadData()
        {
            InitView();
        }

        /// <summary>
        /// Lays out one column of rows, one per team returned by GetMyTeamSimpleInfos.
        /// SetUnitHandler reads that list again by row index when it fills each row.
        /// </summary>
        private void InitView()
        {
            // Updates the token counter first, so it is current even when there are no teams.
            UpadateHorn();
            List<GuildWarTeamSimpleInfo> allTeamInfos = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfos();
            if (scrollViewAsync == null)
            {
                GameObject content = gameObject.transform.Find("List_Unit").gameObject;
                scrollViewAsync = content.AddComponent<ScrollViewAsync>();
                Vector2 space = new Vector2();
                space.x = 0;
                space.y = 0;
                scrollViewAsync.SetSpacing(space); //单元间隔
                scrollViewAsync.SetCols(1); //有多少列
                
            }
            // Clears rows left from an earlier OnInit before the new row count is set.
            scrollViewAsync.RemoveAll(); //移除滚动单元
            scrollViewAsync.SetDatas(0, allTeamInfos.Count); //设置数据
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/GuildWar/", "Unit_GuildWarTeamDetail")); //预制路径
            scrollViewAsync.SetHandler(SetUnitHandler); //单个滚动单元回调 
            scrollViewAsync.Sort(false);
            // Repeats every second for the life of the panel object. Each tick only touches rows
            // whose leftTimes entry is still positive.
            timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, (callTimes) =>
            {
                RefreshCDTime();
            }, true);
        }

        private void UpadateHorn()
        {
            // Shows current tokens over the configured maximum, e.g. 2 tokens with a max of 5
            // gives "2/5".
            int toalTokenNum = GameConst_info.GetIntValue("GUILD_WAR_TOKEN_MAX_NUM");
            SetTextValue("Panel_Horn/Tex_Horn",Singleton<GuildWarData>.Instance.GetTokenNum()+"/"+toalTokenNum);
        }

        /// <summary>
        /// Fills one recycled row. index is the scroll row, and teamInfo.index is the team number
        /// shown in the title and passed to the buttons. Every widget is set on every call, because
        /// Refresh hands back a row object that still holds the previous team's state.
        /// </summary>
        private void SetUnitHandler(GameObject unit, object index)
        {
            List<GuildWarTeamSimpleInfo> allTeamInfos = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfos();
            GuildWarTeamSimpleInfo teamInfo = allTeamInfos[(int)index];
            int teamIndex = teamInfo.index;
            List<CardSimpleInfo> carInfos = teamInfo.cardlist;
            string teamTitleText = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Index");
            SetTextValue(unit, "Img_Bg_TeamId/Text_TeamId", teamTitleText + teamIndex);
            // A null cardlist is treated as empty, so all five slots show the empty placeholder
            // instead of throwing.
            if (carInfos == null || carInfos.Count == 0)
            {
                carInfos = new List<CardSimpleInfo>();
            }

            // Slots are numbered 1 to 5 and slot i shows card i-1. With 3 cards, slots 1-3 show
            // icons and slots 4-5 show Icon_Empty.
            for (int i = 1; i <= 5; i++)
            {
                if (i <= carInfos.Count)
                {
                    UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Card").SetActive(true);
                    UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Empty").SetActive(false);
                    IconCardUtil iconCard = UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Card").GetComponent<IconCardUtil>();
                    // The icon component is added on first use and reused on later refills of the
                    // same row.
                    if (iconCard == null)
                    {
                        iconCard = UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Card").AddComponent<IconCardUtil>();
                    }
                    var cardInfo = carInfos[i - 1];
                    iconCard.cardId = cardInfo.id;
                    iconCard.SetConfigData(cardInfo.id);
                    iconCard.SetLevel(cardInfo.level);
                    iconCard.SetTalent(cardInfo.talent);
                    iconCard.SetCheck(false);

                    // Cards of a lost team are grayed. The else branch ungrays them, because a
                    // reused row may have been gray for another team.
                    if (teamInfo.status == Tornevex.EM_GuildWarTeamStatus.TEAM_LOST)
                    {
                        GameUtils.GrayObject(iconCard.gameObject);
                    }
                    else
                    {
                        GameUtils.UnGrayObject(iconCard.gameObject);
                    }
                }
                else
                {
                    UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Card").SetActive(false);
                    UIPanel.FindObject(unit, "Container_CardIcon" + i + "/Icon_Empty").SetActive(true);
                }
            }

            int serverTime = Singleton<TimeUtils>.Instance.serverTime;
            int leftCDTime = 0;
            // A team in TEAM_INIT state shows zero power, morale text for 0, blank position,
            // status and time, and only the edit button, which go mode hides again.
            if(teamInfo.status == EM_GuildWarTeamStatus.TEAM_INIT)
            {
                SetTextValue(unit, "Tex_Power",0);
                string moraleText = Singleton<GuildWarData>.Instance.GetMoraleText(0);
                SetTextValue(unit, "Tex_Morale",moraleText);
                SetTextValue(unit,"Text_Position",string.Empty);
                SetTextValue(unit,"Text_Status",string.Empty);
                SetTextValue(unit,"Text_TimeDesc",string.Empty);
                unit.transform.Find("Btn_Go").gameObject.SetActive(false);
                unit.transform.Find("Btn_Relife").gameObject.SetActive(false);

                unit.transform.Find("Btn_EditTeam").gameObject.SetActive(true);
                if (isTypeGo)
                {
                    unit.transform.Find("Btn_EditTeam").gameObject.SetActive(false);
                }
                 
            }
            else
            {
                // Hides all three buttons first; the status branches below re-enable only the one
                // that applies.
                unit.transform.Find("Btn_Go").gameObject.SetActive(false);
                unit.transform.Find("Btn_Relife").gameObject.SetActive(false);
                unit.transform.Find("Btn_EditTeam").gameObject.SetActive(false);

                SetTextValue(unit, "Tex_Power",teamInfo.fight_value);
                string moraleText = Singleton<GuildWarData>.Instance.GetMoraleText(teamInfo.morale);
                SetTextValue(unit, "Tex_Morale",moraleText);
                SetTextValue(unit, "Text_Position", teamInfo.to_city);
                SetTextValue(unit, "Text_Status", string.Empty);
                SetTextValue(unit, "Text_TimeDesc", string.Empty);
                SetTextValue(unit,"Text_Title_Position",Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Position_Now"));
                
                // Both free states get the same handling. In go mode with a target, the row either
                // shows a disabled Go button, shows an enabled Go button with a travel estimate,
                // or says the target can't be reached.
                if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_BASE_FREE || teamInfo.status == EM_GuildWarTeamStatus.TEAM_CITY_FREE)
                {
                    if (isTypeGo)
                    {
                        if ( !targetCityId.Equals(String.Empty))
                        {
                            // The team already stands in the target city, so Go is shown but
                            // cannot be clicked.
                            if (targetCityId == teamInfo.to_city)
                            {
                                unit.transform.Find("Btn_Go").gameObject.SetActive(true);
                                unit.transform.Find("Btn_Go").GetComponent<Button>().interactable = false;
                            }
                            else
                            {
                                // An empty path list means the target can't be reached from the
                                // team's current city.
                                List<string> path = Singleton<GuildWarData>.Instance.GetBestPath(teamInfo.to_city, targetCityId); 
                                if (path.Count > 0)
                                {
                                    unit.transform.Find("Btn_Go").gameObject.SetActive(true);
                                    unit.transform.Find("Btn_Go").GetComponent<Button>().interactable = true;
                                    
                                    // The number of moves is the path length minus one. A 3-city
                                    // path with a configured move time of 30 gives 30 * 2 = 60
                                    // seconds.
                                    int allTime = GameConst_info.GetIntValue("GUILD_WAR_MOVING_TIME")*(path.Count-1);
                                    // The estimate is written once. leftCDTime stays 0 for free
                                    // teams, so the timer never ticks it.
                                    SetUnitLeftTime(unit,teamInfo,allTime);
                                }
                                else
                                {
                                    SetUnitTimeDesc(unit, Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Cant_Reach_Short"));
                                }
                                    
                            }
                        }    
                    }
                    
                    SetTextValue(unit,"Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Status_Free"));
                }
                else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_RELIFE_CD)
                {
                    // While waiting to revive, the team can't move; in go mode its Go button is
                    // visible but disabled.
                    if (isTypeGo)
                    {
                        unit.transform.Find("Btn_Go").gameObject.SetActive(true);
                        unit.transform.Find("Btn_Go").GetComponent<Button>().interactable = false;
                    }
                    SetTextValue(unit,"Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Status_Waiting"));
                }
                else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_FIGHTING || teamInfo.status == EM_GuildWarTeamStatus.TEAM_CITY_FIGHTING)
                {
                    // Fighting teams, in the field or in a city, likewise get a disabled Go button
                    // in go mode.
                    if (isTypeGo)
                    {
                        unit.transform.Find("Btn_Go").gameObject.SetActive(true);
                        unit.transform.Find("Btn_Go").GetComponent<Button>().interactable = false;
                    }
                    SetTextValue(unit,"Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Status_Fighting"));
                }
                else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_MOVING)
                {
                    if (isTypeGo)
                    {
                        unit.transform.Find("Btn_Go").gameObject.SetActive(true);
                        unit.transform.Find("Btn_Go").GetComponent<Button>().interactable = false;
                    }
                    SetTextValue(unit,"Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Status_Moving"));
                    SetTextValue(unit,"Text_Title_Position",Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Position_Moving"));
                    // Seconds until arrival. SetUnitHandler leaves the time text blank, so the
                    // timer writes it on its first tick. A value of 0 or below is never ticked, so
                    // no arrival text is shown.
                    leftCDTime = teamInfo.arrive_time - serverTime;
                }
                else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_LOST)
                {
                    // Only lost teams get the revive button, and it is shown whether or not the
                    // panel is in go mode.
                    unit.transform.Find("Btn_Relife").gameObject.SetActive(true);
                    SetTextValue(unit,"Text_Status", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Status_Die"));
                    // Seconds until the lost team can revive, counted down by the timer the same
                    // way as arrival time.
                    leftCDTime = teamInfo.die_time - serverTime;
                }    
            }

            // Stores this row's countdown. All states other than moving and lost store 0, so a
            // reused row stops ticking a previous team's timer.
            leftTimes[(int)index] = leftCDTime;

            // Clears old handlers because the same row object is refilled on every Refresh.
            // Without this, one click would fire a request for every team the row has shown.
            unit.transform.Find("Btn_Go").GetComponent<Button>().onClick.RemoveAllListeners();
            unit.transform.Find("Btn_Relife").GetComponent<Button>().onClick.RemoveAllListeners();
            unit.transform.Find("Btn_EditTeam").GetComponent<Button>().onClick.RemoveAllListeners();
            // The lambdas capture the team number, not the row index, because the handlers look
            // teams up with GetMyTeamSimpleInfoByIndex.
            BindListener(unit.transform.Find("Btn_Go"), () => OnBtnGo((int)teamIndex));
            BindListener(unit.transform.Find("Btn_Relife"), () => OnBtnRelife((int)teamIndex));
            BindListener(unit.transform.Find("Btn_EditTeam"), () => OnBtnEditTeam((int)teamIndex));
        }


        /// <summary>
        /// Writes the time text for free, moving and lost teams; any other status leaves the text
        /// as it is. Free teams always get an estimate. Moving and lost teams switch to a fixed
        /// "arrived" or "can revive" text once leftTime reaches 0.
        /// </summary>
        private void SetUnitLeftTime(GameObject unit, GuildWarTeamSimpleInfo teamInfo,int leftTime)
        {
            if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_BASE_FREE || teamInfo.status == EM_GuildWarTeamStatus.TEAM_CITY_FREE)
            {
                string time = GameUtils.Sec2One(leftTime);
                string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Free_Calc_Arrive_Time");
                text = string.Format(text, time);
                SetUnitTimeDesc(unit,text);
            }    
            else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_MOVING)
            {
                if (leftTime <= 0)
                {
                    string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Time_Arrive");
                    SetUnitTimeDesc(unit, text);
                }
                else
                {
                    string time = GameUtils.Sec2One(leftTime);
                    string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Move_Calc_Arrive_Time");
                    text = string.Format(text, time);
                    SetUnitTimeDesc(unit, text);
                }
            }
            else if (teamInfo.status == EM_GuildWarTeamStatus.TEAM_LOST)
            {
                if (leftTime <= 0)
                {
                    string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Time_Relife");
                    SetUnitTimeDesc(unit, text);
                }
                else
                {
                    string time = GameUtils.Sec2One(leftTime);
                    string text = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Team_Move_Calc_Relife_Time");
                    text = string.Format(text, time);
                    SetUnitTimeDesc(unit, text);    
                }
            }
        }

        private void SetUnitTimeDesc(GameObject unit,string desc)
        {
            SetTextValue(unit, "Text_TimeDesc",  desc);
        }

        /// <summary>
        /// Trace: a row holding 2 shows a 1-second countdown on the next tick. On the tick after
        /// that it reaches 0 and shows the arrived or revive text. After that the row is skipped.
        /// </summary>
        private void RefreshCDTime()
        {

            for (int i = 0; i < leftTimes.Count; i++)
            {
                if (leftTimes[i] > 0)
                {
                    leftTimes[i] -= 1;
                    // Row i is mapped to team index i + 1, matching the index - 1 used to find a
                    // row from a team.
                    SetUnitLeftTime(scrollViewAsync.GetUnit(i), Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(i + 1), leftTimes[i]);
                }
            }

        }

        /// <summary>
        /// The panel closes right after C2S_GuildWarGo is called, even when that call only shows
        /// the unreachable tip and sends nothing.
        /// </summary>
        private void OnBtnGo(int teamIndex)
        {
            SoundManager.Instance.PlayOneShot("ui_go");
            
            Debuger.Log("[UIGuildWarMyTeamDetail OnBtnGo]");
            
            C2S_GuildWarGo(teamIndex);
            
            CloseSelf();
        }

       
        /// <summary>
        /// Asks for confirmation before reviving. The tip shows either the money cost, when no
        /// tokens are left, or the token count out of the maximum. The request is sent from the
        /// confirm callback.
        /// </summary>
        private void OnBtnRelife(int teamIndex)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            
            Debuger.Log("[UIGuildWarMyTeamDetail OnBtnRelife]");
            
            // With no tokens left, reviving costs money; GetTeamRebuildMoneyCost gives the amount
            // for this team.
            if (Singleton<GuildWarData>.Instance.GetTokenNum() <= 0)
            {
                int money = Singleton<GuildWarData>.Instance.GetTeamRebuildMoneyCost(teamIndex);
                string moneyCostTipText = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Horn_Not_Enough_Tip");
                moneyCostTipText = string.Format(moneyCostTipText, money);
                Singleton<PopManager>.Instance.ShowTip(moneyCostTipText, (result) =>
                {
                    
                    // The request goes out only if MoneyData reports that the money was deducted.
                    if (Singleton<MoneyData>.Instance.CostMoney(money))
                    {
                        C2S_GuildWarGatherCD(teamIndex,money);
                    }
                }, null);
            }
            else
            {
                // The token path sends a money amount of 0; C2S_GuildWarGatherCD then picks the
                // token type because tokens remain.
                int money = 0;
                string tokenCanUseText = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Horn_Enough_Tip");
                tokenCanUseText = string.Format(tokenCanUseText, Singleton<GuildWarData>.Instance.GetTokenNum(),GameConst_info.GetIntValue("GUILD_WAR_TOKEN_MAX_NUM"));
                Singleton<PopManager>.Instance.ShowTip(tokenCanUseText, (result) =>
                {
                    C2S_GuildWarGatherCD(teamIndex,money);
                }, null);
            }
        }

        private void OnBtnEditTeam(int teamIndex)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            
            Debuger.Log("[UIGuildWarMyTeamDetail OnBtnEditTeam]");
            // Opens the team editor for the guild war fight type, passing this team number and
            // EditTeamCallback.
            PushPanel<UITeamEdit>(EM_FightType.GUILD_WAR,new UITeamEdit.CallBack(EditTeamCallback),teamIndex,false);
        }
        private void EditTeamCallback(int team_index)
        {
        }
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarMyTeamDetail OnBtnClose]");
            CloseSelf();
        }
        
        /// <summary>
        /// Pushed team info redraws only that team's row, at team index - 1.
        /// </summary>
        private void OnRefreshTeamInfo(GuildWarTeamSimpleInfo teamInfo)
        {
            scrollViewAsync.Refresh(teamInfo.index-1,false);
        }
        
        
        
        
        private void C2S_GuildWarGo(int teamIndex)
        {

            // Looks up the team by number to get its current city and server team_id.
            GuildWarTeamSimpleInfo teamInfo = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(teamIndex);
            string path = Singleton<GuildWarData>.Instance.GetGoPathString(teamInfo.to_city, targetCityId);
            // An empty path string means there is no route, so the player sees a tip and no
            // request is sent.
            if (path == string.Empty)
            {
                Singleton<PopManager>.Instance.ShowTip(Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_City_Cant_Reach"));
            }
            else
            {
                Debuger.Log("[UIGuildWarMyTeamDetail] C2S_GuildWarGo");
                // The request carries the target city, the route string from GuildWarData and the
                // team's server id. oseq and tm are copied from NetManager.
                C2S_GuildWarGo data = new C2S_GuildWarGo
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    target_city = targetCityId,
                    way =path,
                    teamId = teamInfo.team_id
                };
                Singleton<NetManager>.Instance.Send(data);
            }
            
        }
        private void C2S_GuildWarGatherCD(int teamIndex,int money)
        {
            // Pays for the revive with a token when any remain, otherwise with the given money
            // amount. The token count is lowered locally before the request is sent, and the
            // counter text is refreshed only when the success reply arrives.
            GuildWarTeamSimpleInfo teamInfo = Singleton<GuildWarData>.Instance.GetMyTeamSimpleInfoByIndex(teamIndex);
            //0 钱 1 叶子
            int type = Singleton<GuildWarData>.Instance.GetTokenNum()>0?1:0;
            if (type == 1)
            {
                // Takes one token from the local count right away, before any server reply.
                Singleton<GuildWarData>.Instance.ReduceTokenNum(1);
            }
            Debuger.Log("[UIGuildWarMyTeamDetail] C2S_GuildWarGatherCD");
            C2S_GuildWarGatherCD data = new C2S_GuildWarGatherCD
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                team_id = teamInfo.team_id,
                type = type,
                money_num = money,
                team_index = teamIndex
            };
            Singleton<NetManager>.Instance.Send(data); 
        }


        /// <summary>
        /// Server reply to a team change. Only a successful reply (ret 0) that carries team info
        /// redraws that team's row.
        /// </summary>
        public void on_S2C_GuildWarGroupChange(S2C_GuildWarGroupChange data)
        {
            Debuger.Log("[UIGuildWarMyTeamDetail] [on_S2C_GuildWarGroupChange]");
            if (data.ret == 0 && data.teamSimpleInfo != null)
            {
                scrollViewAsync.Refresh(data.teamSimpleInfo.index-1,false);
            }
        }
        
        /// <summary>
        /// After a successful revive, redraws the team's row and the token counter, since a token
        /// may have been spent.
        /// </summary>
        public void on_S2C_GuildWarGatherCD(S2C_GuildWarGatherCD data)
        {
            Debuger.Log("[UIGuildWarMyTeamDetail] [on_S2C_GuildWarGatherCD]");
            if (data.ret == 0)
            {
                scrollViewAsync.Refresh(data.team_index-1,false);
                UpadateHorn();
            }
        }
    }
}
