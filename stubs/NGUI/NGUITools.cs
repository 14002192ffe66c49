// Stand-in for the NGUI plug-in: NGUITools, helpers for making, showing and finding UI objects.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new empty child of parent, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>A copy of prefab made a child of parent (at the parent's origin, unscaled, on the parent's layer).</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null) return AddChild(parent);
		GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null, false);
		go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		if (t.parent != parent.transform) t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	/// <summary>Shows or hides the object. compatibilityMode also activates the children (as older NGUI did).</summary>
	public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		if (go == null) return;
		if (state)
		{
			go.SetActive(true);
			if (compatibilityMode)
			{
				Transform t = go.transform;
				for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(true);
			}
		}
		else go.SetActive(false);
	}

	/// <summary>Shows or hides every child of the object (not the object itself).</summary>
	public static void SetActiveChildren(GameObject go, bool state)
	{
		if (go == null) return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(state);
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	/// <summary>Puts the object and all below it on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		if (go == null) return;
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>Marks an object as changed for the editor (nothing to do at run time).</summary>
	public static void SetDirty(Object obj) { }

	/// <summary>Makes the object's box collider cover its widget.</summary>
	public static void UpdateWidgetCollider(GameObject go)
	{
		if (go == null) return;
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) { w.ResizeCollider(); return; }
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) return;
		Bounds b = NGUIGeometry.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.center = new Vector3(b.center.x, b.center.y, box.center.z);
		box.size = new Vector3(b.size.x, b.size.y, box.size.z);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go != null ? go.GetComponentInParent<T>() : null;
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		return trans != null ? trans.GetComponentInParent<T>() : null;
	}

	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
