/*
 * Runs the resource update at startup and the later in-game downloads, all through one shared
 * V_DownLoadModel. After the server version check, it may ask the player to confirm a large
 * download. It then builds a queue of loaders (DLL, streaming-asset copy, language packs, APK,
 * config, localization, art bundles, checks) and runs them one by one through F_LoadNext. When the
 * queue empties, the flow either asks to install a new APK or loads common bundles, reloads config
 * and the DB, preloads atlases and switches to the login scene. m_IsUpdateDll decides whether the
 * app restarts at the end, and m_IsNeedUpdateRes decides which queue is rebuilt after a download
 * error. Separate entry points download late (ab80) art in game, fetch art before character
 * creation, report pending upgrade size and refresh config silently.
 */
using Core.Asset;
using Core.Panel;
using MU.Base.ResVersion;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.GameResDownLoad.Logic;
using MU.Scence.GameResDownLoad.Model;
using MU.Scence.Plot;
using MU.Tool;
using MU.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace MU.Scence.GameResDownLoad
{
    /// <summary>
    /// Singleton; the private constructor means the one instance comes from GetInstance, so the
    /// model, flags and callbacks persist between the startup flow and later in-game downloads.
    /// </summary>
    public class GameResDownLoadMgr
    {
        /// <summary>
        /// 实例
        /// </summary>
        private static GameResDownLoadMgr m_Instance;

        /// <summary>
        /// true 停止 false 继续
        /// </summary>
        public bool m_IsStop;

        /// <summary>
        /// 是否更新dll内存
        /// </summary>
        private bool m_IsUpdateDll;

        /// <summary>
        /// 当前下载队列是否为非强制更新
        /// </summary>
        private bool m_IsNeedUpdateRes;

        /// <summary>
        /// Fetches the server version data; its success and error delegates are the only way the
        /// startup flow and the upgrade checks continue.
        /// </summary>
        public GameResDownLoadNetLogic V_NetLogic = new GameResDownLoadNetLogic();

        /// <summary>
        /// Shared state for every flow here: the loader queue, the running loader (V_CurLoader),
        /// the tip text the views show, the build type and the parsed version configs.
        /// </summary>
        public GameResDownLoadModel V_DownLoadModel = new GameResDownLoadModel();

        /// <summary>
        /// 当前选择角色
        /// </summary>
        public GameObject V_SelView;

        private int m_velocity = 2;

        private int m_currentVal;

        /// <summary>
        /// Set to true in finishAct just before the login scene is loaded.
        /// </summary>
        public bool V_IsInLogin;

        /// <summary>
        /// Private so that GetInstance is the only way to get an instance.
        /// </summary>
        private GameResDownLoadMgr()
        {

        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <returns></returns>
        public static GameResDownLoadMgr GetInstance()
        {
            // Created on first use; every later call returns the same object, and with it the same
            // queue and flags.
            if (null == m_Instance)
            {
                m_Instance = new GameResDownLoadMgr();
            }
            return m_Instance;
        }

        //资源超过一定字节时进行提示
        private int m_RemindSize
        {
            // Threshold in megabytes for the confirmation prompt, read on every access rather than
            // cached.
            get
            {
                // Global config entry 858 gives the threshold when its int value is positive;
                // otherwise 5 is used. For example, a value of 20 prompts when the total is over
                // 20 * 1024 * 1024 = 20971520 bytes, and the default 5 gives 5242880 bytes.
                CGlobal rinfo = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(858);
                if (rinfo != null && rinfo.q_int_value > 0)
                {
                    return rinfo.q_int_value;
                }
                return 5;
            }
        }

        /// <summary>
        ///  入口
        /// </summary>
        public void F_Start()
        {
            // Both flags are reset so a new run does not inherit a stopped late download or a
            // pending DLL restart from an earlier run.
            m_IsStop = false;
            m_IsUpdateDll = false;
            // The tip is set before UpdateTips because the view shows whatever V_Tips holds at
            // that moment.
            V_DownLoadModel.V_Tips = Localization.Get("resdown_check_ver");
            UpdateTips();
            // Everything after this point is driven by callbacks, starting with LoadVersionFinish
            // or F_LoadWebXmlError.
            EnterGameCheckVersion();
        }

        /// <summary>
        /// 获取服务器资源版本信息
        /// </summary>
        private void EnterGameCheckVersion()
        {
            // On success the prompt/queue flow starts in LoadVersionFinish; on failure
            // F_LoadWebXmlError switches the resource path and calls this again after the alert.
            V_NetLogic.F_CheckVersion(LoadVersionFinish, F_LoadWebXmlError);
        }

        /// <summary>
        /// 静默更新Config
        /// </summary>
        public void F_QuiteLoadCfg()
        {
            // The reload below runs only when F_UpdateConfigBackGround actually downloaded a
            // config. When no download is needed, or the download fails, nothing is reloaded.
            F_UpdateConfigBackGround(() =>
            {
                string path = V_DownLoadModel.V_WebXmlConfig.V_Config.V_Path;
                CfgManager.GetInstance().loadCfg(path, delegate
                {
                    // The DB connection is closed and then recreated once the reloaded config data
                    // has been handed to CfgManager.
                    DBMgr.GetInstance().F_CloseDBConnect();
                    DBMgr.GetInstance().F_CreatDBConnect();
                });
            });
        }

        /// <summary>
        /// 资源加载完成
        /// </summary>
        public void F_InitGameResFinsh()
        {
            // The bar is forced to full before the slow config reload and atlas loading start.
            UpdateUI(100);

            Localization.localizationHasBeenSet = false;
            string path = V_DownLoadModel.V_WebXmlConfig.V_Config.V_Path;
            // Everything that depends on config data runs inside this callback, in order: item
            // data, DB connection, version manager, then the login, character-select, loading and
            // battle scene managers. The battle manager must be initialised before the rune atlas
            // below is parented to its view root.
            CfgManager.GetInstance().loadCfg(path, delegate
            {
                UtilItem.InitUtilItemData();
                DBMgr.GetInstance().F_CreatDBConnect();
                VersionManager.InitAfterLoad();
                MU.Scence.GameLogin.LoginMgr.GetInstance().F_InitScenceMgr();
                MU.Scence.GameSelCharacter.SelCharacterMgr.GetInstance().F_InitScenceMgr();
                MU.Scence.GameLoading.GameLoadingMgr.GetInstance().F_InitScenceMgr();
                MU.Scence.Battle.BattleMgr.GetInstance().F_InitScenceMgr();
                // Atlases are preloaded only when the common atlas is not already registered.
                // Otherwise the flow goes straight to finishAct.
                if (!AtlasHelper.GetInstance().F_HasCommonAtlas())
                {
                    // Seven independent async loads. Each registers its atlas under a fixed sprite
                    // name only if the asset came back as a GameObject; a null result is skipped
                    // silently.
                    AssetManager.GetInstance().F_GetAsset("IconAltas/Skills1", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddSkillAtlas(obj.GetComponent<UIAtlas>(), "PreSkillSprite1");
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Skills2", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddSkillAtlas(obj.GetComponent<UIAtlas>(), "PreSkillSprite2");
                        }
                    }, true);
                    AssetManager.GetInstance().F_GetAsset("IconAltas/rune", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            // The rune atlas is kept through a hidden UISprite under the battle
                            // view root, and AtlasHelper gets a reference to the same atlas.
                            GameObject clone = new GameObject("PreRuneSprite");
                            UISprite cloneSprite = clone.AddComponent<UISprite>();
                            cloneSprite.atlas = obj.GetComponent<UIAtlas>();
                            // Depends on BattleMgr.F_InitScenceMgr having run earlier in this
                            // callback, because V_AllViewMgr is read here.
                            clone.transform.parent = Battle.BattleMgr.GetInstance().V_AllViewMgr.transform;
                            clone.gameObject.SetActive(false);
                            //如果符文Atlas图集未拖上，那么可以用这个预先加载去赋值
                            AtlasHelper.GetInstance().V_RuneAtlas = cloneSprite.atlas;
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Bags5", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddCommonAtlas(obj.GetComponent<UIAtlas>(), "PreCommonSprite5");
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Bags4", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddCommonAtlas(obj.GetComponent<UIAtlas>(), "PreCommonSprite4");
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Bags3", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddCommonAtlas(obj.GetComponent<UIAtlas>(), "PreCommonSprite3");
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Bags2", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddCommonAtlas(obj.GetComponent<UIAtlas>(), "PreCommonSprite2");
                        }
                    }, true);

                    AssetManager.GetInstance().F_GetAsset("IconAltas/Bags1", (UnityEngine.Object asset) =>
                    {
                        GameObject obj = asset as GameObject;
                        if (obj != null)
                        {
                            AtlasHelper.GetInstance().F_AddCommonAtlas(obj.GetComponent<UIAtlas>(), "PreCommonSprite");
                        }
                        // The scene switch is triggered from the Bags1 callback alone, and it runs
                        // even when Bags1 itself failed to load, so login goes ahead without that
                        // atlas. It is not tied to the other six callbacks.
                        finishAct();
                    }, true);
                }
                else
                {
                    finishAct();
                }
            });
        }

        private void finishAct()
        {
            // The flag is raised before the scene bundle starts loading, so code that checks it
            // during the async load already sees it as true.
            GetInstance().V_IsInLogin = true;
            
            // The bundle for the scene is loaded through AssetManager first; only in its callback
            // is the Unity scene loaded by name, then the login window shown and the plot camera
            // created.
            AssetManager.GetInstance().F_LoadScene("mgame_dljm", (o) =>
            {
                SceneManager.LoadScene("mgame_dljm");
                UIManager.GetInstance().F_ShowWin(EM_WinType.LoginView, false);
                PlotManager.GetInstance().F_CreatePlotCamera();
            });

        }

        /// <summary>
        /// 处理服务器版本xml文件
        /// </summary>
        private void LoadVersionFinish()
        {
            // A coroutine is needed because CheckForceUpdate waits one frame before showing
            // anything. A later call to this method, for example after an empty alert reply,
            // starts the check again from the beginning.
            CoroutineManager.StartCoroutine(CheckForceUpdate());
        }

        /// <summary>
        /// 检测是否仅资源
        /// </summary>
        /// <returns></returns>
        private IEnumerator CheckLoadCommon()
        {
            // Tip lookup falls back in order: the first localization key, then the second, then a
            // literal string when neither key exists.
            if (Localization.Exists("script_GameResDownLoadMgr_desc0"))
            {
                V_DownLoadModel.V_Tips = Localization.Get("script_GameResDownLoadMgr_desc0");
            }
            else if (Localization.Exists("design_PartResDownMgr_desc0"))
            {
                V_DownLoadModel.V_Tips = Localization.Get("design_PartResDownMgr_desc0");
            }
            else
            {
                V_DownLoadModel.V_Tips = "資源加載完成";
            }
            // Resets the update flag that CheckForceUpdate set to 1 when the player confirmed, so
            // the exit-style cancel button is not kept for the next prompt.
            V_DownLoadModel.F_UpdateFlagValue(0);
            // Full progress is drawn before the frame wait, so the finished state is visible
            // before a restart or the common bundle load.
            UpdateUI(100); 
          
            yield return new WaitForEndOfFrame();
            // A DLL written by a queue loader is handed to PhoneHelper for an app restart; the
            // lines below still run in this method after that call returns.
            if (m_IsUpdateDll)
            {
                PhoneHelper.GetInstance().F_RestartApplication();
            }
            // Common asset bundles are loaded only for non-PreBuild builds; PreBuild goes directly
            // to the config and scene set-up.
            if (V_DownLoadModel.V_BuildType != EM_BuildType.PreBuild)
            {
                AssetManager.GetInstance().F_LoadCommonAb(V_DownLoadModel.V_AbXmlConfig, delegate
                {
                    F_InitGameResFinsh();
                });
            }
            else
            {
                F_InitGameResFinsh();
            }
        }

        /// <summary>
        /// 检查资源是否一致
        /// </summary>
        /// <returns></returns>
        private IEnumerator CheckForceUpdate()
        {

            // One frame's delay before any UI work, after the version data arrives.
            yield return new WaitForEndOfFrame();

            // Reports that the version files were fetched, then shows full progress for the
            // version check phase.
            SendUseState.Send(EM_UserStateType.GetVerXmlFinish);
            UpdateUI(100);

            EM_NetType curNetType = PhoneHelper.GetInstance().F_GetCurNetType();
            // Total bytes of all pending downloads, as summed by the model.
            long allsize = V_DownLoadModel.F_GetAllLoadSize();

            // Worked case with the default threshold: 5 * 1024 * 1024 = 5242880, so a total of
            // 3000000 bytes skips the prompt and runs CheckUpdateRes, while 8000000 bytes shows
            // the alert.
            if (allsize > 1024 * 1024 * m_RemindSize)
            {
                bool isForce = V_DownLoadModel.F_IsNeedForceUpdate();
                bool isCompa = V_DownLoadModel.F_IsCompaVersion();
                bool isNewVersion = V_DownLoadModel.F_IsNewVersion();
                int updateFlag = V_DownLoadModel.V_UpdateFlag;
                //检测到资源更新并需要重新启动才生效
                string tips = string.Empty;
                // The "type2" text is used only on a compatible version whose key exists;
                // otherwise, or if that text came back empty, the plain text for WIFI or mobile
                // network is used.
                if (curNetType == EM_NetType.WIFI)
                {
                    if (isCompa && Localization.Exists("resdown_phone_wifinet_type2"))
                    {
                        tips = Localization.Get("resdown_phone_wifinet_type2");
                    }
                    if (string.IsNullOrEmpty(tips))
                    {
                        tips = Localization.Get("resdown_phone_wifinet_type");
                    }
                }
                else
                {
                    if (isCompa && Localization.Exists("resdown_phone_phonenet_type2"))
                    {
                        tips = Localization.Get("resdown_phone_phonenet_type2");
                    }
                    if (string.IsNullOrEmpty(tips))
                    {
                        tips = Localization.Get("resdown_phone_phonenet_type");
                    }
                }
                // The size is formatted into readable text and placed into the localized string
                // through string.Format, so the text must contain a {0} placeholder.
                string size = FileUtil.CountSize(allsize);
                string message = string.Empty;
                message = string.Format(tips, size);
                // Compatible versions get a two-button alert; other versions get a one-button
                // alert.
                EM_AlertType alertType = EM_AlertType.SystemTwoAlert;
                if (!isCompa)
                {
                    alertType = EM_AlertType.SystemOneAlert;
                }
                string cancelText = null;
                cancelText = Localization.Get("Earning_Cancel_Name");

                // When the update is forced, or the flag is already 1, the cancel button is
                // labelled as exit instead of cancel.
                if (isForce || updateFlag == 1)
                {
                    cancelText = Localization.Get("design_dungeon_BtnExit");
                }

                // The alert reply carries one bool in sender[0], where true means confirm. A null
                // or empty reply restarts the whole check through LoadVersionFinish, which shows
                // the prompt again.
                F_ShowAlert((sender) =>
                {
                    if (sender != null && sender.Length > 0)
                    {
                        bool isConfirm = (bool)sender[0];
                        if (isConfirm)
                        {
                            // Confirming marks the flag as 1 and runs the full queue (the true
                            // variant of the model checks).
                            V_DownLoadModel.F_UpdateFlagValue(1);
                            CoroutineManager.StartCoroutine(CheckUpdateRes());
                        }
                        else
                        {
                            // Declining a forced update opens a second alert: confirm runs the
                            // full queue, anything else quits the app. In the next branch isForce
                            // is already false, so only updateFlag == 1 reaches Application.Quit
                            // there.
                            if (isForce)
                            {
                                string message1 = Localization.Get("resdown_alert_forceUpdate_msg");
                                string conform1 = Localization.Get("resdown_alert_forceUpdate_confirm");
                                string cancel1 = Localization.Get("resdown_alert_forceUpdate_cancel");
                                F_ShowAlert((obj) =>
                                {
                                    if (obj != null && obj.Length > 0 && (bool)obj[0])
                                    {
                                        CoroutineManager.StartCoroutine(CheckUpdateRes());
                                    }
                                    else
                                    {
                                        //退出
                                        Application.Quit();
                                    }
                                }, message1, conform1, cancel1, EM_AlertType.SystemTwoAlert);
                            }
                            else if (isForce || updateFlag == 1)
                            {
                                //退出
                                Application.Quit();
                            }
                            else
                            {
                                // A non-forced decline runs the reduced queue, which skips the
                                // APK, art bundles and asset checks.
                                CoroutineManager.StartCoroutine(CheckNeedUpdateRes());
                            }
                        }
                    }
                    else
                    {
                        LoadVersionFinish();
                    }
                }, message, null, cancelText, alertType);
            }
            else
            {
                // Below the threshold there is no prompt, and the full queue starts at once.
                CoroutineManager.StartCoroutine(CheckUpdateRes());
            }
        }

        /// <summary>
        /// 检查资源是否一致
        /// </summary>
        /// <returns></returns>
        private IEnumerator CheckUpdateRes()
        {
            // Cleared so that F_DownLoadError rebuilds this full queue instead of the reduced one.
            m_IsNeedUpdateRes = false;
            yield return new WaitForEndOfFrame();
            // A new queue on every call; after an error, ClearLoader runs before this rebuild.
            // Loaders are enqueued in this order: DLL, stream copy, language packs, APK, config,
            // localization, art, ab80 art, item check, ResGid.
            V_DownLoadModel.V_ResLoaderQueue = new Queue<CoroutineBaseLoader>();
            // Every model query in this method passes true, while CheckNeedUpdateRes passes false,
            // so the two queues can pick different target versions.
            if (V_DownLoadModel.F_CheckDownLoadDll(true))
            {
                DllVerConfig dvc = V_DownLoadModel.F_GetDllInfoByVersion(true);
                // Path.Combine may insert backslashes, so they are replaced to keep the URL valid.
                string serverdllPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, dvc.V_Path).Replace("\\", "/");
                string localdllZipPath = PathHelper.GetInstance().F_PathCombineRes(dvc.V_Path);
                // The DLL is unpacked into the app's private files directory, built from the
                // package name.
                string dlldataPath = "/data/data/" + PhoneHelper.GetInstance().F_GetPackageName() + "/files/";
                // Makes sure the directory exists, then removes any earlier zip so the download
                // starts from an empty file.
                PathHelper.GetInstance().F_CheckFilePath(localdllZipPath);
                if (PathHelper.GetInstance().F_CheckFileExists(localdllZipPath))
                {
                    File.Delete(localdllZipPath);
                }
                PathHelper.GetInstance().F_CheckFilePath(dlldataPath);
                if (PathHelper.GetInstance().F_CheckFileExists(dlldataPath))
                {
                    File.Delete(dlldataPath);
                }
                // The expected size comes from the version entry chosen above (dvc).
                HttpLoader httpLoad = new HttpLoader(serverdllPath, localdllZipPath, dvc.V_Size, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_dll_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    // Only a .zip download is unpacked into the data directory. In either case the
                    // new version and md5 are saved, and m_IsUpdateDll makes CheckLoadCommon
                    // restart the app.
                    if (localdllZipPath.EndsWith(".zip"))
                    {
                        int fileCount = 0;
                        UtilCompress.DecompressFromZlib(localdllZipPath, dlldataPath, ref fileCount);
                    }
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllVerSion, dvc.V_VerSion);
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllMd5, dvc.V_Md5);
                    m_IsUpdateDll = true;
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            // Copies files from the package's streaming assets when the model reports that this is
            // needed.
            if (V_DownLoadModel.F_CheckCopyStream())
            {
                CopyStreamAssetLoader copyLoader = new CopyStreamAssetLoader(V_DownLoadModel.V_ApkXmlConfig, true);
                copyLoader.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_copy_txt");
                    UpdateTips();
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(copyLoader);
            }
            // Language loader 0 is queued for every DldjmAssetBuild. Loader 1 is skipped here
            // while the create-player download is still pending, and HwCheckCreatePlayerReLoad
            // queues it then.
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild)
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(0, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(1, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            // The new APK is downloaded into the resource folder. On completion, if the file
            // exists, an alert asks to install it and then quits.
            if (V_DownLoadModel.F_CheckLoadApk())
            {
                string serverApkPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, V_DownLoadModel.V_WebXmlConfig.GetApkPath()).Replace("\\", "/");
                string localApkPath = PathHelper.GetInstance().F_PathCombineRes(V_DownLoadModel.V_WebXmlConfig.GetApkPath());
                HttpLoader httpLoad = new HttpLoader(serverApkPath, localApkPath, V_DownLoadModel.V_WebXmlConfig.GetApkSize(), true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {

                    V_DownLoadModel.V_Tips = Localization.Get("resdown_new_apk");
                    UpdateTips();
                };
                // This handler is subscribed before F_LoadNext adds its own completion handler, so
                // the install alert is raised before the queue moves on.
                httpLoad.V_CompleteCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localApkPath))
                    {
                        F_ShowAlert((sender) =>
                        {
                            //安装apk
                            PhoneHelper.GetInstance().F_InstallApk(localApkPath);
                            Application.Quit();
                        }, Localization.Get("resdown_alert_installapk_msg"), null, null, EM_AlertType.SystemOneAlert);
                    }
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            // The config is downloaded when the model reports a newer version or when the local
            // file is missing, so a deleted config is fetched again even at the same version.
            string localConfigPath = PathHelper.GetInstance().F_PathCombineRes(V_DownLoadModel.V_WebXmlConfig.V_Config.V_Path);
            if (V_DownLoadModel.F_CheckLoadConfig(true) || !PathHelper.GetInstance().F_CheckFileExists(localConfigPath))
            {
                ConfigVerConfig cvc = V_DownLoadModel.F_GetConfigInfoByVersion(true);
                string serverConfigPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, cvc.V_Path).Replace("\\", "/");
                // A failed delete is only logged; the calling thread sleeps 300 ms and the
                // download goes ahead.
                if (PathHelper.GetInstance().F_CheckFileExists(localConfigPath))
                {
                    try
                    {
                        FileUtil.DeleteFile(localConfigPath);
                    }
                    catch
                    {
                        Debug.Log("文件删除失败：" + localConfigPath);
                        Thread.Sleep(300);
                    }
                }
                HttpLoader httpLoad = new HttpLoader(serverConfigPath, localConfigPath, V_DownLoadModel.V_WebXmlConfig.V_Config.V_Size, true, 0, 100);
                // When the loader's V_StatCallback fires, any leftover config file is deleted
                // before the tip is updated.
                httpLoad.V_StatCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localConfigPath))
                    {
                        FileUtil.DeleteFile(localConfigPath);
                    }
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_config_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    // The new config version is recorded only after the download completes, so an
                    // interrupted download is retried on the next run.
                    V_DownLoadModel.F_UpdateConfigVer(true);
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            // Localization comes as a zip with expected size 0. On completion it is unpacked into
            // the resource root, its md5 and version are stored, and the zip is deleted.
            if (V_DownLoadModel.F_CheckLoadLocalization(true))
            {
                LocalVerConfig localinfo = V_DownLoadModel.F_GetLocalInfoByVersion(true);
                string serverLocalizationPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, localinfo.V_Path).Replace("\\", "/");
                string localLocalizationZipPath = PathHelper.GetInstance().F_PathCombineRes(localinfo.V_Path);
                HttpLoader httpLoad = new HttpLoader(serverLocalizationPath, localLocalizationZipPath, 0, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localLocalizationZipPath))
                    {
                        File.Delete(localLocalizationZipPath);
                    }
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_config_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    int fileCount = 0;
                    UtilCompress.DecompressFromZlib(localLocalizationZipPath, PathHelper.GetInstance().V_PathRes, ref fileCount);
                    V_DownLoadModel.F_UpdateLocalizationMd5(localinfo.V_Md5, localinfo.V_VerSion);
                    FileUtil.DeleteFile(localLocalizationZipPath);
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            //如果是创建角色预下载并且ab资源是下载完成的，那么不下载ab资源和后期ab资源
            if (V_DownLoadModel.F_CheckLoadAb() && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                // The art entry is chosen by the local art version, so the loader receives the
                // path for updating from the installed version.
                AbVerItem abVeritem = V_DownLoadModel.V_AbXmlConfig.GetAbVerItem(V_DownLoadModel.F_GetLocalArtVer());
                ArtLoader artLoader = new ArtLoader(abVeritem.V_Path, true, 0, 100);
                artLoader.V_StatCallback += delegate
                {
                    // "[0]" in the localized text is replaced with the loader's per-item progress
                    // string, and the replacement is repeated whenever an item finishes.
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_ItemDownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_DownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_uncompless_txt");
                    UpdateTips();
                };
                // The art version is recorded by the model only when the whole art loader
                // completes.
                artLoader.V_CompleteCallback += V_DownLoadModel.F_UpdateArtVer;
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(artLoader);
            }
            // Same as the art block above, but uses the ab80 config, the local ab80 version and
            // F_UpdateArtVer80.
            if (V_DownLoadModel.F_CheckLoadAb80() && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                AbVerItem abVeritem = V_DownLoadModel.V_Ab80XmlConfig.GetAbVerItem(V_DownLoadModel.F_GetLocalArtVer80());
                ArtLoader artLoader = new ArtLoader(abVeritem.V_Path, true, 0, 100);
                artLoader.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_ItemDownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_DownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_uncompless_txt");
                    UpdateTips();
                };
                artLoader.V_CompleteCallback += V_DownLoadModel.F_UpdateArtVer80;
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(artLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                // Checks bundle items; F_IsDownedLateRes tells the loader whether the late (ab80)
                // resources are already present.
                CheckAbItemLoader checkAbLoader = new CheckAbItemLoader(GameResDownLoadModel.F_IsDownedLateRes(), true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            // ResGidLoader is queued only for DldjmAssetBuild and only when the ResGid version
            // config was received.
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild && V_DownLoadModel.V_ResGidXmlConfig != null)
            {
                ResGidLoader checkAbLoader = new ResGidLoader(true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            // Starts the chain; each loader's completion calls F_LoadNext again until the queue is
            // empty.
            F_LoadNext();
        }

        /// <summary>
        /// 检查资源是否一致
        /// </summary>
        /// <returns></returns>
        private IEnumerator CheckNeedUpdateRes()
        {
            // Set so that F_DownLoadError rebuilds this reduced queue after a failure.
            m_IsNeedUpdateRes = true;
            yield return new WaitForEndOfFrame();
            V_DownLoadModel.V_ResLoaderQueue = new Queue<CoroutineBaseLoader>();
            // The reduced queue passes false to the model checks. It covers DLL, stream copy,
            // language packs, localization and config; there is no APK, no art and no checks.
            if (V_DownLoadModel.F_CheckDownLoadDll(false))
            {
                DllVerConfig dvc = V_DownLoadModel.F_GetDllInfoByVersion(false);
                string serverdllPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, dvc.V_Path).Replace("\\", "/");
                string localdllZipPath = PathHelper.GetInstance().F_PathCombineRes(dvc.V_Path);
                string dlldataPath = "/data/data/" + PhoneHelper.GetInstance().F_GetPackageName() + "/files/";
                PathHelper.GetInstance().F_CheckFilePath(localdllZipPath);
                if (PathHelper.GetInstance().F_CheckFileExists(localdllZipPath))
                {
                    FileUtil.DeleteFile(localdllZipPath);
                }
                PathHelper.GetInstance().F_CheckFilePath(dlldataPath);
                if (PathHelper.GetInstance().F_CheckFileExists(dlldataPath))
                {
                    FileUtil.DeleteFile(dlldataPath);
                }
                // Unlike CheckUpdateRes, size, version and md5 are read from V_WebXmlConfig.V_Dll
                // rather than from the chosen version entry.
                HttpLoader httpLoad = new HttpLoader(serverdllPath, localdllZipPath, V_DownLoadModel.V_WebXmlConfig.V_Dll.V_Size, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_dll_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    if (localdllZipPath.EndsWith(".zip"))
                    {
                        int fileCount = 0;
                        // A .zip is unpacked into the private data directory; setting
                        // m_IsUpdateDll later causes the restart in CheckLoadCommon.
                        UtilCompress.DecompressFromZlib(localdllZipPath, dlldataPath, ref fileCount);
                    }
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllVerSion, V_DownLoadModel.V_WebXmlConfig.V_Dll.V_VerSion);
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllMd5, V_DownLoadModel.V_WebXmlConfig.V_Dll.V_Md5);
                    m_IsUpdateDll = true;
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            if (V_DownLoadModel.F_CheckCopyStream())
            {
                CopyStreamAssetLoader copyLoader = new CopyStreamAssetLoader(V_DownLoadModel.V_ApkXmlConfig, true);
                copyLoader.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_copy_txt");
                    UpdateTips();
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(copyLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild)
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(0, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(1, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            // In this queue localization is enqueued before config, the reverse of the full queue.
            if (V_DownLoadModel.F_CheckLoadLocalization(false))
            {
                LocalVerConfig localinfo = V_DownLoadModel.F_GetLocalInfoByVersion(false);
                string serverLocalizationPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, localinfo.V_Path).Replace("\\", "/");
                string localLocalizationZipPath = PathHelper.GetInstance().F_PathCombineRes(localinfo.V_Path);
                HttpLoader httpLoad = new HttpLoader(serverLocalizationPath, localLocalizationZipPath, 0, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localLocalizationZipPath))
                    {
                        File.Delete(localLocalizationZipPath);
                    }
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_config_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    int fileCount = 0;
                    UtilCompress.DecompressFromZlib(localLocalizationZipPath, PathHelper.GetInstance().V_PathRes, ref fileCount);
                    V_DownLoadModel.F_UpdateLocalizationMd5(localinfo.V_Md5, localinfo.V_VerSion);
                    FileUtil.DeleteFile(localLocalizationZipPath);
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            // The same rule as the full queue: download when the version is newer or the local
            // file is missing.
            string localConfigZipPath = PathHelper.GetInstance().F_PathCombineRes(V_DownLoadModel.V_WebXmlConfig.V_Config.V_Path);
            if (V_DownLoadModel.F_CheckLoadConfig(false) || !PathHelper.GetInstance().F_CheckFileExists(localConfigZipPath))
            {
                ConfigVerConfig cvc = V_DownLoadModel.F_GetConfigInfoByVersion(false);
                string serverConfigPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, cvc.V_Path).Replace("\\", "/");
                if (PathHelper.GetInstance().F_CheckFileExists(localConfigZipPath))
                {
                    try
                    {
                        // On a failed delete the error is logged, the calling thread sleeps 300
                        // ms, and the download goes ahead.
                        File.Delete(localConfigZipPath);
                    }
                    catch
                    {
                        Debug.Log("文件删除失败：" + localConfigZipPath);
                        Thread.Sleep(300);
                    }
                }
                // Here the expected size comes from the chosen config entry (cvc).
                HttpLoader httpLoad = new HttpLoader(serverConfigPath, localConfigZipPath, cvc.V_Size, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localConfigZipPath))
                    {
                        File.Delete(localConfigZipPath);
                    }
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_config_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    // The false variant of the version record matches the false checks used to
                    // build this queue.
                    V_DownLoadModel.F_UpdateConfigVer(false);
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }
            F_LoadNext();
        }

        /// <summary>
        /// 检查资源是否一致 IOS
        /// </summary>
        /// <returns></returns>
        private IEnumerator CheckIosNeedUpdateRes()
        {
            // A smaller queue with only stream copy, language packs and localization; it has no
            // DLL, config or APK, and it leaves m_IsNeedUpdateRes unchanged.
            yield return new WaitForEndOfFrame();
            V_DownLoadModel.V_ResLoaderQueue = new Queue<CoroutineBaseLoader>();
            if (V_DownLoadModel.F_CheckCopyStream())
            {
                CopyStreamAssetLoader copyLoader = new CopyStreamAssetLoader(V_DownLoadModel.V_ApkXmlConfig, true);
                copyLoader.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_copy_txt");
                    UpdateTips();
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(copyLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild)
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(0, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild && !V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes())
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(1, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            if (V_DownLoadModel.F_CheckLoadLocalization(false))
            {
                LocalVerConfig localinfo = V_DownLoadModel.F_GetLocalInfoByVersion(false);
                string serverLocalizationPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, localinfo.V_Path).Replace("\\", "/");
                string localLocalizationZipPath = PathHelper.GetInstance().F_PathCombineRes(localinfo.V_Path);
                HttpLoader httpLoad = new HttpLoader(serverLocalizationPath, localLocalizationZipPath, 0, true, 0, 100);
                httpLoad.V_StatCallback += delegate
                {
                    if (PathHelper.GetInstance().F_CheckFileExists(localLocalizationZipPath))
                    {
                        File.Delete(localLocalizationZipPath);
                    }
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_config_http_txt");
                    UpdateTips();
                };
                httpLoad.V_CompleteCallback += delegate
                {
                    int fileCount = 0;
                    UtilCompress.DecompressFromZlib(localLocalizationZipPath, PathHelper.GetInstance().V_PathRes, ref fileCount);
                    V_DownLoadModel.F_UpdateLocalizationMd5(localinfo.V_Md5, localinfo.V_VerSion);
                    FileUtil.DeleteFile(localLocalizationZipPath);
                };
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(httpLoad);
            }

            // Hands the queue to the same F_LoadNext chain as the other queues.
            F_LoadNext();
        }

        /// <summary>
        /// 加载下一个
        /// </summary>
        private void F_LoadNext()
        {
            // Each call disposes the previous loader, takes the next one and starts it. The
            // completion handler added here re-enters this method, and errors go to
            // F_DownLoadError.
            if (V_DownLoadModel.V_ResLoaderQueue.Count > 0)
            {
                if (V_DownLoadModel.V_CurLoader != null)
                {
                    V_DownLoadModel.V_CurLoader.Dispose();
                }
                V_DownLoadModel.V_CurLoader = V_DownLoadModel.V_ResLoaderQueue.Dequeue();
                // Subscribed after the handlers set up by the queue builders, so those record
                // versions or unpack files before the next loader starts.
                V_DownLoadModel.V_CurLoader.V_CompleteCallback += F_LoadNext;
                V_DownLoadModel.V_CurLoader.V_ErrorCallback += F_DownLoadError;
                V_DownLoadModel.V_CurLoader.Start();
            }
            else
            {
                // The queue is empty. When an APK is pending, the flow ends with the install
                // alert, which appears only if the file exists. Otherwise common loading and scene
                // set-up start.
                if (V_DownLoadModel.V_CurLoader != null)
                {
                    V_DownLoadModel.V_CurLoader = null;
                }
                if (V_DownLoadModel.F_CheckLoadApk())
                {
                    string localApkPath = PathHelper.GetInstance().F_PathCombineRes(V_DownLoadModel.V_WebXmlConfig.GetApkPath());
                    if (PathHelper.GetInstance().F_CheckFileExists(localApkPath))
                    {
                        F_ShowAlert((sender) =>
                        {
                            //安装apk
                            PhoneHelper.GetInstance().F_InstallApk(localApkPath);
                            Application.Quit();
                        }, Localization.Get("resdown_alert_installapk_msg"), null, null, EM_AlertType.SystemOneAlert);
                    }
                }
                else
                {
                    CoroutineManager.StartCoroutine(CheckLoadCommon());
                }
            }
        }

        /// <summary>
        /// Does nothing when the download window is not open; otherwise it sets the bar to progress
        /// (0 to 100 in the calls here) and refreshes the version text.
        /// </summary>
        public void UpdateUI(int progress)
        {
            BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.ResDownLoadView);
            if (baseWindow != null)
            {
                WinResDownLoadView view = baseWindow as WinResDownLoadView;
                view.F_SetProgress(progress);
                view.SetVerTips();
            }
        }

        /// <summary>
        /// Refreshes the tip label of the download window when it is open; callers set
        /// V_DownLoadModel.V_Tips just before calling this.
        /// </summary>
        private void UpdateTips()
        {
            BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.ResDownLoadView);
            if (baseWindow != null)
            {
                WinResDownLoadView view = baseWindow as WinResDownLoadView;
                view.F_UpdateTips();
            }
        }

        /// <summary>
        /// Alerts go through the download window only. If that window is not open, no alert appears
        /// and pCallback is never called, so any flow waiting on the reply does not continue.
        /// </summary>
        public void F_ShowAlert(System.Action<object[]> pCallback, string msg, string conform = null, string cancel = null, EM_AlertType pAlert = EM_AlertType.SystemTwoAlert)
        {
            WinResDownLoadView ui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.ResDownLoadView) as WinResDownLoadView;
            if (ui != null)
            {
                ui.F_ShowAlert(pCallback, msg, conform, cancel, pAlert);
            }
        }

		/// <summary>
        /// 读取版本错误
        /// </summary>
        /// <param name="error"></param>
        private void F_LoadWebXmlError(string error)
        {
            // The resource path is switched to the next one before retrying, so each failed
            // version fetch tries another path. The retry runs on any alert reply.
            PathHelper.GetInstance().F_ChangeToNextResPath();
            F_ShowAlert((sender) =>
            {
                EnterGameCheckVersion();
            }, error, null, null, EM_AlertType.SystemTwoAlert);
        }

        /// <summary>
        /// 资源下载失败
        /// </summary>
        /// <param name="error"></param>
        private void F_DownLoadError(string error)
        {
            // After the alert is acknowledged, the current loader is cleared and the whole queue
            // is rebuilt from the model checks. m_IsNeedUpdateRes picks the reduced queue or the
            // full one.
            F_ShowAlert((sender) =>
            {
                V_DownLoadModel.ClearLoader();
                CoroutineManager.StartCoroutine(m_IsNeedUpdateRes ? CheckNeedUpdateRes() : CheckUpdateRes());
            }, error, null, null, EM_AlertType.SystemOneAlert);
        }

        /// <summary>
        /// 下载后期资源包
        /// </summary>
        /// <param name="isStop"></param>
        public void F_DownLateRes(bool isStop = false)
        {
            // Late (ab80) art download, started from game screens. It needs the ab80 config and
            // does nothing when the late resources are already downloaded.
            if (V_DownLoadModel.V_Ab80XmlConfig == null)
            {
                Debuger.LogError("未获取到服务器ab80版本文件");
                return;
            }
            if (GameResDownLoadModel.F_IsDownedLateRes())
            {
                return;
            }
            // isStop is stored both here and in HttpManager; a stop request clears the running
            // loader and returns.
            m_IsStop = isStop;
            HttpManager.V_StopLateDown = isStop;
            if (isStop)
            {
                V_DownLoadModel.ClearLoader();
                return;
            }
            // V_CurLoader is shared with the startup queue, so a second request while any loader
            // is running is ignored.
            if (V_DownLoadModel.V_CurLoader != null)
            {
                return;
            }
            ArtLoader artLoader = null;
            //兼容版本特殊处理
            if (V_DownLoadModel.F_IsCompaVersion())
            {
                if (V_DownLoadModel.V_ArtVer80 == 0)
                {
                    if (V_DownLoadModel.V_ApkXmlConfig != null && V_DownLoadModel.V_ApkXmlConfig.ab80Item != null)
                    {
                        string path = V_DownLoadModel.V_ApkXmlConfig.ab80Item.V_Path;
                        artLoader = new ArtLoader(path, true, 0, 100, true);
                    }
                    else
                    {
                        Debug.LogError("未获取到兼容版本的后期资源版本信息");
                        return;
                    }
                }
                else
                {
                    Debuger.Log("兼容版本，且下过后期资源");
                    return;
                }
            }
            else
            {
                // On other versions, the ab80 entry is chosen by the local ab80 version.
                AbVerItem abVeritem = V_DownLoadModel.V_Ab80XmlConfig.GetAbVerItem(V_DownLoadModel.F_GetLocalArtVer80());
                artLoader = new ArtLoader(abVeritem.V_Path, true, 0, 100, true);
            }
            // Stored before Start so that later calls, and the stop request, see this download as
            // running.
            V_DownLoadModel.V_CurLoader = artLoader;
            artLoader.V_StatCallback += delegate
            {
                V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                F_UpdateDownTip();
            };
            artLoader.V_ItemDownLoadComplete += delegate
            {
                V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                F_UpdateDownTip();
            };
            artLoader.V_DownLoadComplete += delegate
            {
                V_DownLoadModel.V_Tips = Localization.Get("resdown_art_uncompless_txt");
                F_UpdateDownTip();
            };
            // On completion: show the final tip, notify the main UI, clear the loader and close
            // the tip window. Compatible versions then record the package ab80 version. Other
            // versions first run an item check and record the ab80 version in its completion.
            artLoader.V_CompleteCallback += delegate
            {
                V_DownLoadModel.V_Tips = Localization.Get("design_down_desc10");
                F_UpdateDownTip();
                BaseWindow baseWindow1 = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                if (baseWindow1 != null)
                {
                    MainUIView mainWin = baseWindow1 as MainUIView;
                    mainWin.F_DownResFinish();
                }
                V_DownLoadModel.ClearLoader();
                UIManager.GetInstance().F_CloseWin(EM_WinType.DownResTip);
                //兼容版本特殊处理
                if (V_DownLoadModel.F_IsCompaVersion())
                {
                    V_DownLoadModel.F_UpdateApkArtVer80();
                }
                else
                {
                    //加载完成这里判断一下
                    CheckAbItemLoader checkAbLoader = new CheckAbItemLoader(true, true, 0, 100);
                    // The check loader takes the V_CurLoader slot, so new late-download requests
                    // stay blocked until its completion clears it.
                    V_DownLoadModel.V_CurLoader = checkAbLoader;
                    checkAbLoader.V_CompleteCallback += delegate
                    {
                        V_DownLoadModel.ClearLoader();
                        V_DownLoadModel.F_UpdateArtVer80();
                        SendUseState.Send(EM_UserStateType.AB80);
                    };
                    V_DownLoadModel.V_CurLoader.Start();
                }
            };
            // Added to whatever V_CurLoader holds here, the art loader; errors do not show an
            // alert but restart the download through F_DownLoadStateCheck.
            V_DownLoadModel.V_CurLoader.V_ErrorCallback += F_DownLoadStateCheck;
            V_DownLoadModel.V_CurLoader.Start();
        }

        /// <summary>
        /// 更新下载界面
        /// </summary>
        private void F_UpdateDownTip()
        {
            // Tips are pushed to both the tip window and the main UI, each only when it is open.
            BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.DownResTip);
            if (baseWindow != null)
            {
                DownResTip view = baseWindow as DownResTip;
                view.F_UpdateTip();
            }
            BaseWindow baseWindow1 = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (baseWindow1 != null)
            {
                MainUIView mainWin = baseWindow1 as MainUIView;
                mainWin.F_UpdateDownTip();
            }
        }

        /// <summary>
        /// 显示蒙板
        /// </summary>
        public static void F_ShowDownResTip()
        {
            // Static so that callers do not need the instance; does nothing when the main UI is
            // closed.
            BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (baseWindow != null)
            {
                MainUIView mainWin = baseWindow as MainUIView;
                mainWin.F_ShowDownResTip();
            }
        }

        /// <summary>
        /// 资源下载失败
        /// </summary>
        /// <param name="error"></param>
        private void F_DownLoadStateCheck(string error)
        {
            // m_IsStop is set to true, but F_DownLateRes(false) sets it back to false and starts a
            // new download. A failure therefore restarts the late download at once, without asking
            // the player.
            m_IsStop = true;
            V_DownLoadModel.ClearLoader();
            F_DownLateRes(false);
        }

        /// <summary>
        /// Static helper that opens the update tip window.
        /// </summary>
        public static void F_ShowUpdateTip()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinUpdateTip, true);
        }

        /// <summary>
        /// Invokes pAction at once when it is not null; a null action is ignored.
        /// </summary>
        private void preLoadAct(System.Action pAction)
        {
            if (pAction != null)
            {
                pAction();
            }
        }

        /// <summary>
        /// Completion callback for the create-player download; it is cleared after it runs, so it
        /// fires at most once per request.
        /// </summary>
        private VoidDelegate m_hwCreatePlayerFinishCallback;

        /// <summary>
        /// The download runs only when the create-player download is pending and the main art
        /// bundle is out of date; the queue starts after the download window is shown. Otherwise
        /// finishCallback is called at once, so it must not be null.
        /// </summary>
        public void F_HwCreatePlayerDownRes(VoidDelegate finishCallback)
        {
            m_hwCreatePlayerFinishCallback = finishCallback;
            if (V_DownLoadModel.F_IsNeedCreatePlayerDownloadRes() && V_DownLoadModel.F_CheckLoadAb())
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.ResDownLoadView, false, view =>
                {
                    HwCheckCreatePlayerReLoad();
                });
            }
            else
            {
                preLoadAct(() =>
                {
                    finishCallback();
                });
            }
        }

        /// <summary>
        /// Queues language loader 1 and the main art bundle, the two items that the startup queue
        /// skips while the create-player download is pending.
        /// </summary>
        private void HwCheckCreatePlayerReLoad()
        {
            V_DownLoadModel.V_ResLoaderQueue = new Queue<CoroutineBaseLoader>();
            if (V_DownLoadModel.V_BuildType == EM_BuildType.DldjmAssetBuild)
            {
                MutilLanguageLoader checkAbLoader = new MutilLanguageLoader(1, true, 0, 100);
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(checkAbLoader);
            }
            if (V_DownLoadModel.F_CheckLoadAb())
            {
                AbVerItem abVeritem = V_DownLoadModel.V_AbXmlConfig.GetAbVerItem(V_DownLoadModel.F_GetLocalArtVer());
                ArtLoader artLoader = new ArtLoader(abVeritem.V_Path, true, 0, 100);
                artLoader.V_StatCallback += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_ItemDownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_http_txt").Replace("[0]", artLoader.F_GetItemProgress());
                    UpdateTips();
                };
                artLoader.V_DownLoadComplete += delegate
                {
                    V_DownLoadModel.V_Tips = Localization.Get("resdown_art_uncompless_txt");
                    UpdateTips();
                };
                artLoader.V_CompleteCallback += V_DownLoadModel.F_UpdateArtVer;
                V_DownLoadModel.V_ResLoaderQueue.Enqueue(artLoader);
            }
            HwCreatePlayerResLoadNext();
        }

        /// <summary>
        /// Same dequeue chain as F_LoadNext, but with its own completion and error handlers. When
        /// the queue empties, it calls the stored finish callback instead of the login flow.
        /// </summary>
        private void HwCreatePlayerResLoadNext()
        {
            if (V_DownLoadModel.V_ResLoaderQueue.Count > 0)
            {
                if (V_DownLoadModel.V_CurLoader != null)
                {
                    V_DownLoadModel.V_CurLoader.Dispose();
                }
                V_DownLoadModel.V_CurLoader = V_DownLoadModel.V_ResLoaderQueue.Dequeue();
                V_DownLoadModel.V_CurLoader.V_CompleteCallback += HwCreatePlayerResLoadNext;
                V_DownLoadModel.V_CurLoader.V_ErrorCallback += HwCreatePlayerDownLoadError;
                V_DownLoadModel.V_CurLoader.Start();
            }
            else
            {
                if (V_DownLoadModel.V_CurLoader != null)
                {
                    V_DownLoadModel.V_CurLoader = null;
                }
                preLoadAct(() =>
                {
                    if (m_hwCreatePlayerFinishCallback != null)
                    {
                        m_hwCreatePlayerFinishCallback();
                        m_hwCreatePlayerFinishCallback = null;
                    }
                });
            }
        }

        /// <summary>
        /// 创建角色下载资源失败
        /// </summary>
        /// <param name="error"></param>
        private void HwCreatePlayerDownLoadError(string error)
        {
            // After the alert is acknowledged, the loader is cleared and the create-player queue
            // is rebuilt and started again.
            F_ShowAlert((sender) =>
            {
                V_DownLoadModel.ClearLoader();
                HwCheckCreatePlayerReLoad();
            }, error, null, null, EM_AlertType.SystemOneAlert);
        }

        /// <summary>
        /// 在游戏界面更新
        /// </summary>
        public void F_CheckResUpgrade(System.Action<long> callback)
        {
            // The callback receives 0 when nothing needs updating. Otherwise it receives the total
            // size with a floor of 1024, so a pending update whose sizes add up to 0 still reports
            // as 1024. No error delegate is passed to the version check.
            Debuger.Log("-----开始检测资源更新-----");
            V_NetLogic.F_CheckVersion(() =>
            {
                long allsize = V_DownLoadModel.F_GetAllLoadSize();
                if (V_DownLoadModel.F_CheckDownLoadDll(false) || V_DownLoadModel.F_CheckLoadAb() || V_DownLoadModel.F_CheckLoadAb80() || V_DownLoadModel.F_CheckLoadConfig(false))
                {
                    if (allsize <= 0)
                    {
                        allsize = 1024;
                    }
                    callback(allsize);
                }
                else
                {
                    callback(0);
                }
              
            }, null);
        }

        /// <summary>
        /// 静默更新配置数据
        /// </summary>
        public void F_UpdateConfigBackGround(VoidDelegate callback)
        {
            Debuger.Log("---静默更新配置数据---");
            V_NetLogic.F_CheckVersion(() =>
            {
                // Runs only when the non-forced config check reports a newer version; it does not
                // touch the queue or the download window.
                if (V_DownLoadModel.F_CheckLoadConfig(false))
                {
                    ConfigVerConfig cvc = V_DownLoadModel.F_GetConfigInfoByVersion(false);
                    // The file is saved as cfg.bytes under the resource root, not under the path
                    // from the version entry.
                    string localConfigPath = "cfg.bytes";

                    string serverConfigPath = Path.Combine(V_DownLoadModel.V_WebSerUrl, cvc.V_Path).Replace("\\", "/");

                    string localConfigZipPath = PathHelper.GetInstance().F_PathCombineRes(localConfigPath);
                    if (PathHelper.GetInstance().F_CheckFileExists(localConfigZipPath))
                    {
                        try
                        {
                            // A failed delete is only logged, and the download goes ahead.
                            FileUtil.DeleteFile(localConfigZipPath);
                        }
                        catch
                        {
                            Debuger.Log("文件删除失败：" + localConfigZipPath);
                        }
                    }

                    // Started directly, outside the loader queue. Only a completion handler is
                    // attached; the config version is recorded before the caller's callback runs.
                    HttpLoader httpLoad = new HttpLoader(serverConfigPath, localConfigZipPath, cvc.V_Size, true, 0, 100);
                    httpLoad.V_CompleteCallback += delegate
                    {
                        V_DownLoadModel.F_UpdateConfigVer(false);
                        
                        if (callback != null)
                        {
                            callback();
                        }
                    };
                    httpLoad.Start();
                }
                 else
                 {
                     Debuger.Log("---不需要下载配置数据---");
                 }
            }, null);
        }

        /// <summary>
        /// 资源是否在安装包里
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool F_CheckStreanAssetExist(string path)
        {
            // Returns false until V_ApkXmlConfig has been loaded by F_InitApkXmlInfo, because the
            // lookup needs its CopyPathsDic.
            if (V_DownLoadModel.V_ApkXmlConfig != null)
            {
                return V_DownLoadModel.V_ApkXmlConfig.CopyPathsDic.ContainsKey(path);
            }
            return false;
        }

        /// <summary>
        /// 获取资源文件大小
        /// </summary>
        /// <param name="realpath"></param>
        /// <returns></returns>
        public long F_GetAssetSize(string realpath)
        {
            // Looks in the main bundle list first, then in the ab80 list, and returns 0 when the
            // path is in neither list or a config is missing.
            if (V_DownLoadModel.V_AbXmlConfig != null && V_DownLoadModel.V_AbXmlConfig.V_CurAbList != null && V_DownLoadModel.V_AbXmlConfig.V_CurAbList.ContainsKey(realpath))
            {
                return V_DownLoadModel.V_AbXmlConfig.V_CurAbList[realpath].V_Size;
            }
            else if (V_DownLoadModel.V_Ab80XmlConfig != null && V_DownLoadModel.V_Ab80XmlConfig.V_CurAbList != null && V_DownLoadModel.V_Ab80XmlConfig.V_CurAbList.ContainsKey(realpath))
            {
                return V_DownLoadModel.V_Ab80XmlConfig.V_CurAbList[realpath].V_Size;
            }
            return 0;
        }

        /// <summary>
        /// 同步加载详情表数据
        /// </summary>
        public void F_InitApkXmlInfo(VoidDelegate loadcallback)
        {
            // Reads abVer.xml from streaming assets through a file URL. loadcallback runs on
            // success and on failure, and after a failure V_ApkXmlConfig keeps its earlier value.
            string path = PathHelper.GetInstance().F_AddFilePro(PathHelper.GetInstance().F_PathCombineStream("abVer.xml"));
            CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(path, (www) =>
            {
                GetInstance().V_DownLoadModel.V_ApkXmlConfig = new ApkXmlConfig(www.text);
                loadcallback();
            }, string.Empty, (error) =>
            {
                loadcallback();
            }));
        }
    }
}
