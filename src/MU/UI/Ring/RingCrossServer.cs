using System.Collections.Generic;
using UnityEngine;
using MU.Base.Ring;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.Ring
{
	/// <summary>
	/// Cross-server (invade/defense) ring panel: the ring's model and its invade skills, one RingSkillItem each.
	/// A skill is unlocked once the ring's level reaches the skill's q_need_level; skills in the active list are
	/// marked new-active. Clicking a skill selects it (F_OnSkillItemSelected) and hides the ring model while the
	/// skill tip (InvadeSkillTips) is open; closing the tip shows the model again (F_ShowRingModel).
	/// </summary>
	public class RingCrossServer : MonoBehaviour
	{
		[SerializeField]
		private UIGrid m_SkillGrid;
		[SerializeField]
		private GameObject m_SkillItemPrefab;
		[SerializeField]
		private GameObject m_RingModelRoot;

		private readonly Dictionary<int, RingSkillItem> m_SkillItems = new Dictionary<int, RingSkillItem>();
		private readonly List<RingCrossSerSkillData> m_SkillDatas = new List<RingCrossSerSkillData>();
		private int m_SelectedModelId;

		public int V_SelectedModelId
		{
			get { return m_SelectedModelId; }
		}

		public List<RingCrossSerSkillData> V_SkillDatas
		{
			get { return m_SkillDatas; }
		}

		/// <summary>
		/// Shows the invade skills of ring pRingId for a ring at level pLevel; pActiveSkills are the skills the
		/// last level-up activated (shown as new).
		/// </summary>
		public void F_Refresh(int pRingId, int pLevel, List<int> pActiveSkills)
		{
			m_SkillDatas.Clear();
			Dictionary<int, CInvadeSkill> skills = DBMgr.GetInstance().V_SkillConfigDB.F_GetInvadeSkillByRingId(pRingId);
			List<CInvadeSkill> sorted = new List<CInvadeSkill>(skills.Values);
			sorted.Sort((a, b) => a.q_need_level != b.q_need_level ? a.q_need_level.CompareTo(b.q_need_level) : a.q_id.CompareTo(b.q_id));
			for (int i = 0; i < sorted.Count; i++)
			{
				RingCrossSerSkillData data = new RingCrossSerSkillData(pLevel < sorted[i].q_need_level, sorted[i]);
				data.F_SetIsNew(pActiveSkills != null && pActiveSkills.Contains(sorted[i].q_id));
				m_SkillDatas.Add(data);
			}
			RefreshItems();
		}

		public void F_OnSkillItemSelected(int pModelId)
		{
			m_SelectedModelId = pModelId;
			foreach (KeyValuePair<int, RingSkillItem> pair in m_SkillItems)
			{
				if (pair.Value != null)
				{
					pair.Value.F_SetSelected(pair.Key == pModelId);
				}
			}
		}

		public void F_ShowRingModel(bool pShow)
		{
			if (m_RingModelRoot != null)
			{
				m_RingModelRoot.SetActive(pShow);
			}
		}

		private void RefreshItems()
		{
			foreach (RingSkillItem item in m_SkillItems.Values)
			{
				if (item != null)
				{
					Destroy(item.gameObject);
				}
			}
			m_SkillItems.Clear();
			if (m_SkillGrid == null || m_SkillItemPrefab == null)
			{
				return;
			}
			for (int i = 0; i < m_SkillDatas.Count; i++)
			{
				GameObject go = NGUITools.AddChild(m_SkillGrid.gameObject, m_SkillItemPrefab);
				go.SetActive(true);
				RingSkillItem item = go.GetComponent<RingSkillItem>();
				if (item != null)
				{
					item.F_Init(m_SkillDatas[i], this);
					item.F_SetSelected(m_SkillDatas[i].V_ModelId == m_SelectedModelId);
					m_SkillItems[m_SkillDatas[i].V_ModelId] = item;
				}
			}
			m_SkillGrid.Reposition();
		}
	}
}
