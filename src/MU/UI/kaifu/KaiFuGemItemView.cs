namespace MU.UI.kaifu
{
	/// <summary>
	/// Reward entry of the server-opening gem ranking (format and states: KaiFuRankItemView).
	/// </summary>
	public class KaiFuGemItemView : KaiFuRankItemView
	{
		protected override string WelfareTitleKey
		{
			get { return "design_kaifu_welfare_gem"; }
		}

		protected override string RankTitleKey
		{
			get { return "kaifu_Gem_Tip1"; }
		}

		protected override string ValueTitleKey
		{
			get { return "kaifu_Gem_Tip2"; }
		}
	}
}
