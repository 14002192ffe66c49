/*
 * Plays a list of caption lines, one after another. F_Init copies five parallel arrays into lists,
 * resets the index and timer, and shows the first line. Update adds each frame's time and calls
 * F_NextChat once the current line's time is used up. F_NextChat either moves to the next line and
 * refreshes the labels, or parks the index past the end and hides the panel. The chat list's
 * length sets how many lines play; each other list is read only where it has an entry at the
 * current index.
 */
using System.Collections.Generic;
using Core.Panel;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Caption strip of the plot (over the black screen): each line shows its coloured name and text
    /// for its own time, then the next; after the last line the strip hides. Captions never pause
    /// the plot.
    /// </summary>
    public class PlotTextUI : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_ChatName;
        [SerializeField]
        private UILabel m_ChatText;

        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        private bool m_bVisible = false;

        private List<float> m_TimeList = new List<float>();
        private List<string> m_NameList = new List<string>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();

        public void F_Init(float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList, string[] SoundList)
        {
            m_fCurTime = 0f;
            m_iCurChatIndex = 0;
            // Copy clears each list first, so a second F_Init replaces the earlier captions
            // instead of adding to them; a null array leaves that list empty.
            Copy(m_TimeList, TimeList);
            Copy(m_NameList, NameList);
            Copy(m_ChatList, ChatList);
            Copy(m_ColorList, ColorList);
            Copy(m_SoundList, SoundList);
            F_Refresh();
        }

        private static void Copy<T>(List<T> pTo, T[] pFrom)
        {
            pTo.Clear();
            if (pFrom != null)
            {
                pTo.AddRange(pFrom);
            }
        }

        public void F_Refresh()
        {
            // Each list is checked against the index on its own, because the arrays may differ in
            // length; a missing text or name shows as empty.
            m_ChatText.text = m_iCurChatIndex < m_ChatList.Count ? m_ChatList[m_iCurChatIndex] : string.Empty;
            if (m_iCurChatIndex < m_NameList.Count)
            {
                // The colour wraps the name in the UILabel colour markup "[colour]name[-]"; with
                // no colour entry the plain name is shown.
                m_ChatName.text = m_iCurChatIndex < m_ColorList.Count
                    ? "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]"
                    : m_NameList[m_iCurChatIndex];
            }
            else
            {
                m_ChatName.text = string.Empty;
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

        public void F_NextChat()
        {
            m_fCurTime = 0f;
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                F_Refresh();
            }
            else
            {
                // Setting the index to the count stops Update from timing any further line, even
                // if the panel is shown again.
                m_iCurChatIndex = m_ChatList.Count;
                V_bVisible = false;
            }
        }

        private void Update()
        {
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                m_fCurTime += Time.deltaTime;
                // A line with no time entry counts as 0 and moves on in the next frame. For
                // example, with times {2, 3} and three lines, the third line shows for one frame
                // and then the strip hides.
                float len = m_iCurChatIndex < m_TimeList.Count ? m_TimeList[m_iCurChatIndex] : 0f;
                if (m_fCurTime >= len)
                {
                    F_NextChat();
                }
            }
        }
    }
}
