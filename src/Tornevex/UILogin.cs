/*
 * Drives the login screen from SDK login through server choice to loading SceneMain. OnStart
 * caches the panels, binds the buttons, sets up logging, audio and the global layers, and StartUp
 * at once pushes the SDK login panel. The SDK result gives a token; then the server list is
 * fetched, with retries until it succeeds, and the screen fades in. Pressing enter connects to the
 * current server and sends C2S_Login. A successful S2C_Login requests player data and a time sync,
 * and the player data reply loads the scene. LoginData holds the token and current server, and the
 * PopManager waiting indicator is shown around each request.
 */
using System;
using Tornevex;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	public class UILogin : UIRoot {

		/// <summary>
		/// Set in OnStart; DoLogin and the panel helpers use these, so OnStart must have run first.
		/// </summary>
		private GameObject		btnEnterGame;
		private GameObject		panelLoading;
		private GameObject		panelServer;

		protected override void InitPrefabPath()
        {
            prefab_path		= "UI/Login/";
            prefab_name 	= "UILogin";
        }

        protected override void BindListeners()
        {
        }

        /// <summary>
        /// Restarts login: hides the panels and pushes the SDK login panel again.
        /// </summary>
        private void OnBtnLogout()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			DoLogin();
		}

		/// <summary>
		/// Removes the reward callback that OnActiveCallback adds, so the ad script does not keep a
		/// handler on this destroyed panel.
		/// </summary>
		private void OnDestroy()
		{
			var  adMobBehaviourScript = AdmobBehaviourScript.getOrCreateInstance();
			adMobBehaviourScript.removeRewardCallback(OnAdmobEvent);
		}
		
		public void OnAdmobEvent(string eventName,string msg)
		{
            if (eventName == admob.AdmobEvent.onRewarded)
            {
            }
		}

		/// <summary>
		/// A null current server and a server with status 0 are both treated as down and only show
		/// the tip.
		/// </summary>
		private void OnBtnEnterGame()
		{
			var ret = Singleton<LoginData>.Instance.GetCurServer();
			if(ret != null && ret.status != 0)
			{
				SoundManager.Instance.PlayOneShot("ui_challenge");
				ConnectToServer();
			}
			else
			{
				SoundManager.Instance.PlayOneShot("ui_common_click");
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Server_Down"));
			}
		}

		private void OnBtnCurServer()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			PanelShowServerList();
		}
		
		private void OnBtnChangeArea()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			this.PushPanel<UIRegionChoice>(new UIRegionChoice.SelectCallBack(SelectLocaltionCallBack));
		}

		protected override void OnStart()
        {
            // If activation has already finished, the callback runs now; otherwise it is stored to
            // run later.
            if(Lorvoto.Lorvoto.Instance.isActive_done){
                OnActiveCallback();
            }else{
                Lorvoto.Lorvoto.Instance.SetOnActiveCallback(OnActiveCallback);
            }
			
			// Each named child must exist; a missing one makes .gameObject throw here.
			panelLoading 	= rootGameObject.transform.Find("panelLoading").gameObject;
			btnEnterGame 	= rootGameObject.transform.Find("btnEnterGame").gameObject;
			panelServer	 	= rootGameObject.transform.Find("panelServer").gameObject;
			
			BindListener(rootGameObject.transform.Find("btnLogout").gameObject,			OnBtnLogout);
			BindListener(rootGameObject.transform.Find("btnEnterGame").gameObject,		OnBtnEnterGame);
			BindListener(rootGameObject.transform.Find("panelServer").gameObject,		OnBtnCurServer);
			BindListener(rootGameObject.transform.Find("bnt_region").gameObject,		OnBtnChangeArea);
			
			ChangeLogo();
			ShowChangeLocation();
			
			// 使用白包初始化Debug.IsDebug
			Debuger.IsDebug = Singleton<AssetManager>.Instance.white;
			// 使用白包初始化Debug.unityLogger.logEnabled
			Debug.unityLogger.logEnabled = Singleton<AssetManager>.Instance.white;
			
			// 初始化音频开关
			Singleton<SettingData>.Instance.SetAudiorState();
			
			// 初始化全局Layer
			InitGlobalLayers();
			
			ShowInfo(string.Empty);
			
			SoundManager.Instance.PlayMusic("bgm_login", 1f);
			
			SettingData.SetGameQuality();
		
			// A newly added group starts at alpha 0, so the screen stays hidden until StartAppear
			// fades it in after the server list arrives; an existing group keeps its alpha.
			CanvasGroup canvasGroup = rootGameObject.GetComponent<CanvasGroup>();
			if(canvasGroup == null){
				canvasGroup = rootGameObject.AddComponent<CanvasGroup>();
				canvasGroup.alpha = 0.0f;
			}
			StartUp();
        }

		/// <summary>
		/// Only when isAd is set: registers the reward callback and shows the ad video.
		/// </summary>
		public void OnActiveCallback(){
			if(Lorvoto.Lorvoto.Instance.isAd){
				Debuger.Log("OnActiveCallback::isAd true");
				var  adMobBehaviourScript = AdmobBehaviourScript.getOrCreateInstance();
				adMobBehaviourScript.addRewardCallback(OnAdmobEvent);
				adMobBehaviourScript.showVedio1002();	
			}
		}

		// 换Logo
		private void ChangeLogo()
		{
			// "zh" keeps the default logo, "tw" uses the _2 image, and every other language uses
			// _3.
			string img = "loding_logo";
			if ("zh" == GameUtils.GetLang())
			{
			}
			else if ("tw" == GameUtils.GetLang())
			{
				img = "loding_logo_2";
			}
			else
			{
				img = "loding_logo_3";
			}
			UIPanel.SetImage(rootGameObject, "ImgLogo", "UGUI/UI/loading/" + img);
		}
		
		// 获取服务器列表
		void OnApplicationFocus()
		{
			// Refreshes only after a list has been fetched once; RefreshServerList updates the
			// server label without reopening the panel.
			if (Singleton<LoginData>.Instance.GetServers() != null)
			{
				Singleton<LoginData>.Instance.HttpRequestServerList(RefreshServerList);
			}
		}
	
		public void StartUp()
		{
			// 白包走这里
			OnInit(1, string.Empty);
		}
		
		private void StartAppear()
		{
			GameObject.Find("role-login").GetComponent<LoginMovieScript>().Play();
			CanvasGroup canvasGroup = rootGameObject.GetComponent<CanvasGroup>();
			// Fades the canvas group to full opacity over one second.
			LeanTween.alphaCanvas(canvasGroup, 1.0f, 1.0f);
		}
		
		public void OnInit(int index, string value)
		{
			Debuger.Log("[UILogin OnInit]" + index);
			DoLogin();
			
			Debuger.Log("现在时间" + Singleton<TimeUtils>.Instance.serverTime);
		}
		
		private void InitGlobalLayers()
		{
			// The three layers are pushed in this order and kept in GlobalVar for other screens.
			GlobalVar.LayerUI	= this.PushPanel<LayerUI>();
			GlobalVar.LayerPop	= this.PushPanel<LayerPop>();
			GlobalVar.LayerSys	= this.PushPanel<LayerSys>();
		}
		
		private void ShowChangeLocation()
		{
			bool canChange = Singleton<AssetManager>.Instance.RemoteConfig.changeLocation;
			var locationC = Singleton<AssetManager>.Instance.CurrentLocation;
			// The label key is built from the location's lang, e.g. lang "en" gives
			// "client_lang_info_name_en"; the button shows only when the remote config allows a
			// change.
			rootGameObject.transform.Find("bnt_region/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_" + locationC.lang);
			rootGameObject.transform.Find("bnt_region").gameObject.SetActive(canChange);
		}
		
		/// <summary>
		/// Hides the loading panel, the enter button and the server panel so none can be used while
		/// the login panel is up.
		/// </summary>
		private void DoLogin()
		{
			panelLoading.SetActive(false);
			btnEnterGame.SetActive(false);
			panelServer.SetActive(false);
			SdkShowLogin();
		}
		
		private void SdkShowLogin()
		{
			this.PushPanel<UILoginSdk>(new UILoginSdk.LoginDoneCallBack(SdkLoginCallBack));
		}
		
		private void PanelShowLogin()
		{
			// Reports through the same SdkLoginCallBack, so account login continues exactly as SDK
			// login does.
			this.PushPanel<UILoginAccount>(new UILoginAccount.LoginDoneCallBack(SdkLoginCallBack));
		}
		
		private void PanelShowServerList()
		{
			var listdatas = Singleton<LoginData>.Instance.GetServers();
			this.PushPanel<UIServerList>(listdatas, new UIServerList.ServerSelectCallBack(SelectServerCallBack));
		}
		
		private void PanelShowEnterGame()
		{
			panelLoading.SetActive(false);
			btnEnterGame.SetActive(true);
		}
		
		private void PanelShowLoading()
		{
			panelLoading.SetActive(true);
			btnEnterGame.SetActive(false);
		}
		
		/// <summary>
		/// The refresh path passes false so the label updates without showing the panel; with no
		/// current server the name shows dashes and the state image is left as it was.
		/// </summary>
		private void PanelShowServer(bool isChangeActive = true)
		{
			if(isChangeActive){
				panelServer.SetActive(true);
			}
			
			var newdata = Singleton<LoginData>.Instance.GetCurServer();
			if(newdata == null)
			{
				UIPanel.FindObject(rootGameObject, "panelServer/serverName").GetComponent<Text>().text = "------";
			}
			else
			{
				UIPanel.FindObject(rootGameObject, "panelServer/serverName").GetComponent<Text>().text = newdata.name;
				var img = Singleton<LoginData>.Instance.GetServerStateImg(newdata.status);
				UIPanel.SetImage(rootGameObject.transform.Find("panelServer").gameObject, "imgState", img);
			}
		}
		
		private void ShowWaiting(bool isShow)
		{
			if(isShow)
			{
				Singleton<PopManager>.Instance.ShowWaiting();
			}
			else
			{
				Singleton<PopManager>.Instance.CloseWaiting();
			}
		}
		
		private void ConnectToServer()
		{
			ShowWaiting(true);
			ShowInfo(Singleton<LangData>.Instance.Get("client_lang_info_name_Login_Connecting"));
			var serverdata = Singleton<LoginData>.Instance.GetCurServer();
			Singleton<ConnectManager>.Instance.ConnetServer(serverdata, ConnectServerCallback);
		}
		
		private void ConnectServerCallback(int result)
		{
			// Unity's overloaded == is true once the component is destroyed, so a late callback
			// after leaving this screen does nothing.
			if (this == null)
			{
				return;
			}
			
			ShowWaiting(false);
			ShowInfo(string.Empty);
			
			// On a non-zero result only the indicator and text are cleared; the enter button stays
			// available for another try.
			if(result == 0)
			{
				Send_C2S_Login();
			}
		}

		private void SdkLoginCallBack(string result)
		{
			// The SDK result is JSON parsed into HttpLoginData, and its token is stored for
			// C2S_Login.
			var resData = JsonUtility.FromJson<HttpLoginData>(result);
			Singleton<LoginData>.Instance.SetToken(resData.token);
			SendGetServerList();
		}
		
		private void SelectServerCallBack()
		{
			PanelShowServer(true);
		}
		
		private void SelectLocaltionCallBack()
		{
			ShowChangeLocation();
			SendGetServerList();
		}
		
		private void SendGetServerList()
		{
			ShowWaiting(true);
			ShowInfo(Singleton<LangData>.Instance.Get("client_lang_info_name_Login_WaitingServerList"));
			// Invoke finds the method by its name string, so renaming DelaySendGetServerList
			// breaks the request.
			Invoke("DelaySendGetServerList", 0.1f);
		}
		
		public void DelaySendGetServerList()
		{
			Singleton<LoginData>.Instance.HttpRequestServerList(ReciveServerList);
		}
		
		private void ReciveServerList(int result)
		{
			ShowWaiting(false);
			ShowInfo(string.Empty);
			
			if(result == 0)
			{
				PanelShowServer(true);
				PanelShowEnterGame();
				StartAppear();
				var url = Singleton<AssetManager>.Instance.RemoteConfig.noticeUrl;
				if(url != null && url != string.Empty)
				{
					// A notice url containing "{0}" gets the language filled in, e.g. "notice_{0}"
					// with lang "en" becomes "notice_en".
					if(url.Contains("{0}"))
					{
						var lang = GameUtils.GetLang();
						url = string.Format(url, lang);	
					}
					this.PushPanel<UILoginNotice>(url);	
				}
			}
			else
			{
				// A failed fetch calls SendGetServerList again, which retries after another 0.1 s;
				// this code sets no retry limit.
				SendGetServerList();
			}
		}
		
		private void RefreshServerList(int result)
		{
			if(result == 0)
			{
				PanelShowServer(false);
			}
		}

		private void LoginCallBack(int result)
		{
			if (result == 0)
			{
				EnterGame();
			}
			else
			{
				// The error code is appended to the message text.
				Singleton<PopManager>.Instance.ShowTip("Login Error","Login Failed Error Code is" + result,null,null);
			}
		}
		
		private void EnterGame1()
		{
			ShowInfo(Singleton<LangData>.Instance.Get("client_lang_info_name_Login_LoadingLocalData"));
			panelServer.SetActive(false);
			PanelShowLoading();
			// Loads the scene through an added SceneManager component that drives the loading
			// slider and its text.
			SceneManager sceneManager = gameObject.AddComponent<SceneManager>();
			sceneManager.progressSlider = GameObject.Find("panelLoading/Slider").GetComponent<Slider>();
			sceneManager.ProgressSliderText = GameObject.Find("panelLoading/Text").GetComponent<Text>();
			sceneManager.LoadSceneAsync("SceneMain");
		}
		
		private void EnterGame()
		{
			ShowInfo(string.Empty);
			panelServer.SetActive(false);
			// PanelShowLoading also hides the enter button; the loading panel is then hidden
			// again, so both are hidden while AssetManager loads SceneMain.
			PanelShowLoading();
			panelLoading.SetActive(false);
			Singleton<AssetManager>.Instance.LoadScene("SceneMain");
		}
		
		// 文字
		private void ShowInfo(string info)
		{
			UIPanel.FindObject(rootGameObject, "txtInfo").GetComponent<Text>().text = info;
		}
		
		// 发送C2S_Login
		private void Send_C2S_Login()
		{
			ShowWaiting(true);
			ShowInfo(Singleton<LangData>.Instance.Get("client_lang_info_name_Login_WatingLoginServer"));
			
			var version = GameUtils.GetVersion();
			// GetCurServer is used without a null check; this path is reached from OnBtnEnterGame,
			// which has checked the current server.
			var serverId = Singleton<LoginData>.Instance.GetCurServer().server_id;
			var timestamp = GameUtils.GetTimeStamp(true);
			
			var tokenStr = Singleton<LoginData>.Instance.GetToken();
			var send = new cs.C2S_Login()
			{
				oseq 		= Singleton<NetManager>.Instance.oseq,
				token		= tokenStr,
				version 	= version,
				server_id	= serverId
			};
			// The localized default name is sent as init_name.
			send.init_name = Singleton<LangData>.Instance.Get("client_lang_info_name_Player_Init_Name");
			Singleton<NetManager>.Instance.Send(send);
		}
		
		// 收到S2C_Login
		public void on_S2C_Login(cs.S2C_Login data)
		{
			ShowInfo(string.Empty);
			
			// On success the waiting indicator stays up until the player data reply closes it.
			if(data.ret == 0)
			{
				Send_C2S_GetPlayerData();
				Send_C2S_SyncTime();
			}
			else
			{
				ShowWaiting(false);
				Singleton<PopManager>.Instance.ShowTip("Login Error","Login Failed Error Code is" + data.ret,null,null);
			}
		}
		
		private void Send_C2S_SyncTime()
		{
			// The stored offset is reset to 0 before the client's local time is sent.
			Singleton<TimeUtils>.Instance.serverTimeDis = 0;
			var send = new cs.C2S_SyncTime()
			{
				client_time = Singleton<TimeUtils>.Instance.localTime,
			};
			
			Singleton<NetManager>.Instance.Send(send);
		}
		
		// 发送C2S_GetPlayerData
		private void Send_C2S_GetPlayerData()
		{
			ShowWaiting(true);
			ShowInfo(Singleton<LangData>.Instance.Get("client_lang_info_name_Login_GettingUserData"));
			
			var send = new cs.C2S_GetPlayerData()
			{
				oseq = Singleton<NetManager>.Instance.oseq
			};
			Singleton<NetManager>.Instance.Send(send);
		}
		
		// 收到S2C_GetPlayerData
		public void on_S2C_GetPlayerData(cs.S2C_GetPlayerData data)
		{
			// On a non-zero ret the indicator and text are cleared and nothing else happens.
			ShowWaiting(false);
			ShowInfo(string.Empty);
			if(data.ret == 0)
			{
				Debuger.Log("[角色信息]id=" + GlobalVar.Me.id + ", name=" + GlobalVar.Me.name);
				// EnterGame runs after a 0.1 s timer on this gameObject.
				Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.1, (times) => {
					EnterGame();
				}, false);
			}
		}
	}
}
