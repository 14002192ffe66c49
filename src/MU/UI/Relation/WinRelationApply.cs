/*
 * Shows the pending friend applications from RelationMgr's model as a pooled list of
 * RelationApplyItem rows. Awake subscribes to the proposal message so each model update re-runs
 * F_Refresh. F_RefuseAll and F_AgreeAll answer every application, empty the model list, raise that
 * same message, and close the window.
 */
using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;
using MU.Relation;
using UnityEngine;
using static Core.MVC.Notifier;
using Core.Panel;

namespace MU.UI.Relation
{
    public class WinRelationApply : BaseWindow
	{
		[SerializeField] private UIScrollView m_ScrollView;
		[SerializeField] private UIGrid m_Grid;

		[SerializeField] private GameObject m_ApplyItemObj;

		private List<GameObject> m_ApplyItemList = new List<GameObject>();

		protected override void Awake()
		{
			base.Awake();
			Init(RelationMgr.GetInstance().v_model);
            // Subscribes to ResFriendProposalMessage so the list is rebuilt whenever it fires,
            // including when F_RefuseAll and F_AgreeAll raise it.
            BindModel(EM_RelationModelMsg.ResFriendProposalMessage, ResFriendProposal);
		}

		protected override void Start()
		{
			base.Start();
			F_Init();
			F_Refresh();
		}

		/// <summary>
		/// Plays the opening effect and never blocks opening.
		/// </summary>
		public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

		public void F_Init()
		{
		}

        private void ResFriendProposal(params object[] p)
		{
            F_Refresh();
		}

		/// <summary>
		/// Rows are reused by index and only the surplus is created or destroyed. For example, with
		/// 3 rows and 5 applications, 3 rows are re-initialised and "Item3" and "Item4" are
		/// created. A later refresh with 2 applications destroys the rows at indexes 2 to 4.
		/// </summary>
		public void F_Refresh()
		{
            List<RelationInfo> DataList = RelationMgr.GetInstance().v_model.V_Applylist;

            for (int i = 0; i < DataList.Count; i++)
			{
				if (i < m_ApplyItemList.Count)
				{
					RelationApplyItem item = m_ApplyItemList[i].GetComponent<RelationApplyItem>();
					item.F_Init(DataList[i]);
				}
				else
				{
					GameObject itemObj = Instantiate(m_ApplyItemObj);
					itemObj.name = "Item" + i;
					itemObj.SetActive(true);
					Transform itemTrans = itemObj.transform;
					itemTrans.parent = m_Grid.transform;
					itemTrans.localPosition = Vector3.zero;
					itemTrans.localScale = Vector3.one;
					itemTrans.localRotation = Quaternion.identity;

					RelationApplyItem item = itemObj.GetComponent<RelationApplyItem>();
					item.F_Init(DataList[i]);
					item.F_SetScrollView(m_ScrollView);

					m_ApplyItemList.Add(itemObj);
				}
			}
			if (DataList.Count < m_ApplyItemList.Count)
			{
				List<GameObject> needDel = new List<GameObject>();
				for (int i = DataList.Count; i < m_ApplyItemList.Count; i++)
				{
					needDel.Add(m_ApplyItemList[i]);
				}
				for (int i = 0; i < needDel.Count; i++)
				{
					m_ApplyItemList.Remove(needDel[i]);
					Destroy(needDel[i]);
				}
				needDel.Clear();
			}
            m_ScrollView.ResetPosition();
            m_Grid.repositionNow = true;
		}

		public void F_Clear()
		{
			for (int i = 0; i < m_ApplyItemList.Count; i++)
			{
				Destroy(m_ApplyItemList[i]);
			}
			m_ApplyItemList.Clear();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRelationApply;
		}

		/// <summary>
		/// Does nothing unless rows exist. It sends one refusal per application, clears the model
		/// list locally without waiting for replies, and raises the refresh message before closing.
		/// </summary>
		public void F_RefuseAll()
		{
			if (m_ApplyItemList.Count > 0)
			{
				List<RelationInfo> DataList = RelationMgr.GetInstance().v_model.V_Applylist;
				for (int i = 0; i < DataList.Count; i++)
				{
					RelationMgr.GetInstance().v_net.F_ReqProcessFriendProposalMessage(DataList[i].playerId, false);
				}
				DataList.Clear();
				RelationMgr.GetInstance().v_net.F_RefreshEvent(EM_RelationModelMsg.ResFriendProposalMessage);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinRelationApply);
			}
		}

		/// <summary>
		/// Same flow as F_RefuseAll, but each request accepts the application.
		/// </summary>
		public void F_AgreeAll()
		{
			if (m_ApplyItemList.Count > 0)
			{
				List<RelationInfo> DataList = RelationMgr.GetInstance().v_model.V_Applylist;
				for (int i = 0; i < DataList.Count; i++)
				{
					RelationMgr.GetInstance().v_net.F_ReqProcessFriendProposalMessage(DataList[i].playerId, true);
				}
				DataList.Clear();
				RelationMgr.GetInstance().v_net.F_RefreshEvent(EM_RelationModelMsg.ResFriendProposalMessage);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinRelationApply);
			}
		}
	}
}
