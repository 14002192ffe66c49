/*
 * Turns single string payloads into game state changes. Each handler unpacks its payload, usually
 * by splitting on "__" or "____" with empty entries removed. It then pushes the parts into one of:
 * the LoginMgr account info, the settings database, the socket, the first-charge table, the live
 * activity model, the resource downloader, the chat radio or PhoneHelper. The handlers stand alone
 * except for three links: OnReceiveChangeAccount reuses OnReceiveLoginData,
 * OnReceiveHwChangeAccount reuses OnReceiveHwLoginData, and the unbind and Hw login paths end in
 * OnReceiveCancelLogin. Two flags carry state between calls. V_IsUnbindLoginOut is set by the
 * unbind handlers and read then cleared by OnReceiveHwLoginData. PhoneHelper.isCancalLogin is set
 * by OnReceiveCancelLogin and read then cleared by OnReceiveChangeAccount.
 */
using System;
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameResDownLoad.Model;
using MU.UI;
using MU.UI.Chat;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;

namespace MU.Tool
{
    public class PhoneMsgReceiver:BaseMonoBehaviour
    {
        private static Dictionary<string, int> cnl;
        //个推CID
        public static string s_getuiClientId = string.Empty;
        /// <summary>
        /// The id is stored in s_getuiClientId even when offline, but ReqUpdateGTClientIdMessage is
        /// sent only while the socket is connected.
        /// </summary>
        private void OnReceiveGeTuiCid(string cid)
        {
            s_getuiClientId = cid;
            if(Core.Net.Sockets.SocketManager.GetInstance().F_IsSocketConnect())
            {
                ReqUpdateGTClientIdMessage msg = new ReqUpdateGTClientIdMessage();
                msg.clientId = cid;
                Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
            }
        }
        void OnReceiveTransmis(string transmis)
        {
        }
        /// <summary>
        /// Copies the text into whichever UIInput is current; with no current input the text is
        /// dropped.
        /// </summary>
        private void OnInputString(string pInfo)
        {
            if(UIInput.V_CurrentInput!=null)
            {
                UIInput.V_CurrentInput.value = pInfo;
            }
        }

