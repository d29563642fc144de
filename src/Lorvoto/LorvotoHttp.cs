/*
 * Builds gateway URLs and runs GET or form-POST requests through Unity's WWW class as coroutines
 * on a caller-supplied MonoBehaviour, handing the parsed JSON reply to a callback. While a request
 * runs, the canvas waiting indicator is on, so LorvotoCanvas.instance must exist before HttpAsync
 * is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
    public class LorvotoHttp
    {
        public delegate void HttpCallBack(JObject result);

        /// <summary>
        /// Set by Lorvoto.Init; GetUrl just concatenates it with the path.
        /// </summary>
        public static string gateway = null;

        public static string GetUrl(string path)
        {

            return gateway + path;
        }
        /// <summary>
        /// mo only hosts the coroutine; the request's lifetime follows that object.
        /// </summary>
        public static void HttpAsync(MonoBehaviour mo, string url, HttpCallBack cb, WWWForm form = null)
        {
            LorvotoCanvas.instance.Waiting = true;
            mo.StartCoroutine(Http(url, cb, form));
        }

        static IEnumerator Http(string url, HttpCallBack cb, WWWForm form = null)
        {
            // Only the part before "?" is logged, so query values such as gamekey and pwd stay out
            // of the log.
            int queryStart = url == null ? -1 : url.IndexOf('?');
            Debug.Log("[HTTP CALL]" + (queryStart >= 0 ? url.Substring(0, queryStart) : url));
            WWW getData = null;
            if (form == null)
            {
                getData = new WWW(url);
            }
            else
            {
                getData = new WWW(url, form);
            }
            // Suspends until the request completes.
            yield return getData;
            if (getData.error != null)
            {
                Debug.Log("[HTTP Error]" + getData.error);
                string t = getData.error;
                getData.Dispose();
                if (cb != null)
                {
                    // On failure, the generic code 10000 tip appears and cb gets null, but only
                    // when a callback was given; the raw error text is shown either way. Callbacks
                    // must therefore accept null.
                    LorvotoCanvas.instance.ErrorCode(10000);
                    cb(null);
                }
                LorvotoCanvas.instance.Tip(t);
            }
            else
            {
                string r = getData.text;
                getData.Dispose();

                Debug.Log("[HTTP Revice]" + r);

                if(cb != null)
                {
                    // The reply must be a JSON object for JObject.Parse.
                    cb(JObject.Parse(r));
                }
            }
            // Reached after both the error path and the success path.
            LorvotoCanvas.instance.Waiting = false;
        }
    }
}
