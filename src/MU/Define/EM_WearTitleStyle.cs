/*
 * Same names and values, 0 to 4, as EM_TitleStyle.
 */
namespace MU.Define
{
	public enum EM_WearTitleStyle
	{
		NotOwn,
		Own,
		HasWear,
		NotWear,
		HasOverTime
	}
}
