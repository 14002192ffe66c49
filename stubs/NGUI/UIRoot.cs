// Stand-in for the NGUI plug-in: UIRoot, the top of a UI tree; it scales the tree so that the screen is
// activeHeight UI units high.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public static readonly List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>The screen height in UI units.</summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle != Scaling.Flexible) return manualHeight;
			int h = Screen.height > 0 ? Screen.height : manualHeight;
			if (h < minimumHeight) return minimumHeight;
			if (h > maximumHeight) return maximumHeight;
			return h;
		}
	}

	public float pixelSizeAdjustment
	{
		get { int h = Screen.height; return h > 0 ? (float)activeHeight / h : 1f; }
	}

	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = go != null ? go.GetComponentInParent<UIRoot>() : null;
		return root != null ? root.pixelSizeAdjustment : 1f;
	}

	/// <summary>Sends a message to every UI tree (e.g. "OnLocalize" when the language changes).</summary>
	public static void Broadcast(string funcName)
	{
		foreach (UIRoot root in list.ToArray())
			if (root != null) root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
	}

	public static void Broadcast(string funcName, object param)
	{
		foreach (UIRoot root in list.ToArray())
			if (root != null) root.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
	}

	public void UpdateScale()
	{
		int h = activeHeight;
		if (h <= 0) return;
		float s = 2f / h;
		if (transform.localScale.x != s) transform.localScale = new Vector3(s, s, s);
	}

	protected virtual void Awake() { UpdateScale(); }
	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }
	protected virtual void Update() { UpdateScale(); }
}
