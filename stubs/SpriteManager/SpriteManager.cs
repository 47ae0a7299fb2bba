// Replacement for the outside SpriteManager script (a 2D sprite batcher the game imported), written from
// its callers in src/: only the members they call. It keeps every sprite's quad (vertices, UVs, colours,
// hidden flag, animation frame) and writes them, in draw order, into the mesh of its own MeshFilter.
// Pixel coordinates given to it are measured from the texture's top-left corner.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	public Material material;

	readonly List<Sprite> m_Sprites = new List<Sprite>();	// draw order: later ones are drawn in front
	Mesh m_Mesh;
	bool m_Dirty;

	void Awake() { Setup(); }

	void Setup()
	{
		if (m_Mesh != null) return;
		MeshFilter mf = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
		Renderer r = GetComponent<Renderer>() ?? gameObject.AddComponent<MeshRenderer>();
		if (material == null) material = r.sharedMaterial;
		r.material = material;
		m_Mesh = mf.mesh = new Mesh();	// its own mesh, also for a clone
	}

	// a sprite of width x height units, showing the texture's pixels from (leftPixelX, topPixelY), pixelWidth x pixelHeight
	public Sprite AddSpriteBB(GameObject client, float width, float height, int leftPixelX, int topPixelY, int pixelWidth, int pixelHeight, bool billboarded = false)
	{
		Setup();
		Sprite s = new Sprite(this, client, PixelCoordToUVCoord(leftPixelX, topPixelY), PixelSpaceToUVSpace(pixelWidth, -pixelHeight));
		s.index = m_Sprites.Count;
		m_Sprites.Add(s);
		s.SetSizeXY(width, height);
		return s;
	}

	public void RemoveSprite(Sprite s)
	{
		if (s == null || !m_Sprites.Remove(s)) return;
		s.manager = null;
		Changed();
	}

	public void HideSprite(Sprite s) { s.SetHidden(true); Changed(); }
	public void ShowSprite(Sprite s) { s.SetHidden(false); s.Transform(); }

	public void MoveToFront(Sprite s) { if (m_Sprites.Remove(s)) { m_Sprites.Add(s); Changed(); } }
	public void MoveToBack(Sprite s) { if (m_Sprites.Remove(s)) { m_Sprites.Insert(0, s); Changed(); } }
	// draws s just in front of other
	public void MoveInfrontOf(Sprite s, Sprite other)
	{
		if (s == other || !m_Sprites.Contains(other) || !m_Sprites.Remove(s)) return;
		m_Sprites.Insert(m_Sprites.IndexOf(other) + 1, s);
		Changed();
	}

	public Vector2 PixelCoordToUVCoord(int x, int y)
	{
		Texture t = TextureOf();
		return new Vector2((float)x / t.width, 1f - (float)y / t.height);
	}

	public Vector2 PixelCoordToUVCoord(Vector2 xy) { return PixelCoordToUVCoord((int)xy.x, (int)xy.y); }

	public Vector2 PixelSpaceToUVSpace(int x, int y)
	{
		Texture t = TextureOf();
		return new Vector2((float)x / t.width, (float)y / t.height);
	}

	public void SetRenderOrder(int order)
	{
		Setup();
		material.renderQueue = order;
		renderer.material.renderQueue = order;
	}

	Texture TextureOf() { Setup(); return material.mainTexture; }

	internal void Changed() { m_Dirty = true; }

	void Update()
	{
		foreach (Sprite s in m_Sprites.ToArray()) s.StepAnim(Time.deltaTime);
	}

	void LateUpdate()
	{
		if (!m_Dirty) return;
		m_Dirty = false;
		int n = m_Sprites.Count;
		Vector3[] v = new Vector3[n * 4];
		Vector2[] uv = new Vector2[n * 4];
		Color[] c = new Color[n * 4];
		int[] tri = new int[n * 6];
		for (int i = 0; i < n; i++)
		{
			m_Sprites[i].CopyTo(v, uv, c, i * 4);
			int b = i * 4;
			int[] q = { b, b + 3, b + 1, b + 3, b + 2, b + 1 };
			q.CopyTo(tri, i * 6);
		}
		m_Mesh.Clear();
		m_Mesh.vertices = v;
		m_Mesh.uv = uv;
		m_Mesh.colors = c;
		m_Mesh.triangles = tri;
		m_Mesh.RecalculateBounds();
	}
}
