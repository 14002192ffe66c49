using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Net;
using MU.Property;

namespace MU.Skill
{
	/// <summary>
	/// The user's skills (from SkillInfos 107101 and the skill add/change messages), the default
	/// skill, the genius (talent) levels and the horse skills learned, free and new.
	/// </summary>
	public class SkillModel : Core.MVC.Model
	{
		private Dictionary<int, CSkillItem> m_Skills = new Dictionary<int, CSkillItem>();
		private Dictionary<int, CBaseHorseSkill> m_LearnHorseSkills = new Dictionary<int, CBaseHorseSkill>();
		private Dictionary<int, CBaseHorseSkill> m_FreeHorseSkills = new Dictionary<int, CBaseHorseSkill>();
		private Dictionary<int, CBaseHorseSkill> m_NewHorseSkills = new Dictionary<int, CBaseHorseSkill>();

		/// <summary>
		/// The skill used when no other is chosen (the normal attack).
		/// </summary>
		public int V_DefaultSkill;

		/// <summary>
		/// The god skill set as default.
		/// </summary>
		public int V_GodDefSkill;

		/// <summary>
		/// Genius (talent) state by skill id: [0] level, [1] points spent.
		/// </summary>
		public Dictionary<int, List<int>> V_GeniusInfo = new Dictionary<int, List<int>>();

		/// <summary>
		/// All learned skills, replacing the earlier list.
		/// </summary>
		public void F_InitSkills(SkillInfosMessage pMsg)
		{
			m_Skills.Clear();
			for (int i = 0; i < pMsg.skills.Count; i++)
			{
				F_AddSkill(pMsg.skills[i]);
			}
			V_DefaultSkill = pMsg.defaultSkill;
		}

		public CSkillItem F_AddSkill(SkillInfo pInfo)
		{
			CSkillItem item = new CSkillItem(pInfo);
			m_Skills[item.V_ModelID] = item;
			return item;
		}

		public void F_RemoveSkill(int pModelId)
		{
			m_Skills.Remove(pModelId);
		}

		/// <summary>
		/// The learned skill of that model id; null when it is not learned.
		/// </summary>
		public CSkillItem F_GetSkillItem(int pModelId)
		{
			CSkillItem item;
			m_Skills.TryGetValue(pModelId, out item);
			return item;
		}

		public Dictionary<int, CSkillItem> F_GetAllSkills()
		{
			return m_Skills;
		}

		/// <summary>
		/// The default god skill again (after a change the caller re-reads V_GodDefSkill).
		/// </summary>
		public int F_GetGodDefSkillId()
		{
			return V_GodDefSkill;
		}

		#region horse skills
		public Dictionary<int, CBaseHorseSkill> F_GetAllLearnHorseSkill()
		{
			return m_LearnHorseSkills;
		}

		public Dictionary<int, CBaseHorseSkill> F_GetAllFreeSkillDic()
		{
			return m_FreeHorseSkills;
		}

		/// <summary>
		/// Horse skills learned since the skill window was last looked at.
		/// </summary>
		public Dictionary<int, CBaseHorseSkill> F_GetNewHorseSkillDic()
		{
			return m_NewHorseSkills;
		}

		/// <summary>
		/// Forgets the horse skill lists (a role change); the next horse skill message fills them.
		/// </summary>
		public void ClearHorseSkillDataCache()
		{
			m_LearnHorseSkills.Clear();
			m_FreeHorseSkills.Clear();
			m_NewHorseSkills.Clear();
		}
		#endregion
	}
}
