/*
 * Builds one save-slot button for a menu: a nine-piece sprite plate stretched to 325 by 54 pixels,
 * plus four text lines for date, level, play time and location. The constructor finds the text
 * children and creates the plate sprites. SetGUIText fills in the slot's data, and the position
 * setter lays out the plate around a centre point, updating both the hit rectangle and the text
 * root. Down and Up swap the plate's texture region to show the pressed state. The alpha, hidden
 * and SetTextColor members apply one setting to every piece and text line. Remove releases the
 * sprites and destroys the text objects.
 */
using UnityEngine;
 
public class MenuSaveSlot
{
    /// <summary>
    /// The corners are 16 pixels square, so the stretched middle parts are width - 32 = 293 wide
    /// and height - 32 = 22 tall.
    /// </summary>
    int m_PlateWidth = 325;
    int m_PlateHeight = 54;
    
    SpriteManager m_Spm;
    GameObject m_Go;
    /// <summary>
    /// The pieces are stored row by row: 0-2 are the top row, 3-5 the middle row and 6-8 the bottom
    /// row, with the corners at 0, 2, 6 and 8.
    /// </summary>
    Sprite[] m_Plate;
        
    Transform m_GUIText;
    Transform m_GUITextDate;
    Transform m_GUITextTime;
    Transform m_GUITextLevel;
    Transform m_GUITextLoc;

    int m_ID;
    Rect m_Rect;
    bool m_Push;
    Color m_TextColor;
    /// <summary>
    /// This is kept apart from m_TextColor so the text alpha can always be rebuilt as colour alpha
    /// times this value, whichever of the two is set last.
    /// </summary>
    float m_Alpha;
    Vector3 m_Pos;
    
