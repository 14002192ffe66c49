// Stand-in for the NGUI plug-in: UIGrid, which places its children in cells of cellWidth x cellHeight, row by
// row (Horizontal) or column by column (Vertical), maxPerLine to a line (0: one line), in the chosen order.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = false;
	/// <summary>
	/// keepWithinPanel is never read in this stub. In NGUI, Reposition also keeps the grid inside
	/// its panel's clip region when this flag is set.
	/// </summary>
	public bool keepWithinPanel = false;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	[System.NonSerialized] protected bool mReposition = false;
	[System.NonSerialized] protected bool mInitDone = false;

	/// <summary>Setting it true lays the grid out on the next frame.</summary>
	public bool repositionNow
	{
		get { return mReposition; }
		set { if (value) { mReposition = true; enabled = true; } }
	}

	/// <summary>The children that take a cell (active ones only when hideInactive), in the grid's order.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> children = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf) children.Add(c);
		}
		Comparison<Transform> order = null;
		switch (sorting)
		{
			case Sorting.Alphabetic: order = SortByName; break;
			case Sorting.Horizontal: order = SortHorizontal; break;
			case Sorting.Vertical: order = SortVertical; break;
			case Sorting.Custom: order = onCustomSort; break;
		}
		if (order != null) StableSort(children, order);
		return children;
	}

	internal static void StableSort(List<Transform> items, Comparison<Transform> order)
	{
		List<KeyValuePair<int, Transform>> indexed = new List<KeyValuePair<int, Transform>>();
		for (int i = 0; i < items.Count; i++) indexed.Add(new KeyValuePair<int, Transform>(i, items[i]));
		indexed.Sort((a, b) => { int r = order(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
		for (int i = 0; i < items.Count; i++) items[i] = indexed[i].Value;
	}

	public Transform GetChild(int index)
	{
		List<Transform> children = GetChildList();
		return index >= 0 && index < children.Count ? children[index] : null;
	}


	public void AddChild(Transform trans) { AddChild(trans, true); }

	/// <summary>Parents the object to the grid and lays the grid out (when sort is true).</summary>
	public void AddChild(Transform trans, bool sort)
	{
		if (trans == null) return;
		trans.parent = transform;
		if (sort) Reposition(); else repositionNow = true;
	}

	public bool RemoveChild(Transform t)
	{
		if (t == null || t.parent != transform) return false;
		t.parent = null;
		Reposition();
		return true;
	}

	public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
	public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	protected virtual void Init() { mInitDone = true; }

	protected virtual void Start()
	{
		if (!mInitDone) Init();
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>Places the children in their cells now.</summary>
	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		if (!mInitDone) Init();
		mReposition = false;
		List<Transform> children = GetChildList();
		if (arrangement == Arrangement.CellSnap)
		{
			foreach (Transform t in children)
			{
				Vector3 p = t.localPosition;
				if (cellWidth > 0f) p.x = Mathf.Round(p.x / cellWidth) * cellWidth;
				if (cellHeight > 0f) p.y = Mathf.Round(p.y / cellHeight) * cellHeight;
				t.localPosition = p;
			}
		}
		else
		{
			int perLine = maxPerLine > 0 ? maxPerLine : int.MaxValue;
			int along = Math.Max(1, Math.Min(perLine, children.Count));
			int lines = (children.Count + along - 1) / along;
			int columns = arrangement == Arrangement.Horizontal ? along : lines;
			int rows = arrangement == Arrangement.Horizontal ? lines : along;
			Vector2 po = NGUIGeometry.GetPivotOffset(pivot);
			float shiftX = po.x * Math.Max(columns - 1, 0) * cellWidth;
			float shiftY = (1f - po.y) * Math.Max(rows - 1, 0) * cellHeight;
			for (int i = 0; i < children.Count; i++)
			{
				int inLine = i % along, line = i / along;
				int col = arrangement == Arrangement.Horizontal ? inLine : line;
				int row = arrangement == Arrangement.Horizontal ? line : inLine;
				Transform t = children[i];
				t.localPosition = new Vector3(col * cellWidth - shiftX, -row * cellHeight + shiftY, t.localPosition.z);
			}
		}
		if (onReposition != null) onReposition();
	}
}
