// Stand-in for the NGUI plug-in: UITable, which places its children in a table whose columns and rows are as
// wide and high as their largest child (children measured by their widgets), with padding around each.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reposition gathers children, skipping inactive ones when hideInactive is set and sorting through
/// UIGrid, fills cells row by row downward or upward, shifts all for pivot and calls onReposition;
/// Start runs it once and disables the component, and repositionNow re-enables it for one
/// LateUpdate. keepWithinPanel is ignored, while NGUI keeps the table within its panel.
/// </summary>
public class UITable : UIWidgetContainer
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	[System.NonSerialized] protected bool mReposition = false;

	public bool repositionNow
	{
		get { return mReposition; }
		set { if (value) { mReposition = true; enabled = true; } }
	}

	public List<Transform> GetChildList()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform c = transform.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf) children.Add(c);
		}
		Comparison<Transform> order = null;
		switch (sorting)
		{
			case Sorting.Alphabetic: order = UIGrid.SortByName; break;
			case Sorting.Horizontal: order = UIGrid.SortHorizontal; break;
			case Sorting.Vertical: order = UIGrid.SortVertical; break;
			case Sorting.Custom: order = onCustomSort; break;
		}
		if (order != null) UIGrid.StableSort(children, order);
		return children;
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		int count = children.Count;
		int cols = columns > 0 ? Math.Min(columns, Math.Max(count, 1)) : Math.Max(count, 1);
		int rows = count == 0 ? 0 : (count + cols - 1) / cols;
		Bounds[] bounds = new Bounds[count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[Math.Max(rows, 1)];
		for (int i = 0; i < count; i++)
		{
			bounds[i] = NGUIGeometry.CalculateRelativeWidgetBounds(children[i], children[i], !hideInactive);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
		}
		Vector2 align = NGUIGeometry.GetPivotOffset(cellAlignment);
		float y = 0f;
		for (int r = 0; r < rows; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols; c++)
			{
				int i = r * cols + c;
				if (i >= count) break;
				Bounds b = bounds[i];
				Transform t = children[i];
				float left = x + padding.x + (colWidth[c] - b.size.x) * align.x;
				float top = y + padding.y + (rowHeight[r] - b.size.y) * (1f - align.y);
				float px = left - b.min.x;
				float py = direction == Direction.Down ? -top - b.max.y : top - b.min.y;
				t.localPosition = new Vector3(px, py, t.localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
		if (pivot != UIWidget.Pivot.TopLeft && count > 0)
		{
			float totalW = 0f;
			foreach (float w in colWidth) totalW += w + padding.x * 2f;
			Vector2 po = NGUIGeometry.GetPivotOffset(pivot);
			float dx = -po.x * totalW;
			float dy = direction == Direction.Down ? (1f - po.y) * y : -po.y * y;
			foreach (Transform t in children) t.localPosition += new Vector3(dx, dy, 0f);
		}
		if (onReposition != null) onReposition();
	}
}
