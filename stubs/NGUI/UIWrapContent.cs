// Stand-in for the NGUI plug-in: UIWrapContent, which reuses a few children for a long list: a child that leaves
// the scroll view's window on one side is moved to the other side and re-initialized with its new index.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out the children itemSize apart along the scroll direction. Whenever the panel's clip area
/// moves, any child more than half the row's length from the clip centre jumps a full row length to
/// the other end, provided its new index stays within minIndex..maxIndex.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	/// <summary>
	/// This stub uses cullContent only to keep inactive children out of the row, and never hides
	/// items itself. NGUI deactivates children that leave the panel's clip area.
	/// </summary>
	public bool cullContent = true;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	[System.NonSerialized] protected List<Transform> mChildren = new List<Transform>();

	UIScrollView scrollView { get { return GetComponentInParent<UIScrollView>(); } }

	bool horizontal
	{
		get { UIScrollView sv = scrollView; return sv == null || sv.movement == UIScrollView.Movement.Horizontal; }
	}

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		UIPanel p = scrollView != null ? scrollView.panel : null;
		if (p != null) p.onClipMove = OnMove;
	}

	protected virtual void OnMove(UIPanel panel) { WrapContent(); }

	void Collect()
	{
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeInHierarchy || !cullContent) mChildren.Add(t);
		}
	}

	/// <summary>Orders the children by name and lays them out one itemSize apart.</summary>
	[ContextMenu("Sort Alphabetically")]
	public void SortAlphabetically()
	{
		Collect();
		mChildren.Sort(UIGrid.SortByName);
		ResetChildPositions();
	}

	[ContextMenu("Sort Based on Scroll Movement")]
	public void SortBasedOnScrollMovement()
	{
		Collect();
		mChildren.Sort(horizontal ? UIGrid.SortHorizontal : UIGrid.SortVertical);
		ResetChildPositions();
	}

	void ResetChildPositions()
	{
		bool h = horizontal;
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			t.localPosition = h ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	int RealIndex(Transform t)
	{
		return horizontal ? Mathf.RoundToInt(t.localPosition.x / itemSize) : Mathf.RoundToInt(t.localPosition.y / itemSize);
	}

	bool InRange(int realIndex) { return minIndex == maxIndex || (realIndex >= minIndex && realIndex <= maxIndex); }

	/// <summary>Moves children that fell out of the window to the other end (within minIndex..maxIndex).</summary>
	[ContextMenu("Wrap Content")]
	public void WrapContent()
	{
		if (mChildren.Count == 0) Collect();
		UIScrollView sv = scrollView;
		UIPanel panel = sv != null ? sv.panel : null;
		if (panel == null || mChildren.Count == 0 || itemSize <= 0) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector3[] corners = panel.worldCorners;
		Vector3 center = transform.InverseTransformPoint((corners[0] + corners[2]) * 0.5f);
		bool h = horizontal;
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			float distance = h ? t.localPosition.x - center.x : t.localPosition.y - center.y;
			float shift = 0f;
			if (distance < -extents) shift = extents * 2f;
			else if (distance > extents) shift = -extents * 2f;
			if (shift != 0f)
			{
				Vector3 pos = t.localPosition + (h ? new Vector3(shift, 0f, 0f) : new Vector3(0f, shift, 0f));
				Vector3 old = t.localPosition;
				t.localPosition = pos;
				if (InRange(RealIndex(t))) UpdateItem(t, i);
				else t.localPosition = old;
			}
		}
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem != null) onInitializeItem(item.gameObject, index, RealIndex(item));
	}
}
