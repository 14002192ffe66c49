/*
 * Season reward tab that lists the reward rows configured for the current Titans season, the
 * season end time, and a tip comparing the player's joined matches with the required count. Start
 * binds the panel refresh event to UpdatePanel, sets OnInitItem as the scroll list's row callback
 * and fills the panel once. Without panel info the labels are blanked and the list keeps its
 * previous data.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Ring;
using UnityEngine;

namespace MU.UI.TitansWar
{
    /// <summary>
    /// 泰坦赛季奖励界面
    /// </summary>
    public class PanelTitansSeasonReward : BaseTabPanel
    {
        /// <summary>
        /// 列表
        /// </summary>
        [SerializeField]private ScrollItemList m_ScrollItemList;
        /// <summary>
        /// 提示文字
        /// </summary>
        [SerializeField]
        private UILabel m_tipL;
        /// <summary>
        /// 赛季结束倒计时
        /// </summary>
        [SerializeField]
        private UILabel m_EndTimeL;
        /// <summary>
        /// 列表Panel
        /// </summary>
        [SerializeField]
        private UIPanel m_listPanel;
        /// <summary>
        /// 显示的数据
        /// </summary>
        private List<CTitansSeasonAwards> showList;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Drops the list reference once the panel is destroyed.
            showList = null;
        }

        void Start()
        {
            Init(TitansWarMgr.GetInstance().V_Model);
            BindModel(EM_TitansWarEventType.TitansWarPanelRefresh, UpdatePanel);
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            UpdatePanel();
        }
        
        /// <summary>
        /// Also serves as the bound event handler, so the event arguments are ignored.
        /// </summary>
        void UpdatePanel(params object[] args)
        {
            if (TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo != null)
            {
                showList = DBMgr.GetInstance().V_TitansWarDB.GetRewardsBySeason(TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.season);
                if(showList != null)
                {
                    for (int i = 0; i < showList.Count; i++)
                    {
                        m_ScrollItemList.F_ResetItem(i);
                    }
                }
                m_EndTimeL.text = "[00ff00]" + Util.F_MilliSecondTimeToTimeString(TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.seasonEndTime, Localization.Get("design_CrossServer_time_format")) + "[-]";
                // Global config entry 94 is the same join-count threshold the main Titans panel
                // compares against.
                CCrossworldGlobal config = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(94);
                if (config != null)
                {
                    // With 5 joins and a threshold of 10, the tip shows both numbers through
                    // design_titans_desc7. Once joins reach 10, the other tip is shown instead.
                    if (config.q_int_value > TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.curSeasonJoinCount)
                    {
                        m_tipL.text = string.Format(Localization.Get("design_titans_desc7"), TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.curSeasonJoinCount, config.q_int_value);
                    }
                    else
                    {
                        m_tipL.text = Localization.Get("design_CrossServer_Rongyu_tip3");
                    }
                }
                else
                {
                    // Without config entry 94 the tip is left empty.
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
                SeasonRewardItemShow rankItem = Obj.GetComponent<SeasonRewardItemShow>();
                // The row index is passed along with the row data.
                rankItem.F_SetTitansData(showList[iIndex],iIndex);
            }
        }
    }
}
