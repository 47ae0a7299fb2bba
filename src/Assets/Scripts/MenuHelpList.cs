/*
 * Draws one touchable list row: a 320x32 plate built from nine sprites, plus a text object of
 * which only the TextLevel label is shown. The position setter lays out the sprites, the touch
 * rect and the label together, and Down and Up swap the atlas UVs for a pressed or normal look
 * while tracking push. The alpha and hidden setters apply to all nine sprites and the label at
 * once. Remove frees the sprites and destroys the text objects, after which the row must not be
 * used.
 */
using UnityEngine;

/*
 	メニューリスト 
*/

public class MenuHelpList
{
	private SpriteManager	m_Spm ;
	private GameObject		m_Go ;

	private Sprite[]		m_Plate ;
	private	Transform		m_GUIText ;
	private	Transform		m_GUITextDate ;
	private	Transform		m_GUITextTime ;
	private	Transform		m_GUITextLevel ;
	private	Transform		m_GUITextLoc ;
	private	int				m_ID ;

	private int				m_PlateWidth = 320 ;
	private int				m_PlateHeight = 32 ;

	private Rect			m_Rect = new Rect() ;
	private bool			m_Push = false ;
	private Color			m_TextColor ;
	private float			m_Alpha ;
	private Vector3			m_Pos = new Vector3() ;
	
	//==========================================================
	public MenuHelpList( SpriteManager sp , GameObject go , Transform textObject )
	{
		// Expects children named TextDate, TextLevel, TextTime and TextLoc; if one is missing,
		// FindChild returns null and the next line throws.
		m_Spm = sp ;
		m_Go = go ;

		m_GUIText = textObject ;
		{
			// 日付の表示Off
			m_GUITextDate = m_GUIText.FindChild( "TextDate" ) ;
			m_GUITextDate.GetComponent<GUIText>().enabled = false ;
		}
		{
			// 名前 
			m_GUITextLevel = m_GUIText.FindChild( "TextLevel" ) ;
			m_GUITextLevel.localScale = GameScreen.GetGUITextScale() ;
			m_GUITextLevel.transform.position = new Vector3( GameScreen.GetGUITextY(80) -0.5f, GameScreen.GetGUITextY(-4) -0.5f , 0 ) ;
			m_GUITextLevel.GetComponent<GUIText>().anchor = TextAnchor.UpperCenter ;
		}
		{
			// 時刻の表示Off
			m_GUITextTime = m_GUIText.FindChild( "TextTime" ) ;
			m_GUITextTime.GetComponent<GUIText>().enabled = false ;
		}
		{
			// 場所の表示Off
			m_GUITextLoc = m_GUIText.FindChild( "TextLoc" ) ;
			m_GUITextLoc.GetComponent<GUIText>().enabled = false ;
		}

		// Nine-slice layout, rows top to bottom: 16x16 corners, edges stretched from 2-pixel
		// strips, and a centre stretched to (320-32)x(32-32), so at height 32 the middle row has
		// zero height.
		m_Plate = new Sprite[9] ;
		m_Plate[0] = m_Spm.AddSpriteBB( m_Go ,             16 ,                16 , 60 , 364 , 16 , 16 , false ) ;
		m_Plate[1] = m_Spm.AddSpriteBB( m_Go , m_PlateWidth-32 ,                16 , 76 , 364 ,  2 , 16 , false ) ;
		m_Plate[2] = m_Spm.AddSpriteBB( m_Go ,             16 ,                16 , 78 , 364 , 16 , 16 , false ) ;
		m_Plate[3] = m_Spm.AddSpriteBB( m_Go ,             16 , m_PlateHeight-32 , 60 , 380 , 16 ,  2 , false ) ;
		m_Plate[4] = m_Spm.AddSpriteBB( m_Go , m_PlateWidth-32 , m_PlateHeight-32 , 76 , 380 ,  2 ,  2 , false ) ;
		m_Plate[5] = m_Spm.AddSpriteBB( m_Go ,             16 , m_PlateHeight-32 , 78 , 380 , 16 ,  2 , false ) ;
		m_Plate[6] = m_Spm.AddSpriteBB( m_Go ,             16 ,                16 , 60 , 382 , 16 , 16 , false ) ;
		m_Plate[7] = m_Spm.AddSpriteBB( m_Go , m_PlateWidth-32 ,                16 , 76 , 382 ,  2 , 16 , false ) ;
		m_Plate[8] = m_Spm.AddSpriteBB( m_Go ,             16 ,                16 , 78 , 382 , 16 , 16 , false ) ;

		m_Pos = Vector3.zero ;
		m_TextColor = Color.white ;
		m_Alpha = 1 ;
		m_Rect = new Rect() ;
		m_Push = false ;
		m_ID = 0 ;
	}

	//==========================================================
	// 表示文字セット
	public void SetGUIText( int id , string str )
	{
		// The id is only stored, for GetID.
		m_ID = id ;
		m_GUITextLevel.GetComponent<GUIText>().text = str ;
	}

