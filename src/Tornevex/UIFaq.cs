/*
 * Shows FAQ text fetched over HTTP in a panel loaded from "UI/Main/UIFaq". OnInit plays the open
 * sound and builds the request URL from the remote config's faqUrl. The response string is written
 * into the LinkImageText under HelpList/Viewport/Text. The close button plays the close sound and
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace Tornevex
{
    public class UIFaq : UIPanel
    {
        #region Overridn Methods

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Main/";
            this.prefab_name = "UIFaq";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {

        }

        public void OnInit()
        {
            Debuger.Log("[UIFaq OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");
            RequestHttp();
        }

        private void RequestHttp()
        {
            string url = Singleton<AssetManager>.Instance.RemoteConfig.faqUrl;
            // string.Format runs only when the URL holds a "{0}" placeholder, which is then filled
            // with the language code; any other URL is used unchanged.
            if (url.Contains("{0}"))
            {
                string langCode = GameUtils.GetLang();
                url = string.Format(url, langCode);
            }
            var gobj = this.gameObject.GetComponent<MonoBehaviour>();
            // ReciveHttp receives the response body as a string.
            HttpUtil.HttpAsync(gobj, url, ReciveHttp);
        }

        private void ReciveHttp(string result)
        {
            this.FindObject("HelpList/Viewport/Text").GetComponent<LinkImageText>().SetText(result);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }


        #endregion
    }

}
