namespace MU.UI
{
	/// <summary>
	/// One step of the gem-hole unlocks VIP gives: from V_VipLevel on, an equipment piece has
	/// V_StoneNum extra holes (CVIPConfigDB builds the rising list UtilTip.V_VipStoneOpenList).
	/// </summary>
	public class VipStone
	{
		public int V_VipLevel;
		public int V_StoneNum;
	}
}
