/*
 * An alert that shows a text and offers a continue button. The button closes the alert and records
 * true as its result, and any close callback passed when it opens is added to the alert's close
 * callback.
 */
using UnityEngine;
using System;
using MU.Define;

namespace MU.UI
{
    public class PropertyLackAlert : Core.Panel.BaseAlert
    {
        [SerializeField] private UILabel m_ShowText;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.AlertPropertyLack;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            if (pCloseCallBackFun != null)
            {
                // pPar is not read; the text is set separately through F_Refresh.
                m_CloseCallBack += pCloseCallBackFun;
            }
        }

        public void F_Refresh(string t)
        {
            m_ShowText.text = t;
        }

        public void F_OnBtnContinueClick()
        {
            OnClickCloseBtn();
            // The result array is assigned after the close call.
            m_RetStr = new object[] { true};
        }
    }
}
