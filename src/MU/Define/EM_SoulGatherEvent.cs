/*
 * Eight update notices for soul data, numbered 0 through 7 in declared order.
 */
namespace MU.Define
{
	public enum EM_SoulGatherEvent
	{
		UpdateAllSoulAttributeInfo,
		UpdateSoulInbagInfo,
		UPdateSoulEmbledInfo,
		UpdateSoulMisInfo,
		UpdateSoulUpGradeInf,
		UpdateSoulIn,
		UpdateSoulResolve,
		UpdateColorSetting
	}
}
