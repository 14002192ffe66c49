/*
 * One row of the guild-invite list. F_Init writes the guild name and the inviter's name into two
 * labels, and the refuse and agree handlers answer the invite through GuildMgr. Refusing removes
 * only this invite from the model. Agreeing clears the whole invite list, raises GuildInviteChange
 * and closes the invite window.
 */
using UnityEngine;
using MU.Data;
using MU.Data.Net;
using MU.UI.Relation;
using MU.Define;
using MU.Guild;
using Core.Panel;

namespace MU.UI.Relation {
	public class GuildInviteItem : BaseMonoBehaviour {
	
		[SerializeField]
		private UILabel m_GuildName;
		private ResInviteJoinGuildMessage m_Info;
	
		//是否显示一行列表项
		private bool m_bVisible;
	
		void Start () {
			
		}
	
		public bool V_Visible
		{
			set
			{
				m_bVisible = value;
				// Visibility is the GameObject's active state, so a hidden row also stops its own
				// updates.
				gameObject.SetActive(m_bVisible);	
			}
			get{return m_bVisible;}
		}
		
		[SerializeField]
		private UILabel m_Guilder;
		
		public void F_Init(ResInviteJoinGuildMessage Info)
		{
			m_Info = Info;
			// If the info is null, the labels keep whatever text they had before.
			if(m_Info != null)
			{
				m_GuildName.text = m_Info.guildName+Localization.Get("script_GuildInviteItem_desc0");
				m_Guilder.text = Localization.Get("script_GuildInviteItem_desc1")+m_Info.playerName;
			}
		}
		public void F_RefuseItem()
		{
			GuildMgr.GetInstance().v_net.F_ReqProcessGuildInviteMessage(m_Info.inviteId, m_Info.guildId, false);
			GuildMgr.GetInstance().v_model.F_RemoveInviteItem(m_Info);
		}
		public void F_AgreeItem()
		{
			if(m_Info != null)
			{
				GuildMgr.GetInstance().v_net.F_ReqProcessGuildInviteMessage(m_Info.inviteId, m_Info.guildId, true);
				// Once one invite is accepted, all pending invites are dropped locally, not just
				// this one.
				GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Clear();
				GuildMgr.GetInstance().v_model.F_RefreshEvent(EM_GuildModelMsg.GuildInviteChange);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinGuildInvite);
			}
		}
	}
}
