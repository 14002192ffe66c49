/*
 * Plays a sequence of dialogue lines in a bottom panel that has a left and a right speaker layout.
 * F_EnlargeStart hides the labels and shrinks the bottom border. Update grows the border back to
 * full height and then calls EnlargeEnd to show the side chosen by the current line. Each line is
 * drawn by F_Refresh with a typewriter effect, an optional coloured name and an optional NPC
 * voice. A line with a positive time advances by itself once that many seconds pass, while a time
 * of zero or less calls F_Pause(true) and waits for F_ClickNextChat; after the last line the panel
 * hides and calls F_Pause(false).
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.Effect
{
    /// <summary>
    /// 旁白
    /// </summary>
    public class PlotEditorWord : MonoBehaviour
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

        /// <summary>
        /// Index of the line being shown. LeftList and TimeList must hold an entry at this index,
        /// since several methods read them without a bounds check.
        /// </summary>
        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        /// <summary>
        /// True while the border grows; during this phase Update neither counts time nor advances
        /// lines.
        /// </summary>
        private bool m_bEnlarge = false;
        private bool m_bVisible = false;
        private PlotRoot m_PlotRoot = null;

        private List<bool> m_LeftList = new List<bool>();
        private List<float> m_TimeList = new List<float>();
        private List<string> m_NameList = new List<string>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();

        /// <summary>
        /// The border grows from m_fCurHeight to m_fBorderHeight at m_fEnlargeSpeed units per
        /// second, so going from 0.1 to 1.0 at 3 per second takes about 0.3 seconds.
        /// </summary>
        float m_fBorderHeight = 1.0f;
        float m_fCurHeight = 0.1f;
        float m_fEnlargeSpeed = 3.0f;

        void Start()
        {
            UIWidget widget = m_ChatName_L.GetComponent<UIWidget>();
            widget.UpdateAnchors();
            widget = m_ChatName_R.GetComponent<UIWidget>();
            widget.UpdateAnchors();
        }

        public void F_Init(PlotRoot Plot, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                            string[] SoundList)
        {
            // The PlotRoot is kept so later lines can pause and resume it; F_Refresh and
            // F_NextChat call it without a null check.
            m_PlotRoot = Plot;
            m_fCurTime = 0.0f;
            m_iCurChatIndex = 0;
            m_LeftList.Clear();
            m_TimeList.Clear();
            m_NameList.Clear();
            m_ChatList.Clear();
            m_ColorList.Clear();
            m_SoundList.Clear();
            
            // Each array is copied into a fresh list, and a null array leaves its list empty. For
            // the name, chat, colour and sound lists, missing entries fall back to blanks or no
            // action in F_Refresh.
            if (LeftList != null)
            {
                for (int i = 0; i < LeftList.Length; i++)
                {
                    m_LeftList.Add(LeftList[i]);
                }
            }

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
            UILabel ChatName = null;
            UILabel Chat = null;

            // A non-positive time marks a line that waits for a click, so the plot is paused while
            // it is shown; for example, a time of 0 pauses and 2.5 does not.
            if (m_TimeList[m_iCurChatIndex] <= 0.0f)
            {
                m_PlotRoot.F_Pause(true);
            }

            // True selects the left labels and false the right ones. Only the selected pair
            // receives text, while the other pair keeps its previous content.
            if (m_LeftList[m_iCurChatIndex])
            {
                ChatName = m_ChatName_L;
                Chat = m_ChatText_L;
            }
            else
            {
                ChatName = m_ChatName_R;
                Chat = m_ChatText_R;
            }

            if (m_iCurChatIndex < m_ChatList.Count)
            {
                Chat.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                Chat.text = string.Empty;
            }

            // The typewriter component is added on first use, then reconfigured and restarted with
            // ResetToBeginning on every refresh, so each new line begins typing from its start
            // with charsPerSecond set to 15.
            MyTypewriterEffect twe = Chat.GetComponent<MyTypewriterEffect>();
            if (twe == null)
            {
                twe = Chat.gameObject.AddComponent<MyTypewriterEffect>();
            }
            twe.delayOnPeriod = 0.99f;
            twe.charsPerSecond = 15;
            twe.keepFullDimensions = true;
            twe.ResetToBeginning();
            
            // Without a name entry the name label is left unchanged; with a name but no colour
            // entry, the name is shown without colour markup.
            if (m_iCurChatIndex < m_NameList.Count)
            {
                if (m_iCurChatIndex < m_ColorList.Count)
                {
                    ChatName.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]";
                }
                else
                {
                    ChatName.text = m_NameList[m_iCurChatIndex];
                }

                UIWidget widget = ChatName.GetComponent<UIWidget>();
                widget.UpdateAnchors();
            }
            
            if (m_iCurChatIndex < m_SoundList.Count)
            {
                int iSoundId_Npc = 0;
                int iSoundId_User = 0;
                int iSoundId_Bg = 0;

                if (!string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
                {
                    // The sound entry holds up to three colon-separated integer ids, read as NPC,
                    // user and background. For example, "12:0:5" gives 12, 0 and 5, and only the
                    // NPC id is played, and only when it is above zero. A non-numeric part makes
                    // int.Parse throw.
                    string[] Items = m_SoundList[m_iCurChatIndex].Split(':');
                    if (Items.Length > 0)
                    {
                        iSoundId_Npc = int.Parse(Items[0]);
                    }

                    if (Items.Length > 1)
                    {
                       iSoundId_User = int.Parse(Items[1]);
                    }

                    if (Items.Length > 2)
                    {
                        iSoundId_Bg = int.Parse(Items[2]);
                    }
                }

                if (iSoundId_Npc > 0)
                {
                    Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSoundId_Npc);
                }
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

        public void F_EnlargeStart()
        {
            // Starts the border at a tenth of its height and hides both speaker layouts and the
            // next-line button until EnlargeEnd shows them.
            m_fCurHeight = 0.1f;
            m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
            m_ChatNameObj_L.SetActive(false);
            m_ChatText_L.gameObject.SetActive(false);
            m_ChatNameObj_R.SetActive(false);
            m_ChatText_R.gameObject.SetActive(false);
            m_NextChat.SetActive(false);

            m_bEnlarge = true;

            F_Refresh();
        }

        private void EnlargeEnd()
        {
            // The growth loop in Update can overshoot (for example, 0.97 + 0.05 gives 1.02), so
            // the height is reset to exactly m_fBorderHeight.
            m_fCurHeight = m_fBorderHeight;
            m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
            // Only the layout for the current line's side is shown; the other side is hidden along
            // with its name object.
            if (m_LeftList[m_iCurChatIndex])
            {
                m_ChatNameObj_L.SetActive(true);
                m_ChatText_L.gameObject.SetActive(true);
                m_ChatNameObj_R.SetActive(false);
                m_ChatText_R.gameObject.SetActive(false);
            }
            else
            {
                m_ChatNameObj_L.SetActive(false);
                m_ChatText_L.gameObject.SetActive(false);
                m_ChatNameObj_R.SetActive(true); 
                m_ChatText_R.gameObject.SetActive(true);
            }
            m_NextChat.SetActive(true);
            m_bEnlarge = false;
        }

        public void F_NextChat()
        {
            m_fCurTime = 0.0f;
            if ((m_iCurChatIndex < m_ChatList.Count - 1))
            {
                // F_Refresh fills the new line's labels, then EnlargeEnd switches the visible side
                // at once without replaying the border animation.
                m_iCurChatIndex++;
                F_Refresh();
                EnlargeEnd();
            }
            else
            {
                // After the last line (for example, index 2 of 3 lines, since 2 < 2 fails) the
                // panel deactivates, which also stops Update, and F_Pause(false) is called on the
                // PlotRoot.
                gameObject.SetActive(false);

                m_PlotRoot.F_Pause(false);
            }
        }

        public void F_ClickNextChat()
        {
            // Clicks only advance lines that wait for input; timed lines ignore clicks and are
            // moved on by Update.
            if (m_TimeList[m_iCurChatIndex] <= 0.0f)
            {
                F_NextChat();
            }
        }

        public void Update()
        {
            if (m_bEnlarge)
            {
                if (m_fCurHeight < m_fBorderHeight)
                {
                    m_fCurHeight = m_fCurHeight + Time.deltaTime * m_fEnlargeSpeed;
                    m_DownBorder.transform.localScale = new Vector3(1.0f, m_fCurHeight, 1.0f);
                }
                else
                {
                    EnlargeEnd();
                }
            }
            else
            {
                if (m_iCurChatIndex < m_ChatList.Count)
                {
                    // The timer runs only for positive times, so a click-driven line never
                    // advances on its own; F_NextChat resets the timer to 0 for each new line.
                    if (m_TimeList[m_iCurChatIndex] > 0.0f)
                    {
                        m_fCurTime = m_fCurTime + Time.deltaTime;
                        if (m_fCurTime >= m_TimeList[m_iCurChatIndex])
                        {
                            F_NextChat();
                        }
                    }
                }
            }
        }
    }
}
