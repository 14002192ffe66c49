using Core.Timer;
using MU.Effect;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using UnityEngine;

namespace MU.UI.entityEff
{
	/// <summary>
	/// Plays the effects of one skill cast: the use effect (q_use_effect) on the attacker after
	/// q_use_effect_start_time for q_use_effect_time, and the hit effect (q_hit_effect) on the
	/// target (or, without a target, on the attacker's hit point) after q_hit_effect_start_time for
	/// q_hit_effect_time; times are in milliseconds. SetIgnoreHide makes the effects show even when
	/// the settings hide skill effects (views in a window).
	/// </summary>
	public class EntityEffMgr
	{
		private bool m_IgnoreHide;

		public void SetIgnoreHide()
		{
			m_IgnoreHide = true;
		}

		/// <summary>
		/// pIsUser: the caster is the user; pSkipUse / pSkipHit leave out the use or the hit effect.
		/// </summary>
		public void F_InitSkillHitEffInfo(CSkillModel pSkill, EntityFightView pAttacker, EntityFightView pTarget, bool pIsUser, bool pSkipUse, bool pSkipHit)
		{
			if (pSkill == null || pAttacker == null)
			{
				return;
			}
			if (!pSkipUse && !string.IsNullOrEmpty(pSkill.q_use_effect))
			{
				string usePath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, pSkill.q_use_effect);
				float life = pSkill.q_use_effect_time / 1000f;
				TimerHeap.AddTimer((uint)Mathf.Max(0, pSkill.q_use_effect_start_time), 0, () =>
				{
					if (pAttacker != null)
					{
						EffectMgr.GetInstance().F_ShowEffectToView(pAttacker.transform, usePath, life, m_IgnoreHide, true, null, pAttacker.F_GetId(), pIsUser);
					}
				});
			}
			if (!pSkipHit && !string.IsNullOrEmpty(pSkill.q_hit_effect))
			{
				EntityFightView hitView = pTarget != null ? pTarget : pAttacker;
				string hitPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, pSkill.q_hit_effect);
				float life = pSkill.q_hit_effect_time / 1000f;
				TimerHeap.AddTimer((uint)Mathf.Max(0, pSkill.q_hit_effect_start_time), 0, () =>
				{
					if (hitView != null)
					{
						Transform point = hitView.F_GetAttachTransform(EM_EffectPointType.equ_hit) ?? hitView.transform;
						EffectMgr.GetInstance().F_ShowEffectToView(point, hitPath, life, m_IgnoreHide, true, null, hitView.F_GetId(), pIsUser);
					}
				});
			}
		}
	}
}
