using System.Collections.Generic;
using UnityEngine;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI.NewArtifact
{
	/// <summary>
	/// Strengthen panel of one artifact (in WinArtifactStrength): its icon, name and level, its
	/// strengthen exp towards the next level (the level row's q_experience), its attributes now and
	/// at the next level (q_getvalue), the strengthens left today, and the bag's other artifacts
	/// to devour — each adds its own level row's q_devoured, doubled with the diamond option.
	/// Picking stops once the picked exp fills the level. Strengthen sends the artifact, where it
	/// is (bag or embedded), the picked artifacts and the diamond option; break-through sends the
	/// upgrade. Replies refresh it with the updated artifact.
	/// </summary>
	public class PanelArtifactStrength : Core.MVC.View
	{
		/// <summary>fetishLocation of an artifact in the bag (any other value: embedded).</summary>
		public const int LOCATION_BAG = 1;
		public const int LOCATION_EMBED = 2;

		[SerializeField]
		private ItemIconBase m_Icon;
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_LvLabel;
		[SerializeField]
		private UILabel m_ExpLabel;
		[SerializeField]
		private UIProgressBar m_ExpBar;
		[SerializeField]
		private UILabel m_CurAttrLabel;
		[SerializeField]
		private UILabel m_NextAttrLabel;
		[SerializeField]
		private UILabel m_LeftNumLabel;
		[SerializeField]
		private UIToggle m_DiamondToggle;
		[SerializeField]
		private UIButton m_StrengthBtn;
		[SerializeField]
		private UIButton m_UpgradeBtn;

		[SerializeField]
		private UIGrid m_MaterialGrid;
		[SerializeField]
		private GameObject m_MaterialPrefab;

		private CEquipItem m_Item;
		private List<NewArtifactBagItem> m_MaterialViews = new List<NewArtifactBagItem>();
		private List<CEquipItem> m_Selected = new List<CEquipItem>();

		public CEquipItem V_Item
		{
			get { return m_Item; }
		}

		public List<CEquipItem> V_Selected
		{
			get { return m_Selected; }
		}

		protected override void Start()
		{
			base.Start();
			Init(NewArtifactMgr.GetInstance().V_Model);
			BindModel(EM_ArtifactEvent.UpdateArtifactStrengthInfo, OnStrengthChange);
			BindModel(EM_ArtifactEvent.UpdateArtifactUpgradeInfo, OnUpgrade);
			BindModel(EM_ArtifactEvent.UpdateArtifactBagInfo, OnBagChange);
			if (m_StrengthBtn != null)
			{
				EventDelegate.Add(m_StrengthBtn.onClick, OnClickStrength);
			}
			if (m_UpgradeBtn != null)
			{
				EventDelegate.Add(m_UpgradeBtn.onClick, OnClickUpgrade);
			}
			if (m_DiamondToggle != null)
			{
				EventDelegate.Add(m_DiamondToggle.onChange, RefreshInfo);
			}
		}

		public void F_Refresh(CEquipItem pItem)
		{
			m_Item = pItem;
			m_Selected.Clear();
			RefreshInfo();
			RefreshMaterials();
		}

		/// <summary>Where the artifact is, as the strengthen and upgrade requests take it.</summary>
		public int F_GetLocation()
		{
			return m_Item != null && NewArtifactMgr.GetInstance().V_Model.HasEquip(m_Item.V_ID) ? LOCATION_EMBED : LOCATION_BAG;
		}

		private static CFetishStrength GetStrength(CEquipItem item, int lv)
		{
			return item != null ? DBMgr.GetInstance().V_NewArtifactDB.GetFetishStrengthByIdAndLv(item.V_Cfg.q_id, lv) : null;
		}

		/// <summary>Exp the picked artifacts add (doubled with the diamond option).</summary>
		public int F_GetSelectedExp()
		{
			int exp = 0;
			for (int i = 0; i < m_Selected.Count; i++)
			{
				CFetishStrength cfg = GetStrength(m_Selected[i], m_Selected[i].V_StrengLv);
				if (cfg != null)
				{
					exp += cfg.q_devoured;
				}
			}
			return m_DiamondToggle != null && m_DiamondToggle.value ? exp * 2 : exp;
		}

		/// <summary>Whether there is a next strengthen level.</summary>
		public bool F_HasNextLv()
		{
			return m_Item != null && GetStrength(m_Item, m_Item.V_StrengLv + 1) != null;
		}

		private void RefreshInfo()
		{
			if (m_Icon != null)
			{
				m_Icon.F_Refresh(m_Item);
			}
			if (m_Item == null)
			{
				return;
			}
			CFetishStrength cur = GetStrength(m_Item, m_Item.V_StrengLv);
			CFetishStrength next = GetStrength(m_Item, m_Item.V_StrengLv + 1);
			if (m_NameLabel != null)
			{
				m_NameLabel.text = m_Item.V_Cfg.q_name;
			}
			if (m_LvLabel != null)
			{
				m_LvLabel.text = "+" + m_Item.V_StrengLv;
			}
			int need = cur != null ? cur.q_experience : 0;
			int have = m_Item.V_StrengthProficientVal;
			int add = F_GetSelectedExp();
			if (m_ExpLabel != null)
			{
				m_ExpLabel.text = add > 0 ? string.Format("{0}[1eff00]+{1}[-]/{2}", have, add, need) : string.Format("{0}/{1}", have, need);
			}
			if (m_ExpBar != null)
			{
				m_ExpBar.value = need > 0 ? Mathf.Clamp01((float)(have + add) / need) : 1f;
			}
			if (m_CurAttrLabel != null)
			{
				m_CurAttrLabel.text = cur != null ? UtilItem.F_GetCommonAttr(cur.q_getvalue) : string.Empty;
			}
			if (m_NextAttrLabel != null)
			{
				m_NextAttrLabel.text = next != null ? UtilItem.F_GetCommonAttr(next.q_getvalue) : string.Empty;
			}
			if (m_LeftNumLabel != null)
			{
				m_LeftNumLabel.text = NewArtifactMgr.GetInstance().V_Model.V_strengNum.ToString();
			}
			if (m_StrengthBtn != null)
			{
				m_StrengthBtn.isEnabled = next != null;
			}
		}

		private void RefreshMaterials()
		{
			List<CEquipItem> bag = NewArtifactMgr.GetInstance().V_Model.GetShowListByCondition(0, -1, 0, -1, -1);
			List<CEquipItem> materials = new List<CEquipItem>();
			for (int i = 0; i < bag.Count; i++)
			{
				if (m_Item == null || bag[i].V_ID != m_Item.V_ID)
				{
					materials.Add(bag[i]);
				}
			}
			for (int i = 0; i < materials.Count; i++)
			{
				NewArtifactBagItem view;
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
					view = obj.GetComponent<NewArtifactBagItem>();
					m_MaterialViews.Add(view);
				}
				view.gameObject.SetActive(true);
				view.F_SetSelectHandler(OnSelectMaterial);
				view.F_SetData(materials[i]);
			}
			for (int i = materials.Count; i < m_MaterialViews.Count; i++)
			{
				m_MaterialViews[i].gameObject.SetActive(false);
			}
			if (m_MaterialGrid != null)
			{
				m_MaterialGrid.Reposition();
			}
		}

		/// <summary>Picking is refused without a next level or once the picked exp fills the level.</summary>
		private bool OnSelectMaterial(CEquipItem pItem, bool pSelect)
		{
			if (!pSelect)
			{
				m_Selected.Remove(pItem);
				RefreshInfo();
				return true;
			}
			if (!F_HasNextLv() || m_Selected.Contains(pItem))
			{
				return false;
			}
			CFetishStrength cur = GetStrength(m_Item, m_Item.V_StrengLv);
			if (cur != null && cur.q_experience > 0 && m_Item.V_StrengthProficientVal + F_GetSelectedExp() >= cur.q_experience)
			{
				return false;
			}
			m_Selected.Add(pItem);
			RefreshInfo();
			return true;
		}

		private void OnClickStrength()
		{
			if (m_Item == null || m_Selected.Count == 0 || !F_HasNextLv())
			{
				return;
			}
			List<long> ids = new List<long>();
			for (int i = 0; i < m_Selected.Count; i++)
			{
				ids.Add(m_Selected[i].V_ID);
			}
			int useDiamond = m_DiamondToggle != null && m_DiamondToggle.value ? 1 : 0;
			NewArtifactMgr.GetInstance().V_NetLogic.ReqFetishStrengthenMessage(m_Item.V_ID, F_GetLocation(), ids, useDiamond);
		}

		private void OnClickUpgrade()
		{
			if (m_Item != null)
			{
				NewArtifactMgr.GetInstance().V_NetLogic.ReqFetishUpgradeMessage(m_Item.V_ID, F_GetLocation());
			}
		}

		/// <summary>A strengthen reply: the strengthened artifact comes first; another artifact's reply only refreshes.</summary>
		private void OnStrengthChange(params object[] args)
		{
			CEquipItem item = args != null && args.Length > 0 ? args[0] as CEquipItem : null;
			F_Refresh(item != null && m_Item != null && item.V_ID == m_Item.V_ID ? item : m_Item);
		}

		/// <summary>An upgrade reply: the upgraded artifact (a new item) replaces the shown one.</summary>
		private void OnUpgrade(params object[] args)
		{
			CEquipItem item = args != null && args.Length > 0 ? args[0] as CEquipItem : null;
			F_Refresh(item ?? m_Item);
		}

		private void OnBagChange(params object[] args)
		{
			m_Selected.Clear();
			RefreshMaterials();
			RefreshInfo();
		}
	}
}
