/*
 * Holds login-session state: the token, the server list fetched from the gateway, and the chosen
 * server id saved in PlayerPrefs for each asset location. HttpRequestServerList stores a one-shot
 * callback and sends the request. ReciveServerList then parses the JSON, stores the sorted servers
 * on success, and calls CallBackServerList with 0 for success or 1 for failure, which clears the
 * callback. GetCurServer resolves the saved id against the stored list and falls back to the first
 * server.
 */
using UnityEngine;
using System;
using System.Text;
using XLua;


namespace Tornevex {
	public class LoginData : Singleton<LoginData> {

        private Action<int> _serverListCallBack;
        private string _token;

        private HttpServerData[] _servers;
        

        [DoNotHotfix]
        public LoginData()
        {
                
        }

        public void SetToken(string token)
        {
            _token = token;
        }

        public string GetToken()
        {
            return _token;
        }

        /// <summary>
        ///记录当前的选服
        /// </summary>
        public void SetCurServer(string serverId)
        {
            UpdateConfigLocation loc = Singleton<AssetManager>.Instance.CurrentLocation;
            // The key includes the current location's name, so each location remembers its own
            // selection.
            string key = loc.name+"_server";
            PlayerPrefs.SetString(key, serverId.ToString());
        }

        /// <summary>
        /// 获取当前所选服务器
        /// </summary>
        public HttpServerData GetCurServer()
        {
            // Without a loaded list no server can be resolved, even if an id was saved.
            if(_servers == null || _servers.Length == 0)
            {
                return null;
            }
            UpdateConfigLocation loc = Singleton<AssetManager>.Instance.CurrentLocation;
            string key = loc.name + "_server";
            string curServerIndex =  PlayerPrefs.GetString(key,string.Empty);

            //兼容之前的逻辑
            if(curServerIndex == string.Empty)
            {
                // Falls back to the older shared "server" key when nothing is saved for this
                // location.
                curServerIndex = PlayerPrefs.GetString("server", string.Empty);
            }


            HttpServerData serverData = GetServerById(curServerIndex);
            // After SetServers, the first element is the server with the highest numeric index.
            return serverData != null ? serverData : _servers[0];
        }

        public void SetServers(HttpServerData[] servers)
        {
            _servers = servers;
            // Sorts the passed array in place, descending by numeric index. Convert.ToInt32 throws
            // on a non-numeric index; during ReciveServerList that exception is caught and
            // reported as state 1.
            Array.Sort(_servers, (s1, s2) =>
            {
                return System.Convert.ToInt32(s2.index).CompareTo(System.Convert.ToInt32(s1.index));
            });
        }

        public HttpServerData[] GetServers()
        {
           return _servers;
        }

        public HttpServerData GetServerById(string id)
        {
            if (this._servers == null || this._servers.Length == 0)
            {
                return null;
            }
            if (id == null || id.Length == 0)
            {
                return null;
            }
            foreach (HttpServerData server in this._servers)
            {
                // Ids are matched by exact string equality against each server's index.
                if (server.index == id)
                {
                    return server;
                }
            }
            return null;
        }

        /// <summary>
        /// 请求区服列表
        /// </summary>
        public void HttpRequestServerList(Action<int> cb)
        {
            _serverListCallBack = cb;
            string url = Singleton<AssetManager>.Instance.RemoteConfig.gatewayUrl + "/getServerList";
            url = url + "?";
            url = url + "channel_type=" + Singleton<AssetManager>.Instance.LoadingConfig.channel;
            // review is 1 or 0 from the sh flag, and rand adds a random number below 100000 to
            // each request URL.
            url = url +"&review="+ (Singleton<AssetManager>.Instance.sh ? 1 : 0);
            url = url + "&rand=" +GameUtils.RandInt(100000);
            MonoBehaviour mono = GlobalVar.CurrentRoot.rootGameObject.GetComponent<MonoBehaviour>();
            HttpUtil.HttpAsync(mono, url, ReciveServerList);

        }

        /// <summary>
        /// 收到服务器列表
        /// </summary>
        private void ReciveServerList(string result)
        {
            Debuger.Log("收到服务器列表" + result);
            int state = 0;
            // A nonzero ret shows an error tip. Any exception, such as malformed JSON, gives state
            // 1 with no tip; both failure paths still reach the callback.
            try
            {
                HttpServerListData httpServerListData = JsonUtility.FromJson<HttpServerListData>(result);

                if(httpServerListData.ret == 0)
                {
                    SetServers(httpServerListData.servers);
                    state = 0;
                }
                else
                {
                    state = 1;
                    Singleton<PopManager>.Instance.ShowTip("Error", "Failed to get serverlist, errcode is " + httpServerListData.ret);
                }
                
            }
            catch
            {
                state = 1;
            }


            CallBackServerList(state);
        }

        private void OnGetServerListFail()
        {
            // Shows a decode error tip and requests the list again with whatever callback is
            // currently stored once the tip is answered.
            Singleton<PopManager>.Instance.ShowTip("Error", "serverlist's json decode error!", (result) =>
            {
                HttpRequestServerList(_serverListCallBack);
            });
        }

        private void CallBackServerList(int result)
        {
            // With no pending callback, the result is only logged.
            if (this._serverListCallBack == null)
            {
                Debuger.LogWarning("cant find call back, connect state:" + result);
                return;
            }
            _serverListCallBack(result);
            // Cleared after the call, so each request notifies its callback at most once.
            _serverListCallBack = null;
        }

        public string GetServerStateImg(int state)
        {
            string img = "UGUI/UI/loading/loding_server_open";
            // Maps a server state to a loading sprite path: 0 is maintenance, 2 is full, 3 is
            // crowded, and 1 or any other value shows the open sprite.
            switch (state)
            {
                case 0:
                   img = "UGUI/UI/loading/loding_server_maintain";
                    break;
                case 1:
                    img = "UGUI/UI/loading/loding_server_open";
                    break;
                case 2:
                    img = "UGUI/UI/loading/loding_server_full";
                    break;
                case 3:
                    img = "UGUI/UI/loading/loding_server_crowded";
                    break;
                default:
                    break;
            }
            return img;
        }


        public void C2S_GetPlayerData()
        {
            // Asks the server for the full player data, carrying the current sequence number.
            cs.C2S_GetPlayerData req = new cs.C2S_GetPlayerData ();
            req.oseq = Singleton<NetManager> .Instance.oseq;
            Singleton<NetManager>.Instance.Send(req);
        }
	}
}
