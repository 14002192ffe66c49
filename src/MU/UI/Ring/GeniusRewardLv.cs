namespace MU.UI.Ring
{
	/// <summary>
	/// One level group of a genius reward string: the world levels it applies to (both bounds
	/// inclusive) and the rewards it gives (GeniusRewardAll.Parse fills it).
	/// </summary>
	public struct GeniusRewardLv
	{
		public int V_minLv;
		public int V_maxLv;
		public System.Collections.Generic.List<MU.UI.Ring.GeniusReward> rewards;
	}
}