        //登陆返回
        private void OnReceiveLoginData(string data)
        {
            // A null or empty payload counts as a failed login and goes to the retry branch below.
            if(!string.IsNullOrEmpty(data))
            {
                Debuger.Log("unity ReceiveLoginData");
                //token_userId_platform_officialServerId
                string[] param = data.Split(new string[]{"__"}, StringSplitOptions.RemoveEmptyEntries);
                // Empty entries are removed, so an empty field shifts every later one down. For
                // example "tok__42__3__7" gives token tok, user 42, platform 3 and server 7, while
                // "tok__42__3" leaves officialServerId at -1. At least three fields are needed,
                // and platform must be an integer or Convert.ToInt32 throws.
                string token = param[0];
                string userID = param[1];
                int platform = Convert.ToInt32(param[2]);
                int officialServerId = -1;
                if(param.Length > 3 && !string.IsNullOrEmpty(param[3]))
                {
                    officialServerId = Convert.ToInt32(param[3]);
                }
                LoginMgr.GetInstance().V_AccoutInfo.InitPlatData(platform,userID,token, officialServerId);
                //换平台号了也缓存下吧，防止崩了掉线，另外SDK返回的偶尔为空
                string oldToken = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.SdkToken);
                // The token is written to local settings only when it differs from the cached one.
                if(!token.Equals(oldToken))
                {
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.SdkToken, token);
                }
                // Runs after InitPlatData so that server selection and the SdkLoginFinish report
                // see the new account data.
                SelectServerMgr.GetInstance().F_InitCurSelectServerItem();
                SendUseState.Send(EM_UserStateType.SdkLoginFinish);
            }
            else
            {
                //登陆失败，重新登陆
                TimerHeap.AddTimer(100, 0, PhoneHelper.GetInstance().F_SDKInit);
                // Retry: SDK init is scheduled at 100 and login at 1000, so init fires before
                // login.
                TimerHeap.AddTimer(1000, 0, ()=>{PhoneHelper.GetInstance().F_SDKLogin();});
            }
        }

        //华为登录返回
        private void OnReceiveHwLoginData(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // Index 14 is the highest field read, so at least 15 fields are needed. Because
                // empty entries are removed, one empty field moves every later index.
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string token = param[0];
                string userName = param[1];//唯一
                string userID = param[2];
                string GameAuthSign = param[3];
                string playerLevel = param[4];
                string ts = param[5];
                // Fields 6 and 7 are not read; the pid comes from PhoneHelper instead of the
                // payload.
                int hl2pid = PhoneHelper.GetInstance().F_GetHwPid();
                string webLoginType = param[8];
                string hl2lang = param[9];

                string utid = param[10];
                string sdkPublicKey = param[11];
                string sdkUserType = param[12];
                string webNickname = param[13];
                string errmsg = param[14];
                Debuger.Log("OnReceiveHwLoginData");
                LoginMgr.GetInstance().V_AccoutInfo.InitHwPlatData(hl2pid, webLoginType, userID, GameAuthSign, userName, hl2lang);

                // 需要确认，登录前是什么状态，与现在不同，则弹提示（新登的不提示），还要退出重新登录
                if(!string.IsNullOrEmpty(LoginMgr.GetInstance().V_AccoutInfo.V_userType) && LoginMgr.GetInstance().V_AccoutInfo.V_userType != sdkUserType)
                {
                    // Only a user type change on an account that already had a type reaches here,
                    // since an empty stored type means a first login. The three known types show a
                    // tip naming the provider; any other type shows none.
                    switch (sdkUserType)
                    {
                        case "gcLogin":
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{Localization.Format("design_SdkLogin_Tips", errmsg, "GameCenter")}, false, true);
                            break;
                        case "fbLogin":
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{Localization.Format("design_SdkLogin_Tips", webNickname, "FaceBook")}, false, true);
                            break;
                        case "gpLogin":
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{Localization.Format("design_SdkLogin_Tips", errmsg, "GooglePlay")}, false, true);
                            break;
                    }
                    // When the change came from an unbind with logout, that unbind handler has
                    // already called OnReceiveCancelLogin, so it is not repeated here.
                    if(!LoginMgr.GetInstance().V_AccoutInfo.V_IsUnbindLoginOut)
                    {
                        OnReceiveCancelLogin();
                    }
                }
                // The flag covers this one login only and is cleared for the next.
                LoginMgr.GetInstance().V_AccoutInfo.V_IsUnbindLoginOut = false;

                // Must run after the comparison above, which needs the previous V_userType; the
                // new sdkUserType is passed in here.
                LoginMgr.GetInstance().V_AccoutInfo.InitWEBindData(utid, sdkPublicKey, sdkUserType, webNickname, errmsg);

                SelectServerMgr.GetInstance().F_InitCurSelectServerItem();
                SendUseState.Send(EM_UserStateType.SdkLoginFinish);
                MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
            }
        }

        //华为FaceBook登录回调
        private void OnReceiveHwFacebookLoginCallback(string data)
        {
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{"调用了失效的函数。OnReceiveHwFacebookLoginCallback"}, false, true);
        }

        //华为登录失败回调
        private void OnReceiveHwLoginFailureData(string data)
        {
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{string.Format("OnReceiveHwLoginFailureData: data:  {0}",data)}, false, true);
        }
        //华为FB帐号绑定通知(成功或失败)
        private void OnReceiveSendunity3dHwFacebookBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwFacebookBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                // Payload is state____message____nickname, with the nickname optional.
                // "1____ok____Ann" marks the account bound with name Ann; any state other than "1"
                // clears the binding and shows the message.
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string nickName = string.Empty;
                if(param.Length > 2)
                {
                    nickName = param[2];
                }
                if (state != "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isFaceBookBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_FaceBookBindName = string.Empty;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                else
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isFaceBookBind = true;
                    LoginMgr.GetInstance().V_AccoutInfo.V_FaceBookBindName = nickName;
                    ReqBindSdkMessage msgBind = new ReqBindSdkMessage();
                    // Type 1 here; OnReceiveSendunity3dHwGameCenterBind sends 2 and
                    // OnReceiveSendunity3dHwGooglePlayBind sends 3.
                    msgBind.type = 1;
                    Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msgBind);
                }
            }
            // Raised even for an empty payload, so bind displays refresh on every call.
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }
        //华为FB帐号解绑通知
        private void OnReceiveSendunity3dHwFacebookUnBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwFacebookUnBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                // Needs three fields: state, message and logout. "1____ok____1" clears the binding
                // and also logs out.
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string logout = param[2];
                if (state == "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isFaceBookBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_FaceBookBindName = string.Empty;
                }
                else
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                if (logout == "1")
                {
                    // Set before OnReceiveCancelLogin so the following OnReceiveHwLoginData knows
                    // the logout came from an unbind and does not cancel again.
                    LoginMgr.GetInstance().V_AccoutInfo.V_IsUnbindLoginOut = true;
                    OnReceiveCancelLogin();
                }
            }
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }

        //华为google play登录回调
        private void OnReceiveHwGooglePlayLoginCallback(string data)
        {
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{"调用了失效的函数。 OnReceiveHwGooglePlayLoginCallback"}, false, true);
        }

        //华为google play帐号绑定通知(成功或失败)
        private void OnReceiveSendunity3dHwGooglePlayBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwGooglePlayBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string nickName = string.Empty;
                if(param.Length>2)
                {
                    nickName = param[2];
                }
                if (state != "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGPBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GooglePlayBindName = string.Empty;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                else
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGPBind = true;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GooglePlayBindName = nickName;
                    ReqBindSdkMessage msgBind = new ReqBindSdkMessage();
                    // Same flow as the other bind handlers, with type 3.
                    msgBind.type = 3;
                    Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msgBind);
                }
            }
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }

        //华为google play帐号解绑通知
        private void OnReceiveSendunity3dHwGooglePlayUnBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwGooglePlayUnBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string logout = param[2];
                if (state == "1")
                {
                    // Same unbind flow as OnReceiveSendunity3dHwFacebookUnBind, for the V_isGPBind
                    // state.
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGPBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GooglePlayBindName = string.Empty;
                }
                else
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                if (logout == "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_IsUnbindLoginOut = true;
                    OnReceiveCancelLogin();
                }
            }
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }

        //华为game center 登录回调
        private void OnReceiveHwGameCenterLoginCallback(string data)
        {
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{"调用了失效的函数。 OnReceiveHwGameCenterLoginCallback"}, false, true);
        }

        //华为GameCenter帐号绑定通知(成功或失败)
        private void OnReceiveSendunity3dHwGameCenterBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwGameCenterBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string nickName = string.Empty;
                if (param.Length > 2)
                {
                    nickName = param[2];
                }
                if (state != "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGCBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GameCenterBindName = string.Empty;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                else
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGCBind = true;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GameCenterBindName = nickName;
                    ReqBindSdkMessage msgBind = new ReqBindSdkMessage();
                    // Same flow as the other bind handlers, with type 2.
                    msgBind.type = 2;
                    Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msgBind);
                }
            }
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }

        //华为GameCenter帐号解绑通知
        private void OnReceiveSendunity3dHwGameCenterUnBind(string data)
        {
            Debuger.Log("OnReceiveSendunity3dHwGameCenterUnBind: " + data);
            if (!string.IsNullOrEmpty(data))
            {
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                string state = param[0];
                string msg = param[1];
                string logout = param[2];
                if (state == "1")
                {
                    // Same unbind flow, for the V_isGCBind state.
                    LoginMgr.GetInstance().V_AccoutInfo.V_isGCBind = false;
                    LoginMgr.GetInstance().V_AccoutInfo.V_GameCenterBindName = string.Empty;
                }
                else
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[]{msg}, false, true);
                }
                if (logout == "1")
                {
                    LoginMgr.GetInstance().V_AccoutInfo.V_IsUnbindLoginOut = true;
                    OnReceiveCancelLogin();
                }
            }
            MU.Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.RefreshAccountBindState.ToString());
        }

        //查询商品信息
        private void OnReceiveHwProductsDetails(string data)
        {
            Debuger.Log("OnReceiveHwProductsDetails   data: " + data);
            // A payload of "0" or an empty one leaves all prices untouched.
            if(!string.IsNullOrEmpty(data) && data !="0")
            {
                string[] param = data.Split(new string[] { "____" }, StringSplitOptions.RemoveEmptyEntries);
                if (param!=null && param.Length > 0)
                {
                    Dictionary<string, string> payDic = new Dictionary<string, string>();
                    foreach(var curPay in param)
                    {
                        // Each entry is productId=price, for example "p1=6.00", and an entry
                        // without '=' makes the [1] index throw. Every first-charge row whose
                        // q_product_ID matches gets the price string, so rows sharing an ID all
                        // update.
                        string curId = curPay.Split('=')[0];
                        string curMoney = curPay.Split('=')[1];
                        var dic = DBMgr.GetInstance().V_FirstChargeDB.V_FirstChargeDic;
                        foreach (var item in dic)
                        {
                            if (curId == item.Value.q_product_ID)
                            {
                                item.Value.q_pay = curMoney;
                            }
                        }
                    }
                }
            }
        }
        private void OnReceiveSqliveServiceState(string data)
        {
            // "0" stops and "1" starts only when that changes the current live state; a repeated
            // value or any other string just logs.
            if (data == "0"&&ActivityMgr.GetInstance().V_Model.V_IsOnlive)
            {
                ActivityMgr.GetInstance().V_Model.F_StopLive();
            }
            else if (data == "1"&&!ActivityMgr.GetInstance().V_Model.V_IsOnlive)
            {
                ActivityMgr.GetInstance().V_Model.F_StartLive();
            }
            else
            {
                Debuger.Log("直播状态参数不正确");
            }
            
        }
        //网络状态
        private void OnNetChange(string pstate)
        {
            // Parsed before the early returns, so a non-numeric state throws even when nothing
            // else would run.
            int state = int.Parse(pstate);
            // Nothing is done once late resources are fully downloaded or while the main UI window
            // is not open.
            if(GameResDownLoadModel.F_IsDownedLateRes())
            {
                return;
            }
            MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUIView == null)
            {
                return;
            }
            // Any change stops the downloader and clears its loader; only state 3 starts the late
            // download again.
            bool isRestart = state == 3;
            GameResDownLoadMgr.GetInstance().m_IsStop = true;
            GameResDownLoadMgr.GetInstance().V_DownLoadModel.ClearLoader();
            if (isRestart)
            {
                GameResDownLoadMgr.GetInstance().F_DownLateRes();
            }
        }

        private void OnReceiveChangeAccount(string data)
        {
            OnReceiveLoginData(data);
            // A cancelled login has already run F_LoginOutCleanRes(true) in OnReceiveCancelLogin,
            // so the plain cleanup is skipped; the flag is reset either way.
            if(!PhoneHelper.GetInstance().isCancalLogin)
            {
                BattleMgr.GetInstance().F_LoginOutCleanRes();
            }
            PhoneHelper.GetInstance().isCancalLogin = false;
        }

        /// <summary>
        /// 切换账号返回
        /// </summary>
        /// <param name="data"></param>
        private void OnReceiveHwChangeAccount(string data)
        {
            Debuger.Log("OnReceiveHwChangeAccount");
            OnReceiveHwLoginData(data);
        }

        //安卓推送按钮
        private void OnReceiveSwitchAccount(string data)
        {
            // Clears the token, closes the system settings window, cleans battle resources and
            // breaks the current task. The task is marked breakable before F_BreakCurTask is
            // called.
            LoginMgr.GetInstance().V_AccoutInfo.V_Token = string.Empty;
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinSystemSet);
            BattleMgr.GetInstance().F_LoginOutCleanRes(true);
            Task.TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
            Task.TaskMgr.GetInstance().v_net.F_BreakCurTask();
        }

        private void OnReceiveCancelLogin()
        {
            // Sets isCancalLogin so that a following OnReceiveChangeAccount skips its own cleanup.
            PhoneHelper.GetInstance().isCancalLogin = true;
            LoginMgr.GetInstance().V_AccoutInfo.F_ResetEmptyToken();
            BattleMgr.GetInstance().F_LoginOutCleanRes(true);
        }

        private void OnReceiveShareToWXCallBack(string data)
        {
            Debuger.LogError("ShareToWXCallBack:" + data);
            //-2 cancel 
            // -3 failure
            // -5 unsupport
            // 0 success
            int state = int.Parse(data);
            if(state == 0)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqShareArMessage();
            }
        }

        private void OnReceiveNetChange(string data)
        {
            if(GameResDownLoadModel.F_IsDownedLateRes())
            {
                return;
            }
            MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUIView == null)
            {
                return;
            }
            // Same flow as OnNetChange, but the restart flag is the exact string "true".
            bool isRestart = data.Equals("true");
            GameResDownLoadMgr.GetInstance().m_IsStop = true;
            GameResDownLoadMgr.GetInstance().V_DownLoadModel.ClearLoader();
            if (isRestart)
            {
                GameResDownLoadMgr.GetInstance().F_DownLateRes();
            }
        }
        private void OnReceiveGCMDisable(string data)
        {
        }
        private void CloseAlertView(string data)
        {
            // "1" calls F_GoToEvaluate and then PhoneHelper.ShowEvaluate; any other value calls
            // F_NoticeNextTime.
            if(data == "1")
            {
                MU.AppEvaluate.AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_GoToEvaluate();
                PhoneHelper.GetInstance().ShowEvaluate();
            }
            else
            {
                MU.AppEvaluate.AppEvaluateMgr.GetInstance().V_AppEvaluateModel.F_NoticeNextTime();
            }
        }
        /// <summary>
        /// 播放语音成功回调
        /// </summary>
        private void OnReceivePlayRadioSuccess(string data)
        {
            // Each of the four radio handlers passes its payload unchanged to the matching method
            // on ChatManager's V_Radio.
            ChatManager.GetInstance().V_Radio.OnReceivePlayRadioSuccess(data);
        }

        /// <summary>
        /// 播放语音失败回调
        /// </summary>
        private void OnReceivePlayRadioFail(string data)
        {
            ChatManager.GetInstance().V_Radio.OnReceivePlayRadioFail(data);
        }

        /// <summary>
        /// 停止语音成功回调
        /// </summary>
        private void OnReceiveStopRadioSuccess(string data)
        {
            ChatManager.GetInstance().V_Radio.OnReceiveStopRadioSuccess(data);
        }

        /// <summary>
        /// 停止语音失败回调
        /// </summary>
        private void OnReceiveStopRadioFail(string data)
        {
            ChatManager.GetInstance().V_Radio.OnReceiveStopRadioFail(data);
        }

        private void OnReceiveOrientChange(string data)
        {
            // Only "1" and "2" change V_CurOrient; any other value keeps the previous orientation.
            if(data == "1")
            {
                PhoneHelper.GetInstance().V_CurOrient = 1;
            }
            else if(data == "2")
            {
                PhoneHelper.GetInstance().V_CurOrient = 2;
            }
        }
    }
}
