/*
 * A confirm/cancel dialog that can also count down and act on its own. F_OpenAlertPar takes an
 * optional countdown and mode and starts a one-second TimerHeap timer. Each OnTimer tick rewrites
 * a button label and, at zero, confirms, cancels or just closes. F_Refresh sets the texts and an
 * optional reminder toggle. A full-size mask built in Awake closes the alert when clicked unless
 * V_HideCloseMask is set. Button and timer closes go through the OnClickCloseBtn override, which
 * records a ticked reminder, while a mask click calls the base close directly.
 */
using System;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Define;
using MU.Task;
using UnityEngine;

namespace MU.UI {
    public class SystemTwoAlert : BaseAlert {

        [SerializeField]
        private UILabel m_txt_title;
        [SerializeField]
        private UILabel m_txt_desc;
        [SerializeField]
        private UIButton m_btn_sure;
        [SerializeField]
        private UIButton m_btn_cancel;
        [SerializeField]
        private UILabel m_txt_sure;
        [SerializeField]
        private UILabel m_txt_cancel;
        [SerializeField] private UIToggle m_Remind;

        /// <summary>
        /// 0 means no timer is running; ClearTimer resets it to 0.
        /// </summary>
        private uint m_TimerId;
        private int m_CountDown;
        /// <summary>
        /// When the countdown ends, 0 auto-confirms, 1 auto-cancels and 2 closes without setting a
        /// result; any other value only stops the timer.
        /// </summary>
        private int m_TimeOverType;
        private string m_StringConfirm;
        private string m_StringCancel;

        private bool m_hideCloseMask;
        /// <summary>
        /// Reminder id from F_Refresh; 0 means the reminder toggle is hidden and nothing is
        /// recorded on close.
        /// </summary>
        private int m_iRemindId;
        public bool V_HideCloseMask { get { return m_hideCloseMask; } set { m_hideCloseMask = value; } }

        protected override void Awake() {
            base.Awake();

            ShowThirdLevelWindowEffect();

            m_txt_sure.text = Localization.Get("design_alert_confirm");
            m_txt_cancel.text = Localization.Get("design_alert_cancel");

            AddCloseCollision();
        }

        private void AddCloseCollision() {
            GameObject go = new GameObject("CloseMask");
            if (go != null) {
                go.layer = LayerMask.NameToLayer("UI");
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                UIWidget widget = go.AddComponent<UIWidget>();
                BoxCollider boxCollider = go.AddComponent<BoxCollider>();
                UIEventTrigger eventTrigger = go.AddComponent<UIEventTrigger>();

                if (boxCollider != null && widget != null && eventTrigger != null) {
                    widget.width = (int)BaseAlert.m_SecondLevelMaskWH.x;
                    widget.height = (int)BaseAlert.m_SecondLevelMaskWH.y;
                    // Negative depth keeps the mask drawn behind the dialog's own widgets.
                    widget.depth = -10;
                    boxCollider.size = BaseAlert.m_SecondLevelMaskWH;
                    EventDelegate.Add(eventTrigger.onClick, OnClickCloseBtn2);
                }
            }
        }

        private void OnClickCloseBtn2() {
            // Mask clicks are ignored while V_HideCloseMask is set; this path skips the reminder
            // check in the OnClickCloseBtn override.
            if (V_HideCloseMask) {
                return;
            }
            base.OnClickCloseBtn();
        }

        protected override void Start() {
            EventDelegate.Add(m_btn_sure.onClick, OnClickSure);
            EventDelegate.Add(m_btn_cancel.onClick, OnClickCancel);
            base.Start();
        }

        protected override void OnDestroy() {
            // Removes the timer so OnTimer is not called on a destroyed alert.
            ClearTimer();
            base.OnDestroy();
        }
        #region IBaseAlert
        public override EM_AlertType F_GetAlertType() {
            return EM_AlertType.SystemTwoAlert;
        }

        public override bool F_CheckCanOpen() {
            return true;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun) {
            if (pPar != null && pPar.Length >= 2) {
                // Both values are unboxed straight to int, so they must be passed as boxed ints or
                // the cast throws.
                m_CountDown = (int)pPar[0];
                m_TimeOverType = (int)pPar[1];

                if (m_TimeOverType == 0) {
                    m_StringConfirm = Localization.Get("design_alert_confirm_countdown");
                }
                else if (m_TimeOverType == 1) {
                    m_StringCancel = Localization.Get("design_alert_cancel_countdown");
                }

                // The first tick runs after a 0 delay and then every 1000, and that first tick
                // already decrements. For example, a countdown of 5 shows 4 at once and acts on
                // the fifth tick.
                m_TimerId = TimerHeap.AddTimer(0, 1000, OnTimer);
            }

            if (pCloseCallBackFun != null) {
                m_CloseCallBack += pCloseCallBackFun;
            }
        }
        #endregion

        #region UI 响应

        private void OnTimer() {
            m_CountDown--;

            if (m_TimeOverType == 0) {
                // m_StringConfirm is the format template, with {0} for the seconds left. A custom
                // pConfirm from F_Refresh replaces it, so whichever of F_Refresh and
                // F_OpenAlertPar runs last sets the template.
                m_txt_sure.text = string.Format(m_StringConfirm, m_CountDown);
                if (m_CountDown <= 0) {
                    OnClickSure();
                }
            }
            else if (m_TimeOverType == 1) {
                m_txt_cancel.text = string.Format(m_StringCancel, m_CountDown);
                if (m_CountDown <= 0) {
                    OnClickCancel();
                }
            }
            // 带有倒计时关闭界面的
            else if (m_TimeOverType == 2) {
                if(m_CountDown <= 0)
                    OnClickCloseBtn();
            }

            // Stops the timer once the count reaches zero in every mode, unknown mode values
            // included.
            if (m_CountDown <= 0) {
                ClearTimer();
            }
        }

        private void ClearTimer() {
            if (m_TimerId > 0) {
                TimerHeap.DelTimer(m_TimerId);
            }

            m_TimerId = 0;
        }

        private void OnClickSure() {
            OnClickCloseBtn();
            m_RetStr = new object[] { true };
        }

        private void OnClickCancel() {
            OnClickCloseBtn();
            m_RetStr = new object[] { false };
        }

        #endregion

        #region public method

        public void F_Refresh(string pDesc, string pTitle = "", string pConfirm = "", string pCancel = "",int iRemindId = 0) {
            if (!string.IsNullOrEmpty(pTitle)) {
                m_txt_title.text = pTitle;
            }
            if (!string.IsNullOrEmpty(pConfirm)) {
                m_txt_sure.text = m_StringConfirm = pConfirm;
            }
            if (!string.IsNullOrEmpty(pCancel)) {
                m_txt_cancel.text = m_StringCancel = pCancel;
            }
            // pDesc must not be null; literal backslash-n sequences in it become real line breaks.
            m_txt_desc.text = pDesc.Replace("\\n", "\n");
            if (iRemindId > 0) {
                m_iRemindId = iRemindId;
                m_Remind.gameObject.SetActive(true);
                // A reused alert starts with the reminder unticked.
                m_Remind.Set(false);
                m_Remind.value = false;
            } else {
                m_iRemindId = 0;
                m_Remind.gameObject.SetActive(false);
            }
        }

        protected override void OnClickCloseBtn() {
            // Records the reminder only when one was requested and the toggle is ticked, before
            // the base close runs.
            if (m_iRemindId > 0 && m_Remind.value) {
                TaskMgr.GetInstance().v_model.V_TaskRemind.F_Remind(m_iRemindId);
            }
            base.OnClickCloseBtn();
        }

        #endregion
    }
}
