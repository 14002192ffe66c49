/*
 * A confirm/cancel dialog with an extra toggle. F_Refresh fills the texts, and OnToggleTip keeps
 * the toggle's state in m_thirdItemChoose. Either button closes the alert and leaves a result
 * array holding the button choice and that toggle state.
 */
using System;
using MU;
using MU.Define;
using MU.Property;
using UnityEngine;

namespace MU.UI {
    public class SystemThirdAlert : Core.Panel.BaseAlert {

        [SerializeField]
        private UILabel m_txt_title;
        [SerializeField]
        private UILabel m_txt_desc;
        [SerializeField]
        private UIToggle m_toggle_thirdDesc;
        [SerializeField]
        private UILabel m_txt_thirdDesc;
        [SerializeField]
        private UIButton m_btn_sure;
        [SerializeField]
        private UIButton m_btn_cancel;
        [SerializeField]
        private UITable m_Table;
        /// <summary>
        /// Current toggle state, kept in step by OnToggleTip and F_SetToggleValue and reported as
        /// the second result element.
        /// </summary>
        private bool m_thirdItemChoose;

        protected override void Start() {
            EventDelegate.Add(m_toggle_thirdDesc.onChange, OnToggleTip);
            EventDelegate.Add(m_btn_sure.onClick, ConSumeSure);
            EventDelegate.Add(m_btn_cancel.onClick, ConsumeCancel);
            base.Start();
        }
        #region IBaseAlert
        public override EM_AlertType F_GetAlertType() {
            return EM_AlertType.SystemThirdAlert;
        }

        public override bool F_CheckCanOpen() {
            return true;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun) {
            if (pCloseCallBackFun != null) {
                m_CloseCallBack += pCloseCallBackFun;
            }
        }
        #endregion

        #region public method
        private void ConSumeSure() {
            OnClickCloseBtn();
            // The result is {true, toggle state}; the cancel button below gives {false, toggle
            // state}.
            m_RetStr = new object[] { true, m_thirdItemChoose };
        }

        private void ConsumeCancel() {
            OnClickCloseBtn();
            m_RetStr = new object[] { false, m_thirdItemChoose };
        }

        private void OnToggleTip() {
            // With no firing toggle in UIToggle.current, the stored choice is left unchanged.
            if (UIToggle.current != null) {
                if (UIToggle.current.value) {
                    m_thirdItemChoose = true;
                }
                else {
                    m_thirdItemChoose = false;
                }
            }
        }

        public void F_SetToggleValue(bool pB) {
            m_thirdItemChoose = pB;
            m_toggle_thirdDesc.value = pB;
        }

        public void F_Refresh(string pDesc,string pThirdDesc,string pTitle = "") {
            // A null or empty title keeps whatever title the label already shows.
            if (!string.IsNullOrEmpty(pTitle)) {
                m_txt_title.text = pTitle;
            }
            m_txt_desc.text = pDesc;
            m_txt_thirdDesc.text = pThirdDesc;
            // Re-lays out the table after the texts change, so rows whose label height changed do
            // not overlap.
            m_Table.Reposition();
        }

        #endregion
    }
}
