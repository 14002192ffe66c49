/*
 * Season score reward tab that lists the point reward rows configured for the current Titans
 * season, shows the player's points and the season end time, and scrolls to a reward that can be
 * claimed. Start binds the reward-received and panel refresh events to UpdatePanel and sets
 * OnInitItem as the scroll list's row callback. It then fills the panel once. Each refresh reloads
 * showList from the config table and resets every row.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using MU.UI.Base;
using MU.UI.Ring;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MU.UI.TitansWar
{
    /// <summary>
    /// 泰坦赛季积分奖励界面
    /// </summary>
    public class PanelTitansScoreReward : BaseTabPanel
    {
        /// <summary>
        /// 列表
        /// </summary>
        [SerializeField]private ScrollItemList m_ScrollItemList;
        /// <summary>
        /// 当前泰坦赛季积分
        /// </summary>
        [SerializeField]private UILabel m_pointL;
        /// <summary>
        /// 赛季结束倒计时
        /// </summary>
        [SerializeField]
        private UILabel m_EndTimeL;
        
        /// <summary>
        /// 显示的数据
        /// </summary>
        private List<CTitansPoint> showList;

        /// <summary>
        /// Index of the row to center on, or -1 when the model reports no claimable reward.
        /// </summary>
        private int m_CenterIdx = -1;
        
        void Start()
        {
            Init(TitansWarMgr.GetInstance().V_Model);
            BindModel(EM_TitansWarEventType.HasReceiveRewardRefresh, updateHasGetReward);
            BindModel(EM_TitansWarEventType.TitansWarPanelRefresh, updateHasGetReward);
            
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            m_ScrollItemList.F_UpdateItemList();
            showList = null;
            UpdatePanel();
        }
        
        void UpdatePanel()
        {
            //我的泰坦赛季积分
            if (TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo != null)
            {
                m_CenterIdx = -1;
                showList = DBMgr.GetInstance().V_TitansWarDB.GetPointsBySeason(TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.season);
                if(showList != null)
                {
                    for (int i = 0; i < showList.Count; i++)
                    {
                        // Resets rows 0 to Count-1 so each row is redrawn from the newly loaded
                        // list.
                        m_ScrollItemList.F_ResetItem(i);
                    }
                }
                m_CenterIdx = TitansWarMgr.GetInstance().V_Model.F_HasCanGetPointRewardIndex();
                if(m_CenterIdx != -1)
                {
                    // Centering is deferred through the timer heap rather than called at once,
                    // right after the rows were reset.
                    TimerHeap.AddTimer(100, 0, () => {
                        m_ScrollItemList.F_NewChangeIndex(m_CenterIdx);
                    });
                }
                m_pointL.text = TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.point.ToString();
                // The end time is wrapped in NGUI color markup: [00ff00] opens green and [-]
                // closes it.
                m_EndTimeL.text = "[00ff00]" + Util.F_MilliSecondTimeToTimeString(TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo.seasonEndTime, Localization.Get("design_CrossServer_time_format")) + "[-]";
            }
            else
            {
                m_pointL.text = string.Empty;
                m_EndTimeL.text = string.Empty;
            }
        }
        
        private void updateHasGetReward(params object[] pParam)
        {
            UpdatePanel();
        }
        
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            // Rows beyond the list, and any row before data loads, are left unchanged.
            if (showList != null && iIndex < showList.Count)
            {
                SeasonRewardItem rankItem = Obj.GetComponent<SeasonRewardItem>();
                rankItem.F_SetTitansData(showList[iIndex]);
            }
        }
    }
}
