/*
 * Displays one row of the ring activity list and its claim controls. PanelRingActivity's scroll
 * list calls F_Refesh with a row's data, which fills the labels, adds equipment previews and a
 * recommendation label under the grid, formats the reward amount, and shows the icon for the
 * reward type. It then calls FreshState, which chooses between the claim button, the can-gain
 * marker and the gained marker from the row's reward state, and may attach the panel guide. The
 * row also listens for GainReward to re-run FreshState, and its button sends a claim request for
 * its own id.
 */
using UnityEngine;
using Core.MVC;
using MU.Ring;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Define;

namespace MU.UI.Ring
{
    public class RingActivityItem :Core.MVC.View
    {
        #region UI Widgets

        [SerializeField]
        private UILabel m_TagetDec;
        [SerializeField]
        private GameObject m_coinobj;
        [SerializeField]
        private GameObject m_zhuangshiobj;
        [SerializeField]
        private GameObject m_banzhuangobj;
        [SerializeField]
        private GameObject m_expobj;
        [SerializeField]
        private GameObject m_fuwenobj;
        [SerializeField]
        private GameObject m_spobj;
        [SerializeField]
        private UILabel m_RewardNum;
        [SerializeField]
        private UILabel m_TargetNum;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_cangain;
        [SerializeField]
        private GameObject m_gained;
        [SerializeField]
        private UIButton m_gainbtn;
        [SerializeField]
        private GameObject m_txtTuijian;
        [SerializeField]
        private GameObject m_EquipShowItem;
        [SerializeField]
        private GameObject m_GainBtnBg;
        #endregion

        /// <summary>
        /// Data from the last F_Refesh call; it is null until then, which OnGainReward checks for.
        /// </summary>
        private RingActivityItemData m_RingActivity;

        /// <summary>
        /// Binds to the same model and event as PanelRingActivity, so both react when a reward is
        /// claimed.
        /// </summary>
        protected void Start()
        {
            Init(RingMgr.GetInstance().v_ringactivity);
            BindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
        }
        protected override void OnDestroy()
        {
            UnBindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
        }

        #region t


        public void F_Refesh(RingActivityItemData pRingActivity)
        {
            m_RingActivity = pRingActivity;
            m_TagetDec.text = pRingActivity.V_CRingFindHost.q_desc;
            m_TargetNum.text = pRingActivity.V_Target.F_GetTargetSt();
            // One EquipShowItem clone per entry in V_ShowEquipList, parented to the grid with a
            // reset local transform so the grid sets its placement.
            for (int i = 0; i < pRingActivity.V_ShowEquipList.Count; i++)
            {
                GameObject tagetobj = GameObject.Instantiate(m_EquipShowItem);
                tagetobj.transform.parent = m_Grid.transform;
                tagetobj.transform.localPosition = Vector3.zero;
                tagetobj.transform.localRotation = Quaternion.identity;
                tagetobj.transform.localScale = Vector3.one;
                tagetobj.SetActive(true);
                // The component is used without a null check, so the m_EquipShowItem prefab must
                // carry an EquipShowItem.
                EquipShowItem item = tagetobj.GetComponent<EquipShowItem>();
                item.F_Refresh(pRingActivity.V_ShowEquipList[i]);
            }
            // A single copy of the recommendation label is added after the equipment entries.
            GameObject tuijian = GameObject.Instantiate(m_txtTuijian);
            tuijian.transform.parent = m_Grid.transform;
            tuijian.transform.localPosition = Vector3.zero;
            tuijian.transform.localRotation = Quaternion.identity;
            tuijian.transform.localScale = Vector3.one;
            tuijian.SetActive(true);

            // Reposition lays the grid out now; setting repositionNow makes NGUI lay it out again
            // on its next update.
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
            m_RewardNum.text = RewardNumToString(pRingActivity.V_RewardNum);
            // MarkAsChanged makes NGUI rebuild the label's geometry for the new text.
            m_RewardNum.MarkAsChanged();
            // For each of the six listed reward types exactly one icon object is left active; any
            // other type leaves all six as they were.
            switch (pRingActivity.V_RewardType)
            {
                case (int)Define.EM_RingActivityRewardType.GoldType:
                    m_coinobj.SetActive(true);
                    m_zhuangshiobj.SetActive(false);
                    m_expobj.SetActive(false);
                    m_banzhuangobj.SetActive(false);
                    m_fuwenobj.SetActive(false);
                    m_spobj.SetActive(false);
                    break;
                case (int)Define.EM_RingActivityRewardType.ZhuangBeiZhiNengType:
                    m_coinobj.SetActive(false);
                    m_zhuangshiobj.SetActive(true);
                    m_expobj.SetActive(false);
                    m_banzhuangobj.SetActive(false);
                    m_fuwenobj.SetActive(false);
                    m_spobj.SetActive(false);
                    break;
                case (int)Define.EM_RingActivityRewardType.WuHunExpType:
                    m_coinobj.SetActive(false);
                    m_zhuangshiobj.SetActive(false);
                    m_expobj.SetActive(true);
                    m_banzhuangobj.SetActive(false);
                    m_fuwenobj.SetActive(false);
                    m_spobj.SetActive(false);
                    break;
                case (int)Define.EM_RingActivityRewardType.BanZhuang_UpType:
                    m_coinobj.SetActive(false);
                    m_zhuangshiobj.SetActive(false);
                    m_expobj.SetActive(false);
                    m_banzhuangobj.SetActive(true);
                    m_fuwenobj.SetActive(false);
                    m_spobj.SetActive(false);
                    break;
                case (int)Define.EM_RingActivityRewardType.FuWent_UpType:
                    m_coinobj.SetActive(false);
                    m_zhuangshiobj.SetActive(false);
                    m_expobj.SetActive(false);
                    m_banzhuangobj.SetActive(false);
                    m_fuwenobj.SetActive(true);
                    m_spobj.SetActive(false);
                    break;
                case (int)Define.EM_RingActivityRewardType.SpNumType:
                    m_coinobj.SetActive(false);
                    m_zhuangshiobj.SetActive(false);
                    m_expobj.SetActive(false);
                    m_banzhuangobj.SetActive(false);
                    m_fuwenobj.SetActive(false);
                    m_spobj.SetActive(true);
                    break;
            }
            FreshState();
        }

