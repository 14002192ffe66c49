/*
 * Plot object kinds from DIRECTGUIDE at 1 to CAMERADIS at 6; 0 is unnamed.
 */
namespace MU.Scence.Plot
{
	public enum EM_ObjectType
	{
		DIRECTGUIDE = 1,
		OBSTACLE,
		BOMB,
		BOSS,
		DIALOG,
		CAMERADIS
	}
}
