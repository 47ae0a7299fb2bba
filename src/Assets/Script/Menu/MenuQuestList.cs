/*
 * Builds one quest plate of the menu list: a nine-piece sprite frame stretched to 360 by 80, two
 * text children for the quest name and description, and an optional completion stamp. The
 * constructor creates the sprites, and the position setter lays every piece out around a centre
 * point and refreshes the touch rect and text anchor. SetGUIText sets the content and adds or
 * removes the stamp, alpha and hidden apply to all pieces together, Down and Up swap between
 * pressed and normal art, and Remove frees everything.
 */
using UnityEngine;

public class MenuQuestList {
    private SpriteManager	m_Spm;
    private GameObject		m_Go;
    private Sprite[]		m_Plate;
	private Sprite			m_Comp;
    /// <summary>
    /// Parent object from the prefab; the two text children are looked up under it by name in the
    /// constructor.
    /// </summary>
    private Transform 		m_GUIText;
    private Transform		m_GUITextQuest;
    private Transform		m_GUITextDesc;
    private int				m_ID;
    private Rect			m_Rect;
    private bool			m_Push;
    private Vector3			m_Pos;
    /// <summary>
    /// Plate size in UI units; the frame has 16-unit corners, so the stretched edges span width-32
    /// and height-32.
    /// </summary>
    private int 			m_PlateWidth = 360;
    private int 			m_PlateHeight = 80;

