/*
 * None is 0; Embed is 11, so RunePack becomes 12.
 */
namespace MU.Define
{
	public enum EM_WinRunePage
	{
		None,
		Embed = 11,
		RunePack
	}
}