    public MenuSaveSlot(SpriteManager sp , GameObject go, Transform textObject)
    {
        m_Spm = sp;
        m_Go = go;

        m_GUIText = textObject;
        
        //text
        m_GUITextDate = m_GUIText.FindChild("TextDate"); 
        m_GUITextDate.localScale = GameScreen.GetGUITextScale();
        m_GUITextDate.transform.position = new Vector3(0,GameScreen.GetGUITextY(-28) - 0.5f,0);
        m_GUITextLevel = m_GUIText.FindChild("TextLevel"); 
        m_GUITextLevel.localScale = GameScreen.GetGUITextScale();
        m_GUITextLevel.transform.position = new Vector3(0,GameScreen.GetGUITextY(-14) - 0.5f,0);
        m_GUITextTime = m_GUIText.FindChild("TextTime"); 
        m_GUITextTime.localScale = GameScreen.GetGUITextScale();
        m_GUITextTime.transform.position = new Vector3(GameScreen.GetGUITextX(80) - 0.5f,GameScreen.GetGUITextY(-14) - 0.5f,0);
        m_GUITextLoc = m_GUIText.FindChild("TextLoc"); 
        m_GUITextLoc.localScale = GameScreen.GetGUITextScale();
        m_GUITextLoc.transform.position = new Vector3(0,0,0);

        //UI - Plate
        m_Plate = new Sprite[9];
        // The up-state texture columns start at pixel x 60, 76 and 78, and the rows at y 364, 380
        // and 382. Down reuses the same column and row spacing starting at x 94.
        m_Plate[0] = m_Spm.AddSpriteBB(m_Go, 16, 16,  60,364, 16,16);
        m_Plate[1] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth - 32, 16,  76,364, 2,16);
        m_Plate[2] = m_Spm.AddSpriteBB(m_Go, 16, 16,  78,364, 16,16);
        m_Plate[3] = m_Spm.AddSpriteBB(m_Go, 16,m_PlateHeight - 32,  60,380, 16,2);
        m_Plate[4] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth - 32,m_PlateHeight - 32,  76,380, 2,2);
        m_Plate[5] = m_Spm.AddSpriteBB(m_Go, 16,m_PlateHeight - 32,  78,380, 16,2);
        m_Plate[6] = m_Spm.AddSpriteBB(m_Go, 16,16,  60,382, 16,16);
        m_Plate[7] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth - 32,16,  76,382, 2,16);
        m_Plate[8] = m_Spm.AddSpriteBB(m_Go, 16,16,  78,382, 16,16);

        m_Pos = Vector3.zero;
        m_TextColor = Color.white;
        m_Alpha = 1;
        
        m_Rect = new Rect();
        m_Push = false;
        m_ID = 0;
    }
        
    public void SetGUIText(int id,System.DateTime date, float time, int level, string loc)
    {
        m_ID = id;
        
        //Date
        string strDate;
        // A level of zero or below is treated as an empty slot, so the date and level texts are
        // blanked.
        if(level > 0)
        {
            strDate = "DATE: " + date.ToString("yyyy/MM/dd HH:mm:ss");
            m_GUITextLevel.guiText.text = "LV: " + level.ToString();
        }
        else
        {
            strDate = "";
            m_GUITextLevel.guiText.text = "";
        }
        m_GUITextDate.guiText.text = strDate;
        
        //Time
        if(time > 0)
        {
            // Fractional seconds are dropped and each part is zero-padded to two digits. For
            // example, 90061.7 gives t 90061, s 1, m 1501 % 60 = 1, h 25 % 24 = 1 and day 1, which
            // produces "1Days 01:01:01".
            int t = (int)time;
            int s = t % 60;
            string strTimeh = s.ToString();
            if(s < 10)
                strTimeh = "0" + strTimeh;
            int m = (t / 60) % 60;
            strTimeh = m.ToString() + ":" + strTimeh;
            if(m < 10)
                strTimeh = "0" + strTimeh;
            int h = (t / 3600) % 24;
            strTimeh = h.ToString() + ":" + strTimeh;
            if(h < 10)
                strTimeh = "0" + strTimeh;
            int day = t / 86400;
            if(day > 0)
            {
                strTimeh = day.ToString() + "Days " + strTimeh;
            }
            m_GUITextTime.guiText.text = "GAMETIME: " + strTimeh;
        }
        else
        {
            m_GUITextTime.guiText.text = "";
        }

        //Location
        m_GUITextLoc.guiText.text = loc;

    }
    
    /// <summary>
    /// Only lowerLeftUV changes, so each piece keeps the sprite size it was given in the
    /// constructor. The pressed region must have the same layout as the up region, shifted right by
    /// 34 pixels.
    /// </summary>
    public void Down()
    {
        //Down
        m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94,364);
        m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110, 364);
        m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112,364);
        m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94,380);
        m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110, 380);
        m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112,380);
        m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94,382);
        m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord(110, 382);
        m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord(112,382);
        m_Push = true;
    }
    
    /// <summary>
    /// This restores the constructor's texture coordinates and clears the pressed flag.
    /// </summary>
    public void Up()
    {
        //up
        m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60,364);
        m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord(76, 364);
        m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord(78,364);
        m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60,380);
        m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord(76, 380);
        m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord(78,380);
        m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60,382);
        m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord(76, 382);
        m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord(78,382);
        m_Push = false;
    }
    
    public void Remove()
    {
        // The loop is hard-coded to the nine pieces created in the constructor.
        for(int i = 0 ; i < 9 ; i++)
        {
            m_Spm.RemoveSprite(m_Plate[i]);
        }
        
        //Text
        Object.Destroy(m_GUITextDate.gameObject);
        Object.Destroy(m_GUITextTime.gameObject);
        Object.Destroy(m_GUITextLevel.gameObject);
        Object.Destroy(m_GUITextLoc.gameObject);
        Object.Destroy(m_GUIText.gameObject);
    }
    
    public Vector3 position
    {
        get{
            return m_Pos;
        }
        set{
            m_Pos = value;
            // Integer division makes the half-width 162 and the half-height 27. The piece centres
            // then land at x -154, 0 and 155 and at y 19, 0 and -19, so the plate spans from -162
            // to 163 around m_Pos.
            int a = (int)m_PlateWidth - 32;
            int b = (int)m_PlateHeight - 32;
            m_Plate[0].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 8,m_PlateHeight/2 - 8,0);
            m_Plate[0].Transform();
            m_Plate[1].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a / 2,m_PlateHeight/2 - 8,0);
            m_Plate[1].Transform();
            m_Plate[2].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a + 8,m_PlateHeight/2 - 8,0);
            m_Plate[2].Transform();
            m_Plate[3].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 8 ,m_PlateHeight/2 - 16 - b / 2 ,0);
            m_Plate[3].Transform();
            m_Plate[4].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a / 2,m_PlateHeight/2 - 16 - b / 2 ,0);
            m_Plate[4].Transform();
            m_Plate[5].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a + 8,m_PlateHeight/2 - 16 - b / 2,0);
            m_Plate[5].Transform();
            m_Plate[6].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 8 ,m_PlateHeight/2 - 16 - b - 8,0);
            m_Plate[6].Transform();
            m_Plate[7].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a / 2,m_PlateHeight/2 - 16 - b - 8 ,0);
            m_Plate[7].Transform();
            m_Plate[8].clientTransform.position = m_Pos +new Vector3(-m_PlateWidth/2 + 16 + a + 8,m_PlateHeight/2 - 16 - b - 8,0);
            m_Plate[8].Transform();
            // The rectangle starts at the bottom-left corner (x - 162, y - 27) and has the full
            // plate size. The text root is then moved to 12 pixels in from the left edge and 6
            // pixels below the top edge.
            m_Rect = new Rect(m_Pos.x - m_PlateWidth / 2 , m_Pos.y - m_PlateHeight / 2, m_PlateWidth,m_PlateHeight);
            
            //Text
            m_GUIText.transform.position = new Vector3(GameScreen.GetGUITextX((int)m_Pos.x - (int)m_PlateWidth / 2 + 12),
                                                        GameScreen.GetGUITextY((int)m_Pos.y + (int)m_PlateHeight / 2 - 6),0) ;

        }
    }
    
    public Rect rect
    {
        get{
            return m_Rect;
        }
    }
    
    public bool push
    {
        get{
            return m_Push;
        }
        set{
            m_Push = value;
        }
    }
    
    public void SetTextColor(Color col)
    {
        m_TextColor = col;
        // The stored colour's alpha is multiplied by the current m_Alpha, so setting a colour
        // while faded keeps the fade.
        Color tmpCol = new Color(m_TextColor.r,m_TextColor.g,m_TextColor.b,m_TextColor.a * m_Alpha);
        m_GUITextDate.guiText.material.color = tmpCol;
        m_GUITextLevel.guiText.material.color = tmpCol;
        m_GUITextTime.guiText.material.color = tmpCol;
        m_GUITextLoc.guiText.material.color = tmpCol;
    }
    
    public float alpha
    {
        get{
            return m_Alpha;
        }
        set{
            // The plate pieces take m_Alpha directly, while the texts multiply it with the alpha
            // of the last colour set.
            m_Alpha = value;
            for(int i = 0 ; i < 9 ; i++)
            {
                m_Plate[i].alpha = m_Alpha;
            }
            Color tmpCol = new Color(m_TextColor.r,m_TextColor.g,m_TextColor.b,m_TextColor.a * m_Alpha);
            m_GUITextDate.guiText.material.color = tmpCol;
            m_GUITextTime.guiText.material.color = tmpCol;
            m_GUITextLevel.guiText.material.color = tmpCol;
            m_GUITextLoc.guiText.material.color = tmpCol;
        }
    }
    
    public bool hidden
    {
        // Only piece 0 is read, which matches the others because the setter always writes all nine
        // pieces together.
        get{return m_Plate[0].hidden;}
        set
        {
            for(int i = 0 ; i < 9 ; i++)
            {
                m_Plate[i].hidden = value;
            }
            m_GUITextDate.guiText.enabled = !value;
            m_GUITextTime.guiText.enabled = !value;
            m_GUITextLevel.guiText.enabled = !value;
            m_GUITextLoc.guiText.enabled = !value;
        }   
    }
    
    /// <summary>
    /// This returns the id passed to SetGUIText, or 0 if that method has not been called yet.
    /// </summary>
    public int GetID()
    {
        return m_ID;
    }
}
