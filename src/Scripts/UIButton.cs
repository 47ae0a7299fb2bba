/*
 * Wraps one sprite, plus an optional text sprite, as a touchable button whose hit rectangle is
 * centred on its position. Update polls UITouch against that rectangle each frame. On press and
 * release it swaps the sprite's atlas UV between the normal and active coordinates, and IsPush
 * reports a release inside the rectangle. Visibility, dimming and position are applied to both
 * sprites together, with the text sprite placed at m_TextOffset from the button.
 */
using UnityEngine;

/// <summary>
/// UIƒ{ƒ^ƒ“
/// </summary>
public class UIButton {
  SpriteManager	m_Spm;

  GameObject	m_Go;
  Sprite		m_Button;
  Sprite		m_Text;

  Rect			m_Rect;
  
  bool			m_Push;
  
  Vector3		m_Pos;
  Vector3		m_TextOffset;

  /// <summary>
  /// Atlas pixel coordinates for the released look; m_ActUV holds the ones used while pressed or
  /// selected.
  /// </summary>
  Vector2		m_UV;
  Vector2		m_ActUV;
	
  bool			m_Enabled;
  /// <summary>
  /// The shown alpha is m_Alpha times m_EnAlpha, so Off can dim the button without losing the alpha
  /// callers set.
  /// </summary>
  float			m_Alpha;
  float			m_EnAlpha;

  UITouch.Status	m_UIStatus;
  bool			m_PushPrev;

  public UIButton( SpriteManager sp, GameObject go, int width, int height, int texu, int texv  ) {
    m_Spm = sp;
    m_Go = go;
    m_Button = m_Spm.AddSpriteBB( m_Go, width, height, texu, texv, width, height, false );

    m_Pos = Vector3.zero;
    m_TextOffset = Vector3.zero;
	
    // This halves in integers, so a width of 35 puts the left edge 17 pixels from the centre;
    // SetRect later halves in float.
    m_Rect = new Rect( m_Pos.x - width/2 , m_Pos.y - height/2 , width , height );
	
    m_Push = false;
    m_Enabled = true;
    m_Alpha = 1f;
    m_EnAlpha = 1f;
    
    m_UV = m_ActUV = new Vector2( texu, texv );

    m_Spm.MoveToFront( m_Button );
  }

  /// <summary>
  /// Works like the other constructor, except that the atlas region size texw by texh can differ
  /// from the on-screen size.
  /// </summary>
  public UIButton( SpriteManager sp, GameObject go, int width, int height, int texu, int texv, int texw, int texh  ) {
    m_Spm = sp;
    m_Go = go;
    m_Button = m_Spm.AddSpriteBB( m_Go, width, height, texu, texv, texw, texh, false );

    m_Pos = Vector3.zero;
    m_TextOffset = Vector3.zero;
	
    m_Rect = new Rect( m_Pos.x - width/2 , m_Pos.y - height/2 , width , height );
	
    m_Push = false;
    m_Enabled = true;
    m_Alpha = 1f;
    m_EnAlpha = 1f;
    
    m_UV = m_ActUV = new Vector2( texu, texv );

    m_Spm.MoveToFront( m_Button );
  }

  public void AddText( int width, int height, int texu, int texv ) {
    m_Text = m_Spm.AddSpriteBB( m_Go, width, height, texu, texv, width, height, false );
    m_Spm.MoveInfrontOf( m_Text, m_Button );
  }
	
  public void ChengeText( int texu, int texv ) {
    m_Text.lowerLeftUV = m_Spm.PixelCoordToUVCoord( texu, texv );
  }
	
  public void ActiveUV( int texu, int texv ) {
    // Only the pressed coordinates change here, while lowerLeftUV resets both sets to the same
    // point.
    m_ActUV = new Vector2( texu, texv );
  }

  public void Reverse() {
    m_Button.SetSizeXY( -m_Button.width, m_Button.height );
  }

  public void lowerLeftUV( int texu, int texv ) {
    m_Button.lowerLeftUV = m_Spm.PixelCoordToUVCoord( texu, texv );
    m_UV = m_ActUV = new Vector2( texu, texv );
  }

