/*
 * Shows a panel for the dungeon of the current daily or guild task, with the dungeon name and
 * description, the NPC name and a reward row, all drawn from the task models and the dungeon and
 * NPC config. Before it opens, F_CheckCanOpen decides whether it may open at all and hides main UI
 * anchors. F_Refresh fills the panel in Start, and the two buttons send a single (0) or team (1)
 * dungeon enter request and then close the window. The window also closes when the current task is
 * cleared, or when the player walks away from the NPC. Every close restores the main UI anchors
 * and sends a break request for the current task.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Manager;
using MU.Task;
using Core.MVC;
using MU.Base.Task;
using MU.Scence.Battle;
using MU.UI.Task;
using MU.Common;
using MU.Data.Net;
using System.Collections.Generic;

namespace MU.UI
{
    public class WinDungeonTaskView : BaseWindow
    {
        [SerializeField]
        private UILabel m_TaskName;
        [SerializeField]
        private UILabel m_TaskDes;
        [SerializeField]
        private UILabel m_NpcName;
        [SerializeField]
        private TaskGoodItem[] m_GoodItemList;
        [SerializeField]
        private UIButton m_BtnSingleEnter;
        [SerializeField]
        private UIButton m_BtnTeamEnter;
        [SerializeField]
        private UIGrid m_UIGrid;
        [SerializeField]
        private GameObject m_Reward;

        /// <summary>
        /// Dungeon id copied from the task config by F_Refresh; both enter handlers send a request
        /// only when it is above 0, so it stays 0 if no model was initialised.
        /// </summary>
        private int m_iDungeonId;
        /// <summary>
        /// Seconds since Start; Update adds to it until it reaches 1 and only then starts the
        /// distance check.
        /// </summary>
        private float m_fOpenTime;
        /// <summary>
        /// NPC grid position captured once in SetNpcName; it stays zero when no NPC view is found,
        /// but Update then skips the check.
        /// </summary>
        private Vector2 m_NpcPos = Vector2.zero;
        /// <summary>
        /// Scene view of the task's NPC, or null when that NPC is not in the current NPC list; it
        /// gates both the distance close in Update and the deselect in F_OnCloseToDo.
        /// </summary>
        private MU.Scence.Battle.EntityView.NpcView m_NpcView;

        public WinDungeonTaskView()
        {

        }

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Init(TaskMgr.GetInstance().v_model);
            // Subscribes to the task-finish notification so an open window can react when the task
            // ends.
            BindModel(EM_TaskModel.ResTaskFinsh, new Core.MVC.Notifier.StandardDelegate(ResTaskFinsh));
        }
        
        /// <summary>
        /// Ress the task finsh.
        /// </summary>
        /// <param name="p">The p.</param>
        void ResTaskFinsh(params object[] p)
        {
            // A task id of 0 is treated as no current task, so the window closes only when the
            // finish leaves nothing current.
            if (TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId == 0)
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
            }
        }

        /// <summary>
        /// Fs the on close to do.
        /// </summary>
        public override void F_OnCloseToDo()
        {
            // Shows the main UI anchors again after F_CheckCanOpen hid them when the window
            // opened.
            MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainUIView)
            {
                mainUIView.F_ShowAllAnchor(null);
            }
            if (m_NpcView != null)
            {
                // Clears the player's selected entity, done only when an NPC view was found during
                // refresh.
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null, true);
            }
            // Runs on every close, whatever its cause: the task is marked breakable before the
            // break request is sent, in the same order F_CheckCanOpen uses.
            TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
            TaskMgr.GetInstance().v_net.F_BreakCurTask();
            base.F_OnCloseToDo();
        }

        /// <summary>
        /// Fs the check can open.
        /// </summary>
        /// <returns><c>true</c> if this instance f check can open; otherwise, <c>false</c>.</returns>
        public override bool F_CheckCanOpen()
        {
            // Opening is refused in three cases: the guide window is active, the ring window is
            // active, or the main UI head anchor is hidden. Only the guide case also breaks the
            // current task, and only when a task id above 0 is set.
            BaseWindow guideView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView);
            if (guideView != null && guideView.gameObject.activeSelf)
            {
                if (TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId > 0)
                {
                    TaskMgr.GetInstance().v_model.V_CurTask.v_bCanBreak = true;
                    TaskMgr.GetInstance().v_net.F_BreakCurTask();
                }
                return false;
            }
            BaseWindow sbase = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRing);
            if (sbase != null && sbase.gameObject.activeSelf)
            {
                return false;
            }
            // Runs before the anchor check, so the tips window is closed even when that check then
            // refuses the open.
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinFunctionOpenTips);
            MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (null != mainUIView)
            {
                //只有头像还在显示的情况下可以显示任务图片窗口
                if (mainUIView.F_IsAnchorShow(EM_MainUIAnchorType.LeftCenter_pos))
                {
                    // F_OnCloseToDo undoes this with F_ShowAllAnchor(null); if no main UI view
                    // exists, the open is allowed and no anchors change.
                    mainUIView.F_HideAllAnchor(EM_MainUIAnchorType.expBar_pos);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        protected override void Start()
        {
            // Resets the timer so the one-second grace period in Update counts from here.
            m_fOpenTime = 0f;
            base.Start();
            // Refresh runs before the click handlers are added, and it may already schedule an
            // automatic single entry.
            F_Refresh();
            EventDelegate.Add(m_BtnSingleEnter.onClick, OnClickSingleEnter);
            EventDelegate.Add(m_BtnTeamEnter.onClick, OnClickSingleTeam);
        }

        /// <summary>
        /// 获取窗口类型
        /// </summary>
        /// <returns></returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonTaskView;
        }

        /// <summary>
        /// 刷新副本任务信息
        /// </summary>
        public void F_Refresh()
        {
            //日常活动
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                // The daily and guild branches differ only in the model they read and in the
                // auto-enter level they compare against. Any other pay type leaves the labels
                // unchanged.
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
                if (dtm.V_bInit)
                {
                    SetNpcName(dtm.V_Config.q_npc_id);
                    m_iDungeonId = dtm.V_Config.q_dungeon_id;
                    CDungeonBase dbase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_iDungeonId);
                    if (dbase != null)
                    {
                        SetDungeonName(dbase.q_name);
                        // An empty open time or "0" shows the localized all-open text; any other
                        // value is shown as written. The team type is appended to the key, so
                        // q_team_type 2 reads "design_Dungeon_Type2".
                        string openTime = (string.IsNullOrEmpty(dbase.q_open_time) || dbase.q_open_time.Equals("0")) ? Localization.Get("design_Dungeon_TimeDetail_AllOpen") : dbase.q_open_time;
                        string teamTyle = Localization.Get("design_Dungeon_Type" + dbase.q_team_type);
                        string des = string.Format(Localization.Get("design_WinTaskDungeonDetail"), openTime, teamTyle, dbase.q_desc);
                        SetDungeonDes(des);
                        int userLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                        // Automatic entry: when q_finish_Pathfinding is 0 and the player level is
                        // at least the auto level, OnClickSingleEnter is invoked by name one
                        // second later, so renaming that method silently stops this. For example,
                        // level 30 against an auto level of 30 qualifies, while level 29 does not.
                        if (dtm.V_Config.q_finish_Pathfinding == 0 && userLevel >= TaskMgr.GetInstance().v_model.V_DailyTaskAutoLevel)
                        {
                            Invoke("OnClickSingleEnter", 1);
                        }
                    }
                    // An empty item string is passed, so the rewards come from the model's money,
                    // exp and contribution plus whatever the parser returns for it.
                    SetGoodItem(string.Empty);
                }
                else
                {
                    // With an uninitialised model only the name and description are cleared; the
                    // NPC name, the rewards and m_iDungeonId keep their earlier values.
                    SetDungeonName(string.Empty);
                    SetDungeonDes(string.Empty);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (dtm.V_bInit)
                {
                    SetNpcName(dtm.V_Config.q_npc_id);
                    m_iDungeonId = dtm.V_Config.q_dungeon_id;
                    CDungeonBase dbase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_iDungeonId);
                    if (dbase != null)
                    {
                        SetDungeonName(dbase.q_name);
                        string openTime = (string.IsNullOrEmpty(dbase.q_open_time) || dbase.q_open_time.Equals("0")) ? Localization.Get("design_Dungeon_TimeDetail_AllOpen") : dbase.q_open_time;
                        string teamTyle = Localization.Get("design_Dungeon_Type" + dbase.q_team_type);
                        string des = string.Format(Localization.Get("design_WinTaskDungeonDetail"), openTime, teamTyle, dbase.q_desc);
                        SetDungeonDes(des);
                        int userLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                        // The guild branch uses its own auto-enter level instead of the daily one.
                        if (dtm.V_Config.q_finish_Pathfinding == 0 && userLevel >= TaskMgr.GetInstance().v_model.V_GuildTaskAutoLevel)
                        {
                            Invoke("OnClickSingleEnter", 1);
                        }
                    }
                    SetGoodItem(string.Empty);
                }
                else
                {
                    SetDungeonName(string.Empty);
                    SetDungeonDes(string.Empty);
                }
            }
        }

        /// <summary>
        /// 设置副本名称
        /// </summary>
        /// <param name="name"></param>
        private void SetDungeonName(string name)
        {
            if (m_TaskName != null)
            {
                m_TaskName.text = name;
            }
        }

        /// <summary>
        /// 设置副本描述
        /// </summary>
        /// <param name="des"></param>
        private void SetDungeonDes(string des)
        {
            if (m_TaskDes != null)
            {
                m_TaskDes.text = des;
            }
        }

        /// <summary>
        /// 设置NPC名字
        /// </summary>
        /// <param name="iEndNpcId"></param>
        private void SetNpcName(int iEndNpcId)
        {
            // The same id serves both as the NPC config key and as the model id for the scene
            // lookup below.
            CNpc cNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iEndNpcId);
            if (m_NpcName != null)
            {
                m_NpcName.text = cNpc.q_name;
            }
            // Returns null when this NPC is not in the current scene, and that turns off the
            // distance close.
            m_NpcView = BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId(iEndNpcId);
            if (m_NpcView != null)
            {
                m_NpcPos = m_NpcView.V_EntityPos.V_Grid;
            }
        }

        /// <summary>
        /// 设置奖励
        /// </summary>
        /// <param name="ItemDes"></param>
        private void SetGoodItem(string ItemDes)
        {
            // The reward list is built in a fixed order: money, exp, guild contribution, then the
            // parsed items, and the slots are filled in that order.
            int money = 0;
            long exp = 0;
            ItemInfo tContribute = null;
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_CurTask.m_DailyTaskModel;
                if (dtm.V_bInit)
                {
                    exp = dtm.V_DailyExp;
                    money = dtm.V_DailyMoney;
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_CurTask.m_GuildTaskModel;
                if (dtm.V_bInit)
                {
                    exp = dtm.V_DailyExp;
                    money = dtm.V_DailyMoney;
                    // Only guild tasks carry a contribution reward, and it is added only when its
                    // model id is above 0.
                    if (dtm.V_Contribute.itemModelId > 0)
                    {
                        tContribute = dtm.V_Contribute;
                    }
                }
            }
            ItemInfo[] list = TaskStrParser.F_GetItemList(ItemDes);
            List<ItemInfo> infoList = new List<ItemInfo>();
            if (money > 0)
            {
                // Money is shown as a made-up unbound item with itemId 0, a fixed model id, and
                // the amount as its count.
                ItemInfo money1 = new ItemInfo();
                money1.itemId = 0;
                money1.isBind = 0;
                money1.itemModelId = 100012;
                money1.num = money;
                infoList.Add(money1);
            }
            if (exp > 0)
            {
                // Exp is shown the same way with its own fixed model id, and its long amount goes
                // straight into num.
                ItemInfo money2 = new ItemInfo();
                money2.itemId = 0;
                money2.isBind = 0;
                money2.itemModelId = 100040;
                money2.num = exp;
                infoList.Add(money2);
            }
            if (tContribute != null)
            {
                infoList.Add(tContribute);
            }
            if (list != null && list.Length > 0)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    infoList.Add(list[i]);
                }
            }
            if (infoList.Count > 0)
            {
                m_Reward.SetActive(true);
                // Slots past the end of the list are hidden, and entries past the slot count are
                // not shown. With 4 slots and 2 entries, slots 0 and 1 are filled and slots 2 and
                // 3 are hidden.
                for (int i = 0; i < m_GoodItemList.Length; i++)
                {
                    if (i < infoList.Count)
                    {
                        m_GoodItemList[i].F_SetVisible(true);
                        m_GoodItemList[i].F_Init(infoList[i]);
                    }
                    else
                    {
                        m_GoodItemList[i].F_SetVisible(false);
                    }
                }
                // Grid offset and cell width depend on the entry count: 1 gives x 4 and width 94,
                // 2 gives x -61 and width 120, 3 or more gives x -90 and width 94. A guild task
                // with money, exp and contribution has 3 entries and takes the last layout.
                if (infoList.Count == 1)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(4, -93, 0f);
                    m_UIGrid.cellWidth = 94f;
                }
                else if (infoList.Count == 2)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(-61, -93, 0);
                    m_UIGrid.cellWidth = 120f;
                }
                else if (infoList.Count >= 3)
                {
                    m_UIGrid.gameObject.transform.localPosition = new Vector3(-90, -93, 0f);
                    m_UIGrid.cellWidth = 94f;
                }
                // Asks the grid to lay out its children again with the new width and position.
                m_UIGrid.repositionNow = true;
            }
            else
            {
                // With no rewards at all, the whole reward panel is hidden.
                m_Reward.SetActive(false);
            }

        }

        private void OnClickSingleEnter()
        {
            // Nothing happens unless the matching model is initialised; a dungeon id of 0 closes
            // the window without any request, and other pay types do nothing.
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
                if (dtm.V_bInit)
                {
                    if (m_iDungeonId > 0)
                    {
                        // The second argument 0 requests a single entry; OnClickSingleTeam passes
                        // 1 for a team entry.
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_iDungeonId, 0);
                    }
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_GuildTaskModel;
                if (dtm.V_bInit)
                {
                    if (m_iDungeonId > 0)
                    {
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_iDungeonId, 0);
                    }
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
                }
            }
        }

        private void OnClickSingleTeam()
        {
            // Same checks as OnClickSingleEnter; only the entry mode of 1 differs.
            if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.DailyTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_DailyTaskModel;
                if (dtm.V_bInit)
                {
                    if (m_iDungeonId > 0)
                    {
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_iDungeonId, 1);
                    }
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                DailyTaskModel dtm = TaskMgr.GetInstance().v_model.V_GuildTaskModel;
                if (dtm.V_bInit)
                {
                    if (m_iDungeonId > 0)
                    {
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_iDungeonId, 1);
                    }
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
                }
            }
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        void Update()
        {
            // During the first second the timer only grows, which is about 60 frames at 60 fps;
            // after that it stops changing and the distance is checked every frame.
            if (m_fOpenTime < 1f)
            {
                m_fOpenTime += Time.deltaTime;
            }
            else if (m_NpcView != null)
            {
                // Compares the player's current grid position with the NPC position captured at
                // refresh, not the NPC's live position.
                float dis = Vector2.Distance(BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_EntityPos.V_Grid, m_NpcPos);
                // The window closes once the player is more than 8.5 grid units from the NPC. If
                // no NPC view was found, the distance is not checked.
                if (dis > 8.5f)
                {
                    UIManager.GetInstance().F_CloseWin(EM_WinType.WinDungeonTaskView);
                }
            }
        }
    }
}
