// Stand-in for the NGUI plug-in: UIPlayTween (plays the tweens of a target object), UIPlayAnimation and
// ActiveAnimation (play an Animation or Animator clip, enabling and disabling the object as asked), and
// UISpriteAnimation (shows the atlas sprites whose names start with namePrefix one after another).
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public static UIPlayTween current;

	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool resetIfDisabled = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[System.NonSerialized] List<UITweener> mTweens = new List<UITweener>();
	[System.NonSerialized] bool mForward = true;

	/// <summary>
	/// Only click, double-click, hover, press and select events start play in this stub. NGUI's
	/// UIPlayTween also plays on drag-over and drag-out, and for the OnActivate triggers on a
	/// UIToggle's change.
	/// </summary>
	void OnClick() { if (enabled && trigger == Trigger.OnClick) Play(true); }
	void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Play(true); }

	void OnHover(bool isOver)
	{
		if (!enabled) return;
		if (trigger == Trigger.OnHover || (trigger == Trigger.OnHoverTrue && isOver) || (trigger == Trigger.OnHoverFalse && !isOver)) Play(isOver);
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (trigger == Trigger.OnPress || (trigger == Trigger.OnPressTrue && isPressed) || (trigger == Trigger.OnPressFalse && !isPressed)) Play(isPressed);
	}

	void OnSelect(bool isSelected)
	{
		if (!enabled) return;
		if (trigger == Trigger.OnSelect || (trigger == Trigger.OnSelectTrue && isSelected) || (trigger == Trigger.OnSelectFalse && !isSelected)) Play(true);
	}

	/// <summary>Plays the target's tweens of tweenGroup forward (or back, when forward is false or playDirection is Reverse).</summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}
		if (playDirection == Direction.Reverse) forward = !forward;
		mForward = forward;
		mTweens.Clear();
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			if (resetOnPlay || (resetIfDisabled && !tw.enabled)) { tw.Play(forward); tw.ResetToBeginning(); }
			tw.Play(playDirection == Direction.Toggle ? (tw.direction != Direction.Forward) : forward);
			mTweens.Add(tw);
			EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
		}
		if (mTweens.Count == 0) OnTweenFinished();
	}

	void OnTweenFinished()
	{
		foreach (UITweener tw in mTweens) if (tw != null && tw.enabled) return;
		mTweens.Clear();
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if ((disableWhenFinished == DisableCondition.DisableAfterForward && mForward) || (disableWhenFinished == DisableCondition.DisableAfterReverse && !mForward))
			NGUITools.SetActive(go, false);
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = null; }
	}
}

public class UIPlayAnimation : MonoBehaviour
{
	public static UIPlayAnimation current;

	public Animation target;
	public Animator animator;
	public string clipName;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	protected virtual void Start()
	{
		if (target == null && animator == null)
		{
			animator = GetComponentInChildren<Animator>();
			if (animator == null) target = GetComponentInChildren<Animation>();
		}
	}

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Play(true, false); }

	public void Play() { Play(true, false); }

	public void Play(bool forward) { Play(forward, false); }

	/// <summary>Plays the clip on the animator or animation; onFinished runs when it has played.</summary>
	public void Play(bool forward, bool onlyIfDifferent)
	{
		// onlyIfDifferent is ignored in this stub. NGUI's UIPlayAnimation returns without playing
		// when the requested direction matches the one it last played.
		if (target == null && animator == null) Start();
		if (playDirection == Direction.Reverse) forward = !forward;
		Direction dir = playDirection == Direction.Toggle ? Direction.Toggle : (forward ? Direction.Forward : Direction.Reverse);
		ActiveAnimation anim = animator != null
			? ActiveAnimation.Play(animator, clipName, dir, ifDisabledOnPlay, disableWhenFinished)
			: ActiveAnimation.Play(target, clipName, dir, ifDisabledOnPlay, disableWhenFinished);
		if (anim == null) return;
		if (resetOnPlay) anim.Reset();
		foreach (EventDelegate del in onFinished) EventDelegate.Add(anim.onFinished, del, true);
	}
}

