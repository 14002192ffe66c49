/*
 * Holds one ItemInfo for an item icon, shows it with its count through the base icon, and opens
 * the base tips on click.
 */
using MU.Data.Net;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	public class GloryCostItem : ItemIconBase
	{
		private ItemInfo m_Item;

        public void F_RefreshItem(ItemInfo item)
		{
			this.m_Item = item;
			base.F_Refresh(item);
			base.F_SetNum(item.num);

            base.gameObject.SetActive(true);
		}

		protected override void OnClick()
		{
			base.F_ShowTips();
		}
	}
}
