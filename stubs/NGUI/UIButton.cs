// Stand-in for the NGUI plug-in: UIWidgetContainer, UIButtonColor, UIButton and UIButtonScale.
// A click (OnClick sent by UICamera.Notify) runs the button's onClick list while the button is enabled, with
// UIButton.current set to it. A disabled button shows its disabledSprite; an enabled one its normalSprite.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	[System.NonSerialized] protected State mState = State.Normal;
	[System.NonSerialized] protected bool mInitDone = false;
	[System.NonSerialized] protected Color mDefaultColor = Color.white;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	public Color defaultColor
	{
		get { if (!mInitDone) OnInit(); return mDefaultColor; }
		set { if (!mInitDone) OnInit(); mDefaultColor = value; }
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
		if (w != null) mDefaultColor = w.color;
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		if (mState == state) return;
		mState = state;
		UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
		if (w == null) return;
		switch (state)
		{
			case State.Hover: w.color = hover; break;
			case State.Pressed: w.color = pressed; break;
			case State.Disabled: w.color = disabledColor; break;
			default: w.color = mDefaultColor; break;
		}
	}

	protected virtual void Awake() { if (!mInitDone) OnInit(); }
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[SerializeField] bool mIsEnabled = true;

	UISprite targetSprite { get { return tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null; } }

	/// <summary>Whether the button reacts: the component is enabled, it was not disabled, and its collider (if any) is on.</summary>
	public virtual bool isEnabled
	{
		get
		{
			if (!enabled || !mIsEnabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			mIsEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// <summary>The sprite shown in the normal state; setting it shows it at once when the button is in that state.</summary>
	public string normalSprite
	{
		get { if (!mInitDone) OnInit(); return mNormalSprite; }
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			UISprite sp = targetSprite;
			if (sp != null && mState == State.Normal) sp.spriteName = value;
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		UISprite sp = targetSprite;
		if (sp != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = sp.spriteName;
	}

	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		UISprite sp = targetSprite;
		if (sp == null) return;
		string name = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : mNormalSprite;
		if (string.IsNullOrEmpty(name)) name = mNormalSprite;
		if (!string.IsNullOrEmpty(name)) sp.spriteName = name;
	}

	protected virtual void OnEnable()
	{
		if (!mInitDone) OnInit();
		if (!isEnabled) SetState(State.Disabled, true);
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		// The project's NGUI sounds a button click: the game's SoundView plays the sound its sprite names.
		if (!string.IsNullOrEmpty(normalSprite)) MU.Manager.EventMgr.GetInstance().RaiseEvent(MU.Define.EM_EventType.PlayUISound.ToString(), normalSprite);
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	[System.NonSerialized] Vector3 mScale;
	[System.NonSerialized] bool mStarted = false;

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnDisable()
	{
		if (mStarted && tweenTarget != null) tweenTarget.localScale = mScale;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted) Start();
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
	}
}
