/*
 * Builds and maintains the scrollable task-lead list, with one row per task the player should act
 * on. Task-model change messages all rebuild the rows through TaskListChange, which reuses a
 * pooled list of TaskLeadItem rows. Rows are filled in a fixed order: an optional "unaccepted
 * branch tasks" summary row, then tasks with a non-negative order sorted highest first, then the
 * remaining groups. At most one row gets the guide effect; it goes to the guided task with the
 * highest order. After every rebuild, and while the list is dragged, the guide markers and front
 * visibility are recomputed from the scroll offset. F_Elongation switches between a short and a
 * tall layout and rebuilds the list.
 */
using MU.Base.Task;
using MU.Define;
using MU.Scence.Battle;
using MU.Task;
using MU.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;

namespace MU.UI.Task
{
    /// <summary>
    /// Tab panel that owns the rows and reacts to TaskMgr model notifications. m_TaskItemList only
    /// grows; surplus rows are hidden rather than destroyed, and m_ItemNum tracks how many leading
    /// rows are currently in use.
    /// </summary>
    public class TaskLeadView : BaseTabPanel
    {
        /// <summary>
        /// Prefab template cloned for each new row under m_Grid.
        /// </summary>
        [SerializeField]
        private GameObject m_TaskLead;
        [SerializeField]
        private GameObject m_taskItem;
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private GameObject m_Grid;
        [SerializeField]
        private GameObject m_TaskLeadWin;
        [SerializeField]
        private UILabel m_TeamLabel;
        [SerializeField]
        private TaskBreakEffect m_BreakEffect;
        /// <summary>
        /// Guide view that is moved between m_GuideUpPos and m_GuideDownPos depending on whether
        /// the summary row occupies the first slot.
        /// </summary>
        [SerializeField]
        private UIGuideView m_GuideView;
        /// <summary>
        /// Container that F_Elongation shifts up by 33 units in the tall layout.
        /// </summary>
        [SerializeField]
        private GameObject m_TaskUI;
        /// <summary>
        /// Background widget whose height and collider F_Elongation resize to match the scroll
        /// panel's clip height.
        /// </summary>
        [SerializeField]
        private UIWidget m_TaskBack;

        /// <summary>
        /// Cached from m_Grid in Awake. Its cellHeight converts a row index into a vertical offset
        /// for the scroll and visibility checks.
        /// </summary>
        private UIGrid m_UIGrid;
        /// <summary>
        /// Number of rows filled by the last TaskListChange. UpdateShoeGuide and ResBreakTask loop
        /// only over these rows, so hidden pooled rows are ignored.
        /// </summary>
        private int m_ItemNum;
        /// <summary>
        /// Guide view position used when no summary row is shown. The down position is 68 units
        /// lower and is used when the summary row takes the top slot.
        /// </summary>
        private Vector3 m_GuideUpPos = new Vector3(140, 48, 0);
        private Vector3 m_GuideDownPos = new Vector3(140, -20, 0);
        /// <summary>
        /// Row index that holds the guide effect, or -1 when no row is guided. It is reset at the
        /// start of every TaskListChange.
        /// </summary>
        private int m_GuideIndex = -1; 
        /// <summary>
        /// Visible list height that sets the upper bound of the visibility bands. F_Elongation sets
        /// it to 170 or 236.
        /// </summary>
        private int m_iWidgetHeight = 170;
        /// <summary>
        /// Number of cells subtracted from the guided row index when scrolling to it, so the guided
        /// row is not pinned to the top edge. The value is 1.4 for the short layout and 2.4 for the
        /// tall one.
        /// </summary>
        private float m_fHeight = 1.4f;

        public TaskLeadView()
        {
        }

