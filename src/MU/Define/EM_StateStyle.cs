/*
 * State styles: None is 0 and the default, then Safe, Fight and PK.
 */
namespace MU.Define
{
	public enum EM_StateStyle
	{
		None,
		Safe,
		Fight,
		PK
	}
}
