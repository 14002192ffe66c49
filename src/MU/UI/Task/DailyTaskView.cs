/*
 * Shows the daily task tab: it copies the shared daily task model from TaskMgr into labels, reward
 * item slots, a cooldown countdown, a digit-by-digit extra gold display and a set of paired
 * buttons. Awake binds three model messages, and each handler rebuilds the view through
 * F_DailyTaskChange. Start does the first refresh. Button handlers check the player's gold or the
 * model state, often ask for confirmation in a two-button alert, clear the model's auto-run flag
 * and send the matching request through TaskMgr's net object. Update polls the cooldown each frame
 * while the cooldown UI is active.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Base;
using MU.Base.Task;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Task;
using MU.Common;
using UnityEngine;
using MU.UI;

namespace MU.UI.Task
{
    public class DailyTaskView : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private TaskGoodItem[] m_DailyGoodItemList;
        [SerializeField]
        private UILabel m_DailyTaget;
        [SerializeField]
        private UILabel m_DailyRing;
        [SerializeField]
        private UILabel m_DailyAcceptedCount;
        [SerializeField]
        private UILabel m_DailyKillNum;
        [SerializeField]
        private UILabel m_DailyExpNum;
        [SerializeField]
        private UILabel m_DailyGlodNum;
        [SerializeField]
        private UILabel m_DailyTitle;
        [SerializeField]
        private GameObject m_CDUI;
        [SerializeField]
        private UILabel m_CDTime;
        [SerializeField]
        private GameObject m_FinishMark;
        [SerializeField]
        private RewardGoldItem[] m_RewardGoldList;
        [SerializeField]
        private GameObject m_AcceptButton;
        [SerializeField]
        private GameObject m_RunButton;
        [SerializeField]
        private GameObject m_RewardBtn;
        /// <summary>
        /// Ten slots used in pairs by EnableButton: each even index is shown when its flag is true,
        /// and the odd index after it is shown in its place when the flag is false.
        /// </summary>
        [SerializeField]
        private GameObject[] m_ButtonList;

        /// <summary>
        /// Last remaining cooldown in seconds written to m_CDTime, so the label text is only
        /// rebuilt when the whole second changes rather than on every frame.
        /// </summary>
        private int m_iLastTime = 0;

        protected override void Awake()
        {
            base.Awake();
            // Init must run before the BindModel calls so the bindings attach to the task model;
            // the three messages below all lead back into a view refresh or the gold display.
            Init(TaskMgr.GetInstance().v_model);
            BindModel(EM_TaskModel.ResDailyTaskChangeMessage, ResDailyTaskChange);
            BindModel(EM_TaskModel.ResDailyClearCdMessage, ResDailyClearCd);
            BindModel(EM_TaskModel.RandomDailyReward, ResRandomDailyReward);
        }

        protected override void OnDestroy()
        {
            // Hides the extra-reward guide that F_DailyTaskChange can show, so it does not outlive
            // this panel.
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.ExtraRewardDailyTask, false);
            base.OnDestroy();
        }

        private void Start()
        {
            F_DailyTaskChange();
            // Passes false so the first display sets each digit straight to its value; only the
            // random reward message animates the digits.
            F_ShowGoldNum(TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ExtraMoneyReward, false);
        }
        public void F_SetVisible(bool bVisible)
        {
            this.gameObject.SetActive(bVisible);
        }

        /// <summary>
        /// 放弃任务
        /// </summary>
        public void F_GiveUp()
        {
            // Does nothing unless the daily task model is initialised, so there is a task id to
            // give up.
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null
                 , (view) =>
                 {
                     SystemTwoAlert alert = view as SystemTwoAlert;
                     if (alert != null)
                     {
                         string szTip = TaskText.v_QueDingFangQiRenWu;
                         alert.F_Refresh(szTip, string.Empty, string.Empty, string.Empty, 0);
                     }
                 }
                 , (type, p) =>
                 {
                     // The request is sent only when the alert callback returns a first element
                     // that is true; any other result leaves the task untouched.
                     if (p != null && p.Length > 0 && (bool)p[0])
                     {
                         TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                         // Auto-run is switched off before the request so the current task is not
                         // started again while it is being given up.
                         TaskMgr.GetInstance().v_net.F_ReqGiveUpTaskMessage(TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ModelId, 1);
                     }
                 });
            }
        }

        /// <summary>
        /// 请求清除CD
        /// </summary>
        public void F_ClearCD()
        {

            // Only unbound gold is checked here, against the clear-CD price read from the global
            // config; the double reward path below also accepts bound gold.
            long lGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);

            CGlobal globalConfig = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalConfig.DailyTaskClearCDPrice);
            // When gold is short, no confirmation is shown; the buy-gold panel opens instead, with
            // an empty callback.
            if (lGold >= globalConfig.q_int_value)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null
                 , (view) =>
                 {
                     SystemTwoAlert alert = view as SystemTwoAlert;
                     if (alert != null)
                     {
                         string szTip = TaskText.v_ShiFouQingChuCD;
                         alert.F_Refresh(szTip, string.Empty, string.Empty, string.Empty, 0);
                     }
                 }
                 , (type, p) =>
                 {
                     if (p != null && p.Length > 0 && (bool)p[0])
                     {            //最后一个日常任务完成时如果点击了清除冷却时间，就自动跑任务
                         if (!TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
                         {
                             TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                         }
                         TaskMgr.GetInstance().v_net.F_ReqDailyClearCdMessage(false);
                     }
                 });
            }
            else
            {
                // The empty callback means nothing on this panel changes after the buy-gold panel
                // closes.
                UIManager.GetInstance().F_ShowBuyGoldPanel((type, p) =>
                 {
                 }, false);
            }
        }

        public void F_HideCD()
        {
            // Called from ResDailyClearCd after the refresh, so the cooldown row is hidden even if
            // the refresh had just turned it on.
            m_CDUI.SetActive(false);
        }

        /// <summary>
        /// 完成本次日常任务，开启下次任务
        /// </summary>
        public void F_DailyTaskSingleRewardOne()
        {
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit)
            {
                // With an extra reward pending, the extra reward is claimed instead of the normal
                // one, and auto-run is cleared only when no cooldown is open.
                if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
                {
                    if (!TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_OpenCD)
                    {
                        TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                    }
                    TaskMgr.GetInstance().v_net.F_ReqDailyExtraReceiveMessage(false);

                    // The extra reward guide shown by F_DailyTaskChange is closed once that reward
                    // is claimed.
                    GuideMgr.GetInstance().F_HideUIGuide(MU.Define.EM_GuideType.ExtraRewardDailyTask, true);
                }
                else
                {
                    TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                    // Without an extra reward, the normal one is claimed by delivering the current
                    // model with a null second argument.
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(TaskMgr.GetInstance().v_model.V_DailyTaskModel, null);
                }
            }
        }
        /// <summary>
        /// 双倍完成本次日常任务，开启下次任务
        /// </summary>
        public void F_DailyTaskSingleRewardDouble()
        {
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit)
            {

                long lGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                long lBinfGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);

                int iNeedNum = TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_QuickOneFinshGlodNum;
                // Either currency alone has to cover the full price; for example, with a price of
                // 20, 15 gold and 10 bound gold is not enough and opens the buy-gold panel.
                if (lGold >= iNeedNum || lBinfGold >= iNeedNum)
                {
                    // If the reminder for this flag is already marked as over, the request is sent
                    // at once without a confirmation alert.
                    if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver((int)(EM_TaskFlagType.DailyTaskDouble)))
                    {
                        TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                        TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ModelId);
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null
                             , (view) =>
                             {
                                 SystemTwoAlert alert = view as SystemTwoAlert;
                                 if (alert != null)
                                 {
                                     // The price is passed twice, filling two places in the tip
                                     // text, and the flag value is handed to the alert.
                                     string szTip = string.Format(TaskText.v_ShuangBeiLingQuRiChangRiWu, iNeedNum, iNeedNum);
                                     alert.F_Refresh(szTip, string.Empty, string.Empty, string.Empty, (int)EM_TaskFlagType.DailyTaskDouble);
                                 }
                             }
                             , (type, p) =>
                             {
                                 if (p != null && p.Length > 0 && (bool)p[0])
                                 {
                                     TaskMgr.GetInstance().v_model.V_DailyTaskAutoRun = false;
                                     TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ModelId);
                                 }
                             });
                    }
                }
                else
                {
                    UIManager.GetInstance().F_ShowBuyGoldPanel((type1, p1) =>
                    {
                    }, false);
                }
            }
        }
        /// <summary>
        /// 开始进行本次日常任务
        /// </summary>
        public void F_RunDailyTask()
        {
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit)
            {
                // Starts the current daily task by its model id, then closes the task and ring
                // windows so the player returns to the scene.
                TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.DailyTask, TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ModelId, true, true, false, false, false);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinTask);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinRing);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinRingDungeon);
            }
        }

        /// <summary>
        /// 接受本次日常任务，开启下次任务
        /// </summary>
        public void F_AcceptDailyTask()
        {
            // Runs the fixed task id 70000 as a guide task; F_DailyTaskChange checks for the same
            // id to decide whether the accept button is shown.
            TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuideTask, 70000, true, false, false, false, false);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinTask);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRing);
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinRingDungeon);
        }

        public void F_DailyTaskChange()
        {
            DailyTaskModel DailyTaskModel = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
            // The view fills in when the model is initialised, the day's tasks are over, or task
            // 70000 is held; otherwise every field is cleared.
            bool bHasExtra = TaskMgr.GetInstance().v_model.F_HasTask(70000);
            if (DailyTaskModel.V_bInit || DailyTaskModel.V_bOver || bHasExtra)
            {
                m_DailyTaget.text = DailyTaskModel.F_GetTaskDailyTarget();
                m_DailyRing.text = DailyTaskModel.F_GetDailyRing();
                m_DailyAcceptedCount.text = DailyTaskModel.F_GetDailyAcceptedCount();
                m_DailyKillNum.text = DailyTaskModel.F_GetDailyKillNum();
                m_DailyExpNum.text = DailyTaskModel.F_GetDailyExp();
                m_DailyGlodNum.text = DailyTaskModel.F_GetDailyGold();
                m_DailyTitle.text = DailyTaskModel.F_GetDailyTitle();

                ItemInfo[] itemInfoList = null;
                if (DailyTaskModel.V_ExtraRewardConfig != null
                    && !string.IsNullOrEmpty(DailyTaskModel.V_ExtraRewardConfig.q_rewards_goods))
                {
                    itemInfoList = TaskStrParser.F_GetItemList(DailyTaskModel.V_ExtraRewardConfig.q_rewards_goods);
                }

                // index counts how many slots have been filled, so the loop below hides only the
                // slots after it; items beyond the slot count are not shown.
                int index = 0;
                if (itemInfoList != null)
                {
                    for (var i = 0; i < itemInfoList.Length; i++)
                    {
                        if (i < m_DailyGoodItemList.Length)
                        {
                            m_DailyGoodItemList[index].F_SetVisible(true);
                            m_DailyGoodItemList[index].F_Init(itemInfoList[i]);
                            index++;
                        }
                    }
                }
                for (int i = index; i < m_DailyGoodItemList.Length; i++)
                {
                    m_DailyGoodItemList[i].F_SetVisible(false);
                }

                if (DailyTaskModel.V_OpenCD)
                {
                    m_CDUI.SetActive(true);
                    // Called at once so the countdown text is correct on this frame rather than
                    // only from the next Update.
                    this.UpdateCD();
                }
                else
                {
                    m_CDUI.SetActive(false);
                }

                if (DailyTaskModel.V_bOver)
                {
                    // Once the day's tasks are over, the accept button takes the run button's
                    // place, and only the accept pair can be turned on, when task 70000 is held.
                    m_AcceptButton.SetActive(true);
                    m_RunButton.SetActive(false);
                    if (bHasExtra)
                    {
                        EnableButton(false, false, false, false, true);
                    }
                    else
                    {
                        EnableButton(false, false, false, false, false);
                    }
                    if (!DailyTaskModel.V_HasExtraReward)
                    {
                        // When the final action is not finished, one accepted task is not counted;
                        // for example, 10 accepted with a need of 10 gives 9, so the finish mark
                        // stays hidden.
                        int iNum = DailyTaskModel.V_FinshAction ? DailyTaskModel.V_DailyTaskAcceptCount : DailyTaskModel.V_DailyTaskAcceptCount - 1;
                        m_FinishMark.SetActive(iNum == DailyTaskModel.V_DaylyTaskNeedCount);
                    }
                    else
                    {
                        m_FinishMark.SetActive(false);
                    }
                }
                else
                {
                    m_AcceptButton.SetActive(false);
                    m_RunButton.SetActive(true);

                    // A pending extra reward allows only the single reward button and starts its
                    // guide; an open cooldown disables every pair.
                    if (DailyTaskModel.V_HasExtraReward)
                    {
                        EnableButton(false, true, false, false, false);
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.ExtraRewardDailyTask);
                    }
                    else if (!DailyTaskModel.V_OpenCD)
                    {
                        if (DailyTaskModel.V_FinshAction)
                        {
                            // The two branches differ only in the single reward pair, which is
                            // enabled once the task's action is finished.
                            EnableButton(true, true, true, true, false);
                        }
                        else
                        {
                            EnableButton(true, false, true, true, false);
                        }
                    }
                    else
                    {
                        EnableButton(false, false, false, false, false);
                    }
                    m_FinishMark.SetActive(false);
                }
                // The reward button shows whenever the finish mark does not, so the two never
                // appear together.
                m_RewardBtn.SetActive(!m_FinishMark.activeSelf);
            }
            else
            {
                m_DailyTaget.text = string.Empty;
                m_DailyKillNum.text = string.Empty;
                m_DailyExpNum.text = string.Empty;
                m_DailyGlodNum.text = string.Empty;
                m_DailyTitle.text = string.Empty;
                m_FinishMark.SetActive(false);
                m_RewardBtn.SetActive(false);


                // Unlike the filled branch, this branch checks the slot array for null before
                // hiding the items.
                if (m_DailyGoodItemList != null)
                {
                    for (var i = 0; i < m_DailyGoodItemList.Length; i++)
                    {
                        m_DailyGoodItemList[i].F_SetVisible(false);
                    }
                }

                EnableButton(false, false, false, false, false);
            }
        }

        private void UpdateCD()
        {
            if (m_CDUI.activeSelf)
            {
                // Remaining seconds are the model's cooldown end time minus the server time; a
                // negative result hides the cooldown UI, and Update then skips all work.
                int iTime = TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_CD - BattleMgr.V_ServerTime;
                if (iTime >= 0)
                {
                    if (iTime != m_iLastTime)
                    {
                        m_iLastTime = iTime;

                        int iLastTime = m_iLastTime;
                        // Splits the seconds into hours, minutes and seconds; for example, 3725
                        // gives 1 hour, then 125 leaves 2 minutes, then 5 seconds.
                        int iRemainH = iLastTime / 3600;
                        iLastTime -= iRemainH * 3600;
                        int iRemainM = iLastTime / 60;
                        iLastTime -= iRemainM * 60;
                        int iRemainS = iLastTime;

                        m_CDTime.text = TaskStrParser.F_GetDailyCDTime(iRemainH, iRemainM, iRemainS);
                    }
                }
                else
                {
                    m_CDUI.SetActive(false);
                }
            }
        }

        private void F_ShowGoldNum(int iNum, bool bScroll)
        {
            if (iNum > 0)
            {
                // Slot i takes the i-th digit counted from the right; for example, 305 gives 5 to
                // slot 0, 0 to slot 1, 3 to slot 2 and zeros to the rest, and digits past the last
                // slot are dropped.
                string szNum = string.Empty + iNum;
                for (int i = 0; i < m_RewardGoldList.Length; i++)
                {
                    if (i < szNum.Length)
                    {
                        int iTempNum = int.Parse(string.Empty + szNum[szNum.Length - i - 1]);
                        if (bScroll)
                        {
                            // When scrolling, a zero digit is passed as 10 and every slot is given
                            // 0 as its first value, so each slot's start and target differ.
                            if (iTempNum == 0)
                            {
                                iTempNum = 10;
                            }
                            m_RewardGoldList[i].F_SetNum(0, iTempNum);
                        }
                        else
                        {
                            m_RewardGoldList[i].F_SetNum(iTempNum, iTempNum);
                        }
                    }
                    else
                    {
                        m_RewardGoldList[i].F_SetNum(0, 0);
                    }
                }
                if (bScroll)
                {
                    // Only the first slot is started here; the other slots are only given their
                    // values.
                    m_RewardGoldList[0].F_Begin();
                }
            }
            else
            {
                // A zero or negative amount sets every slot to 0.
                for (int i = 0; i < m_RewardGoldList.Length; i++)
                {
                    m_RewardGoldList[i].F_SetNum(0, 0);
                }
            }
        }

        private void Update()
        {
            // Polls every frame; UpdateCD returns early while the cooldown UI is inactive.
            this.UpdateCD();
        }

        /// <summary>
        /// 启用按钮
        /// </summary>
        /// <param name="bSingleDouble">一键双倍完成</param>
        /// <param name="bGiveUp">放弃任务</param>
        /// <param name="bRunTask">进行任务</param>
        /// <param name="bAccept">接受任务</param>
        private void EnableButton(bool bSingleDouble, bool bSingleOne, bool bGiveUp, bool bRunTask, bool bAccept)
        {
            // m_ButtonList must hold at least ten entries; bSingleOne drives the pair at indices 2
            // and 3.
            m_ButtonList[0].SetActive(bSingleDouble);
            m_ButtonList[1].SetActive(!bSingleDouble);

            m_ButtonList[2].SetActive(bSingleOne);
            m_ButtonList[3].SetActive(!bSingleOne);

            m_ButtonList[4].SetActive(bGiveUp);
            m_ButtonList[5].SetActive(!bGiveUp);

            m_ButtonList[6].SetActive(bRunTask);
            m_ButtonList[7].SetActive(!bRunTask);

            m_ButtonList[8].SetActive(bAccept);
            m_ButtonList[9].SetActive(!bAccept);
        }

        #region 回调

        /// <summary>
        /// Refreshes the whole view the same way as ResDailyTaskChange; it is not among the
        /// handlers bound in Awake.
        /// </summary>
        private void ResTaskList(params object[] p)
        {
            this.F_DailyTaskChange();
        }
        private void ResDailyTaskChange(params object[] p)
        {
            this.F_DailyTaskChange();
        }

        private void ResDailyClearCd(params object[] p)
        {
            // Refreshes first, then hides the cooldown row regardless of what the refresh set.
            this.F_DailyTaskChange();
            F_HideCD();
        }

        private void ResRandomDailyReward(params object[] p)
        {
            // Passes true so the new extra gold amount is shown with the scrolling digit
            // animation.
            F_ShowGoldNum(TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_ExtraMoneyReward, true);
        }
        #endregion
    }
}