        void FreshState()
        {
            // PanelRingActivity sets V_CurGuideRingActivityId to its first Enable row, so only the
            // row with that id gets a UIGuideView, and only while the panel guide is not obsolete.
            if (m_RingActivity.V_RewardState == Define.EM_RingActivityState.Enable)
            {
                if (RingMgr.GetInstance().v_ringactivity.V_CurGuideRingActivityId == m_RingActivity.V_RingFindHostId 
                    && !Scence.Battle.GuideMgr.GetInstance().F_IsGuideObsolete(Define.EM_GuideType.RingActivity_Panel))
                {
                    UIGuideView guide = m_GainBtnBg.GetComponent<UIGuideView>();
                    // An existing UIGuideView is reused so repeated refreshes do not stack
                    // components; its id list is replaced each time.
                    if (guide == null)
                    {
                        guide = m_GainBtnBg.AddComponent<UIGuideView>();
                    }
                    guide.V_GuildId = new System.Collections.Generic.List<int> { 54 };
                }
                m_cangain.SetActive(false);
                m_gainbtn.gameObject.SetActive(true);
                m_gained.SetActive(false);
            }
            else if (m_RingActivity.V_RewardState == Define.EM_RingActivityState.NotGet)
            {
                // NotGet shows only the can-gain marker, with no claim button.
                m_cangain.SetActive(true);
                m_gainbtn.gameObject.SetActive(false);
                m_gained.SetActive(false);
            }
            else
            {
                // Any other state, including HasGet, shows the gained marker and switches the
                // target label to the F_GetGainTargetSt text.
                m_cangain.SetActive(false);
                m_gainbtn.gameObject.SetActive(false);
                m_gained.SetActive(true);
                m_TargetNum.text = m_RingActivity.V_Target.F_GetGainTargetSt();
            }
        }

        /// <summary>
        /// Re-reads the reward state of the data object the row already holds; no new data is
        /// fetched for the row.
        /// </summary>
        void OnGainReward(params object[] pArgs)
        {
            if (m_RingActivity != null)
            {
                FreshState();
            }
        }
        /// <summary>
        /// Needs F_Refesh to have run, since m_RingActivity is read without a null check; the panel
        /// guide is hidden after the request is sent.
        /// </summary>
        public void F_OnClickGainReward()
        {
            RingMgr.GetInstance().v_ringactivitynet.F_ReqGetReward(m_RingActivity.V_RingFindHostId);
            Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.RingActivity_Panel,true);
        }
        #endregion

        /// <summary>
        /// Examples: 9999 gives "9999"; 50000 is an exact multiple of 10000, so it gives "5" plus
        /// the Util_ten_thousand text; 12345 gives 1.2345, which N1 formats as "1.2" plus that
        /// text. Negative numbers fall in the first branch.
        /// </summary>
        private string RewardNumToString(int pNum)
        {
            if (pNum < 10000)
            {
                return pNum.ToString();
            }
            else if (pNum >= 10000 && pNum < 100000000)
            {
                return pNum % 10000 == 0 ? string.Format("{0}" + Localization.Get("Util_ten_thousand"), pNum / 10000) : string.Format("{0:N1}" + Localization.Get("Util_ten_thousand"), pNum / 10000.0);
            }
            else if (pNum >= 100000000)
            {
                // Same rule with 100000000 as the unit: 300000000 gives "3" and 150000000 gives
                // "1.5", each followed by the Util_calculate text; N1 also uses the current
                // culture's separators.
                return pNum % 100000000 == 0 ? string.Format("{0}" + Localization.Get("Util_calculate"), pNum / 100000000) : string.Format("{0:N1}" + Localization.Get("Util_calculate"), pNum / 100000000.0);
            }
            return string.Empty;
        }
    }
}
