/*
 * Logs each pushed chat message and appends it to the chat store.
 */
using UnityEngine;
using cs;

namespace Tornevex
{
    public class ChatHandler : HandlerBase
    {
        public void on_S2C_PushChatSay(S2C_PushChatSay data)
        {
            Debuger.Log("[on_S2C_PushChatSay] S2C_PushChatSay");
            Singleton<ChatData>.Instance.AddNewChat(data.chatInfo);
        }
    }
}