public class ActiveAnimation : MonoBehaviour
{
	public static ActiveAnimation current;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[System.NonSerialized] Animation mAnim;
	[System.NonSerialized] Animator mAnimator;
	[System.NonSerialized] string mClip = "";
	[System.NonSerialized] Direction mLastDirection = Direction.Toggle;
	[System.NonSerialized] DisableCondition mDisableDirection = DisableCondition.DoNotDisable;
	[System.NonSerialized] float mStartTime;

	public bool isPlaying
	{
		get
		{
			if (mAnim != null) return mAnim.isPlaying;
			if (mAnimator != null)
			{
				AnimatorStateInfo info = mAnimator.GetCurrentAnimatorStateInfo(0);
				return info.normalizedTime < 1f && Time.time - mStartTime < Mathf.Max(info.length, 0.01f);
			}
			return false;
		}
	}

	public void Reset()
	{
		if (mAnim != null && !string.IsNullOrEmpty(mClip)) mAnim.Play(mClip);
		else if (mAnimator != null) mAnimator.Play(mClip, 0, mLastDirection == Direction.Reverse ? 1f : 0f);
	}

	void Finish()
	{
		enabled = false;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = null; }
		if (mDisableDirection != DisableCondition.DoNotDisable && (int)mLastDirection == (int)mDisableDirection)
			NGUITools.SetActive(gameObject, false);
	}

	protected virtual void Update()
	{
		if (!isPlaying) Finish();
	}

	void Begin(Direction playDirection, DisableCondition disableCondition)
	{
		if (playDirection == Direction.Toggle) playDirection = mLastDirection != Direction.Forward ? Direction.Forward : Direction.Reverse;
		mLastDirection = playDirection;
		mDisableDirection = disableCondition;
		mStartTime = Time.time;
		onFinished.Clear();
		enabled = true;
	}

	static bool Enable(GameObject go, EnableCondition enableBeforePlay)
	{
		if (go.activeInHierarchy) return true;
		if (enableBeforePlay != EnableCondition.EnableThenPlay) return false;
		NGUITools.SetActive(go, true);
		return true;
	}

	public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (anim == null || !Enable(anim.gameObject, enableBeforePlay)) return null;
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		aa.mAnim = anim;
		aa.mClip = clipName ?? "";
		aa.Begin(playDirection, disableCondition);
		// The clip plays forward here whatever the direction. NGUI's ActiveAnimation sets the sign
		// of each matching state's speed from the direction and starts a reverse play from the
		// clip's end.
		if (string.IsNullOrEmpty(clipName)) anim.Play(); else anim.Play(clipName);
		return aa;
	}

	public static ActiveAnimation Play(Animation anim, Direction playDirection)
	{
		return Play(anim, null, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
	}

	public static ActiveAnimation Play(Animator anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
	{
		if (anim == null || !Enable(anim.gameObject, enableBeforePlay)) return null;
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();
		aa.mAnimator = anim;
		aa.mClip = clipName ?? "";
		aa.Begin(playDirection, disableCondition);
		anim.enabled = true;
		if (!string.IsNullOrEmpty(clipName)) anim.Play(clipName, 0, aa.mLastDirection == Direction.Reverse ? 1f : 0f);
		return aa;
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;

	[System.NonSerialized] protected UISprite mSprite;
	[System.NonSerialized] protected float mDelta = 0f;
	[System.NonSerialized] protected int mIndex = 0;
	[System.NonSerialized] protected bool mActive = true;
	[System.NonSerialized] protected List<string> mSpriteNames = new List<string>();


	public string namePrefix
	{
		get { return mPrefix; }
		set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } }
	}

	public bool loop { get { return mLoop; } set { mLoop = value; } }
	public bool isPlaying { get { return mActive; } }

	protected virtual void Start() { RebuildSpriteList(); }

	protected virtual void Update()
	{
		if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		while (rate < mDelta)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
		}
		if (mActive && mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
	}

	/// <summary>Collects the atlas sprites whose names start with the prefix, in name order.</summary>
	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite == null || mSprite.atlas == null) return;
		foreach (UISpriteData sd in mSprite.atlas.spriteList)
			if (sd != null && (string.IsNullOrEmpty(mPrefix) || sd.name.StartsWith(mPrefix))) mSpriteNames.Add(sd.name);
		mSpriteNames.Sort(string.CompareOrdinal);
		mIndex = 0;
		if (mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[0];
	}

	public void Play() { mActive = true; }
	public void Pause() { mActive = false; }
	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[0];
	}
}
