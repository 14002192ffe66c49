using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.Base.Task
{
	/// <summary>
	/// The daily task (or, with bGuild, the guild task) the player holds: the server's DailyTaskInfo
	/// joined to its q_task_daily row, plus the day's counters from ResTaskList /
	/// ResDailyTaskChange / ResDailyTaskLast. Tasks come in rings of V_DaylyTaskNeedCount; after a
	/// ring the task waits out a cooldown (V_CD &gt; 0) that gold can clear.
	/// </summary>
	public class DailyTaskModel
	{
		private bool m_bGuildTask;
		private DailyTaskInfo m_Info;
		private CTaskDaily m_Config;
		private CNpc m_TaskNpc;
		private CTaskExtraRewards m_ExtraRewardConfig;
		private System.Collections.Generic.List<BreakLead> m_BreakGuide = new System.Collections.Generic.List<BreakLead>();
		private int m_Ring;
		private int m_IndexInRing;

		public DailyTaskModel(bool bGuild)
		{
			m_bGuildTask = bGuild;
			V_iOrder = -1;
		}

		/// <summary>
		/// Fills the model from one server record and the day's counters.
		/// </summary>
		public void F_Init(DailyTaskInfo pInfo, int pAcceptedCount, int pRing, int pIndexInRing, bool pHasExtraReward)
		{
			m_Info = pInfo;
			V_DailyTaskAcceptCount = pAcceptedCount;
			m_Ring = pRing;
			m_IndexInRing = pIndexInRing;
			V_HasExtraReward = pHasExtraReward;
			m_Config = null;
			m_TaskNpc = null;
			if (pInfo != null && pInfo.taskModelId > 0)
			{
				m_Config = DBMgr.GetInstance().V_TaskConfigDB.F_GetTaskDailyInfoById(pInfo.taskModelId);
				if (m_Config != null)
				{
					m_TaskNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(m_Config.q_npc_id);
				}
				V_CD = pInfo.cd;
			}
			F_RefreshBreak();
			if (BattleMgr.GetInstance().V_UserModel != null)
			{
				m_ExtraRewardConfig = DBMgr.GetInstance().V_TaskConfigDB.F_GetTaskExtraRewardsInfoByLevel(BattleMgr.GetInstance().V_UserModel.V_Level);
			}
		}

		/// <summary>
		/// Forgets the task and the day's counters (log-out, role change).
		/// </summary>
		public void F_Clear()
		{
			F_Init(null, 0, 0, 0, false);
			V_bDeliver = false;
			V_ExtraMoneyReward = 0;
			V_CD = 0;
			V_iOrder = -1;
		}

		public DailyTaskInfo V_Info { get { return m_Info; } }

		public bool V_bGuildTask { get { return m_bGuildTask; } }

		/// <summary>
		/// A task is held (the server sent a task model).
		/// </summary>
		public bool V_bInit { get { return m_Info != null && m_Info.taskModelId > 0 && m_Config != null; } }

		public int V_ModelId { get { return m_Info == null ? 0 : m_Info.taskModelId; } }

		public CTaskDaily V_Config { get { return m_Config; } }

		public CNpc V_TaskNpc { get { return m_TaskNpc; } }

		public int V_NpcId { get { return m_Config == null ? 0 : m_Config.q_npc_id; } }

		public EM_DailyTaskType V_TaskType
		{
			get { return m_Config == null ? EM_DailyTaskType.None : (EM_DailyTaskType)m_Config.q_task_type; }
		}

		/// <summary>
		/// The server marked the task's action finished.
		/// </summary>
		public bool V_FinshAction { get { return m_Info != null && m_Info.finished; } }

		public bool V_bDeliver { get; set; }

		public int V_iOrder { get; set; }

		public int V_DailyTaskAcceptCount { get; set; }

		/// <summary>
		/// Tasks in one ring: global 39 for daily tasks, 10 for guild tasks.
		/// </summary>
		public int V_DaylyTaskNeedCount
		{
			get
			{
				if (m_bGuildTask)
				{
					return MU.Task.TaskMgr.GetInstance().v_model.V_GuildCDCount;
				}
				return MU.Task.TaskMgr.GetInstance().v_model.V_DailyCDCount;
			}
		}

		/// <summary>
		/// Server time (seconds) the ring cooldown ends at; 0 when none (the task views count
		/// V_CD - BattleMgr.V_ServerTime down, ResDailyClearCd sets it to 0).
		/// </summary>
		public int V_CD { get; set; }

		/// <summary>
		/// The ring is done and its cooldown still runs.
		/// </summary>
		public bool V_OpenCD { get { return V_CD > BattleMgr.V_ServerTime; } }

		/// <summary>
		/// The guild task is open (the player has a guild task or counters for one).
		/// </summary>
		public bool V_bOpen { get { return V_bInit || V_DailyTaskAcceptCount > 0 || V_HasExtraReward; } }

		/// <summary>
		/// No task is held and none is left for today.
		/// </summary>
		public bool V_bOver { get { return !V_bInit && V_DailyTaskAcceptCount > 0 && !V_OpenCD; } }

		public bool V_HasExtraReward { get; set; }

		/// <summary>
		/// Gold of the extra (end of ring) reward, from ResDailyTaskLast.
		/// </summary>
		public int V_ExtraMoneyReward { get; set; }

		public CTaskExtraRewards V_ExtraRewardConfig { get { return m_ExtraRewardConfig; } }

		public long V_DailyExp { get { return m_Info == null ? 0 : m_Info.exp; } }

		public int V_DailyMoney { get { return m_Info == null ? 0 : m_Info.currency; } }

		/// <summary>
		/// The item reward (guild contribution for guild tasks).
		/// </summary>
		public ItemInfo V_Contribute
		{
			get
			{
				ItemInfo info = new ItemInfo();
				if (m_Info != null)
				{
					info.itemModelId = m_Info.itemModelId;
					info.num = m_Info.itemNum;
				}
				return info;
			}
		}

		/// <summary>
		/// Gold to finish the task at once.
		/// </summary>
		public int V_QuickOneFinshGlodNum { get { return m_Info == null ? 0 : m_Info.quickFinishCost; } }

		public System.Collections.Generic.List<BreakLead> V_BreakGuide { get { return m_BreakGuide; } }

		public void F_SetCDNum(int pCDNum)
		{
			V_CD = pCDNum;
		}

		public void F_SetExtraReward(bool pValue)
		{
			V_HasExtraReward = pValue;
		}

		/// <summary>
		/// True when the new record differs from the held one in anything shown.
		/// </summary>
		public bool F_bChange(DailyTaskModel pNew)
		{
			if (pNew == null)
			{
				return false;
			}
			if (m_Info == null || pNew.m_Info == null)
			{
				return m_Info != pNew.m_Info;
			}
			return pNew.V_ModelId != V_ModelId || pNew.m_Info.progress != m_Info.progress || pNew.V_FinshAction != V_FinshAction
				|| pNew.V_CD != V_CD || pNew.V_DailyTaskAcceptCount != V_DailyTaskAcceptCount || pNew.m_Ring != m_Ring
				|| pNew.V_HasExtraReward != V_HasExtraReward;
		}

		public void F_RefreshBreak()
		{
			// The hints show until the day's action is done.
			m_BreakGuide = BreakLead.F_Parse(m_Config == null ? null : m_Config.q_break_guide, !V_FinshAction);
		}

		/// <summary>
		/// The teleport button shows while a task with a target map is held.
		/// </summary>
		public bool F_ShowShoe()
		{
			return V_bInit && !V_OpenCD && (m_Config.q_map > 0 || m_Config.q_npc_id > 0);
		}

		/// <summary>
		/// A kill task of this monster is running, so its kill tips show.
		/// </summary>
		public bool F_ShowKillMonsterTips(int iMonsterId)
		{
			return V_bInit && !V_FinshAction && V_TaskType == EM_DailyTaskType.KillMonster && m_Config.q_monster == iMonsterId;
		}

		public string F_GetDailyKillNum()
		{
			if (!V_bInit)
			{
				return string.Empty;
			}
			return TaskStrParser.F_GetMonsterLastNum(m_Info.progress, m_Config.q_end_needkillmonster);
		}

		public string F_GetDailyRing()
		{
			return TaskText.v_Di + m_Ring + TaskText.v_Huan;
		}

		public string F_GetDailyAcceptedCount()
		{
			return V_DailyTaskAcceptCount + "/" + V_DaylyTaskNeedCount;
		}

		public string F_GetDailyExp()
		{
			return V_DailyExp.ToString();
		}

		public string F_GetDailyGold()
		{
			return V_DailyMoney.ToString();
		}

		public string F_GetContribute()
		{
			return m_Info == null ? "0" : m_Info.itemNum.ToString();
		}

		public string F_GetDailyTitle()
		{
			return TaskText.v_RiChangRenWu;
		}

		public string F_GetGuildTitle()
		{
			return TaskText.v_ZhanMengRenWu;
		}

		public string F_GetTaskDailyTarget()
		{
			if (!V_bInit)
			{
				return string.Empty;
			}
			string desc = TaskStrParser.F_CorrectWrap(m_Config.q_take_despic ?? string.Empty);
			if (V_TaskType == EM_DailyTaskType.KillMonster)
			{
				desc += "(" + m_Info.progress + "/" + m_Config.q_end_needkillmonster + ")";
			}
			return desc;
		}

		public string F_GetLeadDailyTaskName()
		{
			return TaskStrParser.F_GetTaskNameColor(EM_TaskPayType.DailyTask, 0) + "[" + TaskText.v_RiChang + "]" + F_GetDailyRing() + TaskText.v_ColorTextEnd;
		}

		public string F_GetLeadGuildTaskName()
		{
			return TaskStrParser.F_GetTaskNameColor(EM_TaskPayType.GuildTask, 0) + "[" + TaskText.v_ZhanMeng + "]" + F_GetDailyRing() + TaskText.v_ColorTextEnd;
		}

		/// <summary>
		/// Tracker line: cooldown, hand in, or the goal with its progress.
		/// </summary>
		public string F_GetLeadDaylyTaskDes()
		{
			if (V_OpenCD)
			{
				int left = V_CD - BattleMgr.V_ServerTime;
				return TaskStrParser.F_GetDailyCDTime(left / 3600, left % 3600 / 60, left % 60);
			}
			if (V_HasExtraReward && !V_bInit)
			{
				return TaskText.v_EWaiJiangLi;
			}
			if (V_FinshAction)
			{
				return TaskText.v_KeJiaoFu;
			}
			return F_GetTaskDailyTarget();
		}

		public string F_GetDeliverDailyTaskName()
		{
			return TaskText.v_RiChangRenWu + F_GetDailyRing();
		}

		public string F_GetDeliverGuildTaskName()
		{
			return TaskText.v_ZhanMengRenWu + F_GetDailyRing();
		}

		public string F_GetDaylyTaskNpcChat()
		{
			return m_Config == null ? string.Empty : TaskStrParser.F_CorrectWrap(m_Config.q_start_chat ?? string.Empty);
		}
	}
}