        /// <summary>
        /// Init must run before the BindModel calls so the bindings attach to the task model. Each
        /// bound message leads to a list rebuild, a shoe-guide refresh, or both. The break effect
        /// starts hidden and is shown only through rows that receive a break guide.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.Init(TaskMgr.GetInstance().v_model);
            this.BindModel(EM_TaskModel.ResMainTaskChangeMessage, new Core.MVC.Notifier.StandardDelegate(ResMainTaskChange));
            this.BindModel(EM_TaskModel.ResDailyTaskChangeMessage, new Core.MVC.Notifier.StandardDelegate(ResDailyTaskChange));
            this.BindModel(EM_TaskModel.ResGuildTaskChangeMessage, new Core.MVC.Notifier.StandardDelegate(ResGuildTaskChange));
            this.BindModel(EM_TaskModel.ResTaskFinsh, new Core.MVC.Notifier.StandardDelegate(ResTaskFinsh));
            this.BindModel(EM_TaskModel.ResDailyClearCdMessage, new Core.MVC.Notifier.StandardDelegate(ResDailyClearCd));
            this.BindModel(EM_TaskModel.BreakTask, new Core.MVC.Notifier.StandardDelegate(ResBreakTask));
            this.BindModel(EM_TaskModel.ShowShoeGuide, new Core.MVC.Notifier.StandardDelegate(ResShowShoeGuide));
            this.BindModel(EM_TaskModel.HideShoeGuide, new Core.MVC.Notifier.StandardDelegate(ResHideShoeGuide));
            m_UIGrid = m_Grid.GetComponent<UIGrid>();
            m_BreakEffect.F_SetVisible(false);
        }
        /// <summary>
        /// The first full build happens here, after Awake has cached m_UIGrid. TaskListChange must
        /// run before UpdateShoeGuide because the shoe-guide pass matches task ids only within the
        /// first m_ItemNum rows. Dragging hides the guide markers and turns on per-frame visibility
        /// updates; they are restored when scrolling stops.
        /// </summary>
        private void Start()
        {
            m_TaskLeadWin.transform.localScale = Vector3.one;
            TaskListChange();
            UpdateShoeGuide();
            F_RefreshTeamLabel();
            m_ScrollView.onDragStarted = OnHideGuide;
            m_ScrollView.onStoppedMoving = OnShowGuide;
            TaskMgr.GetInstance().v_model.F_UpdateGlobalValue();
        }
        /// <summary>
        /// Re-applies the scroll-dependent guide markers and front visibility without rebuilding
        /// the rows.
        /// </summary>
        private void OnInit()
        {
            OnShowGuide();
            UpdateVisible();
        }
        private void ResTaskList(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        private void ResMainTaskChange(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        private void ResDailyTaskChange(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        private void ResGuildTaskChange(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        private void ResTaskFinsh(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        /// <summary>
        /// Forces the grid to lay out its children on its next update and snaps the scroll view
        /// back to its origin.
        /// </summary>
        private void ResRefreshTaskLead(params object[] p)
        {
            m_UIGrid.repositionNow = true;
            m_ScrollView.ResetPosition();
        }
        /// <summary>
        /// Runs only when the daily model has an extra reward. It then switches every daily row to
        /// the ten-reward display, whatever state that row showed before.
        /// </summary>
        private void ResDailyClearCd(params object[] p)
        {
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
            {
                for (int i = 0; i < m_TaskItemList.Count; i++)
                {
                    if (m_TaskItemList[i].V_TaskPayType == EM_TaskPayType.DailyTask)
                    {
                        m_TaskItemList[i].F_ShowTakeTenReward();
                    }
                }
            }
        }
        /// <summary>
        /// p[0] must be the int task id. The guide effect is re-applied only when the row carrying
        /// that id is also the current guide row. It uses the guide model of the main-type task
        /// with that id and does nothing if that lookup returns null.
        /// </summary>
        private void ResBreakTask(params object[] p)
        {
            int iTaskId = (int)p[0];
            for (int i = 0; i < m_ItemNum; i++)
            {
                if (m_TaskItemList[i].V_iTaskId == iTaskId && i == m_GuideIndex)
                {
                    MainTaskModel task = TaskMgr.GetInstance().v_model.F_GetMainTypeTask(iTaskId);
                    if (task != null && m_TaskItemList != null)
                    {
                        m_TaskItemList[m_GuideIndex].F_ShowGuideEffect(task.V_TaskGuideModel);
                    }
                }
            }
        }
        private void ResShowShoeGuide(params object[] p)
        {
            TaskListChange();
            UpdateShoeGuide();
        }
        /// <summary>
        /// Unlike the show message, hiding only refreshes the shoe guide on the existing rows and
        /// does not rebuild the list.
        /// </summary>
        private void ResHideShoeGuide(params object[] p)
        {
            UpdateShoeGuide();
        }
        /// <summary>
        /// A TEAMID property greater than 0 selects one localized label key; 0 or below selects the
        /// other.
        /// </summary>
        public void F_RefreshTeamLabel()
        {
            bool isMasterTeam = (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.TEAMID) > 0);
            m_TeamLabel.text = isMasterTeam ? Localization.Get("design_WinTeam_DropOut") :
                Localization.Get("design_WinTeam_FotmationOfTeam");
        }
        /// <summary>
        /// Fills row iIndex from a guide, main, branch or trans task model. If iIndex is past the
        /// pool, a new row is cloned, parented under the grid with an identity local transform and
        /// registered, so callers must pass indexes in sequence starting from 0. The selection
        /// background is cleared only when the row's task id changes, so a selected task stays
        /// selected across rebuilds.
        /// </summary>
        private void AddMainTask(MainTaskModel Task, int iIndex)
        {
            TaskLeadItem item = null;
            if (iIndex >= m_TaskItemList.Count)
            {
                GameObject obj = GameObject.Instantiate(m_taskItem);
                obj.transform.parent = m_Grid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                item = obj.GetComponent<TaskLeadItem>();
                item.F_SetTaskLeadView(this);
                m_TaskItemList.Add(item);
            }
            else
            {
                item = m_TaskItemList[iIndex];
            }
            item.V_TaskPayType = Task.V_TaskPayType;
            item.V_bVisible = true;
            if (item.V_iTaskId != Task.V_ModelId)
            {
                item.V_iTaskId = Task.V_ModelId;
                item.F_ShowSelBack(false);
            }
            item.V_MainTaskModel = Task;
            item.V_TaskType = Task.V_TaskType;
            item.V_TaskName = Task.F_GetLeadMainTaskName();
            item.V_TaskTarget = Task.F_GetLeadTaskTarget();
            // Only trans tasks can get the last-chapter flag, and it is reset otherwise so a
            // reused row does not keep a stale value.
            if (Task.V_TaskPayType == EM_TaskPayType.TransTask 
                && PromotionMgr.GetInstance().V_model.F_IsLastChapterTask(Task.V_TaskConfig))
            {
                item.V_IsLastChapterTranTask = true;
            }
            else
            {
                item.V_IsLastChapterTranTask = false;
            }
            item.F_ShowMonsterChange(false);
            item.F_ShowTargetText();
            item.F_SetBreakLead(m_BreakEffect, Task.V_BreakGuide);
            item.F_ShowShoe(Task.F_ShowShoe());
        }
        /// <summary>
        /// Fills row iIndex from the shared daily task model; pool handling is the same as in
        /// AddMainTask. Display priority: an extra reward always shows the ten-reward state.
        /// Otherwise an open CD shows the CD, a finished action shows take-reward, and anything
        /// else shows the target text with the v_QianWangJiaoFu button text.
        /// </summary>
        private void AddDailyTask(int iIndex)
        {
            DailyTaskModel model = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
            TaskLeadItem item = null;
            if (iIndex >= m_TaskItemList.Count)
            {
                GameObject obj = GameObject.Instantiate(m_taskItem);
                obj.transform.parent = m_Grid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                item = obj.GetComponent<TaskLeadItem>();
                item.F_SetTaskLeadView(this);
                m_TaskItemList.Add(item);
            }
            else
            {
                item = m_TaskItemList[iIndex];
            }
            item.V_TaskPayType = EM_TaskPayType.DailyTask;
            item.V_bVisible = true;
            if (item.V_iTaskId != model.V_ModelId)
            {
                item.V_iTaskId = model.V_ModelId;
                item.F_ShowSelBack(false);
            }
            // The three branches differ only when there is no extra reward; with an extra reward
            // every branch calls F_ShowTakeTenReward.
            if (model.V_OpenCD)
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTakeCD();
                }
            }
            else if (model.V_FinshAction)
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTakeReward();
                }
            }
            else
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTargetText();
                    item.F_SetTakeRewardText(TaskText.v_QianWangJiaoFu);
                }
            }

            item.V_TaskName = model.F_GetLeadDailyTaskName();
            item.V_TaskTarget = model.F_GetLeadDaylyTaskDes();
            item.F_SetBreakLead(m_BreakEffect, model.V_BreakGuide);
            item.F_ShowShoe(model.F_ShowShoe());
        }
        /// <summary>
        /// Same state selection as AddDailyTask, but it reads the guild model, tags the row as
        /// GuildTask and uses the guild name getter. When the action is finished, equip-submission
        /// task types get the v_QianWangShangJiao text instead of v_QianWangJiaoFu. In the
        /// unfinished branch only the target text is shown; no button text is set.
        /// </summary>
        private void AddGuildTask(int iIndex)
        {
            DailyTaskModel model = TaskMgr.GetInstance().v_model.V_GuildTaskModel;
            TaskLeadItem item = null;
            if (iIndex >= m_TaskItemList.Count)
            {
                GameObject obj = GameObject.Instantiate(m_taskItem);
                obj.transform.parent = m_Grid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                item = obj.GetComponent<TaskLeadItem>();
                item.F_SetTaskLeadView(this);
                m_TaskItemList.Add(item);
            }
            else
            {
                item = m_TaskItemList[iIndex];
            }
            item.V_TaskPayType = EM_TaskPayType.GuildTask;
            item.V_bVisible = true;
            if (item.V_iTaskId != model.V_ModelId)
            {
                item.V_iTaskId = model.V_ModelId;
                item.F_ShowSelBack(false);
            }
            if (model.V_OpenCD)
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTakeCD();
                }
            }
            else if (model.V_FinshAction)
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTakeReward();
                    // Only the orange and purple equip-submission guild types get this alternate
                    // reward text.
                    if (model.V_TaskType == EM_DailyTaskType.SubmitOrangeEquip || model.V_TaskType == EM_DailyTaskType.SubmitPurpleEquip)
                    {
                        item.F_SetTakeRewardText(TaskText.v_QianWangShangJiao);
                    }
                    else
                    {
                        item.F_SetTakeRewardText(TaskText.v_QianWangJiaoFu);
                    }
                }
            }
            else
            {
                if (model.V_HasExtraReward)
                {
                    item.F_ShowTakeTenReward();
                }
                else
                {
                    item.F_ShowTargetText();
                }
            }

            item.V_TaskName = model.F_GetLeadGuildTaskName();
            item.V_TaskTarget = model.F_GetLeadDaylyTaskDes();
            item.F_SetBreakLead(m_BreakEffect, model.V_BreakGuide);
            item.F_ShowShoe(model.F_ShowShoe());
        }
        /// <summary>
        /// Collects every listable task with V_iOrder &gt;= 0 and sorts the list by order, highest
        /// first. Guide, main and trans tasks need a positive id and V_bShowLead. Branch tasks must
        /// also be both accepted and acceptable. Daily and guild tasks are represented by
        /// placeholder models that carry only the pay type and order; the caller routes those to
        /// AddDailyTask and AddGuildTask by pay type.
        /// </summary>
        private List<MainTaskModel> GetTopTask(int iDailyOrder, int iGuildOrder)
        {
            List<MainTaskModel> outList = new List<MainTaskModel>();
            int iNum = TaskMgr.GetInstance().v_model.F_GetGuideTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetGuideModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder >= 0 && model.V_bShowLead)
                {
                    outList.Add(model);
                }
            }
            iNum = TaskMgr.GetInstance().v_model.F_GetMainTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetMainModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder >= 0 && model.V_bShowLead)
                {
                    outList.Add(model);
                }
            }
            iNum = TaskMgr.GetInstance().v_model.F_GetBranchTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder >= 0 && model.V_bShowLead && model.V_bAccept && model.V_bCanAccept)
                {
                    outList.Add(model);
                }
            }
            iNum = TaskMgr.GetInstance().v_model.F_GetTransTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetTransModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder >= 0 && model.V_bShowLead)
                {
                    outList.Add(model);
                }
            }
            // A negative order leaves daily or guild out of this list. TaskListChange then appends
            // it later, in the unordered section.
            if (iDailyOrder >= 0)
            {
                MainTaskModel dailyModel = new MainTaskModel(null);
                dailyModel.V_TaskPayType = EM_TaskPayType.DailyTask;
                dailyModel.V_iOrder = iDailyOrder;
                outList.Add(dailyModel);
            }
            if (iGuildOrder >= 0)
            {
                MainTaskModel guildModel = new MainTaskModel(null);
                guildModel.V_TaskPayType = EM_TaskPayType.GuildTask;
                guildModel.V_iOrder = iGuildOrder;
                outList.Add(guildModel);
            }
            // Descending bubble sort that swaps only on strict less-than, so equal orders keep
            // their collection order. For example, orders [1, 5, 3, 5] become [5, 5, 3, 1], with
            // the first-collected 5 still ahead of the second.
            for (int i = 0; i < outList.Count - 1; i++)
            {
                for (int j = 0; j < outList.Count - 1 - i; j++)
                {
                    if (outList[j].V_iOrder < outList[j + 1].V_iOrder)
                    {
                        MainTaskModel swap = outList[j];
                        outList[j] = outList[j + 1];
                        outList[j + 1] = swap;
                    }
                }
            }
            return outList;
        }
        /// <summary>
        /// When iNotAccept is 0 or less, nothing is added and false is returned, so the caller does
        /// not advance the row index. Otherwise the row is tagged with pay type None and task id 0.
        /// Its target text has the "[#s1]" placeholder replaced by the count; with 3 unaccepted
        /// tasks it becomes the text containing "3".
        /// </summary>
        private bool AddNoAcceptItem(int iIndex, int iNotAccept)
        {
            if (iNotAccept > 0)
            {
                TaskLeadItem item = null;
                if (iIndex >= m_TaskItemList.Count)
                {
                    GameObject obj = GameObject.Instantiate(m_taskItem);
                    obj.transform.parent = m_Grid.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localRotation = Quaternion.identity;
                    obj.transform.localScale = Vector3.one;
                    obj.SetActive(true);
                    item = obj.GetComponent<TaskLeadItem>();
                    // A newly cloned summary row is cleared of any break guide before
                    // registration, and again below for reused rows.
                    item.F_SetBreakLead(m_BreakEffect, null);
                    item.F_SetTaskLeadView(this);
                    m_TaskItemList.Add(item);
                }
                else
                {
                    item = m_TaskItemList[iIndex];
                }
                item.V_TaskPayType = EM_TaskPayType.None;
                item.V_bVisible = true;
                if (item.V_iTaskId != 0)
                {
                    item.V_iTaskId = 0;
                    item.F_ShowSelBack(false);
                }
                item.V_TaskName =Localization.Get("design_branch_color2")+ TaskText.v_ZhiXian.Replace("[[#s1]]", string.Empty) + TaskText.v_KeJieQuZhiXian;
                item.V_TaskTarget = TaskText.v_DianJiQianWangChaKan.Replace("[#s1]", string.Empty + iNotAccept);
                item.F_ShowTargetText();
                item.F_SetBreakLead(m_BreakEffect, null);
                item.F_ShowShoe(false);
                return true;
            }
            return false;
        }
        /// <summary>
        /// V_ShowShoeGuideTaskId selects the mode. A negative value leaves all rows untouched. A
        /// positive value clears the shoe guide and guide lead on every shown row, then turns the
        /// shoe guide on only for rows whose task id matches. Zero clears the shoe guide and shows
        /// the guide lead on every shown row.
        /// </summary>
        private void UpdateShoeGuide()
        {
            int taskId = TaskMgr.GetInstance().v_model.V_ShowShoeGuideTaskId;
            if (taskId >= 0)
            {
                if (taskId > 0)
                {
                    for (int i = 0; i < m_ItemNum; i++)
                    {
                        m_TaskItemList[i].F_ShowShoeGuide(false, false);
                        m_TaskItemList[i].F_ShowGuideLead(false);
                    }
                    for (int i = 0; i < m_ItemNum; i++)
                    {
                        if (m_TaskItemList[i].V_iTaskId == taskId)
                        {
                            m_TaskItemList[i].F_ShowShoeGuide(true, false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_ItemNum; i++)
                    {
                        m_TaskItemList[i].F_ShowShoeGuide(false, false);
                        m_TaskItemList[i].F_ShowGuideLead(true);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds all rows from the task model. First it clears the per-row effects on the whole
        /// pool, including hidden rows, so no stale guide, break, finish, shoe or model reference
        /// survives. Rows are then filled in this order: the summary row, then ordered tasks from
        /// GetTopTask, then unordered guide, main, trans, daily, guild, accepted branch, and
        /// finally branch tasks that cannot be accepted. Each fill advances iIndex. The guided row
        /// is tracked as it goes, and the scroll position and visibility are refreshed at the end.
        /// </summary>
        private void TaskListChange()
        {
            int iIndex = 0;
            int iNumNotAccept = 0;
            int iGuideId = -1;
            int iGuideTaskOrder = -1;
            m_GuideIndex = -1;
            TaskGuideModel finalModel = null;
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].F_ShowGuideEffect(null);
            }
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].F_SetBreakLead(m_BreakEffect, null);
            }
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].F_ShowFinish(false);
            }
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].F_ShowShoe(false);
            }
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].V_TaskType = EM_TaskType.None;
                m_TaskItemList[i].V_MainTaskModel = null;
                m_TaskItemList[i].F_ShowMonsterChange(false);
            }
            // Counts branch tasks that are acceptable but not yet accepted. If any of them is
            // guided, m_GuideIndex points at slot 0, which AddNoAcceptItem fills because the count
            // is then positive.
            int iNum = TaskMgr.GetInstance().v_model.F_GetBranchTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_TaskConfig != null && !model.V_bAccept && model.V_bCanAccept)
                {
                    iNumNotAccept++;
                    // The running maximum order starts at -1, so a guided task with an order below
                    // -1 can never win. Because the test is >=, a later task with an equal order
                    // replaces an earlier one.
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        m_GuideIndex = 0;
                    }
                }
            }
            // 未领取支线光柱提示
            if (AddNoAcceptItem(iIndex, iNumNotAccept))
            {
                m_GuideView.transform.localPosition = m_GuideDownPos;
                iIndex++;
            }
            else
            {
                m_GuideView.transform.localPosition = m_GuideUpPos;
            }

            // Only tasks with order >= 0 come back here, and the loop below dispatches them by pay
            // type. Daily and guild placeholders are filled from the real models, and only if
            // those models are initialised, have a positive CD or have an extra reward.
            List<MainTaskModel> showList = GetTopTask(TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_iOrder, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_iOrder);
            for (int i = 0; i < showList.Count; i++)
            {
                if (showList[i].V_TaskPayType == EM_TaskPayType.BranchTask)
                {
                    if (showList[i].V_TaskConfig != null)
                    {
                        AddMainTask(showList[i], iIndex);
                        if (showList[i].V_TaskGuideModel.v_bGuide && showList[i].V_iOrder >= iGuideTaskOrder)
                        {
                            iGuideTaskOrder = showList[i].V_iOrder;
                            finalModel = showList[i].V_TaskGuideModel;
                            iGuideId = showList[i].V_ModelId;
                            // The guide row is recorded as the row index just filled, not the
                            // position in showList, because the summary row or skipped entries can
                            // shift the two apart.
                            m_GuideIndex = iIndex;
                        }
                        iIndex++;
                    }
                }
                else if (showList[i].V_TaskPayType == EM_TaskPayType.DailyTask)
                {
                    if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit || TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_CD > 0 
                        || TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
                    {
                        if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_iOrder >= 0)
                        {
                            AddDailyTask(iIndex);
                            iIndex++;
                        }
                    }
                }
                else if (showList[i].V_TaskPayType == EM_TaskPayType.GuildTask)
                {
                    if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit || TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_CD > 0 
                        || TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_HasExtraReward)
                    {
                        if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_iOrder >= 0)
                        {
                            AddGuildTask(iIndex);
                            iIndex++;
                        }
                    }
                }
                else
                {
                    if (showList[i].V_TaskConfig != null)
                    {
                        AddMainTask(showList[i], iIndex);
                        if (showList[i].V_TaskGuideModel.v_bGuide && showList[i].V_iOrder >= iGuideTaskOrder)
                        {
                            iGuideTaskOrder = showList[i].V_iOrder;
                            finalModel = showList[i].V_TaskGuideModel;
                            iGuideId = showList[i].V_ModelId;
                            m_GuideIndex = iIndex;
                        }
                        iIndex++;
                    }
                }
            }

            // 指引任务
            iNum = TaskMgr.GetInstance().v_model.F_GetGuideTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetGuideModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder < 0 && model.V_bShowLead && model.V_TaskConfig != null)
                {
                    AddMainTask(model, iIndex);
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        iGuideId = model.V_ModelId;
                        m_GuideIndex = iIndex;
                    }
                    iIndex++;
                }
            }
            //主线任务
            iNum = TaskMgr.GetInstance().v_model.F_GetMainTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetMainModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder < 0 && model.V_bShowLead && model.V_TaskConfig != null)
                {
                    AddMainTask(model, iIndex);
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        iGuideId = model.V_ModelId;
                        m_GuideIndex = iIndex;
                    }
                    iIndex++;
                }
            }
            //进阶任务
            iNum = TaskMgr.GetInstance().v_model.F_GetTransTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetTransModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_iOrder < 0 && model.V_bShowLead && model.V_TaskConfig != null)
                {
                    AddMainTask(model, iIndex);
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        iGuideId = model.V_ModelId;
                        m_GuideIndex = iIndex;
                    }
                    iIndex++;
                }
            }
            // Daily and guild rows with a negative order go after the unordered main-type groups,
            // under the same listing condition used for the ordered case.
            if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_bInit || TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_CD > 0
                || TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_HasExtraReward)
            {
                if (TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_iOrder < 0)
                {
                    AddDailyTask(iIndex);
                    iIndex++;
                }
            }
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bInit || TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_CD > 0
                || TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_HasExtraReward)
            {
                if(TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_iOrder < 0)
                {
                    AddGuildTask(iIndex);
                    iIndex++;
                }
            }
            iNum = TaskMgr.GetInstance().v_model.F_GetBranchTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_bShowLead && model.V_TaskConfig != null && model.V_iOrder < 0 && model.V_bAccept && model.V_bCanAccept)
                {
                    AddMainTask(model, iIndex);
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        iGuideId = model.V_ModelId;
                        m_GuideIndex = iIndex;
                    }
                    iIndex++;
                }
            }
            // Branch tasks that cannot be accepted are listed whatever their order. GetTopTask
            // never includes them, so they appear only here, at the end.
            iNum = TaskMgr.GetInstance().v_model.F_GetBranchTaskNum();
            for (int i = 0; i < iNum; i++)
            {
                MainTaskModel model = TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                if (model.V_ModelId > 0 && model.V_bShowLead && model.V_TaskConfig != null && !model.V_bCanAccept)
                {
                    AddMainTask(model, iIndex);
                    if (model.V_TaskGuideModel.v_bGuide && model.V_iOrder >= iGuideTaskOrder)
                    {
                        iGuideTaskOrder = model.V_iOrder;
                        finalModel = model.V_TaskGuideModel;
                        iGuideId = model.V_ModelId;
                        m_GuideIndex = iIndex;
                    }
                    iIndex++;
                }
            }
            // Only one row gets the guide effect: the winner of the highest-order comparison
            // across all groups.
            if (m_GuideIndex >= 0 && finalModel != null)
            {
                m_TaskItemList[m_GuideIndex].F_ShowGuideEffect(finalModel);
            }
            // Scroll and hide handling runs fully only when the row count changed. Pooled rows
            // from iIndex onward are hidden, and the grid is flagged to reposition.
            if (m_ItemNum != iIndex)
            {
                m_ItemNum = iIndex;
                for (int i = iIndex; i < m_TaskItemList.Count; i++)
                {
                    m_TaskItemList[i].V_bVisible = false;
                }
                m_UIGrid.repositionNow = true;
                int guideId = TaskMgr.GetInstance().v_model.V_NewTaskId;
                // Auto-scrolls to the guided row only if it is at index 2 or beyond and the
                // model's new-task id is -1 or matches the guided task. For example, m_GuideIndex
                // 4 with m_fHeight 1.4 moves the view by 2.6 cell heights after resetting to the
                // top.
                if (m_GuideIndex >= 2 && (guideId == -1 || guideId == iGuideId))
                {
                    float onePos = (m_GuideIndex - m_fHeight) * m_UIGrid.cellHeight;
                    m_ScrollView.ResetPosition();
                    m_ScrollView.MoveRelative(new Vector3(0, onePos, 0));
                }
                else
                {
                    // When an ordered task exists but no auto-scroll applies, the view snaps back
                    // to its start. With an empty ordered list the current scroll position is
                    // kept.
                    if (showList.Count > 0)
                    {
                        m_ScrollView.ResetPosition();
                    }
                }
            }
            else
            {
                if (showList.Count > 0)
                {
                    m_ScrollView.ResetPosition();
                }
            }
            // Guide markers and front visibility depend on the final scroll position, so they are
            // updated last.
            OnShowGuide();
            UpdateVisible();
        }
        /// <summary>
        /// Set while the user drags and cleared by OnShowGuide, so Update recomputes visibility
        /// only while the list may be moving.
        /// </summary>
        private bool m_bUpdateVisible = false;
        /// <summary>
        /// Hides the guide and finish-lead markers on every pooled row as soon as a drag starts,
        /// and turns on per-frame visibility updates.
        /// </summary>
        private void OnHideGuide()
        {
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                m_TaskItemList[i].F_ShowGuide(false);
                m_TaskItemList[i].F_ShowFinishLead(false);
            }
            m_bUpdateVisible = true;
        }
        /// <summary>
        /// Shows guide and finish markers only for rows whose offset from the scroll position lies
        /// between -10 and m_iWidgetHeight - 60, where the offset is i times cellHeight minus the
        /// scroll view's local y. With a cellHeight of 50, a y of 0 and height 170, row 2 (offset
        /// 100) is shown and row 3 (offset 150) is not.
        /// </summary>
        private void OnShowGuide()
        {
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                float pos = i * m_UIGrid.cellHeight;
                float height = m_iWidgetHeight;
                Vector3 vPos = m_ScrollView.transform.localPosition;
                float off = pos - vPos.y;
                if (off >= -10 && off <= height - 60)
                {
                    m_TaskItemList[i].F_ShowGuide(true);
                    m_TaskItemList[i].F_ShowFinishLead(true);
                }
                else
                {
                    m_TaskItemList[i].F_ShowGuide(false);
                    m_TaskItemList[i].F_ShowFinishLead(false);
                }
            }
            m_bUpdateVisible = false;
        }
        /// <summary>
        /// Pool of row components in display order. Indexes below m_ItemNum are live and the rest
        /// are hidden for reuse.
        /// </summary>
        List<TaskLeadItem> m_TaskItemList = new List<TaskLeadItem>();
        /// <summary>
        /// Rows call this when clicked. Comparison is by reference, so at most one row shows the
        /// selection background.
        /// </summary>
        public void F_SelTaskItem(TaskLeadItem tl)
        {
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                if (m_TaskItemList[i] == tl)
                {
                    m_TaskItemList[i].F_ShowSelBack(true);
                }
                else
                {
                    m_TaskItemList[i].F_ShowSelBack(false);
                }
            }
        }
        
        /// <summary>
        /// Polls UpdateVisible every frame during a drag so rows toggle their front display while
        /// scrolling.
        /// </summary>
        private void Update()
        {
            if (m_bUpdateVisible)
            {
                UpdateVisible();
            }
        }
        /// <summary>
        /// Uses the same offset as OnShowGuide but a wider band, from -cellHeight to
        /// m_iWidgetHeight. This lets a row that is partly scrolled above the top still show its
        /// front. With a cellHeight of 50 and a y of 0, rows at offsets -50 through 170 are shown.
        /// </summary>
        private void UpdateVisible()
        {
            for (int i = 0; i < m_TaskItemList.Count; i++)
            {
                float pos = i * m_UIGrid.cellHeight;
                float height =m_iWidgetHeight;
                Vector3 vPos = m_ScrollView.transform.localPosition;
                float off = pos - vPos.y;
                if (off >= -m_UIGrid.cellHeight && off <= height)
                {
                    m_TaskItemList[i].F_ShowFront(true);
                }
                else
                {
                    m_TaskItemList[i].F_ShowFront(false);
                }
            }
        }
        /// <summary>
        /// true selects the tall layout: the clip region is 236 high, the grid sits at y 80 and the
        /// scroll target is 2.4 cells back. false restores the 170-high layout with the grid at y
        /// 50 and 1.4 cells. The background height, collider and visibility band height follow the
        /// panel height. The list is then rebuilt so the scroll and visibility checks use the new
        /// sizes.
        /// </summary>
        public void F_Elongation(bool bl)
        {
            if (bl)
            {
                m_TaskUI.transform.localPosition = new Vector3(0, 33, 0);

                UIPanel _panel = m_ScrollView.GetComponent<UIPanel>();
                _panel.baseClipRegion = new Vector4(122, 0, 600, 236);
                // The panel height is cast to int, so the background and m_iWidgetHeight use the
                // clip height without any fractional part.
                m_TaskBack.height = (int)_panel.height;

                m_iWidgetHeight = this.m_TaskBack.height;
                BoxCollider backBox = m_TaskBack.GetComponent<BoxCollider>();
                backBox.size = new Vector3(m_TaskBack.width, m_TaskBack.height, 0);
                m_UIGrid.transform.localPosition = new Vector3(112, 80, 0);
                m_fHeight = 2.4f;
                TaskListChange();
            }
            else
            {
                m_TaskUI.transform.localPosition = new Vector3(0, 0, 0);

                UIPanel _panel = m_ScrollView.GetComponent<UIPanel>();
                _panel.baseClipRegion = new Vector4(122, 0, 600, 170);
                m_TaskBack.height = (int)_panel.height;
                m_iWidgetHeight = this.m_TaskBack.height;
                BoxCollider backBox = m_TaskBack.GetComponent<BoxCollider>();
                backBox.size = new Vector3(m_TaskBack.width, m_TaskBack.height, 0);
                m_UIGrid.transform.localPosition = new Vector3(112, 50, 0);
                m_fHeight = 1.4f;
                TaskListChange();
            }
        }
    }
}
