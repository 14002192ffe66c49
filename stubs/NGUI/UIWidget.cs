// Stand-in for the NGUI plug-in: UIWidget, a rectangle of the UI with colour, alpha, depth, size and pivot.
// Nothing is drawn; the state is kept for the game to read back, and the widgets under a UICamera can be hit.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores colour, depth, size and pivot, and derives the corners, bounds and anchored rectangle
/// from them. Setters that change a value call MarkAsChanged, and SetSize also calls onChange.
/// Setting the pivot moves the transform so the rectangle stays where it was.
/// </summary>
public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }
	public delegate void OnDimensionsChanged();

	/// <summary>Every enabled widget, for hit tests.</summary>
	public static readonly List<UIWidget> list = new List<UIWidget>();

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public bool autoResizeBoxCollider = false;
	public OnDimensionsChanged onChange;
	public UIDrawCall.OnRenderCallback onRender;
	/// <summary>
	/// Nothing in this stub assigns drawCall, while NGUI's panel sets it to the draw call that
	/// renders the widget.
	/// </summary>
	[System.NonSerialized] public UIDrawCall drawCall;
	[System.NonSerialized] public UIPanel mPanel;
	[System.NonSerialized] protected bool mChanged = true;

	public Color color
	{
		get { return mColor; }
		set { if (mColor != value) { mColor = value; MarkAsChanged(); } }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { if (mColor.a != value) { mColor.a = value; MarkAsChanged(); } }
	}

	public int depth
	{
		get { return mDepth; }
		set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } }
	}

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get { return mWidth; }
		set { SetSize(Mathf.Max(value, minWidth), mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetSize(mWidth, Mathf.Max(value, minHeight)); }
	}

	/// <summary>Changing the pivot keeps the rectangle where it is.</summary>
	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot == value) return;
			Vector2 before = pivotOffset;
			mPivot = value;
			Vector2 after = pivotOffset;
			Vector3 move = new Vector3((after.x - before.x) * mWidth, (after.y - before.y) * mHeight, 0f);
			Vector3 s = transform.localScale;
			transform.localPosition += new Vector3(move.x * s.x, move.y * s.y, 0f);
			MarkAsChanged();
		}
	}

	public Vector2 pivotOffset { get { return NGUIGeometry.GetPivotOffset(mPivot); } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponentInParent<UIPanel>();
			return mPanel;
		}
		set { mPanel = value; }
	}

	public override float finalAlpha
	{
		get
		{
			UIRect parentRect = transform.parent != null ? transform.parent.GetComponentInParent<UIRect>() : null;
			return mColor.a * (parentRect != null ? parentRect.finalAlpha : 1f);
		}
	}

	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }


	public virtual Vector4 drawingDimensions
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
			return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
		}
	}

	public override Vector3[] localCorners
	{
		get
		{
			Vector4 d = drawingDimensions;
			return new[] { new Vector3(d.x, d.y, 0f), new Vector3(d.x, d.w, 0f), new Vector3(d.z, d.w, 0f), new Vector3(d.z, d.y, 0f) };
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

	protected virtual void SetSize(int w, int h)
	{
		if (mWidth == w && mHeight == h) return;
		mWidth = w;
		mHeight = h;
		if (autoResizeBoxCollider) ResizeCollider();
		MarkAsChanged();
		if (onChange != null) onChange();
	}

	public void SetDimensions(int w, int h) { SetSize(Mathf.Max(w, minWidth), Mathf.Max(h, minHeight)); }

	/// <summary>Places the rectangle (x, y: its centre in the parent's space).</summary>
	public void SetRect(float x, float y, float w, float h)
	{
		Vector2 po = pivotOffset;
		SetDimensions(Mathf.RoundToInt(w), Mathf.RoundToInt(h));
		transform.localPosition = new Vector3(x - w * 0.5f + po.x * w, y - h * 0.5f + po.y * h, transform.localPosition.z);
	}

	/// <summary>
	/// This stub only sets the flag, while NGUI also has the widget's panel rebuild and redraw its
	/// geometry.
	/// </summary>
	public virtual void MarkAsChanged() { mChanged = true; }

	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}

	/// <summary>Makes the box collider of the object cover the widget.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector4 d = drawingDimensions;
		box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, box.center.z);
		box.size = new Vector3(d.z - d.x, d.w - d.y, box.size.z);
	}

	public Bounds CalculateBounds() { return CalculateBounds(null); }

	public Bounds CalculateBounds(Transform relativeParent)
	{
		Vector3[] corners = relativeParent == null ? localCorners : worldCorners;
		if (relativeParent != null) for (int i = 0; i < 4; i++) corners[i] = relativeParent.InverseTransformPoint(corners[i]);
		Bounds b = new Bounds(corners[0], Vector3.zero);
		for (int i = 1; i < 4; i++) b.Encapsulate(corners[i]);
		return b;
	}

	protected override void OnAnchor()
	{
		Vector3 pos = transform.localPosition;
		Vector3 s = transform.localScale;
		Vector4 d = drawingDimensions;
		float left = pos.x + d.x * s.x, right = pos.x + d.z * s.x;
		float bottom = pos.y + d.y * s.y, top = pos.y + d.w * s.y;
		left = AnchorValue(leftAnchor, true, left);
		right = AnchorValue(rightAnchor, true, right);
		bottom = AnchorValue(bottomAnchor, false, bottom);
		top = AnchorValue(topAnchor, false, top);
		int w = Mathf.Max(Mathf.RoundToInt((right - left) / (s.x != 0f ? s.x : 1f)), minWidth);
		int h = Mathf.Max(Mathf.RoundToInt((top - bottom) / (s.y != 0f ? s.y : 1f)), minHeight);
		Vector2 po = pivotOffset;
		Vector3 newPos = new Vector3(left + po.x * w * s.x, bottom + po.y * h * s.y, pos.z);
		if (newPos != pos) transform.localPosition = newPos;
		SetSize(w, h);
	}

	protected virtual void OnEnable()
	{
		mPanel = null;
		if (!list.Contains(this)) list.Add(this);
		if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
	}

	protected virtual void OnDisable() { list.Remove(this); }

	protected virtual void OnDestroy() { list.Remove(this); }
}
