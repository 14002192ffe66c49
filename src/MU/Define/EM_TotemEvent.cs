/*
 * Six totem notices, numbered 0 to 5 in declared order.
 */
namespace MU.Define
{
	public enum EM_TotemEvent
	{
		TotemStatusChange,
		TotemPackUpdate,
		TotemAddEquip,
		TotemRemoveEquip,
		TotemStrength,
		AddExtraTotemCnt
	}
}
