/*
 * Pops up a damage number of up to eight digits that counts from 0 up to the value and then clears
 * itself. Activate arms it with a value and a screen position. Update, called each frame, advances
 * m_AnimFrame by Frame.delta and redraws the digits only when the shown number changes. It clears
 * the popup once the frame count reaches 25.
 */
using UnityEngine;

public class UIDamage {
  const int		NUM_W					= 16;
  const int		NUM_H					= 16;
  Vector2		NUM_UV					= new Vector2( 16*2, 496 );
  Vector2		m_DispPos				= Vector2.zero;
  const int		NUMBER_OF_DIGITS		= 8;
  const int		MAX_COUNTUP_FRAME		= 7;
  const int		MAX_ANIMATION_FRAME		= 25;

  GameObject	m_go;
  SpriteManager	m_spriteManager;
  Sprite[]		m_Sprits;
  /// <summary>
  /// A value of -1 means inactive, which is what IsActive tests.
  /// </summary>
  int			m_Value = -1;
  int			m_CurValue;
  int[]			m_DigitArray = new int[NUMBER_OF_DIGITS];
  float			m_Scale = 1f;

  float			m_AnimFrame;
  int			m_DigitCnt;
  
  bool			m_bDisp;

  public UIDamage( GameObject obj ) {
    m_go = obj;
    Init();
  }

  void Init() {
    m_spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
    m_Sprits = new Sprite[NUMBER_OF_DIGITS];
    for( int i = 0;i < NUMBER_OF_DIGITS;i++ ) {
      m_Sprits[i] = m_spriteManager.AddSpriteBB( m_go,
						 NUM_W, NUM_H, (int)NUM_UV.x, (int)NUM_UV.y, NUM_W, NUM_H, false );
    }
    SetColor( new Color(1,1,0.25f) );
    m_Value = -1;
    m_CurValue = 0;
    m_AnimFrame = 0;
    m_Scale = 1;
    Disp( false );
  }

  public void Update() {
    if( !IsActive() || !m_bDisp ) {
      return;
    }
    int         calcValue = 0;

    m_AnimFrame += Frame.delta;

    if( m_AnimFrame >= MAX_COUNTUP_FRAME ) {
      calcValue = m_Value;
    } else {
      // This is a truncated lerp: a value of 100 at frame 3.5 of 7 shows 50.
      calcValue = (int)Mathf.Lerp( 0f, (float)m_Value, m_AnimFrame / MAX_COUNTUP_FRAME );
    }

    // Activate sets m_CurValue to -1, so the first update after activation always draws.
    if( calcValue != m_CurValue ) {
      MathFunc.CalcDigits( calcValue, out m_DigitCnt, ref m_DigitArray );
      int max_digit = m_DigitCnt;

      for( int i = m_DigitCnt - 1;i >= 0;i-- ) {
	// Only the sprites for the current digit count are shown; the rest stay hidden from Activate.
	m_spriteManager.ShowSprite( m_Sprits[i] );
	int space = -6;
	// Digits step 10 times the scale to the left of m_DispPos. The first index drawn,
	// m_DigitCnt-1, sits furthest left, and index 0 ends at -5 times the scale, so the number is
	// right-aligned on the position.
	Vector2 offset = new Vector2( -(( max_digit - 1 ) * ( NUM_W + space ) * m_Scale) - (( NUM_W + space ) * m_Scale) / 2,
				      (NUM_H * m_Scale ) / 2 );
	m_Sprits[i].SetSizeXY( NUM_W * m_Scale, -NUM_H * m_Scale );
	m_Sprits[i].lowerLeftUV = m_spriteManager.PixelCoordToUVCoord( (int)( NUM_UV.x + NUM_W * m_DigitArray[i] ), (int)NUM_UV.y );
	m_Sprits[i].clientTransform.position = m_DispPos + offset;
	m_Sprits[i].clientTransform.rotation = Quaternion.identity;
	m_Sprits[i].Transform();
	max_digit--;
      }
      m_CurValue = calcValue;
    }
    if( m_AnimFrame >= MAX_ANIMATION_FRAME ) {
      Clear();
    }
  }

  public void SetColor( Color col ) {
    for( int i = 0;i < NUMBER_OF_DIGITS;i++ ) {
      m_Sprits[i].SetColor( col );
    }
  }

  public void SetScale( float scl ) {
    m_Scale = scl;
  }

  public void Activate( int val, Vector2 dispPos ) {
    Disp( false );
    m_Value = val;
    m_CurValue = -1;
    m_AnimFrame = 0;
    m_DispPos = dispPos;
    m_bDisp = true;

    for( int i = 0;i < NUMBER_OF_DIGITS;i++ ) {
      m_spriteManager.MoveToFront( m_Sprits[i] );
    }

    // Values below 5 skip the count-up and appear at once.
    if( val < 5 ) {
      m_AnimFrame = MAX_COUNTUP_FRAME;
    }
  }

  public bool IsActive() {
    return ( m_Value >= 0 );
  }

  public void Clear() {
    m_Value = -1;
    Disp( false );
  }

  public void Disp( bool flg ) {
    if( flg ) {
      m_bDisp = true;
      // This only flags a redraw; the next Update shows the sprites.
      m_CurValue = -1;
    } else {
      for( int i = 0;i < NUMBER_OF_DIGITS;i++ ) {
	m_spriteManager.HideSprite( m_Sprits[i] );
      }
      m_bDisp = false;
    }
  }
}
