/*
 * Brings the current version's multi-language files up to date with the server manifest for one
 * islatepart group. Start compares each server entry against the local manifest and the file on
 * disk, then queues the entries that are missing or stale. F_LoadNextMultiLang downloads the
 * queued files one at a time, because each HttpLoader calls it back when it finishes. After each
 * file it saves the local manifest, and when the queue is empty it raises the completion callback.
 * GetProgress reports how many of the queued downloads have started.
 */
using System.Collections;
using System.Collections.Generic;
using MU.Common;
using MU.Tool;
using UnityEngine;

namespace MU.Scence.GameResDownLoad
{
    public class MutilLanguageLoader : Base.ResVersion.CoroutineBaseLoader
    {
        /// <summary>
        /// Set by a field initializer, so VersionManager.V_CurVersion is read when the loader is
        /// constructed and must already be set by then.
        /// </summary>
        private string m_localmultiPath = PathHelper.GetInstance().F_PathCombineRes(VersionManager.V_CurVersion + "/multilanguage.xml");
        /// <summary>
        /// Only server entries whose islatepart equals this value are checked or downloaded by this
        /// loader.
        /// </summary>
        private int m_isLatePart;
        private Dictionary<string, MultiLanguageItem> m_serverMultiLangDic;
        private MultiLanguageXmlConfig m_localMultiLangConfig;
        private Queue<MultiLanguageItem> m_MultiLoaderQueue;
        /// <summary>
        /// The item whose download is in progress. The next call to F_LoadNextMultiLang writes it
        /// into the local manifest.
        /// </summary>
        private MultiLanguageItem m_curMultiItem;


        private int m_NeedLoadNum;
        private int m_CurLoadNum;

        public MutilLanguageLoader(int islatePart, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos)
        {
            m_isLatePart = islatePart;
            m_MultiLoaderQueue = new Queue<MultiLanguageItem>();
        }

        public override void Start()
        {
            if (V_StatCallback!= null)
            {
                V_StatCallback();
            }
            CheckMultiLangFileMd5();
        }
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Builds the download queue and then starts the chain. If no server manifest has been
        /// fetched, it logs the problem and completes at once without downloading anything.
        /// </summary>
        private void CheckMultiLangFileMd5()
        {
            
            if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_MultiLanguageXmlConfig != null)
            {
                m_serverMultiLangDic = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_MultiLanguageXmlConfig.V_MultiLanguageDic;
                if (PathHelper.GetInstance().F_CheckFileExists(m_localmultiPath))
                {
                    string xmlString = System.IO.File.ReadAllText(m_localmultiPath);
                    m_localMultiLangConfig = new MultiLanguageXmlConfig(xmlString);
                }
                else
                {
                    m_localMultiLangConfig = new MultiLanguageXmlConfig();
                }

                foreach (var item in m_serverMultiLangDic.Keys)
                {
                    if (m_serverMultiLangDic[item].islatepart == m_isLatePart)
                    {
                        // Rejects empty, rooted or ".."-containing paths, so a server entry cannot
                        // write outside the resource folder.
                        if (!IsRelativeResPath(m_serverMultiLangDic[item].path))
                        {
                            UnityEngine.Debug.LogError("Invalid resource path: " + m_serverMultiLangDic[item].path);
                            continue;
                        }
                        var loadPath = PathHelper.GetInstance().F_PathCombineRes(m_serverMultiLangDic[item].path);
                        // The checks short-circuit, so the local entry is indexed only after
                        // ContainsKey succeeds and the size is read only when the file exists. Any
                        // one mismatch marks the file for download.
                        if (!PathHelper.GetInstance().F_CheckFileExists(loadPath) || !m_localMultiLangConfig.V_MultiLanguageDic.ContainsKey(item) ||  !m_localMultiLangConfig.V_MultiLanguageDic[item].md5.Equals(m_serverMultiLangDic[item].md5) || m_serverMultiLangDic[item].size != FileUtil.GetFileSize(loadPath))
                        {
                            if (PathHelper.GetInstance().F_CheckFileExists(loadPath))
                            {
                                // The old copy is removed first so the download starts from an
                                // empty target.
                                System.IO.File.Delete(loadPath);
                            }
                            m_MultiLoaderQueue.Enqueue(m_serverMultiLangDic[item]);
                        }
                    }
                }
                // Fixed here as the denominator for GetProgress. With an empty queue, the call
                // below completes immediately.
                m_NeedLoadNum = m_MultiLoaderQueue.Count;
                F_LoadNextMultiLang();
                return;
            }
            else
            {
                UnityEngine.Debug.LogError("没有获取到服务器上的那个啥");
                if (V_CompleteCallback != null)
                {
                    V_CompleteCallback();
                }
            }
        }

        /// <summary>
        /// Runs as each HttpLoader's completion callback and also once from the check step, where
        /// m_curMultiItem is still null and nothing is recorded.
        /// </summary>
        private void F_LoadNextMultiLang() 
        {
            if (m_curMultiItem!=null && m_localMultiLangConfig != null)
            {
                // Completed items are keyed by their path.
                if (m_localMultiLangConfig.V_MultiLanguageDic.ContainsKey(m_curMultiItem.path))
                {
                    m_localMultiLangConfig.V_MultiLanguageDic[m_curMultiItem.path] = m_curMultiItem;
                }
                else
                {
                    
                    m_localMultiLangConfig.V_MultiLanguageDic.Add(m_curMultiItem.path, m_curMultiItem);
                }
                // Saved after every finished file, so entries for completed downloads are kept on
                // disk even if the session stops partway through.
                m_localMultiLangConfig.SaveXml(m_localmultiPath);
            }
            if (m_MultiLoaderQueue.Count > 0)
            {
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips = Localization.Get("resdown_multilang_http_txt");
                m_curMultiItem = m_MultiLoaderQueue.Dequeue();

                // For example, path "lang/en.txt" with md5 "abc" requests
                // "<V_WebSerUrl>lang/en.txt_abc".
                var url = string.Format("{0}{1}_{2}", GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, m_curMultiItem.path, m_curMultiItem.md5);
                var fullname = MU.Tool.PathHelper.GetInstance().F_PathCombineRes(m_curMultiItem.path);
                var loader = new HttpLoader(url, fullname, m_curMultiItem.size, true)
                {
                    V_CompleteCallback = F_LoadNextMultiLang,
                    V_ErrorCallback = LoadError,
                };
                loader.Start();
                // Counted when a download starts, not when it finishes.
                m_CurLoadNum++;
            }
            else
            {
                if (V_CompleteCallback != null)
                {
                    V_CompleteCallback();
                }
                // Saves the manifest again after completion is signalled.
                m_localMultiLangConfig.SaveXml(m_localmultiPath);
            }
        }

        /// <summary>
        /// Only forwards the error. F_LoadNextMultiLang is not called here, so no further files are
        /// queued.
        /// </summary>
        private void LoadError(string error)
        {
            if (V_ErrorCallback != null)
            {
                V_ErrorCallback(error);
            }
        }

        /// <summary>
        /// Splits on both '/' and '\\', and only an exact ".." segment fails. "a/../b" is rejected,
        /// while "a/..b" passes.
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
            // Float division avoids integer truncation to zero. With 3 needed and 1 started, the
            // result is (int)33.33 = 33.
            return (int)((m_CurLoadNum / ((float)m_NeedLoadNum)) * 100);
        }
    }
}
