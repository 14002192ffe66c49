/*
 * Drives the add-friend tab: a left grid of recommended players and a right scroll list of search
 * results, both built from AddFriendItem rows. Server replies arrive as model messages bound in
 * Awake, and Start requests the first recommendation batch and wires the scroll list's item
 * loader. F_Refresh rebuilds the left grid, while OnFindRelationReponse swaps the search data and
 * lets the scroll list call OnInitFindItem for each row it loads. The add, already-added and
 * removed messages then mark matching rows by player id. The next-batch button shares the search
 * cooldown group and is polled every half second until that cooldown runs out.
 */
using static Core.MVC.Notifier;
using MU.Base.CoolDown;
using MU.CoolDown;
using MU.Data.Net;
using MU.Relation;
using System;
using System.Collections.Generic;
using UnityEngine;
using UTable = Core.Panel.UIManager;

namespace MU.UI.Relation
{
	public class PanelRelationAdd : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private UIInput m_Input;

		[SerializeField]
		private UIGrid m_Grid;

		[SerializeField]
		private GameObject m_ItemPrefab;

		[SerializeField]
		private UIButton m_BatchBtn;

		[SerializeField]
		private UILabel m_BatchBtnLabel;

		[SerializeField]
		private GameObject m_NoneMark;

		[SerializeField]
		private Base.ScrollItemList m_FindFriendList;

		/// <summary>
		/// Pooled rows of the left grid, created on demand in F_Refresh and only hidden afterwards,
		/// so later refreshes reuse them in order.
		/// </summary>
		private List<AddFriendItem> m_ItemList = new List<AddFriendItem>();

		/// <summary>
		/// Rows of the right list, registered as the scroll list loads them; it is cleared on each
		/// search reply so rows from an earlier search are not marked.
		/// </summary>
		private List<AddFriendItem> m_RightItemList = new List<AddFriendItem>();

		/// <summary>
		/// Data behind the right list, indexed by the scroll list's row index.
		/// </summary>
		private List<RecommendFriendInfo> m_RecommendFriendInfoList = new List<RecommendFriendInfo>();

		protected override void Awake()
		{
			base.Awake();
			// Each handler bound below casts p[0] without checks, so the sender must pass the
			// expected type first.
			this.Init(RelationMgr.GetInstance().v_model);
			base.BindModel(Define.EM_RelationModelMsg.ResRelationRecommendMessage, new StandardDelegate(this.F_Refresh));
			base.BindModel(Define.EM_RelationModelMsg.ResRelationAddSuccessMessage, new StandardDelegate(this.F_AddFriendSuccess));
			base.BindModel(Define.EM_RelationModelMsg.ResRelationFindFriendMessage, new StandardDelegate(this.OnFindRelationReponse));
			base.BindModel(Define.EM_RelationModelMsg.ResRelationAlreadyAddRelationMessage, new StandardDelegate(this.OnAlreadyAddRelation));
			base.BindModel(Define.EM_RelationModelMsg.ResRelationRemoveFriendMessage, new StandardDelegate(this.OnRemoveRelation));
		}

		private void Start()
		{
			// The reply comes back as the recommend message and fills the left grid through
			// F_Refresh.
			RelationMgr.GetInstance().v_net.F_ReqRecommendFriendsInfo();
			// Resumes the countdown if the search cooldown is still running, for instance after
			// the panel is reopened.
			this.UpdateBtn();
			EventDelegate.Add(this.m_Input.onSubmit, new EventDelegate.Callback(this.OnInputChange));
			this.m_FindFriendList.F_Init();
			this.m_FindFriendList.F_UpdateItemList();
			this.m_FindFriendList.F_SetItemLoadCallBack(new Base.ScrollItemList.ItemLoad(this.OnInitFindItem));
			this.m_BatchBtnLabel.text = Localization.Get("Relation_NextBatch");
		}

		public void OnInputChange()
		{
		}

