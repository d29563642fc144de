/*
 * Shows the guild card-giving log. OnInit sends C2S_GuildLoadCardlog, and the reply handler stores
 * the returned list and builds a one-column scroll list from it. Each row becomes one localized
 * sentence built from the giver's name, the receiver's name, the card's name and the amount. The
 * reply is ignored unless ret is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIGuildDemandCardLog : UIPanel
    {
        /// <summary>
        /// Filled only by on_S2C_GuildLoadCardlog. InitView and SetUnitHandler read it, so it must
        /// be set before either runs.
        /// </summary>
        private List<cs.GuildCardLogInfo> cardLogInfos;

        private ScrollViewAsync scrollViewAsync;

        public UIGuildDemandCardLog()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guild/";
            prefab_name = "UIGuildDemandCardLog";
        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIGuildDemandCardLog OnInit]");
            LoadData();
        }

        private void LoadData()
        {
            // Unlike the demand panel's requests, this message carries no guild id.
            C2S_GuildLoadCardlog msgloaddemand = new C2S_GuildLoadCardlog
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send(msgloaddemand);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildDemandCardLog] OnStart");
        }

        private void InitView()
        {
            GameObject listObj = gameObject.transform.Find("Panel_List/List_Unit").gameObject;
            // A ScrollViewAsync is added on every call, with no check for an existing one.
            scrollViewAsync = listObj.AddComponent<ScrollViewAsync>();
            scrollViewAsync.RemoveAll();
            Vector2 vector2 = new Vector2();
            vector2.x = 0;
            vector2.y = 0;
            scrollViewAsync.SetSpacing(vector2);
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(0, cardLogInfos.Count);
            scrollViewAsync.SetProfab((GameObject) GameUtils.LoadObject("UI/Guild/", "Unit_DemandCardTextLog"));
            scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(SetUnitHandler));
        }

        private void SetUnitHandler(GameObject unit, object index)
        {
            // The row index arrives boxed and indexes cardLogInfos directly.
            GuildCardLogInfo cardLogInfo = cardLogInfos[(int) index];
            var text1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Demand_Card_Log");
            var info = Card_info.Get(cardLogInfo.card_id);
            // If Card_info has no entry for the id, the card name placeholder is filled with an
            // empty string, so the row still renders.
            var cardName = info == null ? string.Empty : Singleton<LangData>.Instance.Get("card_info_name_" + info.id);
            // The format arguments go in this order: sender name, receiver name, card name,
            // amount. The localized template must use its placeholders in that order.
            text1 = string.Format(text1,cardLogInfo.send_player_name,cardLogInfo.get_player_name,cardName,cardLogInfo.num);
            UIPanel.SetTextValue(unit,"Text_Log",text1);
        }
        
        private void OnBtnClose()
        {
            CloseSelf();
        }
        
        public void on_S2C_GuildLoadCardlog(cs.S2C_GuildLoadCardlog data)
        {
            Debuger.Log("[on_S2C_GuildLoadCardlog]");
            int ret = data.ret;
 
            if (ret == 0)
            {
                cardLogInfos = data.list;
                InitView();
            }
        }
    }
}
