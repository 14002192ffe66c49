/*
 * Shows the merged-server reward tab for activity 10029: a time-range label and a scrolling list
 * of reward cells, each paired with a claim state. Start binds RefreshList to the model's
 * KaiFuInfoChange event, splits the configured reward string on commas into m_RewardList, sets
 * OnInitItem as the scroll list's item loader, then draws once. OnEnable asks the server for
 * details, and each change notification rebuilds the three award states and reloads every cell.
 * OnInitItem pairs reward entry i with state i.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 合服登录有礼.
    /// </summary>
    public class PanelMergeAgainLeague : BaseTabPanel
    {
        private const int ACTIVITYID = 10029;

        [SerializeField]
        private UILabel m_TimeLabel;

        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        /// <summary>
        /// Filled in the fixed order president, member, enter; cell i reads entry i, so this order
        /// decides which reward shows which state.
        /// </summary>
        private List<byte> m_awardStates = new List<byte>();

        /// <summary>
        /// One configured reward string per cell; its count sets how many cells RefreshList resets.
        /// </summary>
        private List<string> m_RewardList = new List<string>();

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.KaiFuInfoChange, RefreshList);

            CActivities activity = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITYID);
            string[] rewards = activity.q_items_show.Split(',');
            m_RewardList.AddRange(rewards);

            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            RefreshList();
        }

        protected virtual void OnEnable()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, (byte)PRIZE_STATE.ReqDetail);
        }

        void RefreshList(params object[] args)
        {
            ResActivityAwardPanelMessage res = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITYID);
            if (res != null)
            {
                // Start and end times go through two different Util formatting helpers, joined
                // with a dash.
                m_TimeLabel.text = string.Format("{0}-{1}", Util.GetDetailTimeTxtBySecond_s(res.startTimestamp), Util.GetDetailTimeTxtBySecond_h(res.endTimestamp));
                // Cleared before refilling so repeated notifications keep exactly three entries
                // instead of growing.
                m_awardStates.Clear();
                m_awardStates.Add(res.presidentAward);
                m_awardStates.Add(res.memberAward);
                m_awardStates.Add(res.enterAward);
            }

            // Runs even when res is null, so cells still redraw, using state 0 in OnInitItem.
            for (int i = 0; i < m_RewardList.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }

            m_ScrollItemList.F_UpdateItemList();
        }

        private void OnInitItem(GameObject go, int iIndex)
        {
            if (iIndex < m_RewardList.Count)
            {
                MergeLoginCell cell = go.GetComponent<MergeLoginCell>();
                if (null != cell)
                {
                    byte prizeState = 0;
                    // Before the first server reply the state list is empty, so prizeState stays
                    // 0; any reward past the third also gets 0.
                    if (iIndex < m_awardStates.Count)
                    {
                        prizeState = m_awardStates[iIndex];
                    }
                    cell.F_Refresh( m_RewardList[iIndex] , EM_FunctionType.Merge_AgainLeague, ACTIVITYID, prizeState);
                }
            }
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
    }
}
