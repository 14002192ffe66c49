using System.Collections.Generic;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle.Model;

namespace MU.Skill
{
	/// <summary>
	/// The user's skills (from SkillInfos 107101 and the skill add/change messages), the default
	/// skill, the shortcut bar (108101..108103), the genius (talent) levels and points, and (from
	/// HorseSkillModel) the horse skills learned, free and new. SkillNetLogic fills it; the views
	/// bound to it get EM_SkillEvent refreshes.
	/// </summary>
	public class SkillModel : HorseSkillModel
	{
		/// <summary>
		/// First shortcut grid that holds a skill (grids below it are the normal attack's).
		/// </summary>
		public const int V_FIRST_SKILL_GRID = 2;

		/// <summary>
		/// Last shortcut grid of the skill bar (four skill slots from grid 2).
		/// </summary>
		public const int V_LAST_SKILL_GRID = 5;

		/// <summary>
		/// ShortCutInfo.shortcutType of a skill shortcut.
		/// </summary>
		public const int V_SHORTCUT_TYPE_SKILL = 1;

		private Dictionary<int, CSkillItem> m_Skills = new Dictionary<int, CSkillItem>();
		private Dictionary<int, int> m_ShortCuts = new Dictionary<int, int>();
		private Dictionary<int, List<int>> m_GodSkills = new Dictionary<int, List<int>>();
		private Dictionary<int, CDeaultSkillData> m_DefaultSkills;
		private int m_DefaultSkillsJob = -1;

		/// <summary>
		/// The skill used when no other is chosen (the normal attack).
		/// </summary>
		public int V_DefaultSkill;

		/// <summary>
		/// The god skill set as default.
		/// </summary>
		public int V_GodDefSkill;

		/// <summary>
		/// Genius (talent) state by genius id: [0] level, [1] max level.
		/// </summary>
		public Dictionary<int, List<int>> V_GeniusInfo = new Dictionary<int, List<int>>();

		/// <summary>
		/// Genius points not spent yet.
		/// </summary>
		public int V_GeniusPoint;

		/// <summary>
		/// Skills learned since the skill book last showed them (model ids).
		/// </summary>
		public List<int> V_NewSkills = new List<int>();

		/// <summary>
		/// The skill being charged (a time-broken skill held down); -1 when none. The charge tip
		/// closes itself once this is negative.
		/// </summary>
		public int V_SavingSkill = -1;

