/*
 * Keeps the strengthen tab in step with the totem model. Start binds model events, registers the
 * panel with its window and selects a first row. RefreshEquipList rebuilds the left rows and keeps
 * the selection by id. F_SetSelectedTotem then redraws the detail and materials. Row and material
 * views call back into AddMaterial and RemoveMaterial, which change m_SelectedMaterials and redraw
 * the proficiency preview. The strengthen button sends a copy of that list to the model, and the
 * model's events drive the next refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;

namespace MU.UI.Totem
{
	/// <summary>
	/// Strengthen tab of the totem window. Left: the equipment worn on active totems
	/// (TotemStrengthItemView rows, best quality first). Right: the selected equipment's level,
	/// proficiency and attributes now and after the next level, and the pack's strengthen
	/// materials (TotemBagItem in strengthen mode); picked materials add their swallow value to
	/// the proficiency shown. The strengthen button sends the equipment, the picked materials and
	/// whether the double-proficiency knack is used.
	/// </summary>
	public class PanelTotemStrength : BaseTabPanel
	{
		[SerializeField]
		private UIGrid m_EquipGrid;
		[SerializeField]
		private GameObject m_EquipPrefab;
		[SerializeField]
		private GameObject m_NoneEquipMark;

		[SerializeField]
		private ItemIconBase m_CurIcon;
		[SerializeField]
		private UILabel m_CurNameLabel;
		[SerializeField]
		private UILabel m_CurAttrLabel;
		[SerializeField]
		private UILabel m_NextAttrLabel;
		[SerializeField]
		private UILabel m_ProficiencyLabel;
		[SerializeField]
		private UIProgressBar m_ProficiencyBar;
		[SerializeField]
		private GameObject m_MaxLvMark;

		[SerializeField]
		private UIGrid m_MaterialGrid;
		[SerializeField]
		private GameObject m_MaterialPrefab;

		[SerializeField]
		private UIToggle m_DoubleToggle;
		[SerializeField]
		private UILabel m_DoublePriceLabel;
		[SerializeField]
		private UIButton m_StrengthBtn;

		/// <summary>
		/// Pooled row views whose index matches m_EquipList; extra views are hidden, not destroyed.
		/// </summary>
		private List<TotemStrengthItemView> m_EquipViews = new List<TotemStrengthItemView>();
		private List<CEquipItem> m_EquipList = new List<CEquipItem>();
		private List<TotemBagItem> m_MaterialViews = new List<TotemBagItem>();
		/// <summary>
		/// Pack ids of the picked materials. RefreshMaterials clears this list, so changing the
		/// selection or a pack update drops every pick.
		/// </summary>
		private List<long> m_SelectedMaterials = new List<long>();
		/// <summary>
		/// Index into m_EquipList; -1 means nothing is selected, and V_CurEquip then returns null.
		/// </summary>
		private int m_SelectIdx = -1;

		public List<long> V_SelectedMaterials
		{
			get { return m_SelectedMaterials; }
		}

		public CEquipItem V_CurEquip
		{
			get { return m_SelectIdx >= 0 && m_SelectIdx < m_EquipList.Count ? m_EquipList[m_SelectIdx] : null; }
		}

		protected override void Start()
		{
			base.Start();
			// The model must be set before the BindModel calls below can subscribe to its events.
			Init(TotemMgr.GetInstance().V_Model);
			BindModel(EM_TotemEvent.TotemStrength, OnStrength);
			BindModel(EM_TotemEvent.TotemPackUpdate, OnPackUpdate);
			BindModel(EM_TotemEvent.TotemStatusChange, OnEquipListChange);
			BindModel(EM_TotemEvent.TotemAddEquip, OnEquipListChange);
			BindModel(EM_TotemEvent.TotemRemoveEquip, OnEquipListChange);
			if (m_StrengthBtn != null)
			{
				EventDelegate.Add(m_StrengthBtn.onClick, OnClickStrength);
			}
			if (m_DoubleToggle != null)
			{
				m_DoubleToggle.value = TotemMgr.GetInstance().V_Model.V_DoubleStrengthKnack;
				EventDelegate.Add(m_DoubleToggle.onChange, OnDoubleChange);
			}

			WinTotem win = GetComponentInParent<WinTotem>();
			if (win == null)
			{
				win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotem) as WinTotem;
			}
			if (win != null)
			{
				win.F_SetStrengthPanel(this);
			}

			RefreshEquipList();
			// Opens on the equipment another window asked for (WinTotem.F_OpenStrengthTab).
			long wantId = TotemMgr.GetInstance().V_Model.V_WantOpenStrengthItemId;
			// Reset after it is read, so the requested item only steers this first opening.
			TotemMgr.GetInstance().V_Model.V_WantOpenStrengthItemId = 0;
			int idx = m_EquipList.FindIndex(e => e.V_ID == wantId);
			// With no match it falls back to the first row; with an empty list
			// F_SetSelectedTotem(0) leaves nothing selected.
			F_SetSelectedTotem(idx < 0 ? 0 : idx);
		}

		/// <summary>Whether materials may be picked: an equipment is selected and below its max level.</summary>
		public bool F_CanSelectedEquip()
		{
			CEquipItem cur = V_CurEquip;
			if (cur == null)
			{
				return false;
			}
			CTotemEquip cfg = TotemMgr.GetInstance().V_Model.GetTotemEquipInfo(cur.V_ModelID);
			// A missing config puts no cap on the equipment, so it still counts as strengthenable.
			return cfg == null || cur.V_StrengLv < cfg.q_max_proficiency;
		}

		/// <summary>Selects the equipment row of that index (the rows' ids are their list index).</summary>
		public void F_SetSelectedTotem(int iIndex)
		{
			// Out of range (including an empty list) clears the selection but still redraws the
			// right side empty. Row highlights are left as they were.
			if (iIndex < 0 || iIndex >= m_EquipList.Count)
			{
				m_SelectIdx = -1;
				RefreshDetail();
				RefreshMaterials();
				return;
			}
			m_SelectIdx = iIndex;
			for (int i = 0; i < m_EquipViews.Count; i++)
			{
				m_EquipViews[i].F_SetSelect(i == iIndex);
			}
			RefreshDetail();
			RefreshMaterials();
		}

		private void RefreshEquipList()
		{
			// The id is read before the list is replaced, because V_CurEquip indexes the old list.
			long curId = V_CurEquip != null ? V_CurEquip.V_ID : 0;
			m_EquipList = TotemMgr.GetInstance().V_Model.F_GetCanStrengthEquipList();
			for (int i = 0; i < m_EquipList.Count; i++)
			{
				TotemStrengthItemView view;
				if (i < m_EquipViews.Count)
				{
					view = m_EquipViews[i];
				}
				else
				{
					GameObject obj = Object.Instantiate(m_EquipPrefab);
					obj.transform.parent = m_EquipGrid.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					view = obj.GetComponent<TotemStrengthItemView>();
					view.F_SetParent(this);
					m_EquipViews.Add(view);
				}
				view.gameObject.SetActive(true);
				view.F_RefreshData(i, m_EquipList[i]);
			}
			for (int i = m_EquipList.Count; i < m_EquipViews.Count; i++)
			{
				m_EquipViews[i].gameObject.SetActive(false);
			}
			if (m_NoneEquipMark != null)
			{
				m_NoneEquipMark.SetActive(m_EquipList.Count == 0);
			}
			m_EquipGrid.Reposition();
			// Keeps the same equipment selected when the list order changed.
			m_SelectIdx = curId != 0 ? m_EquipList.FindIndex(e => e.V_ID == curId) : m_SelectIdx;
		}

		/// <summary>Proficiency the picked materials add (their swallow values).</summary>
		public int F_GetSelectedProficiency()
		{
			TotemModel model = TotemMgr.GetInstance().V_Model;
			int total = 0;
			for (int i = 0; i < m_SelectedMaterials.Count; i++)
			{
				// Ids no longer found in the pack add nothing.
				CItemBase item = model.GetEquipFromPack(m_SelectedMaterials[i]);
				if (item == null)
				{
					continue;
				}
				CTotemEquip cfg = model.GetTotemEquipInfo(item.V_ModelID);
				if (cfg != null)
				{
					total += cfg.q_swallow;
				}
			}
			// The knack doubles the whole sum: materials worth 15 and 10 preview as 25, or 50 with
			// the knack on.
			return model.V_DoubleStrengthKnack ? total * 2 : total;
		}

		private void RefreshDetail()
		{
			TotemModel model = TotemMgr.GetInstance().V_Model;
			CEquipItem cur = V_CurEquip;
			if (m_CurIcon != null)
			{
				m_CurIcon.gameObject.SetActive(cur != null);
				if (cur != null)
				{
					m_CurIcon.F_Refresh(cur);
				}
			}
			if (cur == null)
			{
				SetText(m_CurNameLabel, string.Empty);
				SetText(m_CurAttrLabel, string.Empty);
				SetText(m_NextAttrLabel, string.Empty);
				SetText(m_ProficiencyLabel, string.Empty);
				return;
			}
			SetText(m_CurNameLabel, cur.V_StrengLv > 0 ? cur.V_Cfg.q_name + "+" + cur.V_StrengLv : cur.V_Cfg.q_name);
			SetText(m_CurAttrLabel, model.F_GetBaseAttrsText(cur));
			// Also true when nothing can be selected, so the next-level text stays empty and the
			// max mark shows at the cap.
			bool isMax = !F_CanSelectedEquip();
			SetText(m_NextAttrLabel, isMax ? string.Empty : model.GetStrengthAttrsText(cur, cur.V_StrengLv, 1));
			if (m_MaxLvMark != null)
			{
				m_MaxLvMark.SetActive(isMax);
			}

			CTotemStrength strength = model.GetTotemStrengthInfo(cur);
			int full = strength != null ? strength.q_full_proficiency : 0;
			int have = cur.V_StrengthProficientVal;
			int add = F_GetSelectedProficiency();
			// The picked gain shows in green NGUI markup: 40 owned, 30 picked, 100 full gives
			// "40[1eff00]+30[-]/100".
			SetText(m_ProficiencyLabel, add > 0 ? string.Format("{0}[1eff00]+{1}[-]/{2}", have, add, full) : string.Format("{0}/{1}", have, full));
			if (m_ProficiencyBar != null)
			{
				// The bar includes the picked gain and stops at full: (40+30)/100 = 0.7. With no
				// strength config, full is 0 and the bar is empty.
				m_ProficiencyBar.value = full > 0 ? Mathf.Clamp01((float)(have + add) / full) : 0f;
			}
			if (m_DoublePriceLabel != null)
			{
				m_DoublePriceLabel.text = model.GetDoubleKnackDiamond(cur.V_ModelID).ToString();
			}
		}

		private static void SetText(UILabel label, string text)
		{
			if (label != null)
			{
				label.text = text;
			}
		}

		private void RefreshMaterials()
		{
			m_SelectedMaterials.Clear();
			// With no equipment selected, the empty list hides every material view.
			List<CItemBase> items = V_CurEquip != null ? TotemMgr.GetInstance().V_Model.GetTotemItemsByCond(0, 0, 1) : new List<CItemBase>();
			for (int i = 0; i < items.Count; i++)
			{
				TotemBagItem view;
				if (i < m_MaterialViews.Count)
				{
					view = m_MaterialViews[i];
				}
				else
				{
					GameObject obj = Object.Instantiate(m_MaterialPrefab);
					obj.transform.parent = m_MaterialGrid.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					view = obj.GetComponent<TotemBagItem>();
					m_MaterialViews.Add(view);
				}
				view.gameObject.SetActive(true);
				// Strengthen mode; the view calls AddMaterial or RemoveMaterial and presumably
				// uses the bool result to keep or undo its own pick state.
				view.F_SetData(items[i], true, AddMaterial, RemoveMaterial);
			}
			for (int i = items.Count; i < m_MaterialViews.Count; i++)
			{
				m_MaterialViews[i].gameObject.SetActive(false);
			}
			m_MaterialGrid.Reposition();
		}

		/// <summary>
		/// Accepts a material while the proficiency already picked does not fill the level:
		/// picking more than the level needs is refused.
		/// </summary>
		private bool AddMaterial(long id)
		{
			CEquipItem cur = V_CurEquip;
			if (cur == null || m_SelectedMaterials.Contains(id) || !F_CanSelectedEquip())
			{
				return false;
			}
			CTotemStrength strength = TotemMgr.GetInstance().V_Model.GetTotemStrengthInfo(cur);
			// Only a level already filled refuses a pick, so the last accepted material may
			// overshoot. With full 100, 70 owned and 20 picked, a 30-point material is accepted
			// (90 < 100), and any pick after it is refused (120 ≥ 100).
			if (strength != null && strength.q_full_proficiency > 0 && cur.V_StrengthProficientVal + F_GetSelectedProficiency() >= strength.q_full_proficiency)
			{
				return false;
			}
			m_SelectedMaterials.Add(id);
			RefreshDetail();
			return true;
		}

		private bool RemoveMaterial(long id)
		{
			// Redraws even when the id was not in the list.
			bool removed = m_SelectedMaterials.Remove(id);
			RefreshDetail();
			return removed;
		}

		private void OnDoubleChange()
		{
			// Stored on the model, so the send in OnClickStrength and the preview both read this
			// value.
			TotemMgr.GetInstance().V_Model.V_DoubleStrengthKnack = m_DoubleToggle.value;
			RefreshDetail();
		}

		private void OnClickStrength()
		{
			CEquipItem cur = V_CurEquip;
			if (cur == null || m_SelectedMaterials.Count == 0 || !F_CanSelectedEquip())
			{
				return;
			}
			// A copy is sent, so later picks or clears on this panel do not change the list handed
			// over.
			TotemMgr.GetInstance().V_Model.F_StrengthEquip(cur.V_ID, new List<long>(m_SelectedMaterials), TotemMgr.GetInstance().V_Model.V_DoubleStrengthKnack);
		}

		private void OnStrength(params object[] args)
		{
			RefreshEquipList();
			RefreshDetail();
		}

		private void OnPackUpdate(params object[] args)
		{
			RefreshMaterials();
			RefreshDetail();
		}

		private void OnEquipListChange(params object[] args)
		{
			RefreshEquipList();
			// If the old selection vanished, falls back to the first row, which also redraws
			// highlights and materials.
			F_SetSelectedTotem(m_SelectIdx < 0 ? 0 : m_SelectIdx);
		}
	}
}
