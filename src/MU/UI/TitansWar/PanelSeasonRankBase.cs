/*
 * Shows a paged cross-server ranking for a chosen season. Subclasses supply the seasons, rank
 * entries, current season and player score through the virtual getters, and send requests through
 * the F_Req overrides. Awake asks for seasons. The protected callbacks redraw from the getters,
 * and updateSession picks a season and requests its score and first page. Reaching the bottom of
 * the scroll requests the next page, and choosing another season in the dropdown clears the shared
 * rank list and restarts paging from zero.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TitansWar
{
	public class PanelSeasonRankBase : BaseTabPanel {
		[SerializeField]
		protected ScrollItemList m_scrollList;
		[SerializeField]
		protected ScrollViewFlag m_scrollFlag;
		[SerializeField]
		protected UILabel m_endtime;
		[SerializeField]
		protected UILabel m_myrank;
		[SerializeField]
		protected UILabel m_score;
		[SerializeField]
		protected UILabel m_S;
		[SerializeField]
		protected UISprite m_SeasonExtendBG;
		[SerializeField]
		protected MyUIToggle m_TogSeason;
		[SerializeField]
		protected GameObject m_CellSeason;
		[SerializeField]
		protected UIScrollView m_scrollView;

		/// <summary>
		/// Null until InitSelectSeesion finds a non-empty season list; F_ToReqRankList sends
		/// nothing while it is null.
		/// </summary>
		private SessionInfo m_selectSession = null;
		protected int v_RankType = 1;
		/// <summary>
		/// End index of the last page requested, or -1 when none has been sent. A new page is
		/// requested only while the loaded count is at least this, so a second drag before a page
		/// arrives sends nothing. Example: after requesting 0 to 10 it holds 10; with 4 rows loaded
		/// a drag is ignored, with 10 loaded it sends 10 to 20.
		/// </summary>
		private int m_preMax = -1;
		protected virtual int m_pageNum
		{
			get
			{
				return 10;
			}
		}
		/// <summary>
		/// Set once dropdown cells are built from a non-empty season list, so reopening the toggle
		/// does not clone them again.
		/// </summary>
		private bool hasInit;
		/// <summary>
		/// The default returns null, and every caller treats null as no data.
		/// </summary>
		protected virtual List<SessionInfo> GetSeasonList ()
		{
			return null;
		}

		protected virtual List<CrossServerRankInfo> GetRankList()
		{
			return null;
		}

		protected virtual int GetCurSeason()
		{
			return -1;
		}

		protected virtual int GetMyScore()
		{
			return 0;
		}

		protected virtual void F_ReqSeasonLadderScoreMsg (int seasonId)
		{

		}

		protected virtual void F_ReqRankList (int seasonId, int startIndex, int endIndex, long roleId)
		{

		}

		protected virtual void F_ToReqSessionList ()
		{
		}
		#region 回调方法

		protected override void Awake ()
		{
			base.Awake ();
			F_ToReqSessionList();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy ();
			m_selectSession = null;
			// Clears the static session id held on the rank item type.
			CrossServerRankInfoItem.V_SessionId = -1;
			ClearRankList ();
		}

		/// <summary>
		/// Selects the last season, then replaces it with the season whose id equals GetCurSeason
		/// unless that is -1; if several match, the last one wins. It then fills the labels and
		/// requests the score and first page. A null or empty list does nothing.
		/// </summary>
		private void InitSelectSeesion()
		{
			List<SessionInfo> lists = GetSeasonList ();
			if (lists != null && lists.Count > 0) 
			{
				m_selectSession = lists [lists.Count - 1];
				int cursession = GetCurSeason ();
				if (cursession != -1)
				{
					for (int i = 0; i < lists.Count; i++) {
						if (lists [i].sessionId == cursession) {
							m_selectSession = lists [i];
						}	
					}
				}

				m_TogSeason.GetComponentInChildren<UILabel> ().text = string.Format( Localization.Get("design_CrossServer_1"), m_selectSession.sessionId);
				m_endtime.text = Util.F_MilliSecondTimeToTimeString (m_selectSession.sessionEndTime, Localization.Get("design_CrossServer_time_format"));

				m_S.text = m_selectSession.sessionId.ToString();
				F_ReqSeasonLadderScoreMsg (m_selectSession.sessionId);
				F_ToReqRankList ();
			}
		}

		private void RefreshSeasonList()
		{
			if (hasInit) {
				return;
			}
			List<SessionInfo> sessionList = GetSeasonList ();
			if (sessionList != null) 
			{
				int seasonCount = sessionList.Count;
				SessionInfo session = null;
				for (int i = 0; i < seasonCount; i++) {
					// Each clone is named with its 1-based index, which the click handler parses
					// back to find its season, so renaming cells breaks selection.
					GameObject obj = Instantiate (m_CellSeason);
					obj.SetActive (true);
					obj.name = (i + 1).ToString ();
					obj.transform.parent = m_CellSeason.transform.parent;
					obj.transform.localScale = Vector3.one;
					obj.transform.localPosition = new Vector3 (0, -(65 * i));

					session = sessionList [i];

					obj.GetComponentInChildren<UILabel>().text = string.Format( Localization.Get("design_CrossServer_1"), session.sessionId);
					UIButton btn = obj.GetComponent<UIButton> ();
					if (btn != null) {
						// Picking a different season clears the shared rank list and scroll items
						// and sets m_preMax to -1 so paging restarts at 0. Every click closes the
						// dropdown.
						EventDelegate.Add (btn.onClick, () => {
							int index = int.Parse(UIButton.current.name) - 1;
							if(index < sessionList.Count) {
								SessionInfo ss = sessionList[index];
								if (ss != null && ss.sessionId != m_selectSession.sessionId) {
									List<CrossServerRankInfo> lists = GetRankList ();
									if (lists != null) {
										lists.Clear ();
									}
									m_scrollList.F_Clear ();
									m_scrollView.ResetPosition ();
									m_selectSession = ss;
									m_preMax = -1;
									m_TogSeason.GetComponentInChildren<UILabel> ().text = string.Format( Localization.Get("design_CrossServer_1"), m_selectSession.sessionId);
									m_endtime.text = Util.F_MilliSecondTimeToTimeString (m_selectSession.sessionEndTime, Localization.Get("design_CrossServer_time_format"));
									m_S.text = m_selectSession.sessionId.ToString();
									F_ReqSeasonLadderScoreMsg (m_selectSession.sessionId);
									F_ToReqRankList ();
								}
							}
							m_TogSeason.value = false;
						});
					}
				}
				// Height is 65 per row, capped at six rows, plus 15; 3 seasons give 210 and 10
				// seasons give 405.
				m_SeasonExtendBG.height = 65 * (seasonCount > 6 ? 6 : seasonCount) + 15;
				// An empty list leaves hasInit false, so the next open tries again.
				if (sessionList.Count > 0) {
					hasInit = true;
				}
			}
		}

		private void OnClickTogSeason()
		{
			// The cell container and background follow the toggle state, and cells are built on
			// the first open.
			m_CellSeason.transform.parent.gameObject.SetActive (m_TogSeason.value);
			if (m_TogSeason.value)
			{
				RefreshSeasonList ();
			}
			m_SeasonExtendBG.gameObject.SetActive (m_TogSeason.value);
		}

		private void ClearRankList()
		{
			List<CrossServerRankInfo> lists = GetRankList ();
			if (lists != null) 
			{
				lists.Clear ();
			}
		}
		#endregion
		private void Start ()
		{
			m_myrank.text = Localization.Get ("design_CrossServer_NotIn_Rank");
			// Wires scroll item loading, bottom-drag paging and the toggle handler, then shows the
			// score and any rank rows already held.
			m_scrollList.F_SetItemLoadCallBack (onInititem);
			m_scrollFlag.V_OnDragBottom = onDragEnd;
            EventDelegate.Add(m_TogSeason.onChange, OnClickTogSeason);

			UpdateSeasonScore ();
			refreshRank ();
		}

		private void onDragEnd()
		{
			F_ToReqRankList ();
		}

		/// <summary>
		/// Requests from the loaded row count up to that count plus m_pageNum, passing the player's
		/// id; with 20 rows loaded it asks for 20 to 30.
		/// </summary>
		void F_ToReqRankList()
		{
			List<CrossServerRankInfo> lists = GetRankList ();
			if (lists != null && m_selectSession != null) {
				int max = lists.Count;
				if (m_preMax <= max) {
					BattleMgr mgr = BattleMgr.GetInstance ();
					User usermodle = mgr.V_UserModel;
					F_ReqRankList (m_selectSession.sessionId, max, max + m_pageNum, usermodle.V_ID);
					m_preMax = max + m_pageNum;
				}
			}
		}


		/// <summary>
		/// Fills a recycled cell from the entry at index with v_RankType; an index past the list
		/// leaves the cell untouched.
		/// </summary>
		private void onInititem(GameObject obj, int index)
		{
			CrossServerRankInfoItem rankitem = obj.GetComponent<CrossServerRankInfoItem> ();
			List<CrossServerRankInfo> lists = GetRankList();
			if (lists != null && lists.Count > index) {
				rankitem.F_MsgIn (lists [index], v_RankType);
			}

		}
		#region 事件回调
		protected void UpdateMyRank(params object[] args)
		{
			// args[0] must be a boxed int rank; -1 shows the not-in-rank text.
			int rank = (int)args [0];
			if (rank == -1) {
				m_myrank.text = Localization.Get ("design_CrossServer_NotIn_Rank");
			} else {
				m_myrank.text = (rank).ToString();
			}
		}

		protected void refreshRank(params object[] pParam)
		{
			List<CrossServerRankInfo > lists = GetRankList();
			if (lists != null) {
				// Every row up to the current count is marked for reset before the scroll list
				// redraws.
				for (int i = 0; i < lists.Count; i++) {

					m_scrollList.F_ResetItem (i, true);
				}
				m_scrollList.F_UpdateItemList ();
			}
		}

		protected void updateSession(params object[] pParam)
		{
			InitSelectSeesion ();
		}

		protected void UpdateSeasonScore(params object[] pParam)
		{
			int score = GetMyScore ();
			m_score.text = score.ToString ();
		}
		#endregion
	}
}
