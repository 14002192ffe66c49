/*
 * Renders one guild red-packet entry in a scrolling list and sends its three buttons to the
 * matching windows. F_Init reads a GuildPacketData and uses its m_State value (0, 1, 2, 3 or
 * anything else) to choose which buttons and status markers are shown, the background sprite and
 * where the title sits. F_OpenPacket, F_SendPacket and F_ShowOther then use the stored packet
 * data. Each first asks the guild packet model whether packets are open, and shows its not-open
 * tip if they are not. Start links press and release on all three buttons to one shared selection
 * marker.
 */
using MU.Common;
using MU.Data.Config;
using MU.Guild;
using MU.Manager;
using MU.Define;
using MU.Base.Guild;
using Core.Panel;
using UnityEngine;
using MU.Property;

namespace MU.UI.Guild
{
	public class GuildPacketItem : BaseMonoBehaviour 
	{
        [SerializeField]
        private UILabel m_Title;
        [SerializeField]
        private UISprite m_PlayerIcon;
        [SerializeField]
        private UILabel m_PlayerName;
        [SerializeField]
        private GameObject m_BtnOpen;
 
        [SerializeField]
        private GameObject m_BtnSend;

        [SerializeField]
        private GameObject m_BtnShowOther;

        [SerializeField]
        private GameObject m_Received;

        [SerializeField]
        private GameObject m_Random;

        [SerializeField]
        private GameObject m_GetOver;

        [SerializeField]
        private GameObject m_NoSend;

        [SerializeField]
        private GameObject m_SelMark;

        [SerializeField]
        private GameObject m_TipsMark;

        [SerializeField]
        private UILabel m_PacketDiamondNum;

        [SerializeField]
        private UISprite m_PacketBackground;

        private bool m_bVisible = false;
        private GuildPacketData m_PacketInfo = null;
        /// <summary>
        /// Localization key the m_Random label had before the player's own state-1 packet replaced
        /// it; it is captured only once, so a later state-0 F_Init can put the original key back.
        /// </summary>
        private string m_RandomKey = null;

