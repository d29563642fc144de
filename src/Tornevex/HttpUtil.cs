/*
 * Runs HTTP GET and POST requests for Unity code and hands the response text, or null on failure,
 * to a CallBack. The Old overloads go through Lorvoto.AsyncHttp and destroy it inside its own
 * completion callback. HttpAsync starts the private WWW coroutine on the given MonoBehaviour.
 * HttpGet and HttpPost return UnityWebRequest coroutines that the caller must start itself. POST
 * bodies are sent as UTF-8 bytes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Tornevex
{
    public class HttpUtil
    {
        /// <summary>
        /// Marked for XLua so that Lua functions can be passed where a CallBack is expected.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void CallBack(string result);
        
        static Lorvoto.AsyncHttp activeHttp;
        public static void HttpAsyncOld(MonoBehaviour mo, string url, string postData, CallBack cb)
        {
            // Declared before Create so the lambda captures the variable and sees the instance
            // that Create returns.
            Lorvoto.AsyncHttp http = null;
            http = Lorvoto.AsyncHttp.Create(url, postData, result =>
                    {
                        // The null check and the reset below make the callback act only once: a
                        // later completion finds http null and does nothing. A null result is
                        // dropped without calling cb.
                        if (http != null)
                        {
                            http.Destroy();

                            http = null;
                            if (result != null)
                                cb(result);

                        }
                    }
                    , null);
            
            http.Request();
        }

        public static void HttpAsyncOld(MonoBehaviour mo, string url, CallBack cb)
        {
            Lorvoto.AsyncHttp http = null;
            http = Lorvoto.AsyncHttp.Create(url, string.Empty, result =>
            {
                if (http != null)
                {
                    http.Destroy();

                    http = null;
                    // Unlike the POST overload, this one also skips the callback when mo is null,
                    // and Unity's overloaded equality treats a destroyed component as null.
                    if (result != null && mo != null)
                        cb(result);

                }
            }
            , null);
            http.RequestGet();
        }

        public static void HttpAsync(MonoBehaviour mo,
            string url, string postData, CallBack cb)
        {
            // The coroutine runs on mo, so it stops if mo's GameObject is destroyed or deactivated
            // before the reply arrives.
            mo.StartCoroutine(Http(url, cb, postData));
        }

        public static void HttpAsync(MonoBehaviour mo,
            string url, CallBack cb)
        {
            mo.StartCoroutine(Http(url, cb));
        }

        static IEnumerator Http(string url
            , CallBack cb
            , string postData = null)
        {
            WWW www = null;
            // A null postData selects a GET with a no-cache header, and any other value makes WWW
            // send a POST with that body.
            if (postData == null)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("Cache-Control", "no-cache");
                www = new WWW(url, null, dict);
            }
            else
            {
                www = new WWW(url, String2ByteArray(postData));
            }

            // Suspends the coroutine until the request finishes.
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                www.Dispose();
                if (cb != null)
                    cb(null);
            }
            else
            {
                // The text is read before Dispose so the response is still available.
                string ret = www.text;
                www.Dispose();
                if (cb != null)
                    cb(ret);
            }
        }

        public static byte[] String2ByteArray(string str)
        {
            return System.Text.Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// Must be run with StartCoroutine. The using block disposes the request after the callback
        /// returns, and on an HTTP or network error the error and status code are logged and null
        /// is passed.
        /// </summary>
        public static IEnumerator HttpGet(string url, CallBack cb)
        {
            //UnityWebRequest  WWW 替代
            using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.isHttpError || webRequest.isNetworkError)
                {
                    Debuger.Log(string.Format("网路不稳定 ErrorCode: {0} {1} 已经发送重连请求", webRequest.error, webRequest.responseCode));
                    if (cb != null)
                        cb(null);
                }
                else if (cb != null)
                {
                    cb(webRequest.downloadHandler.text);
                }
            }
        }

        public static IEnumerator HttpPost(string url, string postData, CallBack cb)
        {
            using (UnityWebRequest webRequest = new UnityWebRequest(url, "POST"))
            {
                // postData must not be null, because UTF8.GetBytes throws on null. A request built
                // with this constructor has no handlers, so a DownloadHandlerBuffer is attached so
                // that downloadHandler.text can be read below.
                var bodyData = System.Text.Encoding.UTF8.GetBytes(postData);
                webRequest.uploadHandler = new UploadHandlerRaw(bodyData);
                webRequest.downloadHandler = new DownloadHandlerBuffer();
                yield return webRequest.SendWebRequest();
                if (webRequest.isHttpError || webRequest.isNetworkError)
                {
                    Debuger.Log(string.Format("网路不稳定 ErrorCode: {0} {1} 已经发送重连请求", webRequest.error, webRequest.responseCode));
                    if (cb != null)
                        cb(null);
                }
                else if (cb != null)
                {
                    cb(webRequest.downloadHandler.text);
                }
            }
        }
    }
}
