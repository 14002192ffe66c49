// Stand-in for the Unity engine: MonoBehaviour life cycle, Invoke, coroutines, Time, Debug and the frame loop (EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_OnEnableCalled, m_Started, m_Registered;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Engine.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName, value != null ? 1 : 0) ?? Engine.FindMethod(GetType(), methodName, 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			return e == null ? null : Engine.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.m_Root == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.m_MethodName == methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	/// <summary>
	/// Every yield of WaitForFixedUpdate reaches the last branch of Step and resumes the coroutine
	/// on the next frame, unlike Unity, which resumes it after the next fixed-timestep physics
	/// update.
	/// </summary>
	public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float m_Until;
		public WaitForSecondsRealtime(float time) { m_Until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_Until; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_P; public WaitUntil(Func<bool> predicate) { m_P = predicate; }
		public override bool keepWaiting { get { return !m_P(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_P; public WaitWhile(Func<bool> predicate) { m_P = predicate; }
		public override bool keepWaiting { get { return m_P(); } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		// what the coroutine waits for
		internal int m_ResumeFrame;
		internal float m_ResumeTime;
		internal bool m_EndOfFrame;
		internal Coroutine m_WaitCoroutine;
		internal AsyncOperation m_WaitOperation;
		internal bool Ready
		{
			get
			{
				if (Time.frameCount < m_ResumeFrame || Time.time < m_ResumeTime) return false;
				if (m_WaitCoroutine != null && !m_WaitCoroutine.m_Done) return false;
				if (m_WaitOperation != null && !m_WaitOperation.isDone) return false;
				return true;
			}
		}
	}

	public static class Time
	{
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		static double s_LastFrame = -1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		internal static float s_LevelLoadTime;
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// fixedDeltaTime is stored but never read: Frame runs no fixed-timestep loop and never
		/// calls FixedUpdate, unlike Unity, which calls FixedUpdate in steps of this length before
		/// Update.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		internal static void Advance()
		{
			double now = s_Clock.Elapsed.TotalSeconds;
			float dt = s_LastFrame < 0 ? 0.02f : (float)(now - s_LastFrame);
			s_LastFrame = now;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		/// <summary>
		/// The context object is ignored and only the message text is written to the console,
		/// unlike Unity, where the context lets the editor highlight that object when the log entry
		/// is selected.
		/// </summary>
		static void Write(LogType type, object message, Object context)
		{
			string s = message == null ? "Null" : message.ToString();
			if (type == LogType.Log) Console.Out.WriteLine(s);
			else Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : "Error: ") + s);
		}
		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
		/// <summary>
		/// The body is empty, so nothing is drawn, unlike Unity, which draws the line in the Scene
		/// view (and in the Game view when gizmos are on) for the given duration.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
	}

	// The Unity player's frame loop: the host calls RunFrame (or Run) to drive every MonoBehaviour.
	public static class EngineLoop
	{
		public static bool QuitRequested { get; set; }
		public static void RunFrame() { Engine.Frame(); }
		public static void Run(Func<bool> keepGoing = null)
		{
			var sw = Stopwatch.StartNew();
			while (!QuitRequested && (keepGoing == null || keepGoing()))
			{
				double start = sw.Elapsed.TotalMilliseconds;
				Engine.Frame();
				int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
				double left = 1000.0 / fps - (sw.Elapsed.TotalMilliseconds - start);
				if (left > 1) System.Threading.Thread.Sleep((int)left);
			}
			Engine.SendToAll("OnApplicationQuit");
		}
	}

	// The engine's bookkeeping: live objects, life-cycle calls by reflection, Invoke, coroutines, destroys.
	static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<Action> s_FrameStartActions = new List<Action>();

		class InvokeEntry { public MonoBehaviour mb; public string name; public float time; public float repeat; public bool cancelled; }
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static void RegisterBehaviour(MonoBehaviour mb) { if (!mb.m_Registered) { mb.m_Registered = true; s_Behaviours.Add(mb); } }
		internal static List<GameObject> AllGameObjects() { var l = new List<GameObject>(s_Objects.Count); foreach (var g in s_Objects) if (!g.m_Destroyed) l.Add(g); return l; }
		internal static List<Object> FindObjects(Type type)
		{
			var l = new List<Object>();
			foreach (var g in AllGameObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) l.Add(g);
				foreach (var c in g.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.m_Enabled)) l.Add(c);
			}
			return l;
		}

		// ---- reflection calls ----
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (s_Methods.TryGetValue(key, out var m)) return m;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == argc && !mi.ContainsGenericParameters) { m = mi; break; }
			s_Methods[key] = m;
			return m;
		}
		static Exception Unwrap(Exception e) { return e is TargetInvocationException && e.InnerException != null ? e.InnerException : e; }
		internal static bool Call(MonoBehaviour mb, string name)
		{
			var m = FindMethod(mb.GetType(), name, 0);
			if (m == null) return false;
			Invoke(mb, m, null);
			return true;
		}
		static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				var r = m.Invoke(mb, args);
				if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartCoroutine(mb, e, m.Name);
			}
			catch (Exception e) { Debug.LogException(Unwrap(e), mb); }
		}
		internal static bool SendTo(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (var c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				var m = FindMethod(mb.GetType(), name, 1);
				if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) { Invoke(mb, m, new[] { value }); any = true; continue; }
				m = FindMethod(mb.GetType(), name, 0);
				if (m != null) { Invoke(mb, m, null); any = true; }
			}
			return any;
		}
		internal static void SendTransformMessage(Transform t, string name)
		{
			foreach (var c in t.m_GameObject.m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Call(mb, name);
		}
		internal static void SendToAll(string name)
		{
			foreach (var mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed && mb.m_Awoken) Call(mb, name);
		}

		// ---- life cycle ----
		internal static void Awaken(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}
		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (enabled) Awaken(mb);
			else if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; Call(mb, "OnDisable"); }
		}
		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (var c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
				if (go.activeInHierarchy != active) return;   // a callback changed it again
				if (active) Awaken(mb);
				else
				{
					if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; Call(mb, "OnDisable"); }
					StopCoroutines(mb, x => true);
				}
			}
			foreach (var ch in go.m_Transform.m_Children.ToArray())
				if (ch.m_GameObject.m_ActiveSelf && !ch.m_GameObject.m_Destroyed) ActivationChanged(ch.m_GameObject, active);
		}

		internal static void ScheduleDestroy(Object obj, float t) { s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go) DestroyGameObject(go, true);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) EndBehaviour(mb);
				c.m_Destroyed = true;
				c.m_GameObject?.m_Components.Remove(c);
			}
			else obj.m_Destroyed = true;
		}
		static void EndBehaviour(MonoBehaviour mb)
		{
			if (mb.m_OnEnableCalled) { mb.m_OnEnableCalled = false; Call(mb, "OnDisable"); }
			if (mb.m_Awoken) Call(mb, "OnDestroy");
			mb.m_Destroyed = true;
			StopCoroutines(mb, x => true);
			CancelInvoke(mb, null);
		}
		static void DestroyGameObject(GameObject go, bool detach)
		{
			if (go.m_Destroyed) return;
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed) EndBehaviour(mb);
			foreach (var ch in go.m_Transform.m_Children.ToArray()) DestroyGameObject(ch.m_GameObject, false);
			foreach (var c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
			if (detach && go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			if (FindMethod(mb.GetType(), name, 0) == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
			s_Invokes.Add(new InvokeEntry { mb = mb, name = name, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (var e in s_Invokes) if (e.mb == (object)mb && (name == null || e.name == name)) e.cancelled = true;
			s_Invokes.RemoveAll(e => e.cancelled);
		}
		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			foreach (var e in s_Invokes) if (!e.cancelled && e.mb == (object)mb && (name == null || e.name == name)) return true;
			return false;
		}
		static void RunInvokes()
		{
			foreach (var e in s_Invokes.ToArray())
			{
				if (e.cancelled || e.time > Time.time) continue;
				if (e.mb.m_Destroyed) { e.cancelled = true; continue; }
				if (e.repeat >= 0) e.time += Math.Max(e.repeat, 0.0001f); else e.cancelled = true;
				if (e.mb.m_GameObject.activeInHierarchy || e.repeat < 0) Call(e.mb, e.name);
			}
			s_Invokes.RemoveAll(e => e.cancelled);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = mb, m_Root = routine, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (var c in s_Coroutines) if (c.m_Owner == (object)mb && !c.m_Done && which(c)) c.m_Done = true;
		}
		static void Step(Coroutine co)
		{
			co.m_WaitCoroutine = null; co.m_WaitOperation = null; co.m_EndOfFrame = false; co.m_ResumeTime = 0; co.m_ResumeFrame = 0;
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
				var top = co.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(Unwrap(e), co.m_Owner); co.m_Done = true; return; }
				if (co.m_Done) return;
				if (!moved) { co.m_Stack.Pop(); continue; }
				var y = top.Current;
				if (y is WaitForSeconds w) co.m_ResumeTime = Time.time + w.m_Seconds;
				else if (y is WaitForEndOfFrame) co.m_EndOfFrame = true;
				else if (y is Coroutine c) { if (!c.m_Done) co.m_WaitCoroutine = c; else continue; }
				else if (y is AsyncOperation a) { if (!a.isDone) co.m_WaitOperation = a; else continue; }
				else if (y is IEnumerator ie) { co.m_Stack.Push(ie); continue; }
				else co.m_ResumeFrame = Time.frameCount + 1;
				return;
			}
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
				if (endOfFrame ? !co.m_EndOfFrame : co.m_EndOfFrame || !co.Ready) continue;
				Step(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// ---- one frame ----
		internal static void Frame()
		{
			// Each frame does these steps in order: advance Time, run queued actions, call Start,
			// call Update, run due Invoke calls, resume coroutines that are not waiting for end of
			// frame, call LateUpdate, resume end-of-frame coroutines, then do due destroys.
			// Unity's frame also includes physics, FixedUpdate, rendering and OnGUI, and none of
			// these is run here.
			Time.Advance();
			foreach (var a in s_FrameStartActions.ToArray()) { s_FrameStartActions.Remove(a); try { a(); } catch (Exception e) { Debug.LogException(e); } }
			var list = s_Behaviours.ToArray();
			foreach (var mb in list) if (Runs(mb) && !mb.m_Started) { mb.m_Started = true; Call(mb, "Start"); }
			foreach (var mb in list)
			{
				if (!Runs(mb)) continue;
				if (!mb.m_Started) { mb.m_Started = true; Call(mb, "Start"); if (!Runs(mb)) continue; }
				var m = FindMethod(mb.GetType(), "Update", 0);
				if (m != null) Invoke(mb, m, null);
			}
			RunInvokes();
			RunCoroutines(false);
			foreach (var mb in list)
			{
				if (!Runs(mb) || !mb.m_Started) continue;
				var m = FindMethod(mb.GetType(), "LateUpdate", 0);
				if (m != null) Invoke(mb, m, null);
			}
			RunCoroutines(true);
			for (int i = 0; i < s_PendingDestroy.Count; i++)
			{
				var p = s_PendingDestroy[i];
				if (p.Value > Time.time) continue;
				s_PendingDestroy.RemoveAt(i--);
				DestroyNow(p.Key);
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Objects.RemoveAll(g => g.m_Destroyed);
		}
		static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy; }

		// Scene change: every root not kept by DontDestroyOnLoad goes.
		internal static void DestroySceneRoots()
		{
			foreach (var go in AllGameObjects())
				if (go.m_Transform.m_Parent == null && !go.m_DontDestroy && !go.m_IsAsset) DestroyGameObject(go, true);
		}
	}
}