	//==========================================================
	// タッチ状態セット
	public void Down()
	{
		// Same nine-slice layout taken 34 pixels further right in the atlas (94 instead of 60) for
		// the pressed look.
		m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 94 , 364 ) ;
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110 , 364 ) ;
		m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112 , 364 ) ;
		m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 94 , 380 ) ;
		m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110 , 380 ) ;
		m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112 , 380 ) ;
		m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 94 , 382 ) ;
		m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110 , 382 ) ;
		m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112 , 382 ) ;

		m_Push = true ;		
	}

	//==========================================================
	// タッチ状態セット
	public void Up()
	{
		// Restores the normal atlas region used in the constructor.
		m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 60 , 364 ) ;
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 76 , 364 ) ;
		m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 78 , 364 ) ;
		m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 60 , 380 ) ;
		m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 76 , 380 ) ;
		m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 78 , 380 ) ;
		m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 60 , 382 ) ;
		m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 76 , 382 ) ;
		m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord( 78 , 382 ) ;

		m_Push = false ;		
	}
	
	//==========================================================
	// リスト削除
	public void Remove()
	{
		// スプライト削除
		for( int j=0 ; j<9 ; j++ )
		{
			// After this the sprites are gone, so position, alpha and hidden must not be called
			// again.
			m_Spm.RemoveSprite( m_Plate[j] ) ;
		}

		// テキスト削除
		GameObject.Destroy( m_GUITextDate.gameObject );
		GameObject.Destroy( m_GUITextTime.gameObject );
		GameObject.Destroy( m_GUITextLevel.gameObject );
		GameObject.Destroy( m_GUITextLoc.gameObject );
		GameObject.Destroy( m_GUIText.gameObject );
	}

	//==========================================================
	// 位置
	public Vector3 position
	{
		get
		{
			return m_Pos ;
		}
		set
		{
			// m_Pos is the plate centre; with w 288 and h 0 the columns sit at x-152, x, x+152 and
			// the rows at y+8, y, y-8.
			m_Pos = value ;
			int w = m_PlateWidth-32 ;
			int h = m_PlateHeight-32 ;
			m_Plate[0].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +          8 ,  m_PlateHeight/2 -          8 , 0 ) ;
			m_Plate[0].Transform() ;
			m_Plate[1].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w/2 ,  m_PlateHeight/2 -          8 , 0 ) ;
			m_Plate[1].Transform() ;
			m_Plate[2].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w+8 ,  m_PlateHeight/2 -          8 , 0 ) ;
			m_Plate[2].Transform() ;
			m_Plate[3].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +          8 ,  m_PlateHeight/2 -16    -h/2 , 0 ) ;
			m_Plate[3].Transform() ;
			m_Plate[4].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w/2 ,  m_PlateHeight/2 -16    -h/2 , 0 ) ;
			m_Plate[4].Transform() ;
			m_Plate[5].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w+8 ,  m_PlateHeight/2 -16    -h/2 , 0 ) ;
			m_Plate[5].Transform() ;
			m_Plate[6].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +          8 ,  m_PlateHeight/2 -16-h  -8 , 0 ) ;
			m_Plate[6].Transform() ;
			m_Plate[7].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w/2 ,  m_PlateHeight/2 -16-h  -8 , 0 ) ;
			m_Plate[7].Transform() ;
			m_Plate[8].clientTransform.position = m_Pos + new Vector3( -m_PlateWidth/2 +16      +w+8 ,  m_PlateHeight/2 -16-h  -8 , 0 ) ;
			m_Plate[8].Transform() ;

			// Touch rect starts at the lower-left corner, so touches across the full 320x32 plate
			// hit.
			m_Rect = new Rect(
				m_Pos.x - m_PlateWidth /2 ,
				m_Pos.y - m_PlateHeight /2 ,
				m_PlateWidth ,
				m_PlateHeight
			) ;

			// Label placed 12 right of the left edge and 6 below the top, converted to GUIText
			// coordinates.
			m_GUIText.transform.position = new Vector3(
				GameScreen.GetGUITextX( (int)m_Pos.x-m_PlateWidth/2+12 ) ,
				GameScreen.GetGUITextY( (int)m_Pos.y+m_PlateHeight/2- 6 ) ,
				0.0f ) ;
		}
	}

	//==========================================================
	// ボタン用の矩形
	public Rect rect
	{
		get
		{
			return m_Rect ;
		}
	}

	//==========================================================
	// タッチ状態
	public bool push
	{
		get
		{
			return m_Push ;
		}
		set
		{
			m_Push = value ;
		}
	}

	//==========================================================
	// テキストカラー
	public void SetTextColor( Color col )
	{
		m_TextColor = col ;
		// Text alpha is multiplied by the plate alpha so a colour change keeps the current fade.
		Color c = new Color( m_TextColor.r , m_TextColor.g , m_TextColor.b , m_TextColor.a*m_Alpha ) ;
		m_GUITextLevel.GetComponent<GUIText>().material.color = c ;
	}

	//==========================================================
	public float alpha
	{
		get
		{
			return m_Alpha ;
		}
		set
		{
			// Reapplies the stored text colour with the new alpha, so fading keeps the colour set
			// by SetTextColor.
			m_Alpha = value ;
			for( int i=0 ; i<9 ; i++ )
			{
				m_Plate[i].alpha = m_Alpha ;
			}
			Color c = new Color( m_TextColor.r , m_TextColor.g , m_TextColor.b , m_TextColor.a*m_Alpha ) ;
			m_GUITextLevel.GetComponent<GUIText>().material.color = c ;
		}
	}

	//==========================================================
	public bool hidden
	{
		get
		{
			// Reads only sprite 0, since the setter keeps all nine in step.
			return m_Plate[0].hidden ;
		}
		set
		{
			for( int i=0 ; i<9 ; i++ )
			{
				m_Plate[i].hidden = value ;
			}
			// Hiding also disables the label, so hidden rows show no text.
			m_GUITextLevel.GetComponent<GUIText>().enabled = !value ;
		}
	}

	//==========================================================
	// ID
	public int GetID()
	{
		return m_ID ;
	}



}
