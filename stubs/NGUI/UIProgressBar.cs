// Stand-in for the NGUI plug-in: UIProgressBar, UISlider and UIScrollBar. The value (0..1, in steps when
// numberOfSteps > 1) is shown by the foreground widget (its fill amount if it is a filled sprite, else its
// size); a change, and the start, run onChange with current set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
	public delegate void OnDragFinished();

	public static UIProgressBar current;

	public OnDragFinished onDragFinished;
	public Transform thumb;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	[System.NonSerialized] int mFullSize = -1;

	public UIWidget foregroundWidget
	{
		get { return mFG; }
		set { if (mFG != value) { mFG = value; mFullSize = -1; ForceUpdate(); } }
	}

	public UIWidget backgroundWidget
	{
		get { return mBG; }
		set { if (mBG != value) { mBG = value; ForceUpdate(); } }
	}

	public FillDirection fillDirection
	{
		get { return mFill; }
		set { if (mFill != value) { mFill = value; ForceUpdate(); } }
	}

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { Set(value, true); }
	}

	public float alpha
	{
		get { return mFG != null ? mFG.alpha : mBG != null ? mBG.alpha : 1f; }
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
		}
	}

	protected bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
	protected bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

	protected void Set(float val, bool notify)
	{
		val = Mathf.Clamp01(val);
		if (mValue == val) return;
		float before = value;
		mValue = val;
		ForceUpdate();
		if (notify && current == null && before != value)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	/// <summary>Shows the value on the foreground widget and the thumb.</summary>
	public virtual void ForceUpdate()
	{
		if (mFG == null) return;
		float v = value;
		UIBasicSprite sprite = mFG as UIBasicSprite;
		if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
		{
			sprite.fillAmount = v;
		}
		else
		{
			if (mFullSize < 0) mFullSize = isHorizontal ? mFG.width : mFG.height;
			int size = Mathf.Max(Mathf.RoundToInt(mFullSize * v), 2);
			if (isHorizontal) mFG.width = size; else mFG.height = size;
			mFG.enabled = v > 0.001f;
		}
		if (thumb != null && mFullSize > 0)
		{
			Vector3 p = thumb.localPosition;
			float offset = mFullSize * (isInverted ? 1f - v : v);
			if (isHorizontal) p.x = mFG.transform.localPosition.x + offset - mFG.pivotOffset.x * mFullSize;
			else p.y = mFG.transform.localPosition.y + offset - mFG.pivotOffset.y * mFullSize;
			thumb.localPosition = p;
		}
	}

	// As in NGUI, onChange runs once at start, so its listeners show the starting value.
	protected virtual void Start()
	{
		if (current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
		ForceUpdate();
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
	[SerializeField] protected float mSize = 1f;

	public float barSize
	{
		get { return mSize; }
		set { value = Mathf.Clamp01(value); if (mSize != value) { mSize = value; ForceUpdate(); } }
	}
}
