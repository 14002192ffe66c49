/*
 * Shows the sender of a GuildPacketData before it is opened and, on request, hides itself and asks
 * the server to open it. F_Init must run first, because F_OpenPacket only acts once m_PacketInfo
 * is set.
 */
using UnityEngine;
using MU.Base.Guild;
using MU.Guild;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.Guild
{
    public class PanelGuildPacketOpen : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_Title = null;
        [SerializeField]
        private UISprite m_PlayerIcon = null;
        [SerializeField]
        private UILabel m_PlayerName = null;
        [SerializeField]
        private GameObject m_CloseButton = null;


        private GuildPacketData m_PacketInfo = null;

        public void F_Init(GuildPacketData Info)
        {
            m_PacketInfo = Info;
            m_Title.text = Info.m_TitleLine;
            m_PlayerIcon.spriteName = string.Format("tx_{0}", Info.m_SendJob);
            if (m_PacketInfo.m_IsMe)
            {
                // When m_IsMe is set, the filtered name is wrapped in an NGUI color tag; otherwise
                // it is shown plain.
                m_PlayerName.text = "[1eff00]" + GuildStrParser.F_FilterName(Info.m_SendName) + "[-]";
            }
            else
            {
                m_PlayerName.text = GuildStrParser.F_FilterName(Info.m_SendName);
            }
        }

        public void F_OpenPacket()
        {
            if (m_PacketInfo != null)
            {

                // Hides this panel and reveals m_CloseButton before sending the open request with
                // the packet's m_Id.
                this.gameObject.SetActive(false);
                m_CloseButton.SetActive(true);
                GuildMgr.GetInstance().v_net.F_ReqOpenRedPacketMessage(m_PacketInfo.m_Id);
          
            }
        }
    }
}
