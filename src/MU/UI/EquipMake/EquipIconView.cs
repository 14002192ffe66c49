using MU.Data.Config;
using MU.Manager;
using MU.Property;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.EquipMake
{
	/// <summary>
	/// The big icon of the equipment a forging panel works on (strengthen, forge, refine, purify,
	/// suit): the item icon plus its strengthen level ("+N") and the suit tier it shows. The
	/// strengthen panel's "next" icon is given the level the item will reach.
	/// </summary>
	public class EquipIconView : ItemIconBase
	{
		[SerializeField]
		private UILabel m_StrengthLvLabel;

		[SerializeField]
		private UILabel m_SuitLabel;

		private CEquipItem m_Item;

		public CEquipItem V_Item
		{
			get { return m_Item; }
		}

		/// <summary>Shows the item with its own strengthen level; the suit label is cleared until F_SetSuitId.</summary>
		public void F_RefreshAll(CEquipItem item)
		{
			if (item == null)
			{
				F_ClearInfo();
				return;
			}
			m_Item = item;
			F_Refresh(item);
			F_SetStrengthLv(item.V_StrengLv);
			F_SetSuitId(0, 0);
		}

		/// <summary>"+N" for a strengthen level above 0, nothing otherwise.</summary>
		public void F_SetStrengthLv(int pLv)
		{
			if (m_StrengthLvLabel == null)
			{
				return;
			}
			m_StrengthLvLabel.text = pLv > 0 ? "+" + pLv : string.Empty;
			m_StrengthLvLabel.gameObject.SetActive(pLv > 0);
		}

		/// <summary>
		/// The name of suit tier pSuitId (q_suit_new) of suit type pType (1 legend, 2 epic); 0 or an
		/// unknown tier, or a tier of another type, hides it.
		/// </summary>
		public void F_SetSuitId(int pSuitId, int pType)
		{
			if (m_SuitLabel == null)
			{
				return;
			}
			CSuitNew cfg = pSuitId > 0 ? DBMgr.GetInstance().V_ItemConfigDB.F_GetSuitNewInfo(pSuitId) : null;
			bool show = cfg != null && cfg.q_type == pType;
			m_SuitLabel.text = show ? cfg.q_name : string.Empty;
			m_SuitLabel.gameObject.SetActive(show);
		}

		/// <summary>Empties the icon: no item, no level, no suit.</summary>
		public void F_ClearInfo()
		{
			m_Item = null;
			ClearItemData();
			F_SetStrengthLv(0);
			F_SetSuitId(0, 0);
		}
	}
}
