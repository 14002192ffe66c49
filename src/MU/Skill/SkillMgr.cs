using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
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

		public static SkillMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillMgr();
			}
			return m_Instance;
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
		/// The user uses pSkill on its selected target: false when the user cannot (dead, no view,
		/// no target). pIsAuto marks a use that auto-fight or a trigger made.
		/// </summary>
		public bool F_UserUseSkill(CSkillModel pSkill, bool pIsAuto = false)
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			if (pSkill == null || user == null || user.F_IsDead())
			{
				return false;
			}
			EntityFightView target = user.V_SelectView as EntityFightView;
			if (target == null || target.F_IsDead())
			{
				return false;
			}
			user.F_StopMove();
			Vector3 dir = target.transform.position - user.transform.position;
			if (dir != Vector3.zero)
			{
				user.transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
			}
			user.F_ChangeToAttack(pSkill.q_attack_id, pSkill);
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
