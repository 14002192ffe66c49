/*
 * Handles the network side of character selection and login: F_InitEvent binds server message ids
 * to handlers for login success or failure, character creation results, session id updates,
 * relogin results and kick-out notices. The request methods build create, select or relogin
 * messages. Each stamps two fields computed from LoginMgr's V_innnddd and V_Cuueeet and then
 * increments V_innnddd, so every request uses one counter value. Flags carry state from a request
 * to its reply: m_imCreateing tells F_LoginSuccess that a character was just created, and
 * m_IsReLinke, set by F_ReqReLogin, makes the next login success resume or switch maps instead of
 * doing a fresh entry.
 */
using System;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using MU.UI;
using MU.CoolDown;
using Core.Net.Sockets;
using MU;
using UnityEngine;

namespace MU.Scence.GameSelCharacter.Logic
{
    public class SelNetLogic
    {
        /// <summary>
        /// 是否是重连
        /// </summary>
        private bool m_IsReLinke = false;
        /// <summary>
        /// 是否创建任务
        /// </summary>
        public bool m_imCreateing = false;
        /// <summary>
        /// 创建角色的时间
        /// </summary>
        public long m_CreateRoleTime = 0;
        //当前预览的角色
        public long V_CurrentSelId;
        //在选择角色界面，标记玩家Uid仅仅在选择角色界面使用
        public long V_UserId;
        //记录session
        private string m_SessionId = string.Empty;
        /// <summary>
        /// Holds session ids from update messages that are not from the main server;
        /// F_ReqReLoginAttack sends it over LightSocket.
        /// </summary>
        private string m_SessionIdAttack = string.Empty;

        public SelNetLogic()
        { }

        /// <summary>
        /// Handlers below receive nothing until this runs; each registration ties a message id to
        /// the type it is read as and to its handler.
        /// </summary>
        public void F_InitEvent()
        {
            //登录角色失败
            MessagePool.GetInstance().F_Register(100311, typeof(ResLoginCharacterFailedMessage), F_LoginCharacterFailed);
            //登录成功
            MessagePool.GetInstance().F_Register(100102, typeof(ResLoginSuccessMessage), F_LoginSuccess);

            //创建角色失败
            MessagePool.GetInstance().F_Register(100309, typeof(ResCreateCharacterFailedMessage), F_CreateFailed);

            MessagePool.GetInstance().F_Register(100314, typeof(ResRolesCreateReportToGateMessage), F_RolesCreateReportToGate);

            //SessionId 消息
            MessagePool.GetInstance().F_Register(100001, typeof(ResSessionIdUpdateMessage), SessionChange);

            //无session
            MessagePool.GetInstance().F_Register(100002, typeof(ResSessionIDFailedMessage), SessionFaile);

            //顶号监听
            MessagePool.GetInstance().F_Register(100104, typeof(ResKickoutMessage), F_KickOut);
        }

        void F_LoginCharacterFailed(Message pInfo)
        {
            ResLoginCharacterFailedMessage msg = (ResLoginCharacterFailedMessage)pInfo;
            Debuger.Log("选择角色登陆失败，原因返回：" + msg.reason);
            //提示框
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, delegate(BaseAlert view)
            {
                SystemOneAlert log = (SystemOneAlert)view;
                // The localization key is the prefix with the reason appended, so a reason of 3
                // looks up "selectCharacter_loginCharacterFailed_error3".
                log.F_Refresh(Localization.Get("selectCharacter_loginCharacterFailed_error" + msg.reason), string.Empty);
            }, delegate(EM_AlertType type, object[] param)
            {
                if (param != null && param.Length > 0)
                {
                    bool isok = (bool)param[0];
                    if (isok)
                    {

                    }
                }
            }, false, false);
        }

