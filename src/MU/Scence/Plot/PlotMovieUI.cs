/*
 * Plays a sequence of lines in one panel. Each line shows either text or an icon sprite and may
 * play a voice, and the lists from F_Init are read in parallel by the current line index. A
 * positive time entry advances the line after that many seconds, while zero or less pauses the
 * plot and waits for F_ClickNextChat. Each sequence opens with an enlarge phase before the content
 * and next-chat marker appear, and the last line returns control through
 * PlotManager.F_PlotContinue.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Scence.Battle;
using UnityEngine;
using Core.Sound;

namespace MU.Scence.Plot
{
    public class PlotMovieUI : BaseTabPanel
    {
        private int m_iCurChatIndex = 0;
        private float m_fCurTime = 0;
        private List<float> m_TimeList = new List<float>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_IconList = new List<string>();
        private List<string> m_ColorList = new List<string>();
        private List<string> m_SoundList = new List<string>();


        [SerializeField]
        private UILabel m_ChatText;
        [SerializeField]
        private UISprite m_ChatIcon;
        [SerializeField]
        private GameObject m_UpBorder;
        [SerializeField]
        private GameObject m_DownBorder;
        [SerializeField]
        private GameObject m_NextChat;

        /// <summary>
        /// During the enlarge phase, m_fCurHeight grows from 0.1 to 1.0 at 3 per second, which
        /// takes about (1.0 − 0.1) / 3 = 0.3 s.
        /// </summary>
        private float m_fBorderHeight = 1.0f;
        private float m_fCurHeight = 0.1f;
        private float m_fEnlargeSpeed = 3.0f;
        private bool m_bEnlarge = false;
        private bool m_bVisible = false;

        private TweenAlpha ta;

        private void Start()
        {
            UIWidget chattextwidge = m_ChatText.GetComponent<UIWidget>();
            chattextwidge.UpdateAnchors();
        }
        public void F_Init(float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList, string[] SoundList)
        {
            m_fCurTime = 0;
            m_iCurChatIndex = 0;
            m_TimeList.Clear();
            m_ChatList.Clear();
            m_IconList.Clear();
            m_ColorList.Clear();
            m_SoundList.Clear();
            if (TimeList != null)
            {
                for (int i = 0; i < TimeList.Length; i++)
                {
                    m_TimeList.Add(TimeList[i]);
                }
            }
            if (ChatList != null)
            {
                for (int i = 0; i < ChatList.Length; i++)
                {
                    m_ChatList.Add(ChatList[i]);
                }
            }
            if (IconList != null)
            {
                for (int i = 0; i < IconList.Length; i++)
                {
                    m_IconList.Add(IconList[i]);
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
            UILabel text = m_ChatText;
            // A line with a time of zero or less pauses the plot until a click advances it.
            if (m_TimeList[m_iCurChatIndex] <= 0)
            {
                PlotManager.GetInstance().F_PlotPause();
            }
            string iconName = GetSpriteName();

            // A missing or empty icon entry puts the line in text mode. A missing chat entry shows
            // empty text.
            if (string.IsNullOrEmpty(iconName))
            {
                m_ChatText.gameObject.SetActive(true);
                m_ChatIcon.gameObject.SetActive(false);

                if (m_iCurChatIndex < m_ChatList.Count)
                {
                    text.text = m_ChatList[m_iCurChatIndex];
                }
                else
                {
                    text.text = string.Empty;
                }
                //替换文本中关键字
                text.text = text.text.Replace("[#w1]", BattleMgr.GetInstance().V_UserModel.V_Name);
                text.text = text.text.Replace("[#j1]", UtilJob.F_GetJosDec(BattleMgr.GetInstance().V_UserModel.V_Job));

                UIWidget widget = text.GetComponent<UIWidget>();
                widget.UpdateAnchors();
            }
            else
            {
                m_ChatText.gameObject.SetActive(false);
                m_ChatIcon.gameObject.SetActive(true);
                if (ta == null)
                {
                    ta = m_ChatIcon.GetComponent<TweenAlpha>();
                }
                ta.ResetToBeginning();
                ta.PlayForward();
                m_ChatIcon.spriteName = iconName;
                m_ChatIcon.MakePixelPerfect();
            }

            //播放配音
            if (m_iCurChatIndex < m_SoundList.Count && !String.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
            {
                // Sound entries must be integer text, since int.Parse throws otherwise. Missing or
                // empty entries play nothing.
                int soundId = int.Parse(m_SoundList[m_iCurChatIndex]);
                SoundManager.GetInstance().F_PlayNpcVoice(soundId);
            }
        }

        private string GetSpriteName()
        {
            string iconName = string.Empty;
            if (m_iCurChatIndex < m_IconList.Count)
            {
                iconName = m_IconList[m_iCurChatIndex];
            }
            else
            {
                iconName = string.Empty;
            }

            return iconName;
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
            // Restarts the enlarge phase with content and the next-chat marker hidden; Update
            // calls EnlargeEnd once the height reaches 1.
            m_fCurHeight = 0.1f;
            m_ChatText.gameObject.SetActive(false);
            m_ChatIcon.gameObject.SetActive(false);
            m_NextChat.SetActive(false);
            m_bEnlarge = true;

            F_Refresh();
        }

        private void EnlargeEnd()
        {
            // Shows whichever of text or icon matches the current line, shows the next-chat
            // marker, and ends the enlarge phase.
            m_fCurHeight = m_fBorderHeight;
            string iconName = GetSpriteName();
            if (string.IsNullOrEmpty(iconName))
            {
                m_ChatText.gameObject.SetActive(true);
                m_ChatIcon.gameObject.SetActive(false);
            }
            else
            {
                m_ChatText.gameObject.SetActive(false);
                m_ChatIcon.gameObject.SetActive(true);
            }
            m_NextChat.SetActive(true);
            m_bEnlarge = false;
        }

        public void F_NextChat()
        {
            m_fCurTime = 0;
            // Lines before the last advance, refresh and call EnlargeEnd directly, so later lines
            // appear without an enlarge phase. On the last line, the panel hides only if that line
            // waited for a click, and the plot continues either way. With three lines, the index
            // moves 0→1→2, and the next call at 2 continues the plot.
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                F_Refresh();
                EnlargeEnd();
            }
            else
            {
                if (m_iCurChatIndex < m_TimeList.Count && m_TimeList[m_iCurChatIndex] <= 0)
                {
                    this.gameObject.SetActive(false);
                }
                PlotManager.GetInstance().F_PlotContinue();
            }
        }

        public void F_ClickNextChat()
        {
            // Clicks are ignored on timed lines.
            if (m_TimeList[m_iCurChatIndex] <= 0)
            {
                F_NextChat();
            }
        }

        public void Update()
        {
            // The line timer does not run during the enlarge phase, so a line's time counts from
            // when its content appears.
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
            else
            {
                // A time entry of 2.5 advances the line once 2.5 s of frame time has built up.
                if (m_iCurChatIndex < m_ChatList.Count && m_TimeList[m_iCurChatIndex] > 0)
                {
                    m_fCurTime += Time.deltaTime;
                    if (m_fCurTime >= m_TimeList[m_iCurChatIndex])
                    {
                        F_NextChat();
                    }
                }
            }
        }
    }
}
