/*
 * Runs the version check that comes before resource download as one chain of asynchronous steps,
 * each started from the previous step's success callback. The chain reads the bundled abVer.xml,
 * then ver_new.txt (or ver.txt) from the web server, then the version XML it names, then the ab
 * XML, the optional ab80 XML, the current language's XML and a per-game XML. Each parsed result is
 * stored on GameResDownLoadMgr's shared download model, and later steps read from it. Version XMLs
 * already under the resource path are read from disk instead of being downloaded. The version, ab
 * and ab80 files are saved there after a download.
 */
using System;
using System.IO;
using UnityEngine;
using MU.Define;
using MU.Common;
using Core.Panel;
using MU.Tool;

namespace MU.Scence.GameResDownLoad.Logic
{
    /// <summary>
    /// Holds only the two callbacks, so one instance serves one F_CheckVersion run at a time; a
    /// second call overwrites both callbacks.
    /// </summary>
    public class GameResDownLoadNetLogic
    {
        /// <summary>
        /// Receives a localized or literal message; every call site checks it for null first and
        /// treats null as no listener.
        /// </summary>
        private Action<string> m_errorCallback;
        /// <summary>
        /// Invoked through F_Finish when the chain reaches its end.
        /// </summary>
        private VoidDelegate m_finishCallback;

        public GameResDownLoadNetLogic()
        {
        }

        /// <summary>
        /// The callbacks are stored before the chain starts because every later step reads them,
        /// including steps that finish synchronously from disk.
        /// </summary>
        public void F_CheckVersion(VoidDelegate finishCallback, Action<string> errorCallback)
        {
            m_finishCallback = finishCallback;
            m_errorCallback = errorCallback;

            LoadApkXmlVersion();
        }

        /// <summary>
        /// Reads abVer.xml from the streaming path through F_AddFilePro into V_ApkXmlConfig. A
        /// failure here does not stop the chain: it moves on to LoadWebVersion and leaves
        /// V_ApkXmlConfig as it was.
        /// </summary>
        private void LoadApkXmlVersion()
        {
            // Progress rises through the chain: 20 here, then 45, 48, 55, 65, 80, 80 again and 95.
            UpdateUI(20);
            string pver = "abVer.xml";
            string verinfoPath = PathHelper.GetInstance().F_AddFilePro(PathHelper.GetInstance().F_PathCombineStream(pver));
            CoroutineManager.StartCoroutine(
                FileUtil.F_LoadFile(verinfoPath,
                (WWW www) =>
                {
                    GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ApkXmlConfig = new ApkXmlConfig(www.text);
                    LoadWebVersion();
                }, string.Empty, (error) =>
                {
                    LoadWebVersion();
                })
            );
        }

