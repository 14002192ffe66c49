/*
 * Star soul notices: StarSoulInfos, StarSoulResult and StarSoulValueRefresh, numbered 0 to 2.
 */
namespace MU.Define
{
	public enum EM_StarSoulEventType
	{
		StarSoulInfos,
		StarSoulResult,
		StarSoulValueRefresh
	}
}
