// Stand-in for the NGUI plug-in: the NGUIMath helper the project's files call (the arithmetic itself is in NGUIGeometry).
using UnityEngine;

public static class NGUIMath
{
	/// <summary>The box around the widgets of trans and its children, in trans's own space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
	{
		return NGUIGeometry.CalculateRelativeWidgetBounds(trans, trans, considerInactive);
	}
}
