/*
 * Builds the seven-day login reward tab from config rows and keeps one SevenDayItemView per reward
 * id. Each view is marked as claimed, claimable or neither, from the model's claimed list and
 * login-day count. The panel tracks which view is selected and enables the claim button to match.
 * Clicking claim sends a request for the selected id, and the model's SevenDaysRewardChange event
 * reruns the same state refresh when the result arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence.Battle.Model;
using MU.Common;
using MU.Manager;
using MU.Data.Config;
using MU.Data.Net;
using MU.Property;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI.reward
{
    public class PanelSevenDays : Core.Panel.BaseTabPanel
    {
        /// <summary>
        /// Zero-based position in the config list whose reward uses the second prefab and sits at
        /// m_Pos2 instead of in the grid.
        /// </summary>
        private const int SPECIAL_IdX = 6;

        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab1;
        [SerializeField]
        private GameObject m_ItemPrefab2;
        [SerializeField]
        private Transform m_Pos2;
        [SerializeField]
        private UIButton m_GetBtn;
        [SerializeField]
        private UILabel m_GetBtnLabel;
        [SerializeField]
        private GameObject m_BtnEff;

        /// <summary>
        /// Keyed by the config's q_id, which F_RefreshData compares with the claimed ids and with
        /// the login-day count.
        /// </summary>
        Dictionary<int, SevenDayItemView> m_Items = new Dictionary<int, SevenDayItemView>();
        /// <summary>
        /// -1 means nothing is selected; ClearSelect restores it before each refresh.
        /// </summary>
        int m_SelectId = -1;

        /// <summary>
        /// Views must exist before F_RefreshData marks them, and the model is initialised before
        /// the reward-change event is bound.
        /// </summary>
        void Start()
        {
            InitItems();
            F_RefreshData();
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.SevenDaysRewardChange, OnRewardChange);
        }

        void InitItems()
        {
            List<CSevenReward> lst = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllSevenDaysRewardInfos();
            GameObject prefab = null;
            Transform ts = null;
            for (int i = 0; i < lst.Count; ++i )
            {
                CSevenReward cfg = lst[i];
                // With seven rows, indices 0 to 5 go into the grid and index 6 goes to m_Pos2.
                if (i == SPECIAL_IdX)
                {
                    prefab = m_ItemPrefab2;
                    ts = m_Pos2;
                }
                else
                {
                    prefab = m_ItemPrefab1;
                    ts = m_Grid.transform;
                }
                GameObject go = GameObject.Instantiate(prefab);
                if (null != go)
                {
                    go.SetActive(true);
                    go.transform.parent = ts;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    SevenDayItemView view = go.GetComponent<SevenDayItemView>();
                    if (null != view)
                    {
                        view.F_Refresh(cfg);
                        view.F_SetParent(this);
                        // A later row with the same q_id replaces the earlier view in the
                        // dictionary, although both objects stay in the scene.
                        m_Items[cfg.q_id] = view;
                    }
                }
            }
            m_Grid.Reposition();
        }

        void F_RefreshData()
        {
            // Resetting the selection first lets F_SetSelectId below pick a new item, since it
            // returns early when the id is unchanged.
            ClearSelect();
            List<int> geted = ActivityMgr.GetInstance().V_Model.V_7DaysRewards;
            foreach (int rewardId in m_Items.Keys)
            {
                if (geted.Contains(rewardId))
                {
                    m_Items[rewardId].F_SetHasGet();
                    continue;
                }
                // A reward counts as claimable once its id is at or below the login days. For
                // example, with 3 login days and reward 1 claimed, ids 2 and 3 become claimable
                // and the first of them reached in the loop is selected.
                if (rewardId <= ActivityMgr.GetInstance().V_Model.V_7LoginDays)
                {
                    m_Items[rewardId].V_CanGet = true;
                    if (m_SelectId < 0)
                    {
                        F_SetSelectId(rewardId);
                    }
                }
            }
            // Marks every claimed id that has a view, including ids already marked in the loop
            // above.
            for (int i = 0; i < geted.Count; ++i)
            {
                if (m_Items.ContainsKey(geted[i]))
                {
                    m_Items[geted[i]].F_SetHasGet();
                }
            }
            // The button is enabled only when the refresh selected a claimable reward.
            if (m_SelectId <= 0)
            {
                EnableGetBtn(false);
            }
            else
            {
                EnableGetBtn(true);
            }
        }

        void ClearSelect()
        {
            if (m_Items.ContainsKey(m_SelectId))
            {
                // Only the old item's highlight is removed here; callers decide the next
                // selection.
                m_Items[m_SelectId].F_SetSelect(false);
            }
            m_SelectId = -1;
        }

        void EnableGetBtn(bool enable)
        {
            m_GetBtn.isEnabled = enable;
            if (!enable)
            {
                m_GetBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
            }
            else
            {
                m_GetBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
            }
            m_BtnEff.SetActive(enable);
        }

        public void F_SetSelectId(int selectId)
        {
            // Choosing the same id again does nothing, so repeated clicks do not toggle the
            // button.
            if (m_SelectId == selectId)
            {
                return;
            }
            if (m_Items.ContainsKey(m_SelectId))
            {
                m_Items[m_SelectId].F_SetSelect(false);
            }
            // The button follows the new item's V_CanGet. An id with no view still becomes
            // m_SelectId but leaves the button as it was.
            if (m_Items.ContainsKey(selectId))
            {
                m_Items[selectId].F_SetSelect(true);
                if (m_Items[selectId].V_CanGet)
                {
                    EnableGetBtn(true);
                }
                else
                {
                    EnableGetBtn(false);
                }
            }
            m_SelectId = selectId;
        }

        public void OnClickGetBtn()
        {
            // The request is sent only when an id is selected; the new state arrives through
            // OnRewardChange, not from this call.
            if (m_SelectId > 0)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqGet7DaysReward(m_SelectId);
            }
        }

        void OnRewardChange(params object[] args)
        {
            F_RefreshData();
        }
    }
}
