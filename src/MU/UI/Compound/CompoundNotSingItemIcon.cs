using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Property;
using UnityEngine;

namespace MU.UI.Compound
{
	/// <summary>
	/// An equipment slot of an eternal (Yongheng) compound recipe that asks for "any equipment
	/// meeting the conditions" rather than one item: kind, strengthen level, step, star, quality,
	/// job, remarkable, and optionally a list of allowed model ids. m_ItemID 0 means empty. An empty
	/// slot opens the ingredient picker with the matching bag equipment; the parent WinCompound
	/// refuses an item already used in another slot and is told of every change.
	/// </summary>
	public class CompoundNotSingItemIcon : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_TypeLabel;
		[SerializeField]
		private GameObject m_BgGameobject;
		[SerializeField]
		private GameObject m_ClearBtn;
		[SerializeField]
		private CompoundChooseItemIcon m_Icon;

		private long m_ItemID;
		private WinCompound m_Parent;
		private List<int> m_ItemModelIds = new List<int>();

		/// <summary>Conditions, from the recipe's use_not_sign_item (0 or false: no condition).</summary>
		[HideInInspector] public int V_EquType;
		/// <summary>Eternal-equipment flag of the recipe; the bag items carry no such flag, so it is not checked.</summary>
		[HideInInspector] public bool V_IsEternal;
		[HideInInspector] public bool V_IsRemarkable;
		[HideInInspector] public int V_StrenghtLv;
		[HideInInspector] public int V_Step;
		[HideInInspector] public int V_Star;
		[HideInInspector] public int V_Quality;
		[HideInInspector] public int V_Job;
		[HideInInspector] public bool V_IsEquCompound;

		public void F_SetParent(WinCompound parent)
		{
			m_Parent = parent;
		}

		public void F_SetType(EM_CompoundNotSignType type)
		{
			if (m_TypeLabel != null)
			{
				m_TypeLabel.text = Localization.Get(string.Format("compound_compoundNotSignType_{0}", (int)type));
			}
		}

		/// <summary>Adds the allowed model ids of a ';'-separated list ("101;;205"); empty and non-positive entries are skipped.</summary>
		public void F_SetItemList(string sitemlst)
		{
			if (string.IsNullOrEmpty(sitemlst))
			{
				return;
			}
			string[] strlst = sitemlst.Split(';');
			for (int i = 0; i < strlst.Length; i++)
			{
				int id;
				if (int.TryParse(strlst[i], out id) && id > 0)
				{
					m_ItemModelIds.Add(id);
				}
			}
		}

		public void F_SetShow(bool isShow)
		{
			gameObject.SetActive(isShow);
		}

		public bool F_GetShow()
		{
			return gameObject.activeSelf;
		}

		public long F_GetID()
		{
			return m_ItemID;
		}

		public int F_GetModelID()
		{
			return m_Icon != null ? m_Icon.V_ModelId : 0;
		}

		public bool F_IsBind()
		{
			CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_ItemID);
			return item != null && UtilItem.F_IsBind(item);
		}

		/// <summary>Whether a bag equipment meets every condition of this slot.</summary>
		public bool F_IsMatch(CEquipItem item)
		{
			if (item == null || item.V_Cfg == null)
			{
				return false;
			}
			CItem cfg = item.V_Cfg;
			if (m_ItemModelIds.Count > 0 && !m_ItemModelIds.Contains(item.V_ModelID))
			{
				return false;
			}
			if (V_EquType > 0 && cfg.q_kind != V_EquType)
			{
				return false;
			}
			if (item.V_StrengLv < V_StrenghtLv || cfg.q_equip_steplv < V_Step || item.V_RareStar < V_Star || item.V_Quality < V_Quality)
			{
				return false;
			}
			if (V_IsRemarkable && (string.IsNullOrEmpty(cfg.q_remarkable_score) || cfg.q_remarkable_score == "0"))
			{
				return false;
			}
			if (V_Job > 0 && !string.IsNullOrEmpty(cfg.q_job_limit) && cfg.q_job_limit != "0"
				&& System.Array.IndexOf(cfg.q_job_limit.Split(';', ','), V_Job.ToString()) < 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>Pack ids of the bag equipment that matches and is not in another slot already.</summary>
		public List<long> F_GetMatchItems()
		{
			List<long> ids = new List<long>();
			foreach (CEquipItem item in BagMgr.GetInstance().V_BagModel.F_GetPackEquipItems().Values)
			{
				if (F_IsMatch(item) && (m_Parent == null || m_Parent.F_CanPutCastItem(item.V_ID)))
				{
					ids.Add(item.V_ID);
				}
			}
			return ids;
		}

		/// <summary>Puts a pack item into the slot if the parent allows it, then tells the parent.</summary>
		public void F_PutIcon(long id)
		{
			if (m_Parent != null && !m_Parent.F_CanPutCastItem(id))
			{
				return;
			}
			m_ItemID = id;
			m_BgGameobject.SetActive(false);
			m_ClearBtn.SetActive(true);
			m_Icon.F_RefreshAll(id, false);
			m_Icon.gameObject.SetActive(true);
			if (m_Parent != null)
			{
				m_Parent.OnPutCastItem(id);
			}
		}

		/// <summary>Auto-fill: the first matching bag equipment; nothing when none matches.</summary>
		public void F_PutDefaultItem()
		{
			List<long> ids = F_GetMatchItems();
			if (ids.Count > 0)
			{
				F_PutIcon(ids[0]);
			}
		}

		/// <summary>Empties the slot and forgets its conditions.</summary>
		public void F_ClearInfo()
		{
			m_ItemModelIds.Clear();
			V_EquType = 0; V_IsEternal = false; V_IsRemarkable = false; V_StrenghtLv = 0;
			V_Step = 0; V_Star = 0; V_Quality = 0; V_Job = 0;
			F_ClearIcon();
		}

		/// <summary>Empties the slot, keeping its conditions.</summary>
		public void F_ClearIcon()
		{
			m_ItemID = 0;
			if (m_Icon != null)
			{
				m_Icon.F_ClearInfo();
				m_Icon.gameObject.SetActive(false);
			}
			m_ClearBtn.SetActive(false);
			m_BgGameobject.SetActive(true);
		}

		void OnClick()
		{
			if (m_ItemID > 0)
			{
				CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(m_ItemID);
				if (item != null)
				{
					UtilTip.F_ShowTip(item, EM_ItemTipType.EquipShow);
				}
				return;
			}
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.CompoundChooseItemDlg, new object[] { F_GetMatchItems() }, null,
				(type, ret) =>
				{
					if (ret != null && ret.Length > 0 && ret[0] is long)
					{
						F_PutIcon((long)ret[0]);
					}
				});
		}

		public void OnClearBtnDown()
		{
			F_ClearIcon();
			if (m_Parent != null)
			{
				m_Parent.OnPutCastItem(0);
			}
		}
	}
}
