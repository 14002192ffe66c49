/*
 * Drives a points panel that shows a sorted list of point entries, reward items along a track, a
 * progress slider and a countdown. Start binds the model's info event and sends a request. Each
 * reply runs F_UpdateHaiInfo, which rereads the model, sorts and reloads the scroll rows, and lays
 * out the pooled reward items. It then sets the slider and restarts a one-second countdown. The
 * scroll list fills its rows through OnInitShowItem, and SetSlider relies on the thresholds that
 * RefreshRewardItem collects.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.UI.Base;
using Core.Panel;
using MU.Common;
using Core.Timer;

namespace MU.UI.activity
{
    public class PanelNationalDayHai : Core.Panel.BaseTabPanel
    {
        const int ACTIVITYID = 10304;

        [SerializeField]
        ScrollItemList m_ScrollItemList;
        [SerializeField]
        UILabel m_Time;
        
        [SerializeField]
        UISlider m_Slider;

        [SerializeField]
        Transform m_StartPos;
        [SerializeField]
        Transform m_EndPos;

        [SerializeField]
        UILabel m_HaiProgress;

        [SerializeField]
        GameObject m_RewardItemTemplate;

        [SerializeField]
        Transform m_RewardParent;

        /// <summary>
        /// This holds the last info read from the model. It is null until the first update, and the
        /// callbacks check it before use.
        /// </summary>
        ResActivityNationalHaiPointMessage m_haiInfo;
        List<NationalDayHaiItem> m_HaiItemList = new List<NationalDayHaiItem>();

        List<NationalDayRewardItem> m_RewardItemList = new List<NationalDayRewardItem>();

        int m_RemainTime;
        int m_CurrentHai;
        int m_TotalHai = 100;
        /// <summary>
        /// This is the index, after sorting, of the first point entry whose awards value is 1. It
        /// is -1 when there is none, and it is reset on every update.
        /// </summary>
        int m_CenterIdx = -1;
        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.NationalDayHaiInfo, F_UpdateHaiInfo);
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitShowItem);
            m_RewardItemTemplate.SetActive(false);
            // The reply arrives through the model event bound above and reaches F_UpdateHaiInfo.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, 16);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops the repeating countdown so it does not keep firing on a destroyed panel.
            this.CancelInvoke("OnTimer");
            UnBindModel(EM_ActivityEvent.NationalDayHaiInfo, F_UpdateHaiInfo);
        }

        /// <summary>
        /// The scroll list calls this as it loads a row. Indexes past the point list leave the row
        /// untouched.
        /// </summary>
        void OnInitShowItem(GameObject Obj, int iIndex) {
            if (m_haiInfo != null && m_haiInfo.pointList != null &&iIndex < m_haiInfo.pointList.Count)
            {
                NationalDayHaiItem item = Obj.GetComponent<NationalDayHaiItem>();
                item.F_SetData(m_haiInfo.pointList[iIndex]);
                m_HaiItemList.Add(item);
            }
        }

        void F_UpdateHaiInfo(params object[] pParam) {
            m_CenterIdx = -1;
            m_haiInfo = ActivityMgr.GetInstance().V_Model.V_NationalHaiPointInfo;
            if (m_haiInfo != null)
            {
                // Cancelling before InvokeRepeating below keeps repeated updates from stacking
                // timers, each of which would decrement the countdown.
                this.CancelInvoke("OnTimer");
                m_CurrentHai = m_haiInfo.totalPoint;
                m_TotalHai = ActivityMgr.GetInstance().V_Model.F_GetNationalRewardTotalPoint();
                m_HaiProgress.text = m_CurrentHai + "/" + m_TotalHai;
                m_RemainTime = m_haiInfo.remain;
                RefreshHaiItem();
                RefreshRewardItem();
                SetSlider();
                this.InvokeRepeating("OnTimer", 0, 1);
            }
        }

        private void RefreshHaiItem() {
            // Only OnInitShowItem adds to this list, and it does so during the reload below.
            m_HaiItemList.Clear();
            // Sorts the model's list in place, so m_CenterIdx and the row indexes refer to the
            // sorted order.
            m_haiInfo.pointList.Sort(SortList);
            for (int i = 0; i < m_haiInfo.pointList.Count; ++i)
            {
                if (m_CenterIdx == -1 && m_haiInfo.pointList[i].awards == 1)
                {
                    m_CenterIdx = i;
                }
                m_ScrollItemList.F_ResetItem(i, true);
            }
            m_ScrollItemList.F_ResetScrollView();
            m_ScrollItemList.F_UpdateItemList();

            if (m_CenterIdx != -1)
            {
                // Centering on m_CenterIdx is queued on TimerHeap rather than done at once. It
                // runs after the list has been reset and updated.
                TimerHeap.AddTimer(100, 0,  () =>
                {
                    m_ScrollItemList.F_NewChangeIndex(m_CenterIdx);
                });
            }
        }

        /// <summary>
        /// Entries with awards 1 come first, then other awards values in ascending order, then
        /// config q_order ascending. For example, awards 0, 1 and 2 sort as 1, 0, 2.
        /// </summary>
        private int SortList(NationalHaiPointInfo n1, NationalHaiPointInfo n2) {
           
            CNationalday config1 = DBMgr.GetInstance().V_HaiDB.F_GetNationalHaiConfigInfo(n1.id);
            CNationalday config2 = DBMgr.GetInstance().V_HaiDB.F_GetNationalHaiConfigInfo(n2.id);
            if (n1.awards.CompareTo(n2.awards) != 0)
            {
                if (n1.awards == 1)
                    return -1;
                if (n2.awards == 1)
                    return 1;
                return n1.awards.CompareTo(n2.awards);
            }
            if (config1.q_order.CompareTo(config2.q_order) != 0)
                return config1.q_order.CompareTo(config2.q_order);
            return 1;
        }

        private void RefreshRewardItem() {
            // j counts the reward items shown so far and indexes the pooled m_RewardItemList. The
            // pool grows on demand and is never shrunk.
            int j = 0;
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;
            // This is rebuilt here and read by SetSlider, so this method must run before
            // SetSlider.
            m_RewardNeedPoint.Clear();
            for (int i = 0; i < m_haiInfo.rewardList.Count; ++i)
            {
                int id = m_haiInfo.rewardList[i].id;
                int state = m_haiInfo.rewardList[i].state;
                NationalHaiRewardConfig config = ActivityMgr.GetInstance().V_Model.F_GetNationalHaiRewardConfigById(id);
                if (config != null)
                {
                    m_RewardNeedPoint.Add(config.needPoint);
                    int differenceJobNumber = 0;
                    List<NationalHaiItemConfig> itemList = config.rewardItems;
                    for (int itemi = 0; itemi < itemList.Count; itemi++)
                    {

                        // Items for another job are counted and skipped, so the pooled index j
                        // only counts the items shown.
                        if (!UtilJob.F_JudgeCurJobProfession(itemList[itemi].job.ToString(), job))
                        {
                            differenceJobNumber++;
                            continue;
                        }
                        NationalDayRewardItem item = null;
                        // Reuses the pooled item at j if there is one. Otherwise it clones the
                        // hidden template under m_RewardParent, and adds the component if the
                        // clone lacks it.
                        if (m_RewardItemList.Count <= j)
                        {
                            GameObject go = GameObject.Instantiate(m_RewardItemTemplate);
                            go.transform.parent = m_RewardParent.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;
                            item = go.GetComponent<NationalDayRewardItem>();
                            if (item == null)
                                item = go.AddComponent<NationalDayRewardItem>();
                            item.F_Init(itemList[itemi], id, state, config.needPoint);
                            m_RewardItemList.Add(item);

                        }
                        else
                        {
                            item = m_RewardItemList[j];
                            item.F_Init(itemList[itemi], id, state, config.needPoint);
                        }
                        Transform tf = item.transform;
                        // All shown items of reward i sit at the fraction (i+1)/count along the
                        // track from m_StartPos to m_EndPos. With 4 rewards, reward 0 is a quarter
                        // of the way along and the last sits at m_EndPos.
                        tf.localPosition = m_StartPos.localPosition + (m_EndPos.localPosition - m_StartPos.localPosition) / m_haiInfo.rewardList.Count * (i + 1);
                        tf.gameObject.SetActive(true);
                        j++;
                    }

                }
            }
            // Pooled items beyond those shown this time are hidden, not destroyed.
            for (int i = j; i < m_RewardItemList.Count; i++)
            {
                m_RewardItemList[i].gameObject.SetActive(false);
            }
        }
        List<int> m_RewardNeedPoint = new List<int>();
        /// <summary>
        /// Finds the first threshold that the current points do not exceed. Each threshold owns an
        /// equal slice of the slider, and the points fill that slice in proportion. With thresholds
        /// 100, 200, 300 and 400, 250 points gives index 2, so the value is 0.5 +
        /// 0.25*(250-200)/(300-200) = 0.625. With 50 points it is 0.25*50/100 = 0.125.
        /// </summary>
        private void SetSlider()
        {
            int index = 0;
            for (int i = 0; i < m_RewardNeedPoint.Count; i++)
            {
                if (m_CurrentHai <= m_RewardNeedPoint[i])
                {
                    index = i;
                    break;
                }
            }

            float oneStep = 1.0f / m_haiInfo.rewardList.Count;
            float stepCount= oneStep * index;
            float stepValue = 0;
            if (index > 0)
            {
                stepValue = oneStep * (m_CurrentHai - m_RewardNeedPoint[index - 1]) / (m_RewardNeedPoint[index] - m_RewardNeedPoint[index - 1]);
            }
            else {
                stepValue = oneStep * (m_CurrentHai) / (m_RewardNeedPoint[index] );
            }
            m_Slider.value = stepCount + stepValue;
        }

        /// <summary>
        /// Ticks once a second. It shows the remaining seconds formatted and then decrements them,
        /// so the label stops changing after it shows zero.
        /// </summary>
        void OnTimer()
        {
            if (m_haiInfo != null &&m_RemainTime >= 0 )
            {
                m_Time.text = string.Format(Localization.Get("design_activity_collect_text5"), Util.F_Time2DHMS(m_RemainTime));
                m_RemainTime--;
            }
        }
        /// <summary>
        /// Opens the tip window and fills its text and title in the open callback. The cast guards
        /// against receiving another window type.
        /// </summary>
        public void F_OnClickInfoBtn() {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinNationalHaiTip, true, (Core.Panel.BaseWindow view) => {
                WinNationalDayHaiTip tipWin = view as WinNationalDayHaiTip;
                if (tipWin != null) {
                    tipWin.F_Refresh(Localization.Get("design_hai_panel1_desc"));
                    tipWin.F_SetTitle(Localization.Get("equip_WinEquipSuitTip_desc2"));
                }
                
            });
        }
    }
    public class NationalHaiPointConfig
    {
        public int actId;
        public List<NationalHaiItemConfig> rewardItems;
    }

    /// <summary>
    /// One reward tier. The id matches the entries of rewardList, and needPoint is the threshold
    /// used by the slider and passed to each item.
    /// </summary>
    public class NationalHaiRewardConfig
    {
        public int id;
        public int needPoint;
        public List<NationalHaiItemConfig> rewardItems;

    }

    public class NationalHaiItemConfig
    {
        public int ItemId;
        public int bind;
        public int num;
        /// <summary>
        /// Compared with the player's job through UtilJob to decide whether the item is shown.
        /// </summary>
        public int job;
    }
}
