/*
 * A single VIP notice, OpenVIPSuccess, valued 0.
 */
namespace MU.Define
{
	public enum EM_VipEvent
	{
		OpenVIPSuccess
	}
}
