/*
 * Shows the player's profile and the account's third-party binding state, and starts the bind,
 * unbind, role change and account change flows. Start wires every button to its handler, draws the
 * state once through RefreshBindState, and subscribes that same method to the
 * RefreshAccountBindState event; OnDestroy removes the subscription. The binding flags and bound
 * names are read from LoginMgr's account info on every access, so each refresh shows current
 * values. Unbinding, changing role and changing account each show a two-button alert first and act
 * only on the result passed to its callback.
 */
using UnityEngine;
using Core.Panel;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.Common;
using MU.UI;
using MU.Scence.GameLogin;
using MU.Tool;
using MU.Entity;
using static Core.MVC.Notifier;
using MU.Task;
using MU.Scence;
using MU.Data.Config;

public class PanelAccountSet : BaseTabPanel
{
    [SerializeField]
    UISprite m_PlayerIcon;
    [SerializeField]
    UILabel m_PlayerName;
    [SerializeField]
    UISprite m_PlayerLevel_Icon;
    [SerializeField]
    UILabel m_PlayerLevel;
    [SerializeField]
    UILabel m_PlayerServer;
    [SerializeField]
    UILabel m_AccountStatus;

    [SerializeField]
    UIButton m_Btn_FBBind;
    [SerializeField]
    UIButton m_Btn_FBUnbind;
    [SerializeField]
    UIButton m_Btn_GPBind;
    [SerializeField]
    UIButton m_Btn_GPUnbind;
    [SerializeField]
    UIButton m_Btn_GCBind;
    [SerializeField]
    UIButton m_Btn_GCUnbind;
    [SerializeField]
    UIButton m_Btn_FBLike;
    [SerializeField]
    UIButton m_button1;
    [SerializeField]
    UIButton m_button2;

    [SerializeField]
    UILabel m_Lbl_Email_FB;
    [SerializeField]
    UILabel m_Lbl_Email_GC;
    [SerializeField]
    UILabel m_Lbl_Email_GP;
    [SerializeField]
    GameObject m_goRec;

    [SerializeField]
    GameObject m_GoFaceBook;
    [SerializeField]
    GameObject m_GoGooglePlay;
    [SerializeField]
    GameObject m_GoGameCenter;

    /// <summary>
    /// Read on every access rather than cached, so the panel always uses the current user model.
    /// </summary>
    MU.Entity.User m_User
    {
        get { return BattleMgr.GetInstance().V_UserModel; }
    }

    string FBBindAccount
    {
        get { return LoginMgr.GetInstance().V_AccoutInfo.V_FaceBookBindName; }
    }

    string GCBindAccount
    {
        get { return LoginMgr.GetInstance().V_AccoutInfo.V_GameCenterBindName; }
    }

    string GPBindAccount
    {
        get { return LoginMgr.GetInstance().V_AccoutInfo.V_GooglePlayBindName; }
    }

    bool IsFaceBookBind
    {
        get { return LoginMgr.GetInstance().V_AccoutInfo.V_isFaceBookBind; }
    }

    bool IsGooglePlayBind
    {
        get { return LoginMgr.GetInstance().V_AccoutInfo.V_isGPBind; }
    }

    /// <summary>
    /// Always returns false, so the Game Center bind button stays shown, the unbind button stays
    /// hidden and the label keeps the default text. GCUnbind therefore does nothing.
    /// </summary>
    bool IsGameCenterBind
    {
        get
        {
           return false;
        }
    }

    /// <summary>
    /// RefreshBindState runs once here and again whenever the event fires. The handler passed to
    /// AddEventHandler must be the same one removed in OnDestroy.
    /// </summary>
    void Start()
    {
        EventDelegate.Add(m_Btn_FBBind.onClick, FBBind);
        EventDelegate.Add(m_Btn_FBUnbind.onClick, FBUnbind);
        EventDelegate.Add(m_Btn_GPBind.onClick, GPBind);
        EventDelegate.Add(m_Btn_GPUnbind.onClick, GPUnbind);
        EventDelegate.Add(m_Btn_GCBind.onClick, GCBind);
        EventDelegate.Add(m_Btn_GCUnbind.onClick, GCUnbind);
        EventDelegate.Add(m_Btn_FBLike.onClick, FBLick);
        EventDelegate.Add(m_button1.onClick, OnClick1);
        EventDelegate.Add(m_button2.onClick, OnClick2);
        RefreshBindState();
        EventMgr.GetInstance().AddEventHandler(EM_EventType.RefreshAccountBindState.ToString(), RefreshBindState);
    }

