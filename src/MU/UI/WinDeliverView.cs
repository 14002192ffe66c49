/*
 * Shows the NPC dialog for the current task held by the task manager's model, with separate
 * handling for daily, guild and main tasks. On open, F_Refresh reads that task and picks which of
 * the five action buttons is visible. It also fills in the task name, the dialogue text, the NPC
 * name and the reward grid, and records which NPC view the player is talking to. The button
 * handlers send accept, deliver or dungeon-entry requests through the task manager's net layer and
 * then close the window. After a one-second grace period, Update closes the window once the player
 * has moved away from the recorded NPC position. Closing restores the main UI anchors and breaks
 * the current task.
 */
using System.Collections.Generic;
using MU.Base.Task;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI.Task;
using UnityEngine;
using Time = UnityEngine.Time;

namespace MU.UI
{
    /// <summary>
    /// Window registered as EM_WinType.TaskDeliver. The base window calls F_CheckCanOpen before
    /// showing it and F_OnCloseToDo when it closes.
    /// </summary>
    public class WinDeliverView : Core.Panel.BaseWindow
    {
        [SerializeField]private UILabel m_TaskName;

        [SerializeField]private UILabel m_TaskDes;

        [SerializeField]private UILabel m_NpcName;

        /// <summary>
        /// A fixed pool of reward slots. SetGoodItem fills the first slots in order and hides the
        /// rest, so any rewards beyond the pool's length are not shown.
        /// </summary>
        [SerializeField]private TaskGoodItem[] m_GoodItemList;

        [SerializeField]private GameObject m_AcceptTaskBtn;

        [SerializeField]private GameObject m_CompTaskBtn_s;

        /// <summary>
        /// Shown only for main tasks whose config has q_double_rewards above zero, and only while
        /// m_CompTaskBtn_s is active. The two buttons are then placed at x -75 and x +75.
        /// </summary>
        [SerializeField]private GameObject m_CompTaskBtn_d;

        [SerializeField]private GameObject m_GetTaskBtn;

        [SerializeField]private GameObject m_EnterDungeonBtn;

        [SerializeField]private UIGrid m_UIGrid;

        [SerializeField]private GameObject m_Reward;

        /// <summary>
        /// Hidden at the start of every F_Refresh and shown again only for main tasks whose
        /// F_GetFinishGuide returns true.
        /// </summary>
        [SerializeField]private TaskLeadEffect m_ButtonGuide;


        /// <summary>
        /// Seconds since Start. It stops growing once it reaches 1, which is when Update begins
        /// checking distance. Only Start resets it, so when the window is re-enabled later it keeps
        /// the value it already reached.
        /// </summary>
        private float m_fOpenTime = 0f;

        /// <summary>
        /// The NPC's grid position, captured when SetNpcName finds a view. Update compares the
        /// player against this stored value, not against the NPC's live position.
        /// </summary>
        private Vector2 m_NpcPos = Vector2.zero;

        /// <summary>
        /// Set on every SetNpcName call, including to null when no view matches. When it is
        /// non-null, Update runs its distance close check and F_OnCloseToDo clears the player's
        /// selection.
        /// </summary>
        private NpcView m_NpcView;

        /// <summary>
        /// The last guide shown by F_Refresh. OnDestroy hides it if it is anything other than None.
        /// </summary>
        private EM_GuideType m_GuideType = EM_GuideType.None;


        /// <summary>
        /// Links the window to the task model and registers ResTaskFinsh as the handler for the
        /// model's ResTaskFinsh notification.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Init(TaskMgr.GetInstance().v_model);
            BindModel(EM_TaskModel.ResTaskFinsh, ResTaskFinsh);
        }

        /// <summary>
        /// The open timer is reset before the refresh. Unity calls OnEnable before Start, so on
        /// first activation F_Refresh runs twice, once from each.
        /// </summary>
        protected override void Start()
        {
            m_fOpenTime = 0f;
            base.Start();
            F_Refresh();
        }

        /// <summary>
        /// Hides the guide that F_Refresh last showed, so it does not stay on screen after the
        /// window is gone.
        /// </summary>
        protected override void OnDestroy()
        {
            if (m_GuideType != EM_GuideType.None)
            {
                GuideMgr.GetInstance().F_HideUIGuide(m_GuideType, true);
            }
            base.OnDestroy();
        }

        private void OnEnable()
        {
            F_Refresh();
        }

