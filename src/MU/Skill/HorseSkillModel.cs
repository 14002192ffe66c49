using System.Collections.Generic;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.Manager;

namespace MU.Skill
{
	/// <summary>
	/// The user's horse (mount) skills: learned ones by group id (the server's horse skill messages),
	/// the free ones (opened by the horse's layers and levels, learnable) and the new ones (opened since
	/// the horse skill window last showed them). SkillModel derives from it, so
	/// SkillMgr.V_SkillModel is read as this type by the horse skill items.
	/// </summary>
	public class HorseSkillModel : Core.MVC.Model
	{
		private Dictionary<int, CBaseHorseSkill> m_LearnHorseSkills = new Dictionary<int, CBaseHorseSkill>();
		private Dictionary<int, CHorseSkill> m_FreeHorseSkills = new Dictionary<int, CHorseSkill>();
		private Dictionary<int, CBaseHorseSkill> m_NewHorseSkills = new Dictionary<int, CBaseHorseSkill>();

		/// <summary>
		/// Learned horse skills by group id (CHorseSkill.q_skill_id).
		/// </summary>
		public Dictionary<int, CBaseHorseSkill> F_GetAllLearnHorseSkill()
		{
			return m_LearnHorseSkills;
		}

		/// <summary>
		/// Opened (learnable) horse skills by group id: the first level row of each group whose
		/// "layer_level" need the horse has reached.
		/// </summary>
		public Dictionary<int, CHorseSkill> F_GetAllFreeSkillDic()
		{
			return m_FreeHorseSkills;
		}

		/// <summary>
		/// Horse skills opened since the skill window last showed them, by group id.
		/// </summary>
		public Dictionary<int, CBaseHorseSkill> F_GetNewHorseSkillDic()
		{
			return m_NewHorseSkills;
		}

		/// <summary>
		/// The learned skill of that group; null when it is not learned yet.
		/// </summary>
		public CBaseHorseSkill F_GetHorseSkillByGroupId(int pGroupId)
		{
			CBaseHorseSkill skill;
			m_LearnHorseSkills.TryGetValue(pGroupId, out skill);
			return skill;
		}

		/// <summary>
		/// A skill learned or levelled up: it replaces the group's entry and is no longer new.
		/// Listeners get the group id: UpdateHorseSkill always, HasSkillChange when the group was
		/// not learned before (the horse skill window shows the new-skill float).
		/// </summary>
		public void F_RefreshHorseSkill(CBaseHorseSkill pSkill)
		{
			if (pSkill == null)
			{
				return;
			}
			bool isNewLearn = !m_LearnHorseSkills.ContainsKey(pSkill.V_GroupId);
			m_LearnHorseSkills[pSkill.V_GroupId] = pSkill;
			m_NewHorseSkills.Remove(pSkill.V_GroupId);
			EventMgr.GetInstance().RaiseEvent(EM_SkillEvent.UpdateHorseSkill.ToString(), pSkill.V_GroupId);
			if (isNewLearn)
			{
				EventMgr.GetInstance().RaiseEvent(EM_SkillEvent.HasSkillChange.ToString(), pSkill.V_GroupId);
			}
		}

		/// <summary>
		/// Rebuilds the free skills from every unlocked layer of the horse and its level there.
		/// </summary>
		public void F_SetFreeSkill(CBaseHorse pHorse)
		{
			m_FreeHorseSkills.Clear();
			if (pHorse == null)
			{
				return;
			}
			Dictionary<int, int> levels = pHorse.F_GetAllHorseLevel();
			if (levels == null)
			{
				return;
			}
			foreach (KeyValuePair<int, int> layer in levels)
			{
				AddOpened(layer.Key, layer.Value, false);
			}
		}

		/// <summary>
		/// The horse reached pLayer/pLevel: skills opened there that are neither learned nor already
		/// free become free and new (the skill window and the upgrade dot show them).
		/// </summary>
		public void F_CheckNew(int pLayer, int pLevel)
		{
			AddOpened(pLayer, pLevel, true);
		}

		private void AddOpened(int pLayer, int pLevel, bool pMarkNew)
		{
			CHorseSkillConfigDB db = DBMgr.GetInstance().V_HorseSkillConfigDB;
			List<int> keys = db.F_GetFreeSkillKeys(pLayer, pLevel);
			for (int i = 0; i < keys.Count; i++)
			{
				CHorseSkill cfg = db.F_GetHorseSkillByKeyId(keys[i]);
				if (cfg == null)
				{
					continue;
				}
				CHorseSkill had;
				// A group is learned from its lowest level row.
				if (m_FreeHorseSkills.TryGetValue(cfg.q_skill_id, out had))
				{
					if (cfg.q_level < had.q_level)
					{
						m_FreeHorseSkills[cfg.q_skill_id] = cfg;
					}
					continue;
				}
				m_FreeHorseSkills.Add(cfg.q_skill_id, cfg);
				if (pMarkNew && !m_LearnHorseSkills.ContainsKey(cfg.q_skill_id) && !m_NewHorseSkills.ContainsKey(cfg.q_skill_id))
				{
					m_NewHorseSkills.Add(cfg.q_skill_id, new CBaseHorseSkill(cfg, false));
				}
			}
		}

		public bool F_IsSkillNew(int pGroupId)
		{
			return m_NewHorseSkills.ContainsKey(pGroupId);
		}

		public void F_RemoveNewHorseSkill(int pGroupId)
		{
			m_NewHorseSkills.Remove(pGroupId);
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
	}
}
