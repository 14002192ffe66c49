/*
 * Four roles numbered 0 to 3, with RoleType_None set apart at 100.
 */
namespace MU.Define
{
	public enum RoleType
	{
		RoleType_SM,
		RoleType_MG,
		RoleType_AC,
		RoleType_EG,
		RoleType_None = 100
	}
}
