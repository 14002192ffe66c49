/*
 * Shows the ladder point rewards for the current cross-server season in a scrolling list, along
 * with the player's point total and the season end time. Start binds UpdatePanel, through
 * updateHasGetReward, to the model's point-reward and panel-info change events, and OnDestroy
 * unbinds both. Each UpdatePanel reloads showList from config by season and resets each row, so
 * the list's load callback OnInitItem refills it. It then schedules a scroll to the index the
 * model reports as claimable. When the panel info is null, the labels are cleared instead.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.UI.Base;
using MU.UI.Boss;
using Pathfinding;
using UnityEngine;

#endregion

namespace MU.UI.Ring
{
    public class PanelSeasonReward : BaseTabPanel
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private UILabel m_pointL;

        [SerializeField]
        private UILabel m_EndTimeL;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unbinds the same handlers registered in Start, so model events no longer reach this
            // destroyed panel.
            UnBindModel(EM_CrossServer.CrossServerPointRewardChange, updateHasGetReward);
            UnBindModel(EM_CrossServer.CrossServerLoadPanelInfoChange, updateHasGetReward);
        }

        public override void F_StartLoadAsset()
        {
            base.F_StartLoadAsset();
        }


        private List<CLadderPoint> showList;

        /// <summary>
        /// -1 marks that there is no reward index to scroll to.
        /// </summary>
        private int m_CenterIdx = -1;

        // Use this for initialization
        private void Start()
        {
            Init(Scence.Battle.CrossServerMgr.GetInstance().V_Model);
            BindModel(EM_CrossServer.CrossServerPointRewardChange, updateHasGetReward);
            BindModel(EM_CrossServer.CrossServerLoadPanelInfoChange, updateHasGetReward);
            m_ScrollItemList.F_Init();
            // The callback is set before F_UpdateItemList, so rows built here already go through
            // OnInitItem, whose guard skips them while showList is null.
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            m_ScrollItemList.F_UpdateItemList();
            showList = null;
            UpdatePanel();
        }

        private void UpdatePanel()
        {
            if (Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo != null)
            {
                m_CenterIdx = -1;
                // The rows depend on the season in the latest panel info, so a panel-info change
                // can swap in another season's point list.
                showList = DBMgr.GetInstance().V_CrossServerConfigDB.GetLadderPointsBySeason(Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.season);
                if (showList != null)
                    for (int i = 0; i < showList.Count; i++)
                    {
                        // Resets every index up to the new list length so OnInitItem refills each
                        // row with the matching showList entry.
                        m_ScrollItemList.F_ResetItem(i, true);
                    }

                m_CenterIdx = Scence.Battle.CrossServerMgr.GetInstance().V_Model.F_HasCanGetPointRewardIndex();
                if (m_CenterIdx != -1)
                {
                    // The lambda reads the field when the timer fires, so if UpdatePanel runs
                    // again before then, it scrolls to the newer m_CenterIdx.
                    Core.Timer.TimerHeap.AddTimer(100, 0, () => { m_ScrollItemList.F_NewChangeIndex(m_CenterIdx); });
                }

                m_pointL.text = Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.point.ToString();
                // The NGUI colour tags wrap the millisecond end time, formatted with the localized
                // format string.
                m_EndTimeL.text = "[00ff00]" + Util.F_MilliSecondTimeToTimeString(Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.seasonEndTime, Localization.Get("design_CrossServer_time_format")) + "[-]";
            }
            else
            {
                m_pointL.text = string.Empty;
                m_EndTimeL.text = string.Empty;
            }
        }

        /// <summary>
        /// The params signature matches the model event callback; the arguments are ignored and the
        /// whole panel is rebuilt.
        /// </summary>
        private void updateHasGetReward(params object[] pParam)
        {
            UpdatePanel();
        }

        private void OnInitItem(GameObject Obj, int iIndex)
        {
            // Rows can load before showList exists or past its end, for example when a season has
            // fewer entries; such rows keep their old content.
            if (showList != null && iIndex < showList.Count)
            {
                SeasonRewardItem item = Obj.GetComponent<SeasonRewardItem>();
                item.F_SetData(showList[iIndex]);
            }
        }
    }
}
