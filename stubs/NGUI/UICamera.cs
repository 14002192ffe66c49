// Stand-in for the NGUI plug-in: UICamera, the event system of the UI. A touch reaches an object as NGUI sends it:
// Notify calls the named method (OnClick, OnPress, ...) on every behaviour of the object by name (SendMessage),
// and on the genericEventHandler. Raycast finds the top widget with a collider under a screen point; Tap is a touch
// at a screen point (a widget's, or the world's through the static onClick); Drag a held touch moved on a widget.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }
	public enum EventType { World_3D, UI_3D, World_2D, UI_2D }
	public enum ControlScheme { Mouse, Touch, Controller }

	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);

	/// <summary>One finger or the mouse.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public ClickNotification clickNotification = ClickNotification.Always;
		public bool isOverUI;
	}

	public static readonly List<UICamera> list = new List<UICamera>();

	public static VoidDelegate onClick;
	public static VoidDelegate onDoubleClick;
	public static BoolDelegate onHover;
	public static BoolDelegate onPress;
	public static BoolDelegate onSelect;
	public static VectorDelegate onDrag;
	public static VoidDelegate onDragStart;
	public static VoidDelegate onDragEnd;

	public static MouseOrTouch currentTouch;
	public static UICamera current;
	public static GameObject hoveredObject;
	public static GameObject genericEventHandler;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static Vector3 lastWorldPosition = Vector3.zero;
	public static bool isDragging = false;

	static GameObject mSelected;
	static GameObject mRayHitObject;
	static int mNotifying = 0;

	public EventType eventType = EventType.UI_3D;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The first enabled UI camera.</summary>
	public static UICamera first { get { foreach (UICamera c in list) if (c != null && c.enabled) return c; return null; } }
	public static Camera mainCamera { get { UICamera c = first; return c != null ? c.cachedCamera : null; } }

	public static bool isOverUI { get { return currentTouch != null ? currentTouch.isOverUI : hoveredObject != null; } }

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject before = mSelected;
			mSelected = value;
			if (before != null) Notify(before, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	/// <summary>Calls funcName(obj) on the object's behaviours and on the generic event handler, as a touch does.
	/// A touch that reaches an object also makes it the hovered and hit object.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (mNotifying > 10 || go == null || !go.activeInHierarchy) return;
		mNotifying++;
		try
		{
			if (funcName == "OnClick" || funcName == "OnPress" || funcName == "OnDoubleClick")
			{
				hoveredObject = go;
				mRayHitObject = go;
			}
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
			if (genericEventHandler != null && genericEventHandler != go)
				genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
		finally { mNotifying--; }
	}

	/// <summary>A finger put down and lifted at a screen point, as NGUI's touch processing delivers it: meanwhile it is
	/// currentTouch (over the UI when a widget with a collider is under it); that widget gets OnPress and OnClick, and the
	/// static onClick is raised with it, or with null for a tap that hit no widget (a tap in the world).</summary>
	public static void Tap(Vector2 pos)
	{
		GameObject go = Raycast(pos) ? hoveredObject : null;
		currentTouch = new MouseOrTouch { pos = pos, lastPos = pos, current = go, pressed = go, isOverUI = go != null };
		try
		{
			Notify(go, "OnPress", true);
			Notify(go, "OnPress", false);
			if (onClick != null) onClick(go);
			Notify(go, "OnClick", null);
		}
		finally { currentTouch = null; }
	}

	/// <summary>A finger held on a widget and moved by delta from a screen point, as NGUI's touch processing delivers a drag:
	/// meanwhile it is currentTouch (pressed on and dragging that widget), and the widget gets OnDrag.</summary>
	public static void Drag(GameObject go, Vector2 pos, Vector2 delta)
	{
		currentTouch = new MouseOrTouch { pos = pos + delta, lastPos = pos, delta = delta, totalDelta = delta, current = go, pressed = go, dragged = go, isOverUI = true };
		try { Notify(go, "OnDrag", delta); }
		finally { currentTouch = null; }
	}

	/// <summary>Project addition: the object the last touch or Raycast landed on.</summary>
	public static GameObject GetRayHitObject()
	{
		return mRayHitObject != null ? mRayHitObject : null;
	}

	/// <summary>Finds the topmost active widget with an enabled collider under a screen point (panel depth, then widget depth).</summary>
	public static bool Raycast(Vector3 inPos)
	{
		Camera cam = mainCamera;
		UIWidget best = null;
		foreach (UIWidget w in UIWidget.list.ToArray())
		{
			if (w == null || !w.enabled || !w.gameObject.activeInHierarchy) continue;
			Collider col = w.GetComponent<Collider>();
			if (col == null || !col.enabled) continue;
			if (!Contains(w, cam, inPos)) continue;
			UIPanel p = w.panel;
			if (p != null && p.hasClipping && !p.IsVisible(w)) continue;
			if (best == null || Compare(w, best) > 0) best = w;
		}
		lastTouchPosition = new Vector2(inPos.x, inPos.y);
		if (best == null)
		{
			hoveredObject = null;
			mRayHitObject = null;
			return false;
		}
		hoveredObject = best.gameObject;
		mRayHitObject = best.gameObject;
		lastWorldPosition = best.transform.position;
		return true;
	}

	static int Compare(UIWidget a, UIWidget b)
	{
		int pa = a.panel != null ? a.panel.depth : 0, pb = b.panel != null ? b.panel.depth : 0;
		return pa != pb ? pa.CompareTo(pb) : a.depth.CompareTo(b.depth);
	}

	static bool Contains(UIWidget w, Camera cam, Vector3 screenPos)
	{
		Vector3[] c = w.worldCorners;
		float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
		for (int i = 0; i < 4; i++)
		{
			Vector3 p = cam != null ? cam.WorldToScreenPoint(c[i]) : c[i];
			minX = Mathf.Min(minX, p.x); maxX = Mathf.Max(maxX, p.x);
			minY = Mathf.Min(minY, p.y); maxY = Mathf.Max(maxY, p.y);
		}
		return screenPos.x >= minX && screenPos.x <= maxX && screenPos.y >= minY && screenPos.y <= maxY;
	}

	public static UICamera FindCameraForLayer(int layer)
	{
		foreach (UICamera c in list)
		{
			Camera cam = c != null ? c.cachedCamera : null;
			if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return c;
		}
		return null;
	}

	protected virtual void Awake()
	{
		if (current == null) current = this;
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
		if (current == this) current = first;
	}
}
