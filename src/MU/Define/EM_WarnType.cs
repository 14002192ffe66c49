/*
 * Warning shapes from Circular at 1 to HalfCircular at 4; 0 is unnamed.
 */
namespace MU.Define
{
	public enum EM_WarnType
	{
		Circular = 1,
		Cube,
		Sector,
		HalfCircular
	}
}
