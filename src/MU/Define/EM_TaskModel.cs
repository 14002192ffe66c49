/*
 * Task notices starting at 3, so values 0 to 2 have no member.
 */
namespace MU.Define
{
	public enum EM_TaskModel
	{
		ResMainTaskChangeMessage = 3,
		ResDailyTaskChangeMessage,
		ResTaskFinsh,
		ResCopyKillNumChange,
		ResCopyEndTime,
		/// <summary>
		/// ResCopyEndTime is 7, so 8 is skipped and the run goes on to 17.
		/// </summary>
		ResDailyClearCdMessage = 9,
		ResGuildTaskChangeMessage,
		ResGuildClearCdMessage,
		ResGetNewTask,
		BreakTask,
		ShowShoeGuide,
		HideShoeGuide,
		RandomDailyReward,
		RandomGuildReward
	}
}
