/*
 * Shows an account and password login panel and trades the credentials for a login result from the
 * gateway's accountToken endpoint. OnInit must run first. It caches the panelLogin and panelErr
 * objects that the other methods use and stores the completion callback. It then either logs in at
 * once with credentials saved in PlayerPrefs or shows the form. The login button checks the
 * username length and sends the same request. ReciveAccountToken parses the JSON reply, and on ret
 * 0 it saves the credentials for the next automatic login, passes the raw reply to the callback
 * and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace Tornevex
{
    public class UILoginAccount : UIPanel
    {
        //===============================================================
        [XLua.CSharpCallLua]
        public delegate void LoginDoneCallBack(string result);
        /// <summary>
        /// Set by OnInit and invoked by OnLoginDone with the raw gateway reply; OnLoginDone does
        /// not check it for null, so OnInit must have been given a callback.
        /// </summary>
        private LoginDoneCallBack _cbLoginDone;
        //===============================================================
        private string _username = string.Empty;
        private string _password = string.Empty;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Login/";
            prefab_name = "UILoginAccount";
        }

        protected override void OnStart()
        {
            Debuger.Log("[UILoginAccount] OnStart");
        }

        protected override void BindListeners()
        {
            BindListener("panelLogin/btnLogin", new Action<BaseEventData>(OnBtnLogin), EventTriggerType.PointerClick);
        }

        public virtual void OnInit(LoginDoneCallBack cbLoginDone)
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");

            panelLogin = GameObject.Find("panelLogin");
            panelErr = GameObject.Find("panelErr");

            _cbLoginDone = cbLoginDone;

            string username = PlayerPrefs.GetString("username",string.Empty);
            string password = PlayerPrefs.GetString("password",string.Empty);
            // Automatic login needs both saved values; with only a saved username the form is
            // shown with the account field filled in.
            if (username != string.Empty && password != string.Empty)
            {
                panelErr.SetActive(false);
                SendLoginAccount(username,password);
            }
            else
            {
                if (username != string.Empty)
                {
                    GameObject.Find("panelLogin/txtAccount/Text").GetComponent<Text>().text = username;
                }
                PanelShowLogin();
            }
        }

        void OnBtnLogin(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

			Text textAccount = GameObject.Find("panelLogin/txtAccount/Text").GetComponent<Text>();
			Text textAccountHolder = GameObject.Find("panelLogin/txtAccount/Placeholder").GetComponent<Text>();
			InputField txtPassword = GameObject.Find("panelLogin/txtPassword").GetComponent<InputField>();
			// An empty account field with a non-empty placeholder logs in with the placeholder
			// text, so the placeholder acts as a default account name.
			if (textAccount.text == string.Empty && textAccountHolder.text != string.Empty)
			{
				textAccount.text = textAccountHolder.text;
			}
			string username = textAccount.text;
            string password = txtPassword.text;
            Debuger.Log("account:" + username);
            // Only a zero result from AccountCheck sends the request; a failed check leaves its
            // error text showing in panelErr.
            if (AccountCheck(username, password)==0)
            {
                SendLoginAccount(username,password);
            }
        }

        void OnBtnGoRegist(BaseEventData eventData)
        {
            PanelShowRegist();
        }

        void OnBtnCloseRegist(BaseEventData eventData)
        {
            PanelShowLogin();
        }

        #region logic functions
        /// <summary>
        /// Returns 0 when the username length lies within the USER_ACCOUNT_LEN_MIN and
        /// USER_ACCOUNT_LEN_MAX bounds, both inclusive, and 1 otherwise; the password is not
        /// checked. It always calls ShowErrMsg, so a passing check clears earlier error text. With
        /// bounds 4 and 12, for example, a 3-character name returns 1.
        /// </summary>
        int AccountCheck(string username, string password)
        {
            string msg = string.Empty;
            int ret = 0;
            if (username.Length < GameConst_info.GetValue("USER_ACCOUNT_LEN_MIN",null) || 
                username.Length > GameConst_info.GetValue("USER_ACCOUNT_LEN_MAX",null))
            {
                msg = Singleton<LangData>.Instance.Get("client_lang_info_name_Login_AccountLengthErr");
                ret = 1;
            }
            ShowErrMsg(msg);
            return ret;
        }

        GameObject panelLogin;
        void PanelShowLogin()
        {
            ShowErrMsg(string.Empty);
            panelLogin.SetActive(true);
        }

        GameObject panelErr;
        void PanelShowRegist()
        {
            ShowErrMsg(string.Empty);
            panelLogin.SetActive(false);
        }

        void ShowWaiting(bool isShow = true)
        {
            if (isShow)
            {
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                Singleton<PopManager>.Instance.CloseWaiting();
            }
        }

        /// <summary>
        /// Turns panelErr on whenever it is hidden, even for an empty message, before writing the
        /// text.
        /// </summary>
        void ShowErrMsg(string msg)
        {
            if (!panelErr.activeSelf)
            {
                panelErr.SetActive(true);
            }
            GameObject.Find("panelErr/txtErr").GetComponent<Text>().text = msg;
        }

        void SendRegistAccount(string username, string password)
        {
            SendAccountToken(username, password);
        }

        void SendLoginAccount(string username, string password)
        {
            SendAccountToken(username, password);
        }

        /// <summary>
        /// Puts up the waiting popup, which ReciveAccountToken closes. Username and password go
        /// through Uri.EscapeDataString so that reserved characters stay inside their value: a
        /// password "a&amp;b" is sent as "a%26b" instead of starting a new parameter.
        /// </summary>
        void SendAccountToken(string username, string password)
        {
            ShowWaiting();
            _username = username;
            _password = password;

            string url = Singleton<AssetManager>.Instance.RemoteConfig.gatewayUrl + "/accountToken";
            url += "?";
            url += "channel_type=";
            url += Singleton<AssetManager>.Instance.LoadingConfig.channel;

            url += "&";
            url += "uid=";
            url += Uri.EscapeDataString(username);

            url += "&";
            url += "pwd=";
            url += Uri.EscapeDataString(password);

            url += "&";
            url += "device_id=";
			url += "1";

            url += "&";
            url += "mac=";
			url += "123456789";

            HttpUtil.HttpAsync(this.gameObject.GetComponent<MonoBehaviour>(), url, ReciveAccountToken);
        }

        void ReciveAccountToken(string result)
        {
            ShowWaiting(false);

            // A reply that is not valid JSON for HttpLoginData lands in the catch block and is
            // shown as is in the tip.
            try
            {
                HttpLoginData data = JsonUtility.FromJson<HttpLoginData>(result);
                if (data.ret == 0)
                {
                    PlayerPrefs.SetString("username", _username);
                    PlayerPrefs.SetString("password", _password);
                    OnLoginDone(result);
                }
                else
                {
                    // Showing the form here matters on the automatic path, where it was never
                    // displayed and the user could not otherwise retry.
                    PanelShowLogin();
                    Singleton<PopManager>.Instance.ShowTip("Login Error", data.ret + ":account or password error!");
                }
            }
            catch
            {
                Singleton<PopManager>.Instance.ShowTip("Login Error", result);
            }
        }
        #endregion

        void OnLoginDone(string result)
        {
            _cbLoginDone(result);
            CloseSelf();
        }
    }
}