		/// <summary>
		/// True when at least one genius has a level (a reset has something to take back).
		/// </summary>
		public bool V_HasTalent
		{
			get
			{
				foreach (List<int> info in V_GeniusInfo.Values)
				{
					if (info.Count > 0 && info[0] > 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The ring skills a new role of the user's job starts with on the skill bar, by skill model
		/// id: the ring that gives the skill and the shortcut grid it goes to. Read from
		/// q_newrole_defaultvalue.q_pre_ring, entries "skillId_ringId_grid" separated by ';', '|' or ','.
		/// </summary>
		public Dictionary<int, CDeaultSkillData> V_DefaultSkills
		{
			get
			{
				int job = Scence.Battle.BattleMgr.GetInstance().V_UserModel != null ? Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job : -1;
				if (m_DefaultSkills == null || m_DefaultSkillsJob != job)
				{
					m_DefaultSkills = new Dictionary<int, CDeaultSkillData>();
					m_DefaultSkillsJob = job;
					CNewroleDefaultvalue cfg = job >= 0 ? DBMgr.GetInstance().V_SkillConfigDB.F_GetDefaultSkillInfo(job) : null;
					if (cfg != null && !string.IsNullOrEmpty(cfg.q_pre_ring))
					{
						string[] entries = cfg.q_pre_ring.Split(';', '|', ',');
						for (int i = 0; i < entries.Length; i++)
						{
							string[] parts = entries[i].Split('_');
							int skillId, ringId, grid;
							if (parts.Length >= 3 && int.TryParse(parts[0], out skillId) && int.TryParse(parts[1], out ringId) && int.TryParse(parts[2], out grid))
							{
								m_DefaultSkills[skillId] = new CDeaultSkillData(ringId, grid);
							}
						}
					}
				}
				return m_DefaultSkills;
			}
		}

		#region skills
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
			Refresh(EM_SkillEvent.HasSkillChange);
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
			V_NewSkills.Remove(pModelId);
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

		/// <summary>
		/// Same lookup as F_GetSkillItem (skills are kept by model id).
		/// </summary>
		public CSkillItem F_GetSkillItemByModelId(int pModelId)
		{
			return F_GetSkillItem(pModelId);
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

		/// <summary>
		/// The god-form skills of an EM_GodSkill kind (an empty list when none is known).
		/// </summary>
		public List<int> F_GetGodSkill(int pType)
		{
			List<int> list;
			if (!m_GodSkills.TryGetValue(pType, out list))
			{
				list = new List<int>();
				m_GodSkills[pType] = list;
			}
			return list;
		}

		/// <summary>
		/// A skill learned while playing: it is new until its book item is looked at.
		/// </summary>
		public void F_AddNewSkill(int pModelId)
		{
			if (!V_NewSkills.Contains(pModelId))
			{
				V_NewSkills.Add(pModelId);
			}
		}

		public void F_RemoveNewSkill(int pModelId)
		{
			V_NewSkills.Remove(pModelId);
		}
		#endregion

		#region shortcuts
		/// <summary>
		/// The whole shortcut bar from the server (108101): skill shortcuts by grid.
		/// </summary>
		public void F_InitShortCuts(List<ShortCutInfo> pList)
		{
			m_ShortCuts.Clear();
			for (int i = 0; i < pList.Count; i++)
			{
				if (pList[i].shortcutType == V_SHORTCUT_TYPE_SKILL)
				{
					m_ShortCuts[pList[i].shortcutGrid] = pList[i].shortcutSourceModel;
				}
			}
			Refresh(EM_SkillEvent.CutSkillChange, -1);
		}

		/// <summary>
		/// A grid got a skill (108102); bound views get CutSkillChange with the grid.
		/// </summary>
		public void F_SetShortCut(ShortCutInfo pInfo)
		{
			if (pInfo.shortcutType != V_SHORTCUT_TYPE_SKILL)
			{
				return;
			}
			m_ShortCuts[pInfo.shortcutGrid] = pInfo.shortcutSourceModel;
			Refresh(EM_SkillEvent.CutSkillChange, pInfo.shortcutGrid);
		}

		/// <summary>
		/// A grid was emptied (108103).
		/// </summary>
		public void F_RemoveShortCut(int pGrid)
		{
			if (m_ShortCuts.Remove(pGrid))
			{
				Refresh(EM_SkillEvent.CutSkillChange, pGrid);
			}
		}

		/// <summary>
		/// The skill model id on that grid; 0 when the grid is empty.
		/// </summary>
		public int F_GetShortCutSkill(int pGrid)
		{
			int skillId;
			return m_ShortCuts.TryGetValue(pGrid, out skillId) ? skillId : 0;
		}

		public Dictionary<int, int> F_GetAllShortCutSkills()
		{
			return m_ShortCuts;
		}

		/// <summary>
		/// Where a newly learned skill goes on the bar: the first empty skill grid; 0 when the skill
		/// is already on the bar, cannot be put there (no q_skill_model row, or q_shortcut != 1) or the bar is full.
		/// </summary>
		public int F_GetNewSkillPos(int pModelId)
		{
			if (m_ShortCuts.ContainsValue(pModelId))
			{
				return 0;
			}
			CSkillModel cfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(pModelId, 1);
			if (cfg == null || cfg.q_shortcut != 1)
			{
				return 0;
			}
			for (int grid = V_FIRST_SKILL_GRID; grid <= V_LAST_SKILL_GRID; grid++)
			{
				if (!m_ShortCuts.ContainsKey(grid))
				{
					return grid;
				}
			}
			return 0;
		}
		#endregion

		#region genius
		public void F_SetGeniusPoint(int pPoint)
		{
			V_GeniusPoint = pPoint;
			Refresh(EM_SkillEvent.GeniusPoint);
		}

		/// <summary>
		/// All genius levels (102116), replacing the earlier ones.
		/// </summary>
		public void F_InitGenius(List<GeniusInfo> pInfos)
		{
			V_GeniusInfo.Clear();
			for (int i = 0; i < pInfos.Count; i++)
			{
				V_GeniusInfo[pInfos[i].modelId] = new List<int> { pInfos[i].level, pInfos[i].maxLevel };
			}
			Refresh(EM_SkillEvent.UpdateGenius);
		}

		/// <summary>
		/// One genius changed level (102117); level 0 after a reset removes it.
		/// </summary>
		public void F_UpdateGenius(int pGeniusId, int pLevel, int pMaxLevel)
		{
			if (pLevel <= 0)
			{
				V_GeniusInfo.Remove(pGeniusId);
			}
			else
			{
				V_GeniusInfo[pGeniusId] = new List<int> { pLevel, pMaxLevel };
			}
			Refresh(EM_SkillEvent.UpdateGenius, pGeniusId);
		}

		/// <summary>
		/// The learned geniuses that strengthen pSkillId (their q_skill_replace names it), at their
		/// learned level.
		/// </summary>
		public List<CGeniusSkill> F_GetStrenthSkillList(int pSkillId)
		{
			List<CGeniusSkill> list = new List<CGeniusSkill>();
			string id = pSkillId.ToString();
			foreach (KeyValuePair<int, List<int>> kv in V_GeniusInfo)
			{
				if (kv.Value.Count == 0 || kv.Value[0] <= 0)
				{
					continue;
				}
				CGeniusSkill genius = DBMgr.GetInstance().V_SkillConfigDB.F_GetGeniusSkillByIdAndLevel(kv.Key, kv.Value[0]);
				if (genius == null || string.IsNullOrEmpty(genius.q_skill_replace))
				{
					continue;
				}
				string[] ids = genius.q_skill_replace.Split('|', '_');
				for (int i = 0; i < ids.Length; i++)
				{
					if (ids[i] == id)
					{
						list.Add(genius);
						break;
					}
				}
			}
			return list;
		}
		#endregion
	}
}
