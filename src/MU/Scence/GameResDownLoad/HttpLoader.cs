/*
 * Downloads one file on a background thread through HttpManager.DownLoadFile, while a TimerHeap
 * timer runs CheckComplete on the main side. The thread writes V_ResloadState and updates
 * V_Progress by reference. CheckComplete reads them, fires the error or complete callback once,
 * and then disposes the loader, which removes the timer. The HttpManager result Uncomplessing is
 * treated as success, and every other result as HttpError.
 */
namespace MU.Scence.GameResDownLoad
{
    using Core.Timer;
    using MU;
    using MU.Base.ResVersion;
    using MU.Define;
    using System;
    using System.Threading;

    public class HttpLoader : CoroutineBaseLoader
    {
        private EM_ResloadStateType V_ResloadState;
        private string m_ServerPath;
        private string m_SavePath;
        private long m_Size;
        public int V_Progress;
        private uint m_timerId;
        private Thread LoadThread;

        public HttpLoader(string serverPath, string savePath, long size, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos)
        {
            this.m_ServerPath = serverPath;
            this.m_SavePath = savePath;
            this.m_Size = size;
        }

        private void CheckComplete()
        {
            if (this.V_ResloadState == EM_ResloadStateType.HttpError)
            {
                if (this.V_ErrorCallback != null)
                {
                    this.V_ErrorCallback(string.Format(Localization.Get("download_error"), System.IO.Path.GetFileName(this.m_ServerPath)));
                    // The callback is cleared before disposing, so a later timer tick cannot
                    // invoke it again.
                    this.V_ErrorCallback = null;
                    this.Dispose();
                }
            }
            else if ((this.V_ResloadState == EM_ResloadStateType.Done) && (this.V_CompleteCallback != null))
            {
                this.V_CompleteCallback();
                this.V_CompleteCallback = null;
                this.Dispose();
            }
        }

        /// <summary>
        /// Unlike CheckComplete, this does not dispose. On HttpError, every call invokes the error
        /// callback again while it is still set.
        /// </summary>
        public override void CheckLoadState()
        {
            if (this.V_ResloadState == EM_ResloadStateType.HttpError)
            {
                if (this.V_ErrorCallback != null)
                {
                    this.V_ErrorCallback(Localization.Get("design_HttpLoader_desc0"));
                }
            }
            else if ((this.V_ResloadState == EM_ResloadStateType.Done) && (this.V_CompleteCallback != null))
            {
                this.V_CompleteCallback();
                this.V_CompleteCallback = null;
            }
        }

        public override void Dispose()
        {
            // A timer id of 0 means no timer is registered.
            if (this.m_timerId != 0)
            {
                TimerHeap.DelTimer(this.m_timerId);
                this.m_timerId = 0;
            }
            if (this.LoadThread != null)
            {
                // Only the reference is dropped. The running thread continues until loadFile
                // returns.
                this.LoadThread = null;
            }
            this.V_CompleteCallback = null;
            this.V_ErrorCallback = null;
            base.Dispose();
        }

        public override int GetProgress()
        {
            return this.V_Progress;
        }

        private void loadFile()
        {
            this.V_ResloadState = EM_ResloadStateType.HttpLoading;
            // V_Progress is passed by reference, so GetProgress sees HttpManager's updates while
            // the download runs.
            this.V_ResloadState = HttpManager.DownLoadFile(this.m_ServerPath, this.m_SavePath, ref this.V_Progress, this.m_Size, 10, false);
            if (this.V_ResloadState == EM_ResloadStateType.Uncomplessing)
            {
                this.V_ResloadState = EM_ResloadStateType.Done;
            }
            else
            {
                this.V_ResloadState = EM_ResloadStateType.HttpError;
            }
        }

        public override void Start()
        {
            if (this.V_StatCallback != null)
            {
                this.V_StatCallback();
            }
            // The timer id is kept so that Dispose can remove CheckComplete from TimerHeap.
            this.m_timerId = TimerHeap.AddTimer(0, 200, new Action(this.CheckComplete), 0);
            // A new thread is created only when none is alive, so repeated Start calls never run
            // two downloads of this file at once.
            if ((this.LoadThread == null) || !this.LoadThread.IsAlive)
            {
                this.LoadThread = new Thread(new ThreadStart(this.loadFile));
                this.LoadThread.IsBackground = true;
                this.LoadThread.Start();
            }
        }
    }
}
