using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;
using static Core.MVC.Notifier;

namespace MU.UI.Rank
{
	/// <summary>
	/// The ranking tab of WinRank: one RankItem toggle a rank type (EM_RankType) on the left, the
	/// server's ranking of the chosen type (ResRanksQuery into ActivityModel) on the right in
	/// pages of 20, and the player's own place. Choosing a type clears the list (F_ResetInfo),
	/// sets it current (F_SetCurrent) and asks for its first page; dragging to the bottom asks for
	/// the next page. The window's V_RankType picks the first type shown.
	/// </summary>
	public class PanelRank : BaseTabPanel
	{
		[SerializeField]
		private GameObject m_RankItemTemplate;
		[SerializeField]
		private UIGrid m_RankGrid;
		[SerializeField]
		private ScrollItemList m_scrollList;
		[SerializeField]
		private ScrollViewFlag m_drag;
		[SerializeField]
		private UILabel m_myselfRankLabel;
		[SerializeField]
		private UILabel m_valueTypeLabel;

		private List<RankItem> m_RankItems = new List<RankItem>();
		private int m_Current = -1;
		/// <summary>Upper bound of the page asked last; -1 after each refresh.</summary>
		private int m_preMax = -1;
		private int m_ShownCount = 0;

		public int V_Current
		{
			get { return m_Current; }
		}

		void Start()
		{
			Init(ActivityMgr.GetInstance().V_Model);
			BindModel(EM_ActivityEvent.Rank, new StandardDelegate(RefreshRank));
			if (m_scrollList != null)
			{
				m_scrollList.F_SetItemLoadCallBack(OnInitItem);
			}
			if (m_drag != null)
			{
				m_drag.V_OnDragBottom = OnDragBottom;
			}
			CreateRankItems();
		}

		protected override void OnDestroy()
		{
			UnBindModel(EM_ActivityEvent.Rank, new StandardDelegate(RefreshRank));
			base.OnDestroy();
		}

		private void CreateRankItems()
		{
			WinRank win = GetComponentInParent<WinRank>();
			int first = (win != null && win.V_RankType > 0) ? win.V_RankType : (int)EM_RankType.EM_FightScore;
			RankItem choose = null;
			foreach (EM_RankType type in System.Enum.GetValues(typeof(EM_RankType)))
			{
				GameObject go = Object.Instantiate(m_RankItemTemplate);
				go.name = "RankItem" + (int)type;
				go.transform.parent = m_RankGrid.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				go.SetActive(true);
				RankItem item = go.GetComponent<RankItem>();
				item.F_MsgIn((int)type);
				m_RankItems.Add(item);
				if ((int)type == first)
				{
					choose = item;
				}
			}
			m_RankGrid.Reposition();
			if (choose == null && m_RankItems.Count > 0)
			{
				choose = m_RankItems[0];
			}
			if (choose != null)
			{
				// The toggle's change sends the first request of that type.
				choose.F_Choose();
			}
		}

		/// <summary>Empties the list before another type is asked for.</summary>
		public void F_ResetInfo()
		{
			m_preMax = -1;
			if (m_scrollList != null)
			{
				for (int i = 0; i < m_ShownCount; i++)
				{
					m_scrollList.F_ResetItem(i, false);
				}
				m_scrollList.F_UpdateItemList();
			}
			m_ShownCount = 0;
			if (m_myselfRankLabel != null)
			{
				m_myselfRankLabel.text = string.Empty;
			}
		}

		public void F_SetCurrent(int pType)
		{
			m_Current = pType;
			if (m_valueTypeLabel != null)
			{
				m_valueTypeLabel.text = Localization.Get("design_rank_spe_desc" + pType);
			}
		}

		private void RefreshRank(params object[] pParam)
		{
			ActivityModel model = ActivityMgr.GetInstance().V_Model;
			// Answers for another type (a tab left before its answer came) are not shown.
			if (model.V_CurrentRankType != m_Current)
			{
				return;
			}
			List<MyRankInfo> list;
			if (!model.V_RankInfo.TryGetValue(m_Current, out list))
			{
				return;
			}
			m_preMax = -1;
			for (int i = 0; i < list.Count; i++)
			{
				m_scrollList.F_ResetItem(i, true);
			}
			for (int i = list.Count; i < m_ShownCount; i++)
			{
				m_scrollList.F_ResetItem(i, false);
			}
			m_ShownCount = list.Count;
			m_scrollList.F_UpdateItemList();
			int rank;
			model.V_MyRankInfo.TryGetValue(m_Current, out rank);
			if (m_myselfRankLabel != null)
			{
				// 0: the player has no place in this ranking.
				m_myselfRankLabel.text = Localization.Get("design_rank_desc4") + (rank == 0 ? Localization.Get("design_rank_desc5") : rank.ToString());
			}
		}

		private void OnInitItem(GameObject pObj, int pIndex)
		{
			ActivityModel model = ActivityMgr.GetInstance().V_Model;
			List<MyRankInfo> list;
			if (!model.V_RankInfo.TryGetValue(m_Current, out list) || pIndex >= list.Count)
			{
				return;
			}
			SingleRankItem item = pObj.GetComponent<SingleRankItem>();
			if (item != null)
			{
				item.F_MsgIn(list[pIndex]);
			}
		}

		private void OnDragBottom()
		{
			ActivityModel model = ActivityMgr.GetInstance().V_Model;
			List<MyRankInfo> list;
			if (m_Current <= 0 || !model.V_RankInfo.TryGetValue(m_Current, out list))
			{
				return;
			}
			int allNum = list.Count;
			// The same page is not asked twice before its answer came.
			if (m_preMax <= allNum)
			{
				ActivityMgr.GetInstance().V_NetLogic.F_ReqRankInfo(m_Current, allNum, allNum + 20);
				m_preMax = allNum + 20;
			}
		}
	}
}
