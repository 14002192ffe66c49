/*
 * Shows caption or image entries one at a time in the plot editor preview, using lists copied from
 * the arrays F_Init receives. Each entry's time decides how it ends. A positive time counts down
 * in Update and advances on its own. A time of 0 or less pauses the PlotRoot in F_Refresh and
 * waits for F_ClickNextChat. F_EnlargeStart opens the panel with a short grow phase, and
 * F_NextChat steps to later entries without one; after the last chat it hides the panel and
 * resumes the plot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Editor preview of the full-screen caption/image panel: each entry shows an icon or a text;
    /// a time of 0 or less pauses the plot until the entry is clicked.
    /// </summary>
    public class PlotEditorMovie : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_ChatText;
        [SerializeField]
        private UISprite m_ChatIcon;
        [SerializeField]
        private GameObject m_NextChat;

        /// <summary>
        /// Index shared by all five lists; past the end of a shorter list an entry reads as empty
        /// text, no icon, no colour or no time.
        /// </summary>
        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        private bool m_bVisible = false;
        private bool m_bEnlarge = false;
        /// <summary>
        /// Grows from 0.1 to 1.0 at 3 per second, so the opening phase lasts about 0.3 seconds.
        /// </summary>
        private float m_fCurHeight = 0.1f;
        private float m_fBorderHeight = 1.0f;
        private float m_fEnlargeSpeed = 3.0f;
        private PlotRoot m_PlotRoot = null;

        private List<float> m_TimeList = new List<float>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_IconList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();

        public void F_Init(PlotRoot Plot, float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList,
                           string[] SoundList)
        {
            m_PlotRoot = Plot;
            m_fCurTime = 0f;
            m_iCurChatIndex = 0;
            Copy(m_TimeList, TimeList);
            Copy(m_ChatList, ChatList);
            Copy(m_IconList, IconList);
            Copy(m_ColorList, ColorList);
            Copy(m_SoundList, SoundList);
            F_Refresh();
        }

        /// <summary>
        /// A null array leaves the list empty rather than keeping the previous plot's entries.
        /// </summary>
        private static void Copy<T>(List<T> pTo, T[] pFrom)
        {
            pTo.Clear();
            if (pFrom != null)
            {
                pTo.AddRange(pFrom);
            }
        }

        private string GetIcon()
        {
            return m_iCurChatIndex < m_IconList.Count ? m_IconList[m_iCurChatIndex] : string.Empty;
        }

        public void F_Refresh()
        {
            // An entry that waits for a click pauses the plot each time it is shown.
            if (m_iCurChatIndex < m_TimeList.Count && m_TimeList[m_iCurChatIndex] <= 0 && m_PlotRoot != null)
            {
                m_PlotRoot.F_Pause(true);
            }
            string icon = GetIcon();
            bool bText = string.IsNullOrEmpty(icon);
            m_ChatText.gameObject.SetActive(bText);
            m_ChatIcon.gameObject.SetActive(!bText);
            if (bText)
            {
                string text = m_iCurChatIndex < m_ChatList.Count ? m_ChatList[m_iCurChatIndex] : string.Empty;
                if (m_iCurChatIndex < m_ColorList.Count && !string.IsNullOrEmpty(m_ColorList[m_iCurChatIndex]))
                {
                    // Wraps the text in an NGUI colour tag: colour "ff0000" and text "Hi" give
                    // "[ff0000]Hi[-]".
                    text = "[" + m_ColorList[m_iCurChatIndex] + "]" + text + "[-]";
                }
                m_ChatText.text = text;
            }
            else
            {
                m_ChatIcon.spriteName = icon;
            }
        }

        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        public void F_EnlargeStart()
        {
            m_fCurHeight = 0.1f;
            if (m_NextChat != null)
            {
                m_NextChat.SetActive(false);
            }
            m_bEnlarge = true;
            F_Refresh();
        }

        private void EnlargeEnd()
        {
            m_fCurHeight = m_fBorderHeight;
            if (m_NextChat != null)
            {
                m_NextChat.SetActive(true);
            }
            m_bEnlarge = false;
        }

        public void F_NextChat()
        {
            m_fCurTime = 0f;
            // Only the chat list decides which entry is last, so with an empty chat list the first
            // call hides the panel at once.
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                F_Refresh();
                // Later entries skip the grow phase and show the next-chat marker at once.
                EnlargeEnd();
            }
            else
            {
                gameObject.SetActive(false);
                if (m_PlotRoot != null)
                {
                    // Resumes the plot that a click-wait entry paused.
                    m_PlotRoot.F_Pause(false);
                }
            }
        }

        public void F_ClickNextChat()
        {
            // Timed entries ignore clicks and advance only from Update.
            if (m_iCurChatIndex < m_TimeList.Count && m_TimeList[m_iCurChatIndex] <= 0)
            {
                F_NextChat();
            }
        }

        private void Update()
        {
            // No countdown runs while the panel grows, so a timed first entry starts counting only
            // after EnlargeEnd.
            if (m_bEnlarge)
            {
                if (m_fCurHeight < m_fBorderHeight)
                {
                    m_fCurHeight += Time.deltaTime * m_fEnlargeSpeed;
                }
                else
                {
                    EnlargeEnd();
                }
            }
            else if (m_iCurChatIndex < m_ChatList.Count && m_iCurChatIndex < m_TimeList.Count && m_TimeList[m_iCurChatIndex] > 0)
            {
                m_fCurTime += Time.deltaTime;
                // A time of 2 advances 2 seconds after the entry began; for the first entry that
                // is 2 seconds after the grow phase ends.
                if (m_fCurTime >= m_TimeList[m_iCurChatIndex])
                {
                    F_NextChat();
                }
            }
        }
    }
}
