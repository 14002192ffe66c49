/*
 * Runs a dialogue panel. F_Init copies the per-line arrays into parallel lists and shows the first
 * line. F_Refresh fills the left or right speaker slot for the current index, and F_NextChat moves
 * forward one line when asked. F_EnlargeStart shrinks the lower border and hides both slots.
 * Update then grows the border and calls EnlargeEnd, which shows the current side and starts
 * sliding its portrait in. After the last line the panel deactivates itself and calls
 * F_Pause(false) on the stored PlotRoot.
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
    public class PlotEditorChat : MonoBehaviour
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

        [SerializeField]
        GameObject m_ChatWidget;

        /// <summary>
        /// Index into every per-line list; F_Init sets it to 0, and only F_NextChat advances it.
        /// </summary>
        int m_iCurChatIndex = 0;
        /// <summary>
        /// Target y-scale of the lower border; growth stops once m_fCurHeight reaches it.
        /// </summary>
        float m_fBorderHeight = 1f;
        float m_fCurHeight = 0.1f;
        /// <summary>
        /// Border growth per second: going from 0.1 to 1 takes about 0.9 / 3 = 0.3 s.
        /// </summary>
        float m_fEnlargeSpeed = 3f;
        /// <summary>
        /// Distance the current portrait has slid from its offscreen start; Update caps it at 452.
        /// </summary>
        float m_fCurPos = 0f;
        /// <summary>
        /// Slide speed in local units per second, so the 452-unit slide takes about 0.15 s.
        /// </summary>
        float m_fMoveSpeed = 3000f;
        /// <summary>
        /// Set by EnlargeEnd and cleared by Update when the slide reaches its end.
        /// </summary>
        bool m_bMove = false;
        /// <summary>
        /// Set by F_EnlargeStart; while it is true, Update grows the border and then calls
        /// EnlargeEnd.
        /// </summary>
        bool m_bEnlarge = false;
        /// <summary>
        /// Backing value for V_bVisible; F_NextChat deactivates the object without changing it.
        /// </summary>
        bool m_bVisible;

        /// <summary>
        /// Per-line data, one entry per line. A shorter list leaves later lines without that
        /// attribute, since F_Refresh checks the index against each count; m_LeftList is read with
        /// no such check and needs an entry for every shown line.
        /// </summary>
        List<bool> m_LeftList = new List<bool>();
        List<string> m_NameList = new List<string>();
        List<string> m_ChatList = new List<string>();
        List<string> m_IconList = new List<string>();
        List<bool> m_FlipList = new List<bool>();
        List<string> m_ColorList = new List<string>();
        List<string> m_SoundList = new List<string>();

        /// <summary>
        /// Resumed with F_Pause(false) once the last line is passed; a null value skips that call.
        /// </summary>
        PlotRoot m_PlotRoot = null;

        /// <summary>
        /// Recomputes the name labels' anchors once, before the first frame.
        /// </summary>
        void Start()
        {
            UIWidget UIW = m_ChatName_L.GetComponent<UIWidget>();
            UIW.UpdateAnchors();
            UIW = m_ChatName_R.GetComponent<UIWidget>();
            UIW.UpdateAnchors();
        }

        /// <summary>
        /// Clears every list before copying, so a second call replaces the earlier dialogue; a null
        /// array leaves its list empty. The closing F_Refresh reads m_LeftList[0], so LeftList
        /// needs at least one entry.
        /// </summary>
        public void F_Init(PlotRoot Plot, bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            m_PlotRoot = Plot;
            m_iCurChatIndex = 0;
            m_LeftList.Clear();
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
        /// Fills only the slot that m_LeftList picks for the current line; the other side keeps its
        /// old content, and EnlargeEnd hides it.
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


            // The listed placeholder values clear the portrait; any other value loads that NPC portrait.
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


            // A line with no text gets an empty string, so the previous line's text does not stay
            // on screen.
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                _text.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                _text.text = string.Empty;
            }
            // The text effect is added on first use, and its settings are set again and reset on
            // every refresh, so each line starts with the same settings.
            MyTypewriterEffect myType = _text.GetComponent<MyTypewriterEffect>();
            if (myType == null)
            {
                myType = _text.gameObject.AddComponent<MyTypewriterEffect>();
            }
            myType.delayOnPeriod = 0.99f;
            myType.charsPerSecond = 15;
            myType.keepFullDimensions = true;
            myType.ResetToBeginning();

            // Wraps the name in NGUI colour markup when a colour exists: colour "ff0000" and name
            // "Guard" give "[ff0000]Guard[-]". A line with no name leaves the label's earlier text
            // in place.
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

            if (m_iCurChatIndex < m_SoundList.Count)
            {
                int intSoundID = 0;
                if (!string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
                {
                    // Only the text before the first ':' is the voice id, so "12:3" and "12" both
                    // give 12. A first field that is not an integer makes int.Parse throw.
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
        /// The border drops to a 0.1 y-scale, both slots and the next button hide, and Update takes
        /// over until EnlargeEnd. The content is not refreshed here, so F_Init must already have
        /// filled the current line.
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
        }

        /// <summary>
        /// Snaps the border to full height and shows only the current speaker's slot. It parks both
        /// portraits offscreen at x = ±512 and restarts the slide. F_NextChat also calls it, to
        /// show a new line without the growth phase.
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

            m_ChatIcon_L.gameObject.transform.localPosition = new Vector3(-512, 3, 0);
            m_ChatIcon_R.gameObject.transform.localPosition = new Vector3(512, 3, 0);

            m_fCurPos = 0f;
            m_bMove = true;

            m_NextChat.SetActive(true);
            m_bEnlarge = false;
        }

        /// <summary>
        /// With 3 lines, indices 0 and 1 advance, and at index 2 (Count - 1) the panel closes. With
        /// an empty chat list Count - 1 is -1, so the first call closes it.
        /// </summary>
        public void F_NextChat()
        {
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

        /// <summary>
        /// Unity calls this each frame while the object is active.
        /// </summary>
        public void Update()
        {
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

            // Slides only the current side's portrait: the left one ends at -512 + 452 = -60, and
            // the right one at 512 - 452 = 60.
            if (m_bMove)
            {
                m_fCurPos += (Time.deltaTime * m_fMoveSpeed);
                if (m_fCurPos > 452)
                {
                    m_fCurPos = 452;
                    m_bMove = false;
                }

                if (m_LeftList[m_iCurChatIndex])
                {
                    m_ChatIcon_L.gameObject.transform.localPosition = new Vector3(-512 + m_fCurPos, 3, 0);
                }
                else
                {
                    m_ChatIcon_R.gameObject.transform.localPosition = new Vector3(512 - m_fCurPos, 3, 0);
                }
            }
        }
    }
}
