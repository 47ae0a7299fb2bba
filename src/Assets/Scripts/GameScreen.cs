/*
 * Works out a fixed virtual UI resolution from the device screen once, in Awake, and keeps it in
 * static fields that the static conversion helpers read. Awake must therefore run before any
 * helper is used; until then every value is zero. The screen is always treated as landscape. The
 * virtual height starts at BASE_HEIGHT and grows when the width would fall short of BASE_WIDTH. A
 * header offset is added only when the BBGree object reports a login.
 */
using UnityEngine;

public class GameScreen : MonoBehaviour
{
    public const int BASE_WIDTH = 480;
    public const int BASE_HEIGHT = 320;
    public const int HEADER_HEIGHT = 30;

    private static float m_Scale	= 0;
    private static float m_Aspect	= 0;
    private static int m_Width		= 0;
    private static int m_Height		= 0;
    private static int m_Header		= 0;		// ヘッダー表示分ずらす（縦）

    private static int m_OrigWidth	= 0;		// 本来の解像度
    private static int m_OrigHeight = 0;		
    private static int m_Size		= 0;		// GameView のレイヤー用サイズ

    private BBGreeObject m_BBGree = null;
    
    #region プロパティ

    public static int Width
    {
        get { return m_Width; }
    }

    public static int Height
    {
        get { return m_Height; }
    }

    public static float Aspect
    {
        get { return m_Aspect; }
    }

    public static int Size
    {
        get { return m_Size; }
    }

    public static int Header
    {
        get { return m_Header; }
    }
        

    #endregion

    #region ライフサイクル

    /** 
     * 一ゲーム画面情報を準備
     * あまりパフォーマンスはよくないかも 
     */
    void Awake()
    {
        int header = 0;
        
        int wd = Screen.width;
        int ht = Screen.height;
        
        // 縦横入れ替え
        if( Screen.width < Screen.height)
        {
            wd = Screen.height;
            ht = Screen.width;
        }
        
        m_BBGree = BBGreeObject.Instance;
        if( m_BBGree != null && m_BBGree.IsLogin() )
        {
	        // ヘッダ分と調整（ログイン済み）
	        // Windows なら、縦 = 解像度 となるので注意。
	        if( ht < BASE_WIDTH )
	        {
	            header = HEADER_HEIGHT;      
	        }
	        else if( ht >= BASE_WIDTH && ht < 640 )
	        {
	            header = 45;
	        }
	        else
	        {
	            header = 60;
	        }
    	}
        
        m_OrigWidth = wd;
        m_OrigHeight = ht;

        // 比率
        m_Aspect = ((float)wd / (float)ht);
        
        // 幅の自動計算 
        m_Height = BASE_HEIGHT;
        // For 960x640 the aspect is 1.5 and the width is 480, so the first branch below is taken,
        // with Size 160 and scale 2.
        m_Width = (int)(m_Height * m_Aspect);
        
        // 計算式
        // ((エディタ上縦のサイズ - (メニューバー + タブ + ステータスバー)) / デバイスサイズ）　
        m_Scale = (((float) ht) / (float)m_Height);
        
        // 幅が BASE_WIDTH に満たない際には高さを基準に再計算する
        if(m_Width >= BASE_WIDTH )
        {
            m_Size = 160;
        }    
        else
        {
	        // The height is rescaled so the width comes out near 480. For 1024x768 the first width
	        // is 426; the height then becomes 360, the width 480, the scale 768/360 and the Size
	        // 180.
	        m_Height = (int) ((float) ht / (float)wd * 480);
	        m_Width = (int)(m_Height * m_Aspect);
	        
	        // 計算式
	        // ((エディタ上縦のサイズ - (メニューバー + タブ + ステータスバー)) / デバイスサイズ）
	        m_Scale = (((float)ht) / (float)m_Height);
 
            float f = (float)ht/(float)wd;
            f = f * 480;
            f = f / 2f;
            m_Size = (int)(f);          
        }       

        // ヘッダー分ずらす
        m_Header = (header * m_Height) / ht;
    }
    #endregion
    
    #region 実装
    /// <summary>
    /// Maps a pixel position to virtual coordinates centred on the screen, so (480,320) on a
    /// 960x640 screen becomes (0,0).
    /// </summary>
    public static Vector2 ScreenToUI(Vector2 pos)
    {
        // 比率変換。 
        Vector2 v = new Vector2(pos.x / m_OrigWidth, pos.y / m_OrigHeight);
    
        // ゲーム内解像度に変換
        v = new Vector2(m_Width * v.x - (m_Width/2), m_Height * v.y - (m_Height/2));
        
        return v; 
    }
    
    public static Vector2 VecScreenToUI(Vector2 pos)
    {
        Vector2 v = new Vector2(pos.x / (float) m_OrigWidth, pos.y / (float) m_OrigHeight);
        v = new Vector2(m_Width * v.x, m_Height * v.y);
        
        return v;
    }
    
    /** 最大値を返す */
    public static float ImageScale(int wd, int ht)
    {
        // スケールを求める
        float rx = (float)m_Width / (float)wd;
        float ry = (float)m_Height / (float)ht;
        
        // Returning the larger ratio makes the image cover the whole virtual screen; a 240x100
        // image on 480x320 gives rx 2 and ry 3.2, so 3.2 is returned.
        if( rx < ry )
        {
            return ry;
        }
        return rx;
    }

    #endregion
    #region クライアント実装

    public static float GetGUITextX( int x )
    {
        // Turns a centred x into a 0..1 fraction of the virtual width, so 0 gives 0.5.
        return (GameScreen.m_Width/ 2f + x) / GameScreen.m_Width;
    }
    
    public static float GetGUITextY( int y )
    {
        return (GameScreen.m_Height / 2f + y) / GameScreen.m_Height;
    }

    public static Vector3 GetGUITextScale()
    {
        return new Vector3( (200f / GameScreen.m_OrigWidth ) * m_Scale,  ( 200f / GameScreen.m_OrigHeight ) * m_Scale, 1f);
    }
    
    #endregion
}