        /// <summary>
        /// Setting this also activates or deactivates the item's whole GameObject, so a hidden item
        /// receives no Unity updates.
        /// </summary>
        public bool V_bVisible
        {
            get{return m_bVisible;}
            set{
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// Pressing any of the three buttons shows m_SelMark and releasing it hides the mark again;
        /// the mark starts hidden.
        /// </summary>
        void Start()
        {
            UIEventTrigger openTrigger = m_BtnOpen.GetComponent<UIEventTrigger>();
            UIEventTrigger sendTrigger = m_BtnSend.GetComponent<UIEventTrigger>();
            UIEventTrigger showTrigger = m_BtnShowOther.GetComponent<UIEventTrigger>(); 
 
            EventDelegate.Add(openTrigger.onPress, ShowSelEffect);
            EventDelegate.Add(openTrigger.onRelease, HideSelEffect);

            EventDelegate.Add(sendTrigger.onPress, ShowSelEffect);
            EventDelegate.Add(sendTrigger.onRelease, HideSelEffect);

            EventDelegate.Add(showTrigger.onPress, ShowSelEffect);
            EventDelegate.Add(showTrigger.onRelease, HideSelEffect);

            m_SelMark.SetActive(false); 
        }

        /// <summary>
        /// Points this item's UIDragScrollView at the list's scroll view so that dragging on the
        /// item scrolls the list; the component must be on this same GameObject.
        /// </summary>
        public void F_SetScrollView(UIScrollView sView)
        {
            UIDragScrollView drag = gameObject.GetComponent<UIDragScrollView>();
            drag.scrollView = sView;
        } 

        /// <summary>
        /// Must run before any button handler, because those handlers pass m_PacketInfo on to the
        /// windows they open.
        /// </summary>
        public void F_Init(GuildPacketData Info)
        {
            m_PacketInfo = Info;

            m_Title.text = Info.m_TitleLine;
            m_PlayerIcon.spriteName = string.Format("tx_{0}", Info.m_SendJob);
 
            // The diamond amount is shown only for the player's own packet in state 1.
            if(Info.m_State == 1 && Info.m_IsMe)
            {
                m_PacketDiamondNum.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                m_PacketDiamondNum.transform.parent.gameObject.SetActive(false);
            }

            if(m_PacketInfo.m_IsMe)
            {
                // The player's own name is wrapped in an NGUI colour tag; other players' names are
                // filtered but not tagged.
                m_PlayerName.text = "[1eff00]" + GuildStrParser.F_FilterName(Info.m_SendName) + "[-]";
            }
            else
            {
                m_PlayerName.text = GuildStrParser.F_FilterName(Info.m_SendName);                
            }

            m_TipsMark.SetActive(Info.m_bPointTips);

            // Name and icon are made visible again on every call because the state-1 branch may
            // have hidden them.
            NGUITools.SetActive(m_PlayerName.gameObject, true);
            m_PlayerIcon.transform.parent.gameObject.SetActive(true);

            // By default the title sits 30 below the icon's parent; for example, a parent y of 100
            // puts the title at 70. The own state-1 branch moves it to 20 above instead, which is
            // 120.
            m_Title.transform.localPosition = new Vector3(m_Title.transform.localPosition.x, m_PlayerIcon.transform.parent.localPosition.y - 30, m_Title.transform.localPosition.z);

            if(Info.m_State == 0)
            {
                // Puts back the key saved by an earlier own state-1 setup, so the label shows its
                // original text again.
                UILocalize randomLocalize = m_Random.GetComponent<UILocalize>();

                if(randomLocalize != null && m_RandomKey != null)
                {
                    randomLocalize.key = m_RandomKey;
                    randomLocalize.value = Localization.Get(m_RandomKey);
                }

                m_BtnOpen.SetActive(true);
                m_BtnSend.SetActive(false);
                m_BtnShowOther.SetActive(false);
                m_Received.SetActive(false);
                m_Random.SetActive(true);
                m_GetOver.SetActive(false);
                m_NoSend.SetActive(false);

                m_PacketBackground.spriteName = "zhanmenghongbao_0001";
            }
            else if(Info.m_State == 1)
            {
                m_BtnOpen.SetActive(false);
                // In state 1 only the owner gets the send button; everyone else sees the not-sent
                // marker and no name.
                m_BtnSend.SetActive(Info.m_IsMe);
                m_BtnShowOther.SetActive(false);
                m_Received.SetActive(false);
                m_Random.SetActive(false);
                m_GetOver.SetActive(false);
                m_NoSend.SetActive(!Info.m_IsMe);
                if (!m_PacketInfo.m_IsMe)
                {
                    NGUITools.SetActive(m_PlayerName.gameObject, false);
                }
 

                m_PacketBackground.spriteName = "zhanmenghongbao_0013";

                if(m_PacketInfo.m_IsMe)
                {
                    m_Title.transform.localPosition = new Vector3(m_Title.transform.localPosition.x, 
                                                                  m_PlayerIcon.transform.parent.localPosition.y + 20, m_Title.transform.localPosition.z);

                    m_Title.color = new Color(255,255,254);

                    UISprite sprite = m_BtnSend.GetComponentInChildren<UISprite>();

                    if(sprite != null)
                    {
                        sprite.spriteName = "zhanmenghongbao_0016";
                        sprite.MakePixelPerfect();
                    }

                    // The diamond count comes from the red packet config row for m_TypeId, read
                    // from q_awards.
                    CRedPacket redPackConfig = DBMgr.GetInstance().V_GuildConfigDB.F_GetCRedPacketById(Info.m_TypeId);

                    m_PacketDiamondNum.text = redPackConfig.q_awards.ToString();

                    m_PlayerIcon.transform.parent.gameObject.SetActive(false);
                    m_PlayerName.gameObject.SetActive(false);
                    m_Random.SetActive(true);

                    // The label's original key is saved only the first time, so repeated calls do
                    // not overwrite it with HongBaoTip_28.
                    UILocalize localize = m_Random.GetComponent<UILocalize>();

                    if(localize != null)
                    {
                        if(m_RandomKey == null)
                        {
                            m_RandomKey = localize.key;
                        }
                        localize.key = "HongBaoTip_28";
                    }
                }
            }  
            else if(Info.m_State == 2)
            {
                // State 2 shows the received marker and state 3 the got-over marker; both offer
                // only the show-other button.
                m_BtnOpen.SetActive(false);
                m_BtnSend.SetActive(false);
                m_BtnShowOther.SetActive(true);
                m_Received.SetActive(true);
                m_Random.SetActive(false);
                m_GetOver.SetActive(false);
                m_NoSend.SetActive(false);

                m_PacketBackground.spriteName = "zhanmenghongbao_0001";
            }
            else if(Info.m_State == 3)
            {
                m_BtnOpen.SetActive(false);
                m_BtnSend.SetActive(false);
                m_BtnShowOther.SetActive(true);
                m_Received.SetActive(false);
                m_Random.SetActive(false);
                m_GetOver.SetActive(true);
                m_NoSend.SetActive(false);

                m_PacketBackground.spriteName = "zhanmenghongbao_0001";
            }
            else
            {
                // Any other state hides every button and marker, leaving only the title, name and
                // icon.
                m_BtnOpen.SetActive(false);
                m_BtnSend.SetActive(false);
                m_BtnShowOther.SetActive(false);
                m_Received.SetActive(false);
                m_Random.SetActive(false);
                m_GetOver.SetActive(false);
                m_NoSend.SetActive(false);

                m_PacketBackground.spriteName = "zhanmenghongbao_0001";
            }

        }

        /// <summary>
        /// Both selection helpers check activeSelf first, so SetActive is called only when the
        /// state actually changes.
        /// </summary>
        private void ShowSelEffect()
        {
            if (! m_SelMark.activeSelf)
            {
                m_SelMark.SetActive(true);
            }
        }

        private void HideSelEffect()
        {
            if (m_SelMark.activeSelf)
            {
                m_SelMark.SetActive(false);
            }
        }

        public void F_Close()
        {
        }

        /// <summary>
        /// Opens the packet info window in open mode (first F_Init argument true); nothing opens if
        /// F_Init has not stored packet data yet.
        /// </summary>
        public void F_OpenPacket()
        {
 
            if(GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {
                if(m_PacketInfo != null)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacketInfo, true, (view) => 
                        {
                            WinGuildPacketInfoView packet = view as WinGuildPacketInfoView;
                                
                            packet.F_Init(true, m_PacketInfo);
                        }, true, false, false);
                }
            }
            else
            { 
                GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketNoOpenTips();
            }
        }

        /// <summary>
        /// Opens the send window for the stored packet, under the same packets-open check as the
        /// other buttons.
        /// </summary>
        public void F_SendPacket()
        {
            if(GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {

                UIManager.GetInstance().F_ShowWin (EM_WinType.WinGuildPacketSend, true, (view) => 
                    {
                        WinGuildPacketSendView packet = view as WinGuildPacketSendView;
                                
                        packet.F_Init(m_PacketInfo);
                    }, true, false, false);
            }
            else
            {
                MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketNoOpenTips();
            }
        }

        /// <summary>
        /// Works like F_OpenPacket but passes false, and does not check m_PacketInfo for null
        /// first.
        /// </summary>
        public void F_ShowOther()
        {
            if(GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacketInfo, true, (view) => 
                    {
                        WinGuildPacketInfoView packet = view as WinGuildPacketInfoView;
                            
                        packet.F_Init(false, m_PacketInfo);
                    }, true, false, false);
            }
            else
            {
                GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketNoOpenTips();
            }
        }
	}
}
