/*
 * Shows a dialogue panel that can move on by itself. It uses the same per-line lists, speaker
 * slots and border-then-slide reveal as the chat panel. F_EnlargeStart hides both slots and fills
 * the current line. Update grows the border until EnlargeEnd shows the slot and slides the
 * portrait in from ±420. Outside the growth phase, Update adds frame time to m_fCurTime and calls
 * F_NextChat once the line's time is reached. F_NextChat also handles manual presses and resets
 * the timer. After the last line the panel deactivates itself and resumes the stored PlotRoot.
 */
using Core;
using Core.Sound;
using MU.Define;
using MU.Tool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Effect
{
    public class PlotEditorHead : BaseMonoBehaviour
    {

        [SerializeField]
        UILabel m_ChatName_L;
        [SerializeField]
        UILabel m_ChatText_L;
        [SerializeField]
        UITexture m_ChatIcon_L;

        [SerializeField]
        UILabel m_ChatName_R;
        [SerializeField]
        UILabel m_ChatText_R;
        [SerializeField]
        UITexture m_ChatIcon_R;

        [SerializeField]
        GameObject m_DownBorder;

        [SerializeField]
        GameObject m_NextChat;

        /// <summary>
        /// Offscreen start distance: the portraits begin at x = -420 and x = 420.
        /// </summary>
        int m_iTexSize  = 420;

        /// <summary>
        /// Subtracted from the slide distance; with 0, the portraits stop at x = 0.
        /// </summary>
        int m_iOffset = 0;
        int m_iCurChatIndex = 0;
        float m_fBorderHeight = 1f;
        float m_fCurHeight = 0.1f;
        float m_fEnlargeSpeed = 3f;
        float m_fCurPos = 0f;
        float m_fMoveSpeed = 3000f;
        /// <summary>
        /// Seconds spent on the current line outside the growth phase. F_Init and F_NextChat reset
        /// it; F_EnlargeStart does not.
        /// </summary>
        float m_fCurTime = 0;
        bool m_bMove = false;
        bool m_bEnlarge = false;
        bool m_bVisible;

        /// <summary>
        /// Per-line lists. F_Refresh checks the index against each count except m_LeftList, which
        /// needs an entry for every shown line.
        /// </summary>
        List<bool> m_LeftList = new List<bool>();
        List<float> m_TimeList = new List<float>();
        List<string> m_NameList = new List<string>();
        List<string> m_ChatList = new List<string>();
        List<string> m_IconList = new List<string>();
        List<bool> m_FlipList = new List<bool>();
        List<string> m_ColorList = new List<string>();
        List<string> m_SoundList = new List<string>();

        PlotRoot m_PlotRoot = null;

        void Start()
        {
            UIWidget UIW = m_ChatName_L.GetComponent<UIWidget>();
            UIW.UpdateAnchors();
            UIW = m_ChatName_R.GetComponent<UIWidget>();
            UIW.UpdateAnchors();
        }

        /// <summary>
        /// Same as the chat panel, plus TimeList, which gives each line's display time in seconds;
        /// a line with no entry in TimeList does not advance on its own.
        /// </summary>
        public void F_Init(PlotRoot Plot, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            // Resets the timer and index and clears every list before copying, so a second call
            // replaces the dialogue; a null array leaves its list empty.
            m_PlotRoot = Plot;
            m_fCurTime = 0;
            m_iCurChatIndex = 0;
            m_LeftList.Clear();
            m_TimeList.Clear();
            m_NameList.Clear();
            m_ChatList.Clear();
            m_IconList.Clear();
            m_FlipList.Clear();
            m_ColorList.Clear();
            m_SoundList.Clear();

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
            if (IconList != null)
            {
                for (int i = 0; i < IconList.Length; i++)
                {
                    m_IconList.Add(IconList[i]);
                }
            }
            if (FlipList != null)
            {
                for (int i = 0; i < FlipList.Length; i++)
                {
                    m_FlipList.Add(FlipList[i]);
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

        /// <summary>
        /// Fills the slot that m_LeftList picks for the current line; the other side keeps its old
        /// content until EnlargeEnd hides it.
        /// </summary>
        public void F_Refresh()
        {
            UILabel _label = null;
            UILabel _text = null;
            UITexture _icon = null;
            if (m_LeftList[m_iCurChatIndex])
            {
                _label = m_ChatName_L;
                _text = m_ChatText_L;
                _icon = m_ChatIcon_L;
            }
            else
            {
                _label = m_ChatName_R;
                _text = m_ChatText_R;
                _icon = m_ChatIcon_R;
            }

            // An icon entry that is empty, NULL, null, User or user leaves this slot with no
            // texture; any other name is loaded as an NPC icon.
            if (m_iCurChatIndex < m_IconList.Count)
            {
                if (string.IsNullOrEmpty(m_IconList[m_iCurChatIndex]) || m_IconList[m_iCurChatIndex] == "NULL" || m_IconList[m_iCurChatIndex] == "null" || m_IconList[m_iCurChatIndex] == "User" || m_IconList[m_iCurChatIndex] == "user")
                {
                    _icon.mainTexture = null;
                }
                else
                {
                    TextureAtlas.GetInstance().F_SetTexture(_icon, EM_ResPathStyle.NpcIcon, m_IconList[m_iCurChatIndex]);
                }
                if (m_iCurChatIndex < m_FlipList.Count)
                {
                    _icon.flip = m_FlipList[m_iCurChatIndex] ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
                }
            }

            // A missing text entry gives an empty string, so no earlier text is left behind.
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                _text.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                _text.text = string.Empty;
            }
            // The effect is added on first use, and its settings are set again and reset for every
            // line.
            MyTypewriterEffect myType = _text.GetComponent<MyTypewriterEffect>();
            if (myType == null)
            {
                myType = _text.gameObject.AddComponent<MyTypewriterEffect>();
            }
            myType.delayOnPeriod = 0.99f;
            myType.charsPerSecond = 15;
            myType.keepFullDimensions = true;
            myType.ResetToBeginning();


            // Colour and name combine into NGUI markup: "00ff00" and "Guard" give
            // "[00ff00]Guard[-]".
            if (m_iCurChatIndex < m_NameList.Count)
            {
                if (m_iCurChatIndex < m_ColorList.Count)
                {
                    _label.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]";
                }
                else
                {
                    _label.text = m_NameList[m_iCurChatIndex];
                }

                UIWidget UIW = _label.GetComponent<UIWidget>();
                UIW.UpdateAnchors();
            }
            else
            {
                // With no name for this line the label is cleared, so the earlier speaker's name
                // does not stay on this side.
                _label.text = string.Empty;
            }

            if (m_iCurChatIndex < m_SoundList.Count)
            {
                int intSoundID = 0;
                if (!string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
                {
                    // Only the text before the first ':' is the id, so "7:2" plays 7. A
                    // non-integer first field makes int.Parse throw.
                    string[] _intSoundArray = m_SoundList[m_iCurChatIndex].Split(':');
                    if (_intSoundArray.Length > 0)
                    {
                        intSoundID = int.Parse(_intSoundArray[0]);
                    }
                }

                // A voice plays only when the id is positive and the line also has a name.
                if (m_iCurChatIndex < m_NameList.Count && intSoundID > 0)
                {
                    SoundManager.GetInstance().F_PlayNpcVoice(intSoundID);
                }
            }
        }

        /// <summary>
        /// Setting this turns the whole panel object on or off.
        /// </summary>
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

        /// <summary>
        /// Hides both slots and the next button, drops the border to 0.1, and lets Update grow it.
        /// The closing F_Refresh fills the current line while it is still hidden, so EnlargeEnd
        /// only has to show it.
        /// </summary>
        public void F_EnlargeStart()
        {
            m_fCurHeight = 0.1f;
            m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);

            m_ChatName_L.gameObject.SetActive(false);
            m_ChatText_L.gameObject.SetActive(false);
            m_ChatIcon_L.gameObject.SetActive(false);

            m_ChatName_R.gameObject.SetActive(false);
            m_ChatText_R.gameObject.SetActive(false);
            m_ChatIcon_R.gameObject.SetActive(false);
            m_NextChat.SetActive(false);
            m_bEnlarge = true;

            F_Refresh();
        }

        /// <summary>
        /// Snaps the border to full height and shows only the current side. It puts the portraits
        /// at x = ±420 and restarts the slide. F_NextChat also calls it, to skip the growth phase.
        /// </summary>
        void EnlargeEnd()
        {
            m_fCurHeight = m_fBorderHeight;
            m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);

            //设置左右对聊显示
            if (m_LeftList[m_iCurChatIndex])
            {
                m_ChatName_L.gameObject.SetActive(true);
                m_ChatText_L.gameObject.SetActive(true);
                m_ChatIcon_L.gameObject.SetActive(true);

                m_ChatName_R.gameObject.SetActive(false);
                m_ChatText_R.gameObject.SetActive(false);
                m_ChatIcon_R.gameObject.SetActive(false);
            }
            else
            {
                m_ChatName_L.gameObject.SetActive(false);
                m_ChatText_L.gameObject.SetActive(false);
                m_ChatIcon_L.gameObject.SetActive(false);

                m_ChatName_R.gameObject.SetActive(true);
                m_ChatText_R.gameObject.SetActive(true);
                m_ChatIcon_R.gameObject.SetActive(true);
            }

            m_ChatIcon_L.gameObject.transform.localPosition = new Vector3(-m_iTexSize, 0, 0);
            m_ChatIcon_R.gameObject.transform.localPosition = new Vector3(m_iTexSize, 0, 0);

            m_fCurPos = 0f;
            m_bMove = true;

            m_NextChat.SetActive(true);
            m_bEnlarge = false;
        }

        /// <summary>
        /// Called by the next button path and by Update's timer. With 3 lines, indices 0 and 1
        /// advance, and index 2 (Count - 1) closes the panel. An empty chat list closes it at once.
        /// </summary>
        public void F_NextChat()
        {
            m_fCurTime = 0;
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                
                F_Refresh();
                EnlargeEnd();
            }
            else
            {
                this.gameObject.SetActive(false);
                if (m_PlotRoot != null)
                {
                    m_PlotRoot.F_Pause(false);
                }
            }
        }

        public void Update()
        {
            // During growth the line timer is paused, so a line's time counts only from the
            // reveal.
            if (m_bEnlarge)
            {
                if (m_fCurHeight < m_fBorderHeight)
                {
                    m_fCurHeight += (Time.deltaTime * m_fEnlargeSpeed);
                    m_DownBorder.transform.localScale = new Vector3(1f, m_fCurHeight, 1f);
                }
                else
                {
                    EnlargeEnd();
                }
            }
            else
            {
                // With TimeList {2, 0.5}, the first line moves on after 2 s of frames outside
                // growth, and the second after 0.5 s. An entry of 0 moves on in the first such
                // frame. An index with no entry never moves on by itself.
                if (m_iCurChatIndex < m_ChatList.Count)
                {
                    m_fCurTime += Time.deltaTime;
                    if (m_iCurChatIndex < m_TimeList.Count && m_fCurTime >= m_TimeList[m_iCurChatIndex])
                    {
                        F_NextChat();
                    }
                }
            }

            if (m_bMove)
            {
                m_fCurPos += (Time.deltaTime * m_fMoveSpeed);
                // The slide of 420 - 0 = 420 units takes about 0.14 s at 3000 units per second.
                // Both portraits end at x = 0: -420 + 420 on the left, 420 - 420 on the right.
                if (m_fCurPos > m_iTexSize - m_iOffset)
                {
                    m_fCurPos = m_iTexSize - m_iOffset;
                    m_bMove = false;
                }

                if (m_LeftList[m_iCurChatIndex])
                {
                    m_ChatIcon_L.gameObject.transform.localPosition = new Vector3(-m_iTexSize + m_fCurPos, 0, 0);
                }
                else
                {
                    m_ChatIcon_R.gameObject.transform.localPosition = new Vector3(m_iTexSize - m_fCurPos, 0, 0);
                }
            }
        }
    }
}
