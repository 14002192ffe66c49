/*
 * Shows timed text lines one at a time in a name label and a chat label. F_Init copies the
 * caller's arrays into lists, resets the index and timer, and draws the first line. Update then
 * adds frame time and calls F_NextChat when the current line's time runs out. F_NextChat either
 * shows the next line or deactivates the object after the last one. Lines are matched across the
 * lists by index, and a list shorter than the chat list leaves that field blank or uncoloured.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.Effect
{
    public class PlotEditorText : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_ChatName;
        [SerializeField]
        private UILabel m_ChatText;

        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        private bool m_bVisible = false;
        private PlotRoot m_PlotRoot = null;

        private List<float> m_TimeList = new List<float>();
        private List<string> m_NameList = new List<string>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();

        void Start()
        {
            // Re-evaluates the name label's anchors once at start so its layout matches its
            // initial text.
            UIWidget widget = m_ChatName.GetComponent<UIWidget>();
            widget.UpdateAnchors();
        }

        public void F_Init(PlotRoot Plot, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                            string[] SoundList)
        {
            m_fCurTime = 0.0f;
            m_iCurChatIndex = 0;
            m_TimeList.Clear();
            m_NameList.Clear();
            m_ChatList.Clear();
            m_ColorList.Clear();
            m_SoundList.Clear();
            // Arrays are copied element by element, so later changes to the caller's arrays do not
            // affect the lines shown; a null array leaves its list empty.
            if (TimeList != null)
            {
                for (int i = 0; i < TimeList.Length; i++)
                {
                    m_TimeList.Add(TimeList[i]);
                }
            }

            if (NameList != null)
            {
                for (int i = 0; i < NameList.Length; i++)
                {
                    m_NameList.Add(NameList[i]);
                }
            }

            if (ChatList != null)
            {
                for (int i = 0; i < ChatList.Length; i++)
                {
                    m_ChatList.Add(ChatList[i]);
                }
            }

            if (ColorList != null)
            {
                for (int i = 0; i < ColorList.Length; i++)
                {
                    m_ColorList.Add(ColorList[i]);
                }
            }

            if (SoundList != null)
            {
                for (int i = 0; i < SoundList.Length; i++)
                {
                    m_SoundList.Add(SoundList[i]);
                }
            }

            F_Refresh();
        }

        public void F_Refresh()
        {
            UILabel ChatName = m_ChatName;
            UILabel Chat = m_ChatText;

            // An out-of-range index clears the label instead of throwing; for example, with an
            // empty chat list the text is simply empty.
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                Chat.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                Chat.text = string.Empty;
            }
            
            if (m_iCurChatIndex < m_NameList.Count)
            {
                if (m_iCurChatIndex < m_ColorList.Count)
                {
                    // Wraps the name in NGUI colour markup: colour "ff0000" and name "Guard" give
                    // "[ff0000]Guard[-]".
                    ChatName.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]";
                }
                else
                {
                    ChatName.text = m_NameList[m_iCurChatIndex];
                }

                // Anchors are re-evaluated after the text changes so the label's layout reflects
                // the new name.
                UIWidget widget = ChatName.GetComponent<UIWidget>();
                widget.UpdateAnchors();
            }
            else
            {
                ChatName.text = string.Empty;
            }
        }

        public bool V_bVisible
        {
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
            get
            {
                return m_bVisible;
            }
        }

        public void F_NextChat()
        {
            m_fCurTime = 0.0f;
            // Advances only when a later line exists. With 3 chats at index 2, the test 2 < 2
            // fails, so the object is hidden and F_Pause(false) is called if a PlotRoot is held.
            if ((m_iCurChatIndex < m_ChatList.Count - 1))
            {
                m_iCurChatIndex++;
                F_Refresh();
            }
            else
            {
                gameObject.SetActive(false);

                if (m_PlotRoot != null)
                {
                    m_PlotRoot.F_Pause(false);
                }
            }
        }

        /// <summary>
        /// Once the object is deactivated, Unity stops calling Update, so the index stays on the
        /// last line until F_Init runs again.
        /// </summary>
        public void Update()
        {
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                m_fCurTime = m_fCurTime + Time.deltaTime;
                // A missing entry in TimeList counts as 0; a time of 0 advances on the next frame.
                if (m_iCurChatIndex >= m_TimeList.Count || m_fCurTime >= m_TimeList[m_iCurChatIndex])
                {
                    F_NextChat();
                }
            }
        }
    }
}
