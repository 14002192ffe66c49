namespace MU.UI
{
	/// <summary>
	/// The gem sockets of an equipment. No window type or prefab opens it (the gem inlay page is
	/// PanelStoneInlay of the equipment window); what remains is the socket count: an equipment
	/// shows V_DeafultHole sockets at most, its opened grids plus the VIP extra holes
	/// (VipModel.F_GetGemHole caps at it).
	/// </summary>
	public static class WinGemStone
	{
		/// <summary>Sockets laid out per equipment (normal and VIP together).</summary>
		public static int V_DeafultHole = 6;
	}
}
