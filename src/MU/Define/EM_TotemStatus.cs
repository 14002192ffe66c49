/*
 * Totem states: Sleep is 0 and the default, then CanActive and Actived.
 */
namespace MU.Define
{
	public enum EM_TotemStatus
	{
		Sleep,
		CanActive,
		Actived
	}
}