  public void uvDimensions( Vector2 vec ) {
    m_Button.uvDimensions = vec;
  }
	
  public void On() {
    m_EnAlpha = 1f;
    alpha = m_Alpha;
    m_Enabled = true;
  }

  public void Off() {
    // At alpha 1 the button now shows at 0.3. Running the alpha setter again applies the new
    // factor.
    m_EnAlpha = 0.3f;
    alpha = m_Alpha;
    m_Enabled = false;
  }
	
  public void Down() {
    m_Button.lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_ActUV.x, (int)m_ActUV.y );
    m_Push = true;
  }
	
  public void Up() {
    m_Button.lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_UV.x, (int)m_UV.y );
    m_Push = false;
  }
	
  /// <summary>
  /// Swaps the look like Down and Up but leaves m_Push as it is, so the touch state does not
  /// change.
  /// </summary>
  public void Select( bool val ) {
    if( val ) {
      m_Button.lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_ActUV.x, (int)m_ActUV.y );
    } else {
      m_Button.lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_UV.x, (int)m_UV.y );
    }
  }

  public void SetColor( Color color ) {
    m_Button.SetColor( color );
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
    // Recentres the rectangle on m_Pos and keeps its size, so RectExp changes only the hit area,
    // not the sprites.
    m_Rect = new Rect( m_Pos.x - m_Rect.width/2f, m_Pos.y - m_Rect.height/2f, m_Rect.width, m_Rect.height );
  }

  public void Remove() {
    m_Spm.RemoveSprite( m_Button );
    if( m_Text != null ) {
      m_Spm.RemoveSprite( m_Text );
    }
  }
	
  public void MoveToFront() {
    // The button comes first and the text second, so the text ends up in front.
    m_Spm.MoveToFront( m_Button );
    if( m_Text != null ) {
      m_Spm.MoveToFront( m_Text );
    }
  }

  public Vector3 position {
    get { return m_Pos; }
    set {
      m_Pos = value;
		
      m_Button.clientTransform.position = m_Pos;
      m_Button.Transform();
		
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
      // While disabled, callers get a 1 by 1 rectangle at 99999,99999 instead of the real bounds.
      if( m_Enabled ) {
	return m_Rect;
      } else {
	return new Rect( 99999f,99999f, 1f,1f );
      }
			
    }
  }
	
  public bool push {
    get { return m_Push; }
    set { m_Push = value; }
  }

  public float alpha {
    get { return m_Alpha; }
    set {
      m_Alpha = value;
      m_Button.alpha = m_Alpha * m_EnAlpha;;
      if( m_Text != null ) {
	m_Text.alpha = m_Alpha * m_EnAlpha;;
      }
    }
  }
	
  public bool hidden {
    get {
      return m_Button.hidden;
    }
    set {
      m_Button.hidden = value;
      if( m_Text != null ) {
	m_Text.hidden = value;
      }
      // Applying the position again transforms the sprites once they become visible.
      if( !value ) {
	position = m_Pos;
      }
      // This reads back the button's hidden flag, so showing the button enables it and hiding it
      // disables it.
      enabled = !hidden;
    }
  }

  public void Update() {
    // A hidden button clears both push flags, so no press carries over to the next time it is
    // shown.
    if( m_Button.hidden ) {
      m_PushPrev  = m_Push = false;
      return;
    }
    m_PushPrev = m_Push;
    // The status is stored so that IsPush can test it after this call.
    m_UIStatus = UITouch.Check( m_Rect );
      
    if( m_UIStatus == UITouch.Status.eDown ) {
      Down();
    } else if( IsDown() && m_UIStatus == UITouch.Status.eUp ) {
      Up();
    } else if( IsDown() && m_UIStatus == UITouch.Status.eOut ) {
      Up();
    }
  }
  public bool IsDown() {
    return m_Push;
  }
  public bool IsPush() {
    // True only on the frame where a press ends with eUp, meaning m_PushPrev was true and m_Push
    // is now false. Call it after Update in the same frame.
    return m_PushPrev && !m_Push && m_UIStatus == UITouch.Status.eUp;
  }
}
