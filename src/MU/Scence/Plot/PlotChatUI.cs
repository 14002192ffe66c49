/*
 * Shows a plot dialogue one line at a time in a bottom dialogue box that has a left and a right
 * speaker slot, each with a name label, a text label and a portrait texture. F_Init copies the
 * parallel per-line arrays (side, name, text, icon, flip, colour, sound) into lists and calls
 * F_Refresh. F_Refresh fills the slot picked by the current line's side, puts in the player's name
 * and job text, restarts the typewriter reveal and plays a voice. F_EnlargeStart hides both slots
 * and lets Update grow the bottom border's vertical scale. EnlargeEnd then shows the active slot
 * and starts its portrait sliding in. F_NextChat moves the shared index forward, or hides the
 * panel and resumes the plot after the last line.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.Scence.Plot
{
    public class PlotChatUI : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_ChatName_L = null;

        [SerializeField]
        private UILabel m_ChatText_L = null;

        [SerializeField]
        private UITexture m_ChatIcon_L = null;

        [SerializeField]
        private UILabel m_ChatName_R = null;

        [SerializeField]
        private UILabel m_ChatText_R = null;

        [SerializeField]
        private UITexture m_ChatIcon_R = null;

        [SerializeField]
        private GameObject m_DownBorder = null;

        [SerializeField]
        private GameObject m_NextChat = null;

        /// <summary>
        /// Subtracted from the slide distance in Update; at 0 the portrait travels the full
        /// m_iTexSize and stops at local x 0.
        /// </summary>
        private int m_iOffset = 0;

        /// <summary>
        /// Index of the line on screen, shared by all the lists; m_LeftList is read at this index
        /// with no bounds check in F_Refresh, EnlargeEnd and Update, so it needs an entry for every
        /// index up to m_ChatList.Count - 1.
        /// </summary>
        private int m_iCurChatIndex = 0;

        /// <summary>
        /// Per-line lists filled by F_Init; apart from m_LeftList, each list is checked against its
        /// Count, so a shorter list simply leaves that part of a line unset, empty or silent.
        /// </summary>
        private List<bool> m_LeftList = new List<bool>();

        private List<string> m_NameList = new List<string>();

        private List<string> m_ChatList = new List<string>();

        private List<string> m_IconList = new List<string>();

        private List<string> m_ColorList = new List<string>();

        private List<bool> m_FlipList = new List<bool>();

        private List<string> m_SoundList = new List<string>();

        /// <summary>
        /// Full vertical scale of the bottom border; growing from 0.1 at m_fEnlargeSpeed 3 per
        /// second takes about 0.3 s (0.9 / 3).
        /// </summary>
        private float m_fBorderHeight = 1;

        private float m_fCurHeight = 0.1f;

        private float m_fEnlargeSpeed = 3;

        /// <summary>
        /// Slide speed in local units per second; at 3000 a portrait covers the 420 units of
        /// m_iTexSize in about 0.14 s.
        /// </summary>
        private float m_fMoveSpeed = 3000;

        private float m_fCurPos = 0;

        private bool m_bMove = false;

        private bool m_bEnlarge = false;

        private bool m_bVisible;

        /// <summary>
        /// Distance outside its slot at which each portrait starts its slide: -420 for the left one
        /// and +420 for the right one.
        /// </summary>
        private int m_iTexSize = 420;

        /// <summary>
        /// Refreshes both name labels' anchors once so their layout is current before the first
        /// text is set.
        /// </summary>
        private void Start()
        {
            UIWidget Widget = m_ChatName_L.GetComponent<UIWidget>();
            Widget.UpdateAnchors();
            Widget = m_ChatName_R.GetComponent<UIWidget>();
            Widget.UpdateAnchors();
        }

        public void F_Init(bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            m_iCurChatIndex = 0;

            m_LeftList.Clear();
            m_NameList.Clear();
            m_ChatList.Clear();
            m_IconList.Clear();
            m_ColorList.Clear();
            m_FlipList.Clear();
            m_SoundList.Clear();

            if (LeftList != null)
            {
                for (int i = 0; i < LeftList.Length; ++i)
                {
                    m_LeftList.Add(LeftList[i]);
                }
            }

            if (NameList != null)
            {
                for (int i = 0; i < NameList.Length; ++i)
                {
                    m_NameList.Add(NameList[i]);
                }
            }

            if (ChatList != null)
            {
                for (int i = 0; i < ChatList.Length; ++i)
                {
                    m_ChatList.Add(ChatList[i]);
                }
            }

            if (IconList != null)
            {
                for (int i = 0; i < IconList.Length; ++i)
                {
                    m_IconList.Add(IconList[i]);
                }
            }

            if (ColorList != null)
            {
                for (int i = 0; i < ColorList.Length; ++i)
                {
                    m_ColorList.Add(ColorList[i]);
                }
            }

            if (FlipList != null)
            {
                for (int i = 0; i < FlipList.Length; ++i)
                {
                    m_FlipList.Add(FlipList[i]);
                }
            }

            if (SoundList != null)
            {
                for (int i = 0; i < SoundList.Length; ++i)
                {
                    m_SoundList.Add(SoundList[i]);
                }
            }

            F_Refresh();
        }

        /// <summary>
        /// Fills only the slot of the current side; the other slot keeps its old content, and which
        /// slot is visible is set in EnlargeStart and EnlargeEnd, not here.
        /// </summary>
        public void F_Refresh()
        {
            UILabel Lbl_Name = null;
            UILabel Lbl_Text = null;
            UITexture Tex_Icon = null;

            if (m_LeftList[m_iCurChatIndex])
            {
                Lbl_Name = m_ChatName_L;
                Lbl_Text = m_ChatText_L;
                Tex_Icon = m_ChatIcon_L;
            }
            else
            {
                Lbl_Name = m_ChatName_R;
                Lbl_Text = m_ChatText_R;
                Tex_Icon = m_ChatIcon_R;
            }

            // Both the icon and the flip are handled only when the line has an icon entry;
            // otherwise the portrait keeps what the previous line set.
            if (m_iCurChatIndex < m_IconList.Count)
            {
                // Player portrait when the icon is "User" or the name is exactly "user". The
                // player's JOB property is reduced to a base job with UtilJob.F_GetBaseJobId, and
                // one of four fixed NpcIcon names is chosen; any other base job leaves the texture
                // unchanged.
                if(m_IconList[m_iCurChatIndex] == "User" || (m_iCurChatIndex < m_NameList.Count && m_NameList[m_iCurChatIndex] == "user"))
                {
                    MU.Define.EM_JobType job = (MU.Define.EM_JobType)(int)MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.JOB);
                    MU.Define.EM_JobType jobBase = (MU.Define.EM_JobType)MU.Common.UtilJob.F_GetBaseJobId((int)job);
                    switch(jobBase)
                    {
                        case MU.Define.EM_JobType.Warrior:
                        {
                            MU.Tool.TextureAtlas.GetInstance().F_SetTexture(Tex_Icon, MU.Define.EM_ResPathStyle.NpcIcon, "bsx029");
                        }
                        break;
                        case MU.Define.EM_JobType.Magician:
                        {
                            MU.Tool.TextureAtlas.GetInstance().F_SetTexture(Tex_Icon, MU.Define.EM_ResPathStyle.NpcIcon, "bsx030");
                        }
                        break;
                        case MU.Define.EM_JobType.Bowmen:
                        {
                            MU.Tool.TextureAtlas.GetInstance().F_SetTexture(Tex_Icon, MU.Define.EM_ResPathStyle.NpcIcon, "bsx031");
                        }
                        break;
                        case MU.Define.EM_JobType.Eragon:
                        {
                            MU.Tool.TextureAtlas.GetInstance().F_SetTexture(Tex_Icon, MU.Define.EM_ResPathStyle.NpcIcon, "bsx034");
                        }
                        break;
                    }                    
                }
                else
                {
                    // An empty entry, "NULL" or "null" clears the portrait; anything else is used
                    // as an NpcIcon resource name.
                    if (!string.IsNullOrEmpty(m_IconList[m_iCurChatIndex]) && m_IconList[m_iCurChatIndex] != "NULL" && m_IconList[m_iCurChatIndex] != "null")
                    {
                        MU.Tool.TextureAtlas.GetInstance().F_SetTexture(Tex_Icon, MU.Define.EM_ResPathStyle.NpcIcon, m_IconList[m_iCurChatIndex]);
                    }
                    else
                    {
                        Tex_Icon.mainTexture = null;
                    }
                }

                // The flip is set in both cases because the same texture widget is reused from
                // line to line and would otherwise keep the last mirroring.
                if (m_iCurChatIndex < m_FlipList.Count)
                {
                    if (m_FlipList[m_iCurChatIndex])
                    {
                        Tex_Icon.flip = UIBasicSprite.Flip.Horizontally;
                    }
                    else
                    {
                        Tex_Icon.flip = UIBasicSprite.Flip.Nothing;
                    }
                }
            }

            // A line with no text entry shows an empty string, which still goes through the
            // placeholder replacement below.
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                Lbl_Text.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                Lbl_Text.text = string.Empty;
            }

            //替换1级占位            
            Lbl_Text.text = Lbl_Text.text.Replace("[#w1]", MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Name);//玩家名字
            Lbl_Text.text = Lbl_Text.text.Replace("[#j1]", MU.Common.UtilJob.F_GetJosDec(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job));//职业名称

            // The typewriter component is added on first use and set up again on every refresh, so
            // a changed PlotManager.V_WriterSpeed applies from the next line; ResetToBeginning
            // restarts the reveal for the new text.
            MyTypewriterEffect Effect = Lbl_Text.GetComponent<MyTypewriterEffect>();
            if (Effect == null)
            {
                Effect = Lbl_Text.gameObject.AddComponent<MyTypewriterEffect>();
            }
            Effect.delayOnPeriod = 0.99f;
            Effect.charsPerSecond = PlotManager.GetInstance().V_WriterSpeed;
            Effect.keepFullDimensions = true;
            Effect.ResetToBeginning();

            // The four player markers "User", "user", "User:" and "user:" show the player's name,
            // and the colon forms add a localized suffix. For example, name "user:" with colour
            // "ff0000" gives "[ff0000]" + player name + suffix + "[-]", which is NGUI colour
            // markup around the name. Other names are shown as given, coloured the same way when a
            // colour entry exists.
            if (m_iCurChatIndex < m_NameList.Count)
            {
                if (m_NameList[m_iCurChatIndex] == "User" || m_NameList[m_iCurChatIndex] == "user"
                    || m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
                {
                  
                    string AppendText = string.Empty;
                    if (m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
                    {
                        AppendText = Localization.Get("script_PlotChatUI_desc0");
                    }

                    if (m_iCurChatIndex < m_ColorList.Count)
                    {
                        Lbl_Name.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Name + AppendText + "[-]";
                    }
                    else
                    {
                        Lbl_Name.text = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Name + AppendText;
                    }
                }
                else
                {
                    if (m_iCurChatIndex < m_ColorList.Count)
                    {
                        Lbl_Name.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]";
                    }
                    else
                    {
                        Lbl_Name.text = m_NameList[m_iCurChatIndex];
                    }
                }

                // Anchors are recomputed after the text changes so widgets anchored to the name
                // label follow its new size.
                UIWidget Widget = Lbl_Name.GetComponent<UIWidget>();
                Widget.UpdateAnchors();
            }

            // The sound entry holds colon-separated voice ids in the order warrior, magician,
            // bowmen, Eragon. For example, "12:0:15" gives 12, 0, 15 and 0 for the missing fourth.
            // Each part must be an integer or int.Parse throws.
            if(m_iCurChatIndex < m_SoundList.Count)
            {
                int iSd_Warrior = 0;
                int iSd_Magic = 0;
                int iSd_Archer = 0;
                int iSd_Dragon = 0;

                if (!string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
                {
                    string[] strSdlist = m_SoundList[m_iCurChatIndex].Split(':');

                    if (strSdlist.Length > 0)
                    {
                        iSd_Warrior = int.Parse(strSdlist[0]);
                    }

                    if (strSdlist.Length > 1)
                    {
                        iSd_Magic = int.Parse(strSdlist[1]);
                    }

                    if (strSdlist.Length > 2)
                    {
                        iSd_Archer = int.Parse(strSdlist[2]);
                    }

                    if (strSdlist.Length > 3)
                    {
                        iSd_Dragon = int.Parse(strSdlist[3]);
                    }
                }

                // Player lines pick the voice id that matches the base job, and any other speaker
                // uses only the first id. An id of 0 or less plays nothing, and a line with no
                // name entry plays no voice.
                if (m_iCurChatIndex < m_NameList.Count)
                {
                    if (m_NameList[m_iCurChatIndex] == "User" || m_NameList[m_iCurChatIndex] == "user"
                        || m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
                    {
                        MU.Define.EM_JobType job = (MU.Define.EM_JobType)(int)MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(MU.Define.EM_Property.JOB);
                        MU.Define.EM_JobType jobBase = (MU.Define.EM_JobType)MU.Common.UtilJob.F_GetBaseJobId((int)job);
                        switch (jobBase)
                        {
                            case MU.Define.EM_JobType.Warrior:
                            {
                                if (iSd_Warrior > 0)
                                {
                                    Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSd_Warrior);
                                }
                            }break;
                            case MU.Define.EM_JobType.Magician:
                            {
                                if (iSd_Magic > 0)
                                {
                                    Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSd_Magic);
                                }
                            }break;
                            case MU.Define.EM_JobType.Bowmen:
                            {
                                if (iSd_Archer > 0)
                                {
                                    Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSd_Archer);
                                }
                            }break;
                            case MU.Define.EM_JobType.Eragon:
                            {
                                if (iSd_Dragon > 0)
                                {
                                    Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSd_Dragon);
                                }
                            }
                            break;
                        }
                    }
                    else
                    {
                        if (iSd_Warrior > 0)
                        {
                            Core.Sound.SoundManager.GetInstance().F_PlayNpcVoice(iSd_Warrior);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the last value set through this property; F_NextChat deactivates the
        /// object directly without updating it.
        /// </summary>
        public bool V_bVisible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// Starts the opening animation: the border drops to 0.1 vertical scale and all six chat
        /// widgets and the next-line marker are hidden until Update reaches full height. Call it
        /// after F_Init, since EnlargeEnd reads m_LeftList at the current index.
        /// </summary>
        public void F_EnlargeStart()
        {
            m_fCurHeight = 0.1f;
            m_DownBorder.transform.localScale = new Vector3(1, m_fCurHeight, 1);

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
        /// Ends the opening: the border snaps to exactly full height, and only the current side's
        /// widgets are shown. Both portraits are then reset outside their slots and the slide is
        /// started. F_NextChat calls this directly, so later lines skip the growing step and only
        /// slide the portrait in again.
        /// </summary>
        private void EnlargeEnd()
        {
            m_fCurHeight = m_fBorderHeight;
            m_DownBorder.transform.localScale = new Vector3(1, m_fCurHeight, 1);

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

            m_fCurPos = 0;
            m_bMove = true;

            m_NextChat.SetActive(true);

            m_bEnlarge = false;
        }

        /// <summary>
        /// The end is decided by m_ChatList: with 3 lines, indexes 0 and 1 advance, and at index 2
        /// the panel hides and PlotManager.F_PlotContinue resumes the plot.
        /// </summary>
        public void F_NextChat()
        {
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex++;
                F_Refresh();

                // Runs after F_Refresh so the slot shown and slid in belongs to the new line's
                // side.
                EnlargeEnd();
            }
            else
            {
                gameObject.SetActive(false);

                PlotManager.GetInstance().F_PlotContinue();
            }
        }

        /// <summary>
        /// Drives both animations every frame. The border's scale grows until it reaches
        /// m_fBorderHeight; the last frame may overshoot slightly before EnlargeEnd snaps it back
        /// and clears m_bEnlarge, which also starts the slide.
        /// </summary>
        public void Update()
        {
            if (m_bEnlarge == true)
            {
                if (m_fCurHeight < m_fBorderHeight)
                {
                    m_fCurHeight += Time.deltaTime * m_fEnlargeSpeed;

                    m_DownBorder.transform.localScale = new Vector3(1, m_fCurHeight, 1);
                }
                else
                {
                    EnlargeEnd();
                }
            }

            if (m_bMove == true)
            {
                // The slide is clamped at m_iTexSize - m_iOffset. With 420 and 0, the left
                // portrait moves from -420 to 0, then m_bMove is cleared.
                m_fCurPos += Time.deltaTime * m_fMoveSpeed;
                if (m_fCurPos > m_iTexSize - m_iOffset)
                {
                    m_fCurPos = m_iTexSize - m_iOffset;
                    m_bMove = false;
                }

                // Only the active side's portrait moves; the other slot is hidden by EnlargeEnd.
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
