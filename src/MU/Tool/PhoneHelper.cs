/*
 * Wraps the game's Android native plugin in a lazily created singleton. Most methods open the
 * plugin's Java class by name, call one static method on it and dispose the handle before
 * returning, so no Java handle outlives a call. Requests that carry several fields (sharing,
 * charging, role data, product lists, live streaming) are joined in a fixed order with "____" and
 * sent as a single string. Some calls first read game configuration through DBMgr global config
 * entries, or read the current user and server models, before calling the plugin. The private
 * state that changes at run time is the cached game name and the saved screen brightness. The
 * iOS-only and unsupported features have empty bodies or return fixed values.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;
using Core.Panel;
using MU.UI;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Scence.GameLogin;
using MU.Common;
using MU.UI.Chat;
using MU.AppEvaluate;
using System.Xml;
using MU.Scence.GameResDownLoad.Model;

namespace MU.Tool
{
    /// <summary>
    /// 手机辅助操作
    /// 该类 为了方便需求改变
    /// </summary>
    public class PhoneHelper
    {
        /// <summary>
        /// Fully qualified name of the Java class that every plugin call below opens with
        /// AndroidJavaClass or AndroidJavaObject, so changing it redirects all native calls at
        /// once.
        /// </summary>
        const string PLUGINPATH = "com.jiguang.mgame.plugin.UnityPlugin";
        /// <summary>
        /// Placeholder token that F_ReplaceToGameName swaps for the resolved game name. Matching is
        /// exact and case-sensitive, because string.Replace with string arguments compares
        /// ordinally.
        /// </summary>
        const string gamePlaceCode = "$[GameName]";

        public bool isCancalLogin = false;

        /// <summary>
        /// Brightness last read from the device by RecoverBrightness. It starts at 140, the same
        /// fixed level that RecoverBrightness restores when live reading is off.
        /// </summary>
        private int savedBrightness = 140;
        /// <summary>
        /// Chooses RecoverBrightness's branch: true reads the device's current brightness, false
        /// restores the fixed level 140.
        /// </summary>
        private bool isOpenUpdateBrightness = true;
        /// <summary>
        /// Cache for F_GetGameName. Empty means not yet resolved, so a lookup that yields an empty
        /// name is retried on the next call.
        /// </summary>
        private string appName = string.Empty;
        public string mBuyingProductId = string.Empty;
        public int V_CurOrient = 1;

        /// <summary>
        /// The single shared instance, created on the first GetInstance call. The private
        /// constructor keeps other code from creating more.
        /// </summary>
        private static PhoneHelper _instarnce = null;
        private PhoneHelper()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards, so every
        /// caller shares the cached game name and the saved brightness.
        /// </summary>
        public static PhoneHelper GetInstance()
        {
            if (_instarnce == null)
            {
                _instarnce = new PhoneHelper();
            }
            return _instarnce;
        }


        // 获取是否有摄像头
        public bool F_GetHasCamera()
        {
            // Each call opens a fresh Java class handle, and the using block disposes it even
            // though the return happens inside the block.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // Reports a camera only when the plugin's camera count is at least 1; a count of
                // zero or below gives false.
                return obClass.CallStatic<int>("GetCameraNum") > 0;
            }
        }

        // 摄像头是否可用
        public bool F_GetOpenCamera()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                return obClass.CallStatic<bool>("IsCameraCanUse");
            }
        }

        // 是否有指定权限
        public bool F_HasSomePermission(string type)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // The permission name is passed through unchanged, and the plugin alone decides
                // the result.
                return obClass.CallStatic<bool>("IsHasSomePermission", type);
            }
        }

        // 分享信息
        public void F_shareMsg(string activityTitle, string msgTitle, string msgText, string imgPath, string shareUrl)
        {
            //使用”____”字符串连接一并传输标题，内容，图片路径，更多
            string msg = string.Format("{0}____{1}____{2}____{3}____{4}", activityTitle, msgTitle, msgText, imgPath, shareUrl);
            // The five values were joined in order with "____"; for example
            // ("T","Hi","Body","/p.png","u") becomes "T____Hi____Body____/p.png____u", and the
            // plugin receives that one string.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("shareMsg", msg);
            }
        }

        // 微信分享
        public void F_ShareToWX(string pTitle, string pDescription, string pWebUrl, string pImageUrl, int shareType)
        {
            // 分享使用”____”字符串连接一并传输标题，内容，图片路径，更多
            string title = string.Format("{0}____{1}____{2}____{3}____{4}", pTitle, pDescription, pWebUrl, pImageUrl, shareType);
            // shareType is formatted as its decimal digits, so type 2 ends the string with
            // "____2", and the whole string goes to SDKShareToWX.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKShareToWX", title);
            }
        }

        //启动安卓手Q会员
        public void F_OpenSDKQQVip()
        {
            // Global config 997 holds a '|' separated URL list. When the entry is missing, the
            // plugin is still called, with an empty URL.
            CGlobal pGlobalData = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(997);
            string tencentUrl = string.Empty;
            if (pGlobalData != null)
            {
                int tencentType = LoginMgr.GetInstance().V_AccoutInfo.V_TencentType;//0：手Q  1：微信
                // The tencent type indexes the split list directly, so "urlA|urlB" with type 1
                // selects "urlB". A type past the end of the list throws IndexOutOfRangeException.
                string[] tencentUrlList = pGlobalData.q_string_value.Split('|');
                tencentUrl = tencentUrlList[tencentType];
            }
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKOpenQQVip", tencentUrl);
            }
        }

        //打开网红平台
        public void F_OpenHotPoint()
        {
            // The q_items_show field of activity 10166 is used as the URL. A missing activity
            // leaves the URL empty, and F_ShowWebView still runs its version check and escaping on
            // it.
            CActivities info = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(10166);
            string url = string.Empty;
            if (info != null)
            {
                url = info.q_items_show;
            }
            F_ShowWebView(url);
        }

        //是否支持显示webview
        public bool F_CanShowWebView()
        {
            string curAndroidVer = GetInstance().F_GetPhoneVersion();
            string targetAndroidVer = "3.30";
            // Support means ExtensionUtil.CompareVer, given the plugin-reported system version and
            // "3.30", returns zero or a positive value; the ternary only returns that comparison.
            return ExtensionUtil.CompareVer(curAndroidVer, targetAndroidVer) >= 0 ? true : false;
        }

        /// <summary>
        /// 打开sdk内部专属浏览器
        /// sdkflag = 1 需要带sdk内置浏览器字段， sdk = 0不带sdk内置浏览器字段
        /// </summary>
        public void F_ShowWebView(string url, string flag = "1")
        {
            // On an unsupported device the user sees system message 215001, and the plugin is not
            // called.
            if (!F_CanShowWebView())
            {
                UIManager.GetInstance().F_ShowSystemMessageEx(215001);
                return;
            }
            // Uri.EscapeUriString percent-encodes characters that are not allowed in a URI, so a
            // space becomes %20, while reserved characters such as / ? & stay unchanged.
            url = Uri.EscapeUriString(url);
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // The escaped URL goes through the same SDKOpenQQVip entry point that
                // F_OpenSDKQQVip uses.
                obClass.CallStatic("SDKOpenQQVip", url);
            }
        }

        public void F_OpenIosBrowser(string url)
        {
        }

        /// <summary>
        /// 替换为游戏名称
        /// </summary>
        /// <param name="str"></param>
        public string F_ReplaceToGameName(string str)
        {
            // The name comes from F_GetGameName's cache, and every occurrence is replaced: "Join
            // $[GameName] now" with the name "Racer" gives "Join Racer now". A null str throws
            // NullReferenceException.
            string gameName = F_GetGameName();
            return str.Replace(gamePlaceCode, gameName);
        }

        /// <summary>
        /// 检测persistent下面文件是否存在
        /// persistent路径下的文件是H5 APK包里不存在的
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool F_CheckStreamingExistFile(string path)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // path is passed to the plugin's CheckAssetFileExit unchanged, and the result
                // comes entirely from the plugin.
                return obClass.CallStatic<bool>("CheckAssetFileExit", path);
            }
        }

        public string F_GetGTCid()
        {
            return string.Empty;
        }

        //获取是否有新的apk
        public int F_GetNewApp()
        {
            return 0;
        }

        //打开应用商店下载新的apk
        public void F_OpenNewApp()
        {
        }

        public string F_GetGameName()
        {
            // Resolution order is the cached value, then VersionManager.V_GameName, then the
            // plugin. The first non-empty name found is stored in appName.
            if (!string.IsNullOrEmpty(appName))
            {
                return appName;
            }
            if (!string.IsNullOrEmpty(VersionManager.V_GameName))
            {
                appName = VersionManager.V_GameName;
                return appName;
            }
            // The plugin call needs the current Unity activity, read from
            // UnityPlayer.currentActivity. All three Java handles are disposed together when the
            // block ends.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            using (AndroidJavaClass obClassUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obActivity = obClassUnity.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The plugin's result is cached even when it is empty, but the empty check at the
                // top then forces a new lookup on the next call.
                appName = obClass.CallStatic<string>("GetAppname", obActivity);
                return appName;
            }
        }

        public string F_GetIpv6Ip(string pDns)
        {
            return string.Empty;
        }

        public string F_GetAssetsurlConfig()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string url = obClass.CallStatic<string>("GetUrlConfig");
                return url;
            }
        }


        public void F_RestartApplication()
        {
            // The "isRestart" flag is written to shared storage before the restart call, so it is
            // already saved when the restart begins.
            F_SaveShareValue("isRestart", "1");
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("RestartApplication");
            }
        }

        public void F_SaveShareValue(string key, string value)
        {
            // Bridge failures are logged and swallowed, so callers such as F_RestartApplication
            // carry on even when the value could not be saved.
            try
            {
                using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
                {
                    obClass.CallStatic("SaveShareValue", key, value);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(e.ToString());
            }
        }

        public string F_GetShareValue(string key)
        {
            // Any bridge exception yields an empty string, so callers cannot tell a failed read
            // from a stored empty value.
            try
            {
                using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
                {
                    return obClass.CallStatic<string>("GetShareValue", key);
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public long F_GetPhoneDiskFreeSize()
        {
            // Fixed value 1024*1024*1024 = 1073741824 bytes (1 GiB). The product fits in an int
            // and is widened to long on return.
            return 1024 * 1024 * 1024;
        }

        public void F_OpenKeyBoard(string pInfo)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("StartInput", pInfo);
            }
        }

        public string GetPhoneMsg()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string curTime = obClass.CallStatic<string>("GetPhoneMsg");
                return curTime;
            }
        }

        //获取系统版本
        public string F_GetPhoneVersion()
        {
            // This plugin-reported version string feeds the version checks in F_CanShowWebView,
            // F_ISHaveAR and F_IsHaveFBLive.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string tempStr = obClass.CallStatic<string>("GetVersion");
                return tempStr;
            }
        }

        /// <summary>
        /// 该版本是否支持 AR 拍摄
        /// </summary>
        /// <returns></returns>
        public bool F_ISHaveAR()
        {
            // Global config 900 holds the minimum version as dotted text. When the entry is
            // missing, AR is reported as unsupported.
            CGlobal tempArVersion = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(900);
            if (tempArVersion == null)
            {
                return false;
            }

            string tempNowVersion = F_GetPhoneVersion();
            string[] tempNowVersionArray = tempNowVersion.Split('.');
            string[] tempXMLVersionArray = tempArVersion.q_string_value.Split('.');

            // Both versions need at least three dot-separated parts, otherwise the result is
            // false; for example device "9.0" fails even against config "8.1.0".
            if (tempNowVersionArray.Length > 2 && tempXMLVersionArray.Length > 2)
            {
                // Only the major and minor parts are compared. Device "9.0.1" against "8.1.0" is
                // true at the major step, "8.0.0" is false at the minor step, and "8.1.5" is true
                // because the third part is ignored. A non-numeric part makes int.Parse throw
                // FormatException, which propagates to the caller.
                if (int.Parse(tempNowVersionArray[0]) < int.Parse(tempXMLVersionArray[0]))
                {
                    return false;
                }
                else
                {
                    if (int.Parse(tempNowVersionArray[0]) > int.Parse(tempXMLVersionArray[0]))
                    {
                        return true;
                    }
                    else
                    {
                        if (int.Parse(tempNowVersionArray[1]) < int.Parse(tempXMLVersionArray[1]))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
        }

        public string F_GetOSType()
        {
            return "Android";
        }

        public Vector2 F_GetScreenSize()
        {
            return new Vector2(Screen.width, Screen.height);
        }

        /// <summary>
        /// 获取当前网络
        /// </summary>
        /// <returns></returns>
        public EM_NetType F_GetCurNetType()
        {
            // When Unity reports no reachability, NONE is returned without calling the plugin.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return EM_NetType.NONE;
            }
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string ioxData = obClass.CallStatic<string>("GetCurrentNetType");
                // The plugin's string is matched case-insensitively against EM_NetType member
                // names. A string that matches no member makes Enum.Parse throw ArgumentException,
                // and null throws ArgumentNullException.
                return (EM_NetType)Enum.Parse(typeof(EM_NetType), ioxData, true);
            }
        }

        /// <summary>
        /// 安装APK
        /// </summary>
        /// <param name="path"></param>
        public void F_InstallApk(string path)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("InstallApk", path);
            }
        }

        public string F_GetAndoidId()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                return obClass.CallStatic<string>("GetAndroidID");
            }
        }

        public string F_GetIMEI()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string retVal = obClass.CallStatic<string>("GetIMEI");
                // A null or empty IMEI from the plugin becomes the literal "IMEI_NULL", so this
                // method never returns null or empty.
                if (string.IsNullOrEmpty(retVal))
                {
                    retVal = "IMEI_NULL";
                }
                return retVal;
            }
        }

        /// <summary>
        /// 获取信号强度
        /// </summary>
        public int F_GetSignalIntendity()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // The plugin's signal value is returned unchanged, and the plugin sets its range.
                int level = obClass.CallStatic<int>("GetSignalStr");
                return level;
            }
        }

        /// <summary>
        /// 获取电量
        /// </summary>
        /// <returns></returns>
        public int F_GetBatteryLevel()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                int curBattery = obClass.CallStatic<int>("GetCurBattery");
                return curBattery;
            }
        }

        /// <summary>
        /// 初始化个推
        /// </summary>
        public void F_InitGeTuiSDK()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("InitGeTuiSDK");
            }
        }

        public void registerXGPush()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("registerXGPush");
            }
        }

        /// <summary>
        /// 个推透传负载
        /// </summary>
        /// <returns></returns>
        public string F_GetTransmission()
        {

            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string transmission = obClass.CallStatic<string>("GetTransmission");
                return transmission;
            }

        }


        public void F_ShowNotification(string pmsg)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("ShowNotification", pmsg);
            }
        }

        /// <summary>
        /// 获取系统内存
        /// </summary>
        /// <returns></returns>
        public long F_GetSubMemory()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // Logs the plugin's GetSubMemoryLine value, then returns it unchanged.
                long curBattery = obClass.CallStatic<long>("GetSubMemoryLine");
                Debuger.Log("get Memory size:" + curBattery);
                return curBattery;
            }
        }

        /// <summary>
        /// 获取已使用内存
        /// </summary>
        /// <returns></returns>
        public long F_GetCurUseMemorySize()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // Same pattern as F_GetSubMemory, but with the plugin's GetCurUseMemorySize value.
                long curBattery = obClass.CallStatic<long>("GetCurUseMemorySize");
                Debuger.Log("get Memory size:" + curBattery);
                return curBattery;
            }
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public string F_GetPackageName()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                string curProcessName = obClass.CallStatic<string>("GetPackageName");
                return curProcessName;
            }
        }

        /// <summary>
        /// 是否为刘海屏
        /// </summary>
        /// <returns></returns>
        public bool F_IsPhoneX()
        {
            return false;
        }

        /// <summary>
        /// 初始化IosSDK 检查更新。
        /// </summary>
        public void F_InitIosSDK()
        {
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="pProductId">charge id</param>
        /// <param name="pProductName">描述： 这个字段是”元宝“ 而不是 «入门VIP周卡»</param>
        /// <param name="pPrice">美元</param>
        /// <param name="pServerId">服务器ID</param>
        /// <param name="orderId">后台生成的订单</param>
        /// <param name="uid">玩家id</param>
        public void F_Charge(string pProductId, string pProductName, float pPrice, string pServerId, string orderId, string uid, string payId)
        {
            // The recharge is recorded as an important event before the payload is built, so it is
            // recorded even if a later step throws.
            VersionManager.AddImportantEvent(ImportantEvent.Recharge);
            // Without a user model, the name falls back to empty and the level to 0.
            string name = BattleMgr.GetInstance().V_UserModel == null ? string.Empty : BattleMgr.GetInstance().V_UserModel.V_Name;
            int level = BattleMgr.GetInstance().V_UserModel == null ? 0 : BattleMgr.GetInstance().V_UserModel.V_Level;
            string productDesc = Localization.Get("design_PhoneHelper_desc1"); //产品描述随便写吧!!
            // The current server item is read through a chain with no null check, so it must
            // already be selected before charging.
            string serverName = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.name;
            int vipLevel = 10;  //vip等级(必传)
            // ";2" is appended to the pay id, so "P100" becomes "P100;2".
            payId = payId + ";2";
            Debug.Log("----pProductId:" + pProductId);
            // Eleven fields in fixed order: order id, product id, description, server id, server
            // name, pay id, uid, name, level, price, vip level. The float price is formatted with
            // the current culture, because no format provider is given.
            string title = string.Format("{0}____{1}____{2}____{3}____{4}____{5}____{6}____{7}____{8}____{9}____{10}",
                                            orderId, pProductId, productDesc, pServerId, serverName, payId,
                                            uid, name, level, pPrice, vipLevel);
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKCharge", title);
            }
        }

        /// <summary>
        /// sdk登陆
        /// </summary>
        //pserverId：服务器ID	pserverName：服务器名称	proleId：角色ID	proleName：角色名称
        //proleLevel：角色等级	pbalance：车币	ppartyName：帮派名	pvipLevel：玩家VIP等级 ptime：角色创建或者等级升级时间
        public void F_SDKLogin()
        {
            // GM and try-play builds skip the SDK login and go straight to setting up the current
            // server selection.
            if (GameResDownLoadModel.BuildGMPackage() || GameResDownLoadModel.BuildTryPlayPackage())
            {
                SelectServerMgr.GetInstance().F_InitCurSelectServerItem();
                return;
            }
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKLogin");
            }
        }


        /// <summary>
        /// sdk注销
        /// </summary>
        public void F_SDKLogout()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKLogout");
            }
        }


        /// <summary>
        /// 切换账号
        /// 注：glCode合作方IDI一定要按照下面要求传入。
        /// 可以通过 checkSDKInit方法来检查sdk是否已经初始化，通过getGlobalCode方法获得glCode。
        /// </summary>
        public void F_SDKChangeAccount()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKChagneAccound");
            }
        }


        /// <summary>
        /// 提交游戏角色数据
        /// type：1，用户登陆进入游戏提交，2，角色升级时提交 3：角色创建完成提交
        /// pserverId：服务器ID	pserverName：服务器名称	proleId：角色ID	proleName：角色名称
        /// proleLevel：角色等级	pbalance：车币	ppartyName：帮派名	pvipLevel：玩家VIP等级 ptime：角色创建或者等级升级时间
        /// </summary>
        public void F_SDKSubmitData(
            int serverId, string serverName, long roleId, string roleName, int roleLevel,
            int balance, string partyName, int vipLevel, long time)
        {
            // Ten fields, the last always the literal "-1". Server 3, "S3", role 1001, "Ann",
            // level 20, balance 0, party "", vip 2, time 12345 gives
            // "3____S3____1001____Ann____20____0________2____12345____-1"; the empty party leaves
            // two separators back to back.
            string msg =
                string.Format("{0}____{1}____{2}____{3}____{4}____{5}____{6}____{7}____{8}____{9}",
                serverId, serverName, roleId, roleName, roleLevel, balance, partyName, vipLevel, time, "-1");
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKSubmitData", msg);
            }
        }
        /// <summary>
        /// 角色升级时提交到服务器
        /// 注: load传入unix时间戳。
        /// serverId（String）：服务器ID
        /// serverName(String)：服务器名称
        /// roleId(long)：角色ID
        /// roleName(String)：角色名称
        /// roleLevel(int)：角色等级
        /// balance(int)：车币
        /// partyName(String)：帮派名
        /// vipLevel(int)：玩家VIP等级
        /// time(long) ptime：角色创建或者等级升级时间
        /// </summary>
        public void F_SDKUpgradeRoleinfo(
            int serverId, string serverName, long roleId, string roleName, int roleLevel,
            int balance, string partyName, int vipLevel, long time)
        {
            // Same layout as F_SDKSubmitData, except the tenth field is BattleMgr.V_ServerTime
            // instead of "-1".
            string msg =
                string.Format("{0}____{1}____{2}____{3}____{4}____{5}____{6}____{7}____{8}____{9}",
                serverId, serverName, roleId, roleName, roleLevel, balance, partyName, vipLevel, time, BattleMgr.V_ServerTime);
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKUpgradeRoleinfo", msg);
            }
        }
        /// <summary>
        /// 角色创建完成提交游戏角色的数据
        /// 注: load传入unix时间戳。
        /// serverId（String）：服务器ID
        /// serverName(String)：服务器名称
        /// roleId(long)：角色ID
        /// roleName(String)：角色名称
        /// roleLevel(int)：角色等级
        /// balance(int)：车币
        /// partyName(String)：帮派名
        /// vipLevel(int)：玩家VIP等级
        /// time(long) ptime：角色创建或者等级升级时间
        /// </summary>
        public void F_SDKCreateRole(int serverId, string serverName, long roleId,
            string roleName, int roleLevel, int balance, string partyName, int vipLevel, long time)
        {
            // Same ten-field layout and trailing "-1" as F_SDKSubmitData, sent to SDKCreateRole.
            string msg =
                string.Format("{0}____{1}____{2}____{3}____{4}____{5}____{6}____{7}____{8}____{9}",
                serverId, serverName, roleId, roleName, roleLevel, balance, partyName, vipLevel, time, "-1");
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKCreateRole", msg);
            }
        }

        public void F_SDKInit()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKInit");
            }
        }



        public void F_HwSDKSetLocalLanguage(string planguage)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HwSDKSetLocalLanguage", planguage);
            }
        }
        #region Facebook  0
        /// <summary>
        /// facebook游戏绑定
        /// </summary>
        public void F_HWSDKBindFacebook()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HwSDKBindFacebook");
            }
        }

        /// <summary>
        ///  facebook 登录
        /// </summary>
        public void F_HwSDKFacebookLogin()
        {
            // The login does not start straight away. A two-button system alert is shown first,
            // and its setup callback fills it with the localized text design_systemsetting_22.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                alert.F_Refresh(Localization.Get("design_systemsetting_22"), string.Empty, string.Empty, string.Empty, 0);
            }, (type, rets) =>
            {
                // The result callback starts the plugin login only when the first returned value
                // is true. Null or empty results do nothing, and a first value that is not a bool
                // throws InvalidCastException.
                if (rets != null && rets.Length > 0)
                {
                    bool ishandle = (bool)rets[0];
                    if (ishandle)
                    {
                        using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
                        {
                            obClass.CallStatic("HwSDKFacebookLogin");
                        }
                    }
                }
            }, false, false);
        }
        /// <summary>
        /// 解绑的请求(要先进行登录操作)。
        /// </summary>
        public void F_HWSDKUnBindFacebook()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HwSDKUnBindFacebook");
            }
        }
        #endregion

        #region GooglePlay 0

        /// <summary>
        /// googlePlay登录
        /// </summary>
        public void F_HwSDKGooglePlayLogin()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HwSDKGooglePlayLogin");
            }
        }
        
        /// <summary>
        /// nsc(华为账号)绑定GooglePlay账号。
        /// </summary>
        public void F_HWSDKBindGooglePlay()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HWSDKBindGooglePlay");
            }
        }

        /// <summary>
        /// 解绑请求(要先进行登录操作)。
        /// </summary>
        public void F_HWSDKUnBindGooglePlay()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HWSDKUnBindGooglePlay");
            }
        }
        #endregion

        #region GameCenter
        /// <summary>
        /// 单独供ios 调用的接口
        /// </summary>
        public void F_HwSDKGameCenterLogin()
        {

        }
        /// <summary>
        /// 单独供ios 调用的接口
        /// </summary>
        public void F_HWSDKBindGameCenter()
        {

        }
        /// <summary>
        /// 单独供ios 调用的接口
        /// </summary>
        public void F_HWSDKUnBindGameCenter()
        {

        }
        #endregion

        #region 设置亮度
        public void LowBrightness()
        {
            // Creates an instance of the plugin class with AndroidJavaObject but calls the static
            // setBrightness on it, passing the dim level 5.
            using (AndroidJavaObject obClass = new AndroidJavaObject(PLUGINPATH))
            {
                obClass.CallStatic("setBrightness", 5);//越小越暗
            }
        }

        public void RecoverBrightness()
        {
            // With live reading off, brightness goes back to the fixed 140.
            if (!this.isOpenUpdateBrightness)
            {
                using (AndroidJavaObject obClass = new AndroidJavaObject(PLUGINPATH))
                {
                    obClass.CallStatic("setBrightness", 140);
                }
            }
            else
            {
                using (AndroidJavaObject obClass = new AndroidJavaObject(PLUGINPATH))
                {
                    // The device's current brightness replaces the saved value whenever the two
                    // differ, and the saved value is then applied, so the net effect is to reapply
                    // the brightness just read.
                    int systemBrightness = obClass.CallStatic<int>("getScreenBrightness");
                    if (this.savedBrightness != systemBrightness)
                    {
                        this.savedBrightness = systemBrightness;
                    }
                    obClass.CallStatic("setBrightness", this.savedBrightness);
                }
            }
        }
        #endregion

        #region AppPay
        public int F_GetHwPid()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // Reads the integer metadata entry named "Altas.Pid" through the plugin.
                return obClass.CallStatic<int>("GetIntFromMeta", "Altas.Pid");
            }
        }

        public void F_ShowHwSdkUserProfile()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDKUserProfile");
            }
        }
        #endregion

        #region UserReport
        public void F_ReportServerId(int pServerId)
        {
            string userId = BattleMgr.GetInstance().V_UserModel.V_ID.ToString();
            string name = BattleMgr.GetInstance().V_UserModel == null ? string.Empty : BattleMgr.GetInstance().V_UserModel.V_Name;
        }
        #endregion  

        #region 客服

        public void F_CustomerService(int iServiceType)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDK_OnlineChat");
            }
        }

        #endregion

        #region Facebook社交

        public void F_FaceBookFriendInvite()
        {
            string userId = BattleMgr.GetInstance().V_UserModel.V_ID.ToString();
            string name = BattleMgr.GetInstance().V_UserModel == null ? string.Empty : BattleMgr.GetInstance().V_UserModel.V_Name;
            int serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId;
            // Three fields in order, server id, user id and name, for example "5____1001____Ann".
            string userMessage = string.Format("{0}____{1}____{2}", serverId, userId, name);
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDK_Facebook_SocailCenter", userMessage);
            }
        }

        public void F_OpenFaceBook()
        {
            string strUrl = "https://www.facebook.com/examplegamepage";
            // When config 6004 exists, its value replaces the built-in page address and is opened
            // as given, even if it is empty.
            var strUrlConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(6004);
            if (strUrlConfig != null)
            {
                strUrl = strUrlConfig.q_string_value;
            }

            Application.OpenURL(strUrl);
        }

        public void F_FaceBookShare(int iShareType, string strPath)
        {
            string userId = BattleMgr.GetInstance().V_UserModel.V_ID.ToString();
            string name = BattleMgr.GetInstance().V_UserModel == null ? string.Empty : BattleMgr.GetInstance().V_UserModel.V_Name;
            int serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId;
            // Five fields: share type, server id, user id, name and path, for example
            // "1____5____1001____Ann____/shot.png".
            string shareMessage = string.Format("{0}____{1}____{2}____{3}____{4}", iShareType, serverId, userId, name, strPath);
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SDK_Facebook_Share", shareMessage);
            }
        }

        public void F_FacebookLikeUs()
        {
            var temp = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(6002);
            // The page opens only when config 6002 has a non-empty value, but the like request on
            // the next step is sent either way.
            if (temp != null && !string.IsNullOrEmpty(temp.q_string_value))
            {
                Application.OpenURL(temp.q_string_value);
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqFacebookLikeUsMessage();
        }

        #endregion

        #region 热云SDK

        public void F_AddEventLevel(int level)
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                // The level is sent as decimal text, so 30 becomes "30".
                obClass.CallStatic("Hw37SDKSendEvent", level.ToString());
            }
        }

        #endregion

        #region 系统语言
        public string F_GetSystemCurLanguage()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                return obClass.CallStatic<string>("GetLanguage");
            }
        }
        #endregion

        #region 复制黏贴
        public void F_CopyTextToClipboard(string txt)
        {
            // Clipboard write failures are swallowed without logging.
            try
            {
                using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
                {
                    obClass.CallStatic("CopyTextToClipboard", txt);
                }
            }
            catch (Exception)
            {
            }
        }

        public string F_GetTextFromClipboard()
        {
            // Any bridge failure returns null here, unlike F_GetShareValue, which returns an empty
            // string.
            try
            {
                using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
                {
                    return obClass.CallStatic<string>("GetTextFromClipboard");
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public void ShowEvaluateAlertView(string msg, string okStr = "ok", string cancelStr = "cancel")
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
        }

        public void ShowEvaluate()
        {
            string appID = AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_GetAppID();
        }

        #endregion


        #region 异步获取0
        /// <summary>
        /// Hw的 当前游戏在应用市场上的对应的 一系列产品信息，
        /// 客户端和服务器 通过产品id 获取价格 ，
        /// hw 必须由客户端服务器端实施地获取 产品价格 数据
        /// </summary>
        public void F_GetProductDetail(List<string> ids)
        {
            // Joins the ids with "____" and no trailing separator: ["a","b","c"] gives
            // "a____b____c", one id gives just that id, and an empty list sends "". A null list
            // throws NullReferenceException.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < ids.Count; i++)
            {
                if (i == ids.Count - 1)
                {
                    builder.Append(ids[i]);
                }
                else
                {
                    builder.Append(ids[i] + "____");
                }
            }
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HWSDKRequestSkuDetail", builder.ToString());
            }
        }
        #endregion


        #region HWSdk

        public void F_OpenPersonalDialog()
        {
            // Like LowBrightness, creates a plugin instance but calls a static method on it.
            using (AndroidJavaObject obClass = new AndroidJavaObject(PLUGINPATH))
            {
                obClass.CallStatic("SDKOpenPersonal");
            }
        }




        #endregion

        #region 37SDK

        public void F_Load37SdkConfig()
        {
            // The XML is built from the streaming path with F_AddFilePro and loaded by a
            // coroutine, so the account's gid and pid are set only when the load finishes, not
            // when this method returns.
            string streamFilePath = PathHelper.GetInstance().F_PathCombineStream("teltatix_config.xml");
            CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(PathHelper.GetInstance().F_AddFilePro(streamFilePath), (www) =>
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(www.text);
                    //读取节点
                    string Gid = doc.SelectSingleNode("config/gameid").InnerText;
                    // Both nodes must exist under config, or the missing one throws
                    // NullReferenceException. Because V_Gid is assigned before Convert.ToInt32
                    // runs, a non-numeric partner throws FormatException after the gid is already
                    // stored. The catch then logs the failure.
                    string Pid = doc.SelectSingleNode("config/partner").InnerText;
                    LoginMgr.GetInstance().V_AccoutInfo.V_Gid = Gid;
                    LoginMgr.GetInstance().V_AccoutInfo.V_Pid = Convert.ToInt32(Pid);
                }
                catch
                {
                    Debuger.Log("解析37wan_config.xml失败");
                }
            }, null, (error) =>
            {
                // The error callback only logs, so the account's gid and pid stay unchanged.
                Debuger.Log("加载不到37wan_config.xml");
            }));
        }

        #endregion

        #region Radio

        public void F_InitRadio(int serverId, string serverName, long roleId, string roleName, int roleLevel)
        {
        }

        public void F_PlayRadio()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("PlayRadio");
            }
        }

        public void F_StopRadio()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("StopRadio");
            }
        }

        public void F_OpenRadioVolume(bool open)
        {
            // Opening uses the saved RadioVolume setting and closing uses 0. Both values pass
            // through F_SetRadioVolume's playing-state check.
            int radioVol = open ? SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.RadioVolume) : 0;
            F_SetRadioVolume(radioVol);
        }

        public void F_SetRadioVolume(int radioVolume)
        {
            // While the radio is playing, volume changes are ignored, including the mute
            // sent by F_OpenRadioVolume(false).
            if (ChatManager.GetInstance().V_Radio.V_state == MU.Scence.Battle.Model.RadioModel.enState.play)
            {
                return;
            }

            // When the radio is not playing, the volume goes to the plugin unchanged, including 0.
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("SetRadioVolume", radioVolume);
            }
        }
        #endregion

        #region FB_Live

        public bool F_IsIosDebug()
        {
            return false;
        }
        public void F_StartFBLive(string userId, string serverId)
        {
            // The user and server ids are joined with "____", so user "1001" and server "5" give
            // "1001____5".
            string liveUserKey = userId + "____" + serverId;
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HWSDKSqliveStart", liveUserKey);
            }
        }

        public void F_StopFBLive()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HWSDKSqliveStop");
            }
        }
        public void F_GetFbLiveState()
        {
            using (AndroidJavaClass obClass = new AndroidJavaClass(PLUGINPATH))
            {
                obClass.CallStatic("HwSDKGetSqliveServerState");
            }
        }

        /// <summary>
        /// Besides answering the question, this method opens a store URL when the device version is
        /// too low.
        /// </summary>
        public bool F_IsHaveFBLive()
        {
            string curAndroidVer = F_GetPhoneVersion();
            // Global config 8005 supplies the minimum version, trimmed of surrounding whitespace.
            // A missing entry makes this line throw NullReferenceException.
            string targetAndroidVer = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8005).q_string_value.Trim();
            // Below the minimum, per a negative CompareVer result, the user is sent to a URL and
            // false is returned; at or above it, true is returned with no side effect.
            if (ExtensionUtil.CompareVer(curAndroidVer, targetAndroidVer) < 0)
            {
                // Pid 800013 selects the URL from config 8006, and any other pid uses config 8007.
                // An empty URL opens nothing, but the result is still false.
                if (VersionManager.V_Pid == 800013)
                {
                    string iosPath = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8006).q_string_value;
                    if (!string.IsNullOrEmpty(iosPath))
                    {
                        Application.OpenURL(iosPath);
                    }
                }
                else
                {
                    string gpPath = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8007).q_string_value;
                    if (!string.IsNullOrEmpty(gpPath))
                    {
                        Application.OpenURL(gpPath);
                    }
                }
                return false;

            }
            else
            {
                return true;
            }
        }

        #endregion
    }
}
