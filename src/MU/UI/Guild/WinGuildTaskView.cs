/*
 * Shows the guild daily task panel (target, ring, counts, rewards, cooldown and a row of paired
 * buttons) and sends the player's choices to the task network layer. Awake ties three task-model
 * notifications to handlers. Two of them redraw the panel through F_DailyTaskChange, and the third
 * rolls the extra-gold digits. Start draws the panel once and shows the current extra gold without
 * animation. Each button handler reads the guild task model from TaskMgr, usually turns guild
 * auto-run off, and sends a request either at once or after a two-button confirm alert. Update
 * ticks the cooldown countdown every frame.
 */
using UnityEngine;
using Core.Panel;
using MU.Base.Task;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI.Task;

namespace MU.UI.Guild
{
    public class WinGuildTaskView : BaseWindow
    {
        #region Field & Property Definitions

        #region SerializeFields
        #region DailyTask
        /// <summary>
        /// Filled in order from the extra reward config's goods list by F_DailyTaskChange; any slot
        /// left over is hidden.
        /// </summary>
        [SerializeField] TaskGoodItem[] m_DailyGoodItemList;
        [SerializeField] UILabel m_DailyTaget;
        [SerializeField] UILabel m_DailyRing;
        [SerializeField] UILabel m_DailyAcceptedCount;
        [SerializeField] UILabel m_DailyKillNum;
        [SerializeField] UILabel m_DailyContNum;
        [SerializeField] UILabel m_DailyExpNum;
        [SerializeField] UILabel m_DailyGlodNum;
        [SerializeField] UILabel m_DailyTitle;
        [SerializeField] GameObject m_CDUI;
        [SerializeField] UILabel m_CDTime;
        [SerializeField] GameObject m_FinishMark;
        /// <summary>
        /// One digit display per place value; F_ShowGoldNum puts the ones digit in index 0, the
        /// tens in index 1, and so on.
        /// </summary>
        [SerializeField] RewardGoldItem[] m_RewardGoldList;
        [SerializeField] GameObject m_AcceptButton;
        [SerializeField] GameObject m_RunButton;
        [SerializeField] GameObject m_RewardBtn;
        /// <summary>
        /// Read in pairs by EnableButton, so it needs at least ten entries: each even index is
        /// shown when its flag is true, and the odd index after it when the flag is false.
        /// </summary>
        [SerializeField]
        GameObject[] m_ButtonList;
        #endregion
        #endregion
        /// <summary>
        /// Last remaining-seconds value written to m_CDTime; UpdateCD rebuilds the text only when
        /// the whole-second value changes.
        /// </summary>
        int m_iLastTime = 0;
        #endregion

        #region Unity Built in Methods

        protected override void Awake()
        {
            base.Awake();

            // The window is initialised with the task manager's model before its notifications are
            // bound. A clear-CD reply also hides the countdown, and a random reward reply animates
            // the gold digits.
            this.Init(TaskMgr.GetInstance().v_model);
            BindModel(EM_TaskModel.ResGuildTaskChangeMessage, ResDailyTaskChange);
            BindModel(EM_TaskModel.ResGuildClearCdMessage, ResDailyClearCd);
            BindModel(EM_TaskModel.RandomGuildReward, ResRandomGuildReward);
        }

        protected override void Start()
        {
            base.Start();
            CGlobal golbal_config_info = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(43);
            F_DailyTaskChange();
            // The false flag sets each digit straight to its final value, with no scroll
            // animation.
            F_ShowGoldNum(TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ExtraMoneyReward, false);
        }

        protected override void OnDestroy()
        {
            // Hides the extra-reward guide that F_DailyTaskChange may have shown while this window
            // was open.
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.ExtraRewardGuildTask, false);
            base.OnDestroy();
        }
        #endregion

