/*
 * Downloads a list of art resources one after another. The constructor splits an '&'-separated
 * list of "path|size" entries, builds a server URL and a local path for each, and queues them as
 * ResLoadHelper items. Start dequeues the first item. Each helper reports back through three
 * callbacks: download finished, which starts the next item and raises the per-item and
 * all-downloaded events; load finished, which counts loaded items and raises V_CompleteCallback
 * after the last one; and error. The two counters are kept apart because downloading and loading
 * can finish at different times.
 */
namespace MU.Scence.GameResDownLoad
{
    using Core.Timer;
    using MU;
    using MU.Base.ResVersion;
    using MU.Define;
    using MU.Manager;
    using MU.Tool;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    public class ArtLoader : CoroutineBaseLoader
    {
        private int m_NeedLoadNum;
        private int m_CurDownLoadNum;
        private int m_CurLoadNum;
        private ResLoadHelper m_CurLoader;
        private Queue<ResLoadHelper> m_ResLoaderQueue;
        public VoidDelegate V_ItemDownLoadComplete;
        public VoidDelegate V_DownLoadComplete;

        public ArtLoader(string artPath, bool countProgress = true, int staPos = 0, int endPos = 100, bool pDownLate = false) : base(countProgress, staPos, endPos)
        {
            this.m_ResLoaderQueue = new Queue<ResLoadHelper>();
            // The shared downloaded-byte total in HttpManager is reset to zero, so size tracking
            // starts fresh for this batch.
            HttpManager.m_DownedSize = 0L;
            // For example "ui/a.ab|1024&ui/b.ab|2048" gives two entries. Every entry needs a
            // numeric part after '|', otherwise Convert.ToInt64 or the index [1] throws.
            String[] strArray = artPath.Split(new char[] { '&' });
            this.m_NeedLoadNum = strArray.Length;
            for (int i = 0; i < strArray.Length; i++)
            {
                String[] entryParts = strArray[i].Split(new char[] { '|' });
                String str = entryParts[0];
                long fileSize = Convert.ToInt64(entryParts[1]);
                String resDownLoadURL = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ResDownLoadURL);
                // Backslashes are replaced so the URL always uses '/', even where Path.Combine
                // joins with '\'.
                String serverPath = Path.Combine(resDownLoadURL, str).Replace(@"\", "/");
                String localPath = PathHelper.GetInstance().F_PathCombineRes(str);
                String vPathRes = PathHelper.GetInstance().V_PathRes;
                ResLoadHelper item = new ResLoadHelper(serverPath, localPath, vPathRes, fileSize, pDownLate);
                this.m_ResLoaderQueue.Enqueue(item);
            }
        }

        /// <summary>
        /// This is polled from outside. It acts only when the current helper ended in HttpError or
        /// HttpStop, and it reports a generic localized message. A Done or still-loading state
        /// leaves everything as it is.
        /// </summary>
        public override void CheckLoadState()
        {
            if (this.m_CurLoader != null)
            {
                if (this.m_CurLoader.V_ResloadState == EM_ResloadStateType.Done)
                {
                    return;
                }
                if ((this.m_CurLoader.V_ResloadState == EM_ResloadStateType.HttpError) || (this.m_CurLoader.V_ResloadState == EM_ResloadStateType.HttpStop))
                {
                    this.m_CurLoader.Dispose();
                    if (this.V_ErrorCallback != null)
                    {
                        this.V_ErrorCallback(Localization.Get("design_ArtLoader_desc0"));
                    }
                }
            }
        }

        public string CurDownLoadUrl()
        {
            if (this.m_CurLoader != null)
            {
                return this.m_CurLoader.m_serverUrl;
            }
            // An empty string means no item has started yet.
            return String.Empty;
        }

        public override void Dispose()
        {
            if (this.m_CurLoader != null)
            {
                this.m_CurLoader.Dispose();
            }
            this.m_ResLoaderQueue = null;
            this.V_DownLoadComplete = null;
            base.Dispose();
        }

        /// <summary>
        /// The next item is started before either event fires. Inside V_ItemDownLoadComplete,
        /// m_CurLoader and CurDownLoadUrl therefore already refer to the next file, or still to the
        /// last one once the queue is empty.
        /// </summary>
        private void DownLoadItemComplete()
        {
            this.m_CurDownLoadNum++;
            this.F_LoadNextArt();
            if (this.V_ItemDownLoadComplete != null)
            {
                this.V_ItemDownLoadComplete();
            }
            if ((this.m_CurDownLoadNum == this.m_NeedLoadNum) && (this.V_DownLoadComplete != null))
            {
                this.V_DownLoadComplete();
            }
        }

        /// <summary>
        /// The item in progress is counted as done. For example, with 3 items and the first one
        /// still downloading, the result is (0+1)/3 ≈ 0.33.
        /// </summary>
        public float F_GetProgress()
        {
            return ((this.m_CurDownLoadNum + 1) * 1f / this.m_NeedLoadNum);
        }

        /// <summary>
        /// Uses the same counting as F_GetProgress, so it shows "1/3" while the first of three
        /// items downloads.
        /// </summary>
        public String F_GetItemProgress()
        {
            return ((this.m_CurDownLoadNum + 1) + "/" + this.m_NeedLoadNum);
        }

        private void F_LoadNextArt()
        {
            // When the queue is empty nothing happens, and m_CurLoader keeps pointing at the last
            // helper.
            if (this.m_ResLoaderQueue.Count > 0)
            {
                this.m_CurLoader = this.m_ResLoaderQueue.Dequeue();
                this.m_CurLoader.F_BeginAnsy(new VoidDelegate(this.DownLoadItemComplete), new Action<ResLoadHelper>(this.LoadItemComplete), new Action<ResLoadHelper>(this.LoadItemError));
            }
        }

        public override int GetProgress()
        {
            if (this.m_CurLoader != null)
            {
                // This is the percentage of the current file only, not of the whole batch.
                return this.m_CurLoader.V_Progress;
            }
            return 0;
        }

        private void LoadItemComplete(ResLoadHelper Loader)
        {
            Debuger.Log("LoadItemComplete" + Loader.m_serverUrl);
            this.m_CurLoadNum++;
            Loader.Dispose();
            // Completion is raised only when the number of loaded items equals the number parsed
            // in the constructor.
            if ((this.m_CurLoadNum == this.m_NeedLoadNum) && (this.V_CompleteCallback != null))
            {
                this.V_CompleteCallback();
            }
        }

        private void LoadItemError(ResLoadHelper Loader)
        {
            String msg = String.Empty;
            Debuger.LogError("loadFail：" + Loader.m_serverUrl);
            // Only HttpError shows an alert. Confirming it restarts the same helper with the same
            // three callbacks. Other failure states are only logged.
            if (Loader.V_ResloadState == EM_ResloadStateType.HttpError)
            {
                msg = string.Format(Localization.Get("download_error"), Path.GetFileName(Loader.m_serverUrl));
                GameResDownLoadMgr.GetInstance().F_ShowAlert(delegate (object[] type) {
                    Loader.F_BeginAnsy(new VoidDelegate(this.DownLoadItemComplete), new Action<ResLoadHelper>(this.LoadItemComplete), new Action<ResLoadHelper>(this.LoadItemError));
                    return;
                }, msg, Localization.Get("design_ArtLoader_desc1"), null, EM_AlertType.SystemOneAlert);
            }
            Loader.Dispose();
        }

        public override void Start()
        {
            if (this.V_StatCallback != null)
            {
                // The start callback fires before the first download begins.
                this.V_StatCallback();
            }
            Debuger.Log(new object[] { " ============== F_LoadNextArt()" });
            this.F_LoadNextArt();
        }
    }
}
