/*
 * Builds a button of any width from three atlas sprites, each 32 high. The left and right caps are
 * 6 pixels wide, and the middle is a 4-pixel strip stretched to width-12. Down, Up and Select
 * switch all three between a pressed and a normal set of strips, and the hit rectangle stays
 * centred on position. An optional text sprite can live in a different SpriteManager, held in
 * m_SpmText, which the later text calls use.
 */
using UnityEngine;

/// <summary>
/// UIƒ{ƒ^ƒ“
/// </summary>
public class UIDeformButton {
	SpriteManager		m_Spm;
	/// <summary>
	/// Starts out the same as m_Spm. Only the AddText overload that takes a SpriteManager changes
	/// it, after which ChengeText, Remove and MoveToFront use that manager for the text.
	/// </summary>
	SpriteManager		m_SpmText;

	GameObject			m_Go;
	Sprite[]			m_Button;
	Sprite				m_Text;

	Rect				m_Rect;
	
	bool				m_Push;
	
	Vector3				m_Pos;
	Vector3				m_TextOffset;
		
	bool				m_Enabled;

	int					m_Width;

	public UIDeformButton( SpriteManager sp, GameObject go, int width ) {
		m_Spm = sp;
		m_SpmText = sp;
		m_Go = go;
		m_Width = width;
		
		m_Button = new Sprite[3];
		m_Button[0] = m_Spm.AddSpriteBB( m_Go, 6, 32, 296, 64, 6, 32, false );
		m_Button[1] = m_Spm.AddSpriteBB( m_Go, m_Width - 12, 32, 302, 64, 4, 32, false );
		m_Button[2] = m_Spm.AddSpriteBB( m_Go, 6, 32, 306, 64, 6, 32, false );

		m_Pos = Vector3.zero;
		m_TextOffset = Vector3.zero;
		
		// m_Width is halved in integers; the height is fixed at 32 and centred.
		m_Rect = new Rect( m_Pos.x - m_Width/2 , m_Pos.y - 16 , m_Width , 32 );
		
		m_Push = false;
		m_Enabled = true;
		
		for( int i=0;i<3;i++ ) {
			m_Spm.MoveToFront( m_Button[i] );
		}
	}

	public void AddText( int width, int height, int texu, int texv ) {
		m_Text = m_Spm.AddSpriteBB( m_Go, width, height, texu, texv, width, height, false );
		// The text is placed in front of the right cap, which is the last sprite created.
		m_Spm.MoveInfrontOf( m_Text, m_Button[2] );
	}

	public void AddText( SpriteManager sp, int width, int height, int texu, int texv ) {
		m_SpmText = sp;
		m_Text = m_SpmText.AddSpriteBB( m_Go, width, height, texu, texv, width, height, false );
		m_SpmText.MoveInfrontOf( m_Text, m_Button[2] );
	}
	
	public void ChengeText( int texu, int texv ) {
		m_Text.lowerLeftUV = m_SpmText.PixelCoordToUVCoord( texu, texv );
	}
	
	public void On() {
		for( int i=0;i<3;i++ ) {
			// Sets the alpha outright, which replaces any value set through the alpha property.
			m_Button[i].alpha = 1f;
		}
		if( m_Text != null ) {
			m_Text.alpha = 1f;
		}
		m_Enabled = true;
	}

	public void Off() {
		for( int i=0;i<3;i++ ) {
			m_Button[i].alpha = .3f;
		}
		if( m_Text != null ) {
			m_Text.alpha = .3f;
		}
		m_Enabled = false;
	}
	
	public void Down() {
		// Each pressed strip sits 16 pixels right of its released one: 296 becomes 312, 302
		// becomes 318, and 306 becomes 322.
		m_Button[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 312, 64);
		m_Button[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 318, 64);
		m_Button[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 322, 64);
		m_Push = true;
	}
	
	public void Up() {
		m_Button[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 296, 64);
		m_Button[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 302, 64);
		m_Button[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 306, 64);
		m_Push = false;
	}
	
	/// <summary>
	/// Changes only the look; m_Push stays as it was.
	/// </summary>
	public void Select( bool val ) {
		if( val ) {
			m_Button[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 312, 64);
			m_Button[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 318, 64);
			m_Button[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 322, 64);
		} else {
			m_Button[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 296, 64);
			m_Button[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 302, 64);
			m_Button[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 306, 64);
		}
	}

	public void SetColor( Color color ) {
		for( int i=0;i<3;i++ ) {
			m_Button[i].SetColor( color );
		}
		if( m_Text != null ) {
			m_Text.SetColor( color );
		}
	}

	public void RectExp( int width, int height ) {
		m_Rect.width = width;
		m_Rect.height = height;
		SetRect(); 
	}

	private void SetRect() {
		m_Rect = new Rect( m_Pos.x - m_Rect.width/2f, m_Pos.y - m_Rect.height/2f, m_Rect.width, m_Rect.height );
	}

	public void Remove() {
		for( int i=0;i<3;i++ ) {
			m_Spm.RemoveSprite( m_Button[i] );
		}
		if( m_Text != null ) {
			m_SpmText.RemoveSprite( m_Text );
		}
	}
	
	public void MoveToFront() {
		for( int i=0;i<3;i++ ) {
			m_Spm.MoveToFront( m_Button[i] );
		}
		if( m_Text != null ) {
			m_SpmText.MoveToFront( m_Text );
		}
	}

	public Vector3 position {
		get { return m_Pos; }
		set {
			m_Pos = value;
		
			// The caps sit m_Width/2-3 from the centre. A width of 100 puts them at ±47, so their
			// 6-pixel outer edges land at ±50 and the 88-wide middle spans ±44.
			m_Button[0].clientTransform.position = m_Pos - new Vector3( m_Width/2 - 3, 0, 0 );
			m_Button[0].Transform();
			
			m_Button[1].clientTransform.position = m_Pos;
			m_Button[1].Transform();

			m_Button[2].clientTransform.position = m_Pos + new Vector3( m_Width/2 - 3, 0, 0 );
			m_Button[2].Transform();

			if( m_Text != null ) {
				m_Text.clientTransform.position = m_Pos + m_TextOffset;
				m_Text.Transform();
			}
			
			SetRect();
		}			
	}
	
	public Vector3 offset {
		set {
			m_TextOffset = value;
			if( m_Text != null ) {
				m_Text.clientTransform.position = m_Pos + m_TextOffset;
				m_Text.Transform();
			}
		}
	}
	
	public bool enabled {
		get { return m_Enabled; }
		set {
			m_Enabled = value;
		}
	}
	
	public Rect rect {
		get {
			if( m_Enabled ) {
				return m_Rect;
			} else {
				// A disabled button reports a 1 by 1 rectangle at 99999,99999.
				return new Rect( 99999f,99999f, 1f,1f );
			}
			
		}
	}
	
	public bool push {
		get { return m_Push; }
		set { m_Push = value; }
	}

	public float alpha {
		// Reads the left cap, since the setter gives all three sprites the same value.
		get { return m_Button[0].alpha; }
		set {
			for( int i=0;i<3;i++ ) {
				m_Button[i].alpha = value;
			}
			if( m_Text != null ) {
				m_Text.alpha = value;
			}
		}
	}
	
	public bool hidden {
		get {
			return m_Button[0].hidden;
		}
		// Unlike UIButton, this setter leaves position and enabled untouched.
		set {
			for( int i=0;i<3;i++ ) {
				m_Button[i].hidden = value;
			}
			if( m_Text != null ) {
				m_Text.hidden = value;
			}
		}
	}
}