        #region Custom Methods
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildTask;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and always lets the window open.
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// Does nothing unless the model is initialised. After a confirmed alert it turns auto-run
        /// off and asks the server to give up the task with the model id.
        /// </summary>
        public void F_GiveUp()
        {
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        string info = TaskText.v_QueDingFangQiRenWu;
                        alert.F_Refresh(info, string.Empty, string.Empty, string.Empty, 0);
                    }
                },
                (type, args) =>
                {
                    // The alert reports its choice as a bool in args[0]; a cancel or missing args
                    // does nothing.
                    if (args != null && args.Length > 0)
                    {
                        bool open = (bool)args[0];
                        if (open)
                        {
                            TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                            TaskMgr.GetInstance().v_net.F_ReqGiveUpTaskMessage(TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId, 2);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The cost is the int value of global config 44 and is checked against GOLD only. With
        /// enough gold the player confirms first; otherwise the buy-gold panel opens with an empty
        /// callback.
        /// </summary>
        public void F_ClearCD()
        {
            CGlobal info = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(44);
            long iGodNum = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
            if (iGodNum >= info.q_int_value)
            {

                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        string info1 = TaskText.v_ShiFouQingChuCD;
                        alert.F_Refresh(info1, string.Empty, string.Empty, string.Empty, 0);
                    }
                },
                (type, args) =>
                {
                    if (args != null && args.Length > 0)
                    {
                        bool open = (bool)args[0];
                        if (open)
                        {
                            // Auto-run stays on only while an extra reward is still waiting to be
                            // claimed.
                            if (!TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_HasExtraReward)
                            {
                                TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                            }
                            // The reply arrives as ResGuildClearCdMessage, and ResDailyClearCd
                            // then redraws the panel and hides the countdown.
                            TaskMgr.GetInstance().v_net.F_ReqDailyClearCdMessage(true);
                        }
                    }
                });
            }
            else
            {
                UIManager.GetInstance().F_ShowBuyGoldPanel(
                    delegate(EM_AlertType type, object[] args)
                    {

                    }, false);
            }
        }

        public void F_HideCD()
        {
            m_CDUI.SetActive(false);
        }
        /// <summary>
        /// 单倍领取N贝
        /// </summary>
        public void F_DailyTaskSingleRewardOne()
        {
            // With an extra reward pending, it claims that reward and hides its guide, keeping
            // auto-run on only while the cooldown is open. With no extra reward pending, it turns
            // auto-run off and delivers the task itself.
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit)
            {
                if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_HasExtraReward)
                {
                    if (!TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_OpenCD)
                    {
                        TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                    }
                    TaskMgr.GetInstance().v_net.F_ReqDailyExtraReceiveMessage(true);
                    GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.ExtraRewardGuildTask, true);
                }
                else
                {
                    TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(TaskMgr.GetInstance().v_model.V_GuildTaskModel);
                }
            }
        }

        public void F_DailyTaskSingleRewardDouble()
        {
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit)
            {
                // Either currency alone must cover the cost; the two are never added. Example:
                // cost 20, gold 5, bind gold 30 passes, but gold 15 with bind gold 15 opens the
                // buy-gold panel.
                long iGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                long iBindGold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                int iNeedGoldNum = TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_QuickOneFinshGlodNum;
                // The cost fills both placeholders of the format string.
                string info = string.Format(TaskText.v_ShuangBeiLingQuRiChangRiWu, iNeedGoldNum, iNeedGoldNum);
                if (iGold >= iNeedGoldNum || iBindGold >= iNeedGoldNum)
                {
                    // When remind 3 reports over, the quick finish is sent without asking.
                    // Otherwise the same 3 goes to the alert's F_Refresh.
                    if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(3))
                    {
                        TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                        TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId);
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                        {
                            SystemTwoAlert alert = view as SystemTwoAlert;
                            if (alert != null)
                            {
                                alert.F_Refresh(info, string.Empty, string.Empty, string.Empty, 3);
                            }
                        },
                        (type, args) =>
                        {
                            if (args != null && args.Length > 0)
                            {
                                bool open = (bool)args[0];
                                if (open)
                                {
                                    TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                                    TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId);
                                }
                            }
                        });
                    }
                }
                else
                {
                    UIManager.GetInstance().F_ShowBuyGoldPanel(
                    delegate(EM_AlertType type, object[] args)
                    {

                    }, false);
                }
            }
        }

        public void F_RunDailyTask()
        {
            // Only when the model is initialised: starts running the guild task by model id, then
            // closes this window and the guild window.
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit)
            {
                TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuildTask, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId, true);
                UIManager.GetInstance().F_CloseWin(EM_WinType.GuildTask);
                UIManager.GetInstance().F_CloseWin(EM_WinType.Guild);
            }
        }

        public void F_AcceptDailyTask()
        {
            // Has no init check: starts task 70001 and closes both windows right away.
            TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuideTask, 70001, true, false);
            UIManager.GetInstance().F_CloseWin(EM_WinType.GuildTask);
            UIManager.GetInstance().F_CloseWin(EM_WinType.Guild);
        }

        /// <summary>
        /// Rebuilds the whole panel from the model. It fills the panel if the task is initialised,
        /// over, or task 70001 is held; otherwise it blanks the panel and turns every button pair
        /// to its off state.
        /// </summary>
        public void F_DailyTaskChange()
        {
            DailyTaskModel model = TaskMgr.GetInstance().v_model.V_GuildTaskModel;
            bool bHasTask = TaskMgr.GetInstance().v_model.F_HasTask(70001);
            if (model.V_bInit || model.V_bOver || bHasTask)
            {

                m_DailyTaget.text = model.F_GetTaskDailyTarget();
                m_DailyRing.text = model.F_GetDailyRing();
                m_DailyAcceptedCount.text = model.F_GetDailyAcceptedCount();
                m_DailyKillNum.text = model.F_GetDailyKillNum();
                m_DailyContNum.text = model.F_GetContribute();
                m_DailyExpNum.text = model.F_GetDailyExp();
                m_DailyGlodNum.text = model.F_GetDailyGold();
                m_DailyTitle.text = model.F_GetGuildTitle();

                ItemInfo[] extra_reward_list = null;
                if (model.V_ExtraRewardConfig != null)
                {
                    extra_reward_list = TaskStrParser.F_GetItemList(model.V_ExtraRewardConfig.q_rewards_goods);
                }
                // iNum counts filled slots. Example: 5 rewards and 3 slots fill slots 0 to 2 and
                // drop the last two; 2 rewards and 4 slots leave slots 2 and 3 for the hiding loop
                // below.
                int iNum = 0;
                if (extra_reward_list != null)
                {
                    for (int i = 0; i < extra_reward_list.Length; i++)
                    {
                        if (i < m_DailyGoodItemList.Length)
                        {
                            m_DailyGoodItemList[iNum].F_SetVisible(true);
                            m_DailyGoodItemList[iNum].F_Init(extra_reward_list[i]);
                            iNum++;
                        }
                    }
                }
                for (int i = iNum; i < m_DailyGoodItemList.Length; i++)
                {
                    m_DailyGoodItemList[i].F_SetVisible(false);
                }
                // Calling UpdateCD here writes the countdown text at once rather than on the next
                // frame.
                if (model.V_OpenCD)
                {
                    m_CDUI.SetActive(true);
                    UpdateCD();
                }
                else
                {
                    m_CDUI.SetActive(false);
                }
                // Once the task is over, the accept button replaces the run button, and only the
                // accept pair is switched on, and only when task 70001 is held.
                if (model.V_bOver)
                {
                    m_AcceptButton.SetActive(true);
                    m_RunButton.SetActive(false);



                    if (bHasTask)
                    {

                        EnableButton(false, false, false, false, true);
                    }
                    else
                    {
                        EnableButton(false, false, false, false, false);
                    }
                    if (!model.V_HasExtraReward)
                    {
                        // The accepted count drops by one unless V_FinshAction is set. Example:
                        // need 10, accepted 11, V_FinshAction false gives 10, so the finish mark
                        // is shown.
                        int iNum1 = model.V_FinshAction ? model.V_DailyTaskAcceptCount : model.V_DailyTaskAcceptCount - 1;
                        m_FinishMark.SetActive(iNum1 == model.V_DaylyTaskNeedCount);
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
                   
                    // A pending extra reward switches on only the single-one pair and shows its
                    // guide. An open cooldown switches every pair off. Otherwise double, give-up
                    // and run are on.
                    if (model.V_HasExtraReward)
                    {
                        EnableButton(false, true, false, false, false);
                        GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.ExtraRewardGuildTask);
                    }
                    else
                    {
                        if (!model.V_OpenCD)
                        {
                            if (model.V_FinshAction)
                            {
                                EnableButton(true, false, true, true, false);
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
                    }
                    
                    m_FinishMark.SetActive(false);
                }
                // Must run after the finish mark is set: the reward button shows exactly when the
                // finish mark is hidden.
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
                // The slot array is null-checked here, while the filled branch above indexes it
                // directly.
                if (m_DailyGoodItemList != null)
                {
                    for (int i = 0; i < m_DailyGoodItemList.Length; i++)
                    {
                        m_DailyGoodItemList[i].F_SetVisible(false);
                    }
                }
                EnableButton(false, false, false, false, false);
            }

        }

        private void UpdateCD()
        {
            // Hiding m_CDUI, here or in F_HideCD, stops all further countdown work until
            // F_DailyTaskChange shows it again.
            if (m_CDUI.activeSelf)
            {
                // Remaining seconds until the model's cooldown end, taken against server time;
                // zero still shows, and a negative value hides the countdown.
                int iTime = TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_CD - BattleMgr.V_ServerTime;
                if (iTime >= 0)
                {
                    if (iTime != m_iLastTime)
                    {
                        m_iLastTime = iTime;
                        int iLastTime = m_iLastTime;
                        // Splits the seconds into hours, minutes and seconds. Example: 3725 gives
                        // 1 h, then 125 left, 2 min, then 5 s.
                        int iHour = iLastTime / 3600;
                        iLastTime = iLastTime - iHour * 3600;
                        int iMinutues = iLastTime / 60;
                        iLastTime = iLastTime - iMinutues * 60;
                        int iSecond = iLastTime;
                        m_CDTime.text = TaskStrParser.F_GetDailyCDTime(iHour, iMinutues, iSecond);
                    }
                }
                else
                {
                    m_CDUI.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Spreads a positive amount over the digit slots from the least significant end, and sets
        /// every slot to zero when the amount is zero or negative. Example: 305 with four slots
        /// gives slots 0 to 3 the digits 5, 0, 3, 0. Digits beyond the slot count are dropped.
        /// </summary>
        private void F_ShowGoldNum(int iNum, bool bScroll)
        {
            if (iNum > 0)
            {
                string iGoldNum = string.Empty + iNum;
                for (int i = 0; i < m_RewardGoldList.Length; i++)
                {
                    if (i < iGoldNum.Length)
                    {
                        // Counts from the end of the decimal string, so index 0 takes the last
                        // character.
                        int iData = int.Parse(string.Empty + iGoldNum[iGoldNum.Length - i - 1]);
                        if (bScroll)
                        {
                            // When scrolling, each slot starts from 0 and a target digit of 0 is
                            // passed as 10; only slot 0 is told to begin.
                            if (iData == 0)
                            {
                                iData = 10;
                            }
                            m_RewardGoldList[i].F_SetNum(0, iData);
                        }
                        else
                        {
                            m_RewardGoldList[i].F_SetNum(iData, iData);
                        }
                    }
                    else
                    {
                        m_RewardGoldList[i].F_SetNum(0, 0);
                    }
                }
                if (bScroll)
                {
                    m_RewardGoldList[0].F_Begin();
                }
            }
            else
            {
                for (int i = 0; i < m_RewardGoldList.Length; i++)
                {
                    m_RewardGoldList[i].F_SetNum(0, 0);
                }
            }
        }

        void Update()
        {
            // Cheap each frame: UpdateCD returns early while the countdown is hidden and only
            // rewrites text on a new second.
            UpdateCD();
        }

        /// <summary>
        /// Each flag drives a pair: the first object is active when the flag is true and the second
        /// when it is false. So exactly one of each pair shows.
        /// </summary>
        void EnableButton(bool bSingleDouble, bool bSingleOne, bool bGiveUp, bool bRunTask, bool bAccept)
        {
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

        #region Model Notifier Method

        void ResTaskList(params object[] p)
        {

            F_DailyTaskChange();
        }

        void ResDailyTaskChange(params object[] p)
        {
            // Bound to ResGuildTaskChangeMessage in Awake; any task change redraws the full panel.
            F_DailyTaskChange();

        }

        void ResDailyClearCd(params object[] p)
        {
            // Redraws the panel first, then hides the countdown even if the redraw turned it on.
            F_DailyTaskChange();
            F_HideCD();
        }

        void ResRandomGuildReward(params object[] p)
        {
            // Animates the digits to the newly rolled extra gold amount.
            F_ShowGoldNum(TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ExtraMoneyReward, true);
        }
        #endregion
        #endregion
    }
}
