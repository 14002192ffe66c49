/*
 * Brings the files listed in the server's res-gid manifest up to date, with the local copy of that
 * manifest stored under V_ResGid. Start skips late-part entries that belong to other versions and
 * queues every other entry that is missing, unrecorded, or differs in md5 or size. It then
 * downloads the queued files one at a time, chaining through HttpLoader completion callbacks. It
 * saves the local manifest after each file and signals completion once the queue is drained.
 */
using System.Collections;
using System.Collections.Generic;
using MU.Common;
using MU.Tool;
using UnityEngine;

namespace MU.Scence.GameResDownLoad
{
    public class ResGidLoader : Base.ResVersion.CoroutineBaseLoader
    {
        /// <summary>
        /// Read at construction, so VersionManager.V_ResGid must be set before the loader is
        /// created.
        /// </summary>
        private string m_localResGidPath = PathHelper.GetInstance().F_PathCombineRes(VersionManager.V_ResGid + "/multilanguage.xml");
        private Dictionary<string, MultiLanguageItem> m_serverResGidDic;
        private MultiLanguageXmlConfig m_localResGidConfig;
        private Queue<MultiLanguageItem> m_LoaderQueue;
        /// <summary>
        /// The item currently downloading. It is written into the local manifest on the next
        /// F_LoadNextMultiLang call.
        /// </summary>
        private MultiLanguageItem m_curloadiItem;


        private int m_NeedLoadNum;
        private int m_CurLoadNum;

        public ResGidLoader(bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos)
        {
            m_LoaderQueue = new Queue<MultiLanguageItem>();
        }

        public override void Start()
        {
            if (V_StatCallback!= null)
            {
                V_StatCallback();
            }
            CheckAssetFileMd5();
        }
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Builds the queue and starts the download chain. When no server manifest is present, this
        /// branch only logs and does not invoke V_CompleteCallback.
        /// </summary>
        private void CheckAssetFileMd5()
        {

            if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ResGidXmlConfig != null)
            {
                m_serverResGidDic = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ResGidXmlConfig.V_MultiLanguageDic;
                if (PathHelper.GetInstance().F_CheckFileExists(m_localResGidPath))
                {
                    string xmlString = System.IO.File.ReadAllText(m_localResGidPath);
                    m_localResGidConfig = new MultiLanguageXmlConfig(xmlString);
                }
                else
                {
                    m_localResGidConfig = new MultiLanguageXmlConfig();
                }
                foreach (var item in m_serverResGidDic.Keys)
                {
                    // Late-part entries (islatepart 1) are kept only when their path begins with
                    // V_ResGid + "/" + V_CurVersion. Entries with any other islatepart value
                    // always go on to the checks below.
                    if (m_serverResGidDic[item].islatepart == 1 && (!m_serverResGidDic[item].path.StartsWith(VersionManager.V_ResGid + "/" + VersionManager.V_CurVersion)))
                    {
                        continue;
                    }
                    // Blocks paths that are empty, absolute or contain ".." before they are
                    // combined with the resource root.
                    if (!IsRelativeResPath(m_serverResGidDic[item].path))
                    {
                        UnityEngine.Debug.LogError("Invalid resource path: " + m_serverResGidDic[item].path);
                        continue;
                    }
                    var loadPath = PathHelper.GetInstance().F_PathCombineRes(m_serverResGidDic[item].path);
                    // Short-circuit order means the local entry is indexed only when present and
                    // the file size is read only when the file exists.
                    if (!PathHelper.GetInstance().F_CheckFileExists(loadPath) || !m_localResGidConfig.V_MultiLanguageDic.ContainsKey(item) ||  !m_localResGidConfig.V_MultiLanguageDic[item].md5.Equals(m_serverResGidDic[item].md5) || m_serverResGidDic[item].size != FileUtil.GetFileSize(loadPath))
                    {
                        if (PathHelper.GetInstance().F_CheckFileExists(loadPath))
                        {
                            System.IO.File.Delete(loadPath);
                        }
                        m_LoaderQueue.Enqueue(m_serverResGidDic[item]);
                    }
                }
                // Denominator for GetProgress. When nothing is queued, the next call completes
                // immediately.
                m_NeedLoadNum = m_LoaderQueue.Count;
                F_LoadNextMultiLang();
                return;
            }
            else
            {
                UnityEngine.Debug.LogError("没有获取到服务器上的那个啥");
            }
        }

        /// <summary>
        /// Called first from the check step with no current item, then by each HttpLoader as it
        /// completes.
        /// </summary>
        private void F_LoadNextMultiLang() 
        {
            if (m_curloadiItem!=null && m_localResGidConfig != null)
            {
                if (m_localResGidConfig.V_MultiLanguageDic.ContainsKey(m_curloadiItem.path))
                {
                    m_localResGidConfig.V_MultiLanguageDic[m_curloadiItem.path] = m_curloadiItem;
                }
                else
                {

                    m_localResGidConfig.V_MultiLanguageDic.Add(m_curloadiItem.path, m_curloadiItem);
                }
                // Persisted after each finished download, keyed by path.
                m_localResGidConfig.SaveXml(m_localResGidPath);
            }
            if (m_LoaderQueue.Count > 0)
            {
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips = Localization.Get("resdown_multilang_http_txt");
                m_curloadiItem = m_LoaderQueue.Dequeue();

                // The request URL is the server base, then the relative path, an underscore and
                // the md5.
                var url = string.Format("{0}{1}_{2}", GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, m_curloadiItem.path, m_curloadiItem.md5);
                var fullname = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(m_curloadiItem.path);
                var loader = new HttpLoader(url, fullname, m_curloadiItem.size, true)
                {
                    V_CompleteCallback = F_LoadNextMultiLang,
                    V_ErrorCallback = LoadError,
                };
                loader.Start();
                // Incremented when a download begins, so progress leads actual completion by one
                // file.
                m_CurLoadNum++;
            }
            else
            {
                if (V_CompleteCallback != null)
                {
                    V_CompleteCallback();
                }
                m_localResGidConfig.SaveXml(m_localResGidPath);
            }
        }

        /// <summary>
        /// Passes the error up. The queue is not advanced, so the chain stops at the failed item.
        /// </summary>
        private void LoadError(string error)
        {
            if (V_ErrorCallback != null)
            {
                V_ErrorCallback(error);
            }
        }

        /// <summary>
        /// A path is valid only if it is non-empty, not rooted, and has no exact ".." segment
        /// between '/' or '\\' separators.
        /// </summary>
        private static bool IsRelativeResPath(string path)
        {
            if (string.IsNullOrEmpty(path) || System.IO.Path.IsPathRooted(path))
            {
                return false;
            }
            foreach (var part in path.Split('/', '\\'))
            {
                if (part == "..")
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetProgress()
        {
            if (m_NeedLoadNum <= 0)
            {
                return 100;
            }
            // Returns the started/needed ratio scaled to 0–100 and truncated, for example 2 of 3
            // gives 66.
            return (int)((m_CurLoadNum / ((float)m_NeedLoadNum)) * 100);
        }
    }
}
