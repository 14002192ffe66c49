/*
 * Shows one pending friend application and lets the player accept or refuse it. F_Init fills the
 * name, level and title. F_AgreeItem or F_RefuseItem then sends the answer and drops the entry
 * from the model's shared application list. It then raises the proposal message with no arguments
 * so listeners redraw, and closes the application window once that list is empty.
 */
using MU.Relation;
using MU.Scence.Battle;
using MU.UI.Guild;
using System;
using UnityEngine;

namespace MU.UI.Relation
{
	public class RelationApplyItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_ApplyName;

		[SerializeField]
		private UILabel m_ApplyLevel;

		[SerializeField]
		private UITable m_LevelNode;

		[SerializeField]
		private UISprite m_levelSp;

		[SerializeField]
		private UILabel m_NewTitleLab;

		private Data.Net.RelationInfo m_Info;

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
				// Setting visibility also activates or deactivates the whole GameObject.
				base.gameObject.SetActive(this.m_bVisible);
			}
		}

		public Data.Net.RelationInfo V_Info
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
			// Links the row's drag handler to the given scroll view so that dragging on the row
			// scrolls the view; the row must carry a UIDragScrollView.
			UIDragScrollView component = base.gameObject.GetComponent<UIDragScrollView>();
			component.scrollView = sView;
		}

		public void F_Init(Data.Net.RelationInfo Info)
		{
			this.m_Info = Info;
			// A null info leaves the labels unchanged, and later agree or refuse calls do nothing.
			if (this.m_Info != null)
			{
				this.m_ApplyName.text = GuildStrParser.F_FilterName(this.m_Info.playerName);
				this.m_ApplyLevel.text = string.Empty + this.m_Info.level;
				MU.Common.Util.F_SetLevelState(this.m_Info.level, this.m_levelSp, this.m_ApplyLevel, false);
				this.m_LevelNode.Reposition();
				BattleMgr.GetInstance().V_UserModel.F_SetPlayerNewTitleName(this.m_Info.newTitleId, this.m_NewTitleLab, null, false, 35, null, null);
				Vector3 localPosition = this.m_ApplyName.gameObject.transform.localPosition;
				float x = localPosition.x;
				// When a title is shown, the name moves to its right with a 10-unit gap, e.g. a
				// title at x 20 with width 60 puts the name at x 90; otherwise the name keeps its
				// x.
				if (this.m_NewTitleLab.gameObject.activeSelf)
				{
					x = this.m_NewTitleLab.gameObject.transform.localPosition.x + this.m_NewTitleLab.width + 10f;
				}
				this.m_ApplyName.gameObject.transform.localPosition = new Vector3(x, localPosition.y, localPosition.z);
			}
		}

		public void F_RefuseItem()
		{
			if (this.m_Info != null)
			{
				RelationMgr.GetInstance().v_net.F_ReqProcessFriendProposalMessage(this.m_Info.playerId, false);
				System.Collections.Generic.List<Data.Net.RelationInfo> v_Applylist = RelationMgr.GetInstance().v_model.V_Applylist;
				// Removal is by reference, so it only works when m_Info is the same object held in
				// the model's list.
				v_Applylist.Remove(this.m_Info);
				RelationMgr.GetInstance().v_net.F_RefreshEvent(Define.EM_RelationModelMsg.ResFriendProposalMessage, new object[]
				{
				});
				if (v_Applylist.Count <= 0)
				{
					Core.Panel.UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinRelationApply);
				}
			}
		}

		public void F_AgreeItem()
		{
			if (this.m_Info != null)
			{
				RelationMgr.GetInstance().v_net.F_ReqProcessFriendProposalMessage(this.m_Info.playerId, true);
				System.Collections.Generic.List<Data.Net.RelationInfo> v_Applylist = RelationMgr.GetInstance().v_model.V_Applylist;
				v_Applylist.Remove(this.m_Info);
				RelationMgr.GetInstance().v_net.F_RefreshEvent(Define.EM_RelationModelMsg.ResFriendProposalMessage, new object[]
				{
				});
				if (v_Applylist.Count <= 0)
				{
					Core.Panel.UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinRelationApply);
				}
			}
		}
	}
}
