namespace Tornevex
{
    /// <summary>
    /// 邮件未读数
    /// </summary>
    public class MailData : Singleton<MailData>
    {
        public void AddSystemUnreadCount(int count)
        {
            GlobalVar.Me.msgCountData.system_unread_count += count;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MAIL);
        }

        public void AddSocialUnreadCount(int count)
        {
            GlobalVar.Me.msgCountData.social_unread_count += count;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MAIL);
        }

        public int GetTotalUnreadCount()
        {
            return GlobalVar.Me.msgCountData.system_unread_count + GlobalVar.Me.msgCountData.social_unread_count;
        }
    }
}
