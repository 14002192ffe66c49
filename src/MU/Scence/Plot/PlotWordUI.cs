/*
 * Shows narration lines taken from six parallel arrays. F_Refresh writes the current line's name
 * and text into the left or right label pair, restarts typing, plays its voice, and pauses the
 * plot when the line has no time. F_EnlargeStart hides the labels, then Update grows the bottom
 * border until EnlargeEnd shows the side of the current line. After that, Update times the line,
 * or a click moves it on. F_NextChat either refreshes the next line and shows it straight away,
 * or, after the last line, hides the strip and resumes the plot.
 */
using System.Collections.Generic;
using Core.Panel;
using Core.Sound;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Narration strip of the plot: each line shows on the left or right with its speaker, typed out,
    /// and plays its voice ("npc:user:bg" sound ids). A line with a time of 0 or less pauses the plot
    /// until it is clicked; a timed line moves on by itself. After the last line the plot goes on.
    /// </summary>
    public class PlotWordUI : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_ChatName_L;
        [SerializeField]
        private GameObject m_ChatNameObj_L;
        [SerializeField]
        private UILabel m_ChatText_L;
        [SerializeField]
        private UILabel m_ChatName_R;
        [SerializeField]
        private GameObject m_ChatNameObj_R;
        [SerializeField]
        private UILabel m_ChatText_R;
        [SerializeField]
        private GameObject m_DownBorder;
        [SerializeField]
        private GameObject m_NextChat;

        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        private bool m_bEnlarge = false;
        private bool m_bVisible = false;
        private float m_fBorderHeight = 1.0f;
        private float m_fCurHeight = 0.1f;
        /// <summary>
        /// The border grows from a scale of 0.1 to 1.0 at 3 per second, which takes about 0.3 s.
        /// </summary>
        private float m_fEnlargeSpeed = 3.0f;

        private List<bool> m_LeftList = new List<bool>();
        private List<float> m_TimeList = new List<float>();
        private List<string> m_NameList = new List<string>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();

        public int V_CurIndex
        {
            get { return m_iCurChatIndex; }
        }

        public void F_Init(bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList, string[] SoundList)
        {
            m_fCurTime = 0f;
            m_iCurChatIndex = 0;
            // Copy clears each list first; a null array leaves that list empty. The chat list's
            // length sets how many lines there are.
            Copy(m_LeftList, LeftList);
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

        private bool IsLeft()
        {
            // A line with no left entry shows on the right.
            return m_iCurChatIndex < m_LeftList.Count && m_LeftList[m_iCurChatIndex];
        }

        private float CurTime()
        {
            // A line with no time entry counts as 0, so it waits for a click.
            return m_iCurChatIndex < m_TimeList.Count ? m_TimeList[m_iCurChatIndex] : 0f;
        }

        public void F_Refresh()
        {
            // Each untimed line calls F_PlotPause again. Only F_NextChat after the last line calls
            // F_PlotContinue.
            if (CurTime() <= 0f)
            {
                PlotManager.GetInstance().F_PlotPause();
            }
            // Only the labels are chosen here; which side is visible is set by EnlargeEnd.
            UILabel chatName = IsLeft() ? m_ChatName_L : m_ChatName_R;
            UILabel chat = IsLeft() ? m_ChatText_L : m_ChatText_R;

            string text = m_iCurChatIndex < m_ChatList.Count ? m_ChatList[m_iCurChatIndex] : string.Empty;
            string userName = BattleMgr.GetInstance().V_UserModel != null ? BattleMgr.GetInstance().V_UserModel.V_Name : string.Empty;
            // "[#w1]" becomes the user's name, or is removed when there is no user model. For
            // example, "Hi [#w1]" becomes "Hi " followed by the name.
            chat.text = text.Replace("[#w1]", userName);
            // The typewriter component is added on first use and reused after that;
            // ResetToBeginning restarts the typing for the new text at PlotManager's writer speed.
            MyTypewriterEffect twe = chat.GetComponent<MyTypewriterEffect>();
            if (twe == null)
            {
                twe = chat.gameObject.AddComponent<MyTypewriterEffect>();
            }
            twe.delayOnPeriod = 0.99f;
            twe.charsPerSecond = PlotManager.GetInstance().V_WriterSpeed;
            twe.keepFullDimensions = true;
            twe.ResetToBeginning();

            if (m_iCurChatIndex < m_NameList.Count)
            {
                // "User" names the hero.
                string name = m_NameList[m_iCurChatIndex] == "User" ? userName : m_NameList[m_iCurChatIndex];
                chatName.text = m_iCurChatIndex < m_ColorList.Count ? "[" + m_ColorList[m_iCurChatIndex] + "]" + name + "[-]" : name;
            }
            else
            {
                chatName.text = string.Empty;
            }

            if (m_iCurChatIndex < m_SoundList.Count && !string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
            {
                // Only the first field of the sound id is read here. For example, "105:0:0" plays
                // NPC voice 105, while "0:..." or a first field that is not a number plays
                // nothing.
                string[] items = m_SoundList[m_iCurChatIndex].Split(':');
                int npcSound;
                if (int.TryParse(items[0], out npcSound) && npcSound > 0)
                {
                    SoundManager.GetInstance().F_PlayNpcVoice(npcSound);
                }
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
            // Starts the border low and hides both sides and the next marker until the growth in
            // Update ends.
            m_fCurHeight = 0.1f;
            if (m_DownBorder != null)
            {
                m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
            }
            m_ChatNameObj_L.SetActive(false);
            m_ChatText_L.gameObject.SetActive(false);
            m_ChatNameObj_R.SetActive(false);
            m_ChatText_R.gameObject.SetActive(false);
            m_NextChat.SetActive(false);
            m_bEnlarge = true;
        }

        private void EnlargeEnd()
        {
            m_fCurHeight = m_fBorderHeight;
            if (m_DownBorder != null)
            {
                m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
            }
            // Only the side of the current line is shown; the other pair stays hidden.
            bool left = IsLeft();
            m_ChatNameObj_L.SetActive(left);
            m_ChatText_L.gameObject.SetActive(left);
            m_ChatNameObj_R.SetActive(!left);
            m_ChatText_R.gameObject.SetActive(!left);
            m_NextChat.SetActive(true);
            m_bEnlarge = false;
        }

        public void F_NextChat()
        {
            m_fCurTime = 0f;
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                F_Refresh();
                // Lines after the first skip the growing border: EnlargeEnd sets the full height
                // and shows the line at once.
                EnlargeEnd();
            }
            else
            {
                // The index stays on the last line. The panel turns off here directly, and the
                // plot resumes.
                gameObject.SetActive(false);
                m_bVisible = false;
                PlotManager.GetInstance().F_PlotContinue();
            }
        }

        /// <summary>
        /// A click moves on only from a line that waits for it.
        /// </summary>
        public void F_ClickNextChat()
        {
            // Timed lines ignore clicks and move on only through Update.
            if (CurTime() <= 0f)
            {
                F_NextChat();
            }
        }

        /// <summary>
        /// Called by NGUI's click message on this object.
        /// </summary>
        private void OnClick()
        {
            F_ClickNextChat();
        }

        private void Update()
        {
            // While the border grows, the line's timer does not run.
            if (m_bEnlarge)
            {
                if (m_fCurHeight < m_fBorderHeight)
                {
                    // Each frame adds 3 × deltaTime (about 0.05 at 60 fps). The last step may pass
                    // 1.0 before EnlargeEnd sets the exact height on the next frame.
                    m_fCurHeight += Time.deltaTime * m_fEnlargeSpeed;
                    if (m_DownBorder != null)
                    {
                        m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
                    }
                }
                else
                {
                    EnlargeEnd();
                }
            }
            else if (m_iCurChatIndex < m_ChatList.Count && CurTime() > 0f)
            {
                // Only timed lines count time here; for example, a line with a time of 2.5 moves
                // on after 2.5 s.
                m_fCurTime += Time.deltaTime;
                if (m_fCurTime >= CurTime())
                {
                    F_NextChat();
                }
            }
        }
    }
}
