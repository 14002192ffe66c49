/*
 * A tab panel for the mine task activity that lists generated rewards and task progress from the
 * activity model's mine task data. Start subscribes to the MineTask event and sets up both scroll
 * lists with per-row callbacks. It then draws the cached data and asks the server for panel data,
 * and each MineTask notification redraws the panel. F_Refresh sorts the model's lists in place, so
 * the row callbacks, which index those same lists, see the sorted order.
 */
using System;
using Core.Timer;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using MU.UI.Base;
using Core.Panel;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Define;

namespace MU.UI.activity
{
    public class PanelMineTask : BaseTabPanel
    {
        #region attribute
        [SerializeField]
        private ScrollItemList m_rewards;
        [SerializeField]
        private ScrollItemList m_tasks;
        [SerializeField]
        private UILabel m_taskTitle;
        [SerializeField]
        private UIButton m_btnTip;
        private ResActivityHaiPointMessage m_haiInfo = null;
        #endregion

        #region public function
        #endregion

        #region private function
        // Use this for initialization
        void Start()
        {
            // The tip button opens WinMineTaskTips.
            EventDelegate.Add(m_btnTip.onClick, delegate
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinMineTaskTips, true, null, true, false);
            });

            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.MineTask, F_Refresh);

            // Row callbacks are set before the first F_Refresh, so the rows it resets are filled
            // by OnInitRewardItem and OnInitTaskItem.
            m_rewards.F_Init();
            m_rewards.F_SetItemLoadCallBack(OnInitRewardItem);
            m_tasks.F_Init();
            m_tasks.F_SetItemLoadCallBack(OnInitTaskItem);

            F_Refresh();

            ActivityMgr.GetInstance().V_NetLogic.F_ReqMinetaskPanelMessage();
        }

        void OnEnable()
        {
            // Each time this tab becomes active, the parent WinActivity is told to hide its gift
            // window. Nothing happens if that window is not found.
            WinActivity wa = (WinActivity) UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity);
            if(wa != null)
            {
                wa.F_ShowGiftWin(false);
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        private void OnInitRewardItem(GameObject Obj, int iIndex)
        {
            ResMinetaskPanelMessage msg = ActivityMgr.GetInstance().V_Model.V_MineTaskData;
            if (msg == null) return;
            // An index past the list end leaves the row as it was.
            if (iIndex >= msg.generatedAward.Count) { return; }

            MineTaskRewardItem data = Obj.GetComponent<MineTaskRewardItem>();
            data.F_SetData(msg.generatedAward[iIndex]);
        }

        private void OnInitTaskItem(GameObject Obj, int iIndex)
        {
            ResMinetaskPanelMessage msg = ActivityMgr.GetInstance().V_Model.V_MineTaskData;
            if (msg == null) return;
            if (iIndex >= msg.progresses.Count) { return; }

            MineTaskItem data = Obj.GetComponent<MineTaskItem>();
            data.F_SetData(msg.progresses[iIndex], iIndex);
        }

        private void F_Refresh(params object[] pParam)
        {
            var msg = ActivityMgr.GetInstance().V_Model.V_MineTaskData;
            var cfgDB = DBMgr.GetInstance().V_MineTaskConfigDB;
            if (msg == null)  return;
            // Unfinished tasks, whose progress differs from the max, sort before finished ones.
            // Ties are ordered by config q_order. Example: a finished task with order 1 and an
            // unfinished one with order 5 put the unfinished one first.
            msg.progresses.Sort((a, b) =>
            {
                var aConfig = cfgDB.F_Get(a.taskId);
                var bConfig = cfgDB.F_Get(b.taskId);
                if(a.totalProgress == a.totalMaxProgress && b.totalProgress != b.totalMaxProgress)
                {
                    return 1;
                }
                if(a.totalProgress != a.totalMaxProgress && b.totalProgress == b.totalMaxProgress)
                {
                    return -1;
                }
                return aConfig.q_order.CompareTo(bConfig.q_order);
            });
            // Rewards are sorted by id, so the loop indexes below match the row indexes used by
            // OnInitRewardItem.
            msg.generatedAward.Sort((a, b) => { return a.id.CompareTo(b.id); });

            // 奖励列表
            int firstCanGet = -1;
            int firstCanNotGet = -1;
            for (int i = 0; i < msg.generatedAward.Count; ++i)
            {
                MinetaskGeneratedAward tmp = msg.generatedAward[i];
                m_rewards.F_ResetItem(i);
                if (firstCanGet == -1 && msg.activatedAward.Contains(tmp.id) &&
                         !msg.award.Contains(tmp.id)) //第一个可领取的
                {
                    firstCanGet = i;
                }
                if(firstCanNotGet == -1 && !msg.activatedAward.Contains(tmp.id) && 
                    !msg.award.Contains(tmp.id))
                {
                    firstCanNotGet = i;
                }
            }
            m_rewards.F_UpdateItemList();
            // With nothing to claim, the scroll targets the row before the first locked reward. A
            // locked reward at 3 selects 2, and one at 0 stays 0. If every reward is taken, sel
            // stays -1 and no scroll happens.
            if(firstCanNotGet >= 1)
            {
                firstCanNotGet -= 1;
            }
            int sel = firstCanGet != -1 ? firstCanGet : firstCanNotGet;
            if(sel != -1)
            {
                // The scroll is run through TimerHeap with 100 instead of directly after
                // F_UpdateItemList.
                TimerHeap.AddTimer(100, 0, () =>
                {
                    m_rewards.F_NewChangeIndex(sel);
                });
            }
                // 进度任务
            m_taskTitle.text = Localization.Format("design_mine_task_title_name", new object[]{msg.keys});
            for (int i = 0; i < msg.progresses.Count; ++i)
            {
                m_tasks.F_ResetItem(i);
            }
            m_tasks.F_UpdateItemList();
        }
        #endregion
    }
}