		private void OnInitFindItem(GameObject go, int index)
		{
			// Rows past the end of the data or with null entries are left as they are and are not
			// registered for later marking.
			if (index < this.m_RecommendFriendInfoList.Count && this.m_RecommendFriendInfoList[index] != null)
			{
				AddFriendItem component = go.GetComponent<AddFriendItem>();
				this.m_RightItemList.Add(component);
				component.F_Refresh(this.m_RecommendFriendInfoList[index]);
			}
		}

		private void OnAlreadyAddRelation(params object[] p)
		{
			RelationInfo relationInfo = (RelationInfo)p[0];
			for (int i = 0; i < this.m_RightItemList.Count; i++)
			{
				if (this.m_RightItemList[i].V_PlayerId == relationInfo.playerId)
				{
					this.m_RightItemList[i].F_ShowAlreadyAddMark();
				}
			}
		}

		private void OnRemoveRelation(params object[] p)
		{
			long removedPlayerId = (long)p[0];
			for (int i = 0; i < this.m_RightItemList.Count; i++)
			{
				if (this.m_RightItemList[i].V_PlayerId == removedPlayerId)
				{
					this.m_RightItemList[i].F_ShowRemoveMark();
				}
			}
		}

		private void OnFindRelationReponse(params object[] p)
		{
			this.m_RecommendFriendInfoList = (List<RecommendFriendInfo>)p[0];
			this.m_RightItemList.Clear();
			if (this.m_RecommendFriendInfoList.Count == 0)
			{
				UTable.GetInstance().F_ShowSystemMsgTips(169029);
			}
			// One row is reset per result, then the reload calls OnInitFindItem for each row it
			// builds, which refills m_RightItemList.
			for (int i = 0; i < this.m_RecommendFriendInfoList.Count; i++)
			{
				this.m_FindFriendList.F_ResetItem(i, true);
			}
			this.m_FindFriendList.F_UpdateItemList();
		}

		private void EnableBatchBtn(bool enable, float time)
		{
			this.m_BatchBtn.isEnabled = enable;
			if (!enable)
			{
				// The remaining seconds are rounded up, e.g. 4.2 s left shows (5), so the label
				// still reads (1) just before the button is enabled.
				this.m_BatchBtnLabel.text = Localization.Get("Relation_NextBatch") + string.Format("({0})", Mathf.CeilToInt(time));
				this.m_BatchBtnLabel.color = new Color32(255, 255, 235, 255);
				this.m_BatchBtnLabel.effectColor = new Color32(12, 30, 60, 255);
			}
			else
			{
				this.m_BatchBtnLabel.text = Localization.Get("Relation_NextBatch");
				this.m_BatchBtnLabel.color = new Color32(255, 255, 235, 255);
				this.m_BatchBtnLabel.effectColor = new Color32(30, 60, 12, 255);
			}
		}

		private void UpdateBtn()
		{
			CBaseCDInfo cDInfo = CoolDownMgr.GetInstance().F_GetBtnGroupCDInfo(Define.EM_BtnCDGroup.SearchFriendCD);
			float cdLeft = cDInfo.F_GetLastCDTime();
			if (cdLeft > 0f)
			{
				this._UpdateBtn();
				// The immediate call draws the count at once; the repeat then refreshes it every
				// 0.5 s until _UpdateBtn cancels itself.
				base.InvokeRepeating("_UpdateBtn", 0f, 0.5f);
			}
		}

		private void _UpdateBtn()
		{
			CBaseCDInfo cDInfo = CoolDownMgr.GetInstance().F_GetBtnGroupCDInfo(Define.EM_BtnCDGroup.SearchFriendCD);
			float cdLeft = cDInfo.F_GetLastCDTime();
			// At zero or below, polling stops and the button is enabled again.
			if (cdLeft <= 0f)
			{
				base.CancelInvoke("_UpdateBtn");
				this.EnableBatchBtn(true, cdLeft);
			}
			else
			{
				this.EnableBatchBtn(false, cdLeft);
			}
		}

