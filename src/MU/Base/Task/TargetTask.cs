using MU.Define;

namespace MU.Base.Task
{
	/// <summary>
	/// The task the player is currently running (TaskNetLogic.F_RunTask): which kind it is, the model
	/// it points at, and what the run waits for (m_TaskLogicType). TaskModel repoints the model
	/// when the server replaces it (F_UpdateTargetTask).
	/// </summary>
	public class TargetTask
	{
		public EM_TaskPayType m_TaskPayType = EM_TaskPayType.None;
		public TaskLogicType m_TaskLogicType = TaskLogicType.Idle;
		public MainTaskModel m_MainTaskModel;
		public DailyTaskModel m_DailyTaskModel;
		public DailyTaskModel m_GuildTaskModel;

		/// <summary>
		/// Closing the NPC dialog may break the run (WinDeliverView sets this before F_BreakCurTask).
		/// </summary>
		public bool v_bCanBreak = false;

		/// <summary>
		/// The run is on its way to a collect point.
		/// </summary>
		public bool V_bCollect { get; set; }

		/// <summary>
		/// Model id of the task held, 0 when none.
		/// </summary>
		public int V_TaskId
		{
			get
			{
				switch (m_TaskPayType)
				{
					case EM_TaskPayType.DailyTask:
						return m_DailyTaskModel == null ? 0 : m_DailyTaskModel.V_ModelId;
					case EM_TaskPayType.GuildTask:
						return m_GuildTaskModel == null ? 0 : m_GuildTaskModel.V_ModelId;
					case EM_TaskPayType.None:
						return 0;
					default:
						return m_MainTaskModel == null ? 0 : m_MainTaskModel.V_ModelId;
				}
			}
		}

		public void F_Clear()
		{
			m_TaskPayType = EM_TaskPayType.None;
			m_TaskLogicType = TaskLogicType.Idle;
			m_MainTaskModel = null;
			m_DailyTaskModel = null;
			m_GuildTaskModel = null;
			v_bCanBreak = false;
			V_bCollect = false;
		}
	}
}