        /// <summary>
        /// Fetches ver_new.txt from V_WebSerUrl. Its first non-empty line names the version XML. An
        /// optional second line lists phone versions separated by ';', and those phones are sent to
        /// ver.txt instead.
        /// </summary>
        private void LoadWebVersion()
        {
            UpdateUI(45);
            GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips = Localization.Get("resdown_check_ver");
            string verinfoUrl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "ver_new.txt";
            // A fresh Guid in the query string makes each request URL distinct, so a cache keyed
            // on the URL cannot return an older copy.
            string verinfoUrlPro = verinfoUrl + "?guid=" + Guid.NewGuid().ToString();

            CoroutineManager.StartCoroutine(
                FileUtil.F_LoadFile(verinfoUrlPro,
                (WWW www) =>
                {
                    if (!string.IsNullOrEmpty(www.text))
                    {
                        // Splitting on both '\n' and '\r' with RemoveEmptyEntries treats LF and
                        // CRLF endings alike. For example, v2.xml, CR, LF, 1.0.1;1.0.2 gives two
                        // entries: v2.xml and 1.0.1;1.0.2.
                        string[] ws = www.text.Split(new string[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
                        if (ws.Length > 1)
                        {
                            // With a second line of 1.0.1;1.0.2, a phone version that IsEqualsVer
                            // matches to 1.0.2 switches to LoadWebNewVersion and returns at once.
                            // If nothing matches, the code falls through and uses the first line.
                            string[] gameIds = ws[1].Split(new char[] { ';' });
                            for (int i = 0; i < gameIds.Length; i++)
                            {
                                if (gameIds[i].IsEqualsVer(PhoneHelper.GetInstance().F_GetPhoneVersion()))
                                {
                                    LoadWebNewVersion();
                                    return;
                                }
                            }
                        }
                        string pver = ws[0].Trim();
                        // Only a first line ending in .xml is accepted as a version file name;
                        // anything else is reported as a network error.
                        if (!pver.EndsWith(".xml"))
                        {
                            if (m_errorCallback != null)
                            {
                                m_errorCallback(Localization.Get("phone_net_error"));
                            }
                        }
                        else
                        {
                            LoadVersionInfo(pver);
                        }

                    }
                    else
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback("ver_new.txt版本文件为空");
                        }
                    }

                }, string.Empty, (error) =>
                {
                    if (m_errorCallback != null)
                    {
                        m_errorCallback(string.Format(Localization.Get("download_error"), "ver_new.txt"));
                    }
                })
            );
        }
        /// <summary>
        /// 版本号匹配时加载 ver.txt
        /// </summary>
        private void LoadWebNewVersion()
        {
            // Handles the first line the same way LoadWebVersion does. ver.txt is not searched for
            // a phone-version list, so no further redirect happens from here.
            UpdateUI(48);
            GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips = Localization.Get("resdown_check_ver");
            string verinfoUrl = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl + "ver.txt";
            string verinfoUrlPro = verinfoUrl + "?guid=" + Guid.NewGuid().ToString();

            CoroutineManager.StartCoroutine(
                FileUtil.F_LoadFile(verinfoUrlPro,
                (WWW www) =>
                {
                    // Only the first line is used, as the version XML name; any later lines are
                    // ignored.
                    string[] ws = www.text.Split(new string[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
                    string pver = ws[0].Trim();
                    if (!pver.EndsWith(".xml"))
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback(Localization.Get("phone_net_error"));
                        }
                    }
                    else
                    {
                        LoadVersionInfo(pver);
                    }
                }, string.Empty, (error) =>
                {
                    if (m_errorCallback != null)
                    {
                        m_errorCallback(string.Format(Localization.Get("download_error"), "ver_new.txt"));
                    }
                })
            );
        }

        /// <summary>
        /// Loads the version XML named by pver into V_WebXmlConfig, using a copy under the resource
        /// path in place of a download when one exists. Its ab entry names the next file in the
        /// chain.
        /// </summary>
        private void LoadVersionInfo(string pver)
        {
            UpdateUI(55);
            // Names that come from the server pass through IsRelativeResName before they are
            // joined to a local path or to the server URL.
            if (!IsRelativeResName(pver))
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(string.Format(Localization.Get("download_error"), pver));
                }
                return;
            }
            string verinfoPath = pver;
            verinfoPath = PathHelper.GetInstance().F_PathCombineRes(verinfoPath);


