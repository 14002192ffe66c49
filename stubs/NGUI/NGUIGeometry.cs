// Stand-in for the NGUI plug-in: shared rectangle arithmetic of the widgets, grids and scroll views (NGUI keeps it in NGUIMath).
using UnityEngine;

public static class NGUIGeometry
{
	/// <summary>Where the pivot sits in the rectangle: (0,0) bottom-left, (1,1) top-right.</summary>
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		float x = (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) ? 0.5f
			: (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) ? 1f : 0f;
		float y = (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) ? 0.5f
			: (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) ? 1f : 0f;
		return new Vector2(x, y);
	}

	/// <summary>The box around every active widget under root (root's own ones included), in the space of relativeTo.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform root, bool considerInactive = false)
	{
		bool found = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		if (root == null) return b;
		foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>(considerInactive))
		{
			if (!considerInactive && !w.enabled) continue;
			foreach (Vector3 wc in w.worldCorners)
			{
				Vector3 p = relativeTo != null ? relativeTo.InverseTransformPoint(wc) : wc;
				if (!found) { b = new Bounds(p, Vector3.zero); found = true; }
				else b.Encapsulate(p);
			}
		}
		if (!found && relativeTo != null) b = new Bounds(relativeTo.InverseTransformPoint(root.position), Vector3.zero);
		return b;
	}
}
