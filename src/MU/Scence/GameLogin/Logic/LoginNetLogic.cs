/*
 * Runs the client side of logging in to a game server. F_UserLogin stores the credentials and
 * opens the socket. F_GetAccountInfo then sends a version report followed by one login request,
 * chosen from the account state and the cross-server flags. Handlers bound in InitNetEvent react
 * to the server's replies: success loads the character-select scene, failure shows an alert, and a
 * substitute message ends the session. Once connected, a repeating heartbeat keeps
 * BattleMgr.V_ServerTime in step and triggers a daily data refresh. The static V_IsErroing flag
 * gates socket-error handling so that a single disconnect is handled once until its alert or retry
 * timer clears it.
 */
namespace MU.Scence.GameLogin.Logic
{
    using static Core.MVC.Notifier;
    using Core.Net.Sockets;
    using Core.Panel;
    using Core.Timer;
    using MU;
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.GameLogin.Model;
    using MU.Scence.GameResDownLoad;
    using MU.Scence.GameResDownLoad.Model;
    using MU.Scence.GameSelCharacter;
    using MU.Tool;
    using MU.UI;
    using System;
    using System.Net.Sockets;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class LoginNetLogic
    {
        /// <summary>
        /// Subscribes to socket error, socket connect and application focus events, and registers
        /// SecondTimeChange with EnterFrameManager so the local server clock advances between
        /// heartbeats.
        /// </summary>
        public LoginNetLogic()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.SocketError.ToString(), new StandardDelegate(this.F_SocketErrorHandle));
            EventMgr.GetInstance().AddEventHandler(EM_EventType.SocketConnect.ToString(), new StandardDelegate(this.F_SocketConnectHandle));
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ApplicationFocus.ToString(), new StandardDelegate(this.F_ApplicationFocusHandle));
            EnterFrameManager.GetInstance().Register(new Action(this.SecondTimeChange));
        }

        /// <summary>
        /// Used only for the in-game disconnect path: after 1950 the error flag is cleared and the
        /// error handler runs again, so while the socket stays down the check repeats roughly every
        /// two seconds.
        /// </summary>
        private void checkError()
        {
            TimerHeap.AddTimer(1950, 0, delegate {
                V_IsErroing = false;
                this.F_SocketErrorHandle(new object[0]);
            }, 0);
        }

        /// <summary>
        /// When the current server has state 5 and a nonzero autoOpenTime, the "[#S]" placeholder
        /// in the localized text is replaced by that time formatted by
        /// Util.F_MilliSecondTimeToTimeString; otherwise the plain refused message is returned.
        /// </summary>
        private string F_ConnetErrorMsg()
        {
            if ((SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.state == 5) && (SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.autoOpenTime != 0L))
            {
                return (Localization.Get("login_ConnectionRefused1").Replace("[#S]", Util.F_MilliSecondTimeToTimeString(SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.autoOpenTime)) ?? "");
            }
            return Localization.Get("login_ConnectionRefused");
        }

        /// <summary>
        /// The event must pass a bool as its first argument, otherwise the cast throws.
        /// </summary>
        private void F_ApplicationFocusHandle(params object[] arg1)
        {
            this.m_isFocus = (bool) arg1[0];
        }

        /// <summary>
        /// Always sends the client version first through F_ReqFirst, then exactly one login
        /// request: cross-server login, return-from-cross-server login, GM login, plain login or
        /// platform login, in that order of precedence.
        /// </summary>
        public void F_GetAccountInfo()
        {
            LoginMgr.GetInstance().V_NetLogic.F_ReqFirst();
            // Any nonzero V_WantToConnectLadder takes the cross-server path; only the value 2
            // selects the Titans variant, and every other nonzero value sends the ordinary cross
            // login.
            if (LoginMgr.GetInstance().isCrossServerLogin || (Util.V_WantToConnectLadder != 0))
            {
                Debuger.Log(new object[] { "socket连接成功后 跨服登录" });
                // The one-shot cross-server flag is cleared here, but V_WantToConnectLadder is
                // left unchanged by this method.
                LoginMgr.GetInstance().isCrossServerLogin = false;
                if (Util.V_WantToConnectLadder == 2)
                {
                    this.F_ReqCrossLoginTitansMessage();
                }
                else
                {
                    LoginMgr.GetInstance().V_NetLogic.F_ReqCrossLoginMessage();
                }
            }
            else if (LoginMgr.GetInstance().isCrossServerLoginBack != 0)
            {
                Debuger.Log(new object[] { "socket连接成功后 跨服完成登录回来" });
                // Back-login value 1 returns from an ordinary cross server and 2 returns from
                // Titans; any other nonzero value sends nothing but is still reset to 0 below.
                if (LoginMgr.GetInstance().isCrossServerLoginBack == 1)
                {
                    LoginMgr.GetInstance().V_NetLogic.ReqBackLoginMessage();
                }
                else if (LoginMgr.GetInstance().isCrossServerLoginBack == 2)
                {
                    LoginMgr.GetInstance().V_NetLogic.ReqBackLoginFromTitansMessage();
                }
                LoginMgr.GetInstance().isCrossServerLoginBack = 0;
            }
            else
            {
                SendUseState.Send(EM_UserStateType.ClickLoginServer);
                // An empty token means there is no platform account, so the login uses a name and
                // password instead of the platform token.
                if (string.IsNullOrEmpty(LoginMgr.GetInstance().V_AccoutInfo.V_Token))
                {
                    if (GameResDownLoadModel.BuildGMPackage())
                    {
                        this.F_ReqGmLogin();
                    }
                    else
                    {
                        Debuger.Log(new object[] { "发=====> cmd: 100201 ReqLoginMessage" });
                        ReqLoginMessage msg = new ReqLoginMessage();
                        // In try-play builds the account name is the device's Android id, or the
                        // IMEI when that id is empty, so no typed username is needed.
                        if (GameResDownLoadModel.BuildTryPlayPackage())
                        {
                            msg.name = PhoneHelper.GetInstance().F_GetAndoidId();
                            if (string.IsNullOrEmpty(msg.name))
                            {
                                msg.name = PhoneHelper.GetInstance().F_GetIMEI();
                            }
                        }
                        else
                        {
                            msg.name = this.m_UserName;
                        }
                        msg.password = this.m_Password;
                        msg.serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId;
                        msg.version = GameResDownLoadMgr.GetInstance().V_DownLoadModel.GetVersionString();
                        SocketManager.GetInstance().F_SendMsg(msg);
                    }
                }
                else
                {
                    try
                    {
                        ReqPlatformLoginMessage message2 = new ReqPlatformLoginMessage();
                        message2.name = this.m_UserName;
                        // Without a timestamp the raw token is the password; with one the password
                        // becomes uid_timestamp_token, e.g. uid 123, timestamp 456, token abc
                        // gives "123_456_abc".
                        if (string.IsNullOrEmpty(LoginMgr.GetInstance().V_AccoutInfo.V_TimeStamp))
                        {
                            message2.password = LoginMgr.GetInstance().V_AccoutInfo.V_Token;
                        }
                        else
                        {
                            message2.password = $"{LoginMgr.GetInstance().V_AccoutInfo.V_Uid}_{LoginMgr.GetInstance().V_AccoutInfo.V_TimeStamp}_{LoginMgr.GetInstance().V_AccoutInfo.V_Token}";
                        }
                        message2.serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId;
                        message2.platform = LoginMgr.GetInstance().V_AccoutInfo.V_PlatForm;
                        message2.pid = LoginMgr.GetInstance().V_AccoutInfo.V_Pid;
                        message2.mobile = PhoneHelper.GetInstance().GetPhoneMsg();
                        message2.mobileSN = PhoneHelper.GetInstance().F_GetAndoidId();
                        message2.imei = PhoneHelper.GetInstance().F_GetIMEI();
                        // Convert.ToInt32 throws on a non-numeric gid; the surrounding catch then
                        // swallows it and no platform login is sent.
                        message2.gid = Convert.ToInt32(LoginMgr.GetInstance().V_AccoutInfo.V_Gid);
                        message2.version = GameResDownLoadMgr.GetInstance().V_DownLoadModel.GetVersionString();
                        message2.sdk = 3;
                        SocketManager.GetInstance().F_SendMsg(message2);
                    }
                    catch
                    {
                    }
                }
                // Set only on the ordinary login path, not after cross-server or back-login
                // requests.
                this.V_isLogin = true;
            }
        }

        /// <summary>
        /// Sends nothing when there is no user model; player id, account id and ticket all come
        /// from that model.
        /// </summary>
        public void F_ReqCrossLoginMessage()
        {
            if (BattleMgr.GetInstance().V_UserModel != null)
            {
                ReqCrossLoginMessage message = new ReqCrossLoginMessage {
                    playerId = BattleMgr.GetInstance().V_UserModel.V_ID,
                    userId = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.ACCOUNTID),
                    ticket = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TICKET)
                };
                SocketManager.GetInstance().F_SendMsg(message);
            }
        }

        public void F_ReqCrossLoginTitansMessage()
        {
            if (BattleMgr.GetInstance().V_UserModel != null)
            {
                ReqMobaCrossLoginMessage message = new ReqMobaCrossLoginMessage();
                // A non-positive V_ID means the user model has no player yet, so the ids are taken
                // from the character-selection logic instead; the ticket still comes from the user
                // model.
                if (BattleMgr.GetInstance().V_UserModel.V_ID <= 0L)
                {
                    message.playerId = SelCharacterMgr.GetInstance().V_SelNetLogic.V_CurrentSelId;
                    message.userId = SelCharacterMgr.GetInstance().V_SelNetLogic.V_UserId;
                }
                else
                {
                    message.playerId = BattleMgr.GetInstance().V_UserModel.V_ID;
                    message.userId = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.ACCOUNTID);
                }
                message.ticket = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TICKET);
                SocketManager.GetInstance().F_SendMsg(message);
            }
        }

        public void F_ReqFirst()
        {
            ReqUploadClientVersionMessage message = new ReqUploadClientVersionMessage();
            GameResDownLoadModel v_DownLoadModel = GameResDownLoadMgr.GetInstance().V_DownLoadModel;
            // Builds five underscore-separated parts from the download model, e.g. dll 3, art 7,
            // config 2, art80 9 gives "3_7_2_3_9".
            message.version = $"{v_DownLoadModel.V_DllVerSion}_{v_DownLoadModel.V_ArtVer}_{v_DownLoadModel.V_ConfigVer}_{v_DownLoadModel.V_DllVerSion}_{v_DownLoadModel.V_ArtVer80}";
            SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// Assumes BattleMgr's V_UserModel is set, since it is dereferenced without a check; it
        /// reuses the stored account id, player id and password.
        /// </summary>
        public void ReqBackLoginMessage()
        {
            ReqBackLoginMessage message = new ReqBackLoginMessage();
            message.userId = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.ACCOUNTID);
            message.playerId = BattleMgr.GetInstance().V_UserModel.V_ID;
            message.password = BattleMgr.GetInstance().V_UserModel.v_password;
            SocketManager.GetInstance().F_SendMsg(message);
        }

        public void ReqBackLoginFromTitansMessage()
        {
            ReqMobaBackLoginMessage message = new ReqMobaBackLoginMessage();
            message.userId = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.ACCOUNTID);
            message.playerId = BattleMgr.GetInstance().V_UserModel.V_ID;
            message.password = BattleMgr.GetInstance().V_UserModel.v_password;
            UnityEngine.Debug.Log($"====从诸神战场回本服=====userid:{message.userId};playerid:{message.playerId}");
            SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// Clears the logining flag first so a new login attempt is possible, then branches on the
        /// server's reason code.
        /// </summary>
        private void F_LoginFalse(Message pInfo)
        {
            LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
            ResLoginFailedMessage msg = (ResLoginFailedMessage) pInfo;
            Debuger.Log(new object[] { "登陆验证失败,失败编码为：" + msg.reason });
            // For reason 10 the text defaults to error11; if the installed build is not the
            // newest, error10 is shown instead and confirming the alert quits the application.
            if (msg.reason == 10)
            {
                bool toQuit = false;
                string info = Localization.Get("login_loginFailed_error11");
                if (!GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_IsNewVersion())
                {
                    info = Localization.Get("login_loginFailed_error" + msg.reason);
                    toQuit = true;
                }
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view => (view as SystemOneAlert).F_Refresh(info, string.Empty), delegate (EM_AlertType type, object[] b) {
                    if ((b != null) && (b.Length > 0))
                    {
                        bool confirmed = (bool) b[0];
                        if (confirmed && toQuit)
                        {
                            Application.Quit();
                        }
                    }
                }, false, false);
            }
            else if (msg.reason == 9)
            {
                // Reason 9 is handed to the cross-server logic as LoginBack(1) rather than shown
                // to the user.
                CrossServerMgr.GetInstance().V_NetLogic.LoginBack(1);
            }
            else if (msg.reason == 7)
            {
                this.F_ShowSeverStateMsg();
            }
            else
            {
                // Other codes map directly to a key, e.g. reason 3 shows
                // "login_loginFailed_error3"; closing this alert does nothing.
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view => (view as SystemOneAlert).F_Refresh(Localization.Get("login_loginFailed_error" + msg.reason), string.Empty), delegate (EM_AlertType type, object[] b) {
                }, false, false);
            }
        }

        /// <summary>
        /// Handles the character list the server sends after authentication by recording account
        /// data, clearing per-role resources, raising LoginSuccess and switching scenes.
        /// </summary>
        private void F_LoginSucess(Message pInfo)
        {
            SelectServerMgr.GetInstance().V_SelectServerMode.F_UpdateCurServerState(1);
            GameResDownLoadMgr.GetInstance().V_IsInLogin = true;
            ResCharacterInfosMessage msg = (ResCharacterInfosMessage) pInfo;
            LoginMgr.GetInstance().V_AccoutInfo.V_Zone = msg.zone;
            // Stores Util.V_Aabbccd applied to the message's level into V_Cuueeet.
            LoginMgr.GetInstance().V_Cuueeet = Util.V_Aabbccd(msg.level);
            BattleMgr.GetInstance().F_ChangeRoleCleanRes();
            SendUseState.Send(EM_UserStateType.ConectServerFinish);
            Manager.EventMgr.GetInstance().RaiseEvent(EM_EventType.LoginSuccess.ToString(), new object[0]);
            // Loads the character-select scene asset first; the callback runs after that load
            // attempt and does the actual scene switch.
            Core.Asset.AssetManager.GetInstance().F_LoadScene("GameSelCharacter", delegate (bool success) {
                LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
                SceneMgr.GetInstance().F_ClearCurrentMapInfo();
                BattleMgr.GetInstance().V_TransferLimit = null;
                Debuger.Log(new object[] { "登陆验证成功，获得角色数目为" + msg.characters.Count });
                // If the asset load failed, the client still enters GameSelCharacter when
                // V_BuildType is 0; otherwise it falls back to the Battle scene.
                if (success || (GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_BuildType == 0))
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("GameSelCharacter");
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                // The role list is filled and the login window closed in the same callback, so
                // both happen only after the scene switch is requested.
                LoginMgr.GetInstance().V_AccoutInfo.F_SetRoleList(msg.characters);
                UIManager.GetInstance().F_CloseWin(EM_WinType.LoginView);
                SingleHide.F_Hide(string.Empty);
            });
        }

        /// <summary>
        /// Handles the server reporting another login of the same account: closes the socket, stops
        /// the heartbeat and cancels auto-relink before showing the alert.
        /// </summary>
        private void F_OtherLogin(Message pInfo)
        {
            LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
            ResSubstituteMessage smsg = (ResSubstituteMessage) pInfo;
            Debuger.Log(new object[] { "帐号在别处登录，其他人登录ip为" + smsg.ip });
            Debuger.Log(new object[] { "F_OtherLogin.F_CloseSocketCon" });
            SocketManager.GetInstance().F_CloseSocketCon(false);
            LoginMgr.GetInstance().V_NetLogic.F_StopCheckNet();
            LoginMgr.GetInstance().V_NetLogic.F_CleanAutoLink();
            // Setting this flag makes the delayed branch in F_SocketErrorHandle skip its reconnect
            // and alert flow for the socket close caused here.
            this.V_CloseSocketHandle = true;
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinArApp);
            // Closing the alert always runs F_LoginOutCleanRes(true), whatever button was used.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view => (view as SystemOneAlert).F_Refresh(Localization.Get("login_loginError1"), string.Empty), (type, b) => BattleMgr.GetInstance().F_LoginOutCleanRes(true), false, false);
        }

        /// <summary>
        /// Resetting m_lastRecvHeartDelta marks a heartbeat as just received.
        /// </summary>
        private void F_RecvHeartMessage(Message pInfo)
        {
            this.m_lastRecvHeartDelta = 0f;
            ResHeartMessage msg = (ResHeartMessage) pInfo;
            // The server time replaces the local clock that SecondTimeChange advances between
            // heartbeats.
            BattleMgr.V_ServerTime = msg.time;
            // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds, e.g. a
            // difference of 2,500,000 ticks gives 250.
            this.V_NetDelayTime = ((int) (DateTime.Now.Ticks - msg.time3)) / 10000;
            this.F_NextDayMsgSend();
        }

        /// <summary>
        /// Reads V_ServerTime as seconds since 1970-01-01 in local time and compares the day of the
        /// month with the last value seen. It acts only once a player is logged in (V_ID &gt; 0).
        /// </summary>
        private void F_NextDayMsgSend()
        {
            if (BattleMgr.GetInstance().V_UserModel.V_ID > 0L)
            {
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                DateTime time = startTime.AddSeconds(BattleMgr.V_ServerTime);
                int day = time.Day;
                // m_iCurDay starts at -1, so the first heartbeat only records the day; a refresh
                // is requested only when a later heartbeat sees a different day.
                if ((this.m_iCurDay >= 0) && (this.m_iCurDay != day))
                {
                    // Random.Range with ints excludes the upper bound, so the delay is 1 to 2999
                    // (0xbb8 is 3000) and the send time varies between clients.
                    uint timeInMillisecond = (uint) UnityEngine.Random.Range(1, 0xbb8);
                    TimerHeap.AddTimer(timeInMillisecond, 0, delegate {
                        ReqDataRefreshMessage refreshMsg = new ReqDataRefreshMessage { timeFlag = 0 };
                        SocketManager.GetInstance().F_SendMsg(refreshMsg);
                    }, 0);
                }
                this.m_iCurDay = day;
            }
        }

        /// <summary>
        /// Uses the credentials and platform id stored by F_UserLogin together with the currently
        /// selected server's id.
        /// </summary>
        private void F_ReqGmLogin()
        {
            ReqGmLoginMessage msg = new ReqGmLoginMessage {
                serverId = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId,
                username = this.m_UserName,
                password = this.m_Password,
                platform = this.m_PlatformId
            };
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        private void F_ResIOS319PlatformMessage(Message pInfo)
        {
            // Both branches show a two-button upgrade alert, and either answer quits the
            // application. Confirming first opens the new app when F_GetNewApp is positive, or
            // otherwise the iOS download URL from ActivityMgr.
            if (PhoneHelper.GetInstance().F_GetNewApp() > 0)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        alert.F_Refresh(Localization.Get("IOS_Upgrade_Ensure_Tip2"), string.Empty, string.Empty, string.Empty, 0);
                    }
                }, delegate (EM_AlertType type, object[] a) {
                    if ((a != null) && (a.Length > 0))
                    {
                        bool confirmed = (bool) a[0];
                        if (confirmed)
                        {
                            PhoneHelper.GetInstance().F_OpenNewApp();
                            Application.Quit();
                        }
                        else
                        {
                            Application.Quit();
                        }
                    }
                }, false, false);
            }
            else
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        alert.F_Refresh(Localization.Get("IOS_Upgrade_Ensure_Tip3"), string.Empty, string.Empty, string.Empty, 0);
                    }
                }, delegate (EM_AlertType type, object[] a) {
                    if ((a != null) && (a.Length > 0))
                    {
                        bool confirmed = (bool) a[0];
                        if (confirmed)
                        {
                            Application.OpenURL(ActivityMgr.GetInstance().V_Model.V_IosDownUrl);
                            Application.Quit();
                        }
                        else
                        {
                            Application.Quit();
                        }
                    }
                }, false, false);
            }
        }

        private void ResAdultStatusMessage(Message pInfo)
        {
            // The pattern match ignores any message of another type.
            if (pInfo is ResAdultStatusMessage msg)
            {
                LoginMgr.GetInstance().V_AccoutInfo.V_Adult = msg.adult;
            }
        }

        public void F_SendGMCommand(string pCommand)
        {
            Debuger.Log(new object[] { "发送GM指令：" + pCommand });
        }

        private void F_ResVersionUpdate(Message pInfo)
        {
            ResVersionUpdateMessage msg = (ResVersionUpdateMessage) pInfo;
            OnlineHotUpdateMgr.GetInstance().F_RecvNeedHotUpdate(msg.updateInfo);
        }

        private void F_GMLevel(Message pInfo)
        {
            GmLevelMessage msg = (GmLevelMessage) pInfo;
            LoginMgr.GetInstance().V_AccoutInfo.F_SetUserGMInfo(msg.level);
        }

        /// <summary>
        /// The focus byte is the inverse of pIsLose: 1 when the app has focus, 0 when it has lost
        /// it.
        /// </summary>
        public void F_SendLoseFocusReq(bool pIsLose)
        {
            ReqLoseFocusMessage msg = new ReqLoseFocusMessage();
            msg.focus = (byte)(!pIsLose ? 1 : 0);
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Runs only when no error is already being handled, the main socket is disconnected and no
        /// ladder connection is wanted. Both sockets are then closed and the flag is set, so
        /// further error events are ignored until it is cleared again.
        /// </summary>
        public void F_SocketErrorHandle(params object[] arg1)
        {
            if (!V_IsErroing && (!SocketManager.GetInstance().F_IsSocketConnect() && (Util.V_WantToConnectLadder == 0)))
            {
                LightSocket.F_GetInstance().F_Close(false, false);
                SocketManager.GetInstance().F_CloseSocketCon(false);
                V_IsErroing = true;
                LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
                SocketError socketError = SocketError.NetworkUnreachable;
                // An error code passed as the first argument is cast from int; with no arguments
                // it defaults to NetworkUnreachable.
                if (arg1.Length > 0)
                {
                    socketError = (SocketError) (int) arg1[0];
                }
                TimerHeap.AddTimer(50, 0, delegate {
                    // A socket closed deliberately (see F_OtherLogin) only clears the error flag
                    // and shows nothing.
                    if (!LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle)
                    {
                        TimerHeap.AddTimer(50, 0, delegate {
                            UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SocketConectAlert);
                            BaseWindow window = UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView);
                            // With the login view open, the user sees either a server-state alert
                            // or a tip. Otherwise the client is in game and starts auto-relink
                            // plus the repeating checkError retry.
                            if (window != null)
                            {
                                // For a refused connection the server list is reloaded and
                                // F_ShowSeverStateMsg clears the error flag once its alert closes;
                                // the tip branch clears it immediately.
                                if (this.F_IsServerConnectionRefused(socketError))
                                {
                                    SelectServerMgr.GetInstance().F_GetServerList(null);
                                    this.F_ShowSeverStateMsg();
                                }
                                else
                                {
                                    string content = Localization.Get("login_loginFail1");
                                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { content }, false, true);
                                    V_IsErroing = false;
                                }
                                this.F_StopCheckNet();
                            }
                            else
                            {
                                this.checkError();
                                this.F_StopCheckNet();
                                this.m_AutoRelink.F_StartAutoReLink();
                            }
                        }, 0);
                    }
                    else
                    {
                        V_IsErroing = false;
                    }
                }, 0);
            }
        }

        /// <summary>
        /// A successful connection starts the heartbeat and resets any pending auto-relink state.
        /// </summary>
        public void F_SocketConnectHandle(params object[] arg1)
        {
            this.F_StartCheckNet();
            this.F_CleanAutoLink();
        }

        /// <summary>
        /// pIslogin is passed through to F_InitSocketCon; the stored name, password and platform id
        /// are what the later login requests read.
        /// </summary>
        public void F_UserLogin(string pUserName, bool pIslogin = false, string pPwd = "", string pPlatId = "")
        {
            ServerItem curServerItem = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem;
            if ((SelectServerMgr.GetInstance().V_SelectServerMode == null) || (curServerItem == null))
            {
                return;
            }
            // When F_CheckSelectedServer rejects the server, only the logining flag is cleared and
            // no socket is opened.
            if (!SelectServerMgr.GetInstance().V_SelectServerMode.F_CheckSelectedServer())
            {
                LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
            }
            else
            {
                this.m_UserName = pUserName;
                this.m_Password = pPwd;
                this.m_PlatformId = pPlatId;
                SocketManager.GetInstance().F_InitSocketCon(SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.domain, SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.port, pIslogin, false);
                // Only a non-empty name is saved as the remembered login name.
                if (!string.IsNullOrEmpty(pUserName))
                {
                    DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.LoginName, pUserName);
                }
            }
        }

        /// <summary>
        /// Shows at most one server-state alert per instance: V_IsShowState is set before the alert
        /// and this class does not clear it. Every path either clears V_IsErroing at once or when
        /// the alert closes.
        /// </summary>
        private void F_ShowSeverStateMsg()
        {
            if ((UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView) == null) || this.V_IsShowState)
            {
                V_IsErroing = false;
            }
            else
            {
                SelectServerMgr.GetInstance().F_GetServerState(delegate (string msg) {
                    // The login view is checked again because F_GetServerState answers through a
                    // callback and the view may have closed by then.
                    if (UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView) == null)
                    {
                        V_IsErroing = false;
                    }
                    else
                    {
                        this.V_IsShowState = true;
                        // A non-empty state message from the server is shown as is; otherwise the
                        // text comes from F_ConnetErrorMsg.
                        if (!string.IsNullOrEmpty(msg))
                        {
                            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view => (view as SystemOneAlert).F_Refresh(msg, string.Empty), delegate (EM_AlertType type, object[] b) {
                                V_IsErroing = false;
                            }, false, false);
                        }
                        else
                        {
                            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view => (view as SystemOneAlert).F_Refresh(this.F_ConnetErrorMsg(), string.Empty), delegate (EM_AlertType type, object[] b) {
                                V_IsErroing = false;
                            }, false, false);
                        }
                    }
                });
            }
        }

        public void F_StartCheckNet()
        {
            this.StartSendHeartEveryTime();
        }

        public void F_StopCheckNet()
        {
            this.StopSendHeart();
        }

        public void F_CleanAutoLink()
        {
            this.m_AutoRelink.F_ResetAlertShow();
            this.m_AutoRelink.F_CleanAutoRelink();
        }

        /// <summary>
        /// Code 10061 is the Windows Sockets connection-refused value; the result is also true
        /// whenever the login view is open, whatever the code.
        /// </summary>
        public bool F_IsServerConnectionRefused(SocketError socketcode)
        {
            return (((int) socketcode) == 10061) || (UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView) != null);
        }

        /// <summary>
        /// The local tick count goes into the message and is sent over both the main socket and
        /// LightSocket.
        /// </summary>
        private void F_SendHeartMsg()
        {
            ReqHeartMessage message = new ReqHeartMessage();
            message.time = DateTime.Now.Ticks;
            SocketManager.GetInstance().F_SendMsg(message);
            LightSocket.F_GetInstance().F_Send(message, false);
        }

        /// <summary>
        /// Adds whole elapsed seconds to the server clock and keeps the fraction, e.g. 0.7 carried
        /// plus a 0.5 frame gives 1.2, so the clock gains 1 and 0.2 is kept.
        /// </summary>
        private void SecondTimeChange()
        {
            this.m_TimeCount += Time.deltaTime;
            if (this.m_TimeCount >= 1f)
            {
                this.delaySecond = (int) this.m_TimeCount;
                this.m_TimeCount -= this.delaySecond;
                BattleMgr.V_ServerTime += this.delaySecond;
            }
        }

        /// <summary>
        /// Creates the repeating timer only if none exists; a second start just logs an error. An
        /// immediate heartbeat is still sent each time this is called.
        /// </summary>
        private void StartSendHeartEveryTime()
        {
            this.m_isRecingHeart = true;
            if (this.m_HeartTimerId != 0)
            {
                Debuger.LogError(new object[] { "已经有了心跳计时器，还要再开新的？" });
            }
            else
            {
                // UpdateHeartTimerCount (0x1388, i.e. 5000) is passed as the timer's second
                // argument, and the returned id is kept so StopSendHeart can delete it.
                this.m_HeartTimerId = TimerHeap.AddTimer(0, UpdateHeartTimerCount, new Action(this.F_SendHeartMsg), 0);
            }
            this.F_SendHeartMsg();
        }

        /// <summary>
        /// Zeroing the id lets a later StartSendHeartEveryTime create a fresh timer.
        /// </summary>
        private void StopSendHeart()
        {
            this.m_isRecingHeart = false;
            this.m_lastRecvHeartDelta = 0f;
            if (this.m_HeartTimerId != 0)
            {
                TimerHeap.DelTimer(this.m_HeartTimerId);
                this.m_HeartTimerId = 0;
            }
        }

        /// <summary>
        /// Must run before any login traffic, since the reply handlers above only receive messages
        /// once they are registered here; each id is paired with the message type it is parsed
        /// into.
        /// </summary>
        public void InitNetEvent()
        {
            MessagePool.GetInstance().F_Register(100108, typeof(ResHeartMessage), new MessagePool.NetMessageCallback(this.F_RecvHeartMessage));
            MessagePool.GetInstance().F_Register(100103, typeof(ResSubstituteMessage), new MessagePool.NetMessageCallback(this.F_OtherLogin));
            MessagePool.GetInstance().F_Register(100106, typeof(ResLoginFailedMessage), new MessagePool.NetMessageCallback(this.F_LoginFalse));
            MessagePool.GetInstance().F_Register(100101, typeof(ResCharacterInfosMessage), new MessagePool.NetMessageCallback(this.F_LoginSucess));
            MessagePool.GetInstance().F_Register(200101, typeof(GmLevelMessage), new MessagePool.NetMessageCallback(this.F_GMLevel));
            MessagePool.GetInstance().F_Register(900001, typeof(ResManagerPostLogMessage), new MessagePool.NetMessageCallback(this.F_ResManagerPostLog));
            MessagePool.GetInstance().F_Register(100105, typeof(ResIOS319PlatformMessage), new MessagePool.NetMessageCallback(this.F_ResIOS319PlatformMessage));
            MessagePool.GetInstance().F_Register(200204, typeof(ResAdultStatusMessage), new MessagePool.NetMessageCallback(this.ResAdultStatusMessage));
            MessagePool.GetInstance().F_Register(103229, typeof(ResVersionUpdateMessage), new MessagePool.NetMessageCallback(this.F_ResVersionUpdate));
        }

        private void F_ResManagerPostLog(Message pInfo)
        {
            if (pInfo is ResManagerPostLogMessage msg)
            {
                Debuger.F_SaveToServer(msg.logfile);
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance and by the delayed timer and alert callbacks
        /// that clear it.
        /// </summary>
        public static bool V_IsErroing = false;
        private const int UpdateHeartTimerCount = 0x1388;
        public bool V_IsShowState = false;
        public bool V_IsChangingAccount = false;
        public bool V_IsEnterGame = false;
        private string m_UserName = string.Empty;
        private string m_Password = string.Empty;
        private string m_PlatformId = string.Empty;
        public bool V_isLogin = false;
        private uint m_HeartTimerId = 0;
        /// <summary>
        /// Started from the in-game socket error path and reset on connect or when the account is
        /// logged in elsewhere.
        /// </summary>
        public AutoRelink m_AutoRelink = new AutoRelink();
        private float m_TimeCount = 0f;
        private bool m_isRecingHeart = false;
        private const uint m_RecvHeartTimeOut = 20;
        private float m_lastRecvHeartDelta = 0f;
        private uint m_errorTimer = 0;
        private bool m_isFocus = true;
        public int V_NetDelayTime = 0;
        private int m_delayNum = 0;
        /// <summary>
        /// -1 means no server day has been recorded yet; see F_NextDayMsgSend.
        /// </summary>
        private int m_iCurDay = -1;
        /// <summary>
        /// Public because F_SocketErrorHandle reads it through LoginMgr's V_NetLogic instance
        /// rather than through this.
        /// </summary>
        public bool V_CloseSocketHandle = false;
        private int delaySecond = 0;
        private int lastTime = 0;
    }
}
