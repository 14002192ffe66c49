using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Property;

namespace MU.UI
{
	/// <summary>
	/// The item-tip window (EM_WinType.WinEquipItemTip, prefab Tip/WinItemTips) takes the item
	/// and the tip arguments through this once it is open.
	/// </summary>
	public interface IItemTipWin
	{
		void SetItem(CItemBase pItem, params object[] pArgs);
	}

	/// <summary>
	/// Opening and closing item tips. The arguments after the item are handed to the tip window
	/// as given: usually an EM_ItemTipType first, then what that tip type needs (a shop entry, a
	/// price, a second item to compare with, …).
	/// </summary>
	public static class UtilTip
	{
		/// <summary>VIP levels that open extra gem holes, rising (filled by CVIPConfigDB).</summary>
		public static List<VipStone> V_VipStoneOpenList = new List<VipStone>();

		public static void F_ShowTip(CItemBase pItem, params object[] pArgs)
		{
			if (pItem == null)
			{
				return;
			}
			object[] args = pArgs ?? new object[0];
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipItemTip, false, delegate (BaseWindow view)
			{
				IItemTipWin tip = view as IItemTipWin;
				if (tip != null)
				{
					tip.SetItem(pItem, args);
				}
				else
				{
					Debuger.LogError("UtilTip: the item tip window does not take items");
				}
			}, true, false, false);
		}

		/// <summary>Closes the item tip and the compare tip.</summary>
		public static void F_CloseAllTip()
		{
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipItemTip);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinCompaTips);
		}
	}
}
