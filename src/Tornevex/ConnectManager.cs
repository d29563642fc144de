/*
 * Keeps a single game socket connection and reports its outcome to one stored callback.
 * ConnetServer records the server and callback, then, unless a connect is pending or already up,
 * starts an asynchronous connect on GlobalVar.G_Socket and marks the state CONNECTING.
 * SocketCallBack receives the result, sets ConnState and hands off to the success or failure path,
 * which call back with 0 or 1. On failure a tip is shown, and confirming it outside the login
 * scene runs ReLogin. ReLogin closes the socket, loads the login scene and turns audio back on
 * once a scene has loaded.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    using UnityEngine.SceneManagement;

    public class ConnectManager : Singleton<ConnectManager>
    {
        //**连接数据**//
        private HttpServerData _server;

        //**socket连接返回**//
        private Action<int> _connectCallBack;

        private int _socketRetryTimes = 0;

        /// <summary>
        /// While true, a failed connection neither reaches the callback nor shows the reconnect
        /// tip; nothing in this class sets it.
        /// </summary>
        public bool isWaitingRelogin;
        public E_CONNECT_STATE ConnState = E_CONNECT_STATE.NONE;

        public void ConnetServer(HttpServerData server, Action<int> cb)
        {
            // Server and callback are stored before the state check, so a second call while a
            // connect is pending replaces the callback that will receive that pending result.
            _server = server;
            _connectCallBack = cb;

            if (ConnState == E_CONNECT_STATE.CONNECTING || ConnState == E_CONNECT_STATE.CONNECTED)
            {
                return;
            }
            string ip = server.ip;
            int port = server.port;

            // The timeout is read from game constants under SOCKET_TIMEOUT, and the IPv6 choice
            // comes from the remote config.
            int timeout = (int)GameConst_info.GetIntValue("SOCKET_TIMEOUT");

            GlobalVar.G_Socket.ConnectTo(ip, port, timeout, SocketCallBack, Singleton<AssetManager>.Instance.RemoteConfig.ipv6);
            _socketRetryTimes += 1;

            ConnState = E_CONNECT_STATE.CONNECTING;
        }

        /// <summary>
        /// Socket回调
        /// </summary>
        /// <param name="result"></param>
        private void SocketCallBack(GameSocket.ConnectResult result)
        {
            if (result == GameSocket.ConnectResult.Success)
            {
                ConnState = E_CONNECT_STATE.CONNECTED;

                OnSocketSuccess();
            }
            else
            {
                // Resetting to NONE lets the guard in ConnetServer allow a later attempt.
                ConnState = E_CONNECT_STATE.NONE;

                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    OnSocketFail();
                    return;
                }
                else
                {
                    OnSocketFail();
                }
            }
        }

        private void OnSocketSuccess()
        {
            Debuger.Log("[Socket连接成功]" + _server.name + "," + _server.ip + ":" + _server.port);
            Singleton<PopManager>.Instance.CloseWaiting();

            Singleton<FightManager>.Instance.PVESetIdle(false);
            CallBackConnect(0);
        }

        private void OnSocketFail()
        {
            if (isWaitingRelogin)
                return;
            Debuger.Log("Socket连接断开");

            // The caller gets 1 before the tip appears, and confirming the tip leads to
            // OnUserReconnect.
            CallBackConnect(1);

            Singleton<FightManager>.Instance.PVESetIdle(true);
            string str = Singleton<LangData>.Instance.Get("client_lang_info_name_Connect_Fail_Tip");
            Singleton<PopManager>.Instance.ShowTip(string.Empty, str, OnUserReconnect);
        }

        private void OnUserReconnect(string result)
        {
            var stc = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            // In the login scene, confirming the tip leads to no further action; in any other
            // scene the player is sent back to login.
            if (stc.name == "SceneLogin")
            {
                
            }
            else
            {
                ReLogin(string.Empty);
            }
        }

        /// <summary>
        /// Result codes are 0 after a successful connect and 1 after a failure. The delegate is not
        /// cleared after use, so later results go to the same callback until ConnetServer stores a
        /// new one.
        /// </summary>
        private void CallBackConnect(int result)
        {
            if (_connectCallBack == null)
            {
                Debuger.LogWarning("cant find socket connect call back, connect state:" + result);
                return;
            }
            _connectCallBack(result);
        }

        /// <summary>
        /// 退出重登
        /// </summary>
        public void ReLogin(string result)
        {
            Debuger.Log("切换到登录场景!!");
            LeanTween.cancelAll();
            DisConnect();
            // The handler is subscribed before the load starts so it sees that load, and audio
            // stays off until then.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
            Audior.SetReady(false);
            Singleton<AssetManager>.Instance.LoadSceneAsync("SceneLogin");
        }

        void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
        {
            // The handler removes itself, so it runs once per ReLogin and reacts to whichever
            // scene loads next.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
            Audior.SetReady(true);
        }

        /// <summary>
        /// 断开网络
        /// </summary>
        public void DisConnect()
        {
            // Resetting the state along with closing the socket lets ConnetServer start a fresh
            // connection afterwards.
            ConnState = E_CONNECT_STATE.NONE;
            GlobalVar.G_Socket.Close();
        }
    }
}
