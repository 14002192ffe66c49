/*
 * Create is -1, so Choose follows as 0 and is the default.
 */
namespace MU.Define
{
	public enum SelRoleType
	{
		Create = -1,
		Choose
	}
}