		private void HideAllItems()
		{
			for (int i = 0; i < this.m_ItemList.Count; i++)
			{
				this.m_ItemList[i].gameObject.SetActive(false);
			}
		}

		public void F_Refresh(params object[] p)
		{
			List<RecommendFriendInfo> list = (List<RecommendFriendInfo>)p[0];
			// All pooled rows are hidden first, so rows beyond the new list's length stay hidden.
			this.HideAllItems();
			if (list.Count < 1)
			{
				this.m_NoneMark.SetActive(true);
			}
			else
			{
				// Sorts highest level first, e.g. levels 30, 50, 40 become 50, 40, 30; equal
				// levels may come out in any order.
				list.Sort(delegate(RecommendFriendInfo v1, RecommendFriendInfo v2)
				{
					if (v1.level > v2.level)
					{
						return -1;
					}
					if (v1.level < v2.level)
					{
						return 1;
					}
					return 0;
				});
				this.m_NoneMark.SetActive(false);
				for (int i = 0; i < list.Count; i++)
				{
					// Existing pooled rows are reused by position, and only the shortfall is
					// instantiated.
					if (i < this.m_ItemList.Count)
					{
						this.m_ItemList[i].gameObject.SetActive(true);
						this.m_ItemList[i].F_Refresh(list[i]);
					}
					else
					{
						GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
						if (null != gameObject)
						{
							gameObject.SetActive(true);
							gameObject.transform.parent = this.m_Grid.transform;
							gameObject.transform.localScale = Vector3.one;
							gameObject.transform.localPosition = Vector3.zero;
							AddFriendItem component = gameObject.GetComponent<AddFriendItem>();
							if (null != component)
							{
								component.F_Refresh(list[i]);
								// Backgrounds alternate by row index and are set only when a row
								// is created; the striping stays correct because each pooled row
								// keeps its position.
								if (i % 2 == 0)
								{
									component.V_bg.spriteName = "tongyong_0061";
								}
								else
								{
									component.V_bg.spriteName = "tongyong_0062";
								}
								this.m_ItemList.Add(component);
							}
						}
					}
				}
				// Lays out the grid once, after all rows are shown or added.
				this.m_Grid.Reposition();
			}
		}

		public void F_AddFriendSuccess(params object[] p)
		{
			long addedPlayerId = (long)p[0];
			// Every matching left row is marked, while the right list stops at its first match.
			for (int i = 0; i < this.m_ItemList.Count; i++)
			{
				if (this.m_ItemList[i].V_PlayerId == addedPlayerId)
				{
					this.m_ItemList[i].F_ShowHasAddMark();
				}
			}
			for (int j = 0; j < this.m_RightItemList.Count; j++)
			{
				if (this.m_RightItemList[j].V_PlayerId == addedPlayerId)
				{
					this.m_RightItemList[j].F_ShowHasAddMark();
					break;
				}
			}
		}

		public void OnAddRelation()
		{
			// Spaces are stripped everywhere in the name, so " a " becomes "a", whose length of 1
			// is rejected with a tip.
			string searchName = this.m_Input.value.Replace(" ", string.Empty);
			if (searchName.Length <= 1)
			{
				UTable.GetInstance().F_ShowSystemMsgTips(169030);
			}
			else if (!string.IsNullOrEmpty(searchName))
			{
				RelationMgr.GetInstance().v_net.F_ReqFriendSearchMessage(searchName);
			}
			else
			{
				UTable.GetInstance().F_ShowSystemMsgTips(169013);
			}
		}

		public void OnNextBatch()
		{
			RelationMgr.GetInstance().v_net.F_ReqRecommendFriendsInfo();
			// UpdateBtn only starts polling when time is left, so the cooldown group is started
			// first.
			CoolDownMgr.GetInstance().F_ClickBtnCoolDownGroup(Define.EM_BtnCDGroup.SearchFriendCD);
			this.UpdateBtn();
		}
	}
}
