/*
 * Start ties the panel to the totem model. It binds five model events to one handler, hooks the
 * four buttons, hands itself to the enclosing totem window, builds one row per totem id and
 * selects a starting row. Selecting writes the chosen id into the model's V_TotemID. The detail
 * area and the activate and release clicks read the selection back through F_GetSelectedTotemId.
 * Model events never rebuild the list: they refresh each row's status and score and then the
 * details.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;

namespace MU.UI.Totem
{
	/// <summary>
	/// Totem tab of the totem window: the list of all totems (TotemItemView rows) and the selected
	/// totem's details — name, score, attributes, skills and its state. A totem whose five
	/// positions are filled can be activated (while the active count allows it), an active one can
	/// be released; the equip button opens the totem's equipment view. Selecting a row makes that
	/// totem the model's current totem (V_TotemID), which the equipment view works on.
	/// </summary>
	public class PanelTotem : BaseTabPanel
	{
		/// <summary>
		/// The byte passed to model.F_ActiveTotem: OnClickRelease sends 0 and OnClickActive sends
		/// 1.
		/// </summary>
		private const byte ACTION_RELEASE = 0;
		private const byte ACTION_ACTIVE = 1;

		[SerializeField]
		private UIScrollView m_ScrollView;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;

		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_ScoreLabel;
		[SerializeField]
		private UILabel m_AttrLabel;
		[SerializeField]
		private UILabel m_SkillLabel;
		/// <summary>"active count / allowed count".</summary>
		[SerializeField]
		private UILabel m_ActiveCntLabel;

		[SerializeField]
		private UIButton m_ActiveBtn;
		[SerializeField]
		private UIButton m_ReleaseBtn;
		[SerializeField]
		private UIButton m_EquipBtn;
		[SerializeField]
		private UIButton m_AddCntBtn;

		private List<TotemItemView> m_Items = new List<TotemItemView>();
		private List<int> m_TotemIds = new List<int>();
		/// <summary>
		/// Index into m_TotemIds. It stays -1 until F_SetSelectedTotem accepts an index, and until
		/// then F_GetSelectedTotemId returns -1.
		/// </summary>
		private int m_SelectIdx = -1;

		public int V_SelectIdx
		{
			get { return m_SelectIdx; }
		}

		protected override void Start()
		{
			base.Start();
			Init(TotemMgr.GetInstance().V_Model);
			BindModel(EM_TotemEvent.TotemStatusChange, OnTotemChange);
			BindModel(EM_TotemEvent.TotemAddEquip, OnTotemChange);
			BindModel(EM_TotemEvent.TotemRemoveEquip, OnTotemChange);
			BindModel(EM_TotemEvent.TotemStrength, OnTotemChange);
			BindModel(EM_TotemEvent.AddExtraTotemCnt, OnTotemChange);

			AddClick(m_ActiveBtn, OnClickActive);
			AddClick(m_ReleaseBtn, OnClickRelease);
			AddClick(m_EquipBtn, OnClickEquip);
			AddClick(m_AddCntBtn, OnClickAddCnt);

			// The window is sought first among this panel's parents, then through UIManager by its
			// window type.
			WinTotem win = GetComponentInParent<WinTotem>();
			if (win == null)
			{
				win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotem) as WinTotem;
			}
			if (win != null)
			{
				win.F_SetTotemPanel(this);
			}

			BuildList();
			// Opens on the totem another window asked for, otherwise on the current one.
			int wantId = TotemMgr.GetInstance().V_Model.V_WantOpenTotemId;
			int idx = wantId > 0 ? m_TotemIds.IndexOf(wantId) : m_TotemIds.IndexOf(TotemMgr.GetInstance().V_Model.V_TotemID);
			// Cleared once read, so the request only steers this opening.
			TotemMgr.GetInstance().V_Model.V_WantOpenTotemId = 0;
			// An id not found in the list (IndexOf gives -1) falls back to row 0. With no totems,
			// row 0 is rejected too and nothing is selected.
			F_SetSelectedTotem(idx < 0 ? 0 : idx);
		}

		private static void AddClick(UIButton btn, EventDelegate.Callback cb)
		{
			if (btn != null)
			{
				EventDelegate.Add(btn.onClick, cb);
			}
		}

		private void BuildList()
		{
			// A null id list is treated as empty, so no rows are built.
			m_TotemIds = TotemMgr.GetInstance().V_Model.GetAllTotemIds() ?? new List<int>();
			for (int i = 0; i < m_Items.Count; i++)
			{
				// Rows from an earlier build are released before the new rows are made.
				m_Items[i].Release();
			}
			m_Items.Clear();
			for (int i = 0; i < m_TotemIds.Count; i++)
			{
				GameObject obj = Object.Instantiate(m_ItemPrefab);
				obj.SetActive(true);
				// Setting the parent leaves the local position and scale unknown, so both are
				// reset here. m_Grid.Reposition then lays the rows out.
				obj.transform.parent = m_Grid.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				TotemItemView item = obj.GetComponent<TotemItemView>();
				if (item == null)
				{
					continue;
				}
				item.F_SetParent(this);
				// The row gets its list index and its totem id.
				item.F_Init(i, m_TotemIds[i]);
				m_Items.Add(item);
			}
			m_Grid.Reposition();
			if (m_ScrollView != null)
			{
				m_ScrollView.ResetPosition();
			}
		}

		/// <summary>Selects the row of that index (the rows' ids are their list index).</summary>
		public void F_SetSelectedTotem(int iIndex)
		{
			if (iIndex < 0 || iIndex >= m_TotemIds.Count)
			{
				return;
			}
			m_SelectIdx = iIndex;
			// Written before RefreshDetail, which asks the model for the attribute and skill lists
			// without passing a totem id.
			TotemMgr.GetInstance().V_Model.V_TotemID = m_TotemIds[iIndex];
			for (int i = 0; i < m_Items.Count; i++)
			{
				m_Items[i].F_SetSelect(i == iIndex);
			}
			RefreshDetail();
		}

		public int F_GetSelectedTotemId()
		{
			return m_SelectIdx >= 0 && m_SelectIdx < m_TotemIds.Count ? m_TotemIds[m_SelectIdx] : -1;
		}

		private void RefreshDetail()
		{
			TotemModel model = TotemMgr.GetInstance().V_Model;
			int totemId = F_GetSelectedTotemId();
			CTotem cfg = model.GetTotemInfo(totemId);
			if (m_NameLabel != null)
			{
				m_NameLabel.text = cfg != null ? cfg.q_name : string.Empty;
			}
			if (m_ScoreLabel != null)
			{
				m_ScoreLabel.text = model.F_GetTotemScore(totemId).ToString();
			}
			if (m_AttrLabel != null)
			{
				// One attribute per line.
				m_AttrLabel.text = string.Join("\n", model.GetTotemAttrs().ToArray());
			}
			if (m_SkillLabel != null)
			{
				List<string> skills = new List<string>();
				List<int> skillIds = model.GetSkillIds();
				for (int i = 0; i < skillIds.Count; i++)
				{
					// A skill id with no config is left out. Each remaining skill reads "name
					// desc" on its own line.
					CTotemSkill skill = model.GetTotemSkillInfo(skillIds[i]);
					if (skill != null)
					{
						skills.Add(skill.q_name + " " + skill.q_desc);
					}
				}
				m_SkillLabel.text = string.Join("\n", skills.ToArray());
			}
			if (m_ActiveCntLabel != null)
			{
				// For example, two active totems with three allowed shows "2/3".
				m_ActiveCntLabel.text = string.Format("{0}/{1}", model.F_GetCurrHadActivedTotemCnt(), model.F_GetCurrCanActiveTotemCnt());
			}
			EM_TotemStatus status = model.F_GetTotemStatus(totemId);
			if (m_ActiveBtn != null)
			{
				// The activate button shows for every status except Actived but only works for
				// CanActive. The release button shows only for Actived, so exactly one of the two
				// is visible.
				m_ActiveBtn.gameObject.SetActive(status != EM_TotemStatus.Actived);
				m_ActiveBtn.isEnabled = status == EM_TotemStatus.CanActive;
			}
			if (m_ReleaseBtn != null)
			{
				m_ReleaseBtn.gameObject.SetActive(status == EM_TotemStatus.Actived);
			}
			if (m_AddCntBtn != null)
			{
				m_AddCntBtn.gameObject.SetActive(model.F_CanAddExtraTotemCnt());
			}
		}

		/// <summary>
		/// The event arguments are ignored, and every bound event triggers the same full redraw.
		/// </summary>
		private void OnTotemChange(params object[] args)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				m_Items[i].F_RefreshActiveStatus();
				m_Items[i].F_RefreshScore();
			}
			RefreshDetail();
		}

		private void OnClickActive()
		{
			TotemModel model = TotemMgr.GetInstance().V_Model;
			// The status is checked again at click time, because a model event may have changed it
			// since the button was set up.
			if (model.F_GetTotemStatus(F_GetSelectedTotemId()) != EM_TotemStatus.CanActive)
			{
				return;
			}
			// With every allowed totem already active, the player is sent to raise the count.
			if (model.IsActivedTotemCntFull() && model.F_CanAddExtraTotemCnt())
			{
				OnClickAddCnt();
				return;
			}
			// Otherwise the activation goes to the model for the totem now in V_TotemID.
			model.F_ActiveTotem(ACTION_ACTIVE);
		}

		private void OnClickRelease()
		{
			TotemModel model = TotemMgr.GetInstance().V_Model;
			if (model.F_GetTotemStatus(F_GetSelectedTotemId()) == EM_TotemStatus.Actived)
			{
				// Release goes through the same model call as activation, with the other action
				// byte.
				model.F_ActiveTotem(ACTION_RELEASE);
			}
		}

		private void OnClickEquip()
		{
			// F_InitData takes no argument, so the equipment view reads its totem from the model.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTotemEquipView, false, win => (win as WinTotemEquipView).F_InitData(), true, false, false);
		}

		private void OnClickAddCnt()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTotemAddTotemCnt, false, win =>
			{
				int addCnt = 0;
				Dictionary<int, int> items = new Dictionary<int, int>();
				// The window is initialised only when the model reports an extra-count offer. That
				// call fills addCnt and the item dictionary passed in.
				if (TotemMgr.GetInstance().V_Model.F_GetExtraAddTotemCntItemInfo(ref addCnt, items))
				{
					(win as WinAddActivatableTotemCnt).F_Init(addCnt, items);
				}
			}, true, false, false);
		}
	}
}
