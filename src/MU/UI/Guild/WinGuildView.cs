/*
 * Main guild window: it sets up its tab grid and asks the server for guild association panel data
 * when it wakes. refreshGuildAssociationPanel stores the latest reply and passes it to the fight
 * info panel, and the parameterless overload resends the stored reply.
 */
using UnityEngine;
using MU.UI.Common;
using Core.Panel;
using MU.UI.Boss;
using MU.Define;
using MU.Data.Net;
using MU.Guild;

namespace MU.UI.Guild
{
	public class WinGuildView : BaseWindow 
	{

		public WinGuildView()
        {
            
        }
        [SerializeField]
        TabPanelGrid m_TabBtnList;

        public PanelGuildFightInfor panel;
        #region function
        private ResGuildAssociationPanelMessage m_msg;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.Guild;
        }



        /// <summary>
        /// Caches the message even when no panel is assigned, so the parameterless overload can
        /// apply it later.
        /// </summary>
        public void refreshGuildAssociationPanel(ResGuildAssociationPanelMessage msg)
        {
            if(panel != null)
            {
                panel.refresh(msg);
            }
            m_msg = msg;
        }

        /// <summary>
        /// Does nothing until a message has arrived.
        /// </summary>
        public void refreshGuildAssociationPanel()
        {
            if(m_msg != null)
            {
                refreshGuildAssociationPanel(m_msg);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            GuildMgr.GetInstance().v_net.ReqGuildAssociationPanelMessage();
        }
		protected override void Start () 
		{
			base.Start();

            // The tab grid is given this window's type, Guild, to choose its tab list.
            m_TabBtnList.TabListFormWinType = F_GetWinType();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        public override bool F_CheckCanOpen()
        {

            ShowTopWindowEffect();
            return true;
        }


        /// <summary>
        /// Forwards the requested tab index to the tab grid.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }


        #endregion
    }
}
