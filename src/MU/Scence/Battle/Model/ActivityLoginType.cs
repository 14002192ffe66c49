/*
 * None is 0; the four login activity kinds take 1 to 4.
 */
namespace MU.Scence.Battle.Model
{
	public enum ActivityLoginType
	{
		None,
		GloryReturn,
		ReturnLogin,
		PanelGloryExclusive,
		GloryCost
	}
}
