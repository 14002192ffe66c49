/*
 * Seven talisman notices, numbered 0 to 6 in declared order.
 */
namespace MU.Define
{
	public enum EM_TalismanEvent
	{
		TalismanPackUpdate,
		TalismanSlotUpdate,
		TalismanDustUpdate,
		TalismanUpdateTotalScore,
		TalismanReSortPack,
		TalismanStrengthDot,
		TalismanReslove
	}
}
