/*
 * Reports a user state event as one HTTP request built from settings, device and login data. Send
 * reads the base URL from the ClickStateUrl setting, the package name and device id from
 * PhoneHelper, the selected server and the login account. It joins them into a query string.
 */
using Core.Timer;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using UnityEngine;

namespace MU.Tool
{
    public class SendUseState
    {
        /// <summary>
        /// 发送行为记录
        /// </summary>
        public static  void Send(EM_UserStateType pStateType)
        {
            string url = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.ClickStateUrl);
            string serverId = "0";
            string userName = string.Empty;
            
            string mobileSN = PhoneHelper.GetInstance().F_GetPackageName();//APP包名
            string imei = PhoneHelper.GetInstance().F_GetAndoidId();//IMEI号
            // serverId stays "0" when no server is selected.
            if (SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem != null)
            {
                serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId.ToString();
            }
            if(BattleMgr.GetInstance().V_UserModel != null)
            {
                userName = BattleMgr.GetInstance().V_UserModel.V_Name;
            }
            string platform = LoginMgr.GetInstance().V_AccoutInfo.V_PlatForm; //标识当前登录的服务器类型
            string LoginAccount = LoginMgr.GetInstance().V_AccoutInfo.V_Uid;  //其他平台可能为空
            // Falls back to the UserId stored in settings when the account info has no uid.
            if(string.IsNullOrEmpty(LoginAccount))
            {
                LoginAccount = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.UserId);
            }

            int strType = (int) pStateType;
            // The package name goes in the path and the device id in the mobileSN field, as in
            // "U/pkg?type=5&mobileSN=id&server_id=0&account=a&platform=p". Values are inserted as
            // they are.
            string param = string.Format("{0}/{1}?type={2}&mobileSN={3}&server_id={4}&account={5}&platform={6}",url, mobileSN, strType, imei, serverId, LoginAccount, platform);
            HttpManager.RequestByHttpArsync(param);  
        }
    }
}
