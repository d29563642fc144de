using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    // 聊天界面: 世界 / 战盟两个频道的聊天记录, 有新消息时刷新
    public class UIChat : UIPanel
    {
        private const int CHANNEL_WORLD = 1;
        private const int CHANNEL_GUILD = 2;

        private ScrollViewAsync _scrollViewAsync;
        private int _channel = CHANNEL_WORLD;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Chat/";
            this.prefab_name = "UIChat";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
            this.BindListener("btnWorld", OnBtnWorld);
            this.BindListener("btnGuild", OnBtnGuild);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIChat] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIChat OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");

            GameObject list = FindObject("chatList");
            _scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            _scrollViewAsync.SetCols(1);
            _scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Chat/", "ChatUnit"));
            _scrollViewAsync.SetHandler(FillChatUnit);

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_Chat_New, (object value) =>
            {
                ShowChannel(_channel);
            });

            ShowChannel(CHANNEL_WORLD);
        }

        private List<ChatUnitInfo> GetChats(int channel)
        {
            return channel == CHANNEL_GUILD ? GlobalVar.Me.chatData.guildChats : GlobalVar.Me.chatData.worldChats;
        }

        private void ShowChannel(int channel)
        {
            _channel = channel;
            FindObject("btnWorld/imgSelect").SetActive(channel == CHANNEL_WORLD);
            FindObject("btnGuild/imgSelect").SetActive(channel == CHANNEL_GUILD);

            _scrollViewAsync.RemoveAll();
            _scrollViewAsync.SetDatas(0, GetChats(channel).Count);
            _scrollViewAsync.ScrollToBottom();
        }

        private void FillChatUnit(GameObject unit, object id)
        {
            List<ChatUnitInfo> chats = GetChats(_channel);
            int index = (int)id;
            if (index < chats.Count)
            {
                UIPanel.SetTextValue(unit, "txtContent", Singleton<ChatData>.Instance.GetChatText(chats[index]));
            }
        }

        private void OnBtnWorld()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            ShowChannel(CHANNEL_WORLD);
        }

        private void OnBtnGuild()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            ShowChannel(CHANNEL_GUILD);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
    }
}
