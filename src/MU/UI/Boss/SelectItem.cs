using MU.Data.Config;
using MU.Manager;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Boss
{
	/// <summary>
	/// One choice of the select-gift window: an item slot (toggled to choose it) with the
	/// item's name under it.
	/// </summary>
	public class SelectItem : ItemIconBase
	{
		[SerializeField]
		private UILabel m_ItemNameLabel;

		public void setname(int itemId)
		{
			if (m_ItemNameLabel == null)
			{
				return;
			}
			CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(itemId);
			m_ItemNameLabel.text = cfg != null ? cfg.q_name : string.Empty;
		}
	}
}
