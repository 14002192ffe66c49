/*
 * Downloads one resource file on a background thread and then decompresses it, while a TimerHeap
 * timer polls the state and fires the callbacks. loadFile writes V_ResloadState and V_Progress
 * from the worker thread. CheckComplete reads V_ResloadState on each timer tick, so that field is
 * what passes results from the worker to the callbacks. Each callback is cleared after it fires.
 * Done, HttpError and UncomplessError all end in Dispose, which removes the timer.
 */
using MU.Define;
using MU.Tool;
using System;
using System.Threading;
using UnityEngine;
using Core.Timer;
using MU.Common;

namespace MU.Scence.GameResDownLoad
{
    public class ResLoadHelper : IDisposable
    {
        public string m_serverUrl;
        public string m_savePath;
        public string m_UmcomplessPath;

        private Thread LoadThread;
        VoidDelegate m_DownLoadComplete;
        private Action<ResLoadHelper> m_LoadError;
        private Action<ResLoadHelper> m_LoadComplete;

        public EM_ResloadStateType V_ResloadState;
        public int V_Progress;
        public long m_size;

        /// <summary>
        /// Zero means no timer is registered; Dispose checks this before calling DelTimer.
        /// </summary>
        private uint m_timerId = 0;

        private bool isDownLate; //是否暂停后续下载

        public ResLoadHelper(string serverUrl, string savePath, string UmcomplessPath,long size, bool pDownLate = false)
        {
            m_serverUrl = serverUrl;
            m_savePath = savePath;
            m_UmcomplessPath = UmcomplessPath;
            m_size = size;
            isDownLate = pDownLate;
            V_ResloadState = EM_ResloadStateType.Idle;

        }

        /// <summary>
        /// Registers the poll timer with delay 0 and period 200, and starts a worker only if none
        /// is alive. The callbacks are assigned after the thread starts; only CheckComplete reads
        /// them, never loadFile.
        /// </summary>
        public void F_BeginAnsy(VoidDelegate downLoadComplete, Action<ResLoadHelper> loadComplete, Action<ResLoadHelper> loadError)
        {
            m_timerId = TimerHeap.AddTimer(0, 200, CheckComplete);
            if (LoadThread == null || !LoadThread.IsAlive)
            {
                LoadThread = new Thread(loadFile);
                LoadThread.IsBackground = true;
                LoadThread.Start();
            }
            m_DownLoadComplete = downLoadComplete;
            m_LoadComplete = loadComplete;
            m_LoadError = loadError;
        }

        /// <summary>
        /// Stops polling and drops the callbacks and the thread reference; it neither waits for nor
        /// stops a worker that is still running.
        /// </summary>
        public void Dispose()
        {
            if (m_timerId != 0)
            {
                TimerHeap.DelTimer(m_timerId);
                m_timerId = 0;
            }
            if (LoadThread != null)
            {
                LoadThread = null;
            }
            m_DownLoadComplete = null;
            m_LoadError = null;
            m_LoadComplete = null;
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        private void loadFile()
        {
            V_ResloadState = EM_ResloadStateType.HttpLoading;
            
            // DownLoadFile fills V_Progress through the ref parameter and returns the resulting
            // state; isDownLate is passed through to it unchanged.
            V_ResloadState = HttpManager.DownLoadFile(m_serverUrl, m_savePath, ref V_Progress, m_size,20, isDownLate);

            // HttpError and HttpStop keep the returned state for CheckComplete to act on, and
            // decompression is skipped.
            if (V_ResloadState == EM_ResloadStateType.HttpError)
            {   //目前资源下载失败 就不应该寄希望于那个服
                return;
            }
            if (V_ResloadState == EM_ResloadStateType.HttpStop)
            {
                return;
            }

            // Any exception thrown during decompression becomes UncomplessError. Done is set only
            // after decompression returns normally.
            try
            {
                UtilCompress.DecompressFromZlib(m_savePath, m_UmcomplessPath, ref V_Progress);
            }
            catch (Exception e)
            {
                V_ResloadState = EM_ResloadStateType.UncomplessError;
                return;
            }
            V_ResloadState = EM_ResloadStateType.Done;
        }

        /// <summary>
        /// 检查加载结果
        /// </summary>
        private void CheckComplete()
        {
            // Uncomplessing fires the download-complete callback once but keeps polling. HttpStop
            // clears the model's loader with no callback and no Dispose. Done, HttpError and
            // UncomplessError each fire their callback once and then call Dispose.
            switch (V_ResloadState)
            {
                case EM_ResloadStateType.Uncomplessing:
                    if (m_DownLoadComplete != null)
                    {
                        m_DownLoadComplete();
                        m_DownLoadComplete = null;
                    }
                    break;
                case EM_ResloadStateType.Done:
                    if (m_LoadComplete != null)
                    {
                        m_LoadComplete(this);
                        m_LoadComplete = null;
                    }
                    Dispose();
                    break;
                case EM_ResloadStateType.HttpStop:
                    GameResDownLoadMgr.GetInstance().V_DownLoadModel.ClearLoader();
                    Debug.Log("后期资源下载暂停");
                    break;
                case EM_ResloadStateType.HttpError:
                    if (m_LoadError != null)
                    {
                        m_LoadError(this);
                        m_LoadError = null;
                        Debuger.Log("--------------资源加载失败 " + m_serverUrl);
                    }
                    Dispose();
                    break;

                case EM_ResloadStateType.UncomplessError:
                    if (m_LoadError != null)
                    {
                        m_LoadError(this);
                        m_LoadError = null;
                        Debuger.Log("--------------资源加载失败 " + m_serverUrl);
                    }
                    Dispose();
                    break;
            }
        }

        /// <summary>
        /// True once the download phase is over, either by reaching Uncomplessing or through either
        /// error state.
        /// </summary>
        private bool CheckDownLoadCompelteOrError()
        {
            if (V_ResloadState == EM_ResloadStateType.Uncomplessing ||
                V_ResloadState == EM_ResloadStateType.HttpError ||
                V_ResloadState == EM_ResloadStateType.UncomplessError)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True once the whole job is over, whether it reached Done or failed with an error.
        /// </summary>
        private bool CheckCompelteOrError()
        {
            if (V_ResloadState == EM_ResloadStateType.Done ||
                V_ResloadState == EM_ResloadStateType.HttpError ||
                V_ResloadState == EM_ResloadStateType.UncomplessError)
            {

                return true;
            }
            return false;
        }
    }
}
