using System;
using MU.UI.Base;

namespace MU.UI.EquipMake
{
	/// <summary>
	/// A slot of the gem inlay page (PanelStoneInlay): a worn equipment, one of its sockets or a
	/// bag gem. A click goes to the page instead of opening the item's tip.
	/// </summary>
	public class StoneInlayItem : ItemIconBase
	{
		/// <summary>The equipment's or the gem's item id.</summary>
		public long V_Id;
		/// <summary>The socket's position on its equipment.</summary>
		public int V_Position;

		public event Action<StoneInlayItem> V_OnClick;

		protected override void OnClick()
		{
			if (V_OnClick != null)
			{
				V_OnClick(this);
			}
		}
	}
}
