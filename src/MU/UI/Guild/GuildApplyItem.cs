/*
 * Shows one pending guild application row (name and level) and lets the player refuse or accept
 * it. Either choice sends the decision with the apply id through GuildMgr's net object. It then
 * removes the entry from the shared model's apply list, refreshes the model's point state and
 * raises the ResApproveApplyMessage event so listeners can redraw.
 */
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Guild
{
	public class GuildApplyItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_ApplyName;

		[SerializeField]
		private UILabel m_ApplyLevel;

		private ApplyInfo m_Info;

		private bool m_bVisible;

		public bool V_Visible
		{
			get
			{
				return this.m_bVisible;
			}
			set
			{
				this.m_bVisible = value;
                // Setting the flag also activates or hides the row's GameObject, so both stay in
                // step.
                base.gameObject.SetActive(this.m_bVisible);
			}
		}

		public ApplyInfo V_Info
		{
			get
			{
				return this.m_Info;
			}
		}

		private void Start()
		{
		}

		public void F_SetScrollView(UIScrollView sView)
		{
			// Needs a UIDragScrollView on the same GameObject; pointing it at the list's scroll
			// view lets a drag on the row scroll the list.
			UIDragScrollView uIDragScrollView = base.gameObject.GetComponent<UIDragScrollView>();
			uIDragScrollView.scrollView = sView;
		}

		public void F_Init(ApplyInfo Info)
		{
			this.m_Info = Info;
			if (this.m_Info != null)
			{
				this.m_ApplyName.text = GuildStrParser.F_FilterName(this.m_Info.playerName);
				this.m_ApplyLevel.text = string.Empty + this.m_Info.playerLevel;
			}
		}

		public void F_RefuseItem()
		{
			if (this.m_Info != null)
			{
				// 0 sends a refusal, while F_AgreeItem sends 1. The entry is removed from the
				// local list in this same call.
				GuildMgr.GetInstance().v_net.F_ReqProcessApplyMessage(this.m_Info.applyId, 0);
				ResApproveApplyMessage v_ApplyList = GuildMgr.GetInstance().v_model.V_ApplyList;
				v_ApplyList.applyList.Remove(this.m_Info);
				GuildMgr.GetInstance().v_model.F_RefeshPoint();
				GuildMgr.GetInstance().v_net.F_RefreshEvent(EM_GuildModelMsg.ResApproveApplyMessage);
			}
		}

		public void F_AgreeItem()
		{
			if (this.m_Info != null)
			{
				GuildMgr.GetInstance().v_net.F_ReqProcessApplyMessage(this.m_Info.applyId, 1);
				ResApproveApplyMessage v_ApplyList = GuildMgr.GetInstance().v_model.V_ApplyList;
				v_ApplyList.applyList.Remove(this.m_Info);
				GuildMgr.GetInstance().v_model.F_RefeshPoint();
				GuildMgr.GetInstance().v_net.F_RefreshEvent(EM_GuildModelMsg.ResApproveApplyMessage);
			}
		}
	}
}
