/*
 * Turns the server's task replies into updates of TaskMgr's TaskModel, builds the task requests,
 * and runs a task by pointing V_Model.V_CurTask at it and moving the user. Main, branch, transfer,
 * guide and festival exchange tasks go through AddTask as MainTaskModel; daily and guild records
 * are built by MakeDaily and stored by SetDaily, both taking a tracker order from F_AddOrder
 * unless the record already held has one. F_RunTask is the shared entry for a run: F_TalkTaskNpc
 * calls it without pathing and then opens the dialog, while GoToNpc and GoToPoint do the moving.
 * F_Init has to run before any reply can reach a handler.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using Core.Timer;
using MU.Base.Task;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Model;
using MU.Task;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Task messages (Res 120101-120120, 120201, 120207; Req 1202xx) between the server and
	/// TaskMgr.v_model, and the task run (F_RunTask) that walks the player to a task's NPC or target.
	/// Daily records carry type 1, guild records type 2.
	/// </summary>
	public class TaskNetLogic
	{
		/// <summary>
		/// Sent as the type byte of daily and guild requests and compared with the type of replies;
		/// every reply handler here treats any value other than GuildType as the daily case.
		/// </summary>
		public const byte DailyType = 1;
		public const byte GuildType = 2;

		/// <summary>
		/// Fetched through TaskMgr on each use rather than kept in a field.
		/// </summary>
		private TaskModel V_Model { get { return TaskMgr.GetInstance().v_model; } }

		public void F_Init()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(120101, typeof(ResTaskListMessage), ResTaskList);
			pool.F_Register(120102, typeof(ResTaskFinishMessage), ResTaskFinish);
			pool.F_Register(120104, typeof(ResMainTaskChangeMessage), ResMainTaskChange);
			pool.F_Register(120105, typeof(ResDailyTaskChangeMessage), ResDailyTaskChange);
			pool.F_Register(120106, typeof(ResTaskCanAcceptMessage), ResTaskCanAccept);
			pool.F_Register(120111, typeof(ResStartGatherMessage), ResStartGather);
			pool.F_Register(120112, typeof(ResGiveUpTaskMessage), ResGiveUpTask);
			pool.F_Register(120113, typeof(ResStopGatherMessage), ResStopGather);
			pool.F_Register(120116, typeof(ResQuestRandomXMessage), ResQuestRandomX);
			pool.F_Register(120120, typeof(ResDailyTaskLastMessage), ResDailyTaskLast);
			pool.F_Register(120201, typeof(ResDailyClearCdMessage), ResDailyClearCd);
			pool.F_Register(120207, typeof(ResDailyExtraReceiveMessage), ResDailyExtraReceive);
		}

		#region receive

		private void AddTask(MainTaskModel pTask)
		{
			// The tracker lists tasks by V_iOrder, highest first: a changed task keeps its place,
			// a new one goes on top.
			MainTaskModel old = V_Model.F_GetMainTypeTask(pTask.V_ModelId);
			// Example: a held task with V_iOrder 4 comes back changed and keeps 4; a held task
			// whose order is negative, or a task not held, takes a fresh value from F_AddOrder.
			pTask.V_iOrder = old != null && old.V_iOrder >= 0 ? old.V_iOrder : V_Model.F_AddOrder();
			// The kind is looked up by model id; a kind outside these cases is only logged and the
			// task is not stored, although its order was already taken above.
			switch (V_Model.F_GetTaskPayType(pTask.V_ModelId))
			{
				case EM_TaskPayType.MainTask:
					V_Model.F_AddMainTask(pTask);
					break;
				case EM_TaskPayType.BranchTask:
					V_Model.F_AddBranchTask(pTask);
					break;
				case EM_TaskPayType.TransTask:
					V_Model.F_AddTransTask(pTask);
					break;
				case EM_TaskPayType.GuideTask:
				case EM_TaskPayType.FestivalExchangeTask:
					V_Model.F_AddGuideTask(pTask);
					break;
				default:
					Debuger.LogWarning("task " + pTask.V_ModelId + " has no kind the tracker keeps");
					break;
			}
		}

		private DailyTaskModel MakeDaily(byte pType, DailyTaskInfo pInfo, int pAccepted, int pRing, int pIndex, bool pExtra)
		{
			// Only pType decides guild versus daily; pInfo is null when only the counters are
			// known.
			DailyTaskModel model = new DailyTaskModel(pType == GuildType);
			model.F_Init(pInfo, pAccepted, pRing, pIndex, pExtra);
			return model;
		}

		private void SetDaily(DailyTaskModel pModel, bool pOver)
		{
			// The order comes from the record of the same kind currently in the model, so a
			// replaced daily or guild task keeps its tracker place; a first record takes a new
			// order.
			DailyTaskModel old = pModel.V_bGuildTask ? V_Model.V_GuildTaskModel : V_Model.V_DailyTaskModel;
			pModel.V_iOrder = old != null && old.V_iOrder >= 0 ? old.V_iOrder : V_Model.F_AddOrder();
			if (pModel.V_bGuildTask)
			{
				V_Model.F_SetGuildTaskInfo(pModel, pOver);
			}
			else
			{
				V_Model.F_SetDailyTaskInfo(pModel, pOver);
			}
		}

		private void ResTaskList(Message pMsg)
		{
			ResTaskListMessage msg = (ResTaskListMessage)pMsg;
			// Main-kind tasks are stored first, then each daily record goes to the daily or guild
			// slot by its type byte.
			for (int i = 0; i < msg.mainTask.Count; i++)
			{
				AddTask(new MainTaskModel(msg.mainTask[i]));
			}
			bool hasDaily = false;
			bool hasGuild = false;
			for (int i = 0; i < msg.dailyTask.Count; i++)
			{
				DailyTaskInfo info = msg.dailyTask[i];
				if (info.type == GuildType)
				{
					hasGuild = true;
					// Guild records read the banner counters (accepted count, ring, index in ring,
					// extra reward); daily records read the plain ones.
					SetDaily(MakeDaily(GuildType, info, msg.bannerTaskAcceptedCount, msg.bannerRing, msg.currIndexInBannerRing, msg.hasBannerExtraReward), true);
				}
				else
				{
					hasDaily = true;
					SetDaily(MakeDaily(DailyType, info, msg.dailyTaskAcceptedCount, msg.ring, msg.currIndexInRing, msg.hasDailyExtraReward), true);
				}
			}
			// Counters without a task still show (cooldown, extra reward waiting).
			if (!hasDaily)
			{
				// A daily record is always rebuilt, even when the list holds no daily task.
				SetDaily(MakeDaily(DailyType, null, msg.dailyTaskAcceptedCount, msg.ring, msg.currIndexInRing, msg.hasDailyExtraReward), true);
			}
			// A guild record without a task is made only when something would show:
			// bannerTaskAcceptedCount 0 with no banner extra reward leaves the guild slot
			// untouched.
			if (!hasGuild && (msg.bannerTaskAcceptedCount > 0 || msg.hasBannerExtraReward))
			{
				SetDaily(MakeDaily(GuildType, null, msg.bannerTaskAcceptedCount, msg.bannerRing, msg.currIndexInBannerRing, msg.hasBannerExtraReward), true);
			}
			// Sorted once, after all records are stored, rather than per add.
			V_Model.F_SortTask();
		}

		private void ResTaskFinish(Message pMsg)
		{
			ResTaskFinishMessage msg = (ResTaskFinishMessage)pMsg;
			// Main kinds are finished in their own lists. Daily and guild only clear V_bDeliver,
			// which F_DeliverDailyTask set, so a later hand-in of that kind is sent again.
			switch (V_Model.F_GetTaskPayType(msg.modelId))
			{
				case EM_TaskPayType.MainTask:
					V_Model.F_FinshMainTask(msg.modelId);
					break;
				case EM_TaskPayType.BranchTask:
					V_Model.F_FinshBranchTask(msg.modelId);
					break;
				case EM_TaskPayType.TransTask:
					V_Model.F_FinshTransTask(msg.modelId);
					break;
				case EM_TaskPayType.GuideTask:
				case EM_TaskPayType.FestivalExchangeTask:
					V_Model.F_FinshGuideTask(msg.modelId);
					break;
				case EM_TaskPayType.DailyTask:
					V_Model.V_DailyTaskModel.V_bDeliver = false;
					break;
				case EM_TaskPayType.GuildTask:
					V_Model.V_GuildTaskModel.V_bDeliver = false;
					break;
			}
		}

		private void ResMainTaskChange(Message pMsg)
		{
			ResMainTaskChangeMessage msg = (ResMainTaskChangeMessage)pMsg;
			if (msg.task == null)
			{
				return;
			}
			// Checked before AddTask stores the task, so the answer reflects whether the task was
			// held before this reply.
			bool isNew = !V_Model.F_HasTask(msg.task.modelId);
			AddTask(new MainTaskModel(msg.task));
			if (isNew)
			{
				V_Model.F_GetNewTask(msg.task.modelId);
			}
		}

		private void ResDailyTaskChange(Message pMsg)
		{
			ResDailyTaskChangeMessage msg = (ResDailyTaskChangeMessage)pMsg;
			// Stored with pOver false, unlike the list and last-task replies, which pass true.
			SetDaily(MakeDaily(msg.type, msg.info, msg.dailyTaskAcceptedCount, msg.ring, msg.currIndexInRing, msg.hasExtraReward), false);
		}

		private void ResDailyTaskLast(Message pMsg)
		{
			ResDailyTaskLastMessage msg = (ResDailyTaskLastMessage)pMsg;
			DailyTaskModel model = MakeDaily(msg.type, msg.info, msg.dailyTaskAcceptedCount, msg.ring, msg.currIndexInRing, msg.hasExtraReward);
			// The extra money reward is set on the new record before SetDaily stores it.
			model.V_ExtraMoneyReward = msg.extraDailyReward;
			SetDaily(model, true);
		}

		/// <summary>
		/// Branch tasks the player may take: shown on the tracker as not yet accepted.
		/// </summary>
		private void ResTaskCanAccept(Message pMsg)
		{
			ResTaskCanAcceptMessage msg = (ResTaskCanAcceptMessage)pMsg;
			for (int i = 0; i < msg.canAcceptBranchList.Count; i++)
			{
				int id = msg.canAcceptBranchList[i];
				// Ids the model already holds are skipped; the rest become stubs with only modelId
				// set and V_bAccept false, so a run on one of them heads for its NPC.
				if (V_Model.F_HasTask(id))
				{
					continue;
				}
				MainTaskInfo info = new MainTaskInfo();
				info.modelId = id;
				MainTaskModel model = new MainTaskModel(info);
				model.V_bAccept = false;
				AddTask(model);
			}
		}

		private void ResGiveUpTask(Message pMsg)
		{
			ResGiveUpTaskMessage msg = (ResGiveUpTaskMessage)pMsg;
			// A guild give-up clears the guild record and returns, so the current-run check below
			// is not reached for it.
			if (msg.type == GuildType)
			{
				V_Model.F_CleanGuildTaskInfo();
				return;
			}
			switch (V_Model.F_GetTaskPayType(msg.taskId))
			{
				case EM_TaskPayType.DailyTask:
					DailyTaskModel old = V_Model.V_DailyTaskModel;
					// The daily slot is replaced by a record without a task that keeps the
					// accepted count and extra reward flag, with ring and index reset to 0.
					SetDaily(MakeDaily(DailyType, null, old.V_DailyTaskAcceptCount, 0, 0, old.V_HasExtraReward), true);
					break;
				case EM_TaskPayType.BranchTask:
					V_Model.F_FinshBranchTask(msg.taskId);
					break;
			}
			// A run pointed at the given-up task is cleared.
			if (V_Model.V_CurTask.V_TaskId == msg.taskId)
			{
				V_Model.V_CurTask.F_Clear();
			}
		}

		private void ResDailyClearCd(Message pMsg)
		{
			ResDailyClearCdMessage msg = (ResDailyClearCdMessage)pMsg;
			if (msg.type == GuildType)
			{
				// A cleared cooldown sets the count to 0 for the kind the reply names.
				V_Model.F_SetGuildCDNum(0);
			}
			else
			{
				V_Model.F_SetDailyCDNum(0);
			}
		}

		private void ResDailyExtraReceive(Message pMsg)
		{
			ResDailyExtraReceiveMessage msg = (ResDailyExtraReceiveMessage)pMsg;
			if (msg.type == GuildType)
			{
				V_Model.F_SetGuildHasExtraReward(false);
			}
			else
			{
				V_Model.F_SetDailyHasExtraReward(false);
			}
		}

		private void ResQuestRandomX(Message pMsg)
		{
			ResQuestRandomXMessage msg = (ResQuestRandomXMessage)pMsg;
			V_Model.F_RandomReward(msg.type == GuildType, msg.randomX);
		}

		private void ResStartGather(Message pMsg)
		{
			ResStartGatherMessage msg = (ResStartGatherMessage)pMsg;
			// Gathering by other players, or any such reply before the user model exists, is
			// ignored.
			if (BattleMgr.GetInstance().V_UserModel == null || msg.playerId != BattleMgr.GetInstance().V_UserModel.V_ID)
			{
				return;
			}
			CollectObj obj = null;
			MainTaskModel task = V_Model.F_GetMainTypeTask(msg.taskModelId);
			if (task != null)
			{
				CollectModel collect = task.F_GetNeedCollectGood();
				if (collect != null)
				{
					obj = collect.F_GetCollectObj();
				}
			}
			// When no task or collect object is found, a new CollectObj still carries the duration
			// to F_StartGather.
			if (obj == null)
			{
				obj = new CollectObj();
			}
			// needDuration is divided by 1000: 2500 gives 2.5.
			obj.v_CollectTime = msg.needDuration / 1000f;
			V_Model.F_StartGather(msg.target, msg.taskModelId, obj, task == null ? string.Empty : task.F_GetTaskName());
		}

		private void ResStopGather(Message pMsg)
		{
			ResStopGatherMessage msg = (ResStopGatherMessage)pMsg;
			if (BattleMgr.GetInstance().V_UserModel != null && msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
			{
				// Only success 1 counts as success; any other value stops the gather as failed.
				V_Model.F_StopGather(msg.success == 1);
			}
		}

		#endregion

		#region send

		public void F_AcceptTask(MainTaskModel pTask)
		{
			if (pTask == null || pTask.V_bAccept)
			{
				return;
			}
			ReqTaskAcceptMessage msg = new ReqTaskAcceptMessage();
			msg.taskId = pTask.V_ModelId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Hands in a main-kind task once; pDouble asks for the doubled reward.
		/// </summary>
		public void F_DeliverTask(MainTaskModel pTask, bool pDouble = false)
		{
			if (pTask == null || pTask.V_bDeliver)
			{
				return;
			}
			// Marked before sending so further calls send nothing while the reply is pending; for
			// main kinds ResTaskFinish then removes the task.
			pTask.V_bDeliver = true;
			ReqTaskFinishMessage msg = new ReqTaskFinishMessage();
			// The pay type enum goes out as its byte value.
			msg.type = (byte)pTask.V_TaskPayType;
			msg.taskId = pTask.V_ModelId;
			msg.isDoubleRewards = (byte)(pDouble ? 1 : 0);
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Hands in the daily or guild task; pItems are the bag ids of items a submit task asks for.
		/// </summary>
		public void F_DeliverDailyTask(DailyTaskModel pTask, List<long> pItems = null)
		{
			// A record without a task (V_bInit false) or one already handed in sends nothing;
			// ResTaskFinish clears V_bDeliver again.
			if (pTask == null || !pTask.V_bInit || pTask.V_bDeliver)
			{
				return;
			}
			pTask.V_bDeliver = true;
			ReqTaskFinishMessage msg = new ReqTaskFinishMessage();
			msg.type = pTask.V_bGuildTask ? GuildType : DailyType;
			msg.taskId = pTask.V_ModelId;
			if (pItems != null)
			{
				msg.items.AddRange(pItems);
			}
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqDailyClearCdMessage(bool pGuild)
		{
			ReqDailyClearCdMessage msg = new ReqDailyClearCdMessage();
			msg.type = pGuild ? GuildType : DailyType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqDailyExtraReceiveMessage(bool pGuild)
		{
			ReqDailyExtraReceiveMessage msg = new ReqDailyExtraReceiveMessage();
			msg.type = pGuild ? GuildType : DailyType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Finishes a task at once for gold; the server checks and takes the gold.
		/// </summary>
		public void F_ReqQuickFinishMessage(int pType, int pTaskId)
		{
			ReqQuickFinishMessage msg = new ReqQuickFinishMessage();
			msg.type = (byte)pType;
			msg.taskId = pTaskId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqGiveUpTaskMessage(int pTaskId, int pType)
		{
			ReqGiveUpTaskMessage msg = new ReqGiveUpTaskMessage();
			msg.taskId = pTaskId;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqStartGatherMessage(long pNpcId, int pTaskModelId)
		{
			ReqStartGatherMessage msg = new ReqStartGatherMessage();
			msg.npcId = pNpcId;
			msg.taskModelId = pTaskModelId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		#endregion

		#region run

		/// <summary>
		/// Stops the current run when it may be broken (the NPC dialog closed).
		/// </summary>
		public void F_BreakCurTask()
		{
			if (V_Model.V_CurTask.v_bCanBreak)
			{
				V_Model.V_CurTask.F_Clear();
			}
		}

		/// <summary>
		/// Opens a window after the task model's delay (V_NextWinDelayTime), so it shows after the
		/// scene settles.
		/// </summary>
		public void F_DelayOpenWin(EM_WinType pWinType)
		{
			// V_NextWinId is reset at once, while the window type is captured by the callback and
			// shown when the timer fires after V_NextWinDelayTime.
			V_Model.V_NextWinId = EM_WinType.None;
			TimerHeap.AddTimer(V_Model.V_NextWinDelayTime, 0, () =>
			{
				UIManager.GetInstance().F_ShowWin(pWinType, false, null, false, false, false);
			});
		}

		public void F_ShoeGuide(bool pShow, int pTaskId)
		{
			V_Model.F_ShowShoeGuide(pShow, pTaskId);
		}

		/// <summary>
		/// Runs a task: makes it the current task and sends the player to what it waits for — the
		/// accept or hand-in NPC, or the target map point. pPath false only targets the task;
		/// pAutoFight starts auto fight on arrival at a kill target. Returns false when the task is
		/// not held.
		/// </summary>
		public bool F_RunTask(EM_TaskPayType pPayType, int pTaskId, bool pPath = true, bool pAutoFight = true, bool pShoe = false, bool pWalk = false, bool pFromClick = false)
		{
			TargetTask cur = V_Model.V_CurTask;
			// Cleared first so nothing of the previous run carries over; each failure path clears
			// again, so no half-set run is left.
			cur.F_Clear();
			cur.m_TaskPayType = pPayType;
			int npcId = 0;
			int mapId = 0;
			int x = 0;
			int y = 0;
			switch (pPayType)
			{
				case EM_TaskPayType.DailyTask:
				case EM_TaskPayType.GuildTask:
					DailyTaskModel daily = pPayType == EM_TaskPayType.DailyTask ? V_Model.V_DailyTaskModel : V_Model.V_GuildTaskModel;
					if (!daily.V_bInit || daily.V_ModelId != pTaskId)
					{
						cur.F_Clear();
						return false;
					}
					if (pPayType == EM_TaskPayType.DailyTask)
					{
						cur.m_DailyTaskModel = daily;
					}
					else
					{
						cur.m_GuildTaskModel = daily;
					}
					// A finished action or a dialogue task leads to the record's NPC; any other
					// daily kind leads to the map point in its config, and a collect kind flags
					// the run as collecting.
					if (daily.V_FinshAction || daily.V_TaskType == EM_DailyTaskType.Dialogue)
					{
						npcId = daily.V_NpcId;
					}
					else
					{
						mapId = daily.V_Config.q_map;
						x = daily.V_Config.q_x;
						y = daily.V_Config.q_y;
						cur.V_bCollect = daily.V_TaskType == EM_DailyTaskType.Collect;
					}
					break;
				default:
					// A guide task (a festival exchange too) is kept in the guide list, which F_GetMainTypeTask does not search.
					MainTaskModel task = pPayType == EM_TaskPayType.GuideTask || pPayType == EM_TaskPayType.FestivalExchangeTask ? V_Model.F_GetGuideModelById(pTaskId) : V_Model.F_GetMainTypeTask(pTaskId);
					if (task == null || task.V_TaskConfig == null)
					{
						cur.F_Clear();
						return false;
					}
					cur.m_MainTaskModel = task;
					// Unaccepted, finished and dialogue tasks lead to the current NPC. A collect
					// task leads to its collect object's map point; with no object, mapId stays 0,
					// so the run is set but the user does not move. Any other kind also leads to
					// the NPC.
					if (!task.V_bAccept || task.V_FinshAction || task.V_TaskType == EM_TaskType.Dialogue)
					{
						npcId = task.V_CurNpcId;
					}
					else if (task.V_TaskType == EM_TaskType.Collect)
					{
						cur.V_bCollect = true;
						CollectModel collect = task.F_GetNeedCollectGood();
						CollectObj obj = collect == null ? null : collect.F_GetCollectObj();
						if (obj != null)
						{
							mapId = obj.m_MapId;
							x = obj.v_iPosX;
							y = obj.v_iPosY;
						}
					}
					else
					{
						npcId = task.V_CurNpcId;
					}
					break;
			}
			// An NPC goal takes precedence and makes the run a Deliver run; without one the run
			// waits to pick or kill.
			if (npcId > 0)
			{
				cur.m_TaskLogicType = TaskLogicType.Deliver;
				if (pPath)
				{
					GoToNpc(npcId);
				}
				return true;
			}
			cur.m_TaskLogicType = cur.V_bCollect ? TaskLogicType.WaitPick : TaskLogicType.KillMonster;
			if (pPath && mapId > 0)
			{
				// Auto fight is never asked for on a collect run.
				GoToPoint(mapId, x, y, pAutoFight && !cur.V_bCollect);
			}
			return true;
		}

		/// <summary>
		/// The user talks to an npc: the task the current run holds there, else the npc's first task
		/// (F_GetNpcTask, then its daily and guild task), becomes the current task and the task
		/// dialog (TaskDeliver) opens on it. False when the npc has no task for the user.
		/// </summary>
		public bool F_TalkTaskNpc(CNpc pNpc)
		{
			TargetTask cur = V_Model.V_CurTask;
			bool held = false;
			// The current run counts only if it is a Deliver run whose NPC is this one, checked on
			// the record of its pay kind.
			if (cur.m_TaskLogicType == TaskLogicType.Deliver)
			{
				switch (cur.m_TaskPayType)
				{
					case EM_TaskPayType.DailyTask:
						held = cur.m_DailyTaskModel != null && cur.m_DailyTaskModel.V_NpcId == pNpc.q_id;
						break;
					case EM_TaskPayType.GuildTask:
						held = cur.m_GuildTaskModel != null && cur.m_GuildTaskModel.V_NpcId == pNpc.q_id;
						break;
					default:
						held = cur.m_MainTaskModel != null && cur.m_MainTaskModel.V_CurNpcId == pNpc.q_id;
						break;
				}
			}
			if (!held)
			{
				List<MainTaskModel> tasks = V_Model.F_GetNpcTask(pNpc.q_id);
				DailyTaskModel daily = V_Model.F_GetNpcDailyTask(pNpc);
				DailyTaskModel guild = V_Model.F_GetNpcGuildTask(pNpc);
				// Otherwise the first main-kind task at the NPC comes first, then the daily, then
				// the guild task; F_RunTask gets pPath false, so no path is started.
				if (tasks.Count > 0)
				{
					held = F_RunTask(V_Model.F_GetTaskPayType(tasks[0].V_ModelId), tasks[0].V_ModelId, false);
				}
				else if (daily != null)
				{
					held = F_RunTask(EM_TaskPayType.DailyTask, daily.V_ModelId, false);
				}
				else if (guild != null)
				{
					held = F_RunTask(EM_TaskPayType.GuildTask, guild.V_ModelId, false);
				}
			}
			if (held)
			{
				// The dialog opens only when a task was set as the current run.
				UIManager.GetInstance().F_ShowWin(EM_WinType.TaskDeliver);
			}
			return held;
		}

		private void GoToNpc(int pNpcId)
		{
			CNpc npc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(pNpcId);
			// Without the NPC's config or the user's view nothing happens, and the current run
			// stays set.
			if (npc == null || BattleMgr.GetInstance().V_AllViewMgr == null || BattleMgr.GetInstance().V_AllViewMgr.V_UserView == null)
			{
				return;
			}
			var userView = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
			// The selection is cleared and the NPC's id stored as the trace id before moving.
			userView.F_EntitySelected(null, true);
			userView.F_SetTraceNpcId(npc.q_id);
			Vector3 pos = MU.Entity.EntityPos.F_Grid2World(npc.q_x, npc.q_y);
			userView.F_JumpMapMove(npc.q_map, pos, 3, delegate
			{
				// Selecting the NPC on arrival opens its dialog (the accept / hand-in window).
				long traceId = userView.F_GetTraceNpcId();
				// The trace id is read when the callback runs, so it is the one stored at arrival;
				// it is cast to int to look up the NPC view by model id, and nothing is selected
				// when that NPC has no view.
				EntityView.EntityView target = BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId((int)traceId);
				if (target != null)
				{
					userView.F_EntitySelected(target, true);
				}
			});
		}

		private void GoToPoint(int pMapId, int pX, int pY, bool pAutoFight)
		{
			if (BattleMgr.GetInstance().V_AllViewMgr == null || BattleMgr.GetInstance().V_AllViewMgr.V_UserView == null)
			{
				return;
			}
			// Auto fight is switched off before the move and switched on again only in the arrival
			// callback, and only when pAutoFight is set.
			BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
			Vector3 pos = MU.Entity.EntityPos.F_Grid2World(pX, pY);
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_JumpMapMove(pMapId, pos, 3, delegate
			{
				if (pAutoFight)
				{
					BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
				}
			});
		}

		#endregion
	}
}
