using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Tornevex
{
    /// <summary>
    /// 线程断点下载
    /// </summary>
    public class HttpDownLoad
    {
        public long totalLength;
        public long finishLength;
        public float progress;
        public bool failed;

        public void DownLoad(string url, string savePath, string fileName, Callback callback, ThreadPriority priority)
        {
            Thread thread = new Thread(() =>
            {
                bool finished = false;
                try
                {
                    if (!Directory.Exists(savePath))
                    {
                        Directory.CreateDirectory(savePath);
                    }
                    totalLength = GetLength(url);
                    using (FileStream fs = new FileStream(savePath + "/" + fileName, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        finishLength = fs.Length;
                        if (totalLength > 0 && finishLength > totalLength)
                        {
                            fs.SetLength(0);
                            finishLength = 0;
                        }
                        fs.Seek(finishLength, SeekOrigin.Begin);
                        if (totalLength <= 0 || finishLength < totalLength)
                        {
                            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                            if (finishLength > 0)
                            {
                                request.AddRange(finishLength);
                            }
                            using (WebResponse response = request.GetResponse())
                            using (Stream stream = response.GetResponseStream())
                            {
                                byte[] buffer = new byte[64 * 1024];
                                int count;
                                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fs.Write(buffer, 0, count);
                                    finishLength += count;
                                    if (totalLength > 0)
                                    {
                                        progress = (float)finishLength / totalLength;
                                    }
                                }
                            }
                        }
                    }
                    progress = 1f;
                    finished = true;
                    callback();
                }
                catch (Exception e)
                {
                    Debuger.Log("HttpDownLoad error:" + url + " " + e.Message);
                    if (!finished)
                    {
                        failed = true;
                        callback();
                    }
                }
            });
            thread.IsBackground = true;
            thread.Priority = priority;
            thread.Start();
        }

        public static long GetLength(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.ContentLength;
                }
            }
            catch (WebException)
            {
                return 0;
            }
        }
    }
}
