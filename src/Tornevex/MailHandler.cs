/*
 * Counts newly pushed mail as unread by category.
 */
namespace Tornevex
{
    public class MailHandler : HandlerBase
    {
        public void on_S2C_MsgNewAdd(cs.S2C_MsgNewAdd data)
        {
            Debuger.Log("[on_S2C_MsgNewAdd] 推送的新邮件");

            // Type 2 counts as system mail and type 3 as social mail. Any other type is logged but
            // not counted.
            if (data.msg_info.em_msgType == 2)
            {
                Singleton<MailData>.Instance.AddSystemUnreadCount(1);
            }
            else if (data.msg_info.em_msgType == 3)
            {
                Singleton<MailData>.Instance.AddSocialUnreadCount(1);
            }
        }
    }
}
