using System.Collections.Generic;
using MU.Base.CoolDown;
using MU.Data.Config;
using MU.Define;

namespace MU.CoolDown
{
	/// <summary>
	/// Skill cooldowns: each used skill cools down for its q_cd (milliseconds), and a skill with a
	/// public cd (q_public_cd) also holds every skill for that long. A skill never used has no
	/// cooldown info.
	/// </summary>
	public class CSkillCDLogic : CBaseCDLogic
	{
		private Dictionary<int, CBaseCDInfo> m_SkillCDs = new Dictionary<int, CBaseCDInfo>();
		private CBaseCDInfo m_PublicCD = new CBaseCDInfo();

		public override void F_InitCoolDownInfo()
		{
			V_CDLogicType = EM_CoolDownType.SkillCoolDown;
			m_SkillCDs.Clear();
			m_PublicCD = new CBaseCDInfo();
		}

		/// <summary>
		/// pUseSkill was used now: its own cooldown and the public one start.
		/// </summary>
		public void F_UseSkillStartCoolDown(CSkillModel pUseSkill)
		{
			if (pUseSkill == null)
			{
				return;
			}
			GetOrAdd(pUseSkill.q_skillID).F_SetCoolDownInfo(pUseSkill.q_cd / 1000f);
			if (pUseSkill.q_public_cd > 0)
			{
				m_PublicCD.F_SetCoolDownInfo(pUseSkill.q_public_cd / 1000f);
			}
		}

		/// <summary>
		/// The skill still has pLastTime milliseconds to cool down (told by the server).
		/// </summary>
		public void F_SkillContinueCoolDown(CSkillModel pUseSkill, int pLastTime)
		{
			if (pUseSkill == null)
			{
				return;
			}
			GetOrAdd(pUseSkill.q_skillID).F_SetCoolDownInfo(pLastTime / 1000f);
		}

		public void F_ClearCoolDown()
		{
			m_SkillCDs.Clear();
			m_PublicCD = new CBaseCDInfo();
		}

		/// <summary>
		/// The cooldown of that skill; null when it was never used.
		/// </summary>
		public CBaseCDInfo F_GetSkillCoolDownTime(CSkillModel pCheckSkill)
		{
			return pCheckSkill == null ? null : F_GetSkillCoolDownTime(pCheckSkill.q_skillID);
		}

		public CBaseCDInfo F_GetSkillCoolDownTime(int pModelId)
		{
			CBaseCDInfo info;
			m_SkillCDs.TryGetValue(pModelId, out info);
			return info;
		}

		/// <summary>
		/// True while the skill's own cooldown or the public cooldown runs.
		/// </summary>
		public bool F_IsSkillInCD(CSkillModel pCheckSkill)
		{
			if (pCheckSkill == null)
			{
				return false;
			}
			if (m_PublicCD.F_GetLastCDTime() > 0f)
			{
				return true;
			}
			CBaseCDInfo info = F_GetSkillCoolDownTime(pCheckSkill.q_skillID);
			return info != null && info.F_GetLastCDTime() > 0f;
		}

		private CBaseCDInfo GetOrAdd(int pModelId)
		{
			CBaseCDInfo info;
			if (!m_SkillCDs.TryGetValue(pModelId, out info))
			{
				info = new CBaseCDInfo();
				m_SkillCDs[pModelId] = info;
			}
			return info;
		}
	}
}
