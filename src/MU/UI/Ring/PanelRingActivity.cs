/*
 * Shows one step of the ring activity, the step chosen by m_step, as a scrolling list of reward
 * rows with a count of how many rows are claimed. Start binds to the ring activity model and calls
 * UpdatePanel. UpdatePanel fetches and sorts the step's rows, picks the row to scroll to and
 * guide, fills the scroll list through OnInitItem, and sets the count label and claim controls
 * through UpdateState. On GainReward, OnGainReward recounts and rescrolls without rebuilding the
 * list, while each RingActivityItem refreshes itself through its own binding.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle.Model;
using Core.Timer;
using MU.Ring;
using MU.UI.Base;
using MU.Data.Config;

namespace MU.UI.Ring
{
    public class PanelRingActivity : Core.Panel.BaseTabPanel
    {
        #region UI Widgets

        [SerializeField]
        private ScrollItemList m_ScrollItemList;
        /// <summary>
        /// Rows for m_step in sorted order; OnInitItem indexes into it by scroll position, so it
        /// must stay in the order the scroll list was built from.
        /// </summary>
        private List<RingActivityItemData> m_ringdataList;

        [SerializeField]
        private UISprite m_sp_cangain;
        [SerializeField]
        private UISprite m_sp_gained;
        [SerializeField]
        private UIButton m_btn_gain;
        #endregion
        [SerializeField]
        private UILabel m_txt_GainRing;
        [SerializeField]
        private UILabel m_txt_GainNum;
        [SerializeField]
        private GameObject m_ringIcon;
        /// <summary>
        /// Which step's data this panel shows; UpdateState also compares it with the model's
        /// V_CurStep.
        /// </summary>
        [SerializeField]
        private int m_step;
        /// <summary>
        /// Index of the row to scroll to; -1 means no Enable or NotGet row was found.
        /// </summary>
        private int m_CenterIdx=-1;
        /// <summary>
        /// Reward ring id taken from the rows; the last row in sorted order with a nonzero
        /// q_reward_ring wins.
        /// </summary>
        private int m_gainRingId = 0;
        public PanelRingActivity() { }

        protected override void OnDestroy()
        {
            UnBindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
            base.OnDestroy();
        }
       
        public override void F_StartLoadAsset()
        {
            base.F_StartLoadAsset();
        }

        void Start()
        {
          
            // Init is given the model before BindModel subscribes to it, the same order every view
            // here follows.
            Init(RingMgr.GetInstance().v_ringactivity);
            BindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
            UpdatePanel();
        }
        void UpdatePanel()
        {
            int gainnum = 0;
            int notgainnum = -1;
            // Reset so that a repeated call starts the search afresh.
            m_CenterIdx = -1;
            m_ringdataList = RingMgr.GetInstance().v_ringactivity.F_GetRingActivityData(m_step);
            // With no rows the method returns before touching the list, labels or ring icon, so
            // UpdateState never gets a target of zero from here.
            if (m_ringdataList.Count < 1)
            {
                return;
            }
            // Sorts by reward state value ascending, then by q_id ascending within the same state;
            // e.g. two rows with equal state and q_id 5 and 3 give 5-3=2, so the q_id 3 row comes
            // first.
            m_ringdataList.Sort((RingActivityItemData o1, RingActivityItemData o2) =>
                {
                  
                    if ((int)o1.V_RewardState - (int)o2.V_RewardState == 0)
                    {
                        return o1.V_CRingFindHost.q_id - o2.V_CRingFindHost.q_id;
                    }
                    else
                    {
                        return (int)o1.V_RewardState - (int)o2.V_RewardState;
                    }
                }
                );
            for (int i = 0; i < m_ringdataList.Count; i++)
            {
                // The first Enable row becomes the center and is recorded as the guided row, which
                // RingActivityItem.FreshState compares against when attaching the guide.
                if (m_ringdataList[i].V_RewardState==Define.EM_RingActivityState.Enable&&m_CenterIdx == -1)
                {
                    m_CenterIdx = i;
                    RingMgr.GetInstance().v_ringactivity.V_CurGuideRingActivityId = m_ringdataList[i].V_RingFindHostId;
                }
                // First NotGet row, used as the center only when no Enable row exists.
                if (m_ringdataList[i].V_RewardState == Define.EM_RingActivityState.NotGet&&notgainnum==-1)
                {
                    notgainnum = i;
                }
                if (m_ringdataList[i].V_RewardState == Define.EM_RingActivityState.HasGet)
                {
                    gainnum++;
                }
                if (m_ringdataList[i].V_CRingFindHost.q_reward_ring!=0)
                {
                    m_gainRingId = m_ringdataList[i].V_CRingFindHost.q_reward_ring;
                }
              
            }
            // If neither kind of row exists, m_CenterIdx stays -1.
            if (m_CenterIdx == -1&& notgainnum!=-1)
            {
                m_CenterIdx = notgainnum;
            }
            // The callback is set before items are reset and the list is updated, so OnInitItem
            // fills every cell; V_CurGuideRingActivityId is already set by then.
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            for (int i = 0; i < m_ringdataList.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            m_ScrollItemList.F_UpdateItemList();
           
            // Scrolls after a TimerHeap delay of 100 instead of right after F_UpdateItemList; the
            // lambda reads m_CenterIdx when it fires, not when it is added.
            TimerHeap.AddTimer(100, 0, () =>
                {
                    m_ScrollItemList.F_ChangeIndex(m_CenterIdx);
                }, 0);
            // The panel guide is shown only when a center row was found.
            if (m_CenterIdx!=-1)
            {
                MU.Scence.Battle.GuideMgr.GetInstance().F_ShowGuide(Define.EM_GuideType.RingActivity_Panel);  
            }
            // If no config ring exists for m_gainRingId, the label keeps its previous text.
            CRing ring= MU.Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetRing(m_gainRingId);
            if (ring!=null)
            {
                m_txt_GainRing.text= string.Format( Localization.Get("design_ring_activity_gainringlab"),ring.q_name) ;
            }
            UpdateState(gainnum, m_ringdataList.Count);
            m_ringIcon.SetActive(true);
        }

        #region t
        /// <summary>
        /// Fills one scroll-list cell; an index at or past the row count, or a cell without a
        /// RingActivityItem, is left untouched.
        /// </summary>
        void OnInitItem(GameObject Obj, int iIndex)
        {
            if (null!=m_ringdataList&&iIndex<m_ringdataList.Count)
            {
                RingActivityItem indxItem = Obj.GetComponent<RingActivityItem>();
                if (indxItem != null)
                {
                    RingActivityItemData data = m_ringdataList[iIndex];
                    indxItem.F_Refesh(data);
                }
            }
        }
        /// <summary>
        /// Example: 3 of 5 claimed gives the red key's text with "(3/5)" and shows the can-gain
        /// sprite; 5 of 5 gives the green key's text and shows the claim button.
        /// </summary>
        void UpdateState(int curnum, int targetnum)
        {

            if (curnum >= targetnum)
            {
                // The localized text is used inside NGUI color markup, so "[...]" opens the color
                // and "[-]" closes it around the count.
                m_txt_GainNum.text = string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_green"), curnum, targetnum);
                m_sp_cangain.gameObject.SetActive(false);
                m_sp_gained.gameObject.SetActive(false);
                m_btn_gain.gameObject.SetActive(true);
                
            }
            else
            {
                m_txt_GainNum.text = string.Format("[{0}]({1}/{2})[-]", Localization.Get("design_ring_activity_red"), curnum, targetnum);
                m_sp_cangain.gameObject.SetActive(true);
                m_sp_gained.gameObject.SetActive(false);
                m_btn_gain.gameObject.SetActive(false);
            }
            // When the model's current step differs from this panel's step, the gained sprite
            // overrides whichever branch ran above.
            if (RingMgr.GetInstance().v_ringactivity.V_CurStep!=m_step)
            {
                m_sp_cangain.gameObject.SetActive(false);
                m_sp_gained.gameObject.SetActive(true);
                m_btn_gain.gameObject.SetActive(false);
            }

        }
        #endregion
        /// <summary>
        /// Refetches only to count claimed rows; the center search reads the existing
        /// m_ringdataList at the same indexes, and that list is neither re-sorted nor reloaded.
        /// </summary>
        void OnGainReward(params object[] pArgs)
        {
            int nixuhao = -1;
            m_CenterIdx = -1;
            int gainnum = 0;
            List<RingActivityItemData> datelist = RingMgr.GetInstance().v_ringactivity.F_GetRingActivityData(m_step);
            for (int i = 0; i < datelist.Count; i++)
            {

                if (m_ringdataList[i].V_RewardState == Define.EM_RingActivityState.Enable&&m_CenterIdx == -1)
                {
                    m_CenterIdx = i;
                    RingMgr.GetInstance().v_ringactivity.V_CurGuideRingActivityId = m_ringdataList[i].V_RingFindHostId;
                }
                if (m_ringdataList[i].V_RewardState == Define.EM_RingActivityState.NotGet && nixuhao == -1)
                {
                    nixuhao = i;
                }
                if (datelist[i].V_RewardState == Define.EM_RingActivityState.HasGet)
                {
                    gainnum++;
                }
            }
            if (m_CenterIdx == -1 && nixuhao != -1)
            {
                m_CenterIdx = nixuhao;
            }

            // Scrolls at once here, unlike the delayed scroll in UpdatePanel.
            m_ScrollItemList.F_ChangeIndex(m_CenterIdx);
            UpdateState(gainnum, datelist.Count);
        }

        public void F_OnClickGainRing()
        {
            // Passes -1 instead of a row id; RingActivityItem sends its own row id to the same
            // request.
            RingMgr.GetInstance().v_ringactivitynet.F_ReqGetReward(-1);
        }

      
    }
}
