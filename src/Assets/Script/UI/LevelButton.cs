/*
 * Draws a button sprite that can carry a level label made of a number sprite and a fixed word
 * sprite, and tracks its hit rectangle and pressed state. AddText creates the label sprites.
 * Position, alpha, hidden, colour and layering then apply to the button and to whichever label
 * sprites exist.
 */
using UnityEngine;

public class LevelButton {
	private SpriteManager	m_Spm;
	private GameObject		m_Go;
	private Sprite			m_Button;
	private Sprite			m_Level;
	private Sprite			m_Text;
	private Rect			m_Rect;
	private bool			m_Push;
	private Vector3			m_Pos;
	private bool			m_Enabled;
	private int				m_Num;
	private float			m_Height;
	//コンストラクタ
	public	LevelButton(SpriteManager sp, GameObject go, int width, int height, int texu, int texv)
	{
		m_Spm = sp;
		m_Go = go;
		m_Button = m_Spm.AddSpriteBB( m_Go, width, height, texu, texv, width, height, false);
		m_Pos = Vector3.zero;
		// Centred on the origin until position is set; the position setter keeps reusing this
		// width.
		m_Rect  =new Rect(m_Pos.x-width/2,m_Pos.y-height/2,width,height);
		m_Height = height;
		m_Push = false;
		m_Enabled = true;
		m_Spm.MoveToFront(m_Button);
	}
	
	public void AddText(int lv)
	{
		m_Num = lv;
		// Each level has a 24-wide cell starting at u=144, so level 1 uses 144 and level 3 uses
		// 192; Down and Up switch v between 32 and 0 for the same cell.
		m_Text = m_Spm.AddSpriteBB( m_Go, 24,32 , 144+((m_Num-1)*24),  0, 24, 32, false);
		m_Level = m_Spm.AddSpriteBB( m_Go, 72,32 , 384, 0, 72, 32, false);
		m_Spm.MoveInfrontOf(m_Text, m_Button);
		m_Spm.MoveInfrontOf(m_Level, m_Button);
		// Reapplies the current position so the new sprites are placed beside the button.
		position = m_Pos;
	}
	
	//押されている時
	public void Down()
	{
		if (m_Text!=null) { m_Text.lowerLeftUV = m_Spm.PixelCoordToUVCoord(144+((m_Num-1)*24), 32); }
		if (m_Level!=null) { m_Level.lowerLeftUV = m_Spm.PixelCoordToUVCoord(384, 32); }
		m_Push = true;
	}
	//押されてない時
	public void Up()
	{
		if (m_Text!=null) { m_Text.lowerLeftUV = m_Spm.PixelCoordToUVCoord(144+((m_Num-1)*24), 0); }
		if (m_Level!=null) { m_Level.lowerLeftUV = m_Spm.PixelCoordToUVCoord(384, 0); }
		m_Push = false;
	}
	
	//削除
	public void Remove()
	{
		m_Spm.RemoveSprite(m_Button);
		if (m_Text!=null) { m_Spm.RemoveSprite(m_Text); }
		if (m_Level!=null) { m_Spm.RemoveSprite(m_Level); }
	}
	
	public void MoveToFront()
	{
		m_Spm.MoveToFront(m_Button);
		if (m_Text!=null) { m_Spm.MoveInfrontOf(m_Text, m_Button); }
		if (m_Level!=null) { m_Spm.MoveInfrontOf(m_Level, m_Button); }
	}
	
	
	//座標のセット
	public Vector3 position
	{
		set {
			m_Pos = value;
			m_Button.clientTransform.position = m_Pos;
			m_Button.Transform();
			if (m_Text!=null) { m_Text.clientTransform.position = m_Pos + new Vector3(45, 4); ;m_Text.Transform(); }
			if (m_Level!=null) { m_Level.clientTransform.position = m_Pos + new Vector3(-4, 4); ; m_Level.Transform(); }
			// Keeps the constructor's width and adds 8 to the height on the larger-y side: height
			// 40 at y 100 gives y 80..128.
			m_Rect = new Rect(m_Pos.x - m_Rect.width/2f,m_Pos.y - m_Height/2f,m_Rect.width,m_Height + 8f);
		}
		get { return m_Pos; }
	}
	public void SetColor(Color color)
	{
		m_Button.SetColor(color);
		if (m_Text!=null) { m_Text.SetColor(color); }
		if (m_Level!=null) { m_Level.SetColor(color); }
	}
	public bool enabled
	{
		get { return m_Enabled; }
		set { m_Enabled = value; }
	}
	public Rect rect
	{
		get { 
			if (m_Enabled) 
				return m_Rect; 
			else 
				return new Rect(99999,99999,1,1); } // 押されない位置に移動
	}
	public bool push
	{
		get { return m_Push; }
		set { m_Push = value; }
	}
	//透明度
	public float alpha
	{
		get { return m_Button.alpha; }
		set { 
			m_Button.alpha = value; 
			if (m_Text!=null) { m_Text.alpha = value; }
			if (m_Level!=null) { m_Level.alpha = value; }
		}
	}
	//表示隠し
	public bool hidden
	{
		get { return m_Button.hidden; }
		set { 
			m_Button.hidden = value; 
			if (m_Text!=null) { m_Text.hidden = value; }
			if (m_Level!=null) { m_Level.hidden = value; }
			if (value==false)
			{
				if (m_Text != null) { m_Spm.MoveInfrontOf(m_Text, m_Button); }
				if (m_Level != null) { m_Spm.MoveInfrontOf(m_Level, m_Button); }
			}
			
			// Showing re-layers the labels over the button and reapplies position; hidden is read
			// back from m_Button, so hiding also disables hits through rect.
			if (value==false) { position = m_Pos; }
			enabled = !hidden;
		}
	}
}
