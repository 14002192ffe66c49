/*
 * Window effect levels: None is 0, then TopWindow, SecondWindow, ThirdWindow.
 */
namespace MU.Define
{
	public enum EM_WindowEffectType
	{
		None,
		TopWindow,
		SecondWindow,
		ThirdWindow
	}
}
