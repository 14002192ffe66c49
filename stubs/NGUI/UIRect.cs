// Stand-in for the NGUI plug-in: UIRect, the base of widgets and panels, with its four anchors.
// An anchored side follows its target: the target's rectangle (if it has a UIRect) or its position, mapped into
// the parent's space, at the anchor's relative place plus its absolute offset.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;
		[NonSerialized] public UIRect rect;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			rect = target != null ? target.GetComponent<UIRect>() : null;
			Set(relative, absolute);
		}
	}

	public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);
	public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

	public abstract float alpha { get; set; }
	public abstract Vector3[] localCorners { get; }
	public abstract Vector3[] worldCorners { get; }

	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public bool isAnchoredHorizontally { get { return leftAnchor.target != null || rightAnchor.target != null; } }
	public bool isAnchoredVertically { get { return bottomAnchor.target != null || topAnchor.target != null; } }
	public bool isAnchored { get { return isAnchoredHorizontally || isAnchoredVertically; } }

	/// <summary>The nearest UIRect above this one in the hierarchy (null at the top).</summary>
	public UIRect parent
	{
		get { return transform.parent != null ? transform.parent.GetComponentInParent<UIRect>() : null; }
	}

	/// <summary>The alpha this rect is drawn with: its own times its parents'.</summary>
	public virtual float finalAlpha
	{
		get
		{
			UIRect parentRect = transform.parent != null ? transform.parent.GetComponentInParent<UIRect>() : null;
			return alpha * (parentRect != null ? parentRect.finalAlpha : 1f);
		}
	}

	public void UpdateAnchors()
	{
		if (isAnchored) OnAnchor();
	}

	/// <summary>Moves and sizes this rect after its anchored sides.</summary>
	protected abstract void OnAnchor();

	public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }

	public void SetAnchor(Transform t)
	{
		leftAnchor.Set(t, 0f, 0f);
		rightAnchor.Set(t, 1f, 0f);
		bottomAnchor.Set(t, 0f, 0f);
		topAnchor.Set(t, 1f, 0f);
	}

	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
	}

	public void ResetAnchors()
	{
		foreach (AnchorPoint ap in new[] { leftAnchor, rightAnchor, bottomAnchor, topAnchor })
			ap.rect = ap.target != null ? ap.target.GetComponent<UIRect>() : null;
	}

	public void ResetAndUpdateAnchors()
	{
		ResetAnchors();
		UpdateAnchors();
	}

	/// <summary>The target's horizontal (or vertical) extent in the space of this rect's parent.</summary>
	protected bool GetTargetRange(AnchorPoint ap, bool horizontal, out float min, out float max)
	{
		min = max = 0f;
		if (ap.target == null) return false;
		if (ap.rect == null || ap.rect.transform != ap.target) ap.rect = ap.target.GetComponent<UIRect>();
		Transform parent = transform.parent;
		if (ap.rect != null)
		{
			Vector3[] wc = ap.rect.worldCorners;
			Vector3 a = parent != null ? parent.InverseTransformPoint(wc[0]) : wc[0];
			Vector3 b = parent != null ? parent.InverseTransformPoint(wc[2]) : wc[2];
			min = horizontal ? Mathf.Min(a.x, b.x) : Mathf.Min(a.y, b.y);
			max = horizontal ? Mathf.Max(a.x, b.x) : Mathf.Max(a.y, b.y);
		}
		else
		{
			Vector3 p = parent != null ? parent.InverseTransformPoint(ap.target.position) : ap.target.position;
			min = max = horizontal ? p.x : p.y;
		}
		return true;
	}

	protected float AnchorValue(AnchorPoint ap, bool horizontal, float current)
	{
		float min, max;
		if (!GetTargetRange(ap, horizontal, out min, out max)) return current;
		return Mathf.Lerp(min, max, ap.relative) + ap.absolute;
	}

	protected virtual void Start()
	{
		if (updateAnchors != AnchorUpdate.OnUpdate) UpdateAnchors();
	}

	protected virtual void Update()
	{
		if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
	}
}
