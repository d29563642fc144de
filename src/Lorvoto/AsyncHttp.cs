using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Lorvoto
{
    public class AsyncHttp : MonoBehaviour
    {
        private Action<string> _callback;
        private HttpWebRequest _webRequest = null;
        [SerializeField] private string _requestBody;
        [SerializeField] private string _responseString;
        [SerializeField] private string _dstUrl;
        [SerializeField] private float _requestTimer;
        [SerializeField] private float _timeOut;
        [SerializeField] private bool _isResponseTriggered;
        [SerializeField] private bool _isTimeOutTriggered;
        [SerializeField] private bool _isWaitingResponse;
        private bool _isConnectFailedTriggered;

        public static AsyncHttp Create(string url, string body, Action<string> callback, float? timeOut = null)
        {
            var timeOutStrick = timeOut == null ? 30.0f : timeOut.Value;
            var asynHttpName = string.Format("request_{0}", url);
            GameObject gameObject = new GameObject(asynHttpName, new System.Type[] { typeof(AsyncHttp) });
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            var asyncHttp = gameObject.GetComponent<AsyncHttp>();
            asyncHttp._dstUrl = url;
            asyncHttp._callback = callback;
            asyncHttp._requestBody = body;
            asyncHttp._timeOut = timeOutStrick;
            return asyncHttp;
        }

        public void Destroy()
        {
            GameObject.Destroy(gameObject);
        }

        public void Request(string requestString = null)
        {
            _isConnectFailedTriggered = false;
            _isResponseTriggered = false;
            _isTimeOutTriggered = false;
            _isWaitingResponse = true;
            _requestTimer = Time.realtimeSinceStartup;
            if (!string.IsNullOrEmpty(requestString))
            {
                _requestBody = requestString;
            }

            StartAsyncRequest(new Uri(_dstUrl));
            Debug.LogFormat("[request]:{0}, [post]:{1} at:{2}s, time out:{3}s", _requestBody, _dstUrl, _requestTimer, _timeOut);
        }

        public void RequestGet()
        {
            _isConnectFailedTriggered = false;
            _isResponseTriggered = false;
            _isTimeOutTriggered = false;
            _isWaitingResponse = true;
            _requestTimer = Time.realtimeSinceStartup;

            StartAsyncRequestGet(new Uri(_dstUrl));
            Debug.LogFormat("[request]:{0}, [post]:{1} at:{2}s, time out:{3}s", _requestBody, _dstUrl, _requestTimer, _timeOut);
        }

        void Update()
        {
            if (_isResponseTriggered)
            {
                var elapsed = (int)((Time.realtimeSinceStartup - _requestTimer) * 1000);
                Debug.LogFormat("[response]:{0}, elapsed:{1}ms", _dstUrl, elapsed);
                _isResponseTriggered = false;
                _isWaitingResponse = false;
                if (_callback != null)
                {
                    _callback(_responseString);
                }
            }
            else if (CheckTimeOut() && _isWaitingResponse && !_isTimeOutTriggered)
            {
                _isTimeOutTriggered = true;
                _webRequest.Abort();
                Debug.LogFormat("[request]:{0} TIME OUT", _dstUrl);
                if (_callback != null)
                {
                    _callback(null);
                }
            }
            else if (_isConnectFailedTriggered)
            {
                _isConnectFailedTriggered = false;
                _isWaitingResponse = false;
                _webRequest.Abort();
                Debug.LogFormat("[request]:{0} CONNECT FAILED", _dstUrl);
                if (_callback != null)
                {
                    _callback(null);
                }
            }
        }

        private bool CheckTimeOut()
        {
            return (Time.realtimeSinceStartup - _requestTimer) > _timeOut;
        }

        private void StartAsyncRequest(Uri uri)
        {
            _webRequest = (HttpWebRequest)HttpWebRequest.Create(uri);
            _webRequest.ProtocolVersion = HttpVersion.Version11;
            _webRequest.AutomaticDecompression = DecompressionMethods.None;
            _webRequest.Method = "POST";
            _webRequest.ContentType = "application/json;charset=UTF-8";
            _webRequest.KeepAlive = false;
            _webRequest.Proxy = null;
            _webRequest.BeginGetRequestStream(GetRequestStreamCallback, _webRequest);
        }

        private void StartAsyncRequestGet(Uri uri)
        {
            _webRequest = (HttpWebRequest)HttpWebRequest.Create(uri);
            _webRequest.ProtocolVersion = HttpVersion.Version11;
            _webRequest.AutomaticDecompression = DecompressionMethods.None;
            _webRequest.Method = "GET";
            _webRequest.ContentType = "application/json;charset=UTF-8";
            _webRequest.KeepAlive = false;
            _webRequest.Proxy = null;
            _webRequest.BeginGetResponse(new AsyncCallback(OnRequestServerResponse), _webRequest);
        }

        private void GetRequestStreamCallback(IAsyncResult ar)
        {
            var request = (HttpWebRequest)ar.AsyncState;
            try
            {
                var postStream = request.EndGetRequestStream(ar);
                byte[] postData = Encoding.UTF8.GetBytes(_requestBody);
                postStream.Write(postData, 0, postData.Length);
                postStream.Close();
                request.BeginGetResponse(new AsyncCallback(OnRequestServerResponse), request);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(WebException)) _isConnectFailedTriggered = true;
                Debug.LogFormat("GetRequestStreamCallback Failed! {0}", e);
            }
        }

        private void OnRequestServerResponse(IAsyncResult ar)
        {
            try
            {
                var request = (HttpWebRequest)ar.AsyncState;
                var response = (HttpWebResponse)request.EndGetResponse(ar);
                OnResponseReceived(response, request);
            }
            catch (Exception e)
            {
                _isConnectFailedTriggered = true;
                Debug.LogFormat("OnRequestServerResponse Failed! {0}", e);
            }
        }

        private void OnResponseReceived(HttpWebResponse response, HttpWebRequest request)
        {
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var reader = response.GetResponseStream();
                var readerStream = new StreamReader(reader, Encoding.UTF8);
                _responseString = readerStream.ReadToEnd();
                reader.Close();
                readerStream.Close();
                response.Close();
                _isResponseTriggered = true;
            }
            else
            {
                Debug.LogFormat("接收请求失败，状态{0}", response.StatusCode);
            }
        }
    }

}
