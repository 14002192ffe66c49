/*
 * Shows one row of the mine task list and sends its go button to wherever the task's config
 * points. F_SetData stores the server progress record and looks up the matching config row. OnGo
 * reads both: it first checks that the task's function or activity is open and that the player's
 * level is high enough. It then navigates through the welfare hall, the already open activity
 * window, or Util.F_FastToOtherPanel. OnGo does nothing until F_SetData has run.
 */
using MU.Data.Config;
using Core.MVC;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using UnityEngine;
using MU.Common;
using Core.Panel;

namespace MU.UI.activity
{
    public class MineTaskItem : View
    {
        [SerializeField]
        private UILabel m_num;
        [SerializeField]
        private UIButton m_btn;
        [SerializeField]
        private UISprite m_icon;
        [SerializeField]
        private UILabel m_desc;
        [SerializeField]
        private UISprite m_bg;

        private MinetaskProgress m_data;
        private CMineTask m_cfg;

        protected void Start()
        {
            // The handler is registered in Start, so it is added once per instance however often
            // the row is refilled.
            EventDelegate.Add(m_btn.onClick, OnGo);
        }


        public void F_SetData(MinetaskProgress data, int index)
        {
            m_data = data;
            // The config row is found by the progress record's task id; OnGo bails out if either
            // field is still null.
            m_cfg = DBMgr.GetInstance().V_MineTaskConfigDB.F_Get(m_data.taskId);
            
            m_icon.spriteName = m_cfg.q_icon;
            m_num.text = m_data.totalProgress + "/" + m_data.totalMaxProgress;
            // q_txt is a format string whose placeholders {0} to {3} take current progress,
            // current maximum, q_task_number and q_task_frequency in that order.
            m_desc.text = string.Format(m_cfg.q_txt, data.currentProgress, data.currentMaxProgress, m_cfg.q_task_number, m_cfg.q_task_frequency);
            // Even and odd indices get different background sprites, so neighbouring rows
            // alternate.
            m_bg.spriteName = (index % 2 == 0) ? "tongyong_0061" : "tongyong_0062";
        }

        private void OnGo()
        {
            if (m_data == null || m_cfg == null)
            {
                return;
            }


            enMineTaskType taskType = (enMineTaskType)m_cfg.q_task_type;
            switch (taskType)
            {
                case enMineTaskType.function://开启玩法的任务
                    if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen((EM_QFunction)m_cfg.q_function))
                    {
                        UIManager.GetInstance().F_ShowSystemTips(999030);
                        return;
                    }
                    break;
                case enMineTaskType.activity://某个有开启完成的活动的任务（常规系统是有的！比如奇遇任务）
                    // For activity tasks q_function holds an activity id. A missing activity
                    // config is logged and the click ignored; a closed activity, or a player level
                    // below q_need_level, each shows its own tip and stops.
                    int activityId = m_cfg.q_function;
                    CActivities cfg = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(activityId);
                    if (cfg == null)
                    {
                        Debug.LogErrorFormat("永恒宝库找不到对应的活动，宝库任务id：{0} q_function:{1}", m_cfg.q_id, m_cfg.q_function);
                        return;
                    }
                    if (!ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(activityId))
                    {
                        UIManager.GetInstance().F_ShowSystemTips(192005);
                        return;
                    }
                    if (BattleMgr.GetInstance().V_UserModel.V_Level < cfg.q_need_level)
                    {
                        UIManager.GetInstance().F_ShowSystemTips(192006);
                        return;
                    }
                    break;
            }

            // This return comes before the welfare hall check, so q_open_ui_welfarehall is only
            // used when q_open_ui is also set.
            if (string.IsNullOrEmpty(m_cfg.q_open_ui))
            {
                return;
            }

            if (!string.IsNullOrEmpty(m_cfg.q_open_ui_welfarehall))
            {
                //开启福利大厅的玩法  q_open_ui_welfarehall 配 福利大厅tab  +  玩法ID  _  索引
                string[] texts = m_cfg.q_open_ui_welfarehall.Trim().Split('_');
                // Expects tab_functionType, e.g. 2_15 gives tabIndex 2 and typeId 15; both must be
                // integers, because int.Parse throws otherwise. If the function is closed or the
                // tab has no open activity, control falls through to the q_open_ui route.
                if (texts.Length > 1)
                {
                    int tabIndex = int.Parse(texts[0]);
                    int typeId = int.Parse(texts[1]);
                    if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen((EM_FunctionType)typeId) && WelfareHallMgr.GetInstance().V_Model.F_IsActivityOpenInWelfareHall(tabIndex))
                    {
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinWelfareHall, true, null, true, false, false);
                        return;
                    }
                }
            }

            int winType = 0;   //Common 默认其他界面
            int fu1 = 11;          //二级标签  11经验 12掉落
            int fu2 = -1;//三级标签
            // q_open_ui is split into window_secondTab_thirdTab. With 105_12_3, winType is 105,
            // fu1 is 12 and fu2 is 3; with only 105, the defaults 11 and -1 remain. A segment that
            // fails TryParse becomes 0, not the default.
            string[] arr = m_cfg.q_open_ui.Trim().Split('_');
            if (arr.Length > 0)
            {
                int.TryParse(arr[0], out winType);
            }
            if (arr.Length > 1)
            {
                int.TryParse(arr[1], out fu1);
            }
            if (arr.Length > 2)
            {
                int.TryParse(arr[2], out fu2);
            }
            // For 105, an open activity window is reused by setting the third-level value before
            // showing the second-level tab; if that window is not open, the generic jump runs
            // instead. Any other target closes the activity window first.
            if (winType == 105) //105活动界面
            {
                var act = (WinActivity)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity);
                if (act != null)
                {
                    act.F_SetTabValue(fu2);
                    act.F_ShowIndexTab(fu1);
                    return;
                }
            }
            else
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
            }

            // The generic jump receives the whole unparsed q_open_ui string.
            Util.F_FastToOtherPanel(m_cfg.q_open_ui);
        }

        private void OnClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMineTaskInfo, true, (view) =>
            {
                var window = view as WinMineTaskInfo;
                window.F_Refresh(m_cfg);
            }, true, false, false);
        }
    }
}
