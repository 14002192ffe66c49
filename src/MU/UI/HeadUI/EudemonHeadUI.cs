/*
 * Shows a speech bubble above a head UI element, sizes its background to the text and hides it
 * after a delay read once from global config. Callers show text with F_ShowTalkDialog; the timer
 * or a direct call to F_HideTalkDialog clears the talking flag and runs the registered hide
 * callback.
 */
using System;
using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI.HeadUI
{
    public class EudemonHeadUI : HeadUIBase
    {
        [SerializeField]
        private UILabel m_DialogLabel;
        [SerializeField]
        private GameObject m_DialogObj;
        [SerializeField]
        private UISprite m_Bg;
        private Action m_HideEvent;
        private bool m_IsTalking;
        /// <summary>
        /// Negative means the delay is not loaded yet; a negative config value would be re-read on
        /// every access.
        /// </summary>
        private int m_ShowTime = -1;

        public int V_ShowTime
        {
            get
            {
                if (m_ShowTime < 0)
                {
                    CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(516);
                    m_ShowTime = cglobal.q_int_value;
                }
                return m_ShowTime;
            }
        }

        protected override void InitInfo()
        {
        }

        private void DelayHideTalk()
        {
            F_HideTalkDialog();
        }

        public void F_SetHideEvent(Action evt)
        {
            m_HideEvent = evt;
        }

        public bool V_IsTalking
        {
            get
            {
                return m_IsTalking;
            }
        }

        public void F_ShowTalkDialog(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            // Turns literal backslash-n sequences in the text into real line breaks.
            txt = txt.Replace("\\n", "\n");
            m_DialogLabel.text = txt;
            m_DialogObj.SetActive(true);
            m_IsTalking = true;
            // Pads the background around the label, so a 100x40 label gives a 120x75 background.
            m_Bg.width = m_DialogLabel.width + 20;
            m_Bg.height = m_DialogLabel.height + 35;
            // Restarts the timer so a new line gets the full delay; Invoke finds the method by its
            // name string, so renaming DelayHideTalk breaks the auto-hide.
            CancelInvoke("DelayHideTalk");
            Invoke("DelayHideTalk", V_ShowTime);
            
        }

        public void F_HideTalkDialog()
        {
            m_DialogObj.SetActive(false);
            m_IsTalking = false;
            // The callback runs on every hide, even when the bubble was already hidden.
            if (m_HideEvent != null)
            {
                m_HideEvent();
            }
        }
    }
}
