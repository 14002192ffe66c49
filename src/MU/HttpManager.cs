using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using MU.Define;
using UnityEngine;

namespace MU
{
    /// <summary>
    /// Plain HTTP of the download step (the loaders call it from worker threads): resumable
    /// file download with progress, content length, and fire-and-forget GET requests (usage
    /// statistics).
    /// </summary>
    public static class HttpManager
    {
        private static readonly HttpClient m_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });

        /// <summary>
        /// Bytes downloaded so far by all downloads since the count was last reset.
        /// </summary>
        public static long m_DownedSize = 0L;

        /// <summary>
        /// Set to stop the late ("ab80") downloads; they end with HttpStop.
        /// </summary>
        public static volatile bool V_StopLateDown = false;

        /// <summary>
        /// Downloads pUrl into pSavePath, continuing a partial file already there. pProgress goes
        /// 0..100 against pSize (or the reported length when pSize is 0). Blocks until done; a
        /// finished download answers Uncomplessing (the callers' next step), a failed one HttpError.
        /// </summary>
        public static EM_ResloadStateType DownLoadFile(string pUrl, string pSavePath, ref int pProgress, long pSize, int pTimeOutSec, bool pIsLate)
        {
            try
            {
                string dir = Path.GetDirectoryName(pSavePath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (FileStream fs = new FileStream(pSavePath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    long start = fs.Length;
                    if (pSize > 0 && start >= pSize)
                    {
                        pProgress = 100;
                        return EM_ResloadStateType.Uncomplessing;
                    }
                    fs.Seek(start, SeekOrigin.Begin);
                    HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Get, pUrl);
                    if (start > 0)
                    {
                        req.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(start, null);
                    }
                    using (CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(pTimeOutSec > 0 ? pTimeOutSec * 10 : 600)))
                    using (HttpResponseMessage resp = m_Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token).GetAwaiter().GetResult())
                    {
                        if (!resp.IsSuccessStatusCode)
                        {
                            Debug.LogError("download failed: " + pUrl + " " + (int)resp.StatusCode);
                            return EM_ResloadStateType.HttpError;
                        }
                        if (start > 0 && resp.StatusCode != System.Net.HttpStatusCode.PartialContent)
                        {
                            // The server ignored the range: start over.
                            fs.SetLength(0);
                            start = 0;
                        }
                        long total = pSize > 0 ? pSize : start + (resp.Content.Headers.ContentLength ?? 0L);
                        using (Stream body = resp.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                        {
                            byte[] buffer = new byte[64 * 1024];
                            long done = start;
                            int read;
                            while ((read = body.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (pIsLate && V_StopLateDown)
                                {
                                    return EM_ResloadStateType.HttpStop;
                                }
                                fs.Write(buffer, 0, read);
                                done += read;
                                Interlocked.Add(ref m_DownedSize, read);
                                if (total > 0)
                                {
                                    pProgress = (int)Math.Min(100L, done * 100L / total);
                                }
                            }
                            if (total > 0 && done < total)
                            {
                                return EM_ResloadStateType.HttpError;
                            }
                        }
                    }
                }
                pProgress = 100;
                return EM_ResloadStateType.Uncomplessing;
            }
            catch (Exception e)
            {
                Debug.LogError("download failed: " + pUrl + " " + e.Message);
                return EM_ResloadStateType.HttpError;
            }
        }

        /// <summary>
        /// Length of the file at pUrl from a HEAD request; 0 when unknown or unreachable.
        /// </summary>
        public static long GetFileContentLength(string pUrl)
        {
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Head, pUrl))
                using (HttpResponseMessage resp = m_Client.SendAsync(req).GetAwaiter().GetResult())
                {
                    if (!resp.IsSuccessStatusCode)
                    {
                        return 0L;
                    }
                    return resp.Content.Headers.ContentLength ?? 0L;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("content length failed: " + pUrl + " " + e.Message);
                return 0L;
            }
        }

        /// <summary>
        /// Sends a GET to pUrl in the background; the answer is not waited for.
        /// </summary>
        public static void RequestByHttpArsync(string pUrl)
        {
            if (string.IsNullOrEmpty(pUrl))
            {
                return;
            }
            m_Client.GetAsync(pUrl).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Debug.LogWarning("request failed: " + pUrl);
                }
                else
                {
                    t.Result.Dispose();
                }
            });
        }
    }
}
