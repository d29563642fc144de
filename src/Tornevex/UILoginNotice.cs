/*
 * Shows a notice whose text is fetched over HTTP. OnInit hides the TabGroup notice panel and
 * requests the given URL, and ReciveHttp puts the response body into the LinkImageText under
 * noticePanel. The Btn_CliamAll button closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	public class UILoginNotice : UIPanel
	{
		//===============================================================

		protected override void InitPrefabPath()
		{
            prefab_path = "UI/Login/";
			prefab_name = "UILoginNotice";
		}

        protected override void BindListeners()
        {
			BindListener("Panel_Btn/Btn_CliamAll", OnBtnClose);
        }
        
        protected override void OnStart()
		{
		}

		public void OnInit(string url)
		{
			SoundManager.Instance.PlayOneShot("ui_view_open");

			Debuger.Log("[UILoginNotice OnInit]");
			FindObject("TabGroup/Panel_Notice").SetActive(false);
			var mo = this.gameObject.GetComponent<MonoBehaviour>();
			HttpUtil.HttpAsync(mo, url, ReciveHttp);
		}

		void ReciveHttp(string result)
		{
			FindObject("noticePanel/Viewport/Text").GetComponent<LinkImageText>().SetText(result);
		}

		void OnBtnClose()
        {
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
	}
}
