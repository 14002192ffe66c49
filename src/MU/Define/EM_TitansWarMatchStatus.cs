/*
 * Match states: NoMatching is 0 and the default, then Matching and MatchSuccess.
 */
namespace MU.Define
{
	public enum EM_TitansWarMatchStatus
	{
		NoMatching,
		Matching,
		MatchSuccess
	}
}