            // An existing local copy is used as it is, so a changed file on the server is only
            // picked up when it has a new name.
            if (PathHelper.GetInstance().F_CheckFileExists(verinfoPath))
            {
                string content = File.ReadAllText(verinfoPath);
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig = new WebXmlConfig(content);

                if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Config == null &&
                    GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab == null &&
                    GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_ApkList == null)
                {
                    return;
                }
                LoadAbVerinfo(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab.V_Path);
            }
            else
            {
                // Path.Combine returns its second argument alone when that argument is rooted. The
                // IsRelativeResName check above therefore also keeps V_WebSerUrl as the prefix.
                string verinfoUrl = Path.Combine(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, pver);

                CoroutineManager.StartCoroutine(
                    FileUtil.F_LoadFile(verinfoUrl,
                    (WWW www) =>
                    {
                        GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig = new WebXmlConfig(www.text);

                        if ((GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Config == null &&
                            GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab == null &&
                            GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_ApkList == null) ||
                            string.IsNullOrEmpty(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab.V_Path))
                        {
                            if (m_errorCallback != null)
                            {
                                m_errorCallback(string.Format(Localization.Get("download_error"), pver));
                            }
                            return;
                        }

                        // The file is saved only after the parse check above passes, so a response
                        // with no ab section is never cached.
                        FileUtil.F_SaveFile(verinfoPath, www.bytes);

                        LoadAbVerinfo(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab.V_Path);
                    }, string.Empty, (error) =>
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback(string.Format(Localization.Get("download_error"), pver));
                        }
                    })
                );
               

            }
        }

        /// <summary>
        /// Loads the ab XML into V_AbXmlConfig. It then either ends the chain or goes on to the
        /// ab80 XML; a downloaded copy is saved before that choice is made.
        /// </summary>
        private void LoadAbVerinfo(string abverPath)
        {
            UpdateUI(65);
            if (!IsRelativeResName(abverPath))
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(string.Format(Localization.Get("download_error"), abverPath));
                }
                return;
            }
            string verinfoPath = abverPath;
            verinfoPath = PathHelper.GetInstance().F_PathCombineRes(verinfoPath);

            if (PathHelper.GetInstance().F_CheckFileExists(verinfoPath))
            {
                string content = File.ReadAllText(verinfoPath);
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_AbXmlConfig = new AbXmlConfig(content);

                // A complete-package build, or an empty ab80 path, skips the ab80, language and
                // per-game steps and ends the chain at F_Finish straight away.
                if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsBuildCompletePackage() || string.IsNullOrEmpty(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab80.V_Path))
                {
                    F_Finish();
                }
                else
                {
                    LoadAb80Verinfo(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab80.V_Path);
                }
            }
            else
            {
                string verinfoUrl = Path.Combine(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, abverPath);

                CoroutineManager.StartCoroutine(
                    FileUtil.F_LoadFile(verinfoUrl,
                    (WWW www) =>
                    {
                        GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_AbXmlConfig = new AbXmlConfig(www.text);

                        FileUtil.F_SaveFile(verinfoPath, www.bytes);

                        if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsBuildCompletePackage() || string.IsNullOrEmpty(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab80.V_Path))
                        {
                            F_Finish();
                        }
                        else
                        {
                            LoadAb80Verinfo(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_Ab80.V_Path);
                        }
                    }, string.Empty, (error) =>
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback(string.Format(Localization.Get("download_error"), abverPath));
                        }
                    })
                );
            }
        }

        /// <summary>
        /// Loads the ab80 XML into V_Ab80XmlConfig, using the same local-first, download-and-save
        /// pattern as the ab step, then continues to the language step.
        /// </summary>
        private void LoadAb80Verinfo(string abverPath)
        {
            UpdateUI(80);
            if (!IsRelativeResName(abverPath))
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(string.Format(Localization.Get("download_error"), abverPath));
                }
                return;
            }
            string verinfoPath = abverPath;
            verinfoPath = PathHelper.GetInstance().F_PathCombineRes(verinfoPath);

            if (PathHelper.GetInstance().F_CheckFileExists(verinfoPath))
            {
                string content = File.ReadAllText(verinfoPath);
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Ab80XmlConfig = new AbXmlConfig(content);
                LoadMutilLanguageVerinfo();
            }
            else
            {
                string verinfoUrl = Path.Combine(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, abverPath);

                CoroutineManager.StartCoroutine(
                    FileUtil.F_LoadFile(verinfoUrl,
                    (WWW www) =>
                    {
                        GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Ab80XmlConfig = new AbXmlConfig(www.text);

                        FileUtil.F_SaveFile(verinfoPath, www.bytes);

                        LoadMutilLanguageVerinfo();
                    }, string.Empty, (error) =>
                    {
                        // A failed ab80 download is tolerated only in Test builds. There the chain
                        // continues without setting V_Ab80XmlConfig.
                        if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_BuildType == EM_BuildType.Test)
                        {
                            LoadMutilLanguageVerinfo();
                        }
                        else if (m_errorCallback != null)
                        {
                            m_errorCallback(string.Format(Localization.Get("download_error"), abverPath));
                        }
                    })
                );
            }
        }
        //根据多语言加载资源
        private void LoadMutilLanguageVerinfo()
        {
            // Reports 80 again, the same value LoadAb80Verinfo set.
            UpdateUI(80);
            // A missing entry for the current language is reported as an error. An entry with an
            // empty path just moves on to LoadResGidVersion.
            MutilLanguageConfig m = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.F_GetCurMutiLanguage();
            if (m == null)
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(Localization.Get("download_error"));
                }
                return;
            }
            if (string.IsNullOrEmpty(m.V_Multilanguage.V_Path))
            {
                LoadResGidVersion();
                return;
            }
            if (!IsRelativeResName(m.V_Multilanguage.V_Path))
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(Localization.Get("download_error"));
                }
                return;
            }
            string verinfoPath = PathHelper.GetInstance().F_PathCombineRes(m.V_Multilanguage.V_Path);


            if (PathHelper.GetInstance().F_CheckFileExists(verinfoPath))
            {
                string content = File.ReadAllText(verinfoPath);
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_MultiLanguageXmlConfig = new MultiLanguageXmlConfig(content);
                LoadResGidVersion();
            }
            else
            {
                string verinfoUrl = Path.Combine(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, m.V_Multilanguage.V_Path);

                CoroutineManager.StartCoroutine(
                    FileUtil.F_LoadFile(verinfoUrl,
                    (WWW www) =>
                    {
                        // This step parses the downloaded text but does not write it to
                        // verinfoPath.
                        GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_MultiLanguageXmlConfig = new MultiLanguageXmlConfig(www.text);
                        LoadResGidVersion();
                    }, string.Empty, (error) =>
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback(Localization.Get("download_error"));
                        }
                    })
                );
            }
        }
        //请求ResGid版本
        private void LoadResGidVersion()
        {
            UpdateUI(95);
            //rid其实是GameId
            int rid = VersionManager.V_ResGid;

            //先查找对应的配置
            var workList = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig.V_GameidVerDic;
            // If any link is missing (no dictionary, no entry for rid, no language entry or an
            // empty path), there is no per-game XML, and the chain finishes successfully.
            if ((workList == null) || (!workList.ContainsKey(rid)) || (workList[rid].V_Multilanguage == null) || string.IsNullOrEmpty(workList[rid].V_Multilanguage.V_Path))
            {
                F_Finish();
                return;
            }

            if (!IsRelativeResName(workList[rid].V_Multilanguage.V_Path))
            {
                if (m_errorCallback != null)
                {
                    m_errorCallback(Localization.Get("download_error"));
                }
                return;
            }
            string verinfoPath = PathHelper.GetInstance().F_PathCombineRes(workList[rid].V_Multilanguage.V_Path);
            if (PathHelper.GetInstance().F_CheckFileExists(verinfoPath))
            {
                string content = File.ReadAllText(verinfoPath);
                // The per-game XML is parsed with the same MultiLanguageXmlConfig type as the
                // language XML but is stored separately, in V_ResGidXmlConfig.
                GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ResGidXmlConfig = new MultiLanguageXmlConfig(content);
                F_Finish();
            }
            else
            {
                string verinfoUrl = Path.Combine(GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebSerUrl, workList[rid].V_Multilanguage.V_Path);

                CoroutineManager.StartCoroutine(
                    FileUtil.F_LoadFile(verinfoUrl,
                    (WWW www) =>
                    {
                        GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_ResGidXmlConfig = new MultiLanguageXmlConfig(www.text);
                        F_Finish();
                    }, string.Empty, (error) =>
                    {
                        if (m_errorCallback != null)
                        {
                            m_errorCallback(Localization.Get("download_error"));
                        }
                    })
                );
            }
        }

        /// <summary>
        /// Every successful end of the chain passes through here.
        /// </summary>
        private void F_Finish()
        {
            if (m_finishCallback != null)
            {
                m_finishCallback();
            }
        }

        /// <summary>
        /// Accepts only a non-empty relative name with no '..' segment, splitting on both '/' and
        /// '\'. For example, ab/v1.xml passes, /ab/v1.xml fails because it is rooted, and
        /// ab/../v1.xml fails on its second segment. A '..' segment padded with spaces also fails,
        /// because each segment is trimmed first.
        /// </summary>
        private static bool IsRelativeResName(string name)
        {
            if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
            {
                return false;
            }
            string[] parts = name.Split('/', '\\');
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Trim() == "..")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// If the download window is open, this sets its progress and refreshes its version tips.
        /// With no window, the check still runs, just without any UI update.
        /// </summary>
        private void UpdateUI(int progress)
        {
			BaseWindow wnd = UIManager.GetInstance().F_GetWindowByType(EM_WinType.ResDownLoadView);
			if (wnd != null) {
				WinResDownLoadView view = wnd as WinResDownLoadView;
				view.F_SetProgress(progress);
				view.SetVerTips ();
			}
        }
    }
}
