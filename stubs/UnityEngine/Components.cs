// Stand-in for the Unity engine: rendering, text, audio, particle, light and camera components. Nothing is
// drawn: they keep what is set. Missing art (textures, materials, fonts) is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum LightType { Spot, Directional, Point }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public partial class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public partial class Texture : Object
	{
		internal int m_Width = 256, m_Height = 256;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
		static int s_NativeCount;
		int m_NativeID;
		public int GetNativeTextureID() { if (m_NativeID == 0) m_NativeID = ++s_NativeCount; return m_NativeID; }
	}

	public partial class Texture2D : Texture
	{
		Color[] m_Pixels;
		public TextureFormat format = TextureFormat.ARGB32;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width; m_Height = height; this.format = format;
			m_Pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = c; }
		public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < m_Width && y < m_Height ? m_Pixels[y * m_Width + x] : Color.clear; }
		public void SetPixels(Color[] c) { m_Pixels = (Color[])c.Clone(); }
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public bool Resize(int w, int h) { m_Width = w; m_Height = h; m_Pixels = new Color[w * h]; return true; }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		public Shader shader;
		public int renderQueue = 2000;
		public Vector2 mainTextureOffset = Vector2.zero, mainTextureScale = Vector2.one;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; CopyPropertiesFromMaterial(source); }
		public Material(string contents) { }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture
		{
			get { Texture t; if (!m_Textures.TryGetValue("_MainTex", out t)) m_Textures["_MainTex"] = t = new Texture2D(256, 256); return t; }
			set { m_Textures["_MainTex"] = value; }
		}
		public void SetColor(string p, Color c) { m_Colors[p] = c; }
		public Color GetColor(string p) { Color c; return m_Colors.TryGetValue(p, out c) ? c : Color.white; }
		public void SetFloat(string p, float f) { m_Floats[p] = f; }
		public float GetFloat(string p) { float f; return m_Floats.TryGetValue(p, out f) ? f : 0f; }
		public void SetTexture(string p, Texture t) { m_Textures[p] = t; }
		public Texture GetTexture(string p) { Texture t; return m_Textures.TryGetValue(p, out t) ? t : null; }
		public void SetTextureOffset(string p, Vector2 o) { mainTextureOffset = o; }
		public void SetTextureScale(string p, Vector2 s) { mainTextureScale = s; }
		public bool HasProperty(string p) { return true; }
		public void CopyPropertiesFromMaterial(Material m)
		{
			foreach (var kv in m.m_Colors) m_Colors[kv.Key] = kv.Value;
			foreach (var kv in m.m_Floats) m_Floats[kv.Key] = kv.Value;
			foreach (var kv in m.m_Textures) m_Textures[kv.Key] = kv.Value;
			renderQueue = m.renderQueue; mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale;
		}
	}

	public partial class Renderer : Component
	{
		internal bool m_Enabled = true;
		Material m_Shared;
		bool m_Instanced;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool castShadows, receiveShadows;
		public int sortingOrder;
		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
		// reading material gives this renderer its own copy, as in Unity
		public Material material
		{
			get { if (!m_Instanced) { m_Shared = m_Shared == null ? new Material((Shader)null) : new Material(m_Shared); m_Instanced = true; } return m_Shared; }
			set { m_Shared = value; m_Instanced = true; }
		}
		public Material sharedMaterial { get { if (m_Shared == null) m_Shared = new Material((Shader)null); return m_Shared; } set { m_Shared = value; m_Instanced = false; } }
		public Material[] materials { get { return new Material[] { material }; } set { if (value != null && value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return new Material[] { sharedMaterial }; } set { if (value != null && value.Length > 0) sharedMaterial = value[0]; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { public bool updateWhenOffscreen; }
	public partial class ParticleRenderer : Renderer { }

	public partial class LineRenderer : Renderer
	{
		internal Vector3[] m_Positions = new Vector3[2];
		public bool useWorldSpace = true;
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount(int n) { Array.Resize(ref m_Positions, n); }
		public void SetPosition(int i, Vector3 p) { m_Positions[i] = p; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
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
		public void RecalculateNormals() { }
	}
	public partial class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}

	public partial class Font : Object
	{
		public Material material;
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public partial class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPos) { return false; }
	}
	public partial class GUIText : GUIElement
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Font font;
		public Material material = new Material((Shader)null);
		public Vector2 pixelOffset;
		public int fontSize;
		public FontStyle fontStyle;
		public float lineSpacing = 1f;
		public float tabSize = 4f;
		public bool richText = true;
		public Color color { get { return material.color; } set { material.color = value; } }
	}
	public partial class GUIStyle
	{
		public int fontSize;
	}
	public partial class GUITexture : GUIElement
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
		public FontStyle fontStyle;
		public float characterSize = 1f, lineSpacing = 1f, offsetZ, tabSize = 4f;
		public Color color = Color.white;
		public bool richText = true;
	}

	public partial class AudioClip : Object
	{
		public float length = 1f;
		public int samples, channels = 1, frequency = 44100;
		public bool isReadyToPlay = true;
	}

	public partial class AudioSource : Behaviour, IFrameUpdate
	{
		float m_Left;
		bool m_Playing, m_Paused;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time, panLevel = 1f, pan;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, bypassEffects;
		public int priority = 128;
		public float minDistance = 1f, maxDistance = 500f;
		// plays for its clip's length
		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public void Play() { m_Playing = true; m_Paused = false; time = 0f; m_Left = clip != null ? clip.length : 0f; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); m_Left += delay; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { m_Playing = true; m_Left = Mathf.Max(m_Left, c != null ? c.length : 0f); }
		public void Stop() { m_Playing = false; m_Paused = false; time = 0f; }
		public void Pause() { m_Paused = true; }
		void IFrameUpdate.FrameUpdate(float dt)
		{
			if (!m_Playing || m_Paused) return;
			time += dt * pitch; m_Left -= dt * pitch;
			if (m_Left > 0f) return;
			if (loop && clip != null) { m_Left += clip.length; time = 0f; }
			else m_Playing = false;
		}
	}
	public partial class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public float energy, startEnergy, size, rotation, angularVelocity;
		public Color color;
	}

	public partial class ParticleEmitter : Component
	{
		Particle[] m_Particles = new Particle[0];
		public bool enabled = true, emit = true, useWorldSpace = true, rndRotation;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f;
		public float emitterVelocityScale, angularVelocity, rndAngularVelocity;
		public Vector3 worldVelocity, localVelocity, rndVelocity;
		public int particleCount { get { return m_Particles.Length; } }
		public Particle[] particles { get { return (Particle[])m_Particles.Clone(); } set { m_Particles = (Particle[])value.Clone(); } }
		public void Emit() { Emit((int)Mathf.Round(Random.Range(minEmission, maxEmission))); }
		public void Emit(int count)
		{
			List<Particle> l = new List<Particle>(m_Particles);
			for (int i = 0; i < count; i++)
			{
				Particle p = new Particle();
				p.position = transform.position; p.velocity = worldVelocity + transform.TransformDirection(localVelocity);
				p.energy = p.startEnergy = Random.Range(minEnergy, maxEnergy); p.size = Random.Range(minSize, maxSize); p.color = Color.white;
				l.Add(p);
			}
			m_Particles = l.ToArray();
		}
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color)
		{
			List<Particle> l = new List<Particle>(m_Particles);
			Particle p = new Particle(); p.position = pos; p.velocity = velocity; p.size = size; p.energy = p.startEnergy = energy; p.color = color;
			l.Add(p); m_Particles = l.ToArray();
		}
		public void ClearParticles() { m_Particles = new Particle[0]; }
	}
	public partial class ParticleAnimator : Component
	{
		public bool autodestruct, doesAnimateColor;
		public Color[] colorAnimation = new Color[5];
		public Vector3 force, rndForce, worldRotationAxis, localRotationAxis;
		public float sizeGrow, damping = 1f;
	}

	public partial class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f, range = 10f, spotAngle = 30f, shadowStrength = 1f;
		public int cullingMask = -1;
	}

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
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
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 ndc = new Vector3((s.x - Screen.width * rect.x) / pixelWidth * 2f - 1f, (s.y - Screen.height * rect.y) / pixelHeight * 2f - 1f, 0);
			Vector3 v;
			if (orthographic) v = new Vector3(ndc.x * orthographicSize * aspect, ndc.y * orthographicSize, -s.z);
			else { float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); v = new Vector3(ndc.x * t * aspect * s.z, ndc.y * t * s.z, -s.z); }
			return View.inverse.MultiplyPoint3x4(v);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
