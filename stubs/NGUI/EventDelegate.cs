// Stand-in for the NGUI plug-in: EventDelegate, the callback lists of buttons, toggles, inputs and tweens.
// A delegate whose target is a MonoBehaviour keeps its target and method name as serialized data, so a copy made
// by Instantiate calls the copy's own method; other delegates (closures) are not carried into a copy.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[NonSerialized] Callback mCachedCallback;
	public bool oneShot = false;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }

	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	public bool isEnabled
	{
		get
		{
			if (mCachedCallback != null && !(mCachedCallback.Target is MonoBehaviour)) return true;
			MonoBehaviour mb = mCachedCallback != null ? (MonoBehaviour)mCachedCallback.Target : mTarget;
			return mb == null || mb.enabled;
		}
	}

	void Set(Callback call)
	{
		mCachedCallback = call;
		MonoBehaviour mb = call != null ? call.Target as MonoBehaviour : null;
		if (mb != null) { mTarget = mb; mMethodName = call.Method.Name; }
		else { mTarget = null; mMethodName = null; }
	}

	Callback Resolve()
	{
		if (mCachedCallback != null) return mCachedCallback;
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return null;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null && m.ReturnType == typeof(void))
			{
				mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
				return mCachedCallback;
			}
			// A method taking a flag gets the state of the toggle whose onChange runs (the editor binds the toggle's value to it).
			MethodInfo withFlag = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(bool) }, null);
			if (withFlag != null)
			{
				MonoBehaviour target = mTarget;
				mCachedCallback = delegate { withFlag.Invoke(target, new object[] { UIToggle.current != null && UIToggle.current.value }); };
				return mCachedCallback;
			}
			// A method taking the flag and the toggle gets both (the editor binds the toggle's value and the toggle itself).
			MethodInfo withToggle = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == mMethodName && x.GetParameters().Length == 2 && x.GetParameters()[0].ParameterType == typeof(bool) && typeof(UIToggle).IsAssignableFrom(x.GetParameters()[1].ParameterType));
			if (withToggle != null)
			{
				MonoBehaviour target = mTarget;
				mCachedCallback = delegate { if (withToggle.GetParameters()[1].ParameterType.IsInstanceOfType(UIToggle.current)) withToggle.Invoke(target, new object[] { UIToggle.current.value, UIToggle.current }); };
				return mCachedCallback;
			}
			// A method taking a flag and a name gets the toggle's state and its object's name (the editor binds both).
			MethodInfo withName = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(bool), typeof(string) }, null);
			if (withName != null)
			{
				MonoBehaviour target = mTarget;
				mCachedCallback = delegate { withName.Invoke(target, new object[] { UIToggle.current != null && UIToggle.current.value, UIToggle.current != null ? UIToggle.current.name : null }); };
				return mCachedCallback;
			}
			// A method taking a flag and an object gets the toggle's state and its object (the editor binds the toggle's value and gameObject).
			MethodInfo withObject = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(bool), typeof(GameObject) }, null);
			if (withObject != null)
			{
				MonoBehaviour target = mTarget;
				mCachedCallback = delegate { withObject.Invoke(target, new object[] { UIToggle.current != null && UIToggle.current.value, UIToggle.current != null ? UIToggle.current.gameObject : null }); };
				return mCachedCallback;
			}
			// A method taking a number and a flag gets the toggle's data and its state (the editor binds the toggle's data field and value: a tab's index).
			MethodInfo withData = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(int), typeof(bool) }, null);
			if (withData != null)
			{
				MonoBehaviour target = mTarget;
				mCachedCallback = delegate { FieldInfo data = UIToggle.current != null ? UIToggle.current.GetType().GetField("data") : null; if (data != null) withData.Invoke(target, new object[] { data.GetValue(UIToggle.current), UIToggle.current.value }); };
				return mCachedCallback;
			}
		}
		return null;
	}

	public bool Execute()
	{
		Callback call = Resolve();
		if (call == null) return false;
		call();
		return true;
	}

	public void Clear() { mTarget = null; mMethodName = null; mCachedCallback = null; }

	bool Matches(Callback call)
	{
		if (call == null) return false;
		if (mCachedCallback != null) return mCachedCallback.Equals(call);
		return call.Target as MonoBehaviour == mTarget && mTarget != null && call.Method.Name == mMethodName;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback call) return Matches(call);
		if (obj is EventDelegate del)
		{
			if (mCachedCallback != null && del.mCachedCallback != null) return mCachedCallback.Equals(del.mCachedCallback);
			return mTarget == del.mTarget && mMethodName == del.mMethodName && mCachedCallback == null && del.mCachedCallback == null;
		}
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	public override string ToString()
	{
		if (mCachedCallback != null) return mCachedCallback.Method.DeclaringType?.Name + "/" + mCachedCallback.Method.Name;
		return mTarget != null ? mTarget.GetType().Name + "/" + mMethodName : null;
	}

	/// <summary>Runs every delegate of the list in order; one-shot ones are taken out after they ran.
	/// A delegate may change the list while it runs.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		int i = 0;
		while (i < list.Count)
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (!ReferenceEquals(list[i], del)) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			i++;
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null) return false;
		foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate existing in list)
			if (existing != null && existing.Matches(callback)) return existing;
		EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate existing in list)
			if (existing != null && existing.Equals(ev)) return;
		EventDelegate copy = new EventDelegate { mTarget = ev.mTarget, mMethodName = ev.mMethodName, mCachedCallback = ev.mCachedCallback, oneShot = oneShot };
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
		}
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		}
		return false;
	}
}
