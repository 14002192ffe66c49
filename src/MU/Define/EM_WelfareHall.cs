/*
 * Two welfare hall notices: WelfareHallInfo is 0, WelfareHallRewardInfo is 1.
 */
namespace MU.Define
{
	public enum EM_WelfareHall
	{
		WelfareHallInfo,
		WelfareHallRewardInfo
	}
}
