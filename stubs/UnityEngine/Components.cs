// Stand-in for the Unity engine: rendering, text, audio, particle, light and camera components. Nothing is
// drawn: they keep what is set. Missing art (textures, materials, fonts) is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum TextureFormat { ARGB32 = 5 }

	public partial class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with the given name, unlike Unity, which gives null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public partial class Texture : Object
	{
		internal int m_Width = 256, m_Height = 256;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		static int s_NativeCount;
		int m_NativeID;
		public int GetNativeTextureID() { if (m_NativeID == 0) m_NativeID = ++s_NativeCount; return m_NativeID; }
		internal Color[] m_Pixels;
		internal Color PixelAt(int x, int y) { return x >= 0 && y >= 0 && x < m_Width && y < m_Height ? m_Pixels[y * m_Width + x] : Color.clear; }
	}

	public partial class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width; m_Height = height;
			m_Pixels = new Color[width * height];
		}
		/// <summary>
		/// Outside the texture this gives Color.clear, unlike Unity, which clamps or repeats the
		/// coordinates by the texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return PixelAt(x, y); }
		// reads the active render texture back into the pixels
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < m_Width && destY + y < m_Height)
						m_Pixels[(destY + y) * m_Width + destX + x] = rt == null ? Color.clear : rt.PixelAt((int)source.x + x, (int)source.y + y);
		}
	}

	// what the GPU holds: a texture's pixels, copied in by Graphics.Blit
	public partial class RenderTexture : Texture
	{
		public static RenderTexture active;
		public static RenderTexture GetTemporary(int width, int height) { RenderTexture rt = new RenderTexture(); rt.m_Width = width; rt.m_Height = height; rt.m_Pixels = new Color[width * height]; return rt; }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public static partial class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest)
		{
			Texture2D tex = source as Texture2D;
			for (int y = 0; y < dest.height; y++)
				for (int x = 0; x < dest.width; x++)
					dest.m_Pixels[y * dest.width + x] = tex == null ? Color.clear : tex.GetPixel(x * tex.width / dest.width, y * tex.height / dest.height);
		}
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		public int renderQueue = 2000;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Material(Shader shader) { }
		public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }
		public Material(string contents) { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture
		{
			// With no texture set, reading gives a new blank 256 by 256 texture and keeps it,
			// unlike Unity, which gives null.
			get { Texture t; if (!m_Textures.TryGetValue("_MainTex", out t)) m_Textures["_MainTex"] = t = new Texture2D(256, 256); return t; }
			set { m_Textures["_MainTex"] = value; }
		}
		public void SetColor(string p, Color c) { m_Colors[p] = c; }
		public Color GetColor(string p) { Color c; return m_Colors.TryGetValue(p, out c) ? c : Color.white; }
		/// <summary>
		/// Ignores the property name and always sets mainTextureOffset, unlike Unity, which sets
		/// the offset of the named texture property.
		/// </summary>
		public void SetTextureOffset(string p, Vector2 o) { mainTextureOffset = o; }
		public void CopyPropertiesFromMaterial(Material m)
		{
			foreach (var kv in m.m_Colors) m_Colors[kv.Key] = kv.Value;
			foreach (var kv in m.m_Textures) m_Textures[kv.Key] = kv.Value;
			renderQueue = m.renderQueue; mainTextureOffset = m.mainTextureOffset;
		}
	}

	public partial class Renderer : Component
	{
		internal bool m_Enabled = true;
		Material m_Shared;
		bool m_Instanced;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool castShadows, receiveShadows;
		// reading material gives this renderer its own copy, as in Unity
		public Material material
		{
			get { if (!m_Instanced) { m_Shared = m_Shared == null ? new Material((Shader)null) : new Material(m_Shared); m_Instanced = true; } return m_Shared; }
			set { m_Shared = value; m_Instanced = true; }
		}
		public Material sharedMaterial { get { if (m_Shared == null) m_Shared = new Material((Shader)null); return m_Shared; } set { m_Shared = value; m_Instanced = false; } }
		/// <summary>
		/// A box at the object's position sized by its lossy scale, unlike Unity, which bounds the
		/// rendered mesh in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { public bool updateWhenOffscreen; }
	public partial class ParticleRenderer : Renderer { }

	public partial class LineRenderer : Renderer
	{
		internal Vector3[] m_Positions = new Vector3[2];
		public void SetVertexCount(int n) { Array.Resize(ref m_Positions, n); }
		public void SetPosition(int i, Vector3 p) { m_Positions[i] = p; }
		internal float m_StartWidth = 1f, m_EndWidth = 1f;
		internal Color m_StartColor = Color.white, m_EndColor = Color.white;
		public void SetWidth(float start, float end) { m_StartWidth = start; m_EndWidth = end; }
		public void SetColors(Color start, Color end) { m_StartColor = start; m_EndColor = end; }
	}

	public partial class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds() { Bounds b = new Bounds(vertices.Length > 0 ? vertices[0] : Vector3.zero, Vector3.zero); foreach (Vector3 v in vertices) b.Encapsulate(v); bounds = b; }
	}
	public partial class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}

	public partial class Font : Object
	{
		public Material material;
	}

	public partial class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;
		public Material material = new Material((Shader)null);
		public int fontSize;
		public float lineSpacing = 1f;
		public Color color { get { return material.color; } set { material.color = value; } }
	}
	public partial class GUIStyle
	{
		public int fontSize;
	}
	public partial class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.gray;
		public Rect pixelInset;
	}

	public partial class TextMesh : Component
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;
		public int fontSize;
		public float lineSpacing = 1f;
		public Color color = Color.white;
	}

	public partial class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts one second unless length is set, unlike Unity, where it is the clip's
		/// real length.
		/// </summary>
		public float length = 1f;
	}

	public partial class AudioSource : Behaviour, IFrameUpdate
	{
		float m_Left;
		bool m_Playing, m_Paused;
		public AudioClip clip;
		public float volume = 1f, time;
		public bool loop, playOnAwake = true;
		// plays for its clip's length
		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public void Play() { m_Playing = true; m_Paused = false; time = 0f; m_Left = clip != null ? clip.length : 0f; }
		/// <summary>
		/// The delay is ignored and play starts at once, unlike Unity, which waits that many
		/// samples.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; m_Paused = false; time = 0f; }
		public void Pause() { m_Paused = true; }
		void IFrameUpdate.FrameUpdate(float dt)
		{
			if (!m_Playing || m_Paused) return;
			time += dt; m_Left -= dt;
			if (m_Left > 0f) return;
			if (loop && clip != null) { m_Left += clip.length; time = 0f; }
			else m_Playing = false;
		}
	}

	public partial class ParticleEmitter : Component
	{
		public bool enabled = true, emit = true;
	}

	public partial class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public float aspect { get { return (float)pixelWidth / Mathf.Max(1, pixelHeight); } set { } }
		Matrix4x4 Projection { get { return orthographic ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane) : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane); } }
		// camera space looks down -z, as Unity's does
		Matrix4x4 View { get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = View.MultiplyPoint3x4(p);
			Vector3 c = Projection.MultiplyPoint(v);
			return new Vector3(Screen.width * rect.x + (c.x + 1f) * 0.5f * pixelWidth, Screen.height * rect.y + (c.y + 1f) * 0.5f * pixelHeight, -v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 ndc = new Vector3((s.x - Screen.width * rect.x) / pixelWidth * 2f - 1f, (s.y - Screen.height * rect.y) / pixelHeight * 2f - 1f, 0);
			Vector3 v;
			if (orthographic) v = new Vector3(ndc.x * orthographicSize * aspect, ndc.y * orthographicSize, -s.z);
			else { float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); v = new Vector3(ndc.x * t * aspect * s.z, ndc.y * t * s.z, -s.z); }
			return View.inverse.MultiplyPoint3x4(v);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
