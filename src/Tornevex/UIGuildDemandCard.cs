/*
 * Runs the guild card-request panel: it asks the server for the panel's data, and only when the
 * reply arrives does it fill in the player's own request, the list of other members' requests and
 * a once-per-second countdown timer. The request button opens UIGuildDemandCardSelect, which
 * reports the picked card back through EVT_GUILD_CARD_SELECT; the request is then sent, and a
 * successful reply reloads the whole panel. Sending and claiming update the shown values and local
 * data before the server replies. The server-reply handlers act only when ret is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIGuildDemandCard : UIPanel
    {
        /// <summary>
        /// The player's own request, as sent by the server. It decides the state of the claim and
        /// request buttons and the countdown to the next request.
        /// </summary>
        private cs.GuildCardInfo myGuildCardInfo;
        /// <summary>
        /// Other members' requests, one per list row. The row handler and the countdown loop both
        /// index into this list, and both use the same indices as the scroll view.
        /// </summary>
        private List<cs.GuildCardInfo> guildCardInfos;

        private Timer timer;
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Unix-style second timestamp of the next midnight, taken from TimeUtils each time the
        /// view is rebuilt. UpdateCdTime counts down to it.
        /// </summary>
        private int nextDemandTime;

        public UIGuildDemandCard()
        {
        }
        
        protected override void InitPrefabPath()
        {            
            prefab_path = "UI/Guild/";
            prefab_name = "UIGuildDemandCard";
        }
        
        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);   
            BindListener("Btn_ViewLog", OnBtnViewLog);   
            BindListener("Panel_MyInfo/Btn_Demand", OnBtnDemand);   
            BindListener("Panel_MyInfo/Btn_Claim", OnBtnClaim);


            // The select panel dispatches the chosen card id as a boxed object, so the cast to int
            // needs the dispatched value to be an int.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_GUILD_CARD_SELECT, delegate(object value)
            {
                OnCardSelect((int) value);
            });
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIGuildDemandCard OnInit]");
            virtualParent = GlobalVar.LayerMenu;
            // Nothing is drawn here. The view is built in on_S2C_GuildLoadDemandCardPanel once the
            // reply arrives.
            loadData();
        }
        
        private void loadData()
        {
            C2S_GuildLoadDemandCardPanel msgloaddemand = new C2S_GuildLoadDemandCardPanel
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_id = Singleton<GuildData>.Instance.GetGuildId(),
            };
            Singleton<NetManager>.Instance.Send(msgloaddemand);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildDemandCard] OnStart");
        }
        
        private void InitView()
        {
            // Set before the timer starts, so the first tick already has a target to count down
            // to.
            nextDemandTime = Singleton<TimeUtils>.Instance.GetNext0AMTimeStamp();
            
            initMyDemandCardMyInfo();
            initScrollViewList();
            
            // InitView runs again after every reload, so the null check keeps only one repeating
            // timer alive.
            if (null == timer)
            {
                timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.0f, delegate(int callTimes)
                {
                    UpdateCdTime();
                }, true);
            }
        }
        
        private void initScrollViewList()
        {
            // Created and set up only on the first build. Later reloads reuse the component and
            // only reset its data.
            if (scrollViewAsync == null)
            {
                GameObject listObj = gameObject.transform.Find("Panel_List/List_Unit").gameObject;
                scrollViewAsync = listObj.AddComponent<ScrollViewAsync>();
                Vector2 vector2 = new Vector2();
                vector2.x = 0;
                vector2.y = 0;
                scrollViewAsync.SetSpacing(vector2);
                scrollViewAsync.SetCols(1);    
            }
         
            // Clearing first stops rows from the previous load from being kept when the list is
            // rebuilt with new data. guildCardInfos must not be null here, because its Count is
            // read.
            scrollViewAsync.RemoveAll();
            scrollViewAsync.SetDatas(0,guildCardInfos.Count); 
            scrollViewAsync.SetProfab((GameObject) GameUtils.LoadObject("UI/Guild/", "Unit_GuildDemand"));
            scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(SetUnitHandler));
        }

        private void initMyDemandCardMyInfo()
        {
            // 已经获得的数量
            string str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Get_Num_Desc");
            str1 = string.Format(str1, myGuildCardInfo.gets_num);
            SetTextValue("Panel_MyInfo/Text_Desc_Cliam", str1);

            bool canClaim = false;
            // The claim button is enabled only when at least one card is waiting to be claimed.
            if ( myGuildCardInfo.gets_num <= 0)
            {
                FindObject("Panel_MyInfo/Btn_Claim").GetComponent<Button>().interactable = false;
            }
            else
            {
                FindObject("Panel_MyInfo/Btn_Claim").GetComponent<Button>().interactable = true;
                canClaim = true;
            }
            
            // give_state 0 means a new request can be made. Here the card slot shows only when
            // there are unclaimed cards. Any other state disables the request button and shows the
            // countdown text that UpdateCdTime fills in.
            if(myGuildCardInfo.give_state == 0)
            {
                //可需求
                FindObject("Panel_MyInfo/Btn_Demand").GetComponent<Button>().interactable = true;
                FindObject("Panel_MyInfo/Text_Desc_Demand").SetActive(false);

                FindObject("Panel_MyInfo/Panel_MyCardUnit").SetActive(false);
                FindObject("Panel_MyInfo/Panel_MyCardEmpty").SetActive(true);
                if (canClaim )
                {
                    FindObject("Panel_MyInfo/Panel_MyCardUnit").SetActive(true);
                    FindObject("Panel_MyInfo/Panel_MyCardEmpty").SetActive(false);
                }
                else
                {
                    FindObject("Panel_MyInfo/Panel_MyCardUnit").SetActive(false);
                    FindObject("Panel_MyInfo/Panel_MyCardEmpty").SetActive(true);
                }
               
                if (canClaim )
                {
                    ShowCardIconUnit(1);    
                }
            }
            else
            {
                // 不可需求
                FindObject("Panel_MyInfo/Btn_Demand").GetComponent<Button>().interactable = false;
                FindObject("Panel_MyInfo/Text_Desc_Demand").SetActive(true);
                FindObject("Panel_MyInfo/Panel_MyCardUnit").SetActive(true);
                FindObject("Panel_MyInfo/Panel_MyCardEmpty").SetActive(false);

                ShowCardIconUnit(2);
            }
        }
        
        /// <summary>
        /// 展示我的需求卡牌
        /// </summary>
        private void ShowCardIconUnit(int type)
        {
            // Reuses the IconCardUtil already on the icon if there is one, so repeated rebuilds do
            // not stack components. The type argument does not change what is shown.
            var icon_card = UIPanel.FindObject(gameObject, "Panel_MyInfo/Panel_MyCardUnit/Icon_Card").GetComponent<IconCardUtil>();
            if (icon_card == null)
                icon_card = UIPanel.FindObject(gameObject, "Panel_MyInfo/Panel_MyCardUnit/Icon_Card").AddComponent<IconCardUtil>();

            icon_card.cardId = myGuildCardInfo.card_id;
            icon_card.isUseMyCardData = false;
            icon_card.SetCheck(false);
            icon_card.HideLevel();
        }
        
        private void SetUnitHandler(GameObject unit, object index)
        {
            // The scroll view passes the row index as a boxed object; it indexes guildCardInfos
            // directly.
            cs.GuildCardInfo cardInfo = guildCardInfos[(int) index];
            
            SetTextValue(unit, "Text_Name", cardInfo.player_name);

            var sz_level = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Member_Level");
            sz_level = string.Format(sz_level, cardInfo.person_level);
            SetTextValue(unit, "Text_Level", sz_level);

            var sz_count = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Send_Num_Desc");
            // The received count is give_num times GUILD_CARD_SEND_COUNT over
            // GUILD_CARD_MAX_COUNT. For example, give_num 3 with a send count of 2 and a max of 10
            // shows "6/10".
            sz_count = string.Format(sz_count, cardInfo.give_num * GameConst_info.GetIntValue("GUILD_CARD_SEND_COUNT") + "/" + GameConst_info.GetIntValue("GUILD_CARD_MAX_COUNT"));
            SetTextValue(unit, "Text_ReciveCount", sz_count);

            var icon_card = UIPanel.FindObject(unit, "Panel_CardUnit/Icon_Card").AddComponent<IconCardUtil>();
            icon_card.cardId = cardInfo.card_id;
            icon_card.isUseMyCardData = false;
            icon_card.SetCheck(false);
            icon_card.HideLevel();

            //设置职位的icon
            Sprite positionSprite = GameUtils.LoadSprite("UGUI/UI/Guild/img_guild_position_" + cardInfo.position);
            if ( positionSprite == null )
            {
                Debuger.Log( " positionSprite 图片为 null ：" + positionSprite );
            }
            unit.transform.Find("Img_Position").GetComponent<Image>().sprite = positionSprite;
            
            bool bCanSend = true;
            //自己 or 已经赠送过 or 已经赠送过满
            if (cardInfo.player_id == GlobalVar.Me.id || cardInfo.give_player_ids.Contains(GlobalVar.Me.id) || cardInfo.gets_num >= GameConst_info.GetIntValue("GUILD_CARD_MAX_COUNT"))
            {
                bCanSend = false;
            }
            
            // 赠送人碎片不足
            if (Singleton<CardData>.Instance.GetCardChip(cardInfo.card_id) < GameConst_info.GetIntValue("GUILD_CARD_SEND_COUNT"))
            {
                bCanSend = false;
            }

            unit.transform.Find("Btn_Send").GetComponent<UnityEngine.UI.Button>().interactable = bCanSend;
            
            // The delegate captures this row's cardInfo object, so OnUnitBtnSend changes the same
            // instance that is stored in guildCardInfos.
            BindListener(unit.transform.Find("Btn_Send"),delegate(){
                OnUnitBtnSend(unit,cardInfo);
            });
        }

        private void OnUnitBtnSend(GameObject unit, cs.GuildCardInfo cardInfo)
        {
            Debuger.Log("[OnUnitBtnSend]");
            //先做个表现
            unit.transform.Find("Btn_Send").GetComponent<UnityEngine.UI.Button>().interactable = false;
            cardInfo.give_player_ids.Add(GlobalVar.Me.id);
            // Increments gets_num by one send's worth. The text below then shows gets_num over the
            // maximum, not the give_num-based figure that SetUnitHandler shows.
            cardInfo.gets_num += GameConst_info.GetIntValue("GUILD_CARD_SEND_COUNT");

            string str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Send_Num_Desc");
            str1 = string.Format(str1, cardInfo.gets_num + "/" + GameConst_info.GetIntValue("GUILD_CARD_MAX_COUNT"));
            UIPanel.SetTextValue(unit, "Text_ReciveCount", str1);
            
            var sz_level = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Member_Level");
            var sz_count = string.Format(sz_level, cardInfo.person_level);
            UIPanel.SetTextValue(unit, "Text_Level", sz_count);
            
            var msg = new cs.C2S_GuildGiveCard
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_id = Singleton<GuildData>.Instance.GetGuildId(),
                card_id = cardInfo.card_id,
                player_id = cardInfo.player_id,
            };
            // Chips are not deducted here. That happens in on_S2C_GuildGiveCard when the server
            // replies with ret 0.
            Singleton<NetManager>.Instance.Send(msg);
        }

        private void OnCardSelect(int card_id)
        {
            var content = new C2S_GuildDemandCard
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_id = Singleton<GuildData>.Instance.GetGuildId(),
                card_id = card_id,
            };
            Singleton<NetManager>.Instance.Send(content);
        }

        /// <summary>
        /// Called every second by the timer. Each remaining time is the target minus server time
        /// minus one second. For example, a target 3601 seconds ahead gives 3600, which is passed
        /// to Sec2HMS.
        /// </summary>
        private void UpdateCdTime()
        {
            string sz_count = string.Empty;
            int remainingTime = 0;
            int local_now_sec = Singleton<TimeUtils>.Instance.serverTime;
            
            // The request countdown is written only while give_state is 1. Once the remaining time
            // reaches zero the text is left as it was last set.
            if (null != myGuildCardInfo && myGuildCardInfo.give_state == 1)
            {
                remainingTime = nextDemandTime - local_now_sec -1 ;
                if (remainingTime > 0)
                {
                    sz_count = GameUtils.Sec2HMS(remainingTime);
                    string demandCDStr = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Cd_Desc");
                    demandCDStr = string.Format(demandCDStr, sz_count);
                    this.SetTextValue("Panel_MyInfo/Text_Desc_Demand", demandCDStr);
                }
            }
            
            // The timer can tick before the first load reply has arrived, so a missing list ends
            // the tick here.
            if (null == guildCardInfos)
            {
                return;
            }

            for (int i = 0; i < guildCardInfos.Count; i++)
            {
                cs.GuildCardInfo cardInfo = guildCardInfos[i];
                if (cardInfo.cd_time > 0)
                {
                    remainingTime = cardInfo.cd_time - local_now_sec -1 ;
                    // Setting cd_time to -1 makes the cd_time > 0 check skip this entry on later
                    // ticks, so its row is removed from the scroll view only once. guildCardInfos
                    // itself keeps the entry.
                    if (remainingTime <= 0)
                    {
                        cardInfo.cd_time = -1;
                        scrollViewAsync.Remove(i);
                    }
                    else
                    {
                        sz_count = GameUtils.Sec2HMS(remainingTime);
                        var timeText = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Count_Time_Expired");
                        timeText = string.Format(timeText, sz_count);
                        GameObject go = scrollViewAsync.GetUnit(i);
                        // GetUnit can return null, and such rows get no text update on this tick.
                        if (go != null)
                        {
                            UIPanel.SetTextValue(go, "Text_Desc_Time", timeText);
                        }
                    }
                }
            }
        }
        
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void OnBtnViewLog()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnViewLog]");
            GlobalVar.LayerUI.PushPanel<UIGuildDemandCardLog>();
        }

        private void OnBtnDemand()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnDemand]");
            GlobalVar.LayerUI.PushPanel<UIGuildDemandCardSelect>();
        }

        private void OnBtnClaim()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnClaim]");
            // Claiming zeroes the local count and disables the button at once. The items are shown
            // when on_S2C_GuildGetCard gets ret 0.
            FindObject("Panel_MyInfo/Btn_Claim").GetComponent<Button>().interactable = false;
            myGuildCardInfo.gets_num = 0;
            
            string str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Get_Num_Desc");
            str1 = string.Format(str1, myGuildCardInfo.gets_num);
            SetTextValue("Panel_MyInfo/Text_Desc_Cliam", str1);
            
            var msg = new C2S_GuildGetCard
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_id = Singleton<GuildData>.Instance.GetGuildId(),
            };
            Singleton<NetManager>.Instance.Send(msg);
        }
        
        public void on_S2C_GuildLoadDemandCardPanel(cs.S2C_GuildLoadDemandCardPanel data)
        {
            Debuger.Log("[on_S2C_GuildLoadDemandCardPanel]");
            int ret = data.ret;
 
            // Any nonzero ret leaves the previous data and view untouched.
            if (ret == 0)
            {
                myGuildCardInfo = data.myGuildCardInfo;
                guildCardInfos = data.list;
                InitView();
            }
        }

        public void on_S2C_GuildDemandCard(cs.S2C_GuildDemandCard data)
        {
            Debuger.Log("[on_S2C_GuildDemandCard]");
            int ret = data.ret;
 
            if (ret == 0)
            {
                // After a successful request, other guild views are told to refresh through
                // EVT_GUILD_INFO. This panel then reloads its own data, which rebuilds the view
                // through InitView.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_INFO, null);
                loadData();
            }
        }
        
        public void on_S2C_GuildGiveCard(cs.S2C_GuildGiveCard data)
        {
            Debuger.Log("[on_S2C_GuildGiveCard]");
            int ret = data.ret;
 
            if (ret == 0)
            {
                // The local chip count is reduced by one send's worth only after the server
                // confirms. The returned items are then shown as a floating tip and added to the
                // player's items.
                Singleton<CardData>.Instance.CostCardSuiPian(data.card_id,GameConst_info.GetIntValue("GUILD_CARD_SEND_COUNT"));
                Singleton<PopManager>.Instance.ShowFloatItemsTip(data.items);
                ItemUtils.AppendItemInfos(data.items);
            }
        }
        
        public void on_S2C_GuildGetCard(cs.S2C_GuildGetCard data)
        {
            Debuger.Log("[on_S2C_GuildGetCard]");
            int ret = data.ret;
 
            if (ret == 0)
            {
                ItemUtils.ShowItemInfos(data.items);
                ItemUtils.AppendItemInfos(data.items);
            }
        }
    }
}
