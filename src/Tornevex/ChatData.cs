using System.Collections.Generic;
using cs;

namespace Tornevex
{
    /// <summary>
    /// 世界与公会聊天记录
    /// </summary>
    public class ChatData : Singleton<ChatData>
    {
        const int MAX_CHAT_COUNT = 50;

        private int _unReadCount;
        private ChatUnitInfo _lastChatInfo;

        public void Init()
        {
            _unReadCount = 0;
            _lastChatInfo = null;
            List<ChatUnitInfo> world = GlobalVar.Me.chatData.worldChats;
            List<ChatUnitInfo> guild = GlobalVar.Me.chatData.guildChats;
            if (world.Count > 0)
                _lastChatInfo = world[world.Count - 1];
            else if (guild.Count > 0)
                _lastChatInfo = guild[guild.Count - 1];
        }

        public void AddNewChat(ChatUnitInfo info)
        {
            List<ChatUnitInfo> chats = info.chatType == (int)EM_ChatType.GUILD ? GlobalVar.Me.chatData.guildChats : GlobalVar.Me.chatData.worldChats;
            chats.Add(info);
            if (chats.Count > MAX_CHAT_COUNT)
            {
                chats.RemoveAt(0);
            }
            _lastChatInfo = info;
            _unReadCount++;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_Chat_New, info);
        }

        public int GetUnReadCountAll()
        {
            return _unReadCount;
        }

        public ChatUnitInfo GetLastChatInfo()
        {
            return _lastChatInfo;
        }

        public string GetChatText(ChatUnitInfo info)
        {
            return info.player_name + ": " + info.content;
        }
    }
}
