// Stand-in for the NGUI plug-in: UIScrollView and UIDragScrollView. The scroll view is the object of a clipped
// UIPanel; moving the content moves the object and moves the panel's clip offset back by the same amount, so the
// visible window stays in place. Content bounds are those of the widgets below it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public float scrollWheelFactor = 0.25f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	[System.NonSerialized] protected bool mPressed = false;
	[System.NonSerialized] protected bool mIgnoreCallbacks = false;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public bool isDragging { get { return mPressed; } }

	/// <summary>The content box in the scroll view's space.</summary>
	public virtual Bounds bounds { get { return NGUIGeometry.CalculateRelativeWidgetBounds(transform, transform); } }

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}


	/// <summary>The visible window (minX, minY, maxX, maxY) in the scroll view's space.</summary>
	protected Vector4 ViewRect()
	{
		UIPanel p = panel;
		if (p == null) return Vector4.zero;
		Vector4 clip = p.finalClipRegion;
		Vector2 soft = p.clipping == UIDrawCall.Clipping.SoftClip ? p.clipSoftness : Vector2.zero;
		return new Vector4(clip.x - clip.z * 0.5f + soft.x, clip.y - clip.w * 0.5f + soft.y, clip.x + clip.z * 0.5f - soft.x, clip.y + clip.w * 0.5f - soft.y);
	}

	/// <summary>Moves the content by a local offset (the view stays where it is).</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset = p.clipOffset - new Vector2(relative.x, relative.y);
		UpdateScrollbars(false);
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	/// <summary>The offset that brings the content's contentPivot point to the view's one (axis by axis, only where it may move).</summary>
	Vector2 PivotAlignment(Bounds b, Vector4 view)
	{
		Vector2 pv = NGUIGeometry.GetPivotOffset(contentPivot);
		float dx = Mathf.Lerp(view.x, view.z, pv.x) - Mathf.Lerp(b.min.x, b.max.x, pv.x);
		float dy = Mathf.Lerp(view.y, view.w, pv.y) - Mathf.Lerp(b.min.y, b.max.y, pv.y);
		return new Vector2(dx, dy);
	}

	/// <summary>Puts the content back at its start: its contentPivot corner on the view's.</summary>
	public void ResetPosition()
	{
		if (panel == null) return;
		Vector2 d = PivotAlignment(bounds, ViewRect());
		MoveRelative(new Vector3(canMoveHorizontally ? d.x : 0f, canMoveVertically ? d.y : 0f, 0f));
	}

	/// <summary>Sets the scrolled amount (0..1 on each axis) and moves the content there.</summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Bounds b = bounds;
		Vector4 view = ViewRect();
		float spanX = b.size.x - (view.z - view.x), spanY = b.size.y - (view.w - view.y);
		float dx = 0f, dy = 0f;
		if (canMoveHorizontally) dx = (view.x - Mathf.Clamp01(x) * Mathf.Max(spanX, 0f)) - b.min.x;
		if (canMoveVertically) dy = (view.w + Mathf.Clamp01(y) * Mathf.Max(spanY, 0f)) - b.max.y;
		transform.localPosition += new Vector3(dx, dy, 0f);
		panel.clipOffset = panel.clipOffset - new Vector2(dx, dy);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Moves the content back so that it leaves no empty space in the view; true when it had to move.</summary>
	public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

	public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector4 view = ViewRect();
		Vector2 align = PivotAlignment(b, view);
		float dx = 0f, dy = 0f;
		if (horizontal && canMoveHorizontally)
		{
			if (b.size.x <= view.z - view.x) dx = align.x;
			else if (b.min.x > view.x) dx = view.x - b.min.x;
			else if (b.max.x < view.z) dx = view.z - b.max.x;
		}
		if (vertical && canMoveVertically)
		{
			if (b.size.y <= view.w - view.y) dy = align.y;
			else if (b.max.y < view.w) dy = view.w - b.max.y;
			else if (b.min.y > view.y) dy = view.y - b.min.y;
		}
		if (Mathf.Abs(dx) < 0.01f && Mathf.Abs(dy) < 0.01f) return false;
		MoveRelative(new Vector3(dx, dy, 0f));
		return true;
	}

	public void UpdateScrollbars() { UpdateScrollbars(true); }

	/// <summary>Shows the scrolled amount on the scroll bars.</summary>
	public virtual void UpdateScrollbars(bool recalculateBounds)
	{
		if (panel == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
		Bounds b = bounds;
		Vector4 view = ViewRect();
		mIgnoreCallbacks = true;
		if (horizontalScrollBar != null)
		{
			float span = b.size.x - (view.z - view.x);
			horizontalScrollBar.value = span > 0f ? Mathf.Clamp01((view.x - b.min.x) / span) : 0f;
			UIScrollBar sb = horizontalScrollBar as UIScrollBar;
			if (sb != null) sb.barSize = b.size.x > 0f ? Mathf.Clamp01((view.z - view.x) / b.size.x) : 1f;
		}
		if (verticalScrollBar != null)
		{
			float span = b.size.y - (view.w - view.y);
			verticalScrollBar.value = span > 0f ? Mathf.Clamp01((b.max.y - view.w) / span) : 0f;
			UIScrollBar sb = verticalScrollBar as UIScrollBar;
			if (sb != null) sb.barSize = b.size.y > 0f ? Mathf.Clamp01((view.w - view.y) / b.size.y) : 1f;
		}
		mIgnoreCallbacks = false;
	}

	/// <summary>Moves the content to where the scroll bars say.</summary>
	public virtual void UpdatePosition()
	{
		if (mIgnoreCallbacks || (horizontalScrollBar == null && verticalScrollBar == null)) return;
		mIgnoreCallbacks = true;
		float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
		float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
		SetDragAmount(x, y, false);
		mIgnoreCallbacks = false;
	}

	public void OnScrollBar() { UpdatePosition(); }


	/// <summary>A drag of the content by a local offset, as a finger does.</summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled) return;
		if (!mPressed) Press(true);
		Vector3 move = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		if (movement == Movement.Custom) move = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
		MoveRelative(move);
	}

	public void Press(bool pressed)
	{
		if (!enabled || mPressed == pressed) return;
		mPressed = pressed;
		if (pressed)
		{
			if (onDragStarted != null) onDragStarted();
			return;
		}
		if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
		if (onDragFinished != null) onDragFinished();
		if (onStoppedMoving != null) onStoppedMoving();
	}

	public void Scroll(float delta)
	{
		if (!enabled || scrollWheelFactor == 0f) return;
		Vector2 d = canMoveVertically ? new Vector2(0f, -delta * scrollWheelFactor * 100f) : new Vector2(-delta * scrollWheelFactor * 100f, 0f);
		MoveRelative(d);
		if (restrictWithinPanel) RestrictWithinBounds(true);
		if (onMomentumMove != null) onMomentumMove();
		if (onStoppedMoving != null) onStoppedMoving();
	}

	protected virtual void Start()
	{
		if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
		UpdateScrollbars(true);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	[System.NonSerialized] bool mPressed = false;

	protected virtual void OnEnable()
	{
		if (scrollView == null) scrollView = GetComponentInParent<UIScrollView>();
	}

	void OnPress(bool pressed)
	{
		if (scrollView == null || !scrollView.enabled) return;
		mPressed = pressed;
		scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null && mPressed) scrollView.Drag(delta);
	}

	void OnScroll(float delta)
	{
		if (scrollView != null) scrollView.Scroll(delta);
	}
}