        void F_KickOut(Message pInfo)
        {
            ResKickoutMessage msg = pInfo as ResKickoutMessage;
            if (msg != null)
            {
                // Net checking and auto-link are stopped and V_CloseSocketHandle is set before the
                // socket is closed.
                LoginMgr.GetInstance().V_NetLogic.F_StopCheckNet();
                LoginMgr.GetInstance().V_NetLogic.F_CleanAutoLink();
                LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = true;
                Core.Net.Sockets.SocketManager.GetInstance().F_CloseSocketCon(false);
                //提示框
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, delegate(BaseAlert view)
                {
                    SystemOneAlert log = (SystemOneAlert)view;
                    log.F_Refresh(msg.reason, string.Empty);
                }, delegate(EM_AlertType type, object[] param)
                {
                    // Login-out cleanup runs only once the player closes the kick-out alert.
                    BattleMgr.GetInstance().F_LoginOutCleanRes(true);
                }, false, false);
            }

        }


        //登陆成功
        void F_LoginSuccess(Message pInfo)
        {
            Debuger.Log("<==收cmd： 100102 ResLoginSuccessMessage");
            // While an account change is in progress, the whole login success is ignored.
            if (LoginMgr.GetInstance().V_NetLogic.V_IsChangingAccount)
            {
                return;
            }
            ResLoginSuccessMessage msg = (ResLoginSuccessMessage)pInfo;
            //临时修改 当前地图资源不存在时进复活点
            if (GameResDownLoadModel.F_IsDownLateRes(msg.mapId))
            {
                msg.mapId = 100001;
                BattleMgr.GetInstance().m_isForceTrans = true;
            }
            if (msg.mapId == 200063)
            {
                SceneMgr.GetInstance().F_SetCurrentMapId(200063);
            }

            // A positive extraPram marks the activity as open; zero or a negative value marks it
            // closed.
            SceneMgr.GetInstance().V_ActivityOpen = (msg.extraPram > 0 ? true : false);
            BattleMgr.GetInstance().V_UserModel.V_ServerId = msg.serverId;

            //检测是否需要开启剧情战斗
            bool playFirstPlot = false;
            string faetureFinish = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.NewerStory);
            // Either an unfinished newer-story setting or a guide that is not obsolete makes the
            // plot decision come from VersionManager; if neither holds, playFirstPlot stays false.
            if ("1" != faetureFinish)
            {
                playFirstPlot = VersionManager.PlayFirstPlot();
            }
            if (!GuideMgr.GetInstance().F_IsGuideObsolete(EM_GuideType.FirstGame))
            {
                playFirstPlot = VersionManager.PlayFirstPlot();
            }
            BattleMgr.GetInstance().V_ShouldPlayFirstPlot = playFirstPlot;

            //创角
            if (m_imCreateing)
            {
                SendUseState.Send(EM_UserStateType.CreatRoleFinish);

                //通知审核服务器 （11. 创角指引完成）
                VersionManager.AddImportantEvent(ImportantEvent.CreatRoleFinish);
            }

            if (m_IsReLinke) //重连
            {
                // Cleared first, so any later login success takes the fresh-entry path unless
                // another relogin is requested.
                m_IsReLinke = false;
                // On the same map the loading steps are completed directly without reloading;
                // otherwise map-change resources are cleaned before entering the new map.
                if (msg.mapId == SceneMgr.GetInstance().V_CurrentMapId)
                {
                    //继续下一步，向服务器发送满血，然后清理自己，将自己添加进去
                    GameLoading.GameLoadingMgr.GetInstance().V_NetLogic.F_LoadingMapSuccess(EM_LoadMapType.ReLinkServer);
                    GameLoading.GameLoadingMgr.GetInstance().V_NetLogic.F_MapAllLoadFinish();
                }
                else
                {
                    Battle.BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
                    SceneMgr.GetInstance().F_EnterOtherFightMap(msg.mapId);
                }
            }
            else
            {
                // A fresh entry clears cooldowns and the horse skill cache before entering the
                // map, so no data from an earlier character remains.
                MU.CoolDown.CoolDownMgr.GetInstance().Clear();

                MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();

                SceneMgr.GetInstance().F_EnterOtherFightMap(msg.mapId);
                // A lower-cased substring match on the phone description decides which push
                // registration is used.
                if (PhoneHelper.GetInstance().GetPhoneMsg().ToLower().Contains("xiaomi"))
                {
                    PhoneHelper.GetInstance().registerXGPush();
                }
                else
                {
                    PhoneHelper.GetInstance().F_InitGeTuiSDK();//初始化推送
                }
            }



            // Runs after both the reconnect and the fresh-entry path.
            DungeonMgr.GetInstance().V_NetLogic.F_RequEliteDungeonMaxId();
        }

        void F_CreateFailed(Message pInfo)
        {
            ResCreateCharacterFailedMessage msg = (ResCreateCharacterFailedMessage)pInfo;

            Debuger.Log("创建角色失败，原因返回：" + msg.reason);
            //提示框
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, delegate(BaseAlert view)
            {
                SystemOneAlert log = (SystemOneAlert)view;
                // Same key pattern as the login failure: the reason is appended to the prefix.
                log.F_Refresh(Localization.Get("selectCharacter_createFailed_error" + msg.reason), string.Empty);
            }, delegate(EM_AlertType type, object[] param)
            {
                if (param != null && param.Length > 0)
                {
                    bool isok = (bool)param[0];
                    if (isok)
                    {

                    }
                }
            }, false, false);
        }

        void F_RolesCreateReportToGate(Message pInfo)
        {
            ResRolesCreateReportToGateMessage msg = (ResRolesCreateReportToGateMessage)pInfo;
            Debuger.Log("创角成功后返回的角色信息,id为" + msg.playerId);
            // The SDK report is made only when a current server item is selected; otherwise the
            // message is just logged.
            if (SelectServerMgr.GetInstance().V_SelectServerMode != null && SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem != null)
            {
                MU.Scence.GameLogin.Model.ServerItem item = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem;
                int serverId = item.serverId;
                string serverName = item.name;
                long playerID = msg.playerId;
                string playerName = msg.playerName;
                // Removes every "s<serverId>." occurrence, e.g. with serverId 12, "s12.Hero"
                // becomes "Hero".
                playerName = playerName.Replace("s"+serverId.ToString() + ".", string.Empty);

                // A newly created role is reported with level 1, VIP 0 and no alliance.
                int roleLevel = 1;
                int VipLevel = 0;
                string AllianceName = "none";
                int AllianceID = 0;
                PhoneHelper.GetInstance().F_SDKCreateRole(serverId, serverName, playerID, playerName, roleLevel, VipLevel, AllianceName, AllianceID, BattleMgr.V_ServerTime);
                SendUseState.Send(EM_UserStateType.CreatRole);
            }
        }

        /// <summary>
        /// 创建角色
        /// </summary>
        public void F_SelectCreateCharacter(string name, byte job)
        {
            // Sex is always sent as 0; en1 and level carry the two values computed from the
            // counter before it is incremented.
            ReqCreateCharacterMessage msg = new ReqCreateCharacterMessage();
            msg.name = name;
            msg.sex = 0;
            msg.job = job;
            msg.en1 = Common.Util.V_en0(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            msg.level = Common.Util.CalcCRC(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            LoginMgr.GetInstance().V_innnddd++;
            // Set before sending so the reply's login success reports the creation.
            m_imCreateing = true;
       
            SocketManager.GetInstance().F_SendMsg(msg);

            // The resource download starts right after the request is sent, without waiting for
            // the server reply.
            GameResDownLoadMgr.GetInstance().F_HwCreatePlayerDownRes(FinshCallBack);//下载资源
        }

        void FinshCallBack()
        { }


        /// <summary>
        /// 选择存在的角色
        /// </summary>
        public void F_SelectChooseCharacter(long id)
        {
            // Remembers the previewed character and saves its id to local settings as the player
            // id.
            V_CurrentSelId = id;
            ReqSelectCharacterMessage msg = new ReqSelectCharacterMessage();
            msg.playerId = id;

            msg.personid = Common.Util.V_en0(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            msg.bef = Common.Util.CalcCRC(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            LoginMgr.GetInstance().V_innnddd++;

            SocketManager.GetInstance().F_SendMsg(msg);
           
            // Cleared so the following login success does not report a character creation.
            m_imCreateing = false;

            DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.PlayerId, id.ToString());

            GameResDownLoadMgr.GetInstance().F_HwCreatePlayerDownRes(FinshCallBack);//下载资源
        }

        /// <summary>
        /// 刷新sessionID
        /// </summary>
        void SessionChange(Message pMsg)
        {
            ResSessionIdUpdateMessage msg = (ResSessionIdUpdateMessage)pMsg;
            // V_IsFromMainServer decides which of the two stored session ids is replaced.
            if (msg.V_IsFromMainServer)
            {
                m_SessionId = msg.sessionId;
            }
            else
            {
                m_SessionIdAttack = msg.sessionId;
            }
        }

        /// <summary>
        /// 重连失败或成功
        /// </summary>
        void SessionFaile(Message pMsg)
        {
            ResSessionIDFailedMessage msg = pMsg as ResSessionIDFailedMessage;

            //重连失败回到登陆
            if (!msg.success)
            {
                // A failed relogin drops the reconnect flag and, once the alert is closed, runs
                // the login-out cleanup.
                m_IsReLinke = false;
                //重连失败提示框
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, delegate(BaseAlert view)
                {
                    SystemOneAlert log = (SystemOneAlert)view;
                    log.F_Refresh(Localization.Get("login_SessionFail"), string.Empty);
                }, delegate(EM_AlertType type, object[] param)
                {
                    BattleMgr.GetInstance().F_LoginOutCleanRes(true);
                }, false, false);
            }
            else
            {
                //重连onlinetime之前通过该变量判断是否处于队伍，那时队伍数据还不存在，判断不正确会显示队伍确认窗口，现发前端重连包验证队伍过了再显示队伍确认窗口
                if (WinDungeonEnterConfirm.V_DungeonId > 0)
                {
                    TeamMgr.GetInstance().V_Model.F_ClearReceiveConfirmTeamMems();
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinDungeonEnterConfirm, true, view => 
                    { 
                        WinDungeonEnterConfirm win =view as WinDungeonEnterConfirm;
                        if (win != null)
                        {
                            win.F_Init(WinDungeonEnterConfirm.V_DungeonId, WinDungeonEnterConfirm.V_Type);
                        }
                    }, true, false, false);
                }
            }

        }
        /// <summary>
        /// Clears only the main session id; afterwards F_ReqReLogin(true) returns without sending.
        /// </summary>
        public void F_ResetSession() {
            m_SessionId = string.Empty;
        }

        /// <summary>
        /// 向服务器传sessionID 进行重连验证
        /// </summary>
        public void F_ReqReLogin(bool pCheckBlock = false)
        {
            // With pCheckBlock false, a request is sent even when the stored session id is empty.
            if (pCheckBlock && string.IsNullOrEmpty(m_SessionId)) return;

            //重连需要清空未发出的请求
            LoginMgr.GetInstance().V_NetLogic.F_ReqFirst();

            // Set before sending so the reply's login success is handled as a reconnect.
            m_IsReLinke = true;
            ReqLoginForSessionIDMessage msg = new ReqLoginForSessionIDMessage();
            msg.sessionId = m_SessionId;
            msg.sId = Common.Util.V_en0(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            msg.kId = Common.Util.CalcCRC(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            LoginMgr.GetInstance().V_innnddd++;

            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqReLoginAttack()
        {
            // Unlike F_ReqReLogin, this does not set m_IsReLinke or clear pending requests, and it
            // sends the other session id over LightSocket.
            ReqLoginForSessionIDMessage msg = new ReqLoginForSessionIDMessage();
            msg.sessionId = m_SessionIdAttack;
            msg.sId = Common.Util.V_en0(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            msg.kId = Common.Util.CalcCRC(LoginMgr.GetInstance().V_innnddd, LoginMgr.GetInstance().V_Cuueeet);
            // Uses the same shared counter as the other requests.
            LoginMgr.GetInstance().V_innnddd++;

            LightSocket.F_GetInstance().F_Send(msg, false);
        }



    }
}
