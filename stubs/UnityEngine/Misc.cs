// Stand-in for the Unity engine: attributes, input (nothing pressed), physics (rays against box, sphere and capsule colliders), animation, audio, video, webcam, Gizmos, GUI and the Android bridge (does nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)] public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
	public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } public ContextMenu(string itemName, bool isValidateFunction) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }

	// ---- input: the host delivers touches through NGUI; the engine's own devices report nothing pressed ----
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, LeftShift = 304, LeftControl = 306, Mouse0 = 323 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// Every key, mouse button and axis query here answers false or 0 whatever is pressed,
		/// where Unity reports the device's real state; input in this build comes only through the
		/// host's touch path.
		/// </summary>
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		/// <summary>
		/// Always an empty array, so code that walks Unity touches sees none; Unity fills this with
		/// the current touches.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	// ---- physics ----
	public struct Ray
	{
		Vector3 m_Origin, m_Direction;
		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
		public override string ToString() { return "Origin: " + m_Origin + ", Dir: " + m_Direction; }
	}
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}
	// A ray hits the enabled colliders of active objects whose layer is in the mask, nearest first; a collider
	// the ray starts inside is not hit (as in Unity).
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction)); }
		/// <summary>
		/// The layerMask default of -1 takes every layer, including "Ignore Raycast"; Unity's
		/// default, Physics.DefaultRaycastLayers, leaves that layer out. So an object on layer 2
		/// blocks a ray in this stub unless a mask is passed.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask = -1) { return Raycast(new Ray(origin, direction), maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = -1) { RaycastHit h; return Raycast(ray, out h, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			var all = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = all.Length > 0 ? all[0] : default(RaycastHit);
			return all.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -1) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
		/// <summary>
		/// Hits come back sorted nearest first, where Unity gives RaycastAll results in no set
		/// order. There are no trigger colliders here, and nothing like Physics.queriesHitTriggers
		/// is consulted.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			var hits = new List<RaycastHit>();
			foreach (var go in Engine.AllGameObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << (go.layer & 31))) == 0) continue;
				foreach (var c in go.m_Components)
				{
					RaycastHit h;
					if (c is Collider col && !c.m_Destroyed && col.Raycast(ray, out h, maxDistance)) hits.Add(h);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		// The nearest entry of a ray into a sphere (false when the ray starts inside or misses).
		internal static bool HitSphere(Ray ray, Vector3 c, float r, out float t)
		{
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r, disc = b * b - q;
			t = -b - Mathf.Sqrt(Mathf.Max(disc, 0));
			return q > 0 && disc >= 0 && t >= 0;
		}
	}
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public Bounds bounds { get { return WorldBounds(); } }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float t; Vector3 n;
			if (!enabled || !Hit(ray, out t, out n) || t > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = this };
			return true;
		}
		internal virtual bool Hit(Ray ray, out float t, out Vector3 normal) { t = 0; normal = Vector3.zero; return false; }
		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		// The slab test in the box's own space, where the ray keeps its parameter (its world distance).
		internal override bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformVector(ray.direction);
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity; int axis = 0; float sign = 0;
			t = 0; normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-12f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > near) { near = t1; axis = i; sign = d[i] > 0 ? -1 : 1; }
				far = Mathf.Min(far, t2);
			}
			if (near < 0 || near > far) return false;
			Vector3 ln = Vector3.zero; ln[axis] = sign;
			t = near; normal = transform.TransformDirection(ln).normalized;
			return true;
		}
		internal override Bounds WorldBounds()
		{
			var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++) b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
			return b;
		}
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		float WorldRadius { get { var s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal override bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			bool hit = Physics.HitSphere(ray, c, WorldRadius, out t);
			normal = (ray.GetPoint(t) - c).normalized;
			return hit;
		}
		internal override Bounds WorldBounds() { return new Bounds(transform.TransformPoint(center), Vector3.one * WorldRadius * 2); }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		// The segment between the centres of its two end spheres, and their radius, in world space.
		void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			var s = transform.lossyScale; Vector3 axis = Vector3.zero; axis[direction] = 1;
			r = radius * Mathf.Max(Mathf.Abs(s[(direction + 1) % 3]), Mathf.Abs(s[(direction + 2) % 3]));
			float half = Mathf.Max(0, height * Mathf.Abs(s[direction]) * 0.5f - r);
			Vector3 c = transform.TransformPoint(center), dir = transform.TransformDirection(axis).normalized;
			a = c - dir * half; b = c + dir * half;
		}
		internal override bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			Vector3 a, b; float r; Segment(out a, out b, out r);
			Vector3 ab = b - a, ao = ray.origin - a, d = ray.direction;
			float ab2 = Vector3.Dot(ab, ab), abd = Vector3.Dot(ab, d), abo = Vector3.Dot(ab, ao);
			t = float.PositiveInfinity;
			// The side of the cylinder between the ends, then the two end spheres.
			float qa = ab2 - abd * abd, qb = ab2 * Vector3.Dot(ao, d) - abo * abd, qc = ab2 * Vector3.Dot(ao, ao) - abo * abo - r * r * ab2;
			float disc = qb * qb - qa * qc;
			if (ab2 > 0 && qa > 1e-12f && disc >= 0 && qc > 0)
			{
				float tc = (-qb - Mathf.Sqrt(disc)) / qa, along = abo + tc * abd;
				if (tc >= 0 && along >= 0 && along <= ab2) t = tc;
			}
			float ts;
			if (Physics.HitSphere(ray, a, r, out ts) && ts < t && Vector3.Dot(ray.GetPoint(ts) - a, ab) <= 0) t = ts;
			if (Physics.HitSphere(ray, b, r, out ts) && ts < t && Vector3.Dot(ray.GetPoint(ts) - b, ab) >= 0) t = ts;
			normal = Vector3.zero;
			if (float.IsPositiveInfinity(t)) { t = 0; return false; }
			Vector3 p = ray.GetPoint(t), onAxis = a + ab * (ab2 > 0 ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / ab2) : 0);
			normal = (p - onAxis).normalized;
			return true;
		}
		internal override Bounds WorldBounds()
		{
			Vector3 a, b; float r; Segment(out a, out b, out r);
			var box = new Bounds(a, Vector3.one * r * 2); box.Encapsulate(new Bounds(b, Vector3.one * r * 2));
			return box;
		}
	}
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}
	public struct LayerMask
	{
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask m) { return m.m_Mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
		// The built-in layers, then the project's own from 8 up (the names its code asks for).
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Ground", "Player", "Entity", "Environment", "Build", "Plot", "PlotUI", "3DUI", "HeadUI", "Safe", "Neutrality" };
		/// <summary>
		/// Names resolve only against the fixed table above, not the project's layer settings as in
		/// Unity; an unknown or blank name gives -1, as in Unity.
		/// </summary>
		public static int NameToLayer(string name)
		{
			int i = Array.IndexOf(s_Names, name);
			if (i >= 0 && name != "") return i;
			return -1;
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	// ---- animation: state kept, nothing moves ----
	public class Motion : Object { }
	public class AnimationClip : Motion
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; }
	}
	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
	public struct AnimatorStateInfo
	{
		internal int m_Hash; internal float m_Time, m_Length;
		public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash; }
		public float normalizedTime { get { return m_Time; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return false; } }
	}
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
		int m_State;
		float m_StateTime;
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		/// <summary>
		/// Parameter and state ids set by number must come from this method, since the dictionary
		/// and IsName compare only these values.
		/// </summary>
		public static int StringToHash(string name)
		{
			unchecked { int h = (int)2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return h; }
		}
		public void SetFloat(string name, float v) { m_Params[StringToHash(name)] = v; }
		public void SetFloat(int id, float v) { m_Params[id] = v; }
		public float GetFloat(string name) { return m_Params.TryGetValue(StringToHash(name), out var v) && v is float f ? f : 0f; }
		public void SetInteger(string name, int v) { m_Params[StringToHash(name)] = v; }
		public void SetInteger(int id, int v) { m_Params[id] = v; }
		public void SetBool(string name, bool v) { m_Params[StringToHash(name)] = v; }
		public void SetBool(int id, bool v) { m_Params[id] = v; }
		public bool GetBool(string name) { return m_Params.TryGetValue(StringToHash(name), out var v) && v is bool b && b; }
		public bool GetBool(int id) { return m_Params.TryGetValue(id, out var v) && v is bool b && b; }
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { Play(StringToHash(stateName), layer, normalizedTime); }
		/// <summary>
		/// The normalizedTime default is 0 here, where Unity's is negative infinity; a negative
		/// infinity that is passed in is also turned into 0. The layer argument is ignored, and
		/// every layer shares one state.
		/// </summary>
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { m_State = stateNameHash; m_StateTime = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime; }
		/// <summary>
		/// There is no blend: this jumps straight to the state, as Play does, and
		/// transitionDuration is ignored.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) { Play(stateName, layer, normalizedTime); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer = -1, float normalizedTime = 0f) { Play(stateNameHash, layer, normalizedTime); }
		/// <summary>
		/// Nothing advances the state time unless this is called; the stub has no frame loop that
		/// ticks the Animator the way Unity's does.
		/// </summary>
		public void Update(float deltaTime) { m_StateTime += deltaTime * speed; }
		/// <summary>
		/// layerIndex is ignored, and the info's length stays 0 and loop false, unlike Unity, which
		/// reports the clip's real values.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_Hash = m_State, m_Time = m_StateTime }; }
	}
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public sealed class AnimationState
	{
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
	}
	public sealed class Animation : Behaviour, System.Collections.IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Playing;
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return m_Playing != null; } }
		public AnimationState this[string name] { get { return m_States.TryGetValue(name, out var s) ? s : null; } }
		public AnimationClip GetClip(string name) { return m_States.TryGetValue(name, out var s) ? s.clip : null; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		/// <summary>
		/// No code here ever adds entries to m_States, so every Play returns false and the indexer
		/// and GetClip give null. In Unity, clips that have been added to the component play.
		/// </summary>
		public bool Play(string animation, PlayMode mode) { if (!m_States.ContainsKey(animation)) return false; m_Playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); }
		public void Stop() { m_Playing = null; }
		public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
		/// <summary>
		/// Sample does nothing here; in Unity it applies the current animation state to the object.
		/// </summary>
		public void Sample() { }
		public System.Collections.IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
	}
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve() { keys = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time)); }
		public int length { get { return keys.Length; } }
		public Keyframe this[int i] { get { return keys[i]; } }
		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
		/// <summary>
		/// A key at a time already present is inserted beside the existing one. Unity's AddKey
		/// instead returns -1 and adds nothing.
		/// </summary>
		public int AddKey(Keyframe k)
		{
			var l = new List<Keyframe>(keys); int i = 0;
			while (i < l.Count && l[i].time < k.time) i++;
			l.Insert(i, k); keys = l.ToArray(); return i;
		}
		public int MoveKey(int index, Keyframe key) { RemoveKey(index); return AddKey(key); }
		public void RemoveKey(int index) { var l = new List<Keyframe>(keys); l.RemoveAt(index); keys = l.ToArray(); }
		// Hermite interpolation between keys, clamped at the ends.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			var last = keys[keys.Length - 1];
			if (t >= last.time) return last.value;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				var a = keys[i]; var b = keys[i + 1];
				if (t > b.time) continue;
				float dt = b.time - a.time; if (dt <= 0) return b.value;
				float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
				float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
				if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * m0 + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * m1;
			}
			return last.value;
		}
		public static AnimationCurve Linear(float ts, float vs, float te, float ve) { float t = (ve - vs) / (te - ts); return new AnimationCurve(new Keyframe(ts, vs, 0, t), new Keyframe(te, ve, t, 0)); }
		public static AnimationCurve EaseInOut(float ts, float vs, float te, float ve) { return new AnimationCurve(new Keyframe(ts, vs, 0, 0), new Keyframe(te, ve, 0, 0)); }
	}

	public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
	public struct GradientAlphaKey { public float alpha, time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }
	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
		// Linear blend between the keys around t.
		public Color Evaluate(float t)
		{
			var c = Color.white;
			if (colorKeys.Length > 0)
			{
				c = colorKeys[colorKeys.Length - 1].color;
				if (t <= colorKeys[0].time) c = colorKeys[0].color;
				else for (int i = 0; i + 1 < colorKeys.Length; i++)
					if (t <= colorKeys[i + 1].time) { var k0 = colorKeys[i]; var k1 = colorKeys[i + 1]; c = Color.Lerp(k0.color, k1.color, (t - k0.time) / Math.Max(k1.time - k0.time, 1e-6f)); break; }
			}
			float a = 1;
			if (alphaKeys.Length > 0)
			{
				a = alphaKeys[alphaKeys.Length - 1].alpha;
				if (t <= alphaKeys[0].time) a = alphaKeys[0].alpha;
				else for (int i = 0; i + 1 < alphaKeys.Length; i++)
					if (t <= alphaKeys[i + 1].time) { var k0 = alphaKeys[i]; var k1 = alphaKeys[i + 1]; a = Mathf.Lerp(k0.alpha, k1.alpha, (t - k0.time) / Math.Max(k1.time - k0.time, 1e-6f)); break; }
			}
			c.a = a; return c;
		}
	}

	// ---- audio: state kept, nothing sounds ----
	public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
	public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 1;
		public int frequency { get; set; } = 44100;
		/// <summary>
		/// This always reads Loaded, and in this stub no clip data is ever loaded.
		/// </summary>
		public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
		public AudioClipLoadType loadType { get; set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0 }; }
		/// <summary>
		/// GetData leaves the buffer untouched and SetData stores nothing, yet both return true;
		/// Unity copies the clip's real samples.
		/// </summary>
		public bool GetData(float[] data, int offsetSamples) { return true; }
		public bool SetData(float[] data, int offsetSamples) { return true; }
	}
	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float time { get; set; }
		public int priority { get; set; } = 128;
		// Without a sound device a clip ends at once unless it loops.
		public bool isPlaying { get { return m_Playing && isActiveAndEnabled && loop; } }
		// What would be heard is logged: the clip a source starts.
		public void Play() { m_Playing = clip != null; if (m_Playing) Debug.Log("AudioSource " + gameObject.name + " plays " + clip.name); }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
	}
	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
	public static class Microphone
	{
		public static string[] devices { get { return new string[0]; } }
		/// <summary>
		/// With no devices, Start gives null instead of a recording clip.
		/// </summary>
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
		public static void End(string deviceName) { }
		public static int GetPosition(string deviceName) { return 0; }
	}

	// ---- particles, video, webcam, movie ----
	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		public bool isPlaying { get { return m_Playing; } }
		public bool loop { get; set; }
		public float duration { get; set; } = 5f;
		public float playbackSpeed { get; set; } = 1f;
		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.m_Playing = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false; }
		public void Pause() { m_Playing = false; }
		/// <summary>
		/// Clear and Simulate do nothing here, because no particles exist; in Unity they remove or
		/// advance the particles.
		/// </summary>
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }
		public void Simulate(float t, bool withChildren, bool restart = true) { }
	}
	public struct WebCamDevice
	{
		public string name { get; set; }
	}
	public sealed class WebCamTexture : Texture
	{
		bool m_Playing;
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
		public WebCamTexture() { }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName) { m_Width = requestedWidth; m_Height = requestedHeight; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) : this(deviceName, requestedWidth, requestedHeight) { }
		public WebCamTexture(int requestedWidth, int requestedHeight) : this(null, requestedWidth, requestedHeight) { }
		public string deviceName { get; set; }
		public bool isPlaying { get { return m_Playing; } }
		public int videoRotationAngle { get { return 0; } }
		public void Play() { m_Playing = true; }
		public void Pause() { m_Playing = false; }
		public void Stop() { m_Playing = false; }
		/// <summary>
		/// The arrays are blank and sized from the requested width and height. Unity fills them
		/// with the camera's current frame.
		/// </summary>
		public Color32[] GetPixels32() { return new Color32[Math.Max(0, m_Width * m_Height)]; }
		public Color[] GetPixels() { return new Color[Math.Max(0, m_Width * m_Height)]; }
	}
	public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
	public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit); }
		/// <summary>
		/// Nothing plays: the path is logged and true is returned straight away, where Unity would
		/// show the movie.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { Debug.Log("Handheld.PlayFullScreenMovie: " + path); return true; }
	}

	// ---- editor drawing, immediate GUI, profiler ----
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// All Gizmos draws are no-ops, and color is only stored.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
	public sealed class GUILayoutOption { }
	public static class GUILayout
	{
		/// <summary>
		/// Buttons never report a click and labels draw nothing; the layout options are ignored.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
	public static class Profiler
	{
		public static long GetMonoUsedSize() { return GC.GetTotalMemory(false); }
	}

	// ---- the Android bridge: no Java here; calls do nothing and return defaults ----
	// (a string answer is the empty string, as the plugin's unset values read, not null; the
	// answers this machine has are its network, a local-area link reading as the plugin's "WIFI",
	// and the plugin's version, GetVersion, which a current device's plugin reads as "3.30")
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Default<T>(); }
		// A call into the plugin (an SDK call) is logged, as nothing else shows it.
		public void CallStatic(string methodName, params object[] args) { Debug.Log("Android plugin call: " + methodName + "(" + string.Join(", ", args) + ")"); }
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName == "GetCurrentNetType" && typeof(T) == typeof(string))
				return (T)(object)(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? "WIFI" : "_4G");
			if (methodName == "GetVersion" && typeof(T) == typeof(string))
				return (T)(object)"3.30";
			return Default<T>();
		}
		static T Default<T>() { return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T); }
		/// <summary>
		/// A string field read with Get or GetStatic gives null here, not the empty string that
		/// Call and CallStatic return.
		/// </summary>
		public T Get<T>(string fieldName) { return default(T); }
		public void Set<T>(string fieldName, T val) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void SetStatic<T>(string fieldName, T val) { }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
