/*
 * Logs in through the Lorvoto SDK and then the game gateway. OnInit stores the completion callback
 * and starts the SDK login. SendHttpLogin forwards the resulting token to lorvotoSdkLogin along
 * with channel, device id, MAC and client version. ReciveHttpLogin parses the reply: on ret 0 it
 * hands the raw JSON to the callback and closes the panel, and otherwise it restores the root
 * canvas alpha and shows an error tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Tornevex
{
    public class UILoginSdk : UIPanel
    {
        //===============================================================
        [XLua.CSharpCallLua]
        public delegate void LoginDoneCallBack(string result);
        private LoginDoneCallBack _cbLoginDone;
        //===============================================================
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Login/";
            prefab_name = "UILoginSdk";
        }

        protected override void OnStart()
        {
            Debuger.Log("[UILoginSdk] OnStart");
        }

        protected override void BindListeners()
        {
        }

        public virtual void OnInit(LoginDoneCallBack cbLoginDone)
        {
            _cbLoginDone = cbLoginDone;
			SoundManager.Instance.PlayOneShot("ui_view_open");

			Lorvoto.Lorvoto.Instance.Login(SendHttpLogin);

		}

		void SendHttpLogin(string token)
		{
			string url = Singleton<AssetManager>.Instance.RemoteConfig.gatewayUrl + "/lorvotoSdkLogin";
			url += "?";
			url += "channel_type=";
			url += Singleton<AssetManager>.Instance.LoadingConfig.channel;

			url += "&";
			url += "token=";
			url += token;

			url += "&";
			url += "device_id=";
			url += Lorvoto.Lorvoto.Instance.GetDeviceId();

			url += "&";
			url += "mac=";
			url += GameUtils.GetMac();
			
			url += "&";
			url += "version=";
			url += Singleton<AssetManager>.Instance.LoadingConfig.version;

			HttpUtil.HttpAsync(this.gameObject.GetComponent<MonoBehaviour>(), url, ReciveHttpLogin);
        }

		public IEnumerator DelayCall(MonoBehaviour mo, string url)
		{
			yield return new WaitForSeconds(0.5f);
			HttpUtil.HttpAsync(this.gameObject.GetComponent<MonoBehaviour>(), url, ReciveHttpLogin);
		}

		void ReciveHttpLogin(string result)
		{
			Debuger.Log("ReciveHttpLogin:" + result);

			HttpLoginData data = null;
			try
			{
				data = JsonUtility.FromJson<HttpLoginData>(result);
			}
			catch
			{
				Singleton<PopManager>.Instance.ShowTip(string.Empty, "Login Error \n http login recive : " + result, (string param) => { });
				return;
			}
			
			// A null result from FromJson is handled like a non-zero ret, except that the raw
			// reply is shown in place of a localized message.
			if (data != null && data.ret == 0)
			{
				OnLoginDone(result);
			}
			else
			{
				// Alpha is set back to 1 on failure, so the root canvas is fully visible again
				// whatever alpha it had.
				CanvasGroup cg = GlobalVar.CurrentRoot.rootGameObject.GetComponent<CanvasGroup>();
				if(null != cg)
				{
					cg.alpha = 1f;
				}

				if (data == null)
				{
					Singleton<PopManager>.Instance.ShowTip(string.Empty, "Login Error \n http login recive : " + result, (string param) => { });
					return;
				}

				// The message key is built from the code, so ret 102 looks up
				// retcode_lang_info_lang_102. Codes of 9900 and above quit the application once
				// the tip's callback fires, while lower codes only dismiss the tip.
				string msg = Singleton<LangData>.Instance.Get("retcode_lang_info_lang_" + data.ret);
				Singleton<PopManager>.Instance.ShowTip(string.Empty, msg, (string param) =>
				{
					if (data.ret >= 9900)
					{
						Application.Quit();
					}
				});
			}
		}

		void OnLoginDone(string result)
		{
			if (_cbLoginDone != null)
			{
				_cbLoginDone(result);
			}
			else
			{
				Debuger.LogWarning("Sdk Login callback is null!!");
			}
			CloseSelf();
		}
	}
}
