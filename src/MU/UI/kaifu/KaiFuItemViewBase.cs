/*
 * Shared base for reward entries in the activity panels. It holds the entry's grid, title and
 * three status marks, creates item icons, and keeps the reward type and activity id that
 * subclasses and callers set. In Start it registers OnRefreshState for KaiFuInfoChange through
 * BindModel. When an event carries this entry's activity id and the entry was marked claimable,
 * the handler re-reads the award status from the activity model. The claim button sends the
 * activity id with the reward type as a byte.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Common;
using MU.Data.Config;

namespace MU.UI.kaifu
{
    public class KaiFuItemViewBase : Core.MVC.View
    {
        [SerializeField]
        protected UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemIconPrefab;
        [SerializeField]
        protected UILabel m_TitleLabel;
        [SerializeField]
        protected GameObject m_CanGetMark;
        [SerializeField]
        protected GameObject m_HasGetMark;
        [SerializeField]
        protected GameObject m_NotReachMark;

        /// <summary>
        /// Set by subclasses while parsing; it selects the status field OnRefreshState reads and is
        /// sent by OnGetBtnClick.
        /// </summary>
        protected EM_KaiFuRewardType m_RewardType;
        /// <summary>
        /// Stays 0 until F_SetActivityId is called, and events for other ids are ignored.
        /// </summary>
        protected int m_ActivityId;
        /// <summary>
        /// While false, OnRefreshState leaves all marks alone.
        /// </summary>
        private bool m_IsCanGet = false;

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.KaiFuInfoChange, OnRefreshState);
        }

        /// <summary>
        /// Creates one icon as a child of the grid; callers reposition the grid after adding a
        /// batch.
        /// </summary>
        protected void CreateItem(int modelId, int num)
        {
            GameObject item = Object.Instantiate(m_ItemIconPrefab);
            if (null != item)
            {
                item.SetActive(true);
                item.transform.parent = m_Grid.transform;
                // Assigning transform.parent keeps the world transform, so local position and
                // scale are reset to place the icon in the grid at unit scale.
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                ItemIconBase icon = item.GetComponent<ItemIconBase>();
                if (null != icon)
                {
                    icon.F_Refresh(modelId);
                    icon.F_SetNum(num);
                }
            }
        }

        protected void SetCanGet(bool canGet)
        {
            m_IsCanGet = canGet;
            m_CanGetMark.SetActive(canGet);
        }

        /// <summary>
        /// args[0] must be a boxed int, or the cast throws. Empty args do nothing.
        /// </summary>
        private void OnRefreshState(params object[] args)
        {
            if (args.Length > 0)
            {
                int actId = (int)args[0];
                if (actId != m_ActivityId)
                {
                    return;
                }
                ResActivityAwardPanelMessage data = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(m_ActivityId);
                if (data == null)
                {
                    return;
                }
                byte awardStatus = 0;
                // Only an entry already claimable is updated, for example from claimable to
                // claimed after a claim request.
                if (m_IsCanGet)
                {
                    switch (m_RewardType)
                    {
                        case EM_KaiFuRewardType.Rank:
                            awardStatus = data.rankAward;
                            break;
                        case EM_KaiFuRewardType.Guild_Leader:
                            awardStatus = data.presidentAward;
                            break;
                        case EM_KaiFuRewardType.Guild_Member:
                            awardStatus = data.memberAward;
                            break;
                        case EM_KaiFuRewardType.Guild_Enter:
                            awardStatus = data.enterAward;
                            break;
                        default:
                            awardStatus = data.normalAward;
                            break;
                    }
                    // Status 1 keeps the claimable mark on. Status 2 swaps it for the claimed
                    // mark, and any other value shows not reached.
                    if (awardStatus == 1)
                    {
                        m_IsCanGet = true;
                        m_CanGetMark.SetActive(true);
                    }
                    else if (awardStatus == 2)
                    {
                        m_CanGetMark.SetActive(false);
                        m_HasGetMark.SetActive(true);
                    }
                    else
                    {
                        m_NotReachMark.SetActive(true);
                    }
                }
            }
        }

        public void F_SetActivityId(int activityId)
        {
            m_ActivityId = activityId;
        }

        /// <summary>
        /// The request carries m_ActivityId, so F_SetActivityId must have run first.
        /// </summary>
        public void OnGetBtnClick()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(m_ActivityId, (byte)m_RewardType);
        }
    }
}
