// Stand-in for the Unity engine: plain rendering (textures, materials, shaders, cameras, renderers, meshes, lights, Screen, SystemInfo) keeping what is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7 }
	public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
	public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2 }
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public TextureWrapMode wrapMode { get; set; }
		public Vector2 texelSize { get { return new Vector2(m_Width > 0 ? 1f / m_Width : 0, m_Height > 0 ? 1f / m_Height : 0); } }
	}

	public class Texture2D : Texture
	{
		Color32[] m_Pixels;
		public TextureFormat format { get; private set; }
		internal Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.format = format; Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height, format, mipChain) { }
		public bool Resize(int w, int h) { m_Width = Math.Max(w, 0); m_Height = Math.Max(h, 0); m_Pixels = new Color32[m_Width * m_Height]; return true; }
		/// <summary>
		/// Out-of-range coordinates are always clamped here. Unity clamps or repeats them according
		/// to wrapMode, and wrapMode defaults to Repeat.
		/// </summary>
		public Color GetPixel(int x, int y) { return m_Pixels.Length == 0 ? Color.clear : (Color)m_Pixels[Mathf.Clamp(y, 0, m_Height - 1) * m_Width + Mathf.Clamp(x, 0, m_Width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = c; }
		public Color[] GetPixels() { var r = new Color[m_Pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i]; return r; }
		public Color[] GetPixels(int x, int y, int w, int h) { var r = new Color[w * h]; for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel(x + i, y + j); return r; }
		public void SetPixels(Color[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
		public void SetPixels(int x, int y, int w, int h, Color[] colors) { for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]); }
		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
		public void SetPixels32(Color32[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
		// Nothing is drawn: the screen reads back blank.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int j = 0; j < (int)source.height; j++) for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
		}
		// Reads the size from a PNG or JPEG header; the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				Resize(BE(data, 16), BE(data, 20)); return true;
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) { i++; continue; }
					int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3) { Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]); return true; }
					i += 2 + len;
				}
			}
			return false;
		}
		static int BE(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = m_Height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < m_Width; x++) { var p = m_Pixels[y * m_Width + x]; raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var ihdr = new byte[13];
			PutBE(ihdr, 0, m_Width); PutBE(ihdr, 4, m_Height); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		// No JPEG encoder here: the picture is written as PNG.
		public byte[] EncodeToJPG() { return EncodeToPNG(); }
		public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }
		static void PutBE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var len = new byte[4]; PutBE(len, 0, data.Length); s.Write(len, 0, 4);
			var td = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) td[i] = (byte)type[i];
			Array.Copy(data, 0, td, 4, data.Length);
			s.Write(td, 0, td.Length);
			uint crc = 0xFFFFFFFF;
			foreach (var b in td) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			var c = new byte[4]; PutBE(c, 0, (int)~crc); s.Write(c, 0, 4);
		}
		internal override Object CloneAsset() { var t = (Texture2D)base.CloneAsset(); t.m_Pixels = (Color32[])m_Pixels.Clone(); return t; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		bool m_Created;
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_Width = width; m_Height = height; this.depth = depth; this.format = format; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1)
		{
			// Every call builds a new texture and nothing is pooled. Unity may hand back a
			// previously released temporary texture with matching settings.
			return new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
		}
		public static void ReleaseTemporary(RenderTexture temp) { temp?.Release(); }
		public bool Create() { m_Created = true; return true; }
		public void Release() { m_Created = false; }
		public void DiscardContents() { }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		internal static readonly List<string> s_Names = new List<string>();
		public static Shader Find(string name)
		{
			if (name == null) return null;
			// Any name, including one with no matching shader, gives a shader here. Unity's
			// Shader.Find returns null for a name it cannot find.
			if (!s_Shaders.TryGetValue(name, out var s)) s_Shaders[name] = s = new Shader { m_Name = name };
			return s;
		}
		public bool isSupported { get { return true; } }
		public int renderQueue { get; set; } = 2000;
		public static int PropertyToID(string name)
		{
			if (!s_Ids.TryGetValue(name, out var id)) { id = s_Names.Count; s_Names.Add(name); s_Ids[name] = id; }
			return id;
		}
	}

	public class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		HashSet<string> m_Keywords = new HashSet<string>();
		public Shader shader { get; set; }
		int m_RenderQueue = -1;
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; m_Name = shader != null ? shader.name : ""; }
		public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; m_Name = source.m_Name; }
		public int renderQueue { get { return m_RenderQueue >= 0 ? m_RenderQueue : shader != null ? shader.renderQueue : 2000; } set { m_RenderQueue = value; } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		T Get<T>(string n, T def) { return m_Props.TryGetValue(n, out var v) && v is T t ? t : def; }
		static string N(int id) { return id >= 0 && id < Shader.s_Names.Count ? Shader.s_Names[id] : "#" + id; }
		// A blank shader: every property asked about exists.
		public bool HasProperty(string name) { return true; }
		public bool HasProperty(int id) { return true; }
		public void SetFloat(string name, float v) { m_Props[name] = v; }
		public void SetFloat(int id, float v) { SetFloat(N(id), v); }
		public float GetFloat(string name) { return Get(name, 0f); }
		public float GetFloat(int id) { return GetFloat(N(id)); }
		public void SetInt(string name, int v) { SetFloat(name, v); }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetColor(string name, Color v) { m_Props[name] = v; }
		public void SetColor(int id, Color v) { SetColor(N(id), v); }
		public Color GetColor(string name) { return Get(name, name == "_Color" || name == "_TintColor" ? Color.white : Color.clear); }
		public Color GetColor(int id) { return GetColor(N(id)); }
		public void SetVector(string name, Vector4 v) { m_Props[name] = v; }
		public void SetVector(int id, Vector4 v) { SetVector(N(id), v); }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public void SetTexture(string name, Texture v) { m_Props[name] = v; }
		public void SetTexture(int id, Texture v) { SetTexture(N(id), v); }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTextureOffset(string name, Vector2 v) { m_Props[name + "_ST.offset"] = v; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
		public void SetTextureScale(string name, Vector2 v) { m_Props[name + "_ST.scale"] = v; }
		public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", Vector2.one); }
		public void CopyPropertiesFromMaterial(Material m) { m_Props = new Dictionary<string, object>(m.m_Props); m_Keywords = new HashSet<string>(m.m_Keywords); m_RenderQueue = m.m_RenderQueue; }
		internal override Object CloneAsset() { var c = (Material)base.CloneAsset(); c.m_Props = new Dictionary<string, object>(m_Props); c.m_Keywords = new HashSet<string>(m_Keywords); return c; }
	}

	public class Renderer : Component
	{
		Material[] m_Shared = new Material[0];
		bool m_Instanced;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// This is true whenever the renderer is enabled and its object is active. In Unity it is
		/// true only while some camera actually sees the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial { get { return m_Shared.Length > 0 ? m_Shared[0] : null; } set { m_Shared = new[] { value }; m_Instanced = false; } }
		public Material[] sharedMaterials { get { return (Material[])m_Shared.Clone(); } set { m_Shared = value ?? new Material[0]; m_Instanced = false; } }
		// The first read makes this renderer's own copies, as Unity does.
		public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_Instanced = true; } }
		public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; m_Instanced = true; } }
		void Instance()
		{
			if (m_Instanced) return;
			m_Instanced = true;
			m_Shared = (Material[])m_Shared.Clone();
			if (m_Shared.Length == 0) m_Shared = new[] { new Material((Shader)null) { name = "Default-Material (Instance)" } };
			for (int i = 0; i < m_Shared.Length; i++) if (m_Shared[i] != null) { var c = (Material)m_Shared[i].CloneAsset(); c.name = m_Shared[i].name + " (Instance)"; m_Shared[i] = c; }
		}
		/// <summary>
		/// This is a zero-size box at the object's position. Unity's bounds enclose the renderer's
		/// geometry in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public int sortingOrder { get; set; }
		public Vector4 lightmapScaleOffset { get; set; }
		public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public bool useLightProbes { get; set; } = true;
		public Rendering.ReflectionProbeUsage reflectionProbeUsage { get; set; } = Rendering.ReflectionProbeUsage.BlendProbes;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public Mesh sharedMesh { get; set; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];
		public int positionCount { get { return m_Positions.Length; } set { Array.Resize(ref m_Positions, Math.Max(0, value)); } }
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}

	public class Font : Object
	{
		public Material material { get; set; }
		public string[] fontNames { get; set; } = new string[0];
		public bool dynamic { get { return true; } }
		public int fontSize { get; set; } = 16;
		public Font() { }
		public Font(string name) { m_Name = name; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (var v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		/// <summary>
		/// This stub leaves uv2 and colors32 as they were. Unity's Clear removes all vertex data
		/// and triangles.
		/// </summary>
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
	}
	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		/// <summary>
		/// The getter returns the shared mesh itself, creating an empty mesh only when none is set.
		/// Unity's mesh getter gives this filter its own copy of the shared mesh on first access.
		/// </summary>
		public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
	}

	public sealed class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public LightType type { get; set; } = LightType.Directional;
		public LightRenderMode renderMode { get; set; }
		public int cullingMask { get; set; } = -1;
	}

	public sealed class Camera : Behaviour
	{
		static readonly List<Camera> s_All = new List<Camera>();
		public Camera() { s_All.Add(this); }
		public static Camera main
		{
			get
			{
				foreach (var c in s_All) if (!c.m_Destroyed && c.m_GameObject != null && c.isActiveAndEnabled && c.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return s_All.FindAll(c => !c.m_Destroyed && c.m_GameObject != null && c.isActiveAndEnabled).ToArray(); } }

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		float m_Aspect = -1;
		public float aspect { get { return m_Aspect > 0 ? m_Aspect : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { m_Aspect = value; } }
		float TargetW { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		float TargetH { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public Rect pixelRect
		{
			get { var r = rect; return new Rect(r.x * TargetW, r.y * TargetH, r.width * TargetW, r.height * TargetH); }
			set { rect = new Rect(value.x / TargetW, value.y / TargetH, value.width / TargetW, value.height / TargetH); }
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		Matrix4x4? m_Projection;
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (m_Projection.HasValue) return m_Projection.Value;
				if (orthographic) { float h = orthographicSize, w = h * aspect; return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane); }
				return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
			}
			set { m_Projection = value; }
		}
		public void ResetProjectionMatrix() { m_Projection = null; }
		Matrix4x4 CameraToWorld { get { return Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one) * Matrix4x4.Scale(new Vector3(1, 1, -1)); } }
		public Matrix4x4 cameraToWorldMatrix { get { return CameraToWorld; } }
		/// <summary>
		/// Assigned values are discarded, and the matrix is always worked out from the transform.
		/// Unity keeps an assigned matrix until ResetWorldToCameraMatrix is called.
		/// </summary>
		public Matrix4x4 worldToCameraMatrix { get { return CameraToWorld.inverse; } set { } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var v = worldToCameraMatrix.MultiplyPoint3x4(p);
			var c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			float w = c.w == 0 ? 1 : c.w;
			return new Vector3(c.x / w * 0.5f + 0.5f, c.y / w * 0.5f + 0.5f, -v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float nx = p.x * 2 - 1, ny = p.y * 2 - 1, z = p.z;
			Vector3 v;
			if (orthographic) v = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, -z);
			else { float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); v = new Vector3(nx * z * t * aspect, ny * z * t, -z); }
			return CameraToWorld.MultiplyPoint3x4(v);
		}
		public Vector3 ViewportToScreenPoint(Vector3 p) { var r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { var r = pixelRect; return new Vector3(r.width != 0 ? (p.x - r.x) / r.width : 0, r.height != 0 ? (p.y - r.y) / r.height : 0, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Ray ViewportPointToRay(Vector3 p)
		{
			var a = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			var b = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1));
			return new Ray(a, b - a);
		}
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
		public void Render() { }
	}

	public static class Graphics
	{
		/// <summary>
		/// None of the Blit overloads copy anything. Unity copies the source into the destination,
		/// through the material when one is given.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
		public static void Blit(Texture source, Material mat, int pass = -1) { }
		public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets) { }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static float flareFadeSpeed { get; set; } = 3f;
		public static float haloStrength { get; set; } = 0.5f;
		public static Material skybox { get; set; }
	}
	public sealed class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
		public Texture2D lightmapDir { get; set; }
		public Texture2D lightmapLight { get { return lightmapColor; } set { lightmapColor = value; } }
		public Texture2D lightmapFar { get { return lightmapColor; } set { lightmapColor = value; } }
		public Texture2D lightmapNear { get { return lightmapDir; } set { lightmapDir = value; } }
	}
	public static class LightmapSettings { public static LightmapData[] lightmaps { get; set; } = new LightmapData[0]; }
	public static class StaticBatchingUtility { public static void Combine(GameObject staticBatchRoot) { } public static void Combine(GameObject[] gos, GameObject root) { } }

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		/// <summary>
		/// The refresh rate is always 60 here. Unity reports the display's actual rate.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		/// <summary>
		/// The preferred refresh rate is ignored.
		/// </summary>
		public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) { SetResolution(w, h, full); }
	}
	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.MachineName + "|" + Environment.UserName;
				using (var md5 = System.Security.Cryptography.MD5.Create())
					return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(id))).Replace("-", "").ToLowerInvariant();
			}
		}
		public static string deviceName { get { return Environment.MachineName; } }
	}
	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		static int s_Level = 2;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
	public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
}
