/*
 * Shows the merged-server reward tab for activity 10028: a time-range label and a scrolling list
 * of reward cells, each paired with a claim state. Start binds RefreshList to the model's
 * KaiFuInfoChange event, requests details, splits the configured rewards on commas and sets
 * OnInitItem as the loader before drawing once. OnEnable requests details again, and each change
 * notification rebuilds the three award states and reloads the cells.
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
    public class PanelMergeLeague : BaseTabPanel
    {
        private const int ACTIVITYID = 10028;

        [SerializeField]
        private UILabel m_TimeLabel;

        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        private List<byte> m_awardStates = new List<byte>();

        private List<string> m_RewardList = new List<string>();

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.KaiFuInfoChange, RefreshList);
            // Sent after BindModel so the reply reaches RefreshList; since Unity runs OnEnable
            // before Start, the first showing sends this request twice.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, (byte)PRIZE_STATE.ReqDetail);

            CActivities activity = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITYID);
            // For example "a,b,c" gives three entries and so three cells.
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
                m_TimeLabel.text = string.Format("{0}-{1}", Util.GetDetailTimeTxtBySecond_s(res.startTimestamp), Util.GetDetailTimeTxtBySecond_h(res.endTimestamp));
                // Cleared first so each notification leaves exactly three states: president,
                // member, enter.
                m_awardStates.Clear();
                m_awardStates.Add(res.presidentAward);
                m_awardStates.Add(res.memberAward);
                m_awardStates.Add(res.enterAward);
            }

            // Every cell is reset even when res is null, so the list always redraws with whatever
            // states are held.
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
                    // State 0 is used when no server state exists for this index, such as before
                    // the first reply or for a fourth reward.
                    byte prizeState = 0;
                    if (iIndex < m_awardStates.Count)
                    {
                        prizeState = m_awardStates[iIndex];
                    }
                    // Reward i is shown with state i, so the first three config rewards line up
                    // with president, member and enter awards.
                    cell.F_Refresh(m_RewardList[iIndex], EM_FunctionType.Merge_League, ACTIVITYID, prizeState);
                }
            }
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
    }
}
