// Stand-in for the NGUI plug-in: UIPanel, the group of widgets drawn together, with its depth, alpha and clip region.
// The clip region is baseClipRegion (centre x, y and size z, w in the panel's space) moved by clipOffset.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }
	public delegate void OnClippingMoved(UIPanel panel);

	public static readonly List<UIPanel> list = new List<UIPanel>();

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] int mSortingOrder = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public OnClippingMoved onClipMove;

	public override float alpha
	{
		get { return mAlpha; }
		// This setter only stores the clamped value in this stub. NGUI's UIPanel also marks its
		// draw calls dirty, so the panel's widgets are redrawn with the new alpha.
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set
		{
			if (mDepth == value) return;
			mDepth = value;
			list.Sort(CompareFunc);
		}
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set { mSortingOrder = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set
		{
			if (mClipRange == value) return;
			mClipRange = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	/// <summary>The clip region with the offset: centre (x, y) and size (z, w); without clipping, the screen.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public override Vector3[] localCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f, y0 = r.y - r.w * 0.5f, x1 = x0 + r.z, y1 = y0 + r.w;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	/// <summary>
	/// Two panels of equal depth compare as 0 here, so their order in list is left to the sort.
	/// NGUI instead breaks such ties by instance ID.
	/// </summary>
	public static int CompareFunc(UIPanel a, UIPanel b)
	{
		if (a == b) return 0;
		if (a == null) return 1;
		if (b == null) return -1;
		return a.mDepth.CompareTo(b.mDepth);
	}

	/// <summary>The size of the visible area: the clip size (less the soft edge), or the screen in UI units.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None)
		{
			Vector2 size = new Vector2(mClipRange.z, mClipRange.w);
			if (mClipping == UIDrawCall.Clipping.SoftClip) size -= mClipSoftness;
			return size;
		}
		UIRoot root = GetComponentInParent<UIRoot>();
		int h = root != null ? root.activeHeight : Screen.height;
		float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 16f / 9f;
		return new Vector2(h * aspect, h);
	}

	/// <summary>Whether a world point is inside the clip region (always, without clipping).</summary>
	public bool IsVisible(Vector3 worldPos)
	{
		if (mAlpha < 0.001f) return false;
		if (!hasClipping) return true;
		Vector3 p = transform.InverseTransformPoint(worldPos);
		Vector4 r = finalClipRegion;
		return Mathf.Abs(p.x - r.x) <= r.z * 0.5f && Mathf.Abs(p.y - r.y) <= r.w * 0.5f;
	}

	public bool IsVisible(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
	{
		if (!hasClipping) return mAlpha >= 0.001f;
		Vector4 r = finalClipRegion;
		float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
		foreach (Vector3 w in new[] { a, b, c, d })
		{
			Vector3 p = transform.InverseTransformPoint(w);
			minX = Mathf.Min(minX, p.x); maxX = Mathf.Max(maxX, p.x);
			minY = Mathf.Min(minY, p.y); maxY = Mathf.Max(maxY, p.y);
		}
		return maxX >= r.x - r.z * 0.5f && minX <= r.x + r.z * 0.5f && maxY >= r.y - r.w * 0.5f && minY <= r.y + r.w * 0.5f;
	}

	public bool IsVisible(UIWidget w)
	{
		if (w == null || !w.enabled || !w.gameObject.activeInHierarchy || w.finalAlpha < 0.001f) return false;
		Vector3[] c = w.worldCorners;
		return IsVisible(c[0], c[1], c[2], c[3]);
	}

	/// <summary>Sets the clip region: centre (x, y) and size.</summary>
	public void SetRect(float x, float y, float width, float height)
	{
		baseClipRegion = new Vector4(x, y, width, height);
	}

	/// <summary>Marks every widget of the panel to be redrawn.</summary>
	public void Refresh()
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
			if (w.panel == this) w.MarkAsChanged();
	}


	public static UIPanel Find(Transform trans) { return trans != null ? trans.GetComponentInParent<UIPanel>() : null; }

	protected override void OnAnchor()
	{
		if (mClipping == UIDrawCall.Clipping.None) return;
		Vector4 r = mClipRange;
		float left = AnchorValue(leftAnchor, true, r.x - r.z * 0.5f), right = AnchorValue(rightAnchor, true, r.x + r.z * 0.5f);
		float bottom = AnchorValue(bottomAnchor, false, r.y - r.w * 0.5f), top = AnchorValue(topAnchor, false, r.y + r.w * 0.5f);
		Vector3 pos = transform.localPosition;
		baseClipRegion = new Vector4((left + right) * 0.5f - pos.x - mClipOffset.x, (bottom + top) * 0.5f - pos.y - mClipOffset.y, right - left, top - bottom);
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
		list.Sort(CompareFunc);
	}

	protected virtual void OnDisable() { list.Remove(this); }
}
