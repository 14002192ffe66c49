/*
 * Shows and drives the bag's secondary-password lock screen. On Start it wires the five buttons,
 * initialises against the bag model, binds the LockState event and runs one refresh, so the labels
 * and button visibility match the model before any event arrives. Set, change, clear and unlock
 * each open the password window and set it up once it is shown. Lock instead asks for confirmation
 * through a two-button alert. OnEnable hides the bag's pack, gold info and clear-up button
 * whenever the panel becomes active.
 */
using UnityEngine;
using static Core.MVC.Notifier;
using Core.MVC;
using Core.Panel;
using MU.Define;
using MU.Data.Net;
using MU.Bag;

namespace MU.UI
{
    public class PanelLock : BaseTabPanel
    {
        #region UIField

        [SerializeField]
        private UILabel m_LblPasswordState;

        [SerializeField]
        private UILabel m_LblLockState;

        [SerializeField]
        private UIButton m_btnSetPassword;

        [SerializeField]
        private UIButton m_btnChangePassword;

        [SerializeField]
        private UIButton m_btnClearPassword;

        [SerializeField]
        private UIButton m_btnUnlockPassword;

        [SerializeField]
        private UIButton m_btnLockPassword;

        [SerializeField]
        private GameObject m_GOSet;

        [SerializeField]
        private GameObject m_GOLock;

        #endregion

        #region Data Define
        /// <summary>
        /// Cached copy of the model's lock question, refreshed on each LockState event; above zero
        /// counts as a password being set, and the change and clear windows receive this cached
        /// value.
        /// </summary>
        private int m_LockQuestion = 0;
        private bool m_LockState = false; //是否开启二级密码权限

        #endregion
        public PanelLock()
            : base()
        {

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void OnEnable()
        {
            WinBag winBag = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag) as WinBag;
            if(winBag != null)
            {
                winBag.F_ShowBagPack(false);
                winBag.F_SetGoldInfoShow(false);
                winBag.F_ShowClearUpBtn(false);
            }
        }

        private void Start()
        {
            EventDelegate.Add(m_btnSetPassword.onClick, OnClickSetPassword);
            EventDelegate.Add(m_btnChangePassword.onClick, OnClickChangePassword);
            EventDelegate.Add(m_btnClearPassword.onClick, OnClickClearPassword);
            EventDelegate.Add(m_btnUnlockPassword.onClick, OnClickUnlockPassword);
            EventDelegate.Add(m_btnLockPassword.onClick, OnClickLockPassword);

            // Init is given the bag model before BindModel registers the handler, and the direct
            // refresh that follows covers whatever state the model already held before the
            // binding.
            Init(BagMgr.GetInstance().V_BagModel);
            BindModel(EM_BagEventType.LockState, OnRefreshLockState);
            OnRefreshLockState();
        }

        /// <summary>
        /// Ignores pParams and reads both values straight from the model, so any LockState
        /// notification yields the same result regardless of its arguments.
        /// </summary>
        void OnRefreshLockState(params object[] pParams)
        {
            m_LockState = BagMgr.GetInstance().V_BagModel.V_LockState;
            m_LockQuestion = BagMgr.GetInstance().V_BagModel.V_LockQuestion;

            // Exactly one of lock and unlock is visible: locked shows unlock, unlocked shows lock.
            m_btnLockPassword.gameObject.SetActive(!m_LockState);
            m_btnUnlockPassword.gameObject.SetActive(m_LockState);

            // The set group appears only when nothing is configured, e.g. state false and question
            // 0; state false with question 3, or any locked state, shows the lock group instead.
            var b = m_LockState == false && m_LockQuestion == 0;
            m_GOSet.SetActive(b);
            m_GOLock.SetActive(!b);

            m_LblLockState.text = m_LockState ? Localization.Get("design_security_islock_label") : Localization.Get("design_security_isnotlock_label");
            m_LblPasswordState.text = m_LockQuestion > 0 ? Localization.Get("design_security_isset_label") : Localization.Get("design_security_isnotset_label");

        }
        #region ButtonEvent
        void OnClickSetPassword()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPassword, true, (w) =>
            {
                var win = w as WinPassword;
                // Unity's bool conversion skips the setup when the shown window is not a
                // WinPassword or has been destroyed.
                if (win)
                {
                    win.RefreshSetPassword();
                }
            });
        }

        void OnClickChangePassword()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPassword, true, (w) =>
            {
                var win = w as WinPassword;
                if (win)
                {
                    // Passes the question as of the last refresh, not a fresh read from the model.
                    win.RefreshChangePassword(m_LockQuestion);
                }
            });
        }

        void OnClickClearPassword()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPassword, true, (w) =>
            {
                var win = w as WinPassword;
                if (win)
                {
                    win.RefreshClearPassword(m_LockQuestion);
                }
            });
        }

        void OnClickUnlockPassword()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinPassword, true, (w) =>
            {
                var win = w as WinPassword;
                if (win)
                {
                    win.RefreshUnlockPassword();
                }
            });
        }

        void OnClickLockPassword()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,
                (view) =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        alert.F_Refresh(Localization.Get("design_security_lockconfirm"), string.Empty, string.Empty, string.Empty, 0);
                    }
                },
                (type, param) =>
                {
                    // The lock request is sent only when the first callback parameter is true; a
                    // null or empty parameter array leaves the state unchanged.
                    if (param != null && param.Length > 0)
                    {
                        bool d = (bool)param[0];
                        if (d)
                        {
                            BagMgr.GetInstance().V_BagpackNetLogic.F_ReqLockMessage();
                        }
                    }
                });
        }
        #endregion

        /// <summary>
        /// Accepts the message but does nothing with it; the panel's display comes only from
        /// OnRefreshLockState.
        /// </summary>
        public void F_Refresh(ResCrossMineInfoMessage msg)
        {

        }
    }
}
