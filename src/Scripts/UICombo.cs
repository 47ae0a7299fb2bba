/*
 * Shows a combo counter as up to four digit sprites placed left of a label sprite, driven once per
 * frame by Update with the current combo. Four countdown timers share the state: a short scale
 * pulse when the count changes, a display time, a slide-out time whose end hides all sprites, and
 * a show time. SetPosition rebuilds the layout from m_ComboCnt and those timers whenever the
 * counter is on screen.
 */
using UnityEngine;

public class UICombo {
  private const int		NUM_W					= 16;
  private const int		NUM_H					= 22;
  private const float		NUM_SCALE				= 1.2f;
  private const int		HIT_W					= 31;
  private const int		HIT_H					= 24;
  /// <summary>
  /// Digit glyphs sit side by side from this point, NUM_W apart, so digit 7 is read at x
  /// 130+16*7=242.
  /// </summary>
  Vector2			NUM_UV					= new Vector2( 130, 208 ); 
  Vector2			HIT_UV					= new Vector2( 476, 176 );
  Vector2			COMBO_POS_R				= new Vector2( GameScreen.Width/2-100, GameScreen.Height/2-80 );
  const float		COMBO_DISP_SLIDE		= 300f;
  const float		COMBO_DISP_TIME			= 1.5f;		// 表示時間
  const float		COMBO_SHOW_TIME			= 0f;
  const float		COMBO_HIDE_TIME			= 0.2f;
  const float		SCALE_TIME				= 0.1f;
  const float		SCALE_MAX				= 2f;
  const float		SLIDE_OFFS				= 5f;

  GameObject		m_go;
  SpriteManager		m_spriteManager;
  Sprite[]			m_Sprits;
  float				m_ComboDispTimer;
  float				m_ComboShowTimer;
  float				m_ComboHideTimer;
  int				m_ComboCnt;
  float				m_Scale;
  float				m_ScaleTimer;

  /// <summary>
  /// Indices 0 to 3 are the digit sprites and 4 is the label; Max sizes the array.
  /// </summary>
  private enum eCombo {
    Hit1 = 0,
    Hit10,
    Hit100,
    Hit1000,
    Hit,
    Max,
  }
	
  public UICombo( GameObject obj ) {
    m_go = obj;
    Init();
  }
	
  private void Init() {
    m_spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		
    m_Sprits = new Sprite[(int)eCombo.Max];

    //ヒットの座標
    m_Sprits[(int)eCombo.Hit] = m_spriteManager.AddSpriteBB( m_go,
							     HIT_W, HIT_H, (int)HIT_UV.x, (int)HIT_UV.y, HIT_W, HIT_H, false );
		

    //表示桁数分の数字を作る
    for( int i=(int)eCombo.Hit1;i<=(int)eCombo.Hit1000;i++ ) {
      m_Sprits[i] = m_spriteManager.AddSpriteBB( m_go,
						 NUM_W, NUM_H, (int)NUM_UV.x, (int)NUM_UV.y, NUM_W, NUM_H, false );
    }
    // All five sprites start hidden until Show is called.
    Disp( false );
  }
	
  public void Update( int combo ) {
    //スケールさせるタイマー処理
    if( m_ScaleTimer > 0f ) {
      m_ScaleTimer -= Frame.deltaSec;
      if( m_ScaleTimer < 0f ) {
	m_ScaleTimer = 0f;
      }
    }
    //表示を出すウェイト
    if( m_ComboShowTimer > 0f ) {
      m_ComboShowTimer -= Frame.deltaSec;
      if( m_ComboShowTimer < 0f ) {
	m_ComboShowTimer = 0f;
      }
    }
    //表示を消すウェイト
    if( m_ComboHideTimer > 0f ) {
      m_ComboHideTimer -= Frame.deltaSec;
      if( m_ComboHideTimer < 0f ) {
	m_ComboHideTimer = 0f;
	Disp( false );
      }
    }
    //表示タイマー
    if( m_ComboDispTimer > 0f ) {
      m_ComboDispTimer -= Frame.deltaSec;
      // When the display time runs out, the slide-out starts instead of the sprites hiding at
      // once.
      if( m_ComboDispTimer <= 0f ) {
	Hide();
      }
    }
		
    //もしコンボが増えていたら
    if( m_ComboCnt != combo ) {
      // Update shows the counter when the combo reaches exactly 2, or when it rises again during
      // the slide-out, which Show then cancels. Update never shows it for 0 or 1.
      if( combo == 2 || ( combo > 2 && m_ComboHideTimer > 0f ) ) {
	Show();
      }
      if( combo >= 2 ) {
	// Any change to a value of 2 or more restarts the pulse and the full 1.5 second display.
	m_ScaleTimer = SCALE_TIME;
	//表示時間のタイマーをセット
	m_ComboDispTimer = COMBO_DISP_TIME;
      }
    }
		
    //表示するカウンタをセットする
    if( m_ComboDispTimer > 0f || m_ComboShowTimer > 0f ) {
      // While the counter is shown, only values of 2 or more are copied. A drop to 0 or 1
      // therefore keeps the last number up until it slides away.
      if( combo >= 2 ) {
	m_ComboCnt = combo;
      }
      if( m_ComboCnt >= 2 ) {
	SetPosition();
      }
    } else if( m_ComboHideTimer > 0f ) {
      SetPosition();
    } else {
      // When nothing is shown the count simply tracks the input, so the next change is detected
      // against it.
      m_ComboCnt = combo;
    }
  }
	
