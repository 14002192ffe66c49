/*
 * Soul equipment notices: SoulEquipInfo, Wear and Discharge, numbered 0 to 2 in order.
 */
namespace MU.Define
{
	public enum EM_SoulEquipEventType
	{
		SoulEquipInfo,
		Wear,
		Discharge
	}
}
