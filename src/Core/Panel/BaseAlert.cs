using System;
using Core.MVC;
using MU.Define;
using UnityEngine;

namespace Core.Panel
{
    /// <summary>
    /// Base of the alert boxes that UIManager.F_ShowAlert opens on the alert layer, one per
    /// EM_AlertType. A button sets m_RetStr and closes the alert; when the alert is destroyed,
    /// OnCloseToDo hands m_RetStr to the close callbacks given in F_OpenAlertPar.
    /// </summary>
    public abstract class BaseAlert : View
    {
        /// <summary>
        /// Size of the click-catching mask an alert lays behind itself (covers any screen).
        /// </summary>
        public static Vector2 m_SecondLevelMaskWH = new Vector2(4000f, 4000f);

        /// <summary>
        /// Close callbacks, called with the alert type and m_RetStr.
        /// </summary>
        protected Action<EM_AlertType, object[]> m_CloseCallBack;

        /// <summary>
        /// What the alert answers (e.g. {true} for confirm); null when closed without an answer.
        /// </summary>
        protected object[] m_RetStr;

        [NonSerialized]
        public int V_PanelDepth;

        private bool m_IsClosed = false;

        public abstract EM_AlertType F_GetAlertType();

        public virtual bool F_CheckCanOpen()
        {
            return true;
        }

        public abstract void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun);

        /// <summary>
        /// Alerts scale and fade in like second-level windows.
        /// </summary>
        protected void ShowThirdLevelWindowEffect()
        {
            if (gameObject.GetComponent<SecondLevelWinEffect>() == null)
            {
                gameObject.AddComponent<SecondLevelWinEffect>();
            }
        }

        protected virtual void OnClickCloseBtn()
        {
            UIManager.GetInstance().F_CloseAlert(this);
        }

        /// <summary>
        /// Runs once, when the alert is destroyed: the close callbacks get the answer.
        /// </summary>
        protected virtual void OnCloseToDo()
        {
            Action<EM_AlertType, object[]> callBack = m_CloseCallBack;
            m_CloseCallBack = null;
            if (callBack != null)
            {
                callBack(F_GetAlertType(), m_RetStr);
            }
        }

        protected override void OnDestroy()
        {
            UIManager.GetInstance().F_OnAlertDestroy(this);
            if (!m_IsClosed)
            {
                m_IsClosed = true;
                OnCloseToDo();
            }
            base.OnDestroy();
        }
    }
}
