using Core.Panel;
using MU.Define;

namespace MU.UI.Artifact
{
	/// <summary>
	/// The artifact window (EM_WinType.WinArtifact, prefab Artifact/WinArtifactPanel) the main UI's
	/// artifact button opens (MainUIBtns.F_ShowArtifactPanel): it holds the artifact panel
	/// (PanelArtifact: the embed slots and the artifact bag, whose artifacts open their strengthen window).
	/// </summary>
	public class WinArtifact : BaseWindow
	{
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinArtifact;
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}
	}
}
