/*
 * Death state of the entity state machine: entering plays the death animation, each process tick
 * polls its progress, and at 90% the view is told it ended, which also unlocks monster state
 * changes.
 */
using MU.Define;
using MU.Data.Net;
using MU.Data;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
namespace MU.StateMachine
{
	public class StateDead: StateBase
	{
		private bool m_IsPlayerEnd = false;
		public StateDead ()
		{
		}

		public override bool F_IsCanChange (EM_ActionState pNextAction)
		{
			//怪物部分，如果死亡动画没有播放的话，不允许设置任何动作
			if (m_Machine.F_GetMachineView().F_GetType() == EM_EntityType.Monster)
			{
				// Until the death animation ends, a monster may only re-enter Dead.
				if (!m_IsPlayerEnd)
				{
					if (pNextAction == EM_ActionState.Dead)
					{
						return true;
					}
					else
					{
						return false;
					}
					
				}
			}
			else if (m_EntityInfo.V_Type == EM_EntityType.Player || m_EntityInfo.V_Type == EM_EntityType.User)
			{

				// Players and users ignore hit reactions while dead.
				if (pNextAction == EM_ActionState.Hit)
				{
					return false;
				}

			}
			return true;
		}

		public override bool F_Enter (string pActionName = "")
		{
			m_IsPlayerEnd = false;
			m_Machine.V_StateBit.F_RestAllControlValue();
			//设置动作状态
			string pAnimId = string.Empty;
			if (!string.IsNullOrEmpty(pActionName))
			{
				pAnimId = pActionName;
			}
			else
			{
				pAnimId = "dead";
			}
			//此处不需要添加回调,播放完成后立即发送请求
			return m_Machine.F_PlayStateAnim(pAnimId, null, pAnimId);
		}

		public override void F_Process ()
		{
			//其他角色死亡流程，以动作播放到90%为结束
			if (!m_IsPlayerEnd)
			{
				// Checked every tick; the flag makes the view callback fire once.
				if (m_Machine.F_GetCurAnimPlayNormalizedTime() > 0.9)
				{
					m_IsPlayerEnd = true;
					m_Machine.F_GetMachineView().F_OnDeadAnimPlayEnd();
				}
			}
		}

		public override void F_Exit ()
		{
			// Leaving before the 90% point only logs; the flag is then set so later checks see the
			// state finished.
			if (!m_IsPlayerEnd)
			{
				Debuger.LogWarning("死亡动画没有播放完成，就要离开");
			}
			m_IsPlayerEnd = true;
		}

		public override void F_CheckAttributeChange ()
		{
			
		}

	}
}
