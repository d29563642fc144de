// Stand-in of the Unity engine (not Unity's code): WWW and UnityWebRequest, real HTTP through
// HttpClient (and local files for file paths), finished on a worker thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        internal static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        internal class Result
        {
            public byte[] bytes = new byte[0];
            public string error;
            public long code;
        }

        internal static Task<Result> Send(string url, string method, byte[] body, Dictionary<string, string> headers)
        {
            return Task.Run(async () =>
            {
                Result r = new Result();
                try
                {
                    if (!url.Contains("://") || url.StartsWith("file://"))
                    {
                        string path = url.StartsWith("file://") ? url.Substring(7) : url;
                        r.bytes = File.ReadAllBytes(path);
                        r.code = 200;
                        return r;
                    }
                    HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url);
                    if (body != null) req.Content = new ByteArrayContent(body);
                    if (headers != null)
                        foreach (KeyValuePair<string, string> h in headers)
                            if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage resp = await client.SendAsync(req))
                    {
                        r.code = (long)resp.StatusCode;
                        r.bytes = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode) r.error = r.code + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception ex)
                {
                    r.error = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                }
                return r;
            });
        }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (KeyValuePair<string, string> f in fields)
                    parts.Add(Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""));
                return System.Text.Encoding.UTF8.GetBytes(string.Join("&", parts));
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Task<Http.Result> task;

        public WWW(string url) { task = Http.Send(url, "GET", null, null); }

        public WWW(string url, WWWForm form)
        {
            task = Http.Send(url, "POST", form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } });
        }

        public WWW(string url, byte[] postData) { task = Http.Send(url, postData == null ? "GET" : "POST", postData, null); }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            task = Http.Send(url, postData == null ? "GET" : "POST", postData, headers);
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !task.IsCompleted; } }
        public string error { get { return task.Result.error; } }
        public byte[] bytes { get { return task.Result.bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(task.Result.bytes); } }

        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];

        public byte[] data { get { return bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] body;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { body = data; }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task<Http.Result> task;
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        readonly string method;
        Http.Result result;
        public DownloadHandler downloadHandler;
        public UploadHandler uploadHandler;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.task = Http.Send(url, method, uploadHandler != null ? uploadHandler.body : null, null);
            op.task.ContinueWith(t =>
            {
                result = t.Result;
                if (downloadHandler != null) downloadHandler.bytes = result.bytes;
                op.Finish();
            });
            return op;
        }

        public string error { get { return result == null ? null : result.error; } }
        public long responseCode { get { return result == null ? 0 : result.code; } }
        public bool isNetworkError { get { return result != null && result.code == 0 && result.error != null; } }
        public bool isHttpError { get { return result != null && result.code >= 400; } }

        public void Dispose() { }
    }
}
