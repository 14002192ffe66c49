/*
 * The only member, FourCycle, is 1; 0 has no name.
 */
namespace MU.Define
{
	public enum EM_TaskNeedEventType
	{
		FourCycle = 1
	}
}
