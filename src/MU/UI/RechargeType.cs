namespace MU.UI
{
	/// <summary>
	/// Award type of ReqActivityReceiveAward: ReturnGold is the glory-cost (return gold) award, which
	/// GloryCostActivityItem claims with 16 for the same two activities PanelActivityIcon uses it for.
	/// </summary>
	public enum RechargeType : byte
	{
		ReturnGold = 16,
	}
}
