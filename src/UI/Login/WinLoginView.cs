/*
 * Fills the login window from the saved name, the version string and the current server, keeps the
 * server label in step with UpdateCurServer events, and on login checks the input before handing
 * it to the net logic. Start wires the button and the password field's submit to the same handler,
 * shows the current server at once, then again when the server list request answers. V_logining on
 * the shared account model blocks a second login while one is pending, and Start clears it.
 */
using System;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;
using MU.Scence.GameResDownLoad;

namespace UI.Login
{
    /// <summary>
    /// 登陆界面 (EM_WinType.LoginView, Login/WinLogin): account and password, the chosen server
    /// (from the server list SelectServerMgr fetches), the server choice window, and the login
    /// button, which connects through LoginNetLogic.F_UserLogin.
    /// </summary>
    public class WinLoginView : BaseWindow
    {
        [SerializeField]
        private UIInput m_InputUser;
        [SerializeField]
        private UIInput m_InputPwd;
        [SerializeField]
        private UIButton m_BtnLogin;
        [SerializeField]
        private UIButton m_BtnSelectServer;
        [SerializeField]
        private UILabel m_TxtServerName;
        [SerializeField]
        private UISprite m_ServerState;
        [SerializeField]
        private UILabel m_TxtVersion;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.LoginView;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            Init(SelectServerMgr.GetInstance().V_SelectServerMode);
            BindModel(EM_SelectServerEventType.UpdateCurServer, OnUpdateCurServer);
            EventDelegate.Add(m_BtnLogin.onClick, F_OnClickLogin);
            EventDelegate.Add(m_BtnSelectServer.onClick, F_OnClickSelectServer);
            // Pressing submit in the password field logs in just like the button, so both go
            // through the same V_logining guard.
            EventDelegate.Add(m_InputPwd.onSubmit, F_OnClickLogin);

            string lastName = DBMgr.GetInstance().V_SettingConfigDB.F_GetSettingValue(EM_SettingConstant.LoginName);
            if (!string.IsNullOrEmpty(lastName))
            {
                m_InputUser.value = lastName;
            }
            m_TxtVersion.text = GameResDownLoadMgr.GetInstance().V_DownLoadModel.GetVersionString();
            // Clearing the flag here keeps a value left set from an earlier attempt from blocking
            // every later click on login.
            LoginMgr.GetInstance().V_AccoutInfo.V_logining = false;
            RefreshServer();
            SelectServerMgr.GetInstance().F_GetServerList(delegate (string error)
            {
                if (!string.IsNullOrEmpty(error))
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { error }, false, true);
                }
                // Refreshes whether or not the request failed; an error is only shown as a tip,
                // and the label keeps whatever server the model holds.
                RefreshServer();
            });
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_SelectServerEventType.UpdateCurServer, OnUpdateCurServer);
            base.OnDestroy();
        }

        private void OnUpdateCurServer(params object[] pArgs)
        {
            RefreshServer();
        }

        private void RefreshServer()
        {
            ServerItem item = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem;
            if (item == null)
            {
                m_TxtServerName.text = Localization.Get("login_noSelectServer");
                m_ServerState.gameObject.SetActive(false);
                return;
            }
            m_TxtServerName.text = item.name;
            m_ServerState.gameObject.SetActive(true);
            // State 5 shares the sprite of state 4; state 2, say, looks up key
            // selectServer_state2, and the localized text is used as the sprite name.
            m_ServerState.spriteName = Localization.Get("selectServer_state" + (item.state == 5 ? 4 : item.state));
        }

        /// <summary>
        /// 登录：账号不能为空；登录中不重复发起
        /// </summary>
        public void F_OnClickLogin()
        {
            AccoutModle account = LoginMgr.GetInstance().V_AccoutInfo;
            if (account.V_logining)
            {
                return;
            }
            string user = m_InputUser.value == null ? string.Empty : m_InputUser.value.Trim();
            // An empty account still passes when the account model already holds a token.
            if (string.IsNullOrEmpty(user) && string.IsNullOrEmpty(account.V_Token))
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("login_inputAccount") }, false, true);
                return;
            }
            if (SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem == null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { Localization.Get("login_noSelectServer") }, false, true);
                return;
            }
            // Set before the request goes out, so a second click or submit returns at the guard
            // above.
            account.V_logining = true;
            // The password is sent untrimmed, with null turned into an empty string.
            LoginMgr.GetInstance().V_NetLogic.F_UserLogin(user, true, m_InputPwd.value ?? string.Empty, account.V_PlatForm);
        }

        public void F_OnClickSelectServer()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSelectSever, false);
        }
    }
}