    /// <summary>
    /// Opens the address stored as the string value of global config 80561. It does nothing when
    /// the entry is missing or its string is empty. OnClick2 does the same with entry 80562.
    /// </summary>
    void OnClick1()
    {
        CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(80561);
        if (global != null && !string.IsNullOrEmpty(global.q_string_value))
        {
            Application.OpenURL(global.q_string_value);
        }
    }
    void OnClick2()
    {
        CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(80562);
        if (global != null && !string.IsNullOrEmpty(global.q_string_value))
        {
            Application.OpenURL(global.q_string_value);
        }
    }
    /// <summary>
    /// Unsubscribes so the event manager no longer calls RefreshBindState on a destroyed panel.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventMgr.GetInstance().RemoveEventHandler(EM_EventType.RefreshAccountBindState.ToString(), RefreshBindState);
    }

    /// <summary>
    /// Takes params so it can serve as the event handler, and the arguments are ignored. Each
    /// bind/unbind pair is driven by opposite values of the same flag, so exactly one button of a
    /// pair is active.
    /// </summary>
    private void RefreshBindState(params object[] args)
    {
        m_Btn_FBBind.gameObject.SetActive(!IsFaceBookBind);
        m_Btn_FBUnbind.gameObject.SetActive(IsFaceBookBind);
        m_Btn_GPBind.gameObject.SetActive(!IsGooglePlayBind);
        m_Btn_GPUnbind.gameObject.SetActive(IsGooglePlayBind);
        m_Btn_GCBind.gameObject.SetActive(!IsGameCenterBind);
        m_Btn_GCUnbind.gameObject.SetActive(IsGameCenterBind);
        // All three labels are first reset to white and the shared default text, and then only the
        // bound providers get their account name, so an unbound provider never keeps a stale name.
        m_Lbl_Email_FB.color = m_Lbl_Email_GC.color = m_Lbl_Email_GP.color = Color.white;

        m_Lbl_Email_FB.text = m_Lbl_Email_GC.text = m_Lbl_Email_GP.text = Localization.Get("design_system_account_14");
        if (IsFaceBookBind)
        {
            m_Lbl_Email_FB.text = FBBindAccount;
        }
        if (IsGooglePlayBind)
        {
            m_Lbl_Email_GP.text = GPBindAccount;
        }
        if (IsGameCenterBind)
        {
            m_Lbl_Email_GC.text = GCBindAccount;
        }

        // The icon sprite name is built from the numeric real job; for example, job 3 gives
        // head_3.
        m_PlayerIcon.spriteName = string.Format("head_{0}", (int)m_User.F_GetRealJob());
        m_PlayerName.text = m_User.V_Name;
        m_PlayerServer.text = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.name;

        // A level above the value from Util.F_GetHeightLevel is shown as the excess, in a
        // different format. Example: with a threshold of 400, level 412 shows 12 with
        // design_system_account_23, while level 400 or lower shows the level itself with
        // design_system_account_24.
        int height = Util.F_GetHeightLevel();
        if (m_User.V_Level > height)
        {
            m_PlayerLevel.text = Localization.Format("design_system_account_23", m_User.V_Level - height);
        }
        else
        {
            m_PlayerLevel.text = Localization.Format("design_system_account_24", m_User.V_Level);
        }

        // m_goRec is visible only while no provider is bound. Binding any one provider hides it
        // and switches the status text.
        if (IsFaceBookBind || IsGooglePlayBind || IsGameCenterBind)
        {
            m_goRec.SetActive(false);
            m_AccountStatus.text = Localization.Get("design_system_account_3");
        }
        else
        {
            m_goRec.SetActive(true);
            m_AccountStatus.text = Localization.Get("design_system_account_4");
        }

        // The Facebook and Google Play sections are always shown and the Game Center section is
        // always hidden, whatever the binding state.
        m_GoFaceBook.SetActive(true);
        m_GoGooglePlay.SetActive(true);
        m_GoGameCenter.SetActive(false);
    }

    /// <summary>
    /// The bind handlers call the SDK directly, without a confirmation alert. This panel redraws
    /// through RefreshBindState when the RefreshAccountBindState event is raised.
    /// </summary>
    private void FBBind()
    {
        PhoneHelper.GetInstance().F_HWSDKBindFacebook();
    }

    /// <summary>
    /// Does nothing unless Facebook is bound. The SDK unbind call runs only when the alert callback
    /// gets a non-empty array whose first element is true. A null or empty array, or false, leaves
    /// the binding as it is. GPUnbind and GCUnbind follow the same steps.
    /// </summary>
    private void FBUnbind()
    {
        if (IsFaceBookBind)
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    string msg = Localization.Get("design_AccountUnbind_Confirm");
                    alert.F_Refresh(msg, string.Empty, string.Empty, string.Empty, 0);
                }
            }, (type, b) =>
            {
                if (b != null && b.Length > 0)
                {
                    bool result = (bool)b[0];
                    if (result)
                    {
                        PhoneHelper.GetInstance().F_HWSDKUnBindFacebook();
                    }
                }
            });
        }
    }

    private void GPBind()
    {
        PhoneHelper.GetInstance().F_HWSDKBindGooglePlay();
    }

    private void GPUnbind()
    {
        if (IsGooglePlayBind)
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    string msg = Localization.Get("design_AccountUnbind_Confirm");
                    alert.F_Refresh(msg, string.Empty, string.Empty, string.Empty, 0);
                }
            }, (type, b) =>
            {
                if (b != null && b.Length > 0)
                {
                    bool result = (bool)b[0];
                    if (result)
                    {
                        PhoneHelper.GetInstance().F_HWSDKUnBindGooglePlay();
                    }
                }
            });
        }
    }

    private void GCBind()
    {
        PhoneHelper.GetInstance().F_HWSDKBindGameCenter();
    }

    private void FBLick()
    {
        PhoneHelper.GetInstance().F_FacebookLikeUs();
    }

    private void GCUnbind()
    {
        if (IsGameCenterBind)
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
            {
                SystemTwoAlert alert = view as SystemTwoAlert;
                if (alert != null)
                {
                    string msg = Localization.Get("design_AccountUnbind_Confirm");
                    alert.F_Refresh(msg, string.Empty, string.Empty, string.Empty, 0);
                }
            }, (type, b) =>
            {
                if (b != null && b.Length > 0)
                {
                    bool result = (bool)b[0];
                    if (result)
                    {
                        PhoneHelper.GetInstance().F_HWSDKUnBindGameCenter();
                    }
                }
            });
        }
    }

    /// <summary>
    /// After confirmation the steps run in order: the system settings window closes, the role
    /// change starts, the dungeon panels and dungeon type are reset, and the current task is marked
    /// breakable just before F_BreakCurTask is called on it.
    /// </summary>
    public void OnChangeRole()
    {
        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
        {
            SystemTwoAlert alert = (SystemTwoAlert)view;
            // The prompt text comes from system message 125002. If that entry is missing, the
            // alert is shown without refreshed text.
            CSystemmessage message = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(125002);
            if (message != null)
            {
                alert.F_Refresh(message.q_system_message, string.Empty, string.Empty, string.Empty);
            }
        }, (type, b) =>
        {
            if (b != null && b.Length > 0)
            {
                bool result = (bool)b[0];
                if (result)
                {
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinSystemSet);
                    BattleMgr.GetInstance().F_ChangeRole();

                    // The main view may not be open, so the dungeon panels are touched only when
                    // F_GetWindowByType returns a MainUIView.
                    MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                    if (mainView)
                    {
                        mainView.V_DungeonDetail.gameObject.SetActive(false);
                        mainView.CloseDungeonRoundInfoPanel();
                    }
                    DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.None;
                    TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
                    TaskMgr.GetInstance().v_net.F_BreakCurTask();
                }
            }
        });
    }

    /// <summary>
    /// An account with any binding goes straight to the login choice. An unbound account first gets
    /// the OnNotBindConfirm prompt.
    /// </summary>
    public void OnChangeAccount()
    {
        if (IsFaceBookBind || IsGooglePlayBind || IsGameCenterBind)
        {
            OnLoginConfirm();
        }
        else
        {
            OnNotBindConfirm();
        }

    }

    /// <summary>
    /// A true result from the alert starts the Google Play login and any other result starts the
    /// Facebook login, so the two buttons pick the provider.
    /// </summary>
    private void OnLoginConfirm()
    {
        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
        {
            SystemTwoAlert alert = (SystemTwoAlert)view;
            if (alert != null)
            {
                string msg = Localization.Get("design_system_account_16");
                alert.F_Refresh(msg, string.Empty, Localization.Get("design_system_account_20"), Localization.Get("design_system_account_18"));
            }
        }, (type, b) =>
        {
            if (b != null && b.Length > 0)
            {
                bool result = (bool)b[0];
                if (result)
                {
                    PhoneHelper.GetInstance().F_HwSDKGooglePlayLogin();
                }
                else
                {
                    PhoneHelper.GetInstance().F_HwSDKFacebookLogin();
                }
            }
        }, false);
    }

    /// <summary>
    /// Only a false result leads on to OnLoginConfirm. A true result closes the prompt with no
    /// further action.
    /// </summary>
    private void OnNotBindConfirm()
    {
        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
        {
            SystemTwoAlert alert = (SystemTwoAlert)view;
            if (alert != null)
            {
                string msg = Localization.Get("design_system_account_17");
                alert.F_Refresh(msg, string.Empty, Localization.Get("design_system_account_22"), Localization.Get("design_system_account_21"));
            }
        }, (type, b) =>
        {
            if (b != null && b.Length > 0)
            {
                bool result = (bool)b[0];
                if (!result)
                {
                    OnLoginConfirm();
                }
            }
        }, false);
    }

    public void OnClickFacebook()
    {
    }
}
