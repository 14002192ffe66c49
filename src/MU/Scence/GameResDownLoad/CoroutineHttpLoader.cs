/*
 * Downloads one file over HTTP inside a coroutine and can resume a partial file. Start raises the
 * start callback and runs DownLoadFile through CoroutineManager. If the save file already exists,
 * its length is used as a Range offset. If the server does not answer with 206 Partial Content,
 * the file is truncated and written again from zero. The data is copied in 2048-byte chunks, with
 * progress reported after each chunk and a yield every 31 reads. If the final byte count falls
 * short, Start runs again and resumes from the new file length, until the retry count reaches 12.
 */
namespace MU.Scence.GameResDownLoad
{
    using MU.Base.ResVersion;
    using MU.Tool;
    using System.Collections;
    using System.IO;
    using System.Net;
    using UnityEngine;

    public class CoroutineHttpLoader : CoroutineBaseLoader
    {
        private string m_ServerPath;
        private string m_SavePath;
        private long m_Size;
        private const int TimeOutWait = 0x1f40;
        private const int TimeOutReadWrite = 0x1f40;
        private const int BYTEBUFF = 0x800;
        private const int BREAKNUM = 30;
        private const int MAXTRYNUM = 12;
        /// <summary>
        /// This retry counter is never reset, so it counts across every restart of the same loader.
        /// </summary>
        private int curTryNum;
        /// <summary>
        /// Recomputed from the file on disk on every pass, so a restart resumes where the last pass
        /// stopped.
        /// </summary>
        private long mStartPos;

        public CoroutineHttpLoader(string serverPath, string savePath, long size, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos)
        {
            this.m_ServerPath = serverPath;
            this.m_SavePath = savePath;
            this.m_Size = size;
            this.mStartPos = 0L;
        }

        private IEnumerator DownLoadFile()
        {
            // Waiting one frame lets the caller finish its current frame before any file or
            // network work begins.
            yield return new WaitForEndOfFrame();
            FileStream fileStream = null;
            PathHelper.GetInstance().F_CheckFilePath(this.m_SavePath);
            if (PathHelper.GetInstance().F_CheckFileExists(this.m_SavePath))
            {
                fileStream = new FileStream(this.m_SavePath, FileMode.Open, FileAccess.ReadWrite);
                this.mStartPos = fileStream.Length;
                // A freshly opened stream sits at position 0, so this moves to the end. For a
                // 5000-byte partial file, writing continues at 5000.
                fileStream.Seek(this.mStartPos, SeekOrigin.Current);
            }
            else
            {
                fileStream = new FileStream(this.m_SavePath, FileMode.Create, FileAccess.ReadWrite);
                this.mStartPos = 0L;
            }
            // A size of 0 means the caller does not know it, so the server is asked for the
            // content length.
            if (this.m_Size == 0L)
            {
                this.m_Size = HttpManager.GetFileContentLength(this.m_ServerPath);
            }
            // A file that is already complete skips the request. For example, size 5000 with 5000
            // bytes on disk completes at once. If the size is still 0, this shortcut is skipped
            // and the file is requested.
            if ((this.m_Size != 0L) && (this.m_Size == this.mStartPos))
            {
                fileStream.Close();
                this.V_CompleteCallback();
                yield break;
            }
            HttpWebRequest requset = null;
            HttpWebResponse myrp = null;
            Stream st = null;
            try
            {
                requset = (HttpWebRequest) WebRequest.Create(this.m_ServerPath);
                // Both timeouts are 8000 milliseconds.
                requset.ReadWriteTimeout = 0x1f40;
                requset.Timeout = 0x1f40;
                if (this.mStartPos > 0L)
                {
                    // The offset is cast to int for this AddRange overload, so offsets above
                    // int.MaxValue do not carry over unchanged.
                    requset.AddRange((int) this.mStartPos);
                }
                // GetResponse throws for failed connections, timeouts and error status codes, and
                // all of these end in the catch below with the error callback.
                myrp = (HttpWebResponse) requset.GetResponse();
            }
            catch
            {
                fileStream.Close();
                Debuger.Log("下载失败，执行回调");
                if (this.V_ErrorCallback != null)
                {
                    this.V_ErrorCallback(string.Format(Localization.Get("download_error"), Path.GetFileName(this.m_ServerPath)));
                }
                yield break;
            }
            // A plain 200 response carries the whole file, so the partial data is discarded and
            // counting restarts at zero.
            if ((this.mStartPos > 0L) && (myrp.StatusCode != HttpStatusCode.PartialContent))
            {
                fileStream.SetLength(0L);
                fileStream.Seek(0L, SeekOrigin.Begin);
                this.mStartPos = 0L;
            }
            // The server's length covers only the remaining bytes. Resuming at 5000 with 3000
            // bytes left gives a total of 8000.
            long totalBytes = myrp.ContentLength + this.mStartPos;
            long curSize = this.mStartPos;
            base.F_CountProgress(curSize, totalBytes);
            int readNum = 0;
            st = myrp.GetResponseStream();
            long totalDownloadedByte = 0L;
            byte[] by = new byte[0x800];
            int osize = 0;
            try
            {
                // A read exception is treated as end of stream. The size check after the loop then
                // decides whether to retry.
                osize = st.Read(by, 0, 0x800);
            }
            catch
            {
                osize = 0;
            }
            while (osize > 0)
            {
                totalDownloadedByte = osize + totalDownloadedByte;
                try
                {
                    fileStream.Write(by, 0, osize);
                    fileStream.Flush();
                }
                catch
                {
                    st.Close();
                    myrp.Close();
                    requset.Abort();
                    try
                    {
                        fileStream.Close();
                    }
                    catch
                    {
                    }
                    Debuger.Log("下载失败，执行回调");
                    if (this.V_ErrorCallback != null)
                    {
                        this.V_ErrorCallback(string.Format(Localization.Get("download_error"), Path.GetFileName(this.m_ServerPath)));
                    }
                    yield break;
                }
                curSize += osize;
                base.F_CountProgress(curSize, totalBytes);
                try
                {
                    osize = st.Read(by, 0, 0x800);
                }
                catch
                {
                    osize = 0;
                }
                readNum++;
                // The coroutine yields once every 31 chunks, about 62 KB, so a large file is
                // spread over many frames.
                if (readNum > 30)
                {
                    readNum = 0;
                    yield return 1;
                }
            }
            st.Close();
            fileStream.Close();
            myrp.Close();
            requset.Abort();
            // A short or interrupted transfer leaves curSize below totalBytes, which leads to a
            // retry and not to completion.
            if (curSize == totalBytes)
            {
                this.V_CompleteCallback();
            }
            else
            {
                this.curTryNum++;
                if (this.curTryNum < 12)
                {
                    // Start invokes V_StatCallback again and launches a new coroutine, which
                    // resumes from the current file length.
                    this.Start();
                }
                else
                {
                    Debuger.Log("下载失败，执行回调");
                    if (this.V_ErrorCallback != null)
                    {
                        this.V_ErrorCallback(string.Format(Localization.Get("download_error"), Path.GetFileName(this.m_ServerPath)));
                    }
                }
            }
        }

        public override void Start()
        {
            if (this.V_StatCallback != null)
            {
                this.V_StatCallback();
            }
            CoroutineManager.StartCoroutine(this.DownLoadFile());
        }
    }
}