    public MenuQuestList(SpriteManager sp, GameObject go, Transform textObject)
    {
        m_Spm = sp;
        m_Go = go;
        m_GUIText = textObject;
        m_GUITextQuest = m_GUIText.FindChild("TextQuest");
        m_GUITextQuest.localScale = GameScreen.GetGUITextScale();
        m_GUITextQuest.transform.position = Vector3.zero;
        m_GUITextDesc = m_GUIText.FindChild("TextDesc");
        m_GUITextDesc.localScale = GameScreen.GetGUITextScale();
        m_GUITextDesc.transform.position = new Vector3(0, GameScreen.GetGUITextY(-14)-0.5f,0);

        // Pieces run in rows top, middle, bottom, each left, centre, right. Corners use 16x16
        // source art; edges and centre stretch 2-pixel strips.
        m_Plate = new Sprite[9];
        m_Plate[0] = m_Spm.AddSpriteBB(m_Go, 16, 16, 60,364, 16, 16, false);
        m_Plate[1] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth-32, 16, 76,364, 2, 16, false);
        m_Plate[2] = m_Spm.AddSpriteBB(m_Go, 16, 16, 78,364, 16, 16, false);
        m_Plate[3] = m_Spm.AddSpriteBB(m_Go, 16, m_PlateHeight-32, 60,380, 16, 2, false);
        m_Plate[4] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth-32,m_PlateHeight-32, 76,380, 2, 2, false);
        m_Plate[5] = m_Spm.AddSpriteBB(m_Go, 16, m_PlateHeight-32, 78,380, 16, 2, false);
        m_Plate[6] = m_Spm.AddSpriteBB(m_Go, 16, 16, 60,382, 16, 16, false);
        m_Plate[7] = m_Spm.AddSpriteBB(m_Go, m_PlateWidth-32, 16, 76,382, 2, 16, false);
        m_Plate[8] = m_Spm.AddSpriteBB(m_Go, 16, 16, 78,382, 16, 16, false);
        m_Comp = null;

        m_Pos = Vector3.zero;
        m_Rect = new Rect();
        m_Push = false;
        m_ID = 0;
    }

    /// <summary>
    /// A new stamp replaces any existing one rather than adding another; it is placed from the
    /// current position, which the position setter also updates.
    /// </summary>
    public void SetGUIText(int id, string questName, string description, bool isComp) {
        m_ID = id;
        m_GUITextQuest.guiText.text = questName;
        m_GUITextDesc.guiText.text = description;
        
        if (isComp) {
            if (m_Comp != null) {
                m_Spm.RemoveSprite(m_Comp);
            }
        	m_Comp = m_Spm.AddSpriteBB(m_Go, 96, 44, 32,364+88,96,44, false);
            m_Comp.clientTransform.position = new Vector3(m_Pos.x+96, m_Pos.y - 14, 0);
            m_Comp.Transform();
            m_Spm.MoveToFront(m_Comp);
        } else if (m_Comp != null) {
            m_Spm.RemoveSprite(m_Comp);
            m_Comp = null;
        }
}

    public Vector3 position {
        get {
            return m_Pos;
        }
        set {
            m_Pos = value;
            // For 360 by 80, w = 328 and h = 48: rows sit at y +32, 0 and -32 and columns at x
            // -172, 0 and +172 from the centre, so the pieces tile the plate exactly.
            int w = m_PlateWidth - 32;
            int h = m_PlateHeight - 32;

            m_Plate[0].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 8, m_PlateHeight/2-8, 0);
            m_Plate[0].Transform();

            m_Plate[1].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w/2, m_PlateHeight/2-8, 0);
            m_Plate[1].Transform();

            m_Plate[2].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w + 8, m_PlateHeight/2-8, 0);
            m_Plate[2].Transform();

            m_Plate[3].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 8, m_PlateHeight/2-16-h/2, 0);
            m_Plate[3].Transform();

            m_Plate[4].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w/2, m_PlateHeight/2-16-h/2, 0);
            m_Plate[4].Transform();

            m_Plate[5].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w + 8, m_PlateHeight/2-16-h/2, 0);
            m_Plate[5].Transform();

            m_Plate[6].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 8, m_PlateHeight/2-16-h-8, 0);
            m_Plate[6].Transform();

            m_Plate[7].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w/2, m_PlateHeight/2-16-h-8, 0);
            m_Plate[7].Transform();

            m_Plate[8].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2 + 16 + w + 8, m_PlateHeight/2-16-h-8, 0);
            m_Plate[8].Transform();
            
            if (m_Comp != null) {
	            m_Comp.clientTransform.position = new Vector3(m_Pos.x+96, m_Pos.y - 14, 0);
	            m_Comp.Transform();
            }
            
            // The touch rect covers the whole plate from its lower-left corner; the text anchor
            // sits 12 units in from the left edge and 6 down from the top.
            m_Rect = new Rect(m_Pos.x - m_PlateWidth / 2, m_Pos.y - m_PlateHeight / 2, m_PlateWidth, m_PlateHeight);
            m_GUIText.transform.position = new Vector3( GameScreen.GetGUITextX((int)m_Pos.x - m_PlateWidth / 2 + 12),
                                GameScreen.GetGUITextY((int)m_Pos.y + m_PlateHeight / 2 - 6),
                                0);
        }
    }

    public Rect rect {
        get {return m_Rect;}
    }

    public bool push {
        get {return m_Push;}
        set {m_Push = value;}
    }
    
    /// <summary>
    /// The getter reads the first piece only, relying on all pieces sharing one alpha. Text colour
    /// is reset to white with the given alpha.
    /// </summary>
    public float alpha {
    	get {
    		return(m_Plate[0].alpha);
    	} set {
    		for (int n=0; n<9; n++) {
    			m_Plate[n].alpha = value;
    		}
    		
    		if (m_Comp != null) {
    			m_Comp.alpha = value;
    		}
    		
			m_GUITextQuest.guiText.material.color = new Color(1,1,1,value);
			m_GUITextDesc.guiText.material.color = new Color(1,1,1,value);
    	}
    }

    /// <summary>
    /// Hiding also disables both text components, so a hidden plate draws nothing.
    /// </summary>
    public bool hidden {
        get {
            return m_Plate[0].hidden;
        } set {
            for (int n=0; n<9; n++) {
                m_Plate[n].hidden = value;
            }
            
            if (m_Comp != null) {
            	m_Comp.hidden = value;
            }
            m_GUITextQuest.guiText.enabled = !value;
            m_GUITextDesc.guiText.enabled = !value;
        }
    }

    public int GetID() {
        return m_ID;
    }

    /// <summary>
    /// Switches every piece to the pressed art, 34 pixels to the right of the normal art in the
    /// sheet, and marks the plate pushed; Up restores the normal art at x 60.
    /// </summary>
    public void Down() {
        m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94, 364);
        m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+16, 364);
        m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+18, 364);

        m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94, 364+16);
        m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+16, 364+16);
        m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+18, 364+16);

        m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94, 364+18);
        m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+16, 364+18);
        m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord(94+18, 364+18);

        m_Push = true;
    }

    public void Up() {
        m_Plate[0].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60, 364);
        m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+16, 364);
        m_Plate[2].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+18, 364);

        m_Plate[3].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60, 364+16);
        m_Plate[4].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+16, 364+16);
        m_Plate[5].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+18, 364+16);

        m_Plate[6].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60, 364+18);
        m_Plate[7].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+16, 364+18);
        m_Plate[8].lowerLeftUV = m_Spm.PixelCoordToUVCoord(60+18, 364+18);

        m_Push = false;
    }

    /// <summary>
    /// Frees every sprite and destroys the text objects; the plate must not be used afterwards, so
    /// callers drop their reference.
    /// </summary>
    public void Remove() {
        for (int i=0; i<9; i++) {
            m_Spm.RemoveSprite(m_Plate[i]);
        }
        if (m_Comp != null) {
            m_Spm.RemoveSprite(m_Comp);
        }
        Object.Destroy(m_GUITextQuest.gameObject);
        Object.Destroy(m_GUITextDesc.gameObject);
        Object.Destroy(m_GUIText.gameObject);
    }
}
