/*
 * Task kinds from None at 0 through FestivalExchangeTask at 8.
 */
namespace MU.Define
{
	public enum EM_TaskPayType
	{
		None,
		MainTask,
		BranchTask,
		TransTask,
		HideTask,
		DailyTask,
		GuildTask,
		GuideTask,
		FestivalExchangeTask
	}
}
