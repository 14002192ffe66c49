/*
 * Title states numbered 0 to 4; NotOwn is the default.
 */
namespace MU.Define
{
	public enum EM_TitleStyle
	{
		NotOwn,
		Own,
		HasWear,
		NotWear,
		HasOverTime
	}
}
