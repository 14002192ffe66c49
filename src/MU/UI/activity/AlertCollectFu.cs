/*
 * A confirmation alert with a title, a description and a toggle that carries an extra description.
 * Callers fill the text through F_Refresh and may preset the toggle with F_SetToggleValue, and
 * Start wires the toggle and both buttons. Either button closes the alert and stores a two-item
 * array in m_RetStr: whether it was confirmed, then the toggle choice kept in m_thirdItemChoose.
 */
using System;
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Define;
using MU.Scence.Battle;
using Core.MVC;
using MU.Scence;
using Core.Panel;
/// <summary>
/// 第三个勾选框又特意的内容
/// </summary>

namespace MU.UI.activity
{
    public class AlertCollectFu:BaseAlert
    {
        #region Inspector Bind

        [SerializeField]
        UILabel m_txt_title;

        [SerializeField]
        UILabel m_txt_desc;

        [SerializeField]
        UIToggle m_toggle_thirdDesc;

        [SerializeField]
        UILabel m_txt_thirdDesc;

        [SerializeField]
        UIButton m_btn_sure;
        [SerializeField]
        UIButton m_btn_cancel;

        [SerializeField]
        UITable m_Table;
        #endregion

        #region Public Func
        /// <summary>
        /// 设置勾选的数值
        /// </summary>
        /// <param name="pB"></param>
        public void F_SetToggleValue(bool pB)
        {
              
            // Keep the field and the widget in step, because the buttons report the field, not the
            // widget.
            m_thirdItemChoose = pB;
            m_toggle_thirdDesc.value = pB;
        }
        /// <summary>
        /// 		重置信息
        /// </summary>
        public void F_Refresh(string pDesc,string pThirdDesc,string pTitle="")
        {
            // A null or empty title leaves the current title text unchanged.
            if (!string.IsNullOrEmpty(pTitle))
            {
                this.m_txt_title.text = pTitle;
            }
            this.m_txt_desc.text = pDesc;
            this.m_txt_thirdDesc.text = pThirdDesc;
            // Reposition the table so its rows fit the new text lengths.
            m_Table.Reposition();
        }
        #endregion

        #region Private Func
        protected override void Start()
        {
            EventDelegate.Add(m_toggle_thirdDesc.onChange, OnToggleTip);
            EventDelegate.Add(m_btn_sure.onClick, ConSumeSure);
            EventDelegate.Add(m_btn_cancel.onClick, ConsumeCancel);
            base.Start();
        }

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.AlertCollectFu;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// 打开中会带有一些特殊参数的参数
        /// </summary>
        public override void F_OpenAlertPar(object[] pPar, System.Action<MU.Define.EM_AlertType, object[]> pCloseCallBackFun)
        {
            // pPar is not read; only a non-null callback is added to m_CloseCallBack.
            if (null != pCloseCallBackFun)
            {
                m_CloseCallBack += pCloseCallBackFun;
            }
        }

        private void ConSumeSure()
        {
            OnClickCloseBtn();
            // The confirm result is true followed by the toggle choice; ConsumeCancel stores false
            // in the first slot instead.
            m_RetStr = new object[] { true, m_thirdItemChoose };
        }

        private void ConsumeCancel()
        {
            OnClickCloseBtn();
            m_RetStr = new object[] { false, m_thirdItemChoose };
        }

        private void OnToggleTip()
        {
            // UIToggle.current is the toggle raising onChange; when there is none, the stored
            // choice is left as it is.
            if (UIToggle.current != null)
            {
                if (UIToggle.current.value)
                {
                    m_thirdItemChoose = true;
                }
                else
                {
                    m_thirdItemChoose = false;
                }
            }
        }
        #endregion

        #region 非检视面板
        private bool m_thirdItemChoose = false;
        #endregion
    }
}
