/*
 * Passes each new-task event from the task model to the owning UserEudemonTalk as an int task
 * argument once F_SetOwner has been called; events that arrive before that, or that carry no
 * arguments, are dropped.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Define;

namespace MU.UI.EudemonTalk
{
	public class EudemonTaskTriggerView : View
	{
		private UserEudemonTalk m_Owner;

		private void Start()
		{
			Init(MU.Task.TaskMgr.GetInstance().v_model);
			BindModel(EM_TaskModel.ResGetNewTask, OnGetNewTask);
		}

		public void F_SetOwner(UserEudemonTalk owner)
		{
			m_Owner = owner;
		}

		private void OnGetNewTask(params object[] args)
		{
			if (m_Owner != null && args.Length > 0)
			{
				m_Owner.F_OnTaskChange((int)args[0]);
			}
		}
	}
}
