/*
 * Decides, from server version files and locally saved settings, which update pieces the client
 * must fetch: script dll, localization table, config tables, apk, the main art bundles and the
 * late-loaded "80" bundles. It also records new versions once those pieces are in place. The XML
 * config fields are filled from outside; most checks return false or zero while V_WebXmlConfig is
 * null, and the version pickers dereference it, so it must be loaded first. Settings are read
 * through DBMgr and SystemSettingMgr on every property access, and the F_Update* methods write
 * them back, often deleting a cache folder whose byte count otherwise serves as partial download
 * progress. Static helpers gate maps, dungeons, tasks, windows, tabs, alerts, events and monsters
 * against id lists in global config or the server ban message, showing a download or update tip
 * when they block.
 */
using System.Collections.Generic;
using System.IO;
using MU.Base.ResVersion;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.Scence.GameResDownLoad.Model
{
    public class GameResDownLoadModel : Core.MVC.Model
    {
        /// <summary>
        /// Server-side version file; null until assigned from outside, and most checks below treat
        /// null as nothing to download.
        /// </summary>
        public WebXmlConfig V_WebXmlConfig = null;
        /// <summary>
        /// Server art bundle versions; F_GetAllLoadSize looks up the item for the effective local
        /// art version here.
        /// </summary>
        public AbXmlConfig V_AbXmlConfig = null;
        public MultiLanguageXmlConfig V_MultiLanguageXmlConfig = null;
        public MultiLanguageXmlConfig V_ResGidXmlConfig = null;
        /// <summary>
        /// Server late-loaded (80) bundle versions; the late download size methods log an error and
        /// return 0 while this is null.
        /// </summary>
        public AbXmlConfig V_Ab80XmlConfig = null;
        /// <summary>
        /// Version info bundled with the installed package; when set, several checks compare
        /// against its abVer, ab80Ver and configVer as well as the saved local values.
        /// </summary>
        public ApkXmlConfig V_ApkXmlConfig = null;
        public string V_Tips = null;
        /// <summary>
        /// 更新所有资源队列
        /// </summary>
        public Queue<CoroutineBaseLoader> V_ResLoaderQueue = null;
        /// <summary>
        /// 当前资源下载器
        /// </summary>
        public CoroutineBaseLoader V_CurLoader = null;
   
        /// <summary>
        /// Consumed by F_IsShowNewNotice, so the notice is reported once per model instance.
        /// </summary>
        private bool isshowNotice = true;
        /// <summary>
        /// 获得资源服务器正确地址
        /// </summary>
        public string V_WebSerUrl
        {
            get
            {
                // The configured resource server list URL is resolved through PathHelper into the
                // CDN address in use; nothing is cached, so each read repeats the lookup.
                string resServerListUrl = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ResDownLoadURL);
                string configType = PathHelper.GetInstance().F_GetCurResCdnUrl(resServerListUrl);
                return configType;
            }
        }

        /// <summary>
        /// 获得dll版本
        /// </summary>
        public string V_DllVerSion
        {
            get
            {
                // Saved version string of the downloaded dll; version checks compare its first two
                // dot parts with server versions, using the phone version when it is empty.
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.DllVerSion);
            }
        }

        /// <summary>
        /// 获得dll的md5
        /// </summary>
        public string V_DllMd5
        {
            get
            {
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.DllMd5);
            }
        }

        /// <summary>
        /// 获得本地化配置表md5
        /// </summary>
        public string V_LocalizationMd5
        {
            get
            {
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.LocalizationMd5);
            }
        }

        /// <summary>
        /// 获得本地化配置表版本号
        /// </summary>
        public string V_LocalizationVersion
        {
            get
            {
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.LocalizationVersion);
            }
        }

        /// <summary>
        /// 获得包类型
        /// </summary>
        public EM_BuildType V_BuildType
        {
            get
            {
                // Integer setting cast to EM_BuildType; several checks treat build type 0 as no
                // download, and the art checks act only for DldjmAssetBuild.
                return (EM_BuildType)SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.BuildType);
            }
        }

        /// <summary>
        /// 获得版本
        /// </summary>
        public int V_NoSdk
        {
            get
            {
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.NoSdk);
            }
        }

        /// <summary>
        /// 获得试玩服
        /// </summary>
        public int V_TryPlay
        {
            get {

                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.TryPlay);
            }
        }

        /// <summary>
        /// 获得试玩服IP
        /// </summary>
        public string V_TryPlayIP
        {
            get
            {
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.TryPlayIP);
            }
        }

        /// <summary>
        /// 获得试玩服port
        /// </summary>
        public int V_TryPlayPort
        {
            get
            {
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.TryPlayPort);
            }
        }

        /// <summary>
        /// 分包ID
        /// </summary>
        public int V_BuildPackage
        {
            get
            {
                // F_IsBuildCompletePackage, and through it F_IsDownedLateRes, treat the value 1 as
                // a full package.
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.BuildPackage);
            }
        }

        /// <summary>
        /// 获得本地更新标记
        /// </summary>
        public int V_UpdateFlag
        {
            get
            {
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.UpdateFlag);
            }
        }

        /// <summary>
        /// 获得本地配置表版本
        /// </summary>
        public int V_ConfigVer
        {
            get
            {
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ConfigVer);
            }
        }

        /// <summary>
        /// 获得本地配置表版本
        /// </summary>
        public string V_ConfigVersion
        {
            get
            {
                // String form of the config version, used by F_GetConfigInfoByVersion when not
                // forced; V_ConfigVer holds the numeric form saved alongside it.
                return DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ConfigVersion);
            }
        }

        /// <summary>
        /// 获得本地美术资源版本
        /// </summary>
        public int V_ArtVer
        {
            get
            {
                // Recorded art bundle version; F_GetLocalArtVer raises it to the bundled abVer
                // when that is higher.
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ArtVer);
            }
        }

        /// <summary>
        /// 获得本地延迟加载资源版本
        /// </summary>
        public int V_ArtVer80
        {
            get
            {
                // Zero here makes F_IsDownedLateRes report the late bundles as missing for split
                // packages, and stops F_CheckLoadAb80 from requesting them.
                return SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ArtVer80);
            }
        }

        /// <summary>
        /// 清空下载器
        /// </summary>
        public void ClearLoader()
        {
            // Disposes only the running loader; the queue reference is dropped without disposing
            // loaders still in it.
            if (V_CurLoader != null)
            {
                V_CurLoader.Dispose();
            }

            V_CurLoader = null;
            V_ResLoaderQueue = null;
        }

        #region 是否打GM包

        public static bool BuildGMPackage()
        {
            GameResDownLoadModel model = GameResDownLoadMgr.GetInstance().V_DownLoadModel;
            // True only when the NoSdk setting is exactly 1; any other value gives false.
            if (model.V_NoSdk == 1)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 是否打试玩服的包

        public static bool BuildTryPlayPackage()
        {
            GameResDownLoadModel model = GameResDownLoadMgr.GetInstance().V_DownLoadModel;
            // True only when the TryPlay setting is exactly 1.
            if (model.V_TryPlay == 1)
            {
                return true;
            }
            return false;
        }
        #endregion

        public bool F_IsBuildCompletePackage()
        {
            return V_BuildPackage == 1;
        }

        /// <summary>
        /// 获取本次下载总大小
        /// </summary>
        /// <returns></returns>
        public long F_GetAllLoadSize()
        {
            // Without both server files there is nothing to size, so 0 is returned after logging.
            if (V_WebXmlConfig == null || V_AbXmlConfig==null)
            {
                Debuger.LogError("未获取服务器版本文件。。。");
                return 0;
            }
            //调整下载资源顺序后，提示不要错乱
            if (F_IsNeedCreatePlayerDownloadRes())
            {
                // F_IsNeedCreatePlayerDownloadRes returns false, so this early exit is not taken.
                return 0;
            }
            long totalSize = 0;
                // Remaining art bytes are the server item size for the effective local art version
                // minus bytes already in the vc folder; e.g. 50,000,000 with 20,000,000 cached
                // gives 30,000,000.
                if (F_CheckLoadAb())
                {
                    AbVerItem abItem = V_AbXmlConfig.GetAbVerItem(F_GetLocalArtVer());
                    totalSize += abItem.V_Size - F_GetLocalDownloadArtSize();
                }
            
            // Late-loaded bundles add their remainder the same way, measured against the vc80
            // folder.
            if (F_CheckLoadAb80())
            {
                AbVerItem ab80Item = V_Ab80XmlConfig.GetAbVerItem(F_GetLocalArtVer80());
                totalSize += ab80Item.V_Size - F_GetLocalLateDownLoadArtSize();
            }

            // When an apk download is needed the total is assigned, not added: it becomes the apk
            // size minus bytes already in the apk folder, replacing the bundle sums above.
            if (F_CheckLoadApk())
            {
                totalSize = V_WebXmlConfig.GetApkSize() - F_GetLocalDownloadApkSize();
            }

            return totalSize;
        }

         
        /// <summary>
        /// 根据版本判断是否需要下载dll
        /// </summary>
        /// <returns></returns>
        public bool F_CheckDownLoadDll(bool isForce)
        {
            // The phone version is the same value F_CheckLoadApk compares with apk versions; a
            // server dll equal to it needs no download.
            string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
            
            if (V_WebXmlConfig == null)
            {
                return false;
            }
            // Picks the server dll entry whose first two dot parts match the forced new version or
            // the saved dll version, else the default V_Dll.
            DllVerConfig dllInfo=F_GetDllInfoByVersion(isForce);
            string serVersion=dllInfo.V_VerSion;
            string serDllMD5 = dllInfo.V_Md5;
            if (V_WebXmlConfig == null || string.IsNullOrEmpty(serVersion))
            {
                return false;
            }

            // Build type 0 skips every comparison and falls through to deleting the dll folder.
            if (V_BuildType != 0)
            {
                // Server dll equals the phone version: the cached dll in the app's files directory
                // is deleted and the server version and md5 are saved as current, so no download
                // is requested.
                if (ExtensionUtil.IsEqualsVer(serVersion, phoneVersion))
                {
                    string dllCachePath = "/data/data/" + PhoneHelper.GetInstance().F_GetPackageName() + "/files/Assembly-CSharp.dll";
                    if (PathHelper.GetInstance().F_CheckFileExists(dllCachePath))
                    {
                        File.Delete(dllCachePath);
                    }

                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllVerSion, serVersion);
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.DllMd5, serDllMD5);
                    return false;
                }
                // A version differing from the saved dll version requests a download; with equal
                // versions, a server md5 that is present and different still does.
                if (!ExtensionUtil.IsEqualsVer(serVersion,V_DllVerSion))
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(serDllMD5) && !serDllMD5.Equals(V_DllMd5))
                {
                    return true;
                }
            }
            // Reached whenever no download is requested; the res dll folder is removed.
            FileUtil.DeleteFolder(PathHelper.GetInstance().F_PathCombineRes("dll"), null);
            return false;
        }

        /// <summary>
        /// 根据版本判断是否下载本地化配置表
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLoadLocalization(bool isForce)
        {
            // Build type 0 or a missing server file never downloads the table.
            if (V_BuildType == 0 || V_WebXmlConfig == null)
            {
                return false;
            }
            //如果本地化配置表资源不存在
            if (!PathHelper.GetInstance().F_CheckFileExists(PathHelper.GetInstance().F_PathCombineRes("localization.txt")))
            {
                // A missing localization.txt forces a download regardless of versions.
                return true;
            }
            // Unlike the dll and config pickers, this returns null when no entry matches, and then
            // no download is requested.
            LocalVerConfig lcInfo = F_GetLocalInfoByVersion(isForce);
            if (lcInfo==null)
            {
                return false;
            }
            string serLcMD5 = lcInfo.V_Md5;
            
            // An empty server md5 never triggers a download; otherwise any difference from the
            // saved md5 does.
            if (!string.IsNullOrEmpty(serLcMD5) && !serLcMD5.Equals(V_LocalizationMd5))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查是否需要复制游戏基本资源
        /// </summary>
        /// <returns></returns>
        public bool F_CheckCopyStream()
        {
            // True when the recorded art version is below the bundled abVer, and only for non-zero
            // build types.
            if (V_BuildType != 0 && V_ApkXmlConfig != null)
            {
                if (V_ArtVer < V_ApkXmlConfig.abVer)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Effective local art version is the higher of the recorded ArtVer and the bundled abVer;
        /// e.g. ArtVer 3 with abVer 5 gives 5, and without V_ApkXmlConfig it is ArtVer.
        /// </summary>
        public int F_GetLocalArtVer()
        {
            if (V_ApkXmlConfig != null)
            {
                if (V_ArtVer < V_ApkXmlConfig.abVer)
                {
                    return V_ApkXmlConfig.abVer;
                }
            }
            return V_ArtVer;
        }

        /// <summary>
        /// Unlike F_GetLocalArtVer there is no bundled-version floor; the recorded ArtVer80 is
        /// returned as is.
        /// </summary>
        public int F_GetLocalArtVer80()
        {
            return V_ArtVer80;
        }
        /// <summary>
        /// 检查是否有配置表需要下载
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLoadConfig(bool isForce)
        {
            if (V_WebXmlConfig == null)
            {
                return false;
            }
            // Selects the server config entry by its first two dot parts, falling back to
            // V_Config.
            ConfigVerConfig cnInfo=F_GetConfigInfoByVersion(isForce);
            int svrConfigVer = cnInfo.V_Ver;
            // With bundled info, the server version must differ from both the bundled configVer
            // and the saved ConfigVer; e.g. server 12, bundled 12 and saved 10 give false.
            if (V_BuildType != 0 && V_ApkXmlConfig != null)
            {
                if (svrConfigVer != V_ApkXmlConfig.configVer && svrConfigVer != V_ConfigVer)
                {
                    return true;
                }
                return false;
            }
            // Without bundled info, any difference, upward or downward, requests a download.
            if (svrConfigVer != V_ConfigVer)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据版本获取dll下载信息
        /// </summary>
        /// <returns></returns>
        public DllVerConfig F_GetDllInfoByVersion(bool isForce)
        {
            // The version source is the server newVer when forced, otherwise the saved dll
            // version; a null saved value skips matching and returns V_Dll.
            string version = string.Empty;
            if (isForce)
            {
                version = V_WebXmlConfig.V_GameVer.V_newVer;
            }
            else
            {
                version = V_DllVerSion;
            }
            if (version != null)
            {
                string[] verarrs = version.Split('.');
                string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
                // An empty version splits into a single empty part, so the phone version is
                // matched instead.
                if (string.IsNullOrEmpty(version) || verarrs.Length < 1)
                {
                    verarrs = phoneVersion.Split('.');
                }
                for (int i = 0; i < V_WebXmlConfig.V_DllList.Count; i++)
                {
                    string cfgVersion = V_WebXmlConfig.V_DllList[i].V_VerSion;
                    string[] cfgarrs = cfgVersion.Split('.');
                    // Only the first two dot parts are compared: saved 1.2.5 selects an entry
                    // 1.2.0, single-part versions never match, and the first matching entry wins.
                    if (verarrs.Length > 1 && cfgarrs.Length > 1 && cfgarrs[0] == verarrs[0] && cfgarrs[1] == verarrs[1])
                    {
                        return V_WebXmlConfig.V_DllList[i];
                    }
                }
            }

            // With no match, the default server dll entry is returned.
            return V_WebXmlConfig.V_Dll;
        }


        /// <summary>
        /// 根据版本获取配置表下载信息
        /// </summary>
        /// <returns></returns>
        public ConfigVerConfig F_GetConfigInfoByVersion(bool isForce)
        {
            // Same selection as F_GetDllInfoByVersion, keyed by the saved config version string
            // and falling back to V_Config.
            string version = string.Empty;
            if (isForce)
            {
                version = V_WebXmlConfig.V_GameVer.V_newVer;
            }
            else
            {
                version = V_ConfigVersion;
            }

            if (version != null)
            {
                string[] verarrs = version.Split('.');
                string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
                if (string.IsNullOrEmpty(version) || verarrs.Length < 1)
                {
                    verarrs = phoneVersion.Split('.');
                }
                for (int i = 0; i < V_WebXmlConfig.V_ConfigList.Count; i++)
                {
                    string cfgVersion = V_WebXmlConfig.V_ConfigList[i].V_Version;
                    string[] cfgarrs = cfgVersion.Split('.');
                    if (verarrs.Length > 1 && cfgarrs.Length > 1 && cfgarrs[0] == verarrs[0] && cfgarrs[1] == verarrs[1])
                    {
                        return V_WebXmlConfig.V_ConfigList[i];
                    }
                }
            }

            return V_WebXmlConfig.V_Config;
        }

        /// <summary>
        /// 根据版本获取本地化配置表下载信息
        /// </summary>
        /// <returns></returns>
        public LocalVerConfig F_GetLocalInfoByVersion(bool isForce)
        {
            // Same two-part selection over the localization list, but with no default entry: it
            // returns null on no match or a null version.
            string version = string.Empty;
            if (isForce)
            {
                version = V_WebXmlConfig.V_GameVer.V_newVer;
            }
            else
            {
                version = V_LocalizationVersion;
            }

            if (version != null)
            {
                string[] verarrs = version.Split('.');
                string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
                if (string.IsNullOrEmpty(version) || verarrs.Length < 1)
                {
                    verarrs = phoneVersion.Split('.');
                }
                for (int i = 0; i < V_WebXmlConfig.V_LocalizationList.Count; i++)
                {
                    string cfgVersion = V_WebXmlConfig.V_LocalizationList[i].V_VerSion;
                    string[] cfgarrs = cfgVersion.Split('.');
                    if (verarrs.Length > 1 && cfgarrs.Length > 1 && cfgarrs[0] == verarrs[0] && cfgarrs[1] == verarrs[1])
                    {
                        return V_WebXmlConfig.V_LocalizationList[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 检测是否强制更新
        /// </summary>
        public bool F_IsNeedForceUpdate()
        {
            // Build type 0, no server file or an empty newVer report a force update.
            if (V_BuildType == 0 || V_WebXmlConfig == null || string.IsNullOrEmpty(V_WebXmlConfig.V_GameVer.V_newVer))
            {
                return true;
            }

            // A client on the newest or the compatible version is never forced to update.
            if (F_IsNewVersion() || F_IsCompaVersion())
            {
                return false;
            }

            string newVersion = V_WebXmlConfig.V_GameVer.V_newVer;
            string[] newVerarrs = newVersion.Split('.');
            string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
            // The local version is the saved dll version, or the phone version when that is empty;
            // only the first two dot parts are compared.
            string[] phonearrs = V_DllVerSion.Split('.');
            if (string.IsNullOrEmpty(V_DllVerSion) || phonearrs.Length < 1)
            {
                phonearrs = phoneVersion.Split('.');
            }
            // Checks the first two dot parts against newVer, then compaVer; reaching the end means
            // neither matched, so an update is forced.
            if (phonearrs.Length > 1 && newVerarrs.Length > 1 && newVerarrs[0] == phonearrs[0] && newVerarrs[1] == phonearrs[1])
            {
                return false;
            }
            if (V_WebXmlConfig.V_GameVer.V_compaVer != null)
            {
                string compaVersion = V_WebXmlConfig.V_GameVer.V_compaVer;
                string[] compaVerarrs = compaVersion.Split('.');
                if (phonearrs.Length > 1 && compaVerarrs.Length > 1 && compaVerarrs[0] == phonearrs[0] && compaVerarrs[1] == phonearrs[1])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 检测是否新版本
        /// </summary>
        public bool F_IsNewVersion()
        {
            // Build type 0, no server file or an empty newVer count as already up to date.
            if (V_BuildType == 0 || V_WebXmlConfig == null || string.IsNullOrEmpty(V_WebXmlConfig.V_GameVer.V_newVer))
            {
                return true;
            }
            string newVersion = V_WebXmlConfig.V_GameVer.V_newVer;
            string[] newVerarrs = newVersion.Split('.');
            string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
            string[] phonearrs = V_DllVerSion.Split('.');
            if (string.IsNullOrEmpty(V_DllVerSion) || phonearrs.Length < 1)
            {
                phonearrs = phoneVersion.Split('.');
            }
            // E.g. newVer 2.3.0 against a saved dll version 2.3.7 counts as new, while 2.4.0 would
            // not.
            if (phonearrs.Length > 1 && newVerarrs.Length > 1 && newVerarrs[0] == phonearrs[0] && newVerarrs[1] == phonearrs[1])
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// 检测是否兼容版本
        /// </summary>
        public bool F_IsCompaVersion()
        {
            // The newest version is never reported as merely compatible.
            if (F_IsNewVersion())
            {
                return false;
            }
            if (V_BuildType == 0 || V_WebXmlConfig == null)
            {
                return true;
            }
            // A null compaVer means only the newest version is accepted.
            if (V_WebXmlConfig.V_GameVer.V_compaVer != null)
            {
                string newVersion = V_WebXmlConfig.V_GameVer.V_compaVer;
                string[] newVerarrs = newVersion.Split('.');
                string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
                string[] phonearrs = V_DllVerSion.Split('.');
                if (string.IsNullOrEmpty(V_DllVerSion) || phonearrs.Length < 1)
                {
                    phonearrs = phoneVersion.Split('.');
                }
                if (phonearrs.Length > 1 && newVerarrs.Length > 1 && newVerarrs[0] == phonearrs[0] && newVerarrs[1] == phonearrs[1])
                {
                    return true;
                }
                
            }
            return false;
        }

        /// <summary>
        /// 根据版本判断是否强制更新
        /// </summary>
        /// <returns></returns>
        public bool F_CheckIsForceUPdate()
        {
            // This force-update check depends only on whether a newer apk exists.
            return F_CheckLoadApk();
        }

        /// <summary>
        /// 根据版本判断是否需要下载apk
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLoadApk()
        {
            if (V_WebXmlConfig == null)
            {
                Debuger.LogError("未获取到服务器版本文件");
                return false;
            }
            // Only apk entries whose package name matches the running app count; any such entry
            // for which the phone version compares lower requests a download.
            if (V_BuildType != 0)
            {
                string phonePackageName = PhoneHelper.GetInstance().F_GetPackageName();
                for (int j = 0; j < V_WebXmlConfig.V_ApkList.Count; j++)
                {
                    if (phonePackageName.Equals(V_WebXmlConfig.V_ApkList[j].V_Package))
                    {
                        string ApkVer = V_WebXmlConfig.V_ApkList[j].V_ApkVersion;
                        string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
                        if (ExtensionUtil.CompareVer(phoneVersion, ApkVer) < 0)
                        {
                            return true;
                        }
                    }

                }
            }

            // With no newer apk, or for build type 0, the apk download folder is removed.
            FileUtil.DeleteFolder(PathHelper.GetInstance().F_PathCombineRes("apk"), null);
            return false;
        }

        /// <summary>
        /// 是否显示公告
        /// </summary>
        public bool V_IsShowNotice
        {
            get
            {
                // Reports the flag without consuming it, unlike F_IsShowNewNotice.
                return isshowNotice;
            }
        }

        /// <summary>
        /// 检测是否需要展示新公告
        /// </summary>
        public bool F_IsShowNewNotice()
        {
            // The first call returns true and clears the flag; every later call returns false.
            if (isshowNotice)
            {
                isshowNotice = false;
                return true;
            }
            return isshowNotice;
        }

        /// <summary>
        /// apk是否做出更新
        /// </summary>
        /// <returns></returns>
        public bool F_IsApkUpdate()
        {

            // The saved apk version is read before it is overwritten with the phone version, so
            // only the first call after the phone version rises returns true; later calls compare
            // equal values.
            string liApkVersion = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ApkVer);
            string phoneVersion = PhoneHelper.GetInstance().F_GetPhoneVersion();
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ApkVer, phoneVersion);
            if (ExtensionUtil.CompareVer(liApkVersion, phoneVersion) < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  根据版本判断是否需要下载美术 
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLoadAb()
        {
            if (V_WebXmlConfig == null)
            {
                Debuger.LogError("未获取到服务器版本文件");
                return false;
            }
            // Main art bundles are checked only for DldjmAssetBuild builds.
            if (V_BuildType != EM_BuildType.DldjmAssetBuild)
            {
                return false;
            }
            int liArtVer = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ArtVer);
            
            int svrAbver = V_WebXmlConfig.V_Ab.V_Ver;
            // With bundled info, the server version must exceed both the bundled abVer and the
            // recorded ArtVer; e.g. server 7, bundled 6 and recorded 5 give true. Without bundled
            // info, any difference triggers a download.
            if (V_ApkXmlConfig != null)
            {
                if (svrAbver > V_ApkXmlConfig.abVer && svrAbver > liArtVer)
                {
                    return true;
                }
            }
            else
            {
                if (svrAbver != liArtVer)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///  根据版本判断是否需要下载延迟加载资源
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLoadAb80()
        {
            if (V_WebXmlConfig == null)
            {
                Debuger.LogError("未获取到服务器版本文件");
                return false;
            }
            if (V_BuildType != EM_BuildType.DldjmAssetBuild)
            {
                return false;
            }
            int liArtVer80 = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ArtVer80);

            int svrAb80ver = V_WebXmlConfig.V_Ab80.V_Ver;
            if (V_ApkXmlConfig != null)
            {
                // A recorded ArtVer80 of 0 requests nothing here; otherwise the server version
                // must exceed the recorded one and, when bundled info exists, the bundled ab80Ver.
                if (liArtVer80 != 0 && svrAb80ver > liArtVer80 && svrAb80ver > V_ApkXmlConfig.ab80Ver)
                {
                    return true;
                }
            }
            else
            {
                if (liArtVer80 != 0 && svrAb80ver > liArtVer80)
                {
                    return true;
                }
            }

            return false;
        }

        //资源是否下载下载过
        public static bool F_IsDownedLateRes()
        {
            // Every case other than a DldjmAssetBuild split package with a loaded server file
            // reports the late resources as present.
            if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_BuildType != EM_BuildType.DldjmAssetBuild)
            {
                return true;
            }
            WebXmlConfig config = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_WebXmlConfig;
            if (config == null)
            {
                return true;
            }
            //分包判定
            if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsBuildCompletePackage())
            {
                return true;
            }
            // For a split package, a recorded ArtVer80 of 0 means the late resources are still
            // missing.
            int liArtVer80 = SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_SettingConstant.ArtVer80);
            if (liArtVer80 == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 限制场景是否正常加载
        /// </summary>
        /// <param name="pTranId"></param>
        /// <returns></returns>
        public static bool F_ChangeMapIsDownRes(int pTranId)
        {
            // Looks up the transfer and checks its destination map; an unknown transfer id is not
            // blocked.
            CTransfer cfgTrans = DBMgr.GetInstance().V_MapConfigDB.F_GetTransferInfoById(pTranId);
            if (cfgTrans != null)
            {
                return F_IsDownLateRes(cfgTrans.q_tran_to_map);
            }

            return false;
        }

        /// <summary>
        /// 限制副本是否正常加载
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public static bool F_EnterDungeonIsDownRes(int pId)
        {
            // The dungeon's map decides; an unknown dungeon id is not blocked.
            MU.Data.Config.CDungeonBase cfgDun = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pId);
            if (cfgDun != null)
            {
                return F_IsDownLateRes(cfgDun.q_map_id);
            }

            return false;
        }

        /// <summary>
        /// 限制任务是否正常接取
        /// </summary>
        /// <param name="pTaskId"></param>
        /// <returns></returns>
        public static bool F_AcceptTaskIsDownRes(int pTaskId)
        {
            MU.Data.Config.CTaskMain mainTask = DBMgr.GetInstance().V_TaskConfigDB.F_GetMainTaskInfoById(pTaskId);
            if (mainTask != null && !string.IsNullOrEmpty(mainTask.q_transfer_destination))
            {
                int mapId = 0;   //地图id
                string transDes = string.Empty;
                // The destination is split on ';', and a later non-empty segment among the first
                // three overrides an earlier one, so the last non-empty of them is used.
                string[] strs = mainTask.q_transfer_destination.Split(';');
                if (!string.IsNullOrEmpty(strs[0]))
                {
                    transDes = strs[0];
                }
                if (!string.IsNullOrEmpty(strs[1]))
                {
                    transDes = strs[1];
                }
                if (!string.IsNullOrEmpty(strs[2]))
                {
                    transDes = strs[2];
                }
                if (!string.IsNullOrEmpty(transDes))
                {
                    // The map id is the part before the first '_'; e.g. segments "", "" and
                    // "1002_5_6" give map 1002, which is then checked against the late-resource
                    // map list.
                    string[] ary = transDes.Split('_');
                    if (ary.Length > 0)
                    {
                        mapId = int.Parse(ary[0]);
                        return F_IsDownLateRes(mapId);
                    }
                }
            }

            return false;
        }

        #region 系统是否下载延迟资源判定

        /// <summary>
        /// 是否是下载过下载过可选资源
        /// </summary>
        /// <param name="pType"></param>
        /// <returns></returns>
        public static bool F_IsDownLateResByWin(EM_WinType pType, bool bl)
        {
            // Nothing is blocked once the late resources are present.
            if (F_IsDownedLateRes())
            {
                return false;
            }
            // Global config 670 holds a ';' list of window type numbers; a match shows the
            // download tip and blocks the window.
            var cfgdb = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(670);
            if (cfgdb != null)
            {
                string[] arrays = cfgdb.q_string_value.Split(';');

                for (int i = 0; i < arrays.Length; i++)
                {
                    if (int.Parse(arrays[i]) == (int)pType)
                    {
                        GameResDownLoadMgr.F_ShowDownResTip();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 面板Tab是否资源过大
        /// </summary>
        /// <param name="pType"></param>
        /// <returns></returns>
        public static bool F_IsDownLateResByTabPanel(EM_FunctionType pType, bool bl)
        {
            if (F_IsDownedLateRes())
            {
                return false;
            }

           // Same rule as F_IsDownLateResByWin, using global config 671 and function types.
           MU.Data.Config.CGlobal cfg= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(671);
            if (cfg != null)
            {
                string[] arrays = cfg.q_string_value.Split(';');
                
                for(int i=0;i<arrays.Length;i++)
                {
                    if(int.Parse(arrays[i])==(int)pType)
                    {
                        GameResDownLoadMgr.F_ShowDownResTip();
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// 活动Id是否被禁用
        /// </summary>
        /// <param name="pEventId"></param>
        /// <returns></returns>
        public static bool F_IsForbiddenEventId(int pEventId)
        {
            // Events listed in the server ban message are blocked with the update tip rather than
            // the download tip.
            ResBanFunctionMessage mess = FunctionOpenMgr.GetInstance().V_Model.BanFunctionInfo;
            if (mess != null && ! string.IsNullOrEmpty(mess.banActiveEvent))
            {
                string[] strs = mess.banActiveEvent.Split(';');
                for (int j = 0; j < strs.Length; j++)
                {
                            if (int.Parse(strs[j]) == pEventId)
                            {
                                GameResDownLoadMgr.F_ShowUpdateTip();
                                return true;
                            }
                }
            }
            return false;
        }


        /// <summary>
        /// 系统弹出多少报告是否被拦截
        /// </summary>
        /// <param name="pType"></param>
        public static bool F_IsDownLateResByAlert(EM_AlertType pType, bool pIsDownRes)
        {
            // pIsDownRes picks the gate: the late-resource list in global config 9999, or
            // otherwise the server ban list.
            if (pIsDownRes)
            {
                if (F_IsDownedLateRes())
                {
                    return false;
                }

                var cfgdb = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(9999);
                if (cfgdb != null)
                {
                    if (!string.IsNullOrEmpty(cfgdb.q_string_value))
                    {

                        string[] arrays = cfgdb.q_string_value.Split(';');
                        for (int i = 0; i < arrays.Length; i++)
                        {
                            if (int.Parse(arrays[i]) == (int)pType)
                            {
                                GameResDownLoadMgr.F_ShowDownResTip();
                                return true;
                            }
                        }
                    }
                }
            }
            //强制更新拦截弹出框
            else
            {
                ResBanFunctionMessage mess = FunctionOpenMgr.GetInstance().V_Model.BanFunctionInfo;
                if (mess != null && !string.IsNullOrEmpty(mess.banUi))
                {
                    // banUi is split on '|', and its second part is read as a ';' list of alert
                    // ids; e.g. "x|3;7" blocks alerts 3 and 7.
                    string[] strs = mess.banUi.Split('|');
                    if (strs.Length > 1)
                    {
                        string[] alertIds = strs[1].Split(';');
                        for (int j = 0; j < alertIds.Length; j++)
                        {
                            if (int.Parse(alertIds[j]) == (int)pType)
                            {
                                GameResDownLoadMgr.F_ShowUpdateTip();
                                return true;
                            }
                        }
                    }
                }
            }
            

            return false;
        }

        /// <summary>
        /// 是否大模型需要独立资源下载
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public static bool F_IsContainLateMonster(int pId)
        {
            if (F_IsDownedLateRes())
            {
                return false;
            }
            // Monsters listed in global config 673 need late resources; no tip is shown here, so
            // the caller decides the response.
            var cfgdb = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(673);
            if (cfgdb != null)
            {
                string[] arrays = cfgdb.q_string_value.Split(';');

                for (int i = 0; i < arrays.Length; i++)
                {
                    if (int.Parse(arrays[i]) == pId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        public bool F_CheckAseetExistWithTip(string realPath)
        {
            // A missing asset shows the download tip before returning false.
            if (F_IsAssetExistByRealpath(realPath))
            {
                return true;
            }
            GameResDownLoadMgr.F_ShowDownResTip();
            return false;
        }
        private bool F_IsAssetExistByRealpath(string realpath)
        {
            // Builds other than DldjmAssetBuild, and clients whose late resources are present,
            // treat every asset as present.
            if (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_BuildType != EM_BuildType.DldjmAssetBuild)
            {
                return true;
            }
            if (F_IsDownedLateRes())
            {
                return true;
            }
            // Lowercased because the CopyPathsDic keys are lowercase and the lookup matches keys
            // exactly.
            realpath=realpath.ToLower();
            //资源下载界面例外
            if (realpath.Equals("ui/window/resdownload/winresdownload"))
            {
                return true;
            }
            // Extensions are tried in the order .assetbundle, .bytes, .png, .jpg; the first hit on
            // disk or in CopyPathsDic wins.
            if (F_IsAssetExistByRealpathWithName(realpath + ".assetbundle"))
            {
                return true;
            }
            if (F_IsAssetExistByRealpathWithName(realpath + ".bytes"))
            {
                return true;
            }
            if (F_IsAssetExistByRealpathWithName(realpath + ".png"))
            {
                return true;
            }
            if (F_IsAssetExistByRealpathWithName(realpath + ".jpg"))
            {
                return true;
            }
            return false;
        }

        private bool F_IsAssetExistByRealpathWithName(string realpath)
        {
            string path = PathHelper.GetInstance().F_PathCombineRes(realpath);
            // A file under the res path counts first; otherwise the path must be a key in the
            // bundled CopyPathsDic.
            if (PathHelper.GetInstance().F_CheckFileExists(path))
            {
                return true;
            }
            //workaround :注意CopyPathsDic 里放的全都是小写的
            if (V_ApkXmlConfig != null && V_ApkXmlConfig.CopyPathsDic != null)
            {
                return V_ApkXmlConfig.CopyPathsDic.ContainsKey(realpath);
            }
            return false;
        }


        /// <summary>
        /// 更新配置表版本号
        /// </summary>
        /// <param name="isForce">是否强制更新</param>
        public void F_UpdateConfigVer(bool isForce)
        {
            // Saves both the numeric version and the version string of the entry picked by the
            // same two-part rule F_CheckLoadConfig uses, so later checks compare against it.
            ConfigVerConfig cnInfo = F_GetConfigInfoByVersion(isForce);
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ConfigVer, cnInfo.V_Ver.ToString());
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ConfigVersion, cnInfo.V_Version);
        }

        /// <summary>
        /// 更新美术资源版本
        /// </summary>
        public void F_UpdateArtVer()
        {
            // Records the server art version and deletes vc, the folder whose size
            // F_GetAllLoadSize subtracts as already downloaded, so that count restarts at zero.
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ArtVer, V_WebXmlConfig.V_Ab.V_Ver.ToString());
            FileUtil.DeleteFolder(PathHelper.GetInstance().F_PathCombineRes("vc"), null);
        }

        /// <summary>
        /// 更新延迟加载资源版本
        /// </summary>
        public void F_UpdateArtVer80()
        {
            // Records the server late-bundle version and clears vc80 in the same way.
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ArtVer80, V_WebXmlConfig.V_Ab80.V_Ver.ToString());
            FileUtil.DeleteFolder(PathHelper.GetInstance().F_PathCombineRes("vc80"), null);
        }

        /// <summary>
        /// 采用Apk自带的80资源版本
        /// </summary>
        public void F_UpdateApkArtVer80()
        {
            // Adopts the bundled ab80Item version instead of the server one; does nothing without
            // bundled info.
            if (V_ApkXmlConfig != null && V_ApkXmlConfig.ab80Item != null)
            {
                DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ArtVer80, V_ApkXmlConfig.ab80Item.V_Ver.ToString());
                FileUtil.DeleteFolder(PathHelper.GetInstance().F_PathCombineRes("vc80"), null);
            }
        }

        /// <summary>
        /// 更新本地更新标志缓存
        /// </summary>
        /// <param name="pValue"></param>
        public void F_UpdateFlagValue(int pValue)
        {
            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.UpdateFlag,pValue.ToString());
        }

        /// <summary>
        /// 更新本地化配置表版本
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="version"></param>
        public void F_UpdateLocalizationMd5(string md5,string version)
        {
            try
            {
                // Refreshes the res directory info before the existence check; any exception is
                // logged and ignored.
                DirectoryInfo d = new DirectoryInfo(PathHelper.GetInstance().V_PathRes);
                if (d != null)
                {
                    d.Refresh();
                }
            }
            catch
            {
                UnityEngine.Debug.Log("刷新文件夹出现异常！");
            }
            
            // The md5 and version are saved only when localization.txt exists, so a missing file
            // keeps F_CheckLoadLocalization requesting a download.
            if (PathHelper.GetInstance().F_CheckFileExists(PathHelper.GetInstance().F_PathCombineRes("localization.txt")))
            {
                DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.LocalizationMd5, md5);
                DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.LocalizationVersion, version);
            }
            
        }

        /// <summary>
        /// 获取apk下载路径字节数
        /// </summary>
        /// <returns></returns>
        private long F_GetLocalDownloadApkSize()
        {
            // Sums every file under res/apk recursively; any exception is swallowed and the sum
            // reached so far is returned, or 0 when the folder is absent.
            long totalSize = 0;
            try
            {
                string cashePath = PathHelper.GetInstance().F_PathCombineRes("apk");
                if (Directory.Exists(cashePath))
                {
                    string[] uifiles = Directory.GetFiles(cashePath, "*.*", SearchOption.AllDirectories);
                    for (int i = 0; i < uifiles.Length; i++)
                    {
                        totalSize += FileUtil.GetFileSize(uifiles[i]);
                    }
                }
            }
            catch
            {
            }

            return totalSize;
        }

        /// <summary>
        /// 获取本地美术资源资源字节数
        /// </summary>
        /// <returns></returns>
        private long F_GetLocalDownloadArtSize()
        {
            // Same recursive sum over the vc folder, which F_GetAllLoadSize treats as partial art
            // download progress.
            long totalSize = 0;
            try
            {
                string cashePath = PathHelper.GetInstance().F_PathCombineRes("vc");
                if (Directory.Exists(cashePath))
                {
                    string[] uifiles = Directory.GetFiles(cashePath, "*.*", SearchOption.AllDirectories);
                    for (int i = 0; i < uifiles.Length; i++)
                    {
                        totalSize += FileUtil.GetFileSize(uifiles[i]);
                    }
                }
            }
            catch
            {
            }

            return totalSize;
        }

        /// <summary>
        /// 获取本地延迟加载资源资源字节数
        /// </summary>
        /// <returns></returns>
        private long F_GetLocalLateDownLoadArtSize()
        {
            // Same recursive sum over the vc80 folder, for late-loaded bundles.
            long totalSize = 0;
            try
            {
                string cashePath = PathHelper.GetInstance().F_PathCombineRes("vc80");
                if (Directory.Exists(cashePath))
                {
                    string[] uifiles = Directory.GetFiles(cashePath, "*.*", SearchOption.AllDirectories);
                    for (int i = 0; i < uifiles.Length; i++)
                    {
                        totalSize += FileUtil.GetFileSize(uifiles[i]);
                    }
                }
            }
            catch
            {
            }

            return totalSize;
        }

        #region 获取后期下载的大小
        /// <summary>
        /// 获取下载后期资源的已下载大小
        /// </summary>
        /// <returns></returns>
        public long F_GetLateDownedResSize()
        {
            if (V_Ab80XmlConfig == null)
            {
                Debuger.LogError("未获取到服务器ab80版本文件");
                return 0;
            }

            // V_Path lists files as name|size pairs joined by '&'; here the on-disk size of each
            // named file under res is summed.
            long TotalSize = 0;
            AbVerItem ab80Item = V_Ab80XmlConfig.GetAbVerItem(F_GetLocalArtVer80());
            string pathkey = ab80Item.V_Path;
            string[] pathArray = pathkey.Split('&');
            for (int i = 0; i < pathArray.Length; i++)
            {
                string[] nameSizeArray = pathArray[i].Split('|');
                string nameKey = nameSizeArray[0];
                string localPath = PathHelper.GetInstance().F_PathCombineRes(nameKey);
                TotalSize += FileUtil.GetFileSize(localPath);
            }
            return TotalSize;
        }

        /// <summary>
        /// 获取下载后期资源的总大小
        /// </summary>
        /// <returns></returns>
        public long F_GetLateDownResTotalSize()
        {
            if (V_Ab80XmlConfig == null)
            {
                Debuger.LogError("未获取到服务器ab80版本文件");
                return 0;
            }

            // Sums the declared sizes instead; e.g. "a.ab|100&b.ab|250" gives 350.
            long TotalSize = 0;
            AbVerItem ab80Item = V_Ab80XmlConfig.GetAbVerItem(F_GetLocalArtVer80());
            string pathkey = ab80Item.V_Path;
            string[] pathArray = pathkey.Split('&');
            for (int i = 0; i < pathArray.Length; i++)
            {
                string[] nameSizeArray = pathArray[i].Split('|');
                string sizeKey = nameSizeArray[1];
                long size = System.Convert.ToInt64(sizeKey);
                TotalSize += size;
            }
            return TotalSize;
        }

        #endregion
  
        public string GetVersionString()
        {
            // Joins the phone version, ArtVer, ConfigVer, dll version and ArtVer80 with
            // underscores, e.g. 1.2.3_5_12_1.2.4_3.
            return string.Format("{0}_{1}_{2}_{3}_{4}", PhoneHelper.GetInstance().F_GetPhoneVersion(), V_ArtVer, V_ConfigVer, V_DllVerSion,V_ArtVer80);
        }

        /// <summary>
        /// 玩家角色创建页面，不下载
        /// </summary>
        public bool F_IsNeedCreatePlayerDownloadRes()
        {
            
            // Returns false, so F_GetAllLoadSize never skips sizing on its account.
            return false;
        }

        /// <summary>
        /// 是否未下载资源
        /// </summary>
        /// <returns></returns>
        public static bool F_IsDownLateRes(int pMapId,bool pIsDownRes=true,bool pShow=true)
        {
            // With pIsDownRes, the map is blocked when late resources are missing and its id is in
            // global config 657's ';' list; pShow controls whether the download tip appears.
            if (pIsDownRes)
            {
                if (F_IsDownedLateRes())
                {
                    return false;
                }
                var cfgdb = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(657);
                string[] arrays = cfgdb.q_string_value.Split(';');

                for (int i = 0; i < arrays.Length; i++)
                {
                    // List entries are parsed as long and compared with the int map id.
                    if (long.Parse(arrays[i]) == pMapId)
                    {
                        if (pShow)
                        {
                            GameResDownLoadMgr.F_ShowDownResTip();
                        }
                        return true;
                    }
                }
            }
            //强制更新拦截
            else
            {
                // Otherwise this is the force-update gate: a map missing from config blocks when
                // the client is not on the newest version, and a configured map blocks when
                // q_is_compatible is 1, showing the update tip if pShow.
                CMap mapcfg = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(pMapId);
                if ((mapcfg == null && !GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsNewVersion()) ||
                    (mapcfg != null && mapcfg.q_is_compatible == 1))
                {
                    if (pShow)
                    {
                        GameResDownLoadMgr.F_ShowUpdateTip();
                    }
                    return true;
                }
            }


            return false;
        }
    }
}
