/*
 * Drives a task dialog panel that lists one main task and a pooled, sorted list of branch tasks
 * from the task manager's shared model, and shows details, rewards and the matching action button
 * for one selected task. Awake registers with the model and binds its main-task-change and
 * task-finish messages, and Start runs F_Init. Every refresh path follows the same order: main
 * entry, then branch list, then selection. F_ChangeIndex reads the main item's id and m_ItemNum,
 * which the two list updates set. m_CurTaskModel is the selection all methods share; clearing it
 * makes the next F_UpdateIndex choose a default task.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Base.Task;
using MU.Common;
using MU.Data;
using MU.Data.Net;
using MU.Define;
using MU.Task;
using UnityEngine;

namespace MU.UI.Task
{
    //主线任务对话窗口
    public class MainTaskView : BaseTabPanel
    {
        [SerializeField]
        private TaskListItem m_MainTaskItem;//主任务
        [SerializeField]
        private GameObject m_taskItem;//分支任务项
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private GameObject m_Grid;//分支任务列表
        [SerializeField]
        private UIGrid m_UIGrid;//分支任务列表
        [SerializeField]
        private UIGrid m_GoodGrid;//奖励物品列表

        [SerializeField]
        private UILabel m_taskDesName;
        [SerializeField]
        private UILabel m_taskDes;
        [SerializeField]
        private UILabel m_taskTaget;//任务目标描述
        [SerializeField]
        private TaskGoodItem[] m_MainGoodItemList;

        [SerializeField]
        private GameObject m_RunTaskBtn;//执行任务
        [SerializeField]
        private GameObject m_DeliverTaskBtn;//提交任务
        [SerializeField]
        private GameObject m_AcceptTaskBtn;//接受任务
        [SerializeField]
        private GameObject m_ButtonEffect;//第一个可领取任务执行特效
        [SerializeField]
        private GameObject m_ButtonGuide;//点击按钮特效（引导他人接任务）
        /// <summary>
        /// Equals the number of branch entries filled by the latest list refresh; F_ChangeIndex
        /// walks only this many pool entries.
        /// </summary>
        private int m_ItemNum;//当前分支任务项数量
        /// <summary>
        /// Currently selected task; it is reselected by id after each refresh and set to null when
        /// no task with config is shown.
        /// </summary>
        private MainTaskModel m_CurTaskModel;
        /// <summary>
        /// Pool of branch entries that only grows: index i is reused for the i-th listed task, and
        /// entries past m_ItemNum are hidden rather than destroyed.
        /// </summary>
        private List<TaskListItem> m_BranchTaskItemList = new List<TaskListItem>();//分支任务项列表

        public void F_SetVisible(bool bVisible)
        {
            this.gameObject.SetActive(bVisible);
        }

        void Start()
        {
            this.F_Init();
        }

        protected override void Awake()
        {
            base.Awake();
            // Registers with the task manager's shared model first, then routes its two messages
            // to the refresh handlers further down.
            this.Init(MU.Task.TaskMgr.GetInstance().v_model);
            this.BindModel(EM_TaskModel.ResMainTaskChangeMessage, ResMainTaskChange);
            this.BindModel(EM_TaskModel.ResTaskFinsh, this.ResTaskFinsh);
        }

        /// <summary>
        /// Static, so shared by every instance; it is read only when F_ChangeIndex receives id 0,
        /// to prefer an acceptable, not yet accepted branch task.
        /// </summary>
        public static bool v_bSelAcceptTask = false;//第一次进入任务事件是否需要选中可接任务


        public MainTaskModel V_CurTaskModel//当前选中任务
        {
            get
            {
                return this.m_CurTaskModel;
            }
        }


        public void F_Init()
        {
            this.F_UpdateMainTaskList();
            this.F_UpdateBranchTaskList();

            // Selection runs last because it compares against the main item id and walks the
            // branch pool that the two updates above just filled.
            this.F_UpdateIndex();
        }

        /// <summary>
        /// 任务Item 被点击
        /// </summary>
        /// <param name="Obj"></param>
        public void F_MainTaskClick(GameObject Obj)
        {
            if (Obj != null)
            {
                TaskListItem item = Obj.GetComponent<TaskListItem>();
                bool b = true;
                // A click on the entry that is already selected does nothing; otherwise the panel
                // switches to that entry's task id. GetComponent is used without a null check, so
                // the clicked object has to carry a TaskListItem.
                if (this.m_CurTaskModel != null && this.m_CurTaskModel.V_ModelId == item.V_iTaskId)
                {
                    b = false;
                }
                if (b)
                {
                    this.F_ChangeIndex(item.V_iTaskId);
                }
            }
        }

        /// <summary>
        /// 任务Item 被点击
        /// </summary>
        /// <param name="Obj"></param>
        public void F_BranchTaskClick(GameObject Obj)
        {
            if (Obj != null)
            {
                TaskListItem item = Obj.GetComponent<TaskListItem>();
                bool b = true;
                // Same rule as the main click: reselecting the current task is skipped.
                if (this.m_CurTaskModel != null && this.m_CurTaskModel.V_ModelId == item.V_iTaskId)
                {
                    b = false;
                }
                if (b)
                {
                    this.F_ChangeIndex(item.V_iTaskId);
                }
            }
        }

        public void F_UpdateMainTaskList()
        {
            //---------------刷新主线任务---------------
            MainTaskModel mainTaskModel = null;
            if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasMainTask())
            {
                // Takes the first non-null main model by index; only one main entry is ever shown.
                for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetMainTaskNum(); i++)
                {
                    mainTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetMainModelByIndex(i);
                    if (mainTaskModel != null)
                        break;
                }
            }
            if (mainTaskModel != null)
            {
                // Each failure path (no model, id not positive, no config) clears only the name
                // and status text and logs an error; V_iTaskId keeps its earlier value.
                if (mainTaskModel.V_ModelId > 0)
                {
                    if (mainTaskModel.V_TaskConfig != null)
                    {
                        this.m_MainTaskItem.V_iTaskId = mainTaskModel.V_ModelId;
                        this.m_MainTaskItem.V_TaskName = mainTaskModel.F_GetTaskName();
                        this.m_MainTaskItem.V_TaskPayType = EM_TaskPayType.MainTask;
                        if (mainTaskModel != null)
                        {
                            // A task that cannot be accepted yet shows its lead-in target text. An
                            // acceptable but unaccepted one shows TaskText.v_KeJieQu. An accepted
                            // one shows v_KeJiaoFu once V_FinshAction is set and v_JingXingZhong
                            // before that.
                            if (mainTaskModel.V_bCanAccept)
                            {
                                if (mainTaskModel.V_bAccept)
                                {
                                    if (mainTaskModel.V_FinshAction)
                                    {
                                        this.m_MainTaskItem.V_Complete = TaskText.v_KeJiaoFu;
                                    }
                                    else
                                    {
                                        this.m_MainTaskItem.V_Complete = TaskText.v_JingXingZhong;
                                    }
                                }
                                else
                                {
                                    this.m_MainTaskItem.V_Complete = TaskText.v_KeJieQu;
                                }
                            }
                            else
                            {
                                this.m_MainTaskItem.V_Complete = mainTaskModel.F_GetLeadTaskTarget();
                            }
                        }
                    }
                    else
                    {
                        this.m_MainTaskItem.V_TaskName = string.Empty;
                        this.m_MainTaskItem.V_Complete = string.Empty;
                        Debuger.LogError("ModelId为：" + mainTaskModel.V_ModelId + "的主线任务没有配置!"
                             );
                    }
                }
                else
                {
                    this.m_MainTaskItem.V_TaskName = string.Empty;
                    this.m_MainTaskItem.V_Complete = string.Empty;
                    Debuger.LogError("主线任务无效!");
                }
            }
            else
            {
                this.m_MainTaskItem.V_TaskName = string.Empty;
                this.m_MainTaskItem.V_Complete = string.Empty;
                Debuger.LogError("主线任务为空!");
            }

        }

        public void F_UpdateBranchTaskList()
        {
            //---------------刷新支线任务---------------
            int count = 0;

            List<MainTaskModel> CanAcceptList = new List<MainTaskModel>();
            List<MainTaskModel> DoingList = new List<MainTaskModel>();

            for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchTaskNum(); i++)
            {
                MainTaskModel taskInfo = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                // Only branch tasks with a positive id, a config and V_bCanAccept are listed;
                // accepted ones go to DoingList, the rest to CanAcceptList.
                if (taskInfo.V_ModelId > 0 && taskInfo.V_bCanAccept && taskInfo.V_TaskConfig != null)
                {
                    if (taskInfo.V_bAccept)
                    {
                        DoingList.Add(taskInfo);
                    }
                    else
                    {
                        CanAcceptList.Add(taskInfo);
                    }
                }
            }

            // Bubble sort by V_TaskLevel, highest first; the strict comparison never swaps equal
            // levels, so they keep model order. Example: levels 3, 7, 5 become 7, 5, 3.
            for (int i = 0; i < CanAcceptList.Count - 1; ++i)
            {
                for (int j = 0; j < CanAcceptList.Count - 1 - i; ++j)
                {
                    if (CanAcceptList[j].V_TaskLevel < CanAcceptList[j + 1].V_TaskLevel)
                    {
                        MainTaskModel tempModel = CanAcceptList[j];
                        CanAcceptList[j] = CanAcceptList[j + 1];
                        CanAcceptList[j + 1] = tempModel;
                    }
                }
            }

            for (int i = 0; i < DoingList.Count - 1; ++i)
            {
                for (int j = 0; j < DoingList.Count - 1 - i; ++j)
                {
                    if (DoingList[j].V_TaskLevel < DoingList[j + 1].V_TaskLevel)
                    {
                        MainTaskModel tempModel = DoingList[j];
                        DoingList[j] = DoingList[j + 1];
                        DoingList[j + 1] = tempModel;
                    }
                }
            }

            // Accepted tasks go after all acceptable ones, so the list reads can-accept by level,
            // then in-progress by level.
            for (int j = 0; j < DoingList.Count; ++j)
            {
                CanAcceptList.Add(DoingList[j]);
            }

            for (int i = 0; i < CanAcceptList.Count; i++)
            {
                MainTaskModel taskInfo = CanAcceptList[i];
                TaskListItem item = null;
                // A pool entry is created only when the list is longer than any earlier one; the
                // new object is parented under m_Grid with its local transform reset.
                if (i >= this.m_BranchTaskItemList.Count)
                {
                    GameObject itemObj = UnityEngine.Object.Instantiate(this.m_taskItem);
                    itemObj.transform.parent = this.m_Grid.transform;

                    itemObj.transform.localPosition = Vector3.zero;
                    itemObj.transform.localRotation = Quaternion.identity;
                    itemObj.transform.localScale = Vector3.one;

                    itemObj.SetActive(true);
                    item = itemObj.GetComponent<TaskListItem>();
                    this.m_BranchTaskItemList.Add(item);
                }
                else
                {
                    item = this.m_BranchTaskItemList[i];
                }
                // Every field is rewritten because a reused entry still holds the data of whatever
                // task last used that index.
                item.V_bVisible = true;
                item.V_iTaskId = taskInfo.V_ModelId;
                item.V_TaskName = taskInfo.F_GetTaskName();
                item.V_TaskPayType = EM_TaskPayType.BranchTask;
                item.F_ShowShoe(taskInfo.F_ShowShoe());
                if (taskInfo.V_bAccept)
                {
                    if (taskInfo.V_FinshAction)
                    {
                        item.V_Complete = TaskText.v_KeJiaoFu;
                    }
                    else
                    {
                        item.V_Complete = TaskText.v_JingXingZhong;
                    }
                }
                else
                {
                    item.V_Complete = TaskText.v_KeJieQu;
                }
                count++;

                // The task whose id matches m_TabValue becomes the selection and gets the button
                // effect. m_TabValue is then set to -1, so this happens only once per jump.
                if (taskInfo.V_ModelId == this.m_TabValue && item != null)//如果是跳转打开任务的话
                {
                    this.m_ButtonEffect.SetActive(true);
                    this.F_ChangeIndex(m_TabValue);
                    this.m_TabValue = -1;
                }
            }
            // Hiding surplus entries, repositioning the grid and resetting the scroll happen only
            // when the count changed. Example: with a pool of 5 and count 3, entries 3 and 4 are
            // hidden. With an unchanged count, the layout is left as it was.
            if (this.m_ItemNum != count)
            {
                this.m_ItemNum = count;
                for (int i = count; i < this.m_BranchTaskItemList.Count; i++)
                {
                    this.m_BranchTaskItemList[i].V_bVisible = false;
                }
                this.m_UIGrid.repositionNow = true;
                this.m_ScrollView.ResetPosition();
            }
        }

        /// <summary>
        /// Reselects by the current id so the details reflect the refreshed model; with no
        /// selection, id 0 makes F_ChangeIndex choose a default.
        /// </summary>
        public void F_UpdateIndex()
        {
            if (this.m_CurTaskModel != null)
            {
                this.F_ChangeIndex(this.m_CurTaskModel.V_ModelId);
            }
            else
            {
                this.F_ChangeIndex(0);
            }
        }

        /// <summary>
        /// Selects a task by id and updates list highlighting, texts, reward slots and buttons. It
        /// returns true only when a task with a config was found; otherwise it clears the details
        /// and returns false.
        /// </summary>
        public bool F_ChangeIndex(int iTaskId)
        {
            this.m_CurTaskModel = null;
            // The guide effect is hidden before any branch, so every path that does not turn it
            // back on, including the empty one, leaves it hidden.
            m_ButtonGuide.SetActive(false);
            if (iTaskId == 0)
            {
                if (MainTaskView.v_bSelAcceptTask)
                {
                    if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasBranchTask())
                    {
                        int buttonLvl = -1;
                        MainTaskModel taskModel = null;
                        for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchTaskNum(); i++)
                        {
                            taskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                            // Picks the acceptable, unaccepted branch task with the highest level;
                            // on equal levels the first one found stays, because the comparison is
                            // strict.
                            if (taskModel.V_bCanAccept && !taskModel.V_bAccept && taskModel.V_TaskLevel > buttonLvl)
                            {
                                this.m_CurTaskModel = taskModel;
                                buttonLvl = taskModel.V_TaskLevel;
                            }
                        }
                    }
                }
                if (this.m_CurTaskModel == null)
                {
                    if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasMainTask())
                    {
                        // With no branch pick, the loop leaves the model at the last main index
                        // selected.
                        for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetMainTaskNum(); i++)
                        {
                            this.m_CurTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetMainModelByIndex(i);
                        }
                    }
                }
                if (this.m_CurTaskModel == null)
                {
                    // Last fallback: the first branch task with V_bCanAccept, whether accepted or
                    // not.
                    if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasBranchTask())
                    {
                        for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchTaskNum(); i++)
                        {
                            if (MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i).V_bCanAccept)
                            {
                                this.m_CurTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // An explicit id is looked up among main tasks first, then among branch tasks.
                this.m_CurTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetMainModelById(iTaskId);
                if (this.m_CurTaskModel == null)
                {
                    this.m_CurTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelById(iTaskId);
                }
            }

            if (this.m_CurTaskModel != null)
            {
                // If the selection is the main entry, it is activated and every listed branch
                // entry deactivated; otherwise the main entry is deactivated and only the branch
                // entry with a matching id is activated.
                if (this.m_MainTaskItem.V_iTaskId == this.m_CurTaskModel.V_ModelId)
                {
                    this.m_MainTaskItem.SetActive(true);
                    for (int i = 0; i < this.m_ItemNum; i++)
                    {
                        this.m_BranchTaskItemList[i].SetActive(false);
                    }
                }
                else
                {
                    this.m_MainTaskItem.SetActive(false);
                    for (int i = 0; i < this.m_ItemNum; i++)
                    {
                        if (this.m_BranchTaskItemList[i].V_iTaskId == this.m_CurTaskModel.V_ModelId)
                        {
                            this.m_BranchTaskItemList[i].SetActive(true);
                        }
                        else
                        {
                            this.m_BranchTaskItemList[i].SetActive(false);
                        }
                    }
                }

                if (this.m_CurTaskModel.V_TaskConfig != null)
                {
                    this.m_taskDesName.text = this.m_CurTaskModel.V_TaskConfig.q_name;
                    this.m_taskDes.text = this.m_CurTaskModel.V_TaskConfig.q_task_desc;
                    this.m_taskTaget.text = this.m_CurTaskModel.F_GetTaskTarget(true);
                    // Rewards are gathered in a fixed order: coin, then experience, then the goods
                    // parsed from the config string.
                    long expNum = this.m_CurTaskModel.V_TaskConfig.q_rewards_exp;
                    int goldNum = this.m_CurTaskModel.V_TaskConfig.q_rewards_coin;
                    ItemInfo[] goodsList = TaskStrParser.F_GetItemList(this.m_CurTaskModel.V_TaskConfig.q_rewards_goods);
                    List<ItemInfo> itemList = new List<ItemInfo>();
                    // Coin and experience become unbound item entries with itemId 0 and fixed
                    // model ids; amounts of zero or less add no entry.
                    if (goldNum > 0)
                    {
                        ItemInfo itemInfo = new ItemInfo();
                        itemInfo.itemId = 0;
                        itemInfo.isBind = 0;//不绑定
                        itemInfo.itemModelId = 100012;
                        itemInfo.num = goldNum;
                        itemList.Add(itemInfo);
                    }
                    if (expNum > 0)
                    {
                        ItemInfo itemInfo = new ItemInfo();
                        itemInfo.itemId = 0;
                        itemInfo.isBind = 0;//不绑定
                        itemInfo.itemModelId = 100040;
                        itemInfo.num = expNum;
                        itemList.Add(itemInfo);
                    }
                    if (goodsList != null && goodsList.Length > 0)
                    {
                        for (int i = 0; i < goodsList.Length; i++)
                        {
                            itemList.Add(goodsList[i]);
                        }
                    }

                    // Fills the fixed reward slots in order and hides the unused ones; rewards
                    // beyond the slot count are not shown.
                    for (int i = 0; i < this.m_MainGoodItemList.Length; i++)
                    {
                        if (i < itemList.Count)
                        {
                            this.m_MainGoodItemList[i].F_SetVisible(true);
                            this.m_MainGoodItemList[i].F_Init(itemList[i]);
                        }
                        else
                        {
                            this.m_MainGoodItemList[i].F_SetVisible(false);
                        }
                    }

                    // Grid layout depends on the reward count: one gives x 0 and cell width 140,
                    // two gives x -80 and width 180, three or more gives x -126 and width 140.
                    // Zero leaves the previous layout.
                    if (itemList.Count == 1)
                    {
                        m_GoodGrid.gameObject.transform.localPosition = new Vector3(0, -180);
                        m_GoodGrid.cellWidth = 140f;
                    }
                    else if (itemList.Count == 2)
                    {
                        m_GoodGrid.gameObject.transform.localPosition = new Vector3(-80, -180);
                        m_GoodGrid.cellWidth = 180f;
                    }
                    else if (itemList.Count >= 3)
                    {
                        m_GoodGrid.gameObject.transform.localPosition = new Vector3(-126, -180);
                        m_GoodGrid.cellWidth = 140f;
                    }
                    m_GoodGrid.repositionNow = true;

                    // Buttons follow task state: not accepted shows Accept, accepted and finished
                    // shows Deliver, accepted but not finished shows Run. Tasks that cannot be
                    // accepted get no button.
                    if (this.m_CurTaskModel.V_bCanAccept)
                    {
                        if (!this.m_CurTaskModel.V_bAccept)//接受按钮
                        {
                            this.m_AcceptTaskBtn.SetActive(true);
                            this.m_RunTaskBtn.SetActive(false);
                            this.m_DeliverTaskBtn.SetActive(false);
                        }
                        else//提交按钮及去做按钮
                        {
                            this.m_AcceptTaskBtn.SetActive(false);
                            if (this.m_CurTaskModel.V_FinshAction)//判断是否要切换为提交按钮
                            {
                                this.m_RunTaskBtn.SetActive(false);
                                this.m_DeliverTaskBtn.SetActive(true);
                            }
                            else
                            {
                                this.m_RunTaskBtn.SetActive(true);
                                this.m_DeliverTaskBtn.SetActive(false);
                            }
                        }

                        // The guide effect is shown only while the selected task is unaccepted and
                        // some branch task is acceptable, unaccepted and has its guide flag set.
                        bool bShowGuideBtn=false;
                        if(!this.m_CurTaskModel.V_bAccept)
                        {//当前任务没接受
                            MainTaskModel taskMode=null;
                            for(int i=0;i<MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchTaskNum();i++)
                            {
                                taskMode = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                                if (taskMode.V_bCanAccept && !taskMode.V_bAccept && taskMode.V_TaskGuideModel.v_bGuide)
                                {
                                    bShowGuideBtn = true;
                                    break;
                                }
                            }
                        }
                        m_ButtonGuide.SetActive(bShowGuideBtn);
                    }
                    else
                    {
                        this.m_AcceptTaskBtn.SetActive(false);
                        this.m_RunTaskBtn.SetActive(false);
                        this.m_DeliverTaskBtn.SetActive(false);
                        m_ButtonGuide.SetActive(false);
                    }
                    return true;
                }
                else
                {
                    // A selection without config is dropped and falls through to the empty state.
                    this.m_CurTaskModel = null;
                }
            }
            //无任务
            this.m_taskDesName.text = string.Empty;
            this.m_taskDes.text = string.Empty;
            this.m_taskTaget.text = string.Empty;
            for (int i = 0; i < this.m_MainGoodItemList.Length; i++)
            {
                this.m_MainGoodItemList[i].F_SetVisible(false);
            }
            this.m_AcceptTaskBtn.SetActive(false);
            this.m_RunTaskBtn.SetActive(false);
            this.m_DeliverTaskBtn.SetActive(false);
            return false;
        }

        /// <summary>
        /// Sends a run request for the selected task's pay type and id, then closes WinTask,
        /// WinRing and WinRingDungeon. With no selection, nothing happens.
        /// </summary>
        public void F_ReqRunTask()
        {
            if (this.m_CurTaskModel != null)
            {
                MU.Task.TaskMgr.GetInstance().v_net.F_RunTask(this.m_CurTaskModel.V_TaskPayType, this.m_CurTaskModel.V_ModelId, true, true, false, false, false);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinTask);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinRing);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinRingDungeon);
            }
        }


        private void ResTaskList(params object[] p)
        {
            this.F_Init();
        }

        /// <summary>
        /// Reruns the F_Init sequence on a main-task change; the current selection survives by id
        /// through F_UpdateIndex.
        /// </summary>
        private void ResMainTaskChange(params object[] p)
        {
            this.F_UpdateMainTaskList();
            this.F_UpdateBranchTaskList();
            this.F_UpdateIndex();
        }

        /// <summary>
        /// Drops the selection when its id no longer appears with V_bCanAccept in the list of its
        /// own pay type. The next F_UpdateIndex then picks a default task. Other pay types leave
        /// the selection untouched.
        /// </summary>
        public void F_RefreshCurTask()
        {
            if (this.m_CurTaskModel != null)
            {
                if (this.m_CurTaskModel.V_TaskPayType == EM_TaskPayType.MainTask)
                {
                    bool stillAcceptable = false;
                    //---------------刷新主线任务---------------
                    if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasMainTask())
                    {
                        for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetMainTaskNum(); i++)
                        {
                            MainTaskModel mainTaskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetMainModelByIndex(i);
                            if (mainTaskModel.V_bCanAccept && mainTaskModel.V_ModelId == this.m_CurTaskModel.V_ModelId)
                            {
                                stillAcceptable = true;
                            }

                        }
                    }
                    if (!stillAcceptable)
                    {
                        this.m_CurTaskModel = null;
                    }
                }
                else if (this.m_CurTaskModel.V_TaskPayType == EM_TaskPayType.BranchTask)
                {
                    bool stillAcceptable = false;
                    //---------------刷新支线任务---------------
                    if (MU.Task.TaskMgr.GetInstance().v_model.F_IsHasBranchTask())
                    {
                        for (int i = 0; i < MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchTaskNum(); i++)
                        {
                            MainTaskModel taskModel = MU.Task.TaskMgr.GetInstance().v_model.F_GetBranchModelByIndex(i);
                            if (taskModel.V_bCanAccept && taskModel.V_ModelId == this.m_CurTaskModel.V_ModelId)
                            {
                                stillAcceptable = true;
                            }
                        }
                    }
                    if (!stillAcceptable)
                    {
                        this.m_CurTaskModel = null;
                    }
                }
            }
        }

        private void ResTaskFinsh(params object[] p)
        {
            // The selection is checked before the lists are rebuilt, so a task that is gone or no
            // longer acceptable is not reselected by F_UpdateIndex.
            this.F_RefreshCurTask();
            this.F_UpdateMainTaskList();
            this.F_UpdateBranchTaskList();
            this.F_UpdateIndex();
        }
    }
}
