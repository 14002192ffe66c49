/*
 * Lists the level rewards in a scroll list and keeps each row's state, and a global "can claim"
 * flag, in step with the activity model. Start loads every grade reward config sorted by grade. It
 * takes as the centre the first entry the model marks claimable with a non-zero count, fills the
 * rows through the OnInitItem callback and scrolls to that entry after a short timer. On each
 * enable the panel hands itself to the level reward window. F_Refresh redraws only the rows built
 * so far, and F_CheckCanGet stores the flag and updates the function's tip.
 */
using Core.Panel;
using Core.Timer;
#region using

using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace MU.UI.activity
{
    /// <summary>
    /// 等级福利
    /// </summary>
    public class PanelLvGift : BaseTabPanel
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        /// <summary>
        /// Rows keyed by grade; entries are added only as the scroll list loads rows, so rows not
        /// yet built are missing.
        /// </summary>
        private Dictionary<int, LvGiftListItem> m_Items = new Dictionary<int, LvGiftListItem>();

        private List<CGradeReward> m_RewardCfgList;

        /// <summary>
        /// Index into the sorted config list of the row to centre and select; it stays -1 until a
        /// claimable entry is found and is searched for only while still negative.
        /// </summary>
        private int m_CenterIdx = -1;

        private void Start()
        {
            m_ScrollItemList.F_Init();
            InitItems();
        }

        private void OnEnable()
        {
            WinLevelReward win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinLevelReward) as WinLevelReward;
            if (win != null)
            {
                win.F_SetLvGiftWin(this);
            }
        }

        private void OnInitItem(GameObject Obj, int iIndex)
        {
            // An index past the config list, or a call before the list is loaded, leaves the row
            // untouched.
            if (null != m_RewardCfgList && iIndex < m_RewardCfgList.Count)
            {
                LvGiftListItem item = Obj.GetComponent<LvGiftListItem>();
                if (null != item)
                {
                    CGradeReward cfg = m_RewardCfgList[iIndex];
                    item.F_Refresh(cfg);
                    // Keying by grade lets F_Refresh walk the rows in grade order.
                    m_Items[cfg.q_grade] = item;
                    // Selection is applied when the centre row loads, because that row may not
                    // exist yet when InitItems runs.
                    if (m_CenterIdx == iIndex)
                    {
                        item.F_SetSelect(true);
                    }
                }
            }
        }

        private void InitItems()
        {
            m_RewardCfgList = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllLvRewardInfos();
            if (m_RewardCfgList.Count > 1)
            {
                // Ascending grade, so grades 30, 10, 20 become 10, 20, 30, and a row index equals
                // a config index.
                m_RewardCfgList.Sort((CGradeReward cfg1, CGradeReward cfg2)=> { return cfg1.q_grade.CompareTo(cfg2.q_grade); });
            }
            int rewardCount = m_RewardCfgList.Count;
            // With no configs, nothing is registered or scrolled, and m_CenterIdx stays -1.
            if (rewardCount < 1)
                return;

            // 初始化找寻默认位置
            if (m_CenterIdx < 0)
            {
                for (int i = 0; i < m_RewardCfgList.Count; ++i)
                {
                    CGradeReward cfg = m_RewardCfgList[i];
                    CLvGiftData gift = ActivityMgr.GetInstance().V_Model.F_GetLvGiftItem(cfg.q_grade);
                    if (null != gift && EM_ActivityLvGiftState.CanGet == gift.V_State && 0 != gift.V_Count)
                    {
                        m_CenterIdx = i;
                        break;
                    }                    
                }
            }

            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            // One slot is registered per config before the list is built, so the list size matches
            // the config count.
            for (int i = 0; i < rewardCount; ++i)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            m_ScrollItemList.F_UpdateItemList();
            // The scroll is delayed so the list can build its rows first; if no entry is
            // claimable, -1 is passed.
            TimerHeap.AddTimer(100, 0, ()=> { m_ScrollItemList.F_ChangeIndex(m_CenterIdx); });
        }

        #region API

        private void SetCanGetGift(bool val)
        {
            // The flag is stored as the bool's text, "True" or "False".
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.LvGiftCanGet, val.ToString());
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.LvGift, val);
        }

        public void F_CheckCanGet()
        {
            bool canGet = false;
            foreach (CLvGiftData gift in ActivityMgr.GetInstance().V_Model.V_LvGiftDatas.Values)
            {
                // A single entry that is claimable with a non-zero count is enough.
                if (EM_ActivityLvGiftState.CanGet == gift.V_State && 0 != gift.V_Count)
                {
                    canGet = true;
                    break;
                }
            }
            this.SetCanGetGift(canGet);
        }

        public void F_Refresh()
        {
            List<int> order = new List<int>(m_Items.Keys);
            order.Sort();
            int selectIdx = -1;
            for (int i = 0; i < order.Count; ++i)
            {
                LvGiftListItem item = m_Items[order[i]];
                item.F_RefreshState();
                // Only the first claimable row in grade order is selected here; after that,
                // selectIdx stops the search.
                if (selectIdx < 0)
                {
                    CLvGiftData gift = ActivityMgr.GetInstance().V_Model.F_GetLvGiftItem(order[i]);
                    if (null != gift && EM_ActivityLvGiftState.CanGet == gift.V_State && 0 != gift.V_Count)
                    {
                        selectIdx = i;
                        item.F_SetSelect(true);
                    }
                }
            }
        }

        #endregion
    }
}
