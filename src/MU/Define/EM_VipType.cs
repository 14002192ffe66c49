/*
 * VIP kinds from EM_None at 0 through EM_Supreme at 4.
 */
namespace MU.Define
{
	public enum EM_VipType
	{
		EM_None,
		EM_Experience,
		EM_Gold,
		EM_Platinum,
		EM_Supreme
	}
}
