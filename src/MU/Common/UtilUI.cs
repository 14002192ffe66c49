using UnityEngine;

namespace MU.Common
{
	/// <summary>
	/// Label colours of action buttons: white text with a green outline while the button can be
	/// pressed, grey text with a dark grey outline while it is disabled.
	/// </summary>
	public static class UtilUI
	{
		public static readonly Color BUTON_NORMAL_COLOR = new Color(1f, 1f, 1f, 1f);
		public static readonly Color BUTON_OUTLINECOLOR_GREEN = new Color(0.09f, 0.35f, 0.05f, 1f);
		public static readonly Color BUTON_DISABLE_COLOR = new Color(0.62f, 0.62f, 0.62f, 1f);
		public static readonly Color BUTON_DISABLE_OUTLINECOLOR = new Color(0.22f, 0.22f, 0.22f, 1f);
	}
}
