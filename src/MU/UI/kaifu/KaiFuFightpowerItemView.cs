namespace MU.UI.kaifu
{
	/// <summary>
	/// Reward entry of the server-opening fightpower ranking (format and states: KaiFuRankItemView).
	/// </summary>
	public class KaiFuFightpowerItemView : KaiFuRankItemView
	{
		protected override string WelfareTitleKey
		{
			get { return "design_kaifu_welfare_fightpower"; }
		}

		protected override string RankTitleKey
		{
			get { return "kaifu_Fightpower_Tip1"; }
		}

		protected override string ValueTitleKey
		{
			get { return "kaifu_Fightpower_Tip2"; }
		}
	}
}
