/*
 * Shows a window for one guild packet that switches between an opening panel and an info panel.
 * F_Init gives both panels the same data and picks which one shows. Awake binds the guild model's
 * GuildPacketOpen message, which later switches the window to the info panel.
 */
using UnityEngine;
using MU.Define;
using MU.UI;
using MU.Base;
using MU.Base.Guild;
using Core.Panel;
using MU.Guild;
namespace MU.UI.Guild
{
    public class WinGuildPacketInfoView : BaseWindow
    {
        [SerializeField] private PanelGuildPacketInfo m_PacketInfo;
        [SerializeField] private PanelGuildPacketOpen m_PacketOpen;
        [SerializeField] private GameObject     m_CloseButton;
        protected override void Awake()
        {
            base.Awake();
            Init(GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.GuildPacketOpen, ResGuildPacketOpen);
        }

        /// <summary>
        /// Ignores the message while the info panel is already active. Otherwise obj[0] must be a
        /// GuildPacketData, or the cast throws.
        /// </summary>
        private void ResGuildPacketOpen(params object[] obj)
        {
            if (m_PacketInfo.gameObject.activeSelf == true || m_PacketInfo.gameObject.activeSelf == true)
            {
                return;
            }
            GuildPacketData pPacketData = (GuildPacketData)obj[0];
            m_PacketInfo.F_Init(pPacketData);
            m_PacketInfo.gameObject.SetActive(true);
            m_PacketOpen.gameObject.SetActive(false);
        }

        /// <summary>
        /// A null Info leaves the panels and the close button unchanged. bOpen true shows the
        /// opening panel, false shows the info panel.
        /// </summary>
        public void F_Init(bool bOpen,GuildPacketData Info)
        {
            if (Info == null)
            {
                return;
            }
            m_PacketInfo.gameObject.SetActive(!bOpen);
            m_PacketOpen.gameObject.SetActive(bOpen);
            m_PacketInfo.F_Init(Info);
            m_PacketOpen.F_Init(Info);
            m_CloseButton.SetActive(false);
        }
        public void F_ShowInfo(bool bShow)
        {
            m_PacketInfo.gameObject.SetActive(bShow);
        }
        public override bool F_CheckCanOpen()
        {
            // Plays the window effect and never blocks opening.
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildPacketInfo;
        }


        /// <summary>
        /// Closes through the same handler as the close button.
        /// </summary>
        public void F_CloseUI()
        {
            OnClickCloseBtn();
        }
    }
}