  private void SetPosition() {
    int					seta;
    int[]				digit = new int[4];
    MathFunc.CalcDigits( m_ComboCnt, out seta, ref digit );
    int					MAX_SPRITE_NUM = 0;
    //使用するスプライトの判定
    switch( seta ) {
    case 2:
      MAX_SPRITE_NUM = 1;
      break;
    case 3:
      MAX_SPRITE_NUM = 2;
      break;
    case 4:
      MAX_SPRITE_NUM = 3;
      break;
    }
		
    //スケール処理のリピート待ち
    m_Scale = Mathf.Lerp( 1f, SCALE_MAX, m_ScaleTimer / SCALE_TIME );
    Vector2				pos = COMBO_POS_R;
    //コンボ表示が消える時の処理
    if( m_ComboHideTimer > 0f ) {
      // With 0.2 seconds left, val is 0, and at the end it is 1, so the counter slides up to 300
      // units right as it hides.
      float				val = Mathf.Lerp( 1f, 0f, m_ComboHideTimer / COMBO_HIDE_TIME );
      pos.x += COMBO_DISP_SLIDE*val;
    } else if( m_ComboShowTimer > 0f ) {
      float				val = Mathf.Lerp( 0f, 1f, m_ComboShowTimer / COMBO_SHOW_TIME );
      pos.x += COMBO_DISP_SLIDE*val;
      m_Scale = 1f;
    }
    //使わないスプライトの数字を0にする
    for( int i=(int)eCombo.Hit1000;i>MAX_SPRITE_NUM;i-- ) {
      m_Sprits[i].SetSizeXY( 0f, 0f );
    }
    for( int i=MAX_SPRITE_NUM;i>=(int)eCombo.Hit1;i-- ) {
      int			space = -3;
      // Each digit is 19.2 wide and steps 16.2 times the scale, placed left of the label, with the
      // highest index furthest left. For two digits at scale 1, index 1 gets x -31-16.2-8.1=-55.3
      // and index 0 gets -31-8.1=-39.1.
      Vector2			offset = new Vector2( -HIT_W -((seta-1)*(NUM_W*NUM_SCALE+space)*m_Scale)-((NUM_W*NUM_SCALE+space)*m_Scale)/2, (NUM_H*NUM_SCALE*m_Scale)/2 );
      m_Sprits[i].SetSizeXY( NUM_W*NUM_SCALE*m_Scale, -NUM_H*NUM_SCALE*m_Scale );
      m_Sprits[i].lowerLeftUV = m_spriteManager.PixelCoordToUVCoord( (int)(NUM_UV.x+NUM_W*digit[i]), (int)NUM_UV.y );
      m_Sprits[i].clientTransform.position = pos+offset;
      m_Sprits[i].clientTransform.rotation = Quaternion.identity;
      m_Sprits[i].Transform();
      seta--;
    }
    float		offsval = m_Scale*SLIDE_OFFS;
    int			hitSpace = -6;
    // The label moves with the pulse: x is -21+5*scale, which gives -11 at scale 2 and -16 at
    // scale 1.
    Vector2		hitOffset = new Vector2( hitSpace-15+offsval, 12 );
    m_Sprits[(int)eCombo.Hit].clientTransform.position = pos+hitOffset;
    m_Sprits[(int)eCombo.Hit].clientTransform.rotation = Quaternion.identity;
    m_Sprits[(int)eCombo.Hit].Transform();
  }
	
  public void Clear() {
    Disp( false );
    // The scale timer is not reset here.
    m_ComboDispTimer = m_ComboShowTimer = m_ComboHideTimer = 0f;
    m_ComboCnt = 0;
  }
  public void Show() {
    Disp( true );
    //スライドさせるウェイトを入れる
    m_ComboShowTimer = COMBO_SHOW_TIME;
    // Zeroing the hide timer stops a slide-out that is in progress.
    m_ComboHideTimer = 0f;
  }
  public void Hide() {
    //スライドさせるウェイトを入れる
    m_ComboHideTimer = COMBO_HIDE_TIME;
  }
	
  public void Disp( bool flg ) {
    if( flg ) {
      // The range includes Hit, so the label is shown and hidden together with the digits.
      for( int i=(int)eCombo.Hit1;i<=(int)eCombo.Hit;i++ ) {
	m_spriteManager.ShowSprite( m_Sprits[i] );
      }
      SetPosition();
    } else {
      for( int i=(int)eCombo.Hit1;i<=(int)eCombo.Hit;i++ ) {
	m_spriteManager.HideSprite( m_Sprits[i] );
      }
    }
  }
}
