/*
 * Seven team refresh notices, numbered 0 to 6 in order.
 */
namespace MU.Define
{
	public enum EM_Team
	{
		RefreshMemberList,
		RefreshMemberPos,
		RefreshTeamMatch,
		RefreshTeamTarget,
		RefreshTeamApply,
		RefreshTeamApplyView,
		RefreshPlayerInfoId
	}
}
