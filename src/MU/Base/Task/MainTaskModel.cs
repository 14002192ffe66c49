using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.Base.Task
{
	/// <summary>
	/// A monster a task still has to kill: model id, kills so far and kills needed.
	/// </summary>
	public class KillMonsterModel
	{
		public int m_iMondelId;
		public int m_iNum;
		public int m_iNeedNum;
	}

	/// <summary>
	/// An item a task still has to collect: model id, count so far and count needed.
	/// </summary>
	public class GetItemModel
	{
		public int v_iModelid;
		public int v_iNum;
		public int v_iNeedNum;
	}

	/// <summary>
	/// One main, branch, trans or guide task (MainTaskInfo from the server joined to its q_task_main
	/// row). A task listed by the server is accepted; a branch task the server only offers
	/// (ResTaskCanAcceptMessage) is not yet accepted. isFinshAction 1 means the task's action is
	/// done and it waits to be handed in at its end NPC. Rows built with null stand for the daily and
	/// guild rows of the tracker (TaskLeadView).
	/// </summary>
	public class MainTaskModel
	{
		private MainTaskInfo m_Info;
		private CTaskMain m_Config;
		private TaskGuideModel m_TaskGuideModel = new TaskGuideModel();
		private List<BreakLead> m_BreakGuide = new List<BreakLead>();

		public MainTaskModel(MainTaskInfo pInfo)
		{
			V_iOrder = -1;
			V_LevelArea = -1;
			V_bShowLead = true;
			V_bAccept = true;
			V_TaskType = EM_TaskType.None;
			m_Info = pInfo;
			if (pInfo == null)
			{
				return;
			}
			V_ModelId = pInfo.modelId;
			V_FinshAction = pInfo.isFinshAction == 1;
			m_Config = DBMgr.GetInstance().V_TaskConfigDB.F_GetMainTaskInfoById(pInfo.modelId);
			if (m_Config != null)
			{
				V_TaskType = (EM_TaskType)m_Config.q_finsh_type;
				V_TaskLevel = m_Config.q_task_level;
				InitGuide();
			}
			V_bCanAccept = CheckCanAccept();
		}

		public MainTaskInfo V_Info { get { return m_Info; } }

		public int V_ModelId { get; set; }

		public CTaskMain V_TaskConfig { get { return m_Config; } }

		public EM_TaskType V_TaskType { get; set; }

		public EM_TaskPayType V_TaskPayType { get; set; }

		/// <summary>
		/// The task's action is done; it waits to be handed in.
		/// </summary>
		public bool V_FinshAction { get; set; }

		/// <summary>
		/// Accepted (listed by the server) rather than only offered.
		/// </summary>
		public bool V_bAccept { get; set; }

		/// <summary>
		/// The player's level reaches the task's accept level (q_accept_needmingrade).
		/// </summary>
		public bool V_bCanAccept { get; set; }

		/// <summary>
		/// Set when the hand-in request went out, so the task is not handed in twice.
		/// </summary>
		public bool V_bDeliver { get; set; }

		public bool V_bShowLead { get; set; }

		/// <summary>
		/// Tracker order; -1 until TaskModel gives the task a place.
		/// </summary>
		public int V_iOrder { get; set; }

		public int V_TaskLevel { get; set; }

		/// <summary>
		/// Level band TaskModel sorts branch tasks into (0..3, -1 unsorted).
		/// </summary>
		public int V_LevelArea { get; set; }

		public TaskGuideModel V_TaskGuideModel
		{
			get { return m_TaskGuideModel; }
			set { m_TaskGuideModel = value; }
		}

		public List<BreakLead> V_BreakGuide { get { return m_BreakGuide; } }

		/// <summary>
		/// The NPC the player goes to: the accept NPC before acceptance, the end NPC after.
		/// </summary>
		public int V_CurNpcId
		{
			get
			{
				if (m_Config == null)
				{
					return 0;
				}
				return V_bAccept ? m_Config.q_endnpc : m_Config.q_accept_npc;
			}
		}

		private bool CheckCanAccept()
		{
			if (m_Config == null)
			{
				return false;
			}
			if (BattleMgr.GetInstance().V_UserModel == null)
			{
				return true;
			}
			return BattleMgr.GetInstance().V_UserModel.V_Level >= m_Config.q_accept_needmingrade;
		}

		/// <summary>
		/// Re-checks the accept level (after a level-up); true when the answer changed, so the caller
		/// re-sorts. pShowLead also puts a task that became acceptable back on the tracker.
		/// </summary>
		public bool F_CanAccept(bool pShowLead)
		{
			bool can = CheckCanAccept();
			if (can == V_bCanAccept)
			{
				return false;
			}
			V_bCanAccept = can;
			if (can && pShowLead)
			{
				V_bShowLead = true;
			}
			return true;
		}

		public void F_RefreshAccept()
		{
			V_bCanAccept = CheckCanAccept();
			// The break hints show while the task is neither held nor acceptable.
			for (int i = 0; i < m_BreakGuide.Count; i++)
			{
				m_BreakGuide[i].v_bShow = !V_bAccept && !V_bCanAccept;
			}
		}

		/// <summary>
		/// The server sent the task again: true when anything the player sees differs.
		/// </summary>
		public bool F_bChange(MainTaskModel pNew)
		{
			if (pNew == null)
			{
				return false;
			}
			if (pNew.V_ModelId != V_ModelId || pNew.V_FinshAction != V_FinshAction || pNew.V_bAccept != V_bAccept
				|| pNew.V_bCanAccept != V_bCanAccept)
			{
				return true;
			}
			if (m_Info == null || pNew.m_Info == null)
			{
				return m_Info != pNew.m_Info;
			}
			return !SameProgress(m_Info.permiseMonster, pNew.m_Info.permiseMonster)
				|| !SameProgress(m_Info.permiseGoods, pNew.m_Info.permiseGoods)
				|| !SameProgress(m_Info.permiseQiangHua, pNew.m_Info.permiseQiangHua)
				|| !SameProgress(m_Info.permiseOthers, pNew.m_Info.permiseOthers)
				|| !SameProgress(m_Info.permiseWear, pNew.m_Info.permiseWear);
		}

		private static bool SameProgress(List<TaskAttribute> a, List<TaskAttribute> b)
		{
			if (a.Count != b.Count)
			{
				return false;
			}
			for (int i = 0; i < a.Count; i++)
			{
				if (a[i].model != b[i].model || a[i].num != b[i].num)
				{
					return false;
				}
			}
			return true;
		}

		private void InitGuide()
		{
			// q_guide / q_guide_taskfinish are "guideType_text"; an empty column means no arrow.
			string[] guide = Split(m_Config.q_guide);
			if (guide != null)
			{
				int.TryParse(guide[0], out m_TaskGuideModel.v_GuideType);
				m_TaskGuideModel.v_GuideText = guide.Length > 1 ? guide[1] : string.Empty;
			}
			string[] finish = Split(m_Config.q_guide_taskfinish);
			if (finish != null)
			{
				int.TryParse(finish[0], out m_TaskGuideModel.v_FinishGuideType);
				m_TaskGuideModel.v_FinishGuideText = finish.Length > 1 ? finish[1] : string.Empty;
			}
			// q_break_guide: ';'-separated "buttonType_winType_pageId_indexId_buttonName" entries,
			// shown while the task waits for a condition (F_RefreshAccept).
			m_BreakGuide = BreakLead.F_Parse(m_Config.q_break_guide, !V_bAccept && !V_bCanAccept);
		}

		private static string[] Split(string str)
		{
			if (string.IsNullOrEmpty(str) || str == "0")
			{
				return null;
			}
			return str.Split('_');
		}

		/// <summary>
		/// Whether the guide arrow shows: the task has a guide and its current step is not done.
		/// </summary>
		public bool F_GetGuide()
		{
			return m_Config != null && !string.IsNullOrEmpty(m_Config.q_guide) && m_Config.q_guide != "0" && !V_FinshAction;
		}

		/// <summary>
		/// Whether the hand-in arrow shows once the action is done.
		/// </summary>
		public bool F_GetFinishGuide()
		{
			return m_Config != null && V_FinshAction && !string.IsNullOrEmpty(m_Config.q_guide_taskfinish) && m_Config.q_guide_taskfinish != "0";
		}

		/// <summary>
		/// The flying-shoe (teleport) button shows for an accepted task whose target lies on a map.
		/// </summary>
		public bool F_ShowShoe()
		{
			if (m_Config == null || !V_bAccept)
			{
				return false;
			}
			if (V_FinshAction || V_TaskType == EM_TaskType.Dialogue)
			{
				return m_Config.q_endnpc > 0;
			}
			return m_Config.q_bool_Pathfinding > 0 || m_Config.q_endnpc > 0;
		}

		public KillMonsterModel F_GetNeedKillMonster()
		{
			if (m_Info == null || m_Config == null || V_FinshAction)
			{
				return null;
			}
			// q_end_need_killmonster is "monsterModelId_count[;...]"; progress comes in permiseMonster.
			ItemInfo[] need = TaskStrParser.F_GetItemList(m_Config.q_end_need_killmonster);
			if (need == null)
			{
				return null;
			}
			for (int i = 0; i < need.Length; i++)
			{
				int done = Progress(m_Info.permiseMonster, need[i].itemModelId);
				if (done < need[i].num)
				{
					KillMonsterModel model = new KillMonsterModel();
					model.m_iMondelId = need[i].itemModelId;
					model.m_iNum = done;
					model.m_iNeedNum = (int)need[i].num;
					return model;
				}
			}
			return null;
		}

		public GetItemModel F_GetNeedGetItem()
		{
			if (m_Info == null || m_Config == null || V_FinshAction)
			{
				return null;
			}
			ItemInfo[] need = TaskStrParser.F_GetItemList(m_Config.q_end_need_goods);
			if (need == null)
			{
				return null;
			}
			for (int i = 0; i < need.Length; i++)
			{
				int done = Progress(m_Info.permiseGoods, need[i].itemModelId);
				if (done < need[i].num)
				{
					GetItemModel model = new GetItemModel();
					model.v_iModelid = need[i].itemModelId;
					model.v_iNum = done;
					model.v_iNeedNum = (int)need[i].num;
					return model;
				}
			}
			return null;
		}

		private static int Progress(List<TaskAttribute> list, int model)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].model == model)
				{
					return list[i].num;
				}
			}
			return 0;
		}

		public DungeonFinishModel F_DungeonFinishModel()
		{
			DungeonFinishModel model = new DungeonFinishModel();
			if (m_Config != null)
			{
				model.F_Init(m_Config.q_condition);
			}
			return model;
		}

		public DungeonLevelModel F_DungeonLevelModel()
		{
			DungeonLevelModel model = new DungeonLevelModel();
			if (m_Config != null)
			{
				model.F_Init(m_Config.q_condition);
			}
			return model;
		}

		public string F_GetTaskName()
		{
			return m_Config == null ? string.Empty : m_Config.q_name;
		}

		/// <summary>
		/// Tracker name: the kind of task (main, branch, ...) in its colour, then the name.
		/// </summary>
		public string F_GetLeadMainTaskName()
		{
			if (m_Config == null)
			{
				return string.Empty;
			}
			string kind;
			switch (V_TaskPayType)
			{
				case EM_TaskPayType.BranchTask: kind = TaskText.v_ZhiXian; break;
				case EM_TaskPayType.TransTask: kind = TaskText.v_ZhuanZhi; break;
				case EM_TaskPayType.HideTask: kind = TaskText.v_YinCang; break;
				case EM_TaskPayType.GuideTask: kind = TaskText.v_YinDao; break;
				default: kind = TaskText.v_ZhuXian; break;
			}
			return TaskStrParser.F_GetTaskNameColor(V_TaskPayType, V_LevelArea) + "[" + kind + "]" + m_Config.q_name + TaskText.v_ColorTextEnd;
		}

		/// <summary>
		/// What the tracker shows under the name: not yet acceptable / to accept / hand in, else the
		/// goal with its progress.
		/// </summary>
		public string F_GetLeadTaskTarget()
		{
			if (m_Config == null)
			{
				return string.Empty;
			}
			if (!V_bCanAccept)
			{
				return TaskText.v_DengJiWeiDaDao;
			}
			if (!V_bAccept)
			{
				return TaskText.v_KeJieQu;
			}
			if (V_FinshAction)
			{
				return TaskText.v_KeJiaoFu;
			}
			return F_GetTaskTarget(false);
		}

		/// <summary>
		/// The goal text; pDetail uses the long description (q_task_desc2) when the row has one.
		/// </summary>
		public string F_GetTaskTarget(bool pDetail)
		{
			if (m_Config == null)
			{
				return string.Empty;
			}
			string desc = pDetail && !string.IsNullOrEmpty(m_Config.q_task_desc2) ? m_Config.q_task_desc2 : m_Config.q_task_desc;
			desc = TaskStrParser.F_CorrectWrap(desc ?? string.Empty);
			KillMonsterModel kill = F_GetNeedKillMonster();
			if (kill != null)
			{
				return desc + "(" + kill.m_iNum + "/" + kill.m_iNeedNum + ")";
			}
			GetItemModel item = F_GetNeedGetItem();
			if (item != null)
			{
				return desc + "(" + item.v_iNum + "/" + item.v_iNeedNum + ")";
			}
			return desc;
		}

		/// <summary>
		/// The collect goal of a collect task (q_collection), null for other tasks or once done.
		/// </summary>
		public CollectModel F_GetNeedCollectGood()
		{
			if (m_Config == null || V_TaskType != EM_TaskType.Collect || V_FinshAction || string.IsNullOrEmpty(m_Config.q_collection))
			{
				return null;
			}
			CollectModel model = new CollectModel();
			model.F_Init(m_Config.q_collection);
			return model;
		}

		public string F_GetStartChat()
		{
			return m_Config == null ? string.Empty : TaskStrParser.F_CorrectWrap(m_Config.q_start_chat ?? string.Empty);
		}

		/// <summary>
		/// What the NPC says when the task is handed in (the task's plot text).
		/// </summary>
		public string F_GetAcceptChat()
		{
			return m_Config == null ? string.Empty : TaskStrParser.F_CorrectWrap(m_Config.q_plot_desc ?? string.Empty);
		}
	}
}
