/*
 * Shows a plot dialogue one line at a time: a speaker icon and name on the left or right, plus
 * text that types itself out. F_Init copies parallel per-line arrays into lists and renders the
 * first line. F_EnlargeStart hides the widgets and lets Update grow the lower border, then
 * EnlargeEnd reveals the current side and slides its icon in. F_NextChat advances the lines,
 * either when called or when Update sees a line's time run out. After the last line the panel
 * hides itself and tells PlotManager to continue the plot.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data;
using MU.Scence.Battle.EntityView;
using MU.Scence.Plot;
using MU.Common;
using MU.Tool;
using Core.Sound;
using Core.Panel;

namespace MU.Scence.Plot
{
    public class PlotHeadUI : BaseTabPanel
    {
        [SerializeField]
        private UILabel m_ChatName_L;
        [SerializeField]
        private UILabel m_ChatText_L;
        [SerializeField]
        private UITexture m_ChatIcon_L;
        [SerializeField]
        private UILabel m_ChatName_R;
        [SerializeField]
        private UILabel m_ChatText_R;
        [SerializeField]
        private UITexture m_ChatIcon_R;
        [SerializeField]
        private GameObject m_DownBorder;
        [SerializeField]
        private GameObject m_NextChat;
        
        /// <summary>
        /// Icons start m_iTexSize units away from the center and slide by m_iTexSize - m_iOffset.
        /// With m_iOffset at 0 that is 420 units, ending at local x 0.
        /// </summary>
        private int m_iOffset;
        private int m_iTexSize = 420;

        /// <summary>
        /// Index into every list below. m_LeftList is read at this index without a bounds check, so
        /// it needs an entry for each index reached. The other lists may be shorter, and missing
        /// entries fall back to defaults.
        /// </summary>
        private int m_iCurChatIndex;
        private float m_fCurTime;
		
        private List<bool> m_LeftList = new List<bool>();
        private List<float> m_TimeList = new List<float>();
        private List<string> m_NameList = new List<string>();
        private List<string> m_ChatList = new List<string>();
        private List<string> m_IconList = new List<string>();
        private List<bool> m_FlipList = new List<bool>();
		private List<string> m_ColorList = new List<string>();
		private List<string> m_SoundList = new List<string>();
        /// <summary>
        /// The border's y scale grows from m_fCurHeight to m_fBorderHeight at m_fEnlargeSpeed per
        /// second. Going from 0.1 to 1 at 3 per second takes about 0.3 s.
        /// </summary>
        private float m_fBorderHeight = 1f;
        private float m_fCurHeight = 0.1f;
        private float m_fEnlargeSpeed = 3f;
        private float m_fCurPos = 0;
        /// <summary>
        /// Icon slide speed in units per second; at 3000 the 420-unit slide takes about 0.14 s.
        /// </summary>
        private float m_fMoveSpeed = 3000f;
        private bool m_bMove = false;

        private bool m_bEnlarge = false;

        private bool m_bVisible = false;

        void Start()
        {
            UIWidget ChatWidget = m_ChatName_L.GetComponent<UIWidget>();
            ChatWidget.UpdateAnchors();
            ChatWidget = m_ChatName_R.GetComponent<UIWidget>();
            ChatWidget.UpdateAnchors();
        }

        /// <summary>
        /// Each array holds one entry per dialogue line, at the same index across arrays. A null
        /// array leaves its list empty. LeftList needs at least one entry because F_Refresh reads
        /// index 0 right away.
        /// </summary>
        public void F_Init(bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] IconList, bool[] FlipList, string[] ColorList,string[] SoundList)
        {
            // Restarts at the first line with a zeroed timer. Clearing the lists keeps nothing
            // from a previous dialogue.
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
                for (int i = 0; i < LeftList.Length; ++i)
                {
                    m_LeftList.Add(LeftList[i]);
                }
            }

            if (TimeList != null)
            {
                for (int i = 0; i < TimeList.Length; ++i)
                {
                    m_TimeList.Add(TimeList[i]);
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
            if (FlipList != null)
            {
                for (int i = 0; i < FlipList.Length; ++i)
                {
                    m_FlipList.Add(FlipList[i]);
                }
            }

			if (ColorList != null)
			{
				for (int i = 0; i < ColorList.Length; ++i)
				{
					m_ColorList.Add(ColorList[i]);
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

        public void F_Refresh()
        {
            UILabel ChatName = null;
            UILabel ChatText = null;
            UITexture ChatIcon = null;
            // The side flag picks which set of name, text and icon widgets receives this line.
            if (m_LeftList[m_iCurChatIndex])
            {
                ChatName = m_ChatName_L;
                ChatText = m_ChatText_L;
                ChatIcon = m_ChatIcon_L;
            }
            else
            {
                ChatName = m_ChatName_R;
                ChatText = m_ChatText_R;
                ChatIcon = m_ChatIcon_R;
            }

            if (m_iCurChatIndex < m_IconList.Count)
            {
                // An icon entry of "User", or a name entry of exactly "user", shows a portrait
                // chosen by the player's base job instead of a named texture. Bowmen and Eragon
                // share the same portrait.
                if (m_IconList[m_iCurChatIndex] == "User" || (m_iCurChatIndex < m_NameList.Count && m_NameList[m_iCurChatIndex] == "user"))
                {
                    EM_JobType tJobType = (EM_JobType)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
                    EM_JobType baseJobType = (EM_JobType)UtilJob.F_GetBaseJobId((int)tJobType);
                    switch (baseJobType)
                    {
                        case EM_JobType.Warrior:
                            TextureAtlas.GetInstance().F_SetTexture(ChatIcon, EM_ResPathStyle.NpcIcon, "bsx029");
                            break;
                        case EM_JobType.Magician:
                            TextureAtlas.GetInstance().F_SetTexture(ChatIcon, EM_ResPathStyle.NpcIcon, "bsx030");
                            break;
                        case EM_JobType.Bowmen:
                            TextureAtlas.GetInstance().F_SetTexture(ChatIcon, EM_ResPathStyle.NpcIcon, "bsx031");
                            break;
                        case EM_JobType.Eragon:
                            TextureAtlas.GetInstance().F_SetTexture(ChatIcon, EM_ResPathStyle.NpcIcon, "bsx031");
                            break;
                    }
                }
                else
                    if (!string.IsNullOrEmpty(m_IconList[m_iCurChatIndex]) && m_IconList[m_iCurChatIndex] != "NULL" && m_IconList[m_iCurChatIndex] != "null")
                    {
                        TextureAtlas.GetInstance().F_SetTexture(ChatIcon, EM_ResPathStyle.NpcIcon, m_IconList[m_iCurChatIndex]);
                    }
                    else
                    {
                        ChatIcon.mainTexture = null;
                    }

                    // A true flip entry mirrors the icon horizontally. With no entry for this
                    // line, the previous flip setting stays.
                    if (m_iCurChatIndex < m_FlipList.Count)
                    {
                        if (m_FlipList[m_iCurChatIndex])
                        {
                            ChatIcon.flip = UIBasicSprite.Flip.Horizontally;
                        }
                        else
                        {
                            ChatIcon.flip = UIBasicSprite.Flip.Nothing;
                        }
                    }
            }
            if (m_iCurChatIndex < m_ChatList.Count)
            {
                ChatText.text = m_ChatList[m_iCurChatIndex];
            }
            else
            {
                ChatText.text = string.Empty;
            }
            // The placeholders [#w1] and [#j1] become the player's name and job description.
            ChatText.text = ChatText.text.Replace("[#w1]", BattleMgr.GetInstance().V_UserModel.V_Name);
            ChatText.text = ChatText.text.Replace("[#j1]", UtilJob.F_GetJosDec(BattleMgr.GetInstance().V_UserModel.V_Job));
            // The typewriter restarts for every line at PlotManager's writer speed. The component
            // is added to the label once if it is missing.
            MyTypewriterEffect ChatEffect = ChatText.GetComponent<MyTypewriterEffect>();
            if (ChatEffect == null)
            {
                ChatEffect = ChatText.gameObject.AddComponent<MyTypewriterEffect>();
            }
            ChatEffect.delayOnPeriod = 0.99f;
            ChatEffect.charsPerSecond = PlotManager.GetInstance().V_WriterSpeed;
            ChatEffect.keepFullDimensions = true;
            ChatEffect.ResetToBeginning();

            if (m_iCurChatIndex < m_NameList.Count)
            {
                // Player lines show the player's name, and the forms ending in ':' add a localized
                // suffix. With a color entry the name is wrapped in an NGUI color tag; for
                // example, color ff0000 gives [ff0000]Name[-].
                if (m_NameList[m_iCurChatIndex] == "User" || m_NameList[m_iCurChatIndex] == "user" || m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
                {
                    string name = string.Empty;
                    if (m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
                    {
                        name = Localization.Get("script_PlotHeadUI_desc0");
                    }
                    if (m_iCurChatIndex < m_ColorList.Count)
                    {
                        ChatName.text = "[" + m_ColorList[m_iCurChatIndex] + "]" +BattleMgr.GetInstance().V_UserModel.V_Name +name+"[-]";
                    }
                    else
                    {
                        ChatName.text = BattleMgr.GetInstance().V_UserModel.V_Name+ name;
                    }
                }
                else
                {
                    if (m_iCurChatIndex < m_ColorList.Count)
                    {
                        ChatName.text = "[" + m_ColorList[m_iCurChatIndex] + "]" + m_NameList[m_iCurChatIndex] + "[-]";
                    }
                    else
                    {
                        ChatName.text = m_NameList[m_iCurChatIndex];
                    }
                }
                // The name text changed, so its anchors are refreshed.
                UIWidget ChatWidget = ChatName.GetComponent<UIWidget>();
                ChatWidget.UpdateAnchors();
            }
            else
            {
                ChatName.text = string.Empty;
            }

			if(m_iCurChatIndex <m_SoundList.Count)
			{
				// A sound entry holds up to four voice ids separated by ':'. Missing parts stay 0,
				// and 0 plays nothing. A part that is not an integer makes int.Parse throw.
				int voice1 = 0;
				int voice2 = 0;
				int voice3 = 0;
				int voice4 = 0;
				if(!string.IsNullOrEmpty(m_SoundList[m_iCurChatIndex]))
				{
					string[] sounds = m_SoundList[m_iCurChatIndex].Split(':');
					if(sounds.Length > 0)
					{
						voice1 = int.Parse(sounds[0]);
					}
					
					if(sounds.Length >1)
					{
						voice2 = int.Parse(sounds[1]);
					}
					
					if(sounds.Length >2)
					{
						voice3 = int.Parse(sounds[2]);
					}
					
					if(sounds.Length >3)
					{
						voice4 = int.Parse(sounds[3]);
					}
				}
				
				// Lines with no name entry play no voice. Player lines pick the id by base job:
				// the first for Warrior, the second for Magician, the third for Bowmen, the fourth
				// for Eragon. Other speakers use the first. Example: "101:102:103" plays 102 for a
				// Magician and 101 for an NPC.
				if(m_iCurChatIndex < m_NameList.Count)
					{
					    
		                if (m_NameList[m_iCurChatIndex] == "User" || m_NameList[m_iCurChatIndex] == "user" || m_NameList[m_iCurChatIndex] == "User:" || m_NameList[m_iCurChatIndex] == "user:")
		                {
		                    EM_JobType tJobType = (EM_JobType)BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.JOB);
		                    EM_JobType baseJobType = (EM_JobType)UtilJob.F_GetBaseJobId((int)tJobType);
		                    switch (baseJobType)
		                    {
		                        case EM_JobType.Warrior:
		                            if (voice1 > 0)
											{
												SoundManager.GetInstance().F_PlayNpcVoice(voice1);
											}
		                            break;
		                        case EM_JobType.Magician:
		                            if (voice2 > 0)
											{
												SoundManager.GetInstance().F_PlayNpcVoice(voice2);
											}
		                            break;
		                        case EM_JobType.Bowmen:
		                            if (voice3 > 0)
											{
												SoundManager.GetInstance().F_PlayNpcVoice(voice3);
											}
		                            break;
		                        case EM_JobType.Eragon:
		                            if (voice4 > 0)
											{
												SoundManager.GetInstance().F_PlayNpcVoice(voice4);
											}
		                            break;
		                    }
		                }
		                else
					   {
							if (voice1 > 0)
							{
								SoundManager.GetInstance().F_PlayNpcVoice(voice1);
							}
					   }
				}
			}
        }

        /// <summary>
        /// Setting it also activates or deactivates the panel's game object.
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
        /// Starts the opening animation. The border shrinks to 0.1 and all speaker widgets and the
        /// next marker hide, then Update grows the border until EnlargeEnd runs. The current line
        /// is rendered now so it is ready when revealed.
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

            F_Refresh();
        }
        /// <summary>
        /// Snaps the border to full height and shows only the current side's widgets. Both icons
        /// are parked m_iTexSize from the center before the slide and the next marker start.
        /// </summary>
        void EnlargeEnd()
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
        /// Advances only while another chat line exists, so the chat list's length decides when the
        /// dialogue ends. The new line is revealed directly through EnlargeEnd, without replaying
        /// the border growth.
        /// </summary>
        public void F_NextChat()
        {
            m_fCurTime = 0;
            if (m_iCurChatIndex < m_ChatList.Count - 1)
            {
                m_iCurChatIndex += 1;
                F_Refresh();
                EnlargeEnd();
            }
            else
            {
                // Last line: the panel hides and the plot resumes.
                gameObject.SetActive(false);
                PlotManager.GetInstance().F_PlotContinue();
            }
        }
        // Update is called once per frame
        public void Update()
        {
            // Line timers do not run while the border grows.
            if (m_bEnlarge)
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
            else if (m_iCurChatIndex < m_ChatList.Count)
            {
                m_fCurTime += Time.deltaTime;
                // Each line with a time in the time list advances on its own once it has passed.
                if (m_iCurChatIndex < m_TimeList.Count && m_fCurTime >= m_TimeList[m_iCurChatIndex])
                {
                    // F_NextChat zeroes the timer, so each line is timed from when it was shown.
                    F_NextChat();
                }
            }

            if (m_bMove)
            {
                // The left icon moves right from -420 and the right icon moves left from +420, and
                // each stops exactly at m_iTexSize - m_iOffset from its start.
                m_fCurPos += Time.deltaTime * m_fMoveSpeed;
                if (m_fCurPos > m_iTexSize - m_iOffset)
                {
                    m_fCurPos = m_iTexSize - m_iOffset;
                    m_bMove = false;
                }
                if (m_LeftList[m_iCurChatIndex])
                {
                    m_ChatIcon_L.transform.localPosition = new Vector3(-m_iTexSize + m_fCurPos, 0, 0);
                }
                else
                {
                    m_ChatIcon_R.transform.localPosition = new Vector3(m_iTexSize - m_fCurPos, 0, 0);
                }
            }
        }
    }
}
