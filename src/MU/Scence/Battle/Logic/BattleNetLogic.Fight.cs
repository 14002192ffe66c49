using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.UI.entityEff;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The attack messages of the battle map (102xxx): the result of the user's own attack, a
	/// single attack result, another entity's attack seen in view and a refused attack. A result
	/// takes its damage off the target's HP (a killed target drops to 0), so the views bound to
	/// the target's HP show it. The attack's skill shows its effects (EntityEffMgr): the use effect
	/// on the attacker, the hit effect on each target.
	/// </summary>
	public partial class BattleNetLogic
	{
		partial void InitFightEvent()
		{
			MessagePool.GetInstance().F_Register(102101, typeof(ResFightBroadcastMessage), F_ResFightBroadcast);//他人攻击广播
			MessagePool.GetInstance().F_Register(102102, typeof(ResAttackResultMessage), F_ResAttackResult);//攻击结果
			MessagePool.GetInstance().F_Register(102104, typeof(ResAttackResultByOneselfMessage), F_ResAttackResultByOneself);//自己的攻击结果
			MessagePool.GetInstance().F_Register(102105, typeof(ResFightFailedBroadcastMessage), F_ResFightFailedBroadcast);//攻击失败
		}

		/// <summary>
		/// One target hit: a miss leaves its HP, a hit takes the damage off (never below 0), a
		/// kill sets it to 0.
		/// </summary>
		public static void F_ApplyAttackInfo(AttackInfo pInfo)
		{
			EntityFight target = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(pInfo.targetId);
			if (target == null)
			{
				return;
			}
			long hp = target.F_GetProperty(EM_Property.HP);
			if (pInfo.die != 0)
			{
				hp = 0;
			}
			else if (pInfo.fightResult != (byte)EM_SkillFightResult.Miss)
			{
				hp = System.Math.Max(0, hp - pInfo.damage - pInfo.elementDamage - pInfo.caromDamage);
			}
			target.F_SetPropertyAndNotify(EM_Property.HP, hp);
		}

		/// <summary>
		/// The effects of pSkill as an attack shows them: its use effect on the attacker (unless
		/// pSkipUse), its hit effect on the target's view (none when that view is not in view).
		/// </summary>
		public static void F_PlaySkillEff(CSkillModel pSkill, EntityFightView pAttacker, long pTargetId, bool pSkipUse)
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			if (pSkill == null || pAttacker == null || all == null)
			{
				return;
			}
			EntityFightView target = all.F_GetEntityFightInBattleView(pTargetId);
			new EntityEffMgr().F_InitSkillHitEffInfo(pSkill, pAttacker, target, pAttacker.F_IsUser(), pSkipUse, target == null);
		}

		private void F_ResAttackResultByOneself(Message pInfo)
		{
			ResAttackResultByOneselfMessage msg = pInfo as ResAttackResultByOneselfMessage;
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			CSkillModel skill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(msg.skillModelId);
			for (int i = 0; i < msg.states.Count; i++)
			{
				F_ApplyAttackInfo(msg.states[i]);
				F_PlaySkillEff(skill, all != null ? all.V_UserView : null, msg.states[i].targetId, i > 0);
			}
		}

		private void F_ResAttackResult(Message pInfo)
		{
			ResAttackResultMessage msg = pInfo as ResAttackResultMessage;
			if (msg.state != null)
			{
				F_ApplyAttackInfo(msg.state);
			}
		}

		/// <summary>
		/// Another entity attacks: its view plays the skill's attack facing the fight direction and
		/// its effects, and the targets the attack killed drop to 0 HP.
		/// </summary>
		private void F_ResFightBroadcast(Message pInfo)
		{
			ResFightBroadcastMessage msg = pInfo as ResFightBroadcastMessage;
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			EntityFightView attacker = all != null ? all.F_GetEntityFightInBattleView(msg.personId) : null;
			if (attacker != null && !BattleMgr.GetInstance().F_IsUserMineId(msg.personId))
			{
				CSkillModel skill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(msg.skillModelId);
				attacker.transform.eulerAngles = new UnityEngine.Vector3(0, msg.fightDirection, 0);
				attacker.F_ChangeToAttack(skill != null ? skill.q_attack_id : string.Empty, skill);
			}
			for (int i = 0; i < msg.targets.Count; i++)
			{
				if (attacker != null && !BattleMgr.GetInstance().F_IsUserMineId(msg.personId))
				{
					F_PlaySkillEff(DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(msg.skillModelId), attacker, msg.targets[i].targetId, i > 0);
				}
				if (msg.targets[i].die != 0)
				{
					EntityFight target = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.targets[i].targetId);
					if (target != null)
					{
						target.F_SetPropertyAndNotify(EM_Property.HP, 0);
					}
				}
			}
		}

		/// <summary>
		/// The user's attack was refused: the skill waiting to be used is dropped and the user
		/// stands again.
		/// </summary>
		private void F_ResFightFailedBroadcast(Message pInfo)
		{
			ResFightFailedBroadcastMessage msg = pInfo as ResFightFailedBroadcastMessage;
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			if (!BattleMgr.GetInstance().F_IsUserMineId(msg.personId) || all == null || all.V_UserView == null)
			{
				return;
			}
			all.V_UserView.F_BreakAutoUseSkill();
			all.V_UserView.F_ChangeToStand(string.Empty);
		}
	}
}
