/*
 * Shows server error codes and broadcast notices.
 */
namespace Tornevex
{
    public class PushHandler : HandlerBase
    {
        public void on_S2C_PushRetMsg(cs.S2C_PushRetMsg data)
        {
            // The tip text is looked up by the key "retcode_lang_info_lang_" followed by the
            // numeric code.
            string lang = Singleton<LangData>.Instance.Get("retcode_lang_info_lang_" + data.ret);
            // The flag stays true until the player closes the tip. The callback then clears it and
            // acts on func: 1 relogs in, 2 quits the application, and any other value only closes
            // the tip.
            Singleton<ConnectManager>.Instance.isWaitingRelogin = true;
            SoundManager.Instance.PlayOneShot("ui_tip_error");
            Singleton<PopManager>.Instance.ShowTip(string.Empty, lang, (string result) =>
            {
                Singleton<ConnectManager>.Instance.isWaitingRelogin = false;
                if (data.func == 1) //重新登陆
                {
                    Singleton<ConnectManager>.Instance.ReLogin(string.Empty);
                }
                else if (data.func == 2) //退出客户端
                {
                    UnityEngine.Application.Quit();
                }

            });
        }

        public void on_S2C_PushBroadcast(cs.S2C_PushBroadcast data)
        {
            // The server text is converted in place before it is shown.
            data.msg = Singleton<LangData>.Instance.GetServerLang(data.msg);
            Singleton<PopManager>.Instance.ShowNotice(data.msg);
        }
    }
}
