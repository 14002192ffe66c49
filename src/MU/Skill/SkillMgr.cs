using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using MU.CoolDown;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle.Logic;
using MU.Scence.Plot;
using UnityEngine;

namespace MU.Skill
{
	/// <summary>
	/// The user's skills and their use: a skill is played on the user's view at its target
	/// (the selected entity) and the attack request goes to the server, which answers with the
	/// attack result.
	/// </summary>
	public class SkillMgr
	{
		private static SkillMgr m_Instance;
		public SkillModel V_SkillModel = new SkillModel();

		/// <summary>
		/// The skill requests and the skill, shortcut and genius replies.
		/// </summary>
		public SkillNetLogic V_SkillLogic = new SkillNetLogic();

		/// <summary>
		/// Skills learned during a plot, announced once a window that shows skills opens.
		/// </summary>
		private List<CSkillItem> m_DelaySkills = new List<CSkillItem>();

		/// <summary>
		/// True while the sheep-surgery cast tip is shown.
		/// </summary>
		private bool m_SheepTipShown;

		public static SkillMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillMgr();
			}
			return m_Instance;
		}

		private SkillMgr()
		{
			V_SkillLogic.F_InitEvent();
		}

		/// <summary>
		/// Announces a newly learned skill (the new-skill float, which also puts it on a free
		/// shortcut grid); during a plot it waits for F_OpenDelaySkill.
		/// </summary>
		public void F_ShowNewSkill(CSkillItem pItem)
		{
			if (pItem == null)
			{
				return;
			}
			if (PlotManager.GetInstance().V_InPlot)
			{
				m_DelaySkills.Add(pItem);
				return;
			}
			UIManager.GetInstance().F_ShowFloatingPanel(EM_FloatGroupType.NewSkill, new object[] { pItem }, false);
		}

		/// <summary>
		/// Shows the new-skill floats held back during a plot.
		/// </summary>
		public void F_OpenDelaySkill()
		{
			if (m_DelaySkills.Count == 0 || PlotManager.GetInstance().V_InPlot)
			{
				return;
			}
			List<CSkillItem> delay = new List<CSkillItem>(m_DelaySkills);
			m_DelaySkills.Clear();
			for (int i = 0; i < delay.Count; i++)
			{
				F_ShowNewSkill(delay[i]);
			}
		}

		/// <summary>
		/// The user moved: a sheep-surgery cast in progress is broken, its tip closes and the
		/// user is told.
		/// </summary>
		public void F_CloseAndShowSheepTip()
		{
			if (!m_SheepTipShown)
			{
				return;
			}
			m_SheepTipShown = false;
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SheepSurgery);
			V_SkillModel.V_SavingSkill = -1;
		}

		/// <summary>
		/// Uses the default skill (the normal attack) on the current target.
		/// </summary>
		public bool F_UserUseDefaultSkill()
		{
			CSkillItem item = V_SkillModel.F_GetSkillItem(V_SkillModel.V_DefaultSkill);
			CSkillModel cfg = item != null ? item.V_SkillModelCfg : DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(V_SkillModel.V_DefaultSkill, 1);
			return cfg != null && F_UserUseSkill(cfg, true);
		}

		/// <summary>
		/// Grid cells a skill reaches from the user (q_range_limit; 1 when the table gives none).
		/// </summary>
		public static float F_GetSkillRange(CSkillModel pSkill)
		{
			if (pSkill == null || pSkill.q_range_limit <= 0)
			{
				return 1f;
			}
			return pSkill.q_range_limit;
		}

		/// <summary>
		/// The user uses pSkill on its selected target (with none selected, the nearest living
		/// monster in view becomes the target): false when the user cannot (dead, no view, no
		/// target, the skill cooling down, an attack still playing). A target out of the skill's
		/// range makes the user walk up to it first, and the skill is used on arrival. pIsAuto
		/// marks a use that auto-fight or a trigger made.
		/// </summary>
		public bool F_UserUseSkill(CSkillModel pSkill, bool pIsAuto = false)
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			if (pSkill == null || user == null || user.F_IsDead())
			{
				return false;
			}
			// Paced as the skill data says: not while the skill (or the public cooldown) cools down,
			// nor while the user's attack is still playing.
			if (CoolDownMgr.GetInstance().F_IsUseSkillInCD(pSkill) || user.F_GetCurState() == EM_ActionState.Attack)
			{
				return false;
			}
			EntityFightView target = user.V_SelectView as EntityFightView;
			if ((target == null || target.F_IsDead()) && all.V_MonsterListView != null)
			{
				target = all.V_MonsterListView.F_GetNearestLiveMonster(user.V_EntityPos.V_Grid);
				if (target != null)
				{
					user.F_EntitySelected(target);
				}
			}
			if (target == null || target.F_IsDead())
			{
				return false;
			}
			float range = F_GetSkillRange(pSkill);
			if (Vector2.Distance(target.V_EntityPos.V_Grid, user.V_EntityPos.V_Grid) > range)
			{
				if (user.V_RunToUseSkill && user.V_WantNextUseSkill == pSkill && user.F_IsMoving())
				{
					// Already walking up to use it.
					return false;
				}
				user.V_WantNextUseSkill = pSkill;
				user.V_RunToUseSkill = true;
				user.F_Move(target.V_EntityPos.V_World, (int)range, delegate
				{
					if (user.V_RunToUseSkill && user.V_WantNextUseSkill == pSkill)
					{
						F_UserUseSkill(pSkill, pIsAuto);
					}
				});
				return false;
			}
			user.V_RunToUseSkill = false;
			user.V_WantNextUseSkill = null;
			if (user.F_IsMoving())
			{
				user.F_StopMove();
			}
			CoolDownMgr.GetInstance().F_UseSkillToCoolDown(pSkill);
			Vector3 dir = target.transform.position - user.transform.position;
			if (dir != Vector3.zero)
			{
				user.transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
			}
			user.F_ChangeToAttack(pSkill.q_attack_id, pSkill);
			if (pSkill.q_skill_type == (int)EM_SkillType.SheepSurgery)
			{
				// The cast shows its progress tip until it ends or the user moves.
				m_SheepTipShown = true;
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SheepSurgery, pSkill.q_skillName);
			}
			Vector2 grid = target.V_EntityPos.V_Grid;
			if (target.F_GetType() == EM_EntityType.Player)
			{
				ReqAttackPlayerMessage msg = new ReqAttackPlayerMessage();
				msg.fightType = pSkill.q_skillID;
				msg.fightTarget = target.F_GetId();
				msg.fightDirection = user.V_EntityPos.V_DirAngle;
				SocketManager.GetInstance().F_SendMsg(msg);
			}
			else
			{
				ReqAttackMonsterMessage msg = new ReqAttackMonsterMessage();
				msg.fightType = pSkill.q_skillID;
				msg.fightTarget = target.F_GetId();
				msg.fightDirection = user.V_EntityPos.V_DirAngle;
				msg.x = (int)grid.x * EntityPos.V_GRID_PIXEL_LEN;
				msg.y = (int)grid.y * EntityPos.V_GRID_PIXEL_LEN;
				SocketManager.GetInstance().F_SendMsg(msg);
			}
			return true;
		}
	}
}
