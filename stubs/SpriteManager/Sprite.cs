// Replacement for the Sprite class of the outside SpriteManager script, written from its callers in src/:
// one quad of a SpriteManager. Its four corners (upper-left, lower-left, lower-right, upper-right) are
// the size and offset taken through the client's transform when Transform() is called; the upper-left
// corner shows lowerLeftUV (the texture point the sprite was made from), uvDimensions spans the rest.
using System.Collections.Generic;
using UnityEngine;

public class Sprite
{
	public GameObject client;
	public Transform clientTransform;
	public SpriteManager manager;
	public int index;
	public Vector3 offset = Vector3.zero;
	// alpha of the right-hand corners (lower-right, upper-right), to fade a sprite across
	public float av3 = 1f, av4 = 1f;

	float m_Width, m_Height;
	Vector2 m_LowerLeftUV, m_UVDimensions;
	Color m_Color = Color.white;
	bool m_Hidden;
	readonly Vector3[] m_Vertices = new Vector3[4];

	readonly List<UVAnimation> m_Anims = new List<UVAnimation>();
	UVAnimation m_CurAnim;
	int m_AnimFrame, m_AnimLoops;
	float m_AnimTime;

	internal Sprite(SpriteManager m, GameObject go, Vector2 lowerLeftUV, Vector2 uvDimensions)
	{
		manager = m;
		client = go;
		clientTransform = go.transform;
		m_LowerLeftUV = lowerLeftUV;
		m_UVDimensions = uvDimensions;
	}

	public float width { get { return m_Width; } }
	public float height { get { return m_Height; } }

	public void SetSizeXY(float width, float height)
	{
		m_Width = width;
		m_Height = height;
		Transform();
	}

	// takes the client's transform as it is now
	public void Transform()
	{
		float w = m_Width / 2f, h = m_Height / 2f;
		Matrix4x4 m = clientTransform.localToWorldMatrix;
		m_Vertices[0] = m.MultiplyPoint3x4(offset + new Vector3(-w, h, 0));
		m_Vertices[1] = m.MultiplyPoint3x4(offset + new Vector3(-w, -h, 0));
		m_Vertices[2] = m.MultiplyPoint3x4(offset + new Vector3(w, -h, 0));
		m_Vertices[3] = m.MultiplyPoint3x4(offset + new Vector3(w, h, 0));
		Changed();
	}

	public void SetColor(Color c) { m_Color = c; Changed(); }
	public Color color { get { return m_Color; } }

	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; Changed(); }
	}

	public bool hidden
	{
		get { return m_Hidden; }
		set { if (manager == null) m_Hidden = value; else if (value) manager.HideSprite(this); else manager.ShowSprite(this); }
	}
	internal void SetHidden(bool v) { m_Hidden = v; }

	public Vector2 lowerLeftUV
	{
		get { return m_LowerLeftUV; }
		set { m_LowerLeftUV = value; Changed(); }
	}

	public Vector2 uvDimensions
	{
		get { return m_UVDimensions; }
		set { m_UVDimensions = value; Changed(); }
	}

	public void AddAnimation(UVAnimation anim) { m_Anims.Add(anim); }

	public void PlayAnim(string name)
	{
		m_CurAnim = m_Anims.Find(a => a.name == name);
		m_AnimFrame = 0;
		m_AnimLoops = 0;
		m_AnimTime = 0f;
		ShowFrame();
	}

	// steps the playing animation; loopCycles is how many more times it repeats (-1: for ever)
	internal void StepAnim(float dt)
	{
		if (m_CurAnim == null || m_CurAnim.frames == null || m_CurAnim.frames.Length == 0 || m_CurAnim.framerate <= 0f) return;
		m_AnimTime += dt;
		float step = 1f / m_CurAnim.framerate;
		while (m_CurAnim != null && m_AnimTime >= step)
		{
			m_AnimTime -= step;
			if (++m_AnimFrame >= m_CurAnim.frames.Length)
			{
				if (m_CurAnim.loopCycles >= 0 && ++m_AnimLoops > m_CurAnim.loopCycles) { m_AnimFrame = m_CurAnim.frames.Length - 1; m_CurAnim = null; return; }
				m_AnimFrame = 0;
			}
			ShowFrame();
		}
	}

	void ShowFrame()
	{
		if (m_CurAnim != null && m_CurAnim.frames != null && m_AnimFrame < m_CurAnim.frames.Length) lowerLeftUV = m_CurAnim.frames[m_AnimFrame];
	}

	void Changed() { if (manager != null) manager.Changed(); }

	// this quad's four corners into the manager's mesh arrays (a hidden sprite collapses to a point)
	internal void CopyTo(Vector3[] v, Vector2[] uv, Color[] c, int at)
	{
		for (int i = 0; i < 4; i++) v[at + i] = m_Hidden ? Vector3.zero : m_Vertices[i];
		uv[at] = m_LowerLeftUV;
		uv[at + 1] = m_LowerLeftUV + new Vector2(0, m_UVDimensions.y);
		uv[at + 2] = m_LowerLeftUV + m_UVDimensions;
		uv[at + 3] = m_LowerLeftUV + new Vector2(m_UVDimensions.x, 0);
		Color c3 = m_Color, c4 = m_Color;
		c3.a *= av3;
		c4.a *= av4;
		c[at] = c[at + 1] = m_Color;
		c[at + 2] = c3;
		c[at + 3] = c4;
	}
}
