// Stand-in for the NGUI plug-in: UICenterOnChild (moves the scroll view so that a child of this object sits in the
// middle of the view), SpringPanel (moves a panel there over a few frames) and SpringPosition.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	[System.NonSerialized] GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	UIScrollView scrollView { get { return GetComponentInParent<UIScrollView>(); } }

	protected virtual void Start() { Recenter(); }

	/// <summary>
	/// Empty in this stub, whereas NGUI's UICenterOnChild recentres here when its scroll view is
	/// already known.
	/// </summary>
	protected virtual void OnEnable() { }

	void OnDragFinished() { if (enabled) Recenter(); }

	/// <summary>Centres on the active child nearest to the middle of the view.</summary>
	[ContextMenu("Recenter")]
	public void Recenter()
	{
		UIScrollView sv = scrollView;
		UIPanel panel = sv != null ? sv.panel : null;
		if (panel == null) return;
		Vector3[] corners = panel.worldCorners;
		Vector3 center = (corners[0] + corners[2]) * 0.5f;
		Transform best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < bestDist) { bestDist = d; best = t; }
		}
		CenterOn(best, center);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView sv = scrollView;
		UIPanel panel = sv != null ? sv.panel : null;
		if (panel == null) return;
		Vector3[] corners = panel.worldCorners;
		CenterOn(target, (corners[0] + corners[2]) * 0.5f);
	}

	void CenterOn(Transform target, Vector3 panelCenter)
	{
		UIScrollView sv = scrollView;
		if (target == null || sv == null) return;
		Transform panelTrans = sv.transform;
		mCenteredObject = target.gameObject;
		Vector3 cp = panelTrans.InverseTransformPoint(target.position);
		Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
		Vector3 offset = cp - cc;
		if (!sv.canMoveHorizontally) offset.x = 0f;
		if (!sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel.Begin(sv.gameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	/// <summary>Moves the panel's object towards target a little each frame (the clip offset follows), then calls onFinished.</summary>
	protected virtual void Update()
	{
		UIPanel panel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		// Steps with scaled time, so the panel stands still while Time.timeScale is zero; NGUI's
		// SpringPanel steps with unscaled real time and its own spring easing.
		float t = Mathf.Clamp01(strength * Time.deltaTime);
		Vector3 after = Vector3.Lerp(before, target, t);
		bool done = (after - target).sqrMagnitude < 0.01f || strength <= 0f;
		if (done) after = target;
		transform.localPosition = after;
		if (panel != null)
		{
			Vector3 moved = after - before;
			panel.clipOffset = panel.clipOffset - new Vector2(moved.x, moved.y);
		}
		UIScrollView sv = GetComponent<UIScrollView>();
		if (sv != null) sv.UpdateScrollbars(false);
		if (done)
		{
			enabled = false;
			if (onFinished != null)
			{
				current = this;
				onFinished();
				current = null;
			}
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPosition current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public bool ignoreTimeScale = false;
	public OnFinished onFinished;

	protected virtual void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Vector3 now = worldSpace ? transform.position : transform.localPosition;
		Vector3 next = Vector3.Lerp(now, target, Mathf.Clamp01(strength * dt));
		bool done = (next - target).sqrMagnitude < 0.01f;
		if (done) next = target;
		if (worldSpace) transform.position = next; else transform.localPosition = next;
		if (done)
		{
			enabled = false;
			current = this;
			if (onFinished != null) onFinished();
			current = null;
		}
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
