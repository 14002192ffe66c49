/*
 * Plot colours Red, Green and Yellow, numbered 0 to 2.
 */
namespace MU.Effect
{
	public enum PlotColorType
	{
		Red,
		Green,
		Yellow
	}
}
