/*
 * Shows the season reward list for the current cross-server season with the season end time, plus
 * a tip comparing the player's join count this season with a configured limit. Start lifts the
 * list panel above the window's depth, binds UpdatePanel to panel-info changes and sets OnInitItem
 * as the row loader before the first update. Each update reloads showList by season, resets the
 * rows and chooses the tip text. When the panel info or the config row is missing, the relevant
 * labels are emptied.
 */
#region

using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.UI.Base;
using MU.UI.Boss;
using UnityEngine;

#endregion

namespace MU.UI.Ring
{
    public class PanelSeasonRewardShow : BaseTabPanel
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;

        [SerializeField]
        private UILabel m_tipL;

        [SerializeField]
        private UILabel m_EndTimeL;

        [SerializeField]
        private UIPanel m_listPanel;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Dropping the list makes any later row load fall through OnInitItem's null guard.
            showList = null;
            UnBindModel(EM_CrossServer.CrossServerLoadPanelInfoChange, UpdatePanel);
        }

        public override void F_StartLoadAsset()
        {
            base.F_StartLoadAsset();
        }

        private List<CLadderSeasonAwards> showList;

        // Use this for initialization
        private void Start()
        {
            Init(Scence.Battle.CrossServerMgr.GetInstance().V_Model);

            // NGUI draws higher depths on top, so one above the window depth keeps the list
            // visible over the window.
            m_listPanel.depth = WinCrossServer.V_WinPanelDepth + 1;
            BindModel(EM_CrossServer.CrossServerLoadPanelInfoChange, UpdatePanel);

            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);

            UpdatePanel();
        }

        private void UpdatePanel(params object[] args)
        {
            if (Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo != null)
            {
                showList = DBMgr.GetInstance().V_CrossServerConfigDB.GetRewardsBySeason(Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.season);
                if (showList != null)
                    for (int i = 0; i < showList.Count; i++)
                    {
                        m_ScrollItemList.F_ResetItem(i, true);
                    }

                m_EndTimeL.text = "[00ff00]" + Util.F_MilliSecondTimeToTimeString(Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.seasonEndTime, Localization.Get("design_CrossServer_time_format")) + "[-]";
                // The join limit comes from a ladder config row looked up by the enum value.
                CLadderconfig tmpL = DBMgr.GetInstance().V_CrossServerConfigDB.getLadderconfig((int)EM_LadderDBConfig.ladder_join_num_limit);
                if (tmpL != null)
                {
                    // With a limit of 10 and 3 joins, tip4 is formatted with 3 and 10; with 10 or
                    // more joins, tip3 is shown without numbers.
                    if (tmpL.q_int_value > Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.curSeasonJoinCount)
                    {
                        m_tipL.text = string.Format(Localization.Get("design_CrossServer_Rongyu_tip4"), Scence.Battle.CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo.curSeasonJoinCount, tmpL.q_int_value);
                    }
                    else
                    {
                        m_tipL.text = Localization.Get("design_CrossServer_Rongyu_tip3");
                    }
                }
                else
                {
                    // Without the config row there is nothing to compare against, so the tip is
                    // blanked.
                    m_tipL.text = string.Empty;
                }
            }
            else
            {
                m_EndTimeL.text = string.Empty;
                m_tipL.text = string.Empty;
            }
        }


        private void OnInitItem(GameObject Obj, int iIndex)
        {
            if (showList != null && iIndex < showList.Count)
            {
                SeasonRewardItemShow item = Obj.GetComponent<SeasonRewardItemShow>();
                // Unlike the point reward rows, these rows also receive their index.
                item.F_SetData(showList[iIndex], iIndex);
            }
        }
    }
}