        /// <summary>
        /// When a finish response arrives, the window closes only if the current task id has become
        /// 0. Otherwise it stays open.
        /// </summary>
        private void ResTaskFinsh(params object[] p)
        {
            if (TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId == 0)
            {
                Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
            }
        }

        /// <summary>
        /// Re-shows the anchors that F_CheckCanOpen hid. It drops the entity selection only when an
        /// NPC view was found, marks the task as breakable and then breaks it, before handing over
        /// to the base close logic.
        /// </summary>
        public override void F_OnCloseToDo()
        {
            MainUIView mainView = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainView)
            {
                mainView.F_ShowAllAnchor();
            }

            if (m_NpcView != null)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null);
            }
            TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
            TaskMgr.GetInstance().v_net.F_BreakCurTask();
            base.F_OnCloseToDo();
        }

        /// <summary>
        /// Refuses to open while the guide, ring or dragon window is active. In the guide case, a
        /// current task with an id above 0 is also broken, using the same flag-then-call pair as
        /// F_OnCloseToDo. Otherwise it closes the function-open tips. It opens only if the main
        /// view's LeftCenter_pos anchor is showing, hiding anchors with expBar_pos passed. If there
        /// is no main view, the window opens without hiding anything.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            Core.Panel.BaseWindow window = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView);
            if (window != null && window.gameObject.activeSelf)
            {
                if (TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId > 0)
                {
                    TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
                    TaskMgr.GetInstance().v_net.F_BreakCurTask();
                }
                return false;
            }
            window = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRing);
            if (window != null && window.gameObject.activeSelf)
            {
                return false;
            }
            window = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinDragon);
            if (window != null && window.gameObject.activeSelf)
            {
                return false;
            }

            Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinFunctionOpenTips);
            MainUIView mainView = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainView)
            {
                if (mainView.F_IsAnchorShow(EM_MainUIAnchorType.LeftCenter_pos))
                {
                    mainView.F_HideAllAnchor(EM_MainUIAnchorType.expBar_pos);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.TaskDeliver;
        }

        /// <summary>
        /// Branches on the current task's pay type. The daily and guild branches differ only in the
        /// auto level they compare against and in the name method they call. Everything else counts
        /// as a main task. Example: a dialogue-type daily task with q_finish_Pathfinding 0, player
        /// level 30 and a daily auto level of 20 shows only m_CompTaskBtn_s and schedules
        /// F_CompTask_s to run one second later.
        /// </summary>
        public void F_Refresh()
        {
            m_ButtonGuide.F_SetVisible(false);
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_DailyTaskModel;
                // An uninitialised daily model shows the accept button with empty name,
                // description and rewards. The NPC name label and the NPC view are not updated in
                // that case.
                if (dailyTask.V_bInit)
                {
                    if (dailyTask.V_FinshAction || dailyTask.V_TaskType == EM_DailyTaskType.Dialogue)
                    {
                        m_CompTaskBtn_s.SetActive(true);
                        m_CompTaskBtn_d.SetActive(false);
                        m_CompTaskBtn_s.transform.localPosition = Vector3.zero;
                        m_AcceptTaskBtn.SetActive(false);
                        m_EnterDungeonBtn.SetActive(false);
                        m_GetTaskBtn.SetActive(false);
                        int level = BattleMgr.GetInstance().V_UserModel.V_Level;
                        // Automatic delivery needs both q_finish_Pathfinding equal to 0 and the
                        // player's level at or above V_DailyTaskAutoLevel. A level one below the
                        // threshold leaves the button for the player to press.
                        if (dailyTask.V_Config.q_finish_Pathfinding == 0 && level >= TaskMgr.GetInstance().v_model.V_DailyTaskAutoLevel)
                        {
                            // Invoke looks the method up by its name string, so renaming
                            // F_CompTask_s would stop the automatic delivery without any compile
                            // error.
                            Invoke("F_CompTask_s", 1f);
                        }
                    }
                    else
                    {
                        m_CompTaskBtn_s.SetActive(false);
                        m_CompTaskBtn_d.SetActive(false);
                        m_AcceptTaskBtn.SetActive(true);
                        m_EnterDungeonBtn.SetActive(false);
                        m_GetTaskBtn.SetActive(false);
                    }
                    SetTaskName(dailyTask.F_GetDeliverDailyTaskName());
                    SetTaskDes(dailyTask.F_GetDaylyTaskNpcChat());
                    // Daily rewards come from the model's exp and money inside SetGoodItem, so no
                    // item string is passed here.
                    SetGoodItem(string.Empty);
                    SetNpcName(dailyTask.V_Config.q_npc_id);
                }
                else
                {
                    m_CompTaskBtn_s.SetActive(false);
                    m_CompTaskBtn_d.SetActive(false);
                    m_AcceptTaskBtn.SetActive(true);
                    m_EnterDungeonBtn.SetActive(false);

                    SetTaskName(string.Empty);
                    SetTaskDes(string.Empty);
                    SetGoodItem(string.Empty);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel guildTask = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (guildTask.V_bInit)
                {
                    if (guildTask.V_FinshAction || guildTask.V_TaskType == EM_DailyTaskType.Dialogue)
                    {
                        m_CompTaskBtn_s.SetActive(true);
                        m_CompTaskBtn_d.SetActive(false);
                        m_CompTaskBtn_s.transform.localPosition = Vector3.zero;
                        m_AcceptTaskBtn.SetActive(false);
                        m_EnterDungeonBtn.SetActive(false);
                        m_GetTaskBtn.SetActive(false);
                        int level = BattleMgr.GetInstance().V_UserModel.V_Level;
                        // Same rule as the daily branch, but the threshold is
                        // V_GuildTaskAutoLevel.
                        if (guildTask.V_Config.q_finish_Pathfinding == 0 && level >= TaskMgr.GetInstance().v_model.V_GuildTaskAutoLevel)
                        {
                            Invoke("F_CompTask_s", 1f);
                        }
                    }
                    else
                    {
                        m_CompTaskBtn_s.SetActive(false);
                        m_CompTaskBtn_d.SetActive(false);
                        m_AcceptTaskBtn.SetActive(true);
                        m_EnterDungeonBtn.SetActive(false);
                        m_GetTaskBtn.SetActive(false);
                    }
                    // The guild name comes from F_GetDeliverGuildTaskName. The NPC chat uses the
                    // same method as daily tasks.
                    SetTaskName(guildTask.F_GetDeliverGuildTaskName());
                    SetTaskDes(guildTask.F_GetDaylyTaskNpcChat());
                    SetGoodItem(string.Empty);
                    SetNpcName(guildTask.V_Config.q_npc_id);
                }
                else
                {
                    m_CompTaskBtn_s.SetActive(false);
                    m_CompTaskBtn_d.SetActive(false);
                    m_AcceptTaskBtn.SetActive(true);
                    m_EnterDungeonBtn.SetActive(false);
                    m_GetTaskBtn.SetActive(false);
                    SetTaskName(string.Empty);
                    SetTaskDes(string.Empty);
                    SetGoodItem(string.Empty);
                }
            }
            else
            {
                MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
                if (mainTask != null)
                {
                    // A task that has not been accepted yet shows the accept button and the accept
                    // chat. An accepted task shows the start chat, and its buttons depend on
                    // whether its action is finished or what its type is.
                    if (!mainTask.V_bAccept)
                    {
                        m_CompTaskBtn_s.SetActive(false);
                        m_CompTaskBtn_d.SetActive(false);
                        m_AcceptTaskBtn.SetActive(true);
                        m_EnterDungeonBtn.SetActive(false);
                        m_GetTaskBtn.SetActive(false);
                        SetTaskDes(mainTask.F_GetAcceptChat());
                    }
                    else
                    {
                        SetTaskDes(mainTask.F_GetStartChat());
                        if (mainTask.V_FinshAction || mainTask.V_TaskType == EM_TaskType.Dialogue)
                        {
                            // A finished GuideTask main task shows only m_GetTaskBtn. Every other
                            // finished or dialogue main task shows m_CompTaskBtn_s and triggers
                            // the FirstCompTask guide.
                            if (mainTask.V_TaskPayType == EM_TaskPayType.GuideTask)
                            {
                                m_CompTaskBtn_s.SetActive(false);
                                m_CompTaskBtn_d.SetActive(false);
                                m_AcceptTaskBtn.SetActive(false);
                                m_EnterDungeonBtn.SetActive(false);
                                m_GetTaskBtn.SetActive(true);
                            }
                            else
                            {
                                m_CompTaskBtn_s.SetActive(true);
                                m_CompTaskBtn_d.SetActive(false);
                                m_CompTaskBtn_s.transform.localPosition = Vector3.zero;
                                m_AcceptTaskBtn.SetActive(false);
                                m_EnterDungeonBtn.SetActive(false);
                                m_GetTaskBtn.SetActive(false);
                                m_GuideType = EM_GuideType.FirstCompTask;
                                GuideMgr.GetInstance().F_ShowGuide(m_GuideType);
                            }
                        }
                        else if (mainTask.V_TaskType == EM_TaskType.Copy || mainTask.V_TaskType == EM_TaskType.CopyLevel)
                        {
                            m_CompTaskBtn_s.SetActive(false);
                            m_CompTaskBtn_d.SetActive(false);
                            m_AcceptTaskBtn.SetActive(false);
                            m_EnterDungeonBtn.SetActive(true);
                            m_GetTaskBtn.SetActive(false);
                        }
                        else
                        {
                            m_CompTaskBtn_s.SetActive(false);
                            m_CompTaskBtn_d.SetActive(false);
                            m_AcceptTaskBtn.SetActive(true);
                            m_EnterDungeonBtn.SetActive(false);
                            m_GetTaskBtn.SetActive(false);
                        }
                    }
                    // Guide type 2 draws an arrow and type 3 shows the lead with an empty string.
                    // Any other value shows the configured v_FinishGuideText.
                    if(mainTask.F_GetFinishGuide())
                    {
                        m_ButtonGuide.F_SetVisible(true);
                        if(mainTask.V_TaskGuideModel.v_FinishGuideType == 2)
                        {
                            m_ButtonGuide.F_ShowLeadArrow();
                        }
                        else if(mainTask.V_TaskGuideModel.v_FinishGuideType == 3)
                        {
                            m_ButtonGuide.F_ShowLeadText(string.Empty);
                        }
                        else
                        {
                            m_ButtonGuide.F_ShowLeadText(mainTask.V_TaskGuideModel.v_FinishGuideText);
                        }
                    }
                    // Only model ids 70000 and 70001 pick a guide here. Any other id with
                    // V_bShowLead set shows none and leaves m_GuideType unchanged.
                    if(mainTask.V_bShowLead)
                    {
                        if(mainTask.V_ModelId == 70000)
                        {
                            m_GuideType = EM_GuideType.FirstLeadDailyTask;
                            GuideMgr.GetInstance().F_ShowGuide(m_GuideType);
                        }
                        else if(mainTask.V_ModelId == 70001)
                        {
                            m_GuideType = EM_GuideType.AcceptGuideGuildTask;
                            GuideMgr.GetInstance().F_ShowGuide(m_GuideType);
                        }
                    }
                    
                    SetTaskName(mainTask.V_TaskConfig.q_name);
                    // Must run after the button setup above, because SetGoodItem reads
                    // m_CompTaskBtn_s.activeSelf to decide whether to reveal m_CompTaskBtn_d.
                    SetGoodItem(mainTask.V_TaskConfig.q_rewards_goods);
                    SetNpcName(mainTask.V_CurNpcId);
                }
                else
                {
                    m_CompTaskBtn_s.SetActive(false);
                    m_CompTaskBtn_d.SetActive(false);
                    m_AcceptTaskBtn.SetActive(true);
                    m_EnterDungeonBtn.SetActive(false);
                    m_GetTaskBtn.SetActive(false);

                    SetTaskName(string.Empty);
                    SetTaskDes(string.Empty);
                    SetGoodItem(string.Empty);
                }
            }
        }

        private void SetTaskName(string name)
        {
            if (m_TaskName != null)
            {
                m_TaskName.text = name;
            }
        }

        /// <summary>
        /// The description goes through TaskStrParser.F_CorrectWrap before reaching the label.
        /// Empty strings are passed the same way.
        /// </summary>
        private void SetTaskDes(string des)
        {
            if (m_TaskDes != null)
            {
                m_TaskDes.text = TaskStrParser.F_CorrectWrap(des);
            }
        }

        /// <summary>
        /// The label changes only when both the label and the NPC config exist. If the config
        /// lookup fails, the label keeps its previous text, while m_NpcView is still reassigned.
        /// </summary>
        private void SetNpcName(int iEndNpcId)
        {
            CNpc npcConfig = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iEndNpcId);
            if (m_NpcName != null && npcConfig != null)
            {
                m_NpcName.text = npcConfig.q_name;
            }
            // m_NpcPos changes only when an NPC view is found. Otherwise Update does not check the
            // distance.
            m_NpcView = BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId(iEndNpcId);
            if (m_NpcView != null)
            {
                m_NpcPos = m_NpcView.V_EntityPos.V_Grid;
            }
        }

        /// <summary>
        /// Builds the reward list in a fixed order: money as model 100012, then exp as model
        /// 100040, then the guild contribution, then the items parsed from ItemDes. Example: a
        /// guild task with money 500, exp 1000 and a contribution gives three entries, so the grid
        /// sits at x -94 with 94-wide cells.
        /// </summary>
        private void SetGoodItem(string ItemDes)
        {
            int money = 0;
            long exp = 0;
            ItemInfo contribute = null;
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_DailyTaskModel;
                if (dailyTask.V_bInit)
                {
                    exp = dailyTask.V_DailyExp;
                    money = dailyTask.V_DailyMoney;
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (dailyTask.V_bInit)
                {
                    exp = dailyTask.V_DailyExp;
                    money = dailyTask.V_DailyMoney;
                    // The contribution is added only when its itemModelId is positive. A zero id
                    // is treated as no contribution.
                    if (dailyTask.V_Contribute.itemModelId > 0)
                    {
                        contribute = dailyTask.V_Contribute;
                    }
                }
            }
            else
            {
                MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
                if (mainTask != null)
                {
                    exp = mainTask.V_TaskConfig.q_rewards_exp;
                    money = mainTask.V_TaskConfig.q_rewards_coin;
                    // This only moves buttons and never hides m_CompTaskBtn_d. F_Refresh has
                    // already deactivated it earlier in the same refresh.
                    if (mainTask.V_TaskConfig.q_double_rewards > 0)
                    {
                        if (m_CompTaskBtn_s.activeSelf)
                        {
                            m_CompTaskBtn_s.transform.localPosition = new Vector3(-75f, 0, 0);
                            m_CompTaskBtn_d.SetActive(true);
                            m_CompTaskBtn_d.transform.localPosition = new Vector3(75f, 0, 0);
                        }
                    }
                }
            }
            // A null or empty result adds nothing, so the list can be empty and the reward block
            // is then hidden.
            ItemInfo[] itemList = TaskStrParser.F_GetItemList(ItemDes);
            List<ItemInfo> realItemList = new List<ItemInfo>();
            if (money > 0)
            {
                ItemInfo item = new ItemInfo();
                item.itemId = 0;
                item.isBind = 0;
                item.itemModelId = 100012;
                item.num = money;
                realItemList.Add(item);
            }
            if (exp > 0)
            {
                ItemInfo item = new ItemInfo();
                item.itemId = 0;
                item.isBind = 0;
                item.itemModelId = 100040;
                item.num = exp;
                realItemList.Add(item);
            }
            if (contribute != null)
            {
                realItemList.Add(contribute);
            }
            if (itemList != null && itemList.Length > 0)
            {
                for (int i = 0; i < itemList.Length; i++)
                {
                    realItemList.Add(itemList[i]);
                }
            }
            if (realItemList.Count > 0)
            {
                m_Reward.SetActive(true);
                for (int i = 0; i < m_GoodItemList.Length; ++i)
                {
                    if (i < realItemList.Count)
                    {
                        m_GoodItemList[i].F_SetVisible(true);
                        m_GoodItemList[i].F_Init(realItemList[i]);
                    }
                    else
                    {
                        m_GoodItemList[i].F_SetVisible(false);
                    }
                }
                // Grid offsets per count are 1 at x 0 with cell 94, 2 at x -61 with cell 120, and
                // 3 or more at x -94 with cell 94.
                if (realItemList.Count == 1)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                    m_UIGrid.cellWidth = 94;
                }
                else if (realItemList.Count == 2)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(-61, 0, 0);
                    m_UIGrid.cellWidth = 120;
                }
                else if (realItemList.Count >= 3)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(-94, 0, 0);
                    m_UIGrid.cellWidth = 94;
                }
                // Asks the NGUI grid to lay out its visible children again using the new
                // cellWidth.
                m_UIGrid.repositionNow= true;
            }
            else
            {
                m_Reward.SetActive(false);
            }
        }


        /// <summary>
        /// Only a main task model is accepted here, together with the receive-task sound event. The
        /// window closes even when there is no main task.
        /// </summary>
        public void F_AcceptTask()
        {
            MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
            if (mainTask != null)
            {
                TaskMgr.GetInstance().v_net.F_AcceptTask(mainTask);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.ReceveTask);
            }
            Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
        }

        /// <summary>
        /// Called both by the button and by the delayed Invoke from F_Refresh. Daily and guild
        /// tasks are delivered only when their model is initialised. A main task is delivered with
        /// false as the second argument. The window always closes.
        /// </summary>
        public void F_CompTask_s()
        {
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_DailyTaskModel;
                if (dailyTask.V_bInit)
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(dailyTask);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (dailyTask.V_bInit)
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(dailyTask);
                }
            }
            else
            {
                MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
                TaskMgr.GetInstance().v_net.F_DeliverTask(mainTask, false);
            }
            Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
        }

        /// <summary>
        /// For daily and guild tasks this does the same as F_CompTask_s. For main tasks it passes
        /// true to F_DeliverTask, but only when gold or bound gold reaches global config 50's
        /// q_int_value. Example: a threshold of 20, with gold 5 and bound gold 30, passes because
        /// bound gold alone is enough.
        /// </summary>
        public void F_CompTask_d()
        {
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_DailyTaskModel;
                if (dailyTask.V_bInit)
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(dailyTask);
                }
                Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dailyTask = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (dailyTask.V_bInit)
                {
                    TaskMgr.GetInstance().v_net.F_DeliverDailyTask(dailyTask);
                }
                Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
            }
            else
            {
                long gold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                long boundgold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                CGlobal config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(50);
                if (gold >= config.q_int_value || boundgold >= config.q_int_value)
                {
                    // If F_RemindOver(1) returns true, delivery happens at once. Otherwise a
                    // two-button confirmation is shown, and the window stays open until the player
                    // answers.
                    if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(1))
                    {
                        MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
                        TaskMgr.GetInstance().v_net.F_DeliverTask(mainTask, true);
                        Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
                    }
                    else
                    {
                        Core.Panel.UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null,
                        delegate(Core.Panel.BaseAlert view)
                        {
                            SystemTwoAlert alert = view as SystemTwoAlert;
                            if (alert != null)
                            {
                                // The [#s1] placeholder in the prompt text is replaced by the same
                                // threshold used in the check above.
                                string shifouyaoshuangbeilingqu = TaskText.v_ShiFouYaoShuangBeiLingQu;
                                shifouyaoshuangbeilingqu =
                                    shifouyaoshuangbeilingqu.Replace("[#s1]", "" + config.q_int_value);
                                alert.F_Refresh(shifouyaoshuangbeilingqu, string.Empty, string.Empty, string.Empty,
                                    1);
                            }
                        },
                        delegate(EM_AlertType type, object[] buttonclick)
                        {
                            // Only a first argument that is true delivers and closes. A false
                            // answer, or a missing or empty array, leaves the window open.
                            if (buttonclick != null && buttonclick.Length > 0)
                            {
                                bool mybool = (bool)(buttonclick[0]);
                                if (mybool)
                                {
                                    MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
                                    TaskMgr.GetInstance().v_net.F_DeliverTask(mainTask, true);
                                    Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
                                }
                            }
                        }, true);
                    }
                }
                else
                {
                    // Not enough gold of either kind opens the buy-gold panel with an empty
                    // callback. The window stays open and nothing is delivered.
                    Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel(delegate { });
                }
            }
        }

        /// <summary>
        /// Sends a dungeon-entry request using the dungeon id from the finish model that matches
        /// the task type. If that model is null, no request is sent, but the window still closes.
        /// </summary>
        public void F_EnterDungeon()
        {
            MainTaskModel mainTask = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel;
            if (mainTask.V_TaskType == EM_TaskType.Copy)
            {
                DungeonFinishModel finishModel = mainTask.F_DungeonFinishModel();
                if (finishModel != null)
                {
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(finishModel.v_iDungeon);
                }
            }
            else if (mainTask.V_TaskType == EM_TaskType.CopyLevel)
            {
                DungeonLevelModel finishModel = mainTask.F_DungeonLevelModel();
                if (finishModel != null)
                {
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(finishModel.v_iDungeon);
                }
            }
            Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
        }

        /// <summary>
        /// During the first second it only accumulates time. After that, when an NPC view is known,
        /// it closes the window once the player's grid distance to m_NpcPos exceeds 8.5. Example:
        /// the player at (10,10) and the NPC at (16,16) gives about 8.49, so the window stays open,
        /// while (17,16) gives about 9.22, so it closes.
        /// </summary>
        void Update()
        {
            if (m_fOpenTime < 1)
            {
                m_fOpenTime += Time.deltaTime;
            }
            else if (m_NpcView != null)
            {
                float distance = Vector2.Distance(BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_EntityPos.V_Grid, m_NpcPos);
                if (distance > 8.5f)
                {
                    Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
                }
            }
        }
    }
}
