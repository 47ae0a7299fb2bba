/*
 * Builds and drives one row of a menu list: a two-part background plate, an item icon, a selection
 * highlight and four GUIText labels (name, detail, count, param) found under a prefab transform.
 * The constructor creates the sprites from sprite-sheet coordinates chosen by the plate kind.
 * Setting position lays every piece out around the row centre and rebuilds the hit rectangle.
 * SetGUIText fills the labels and ItemIcon swaps the icon UV, while alpha, SetColor and hidden
 * keep sprites and labels in step. Active and DeActive change the bar's resting UV, which Up
 * restores after Down shows the pressed UV, and Remove releases everything.
 */
using UnityEngine;

public class MenuItemPlate 
{
	public enum ePlate
	{
		eItem,
		eEquip,
		eBattle,
		eShop,
		eRepair,
	}
	
	private const int			PLATE_HEIGHT = 32;
	private const int			ITEM_WIDTH = 32;
	/// <summary>
	/// Height of the hit rectangle; together with the -PLATE_HEIGHT/2-4 offset in the position
	/// setter, the rect spans 20 units above and below the row centre.
	/// </summary>
	private const int			LIST_SIZE = 40;
	/// <summary>
	/// Full row width used by every layout offset; the equip plate lowers it to 240 in the
	/// constructor before any sprite is built from it.
	/// </summary>
	private int					m_PlateWidth = 360;
	private SpriteManager		m_ItemSpm;
	private SpriteManager		m_Spm;
	private GameObject			m_Go;
	/// <summary>
	/// Index 0 is the square left cap, index 1 the bar that is stretched across the rest of the row
	/// and whose UV changes on press and activation.
	/// </summary>
	private Sprite[]			m_Plate;
	private Sprite				m_Item;
	private Sprite				m_Selecter;
	private Transform			m_GUIText;
	private Transform			m_GUITextName;
	private Transform			m_GUITextCount;
	private Transform			m_GUITextDetail;
	private Transform			m_GUITextParam;
	private Rect				m_Rect;
	private bool				m_Push;
	private bool				m_Sel;
	private Vector3				m_Pos;
	/// <summary>
	/// Resting UV of the bar, replaced by Active and DeActive and restored by Up.
	/// </summary>
	private Vector2				m_UV;
	/// <summary>
	/// Pressed UV of the bar shown by Down; for the battle plate it equals the resting UV, so
	/// pressing does not change its look.
	/// </summary>
	private Vector2				m_ActUV;
	private float				m_Alpha;
	private Color				m_Color;
	/// <summary>
	/// Multiplied into the detail label colour, so a white tint shows the detail text at 70% grey.
	/// </summary>
	private Color				m_DetailColor = new Color(0.7f, 0.7f, 0.7f, 1.0f);
	private ePlate				m_Pt;
	
	public MenuItemPlate( SpriteManager sp, SpriteManager itemsp, GameObject go, Transform textObject, ePlate plate )
	{
		m_ItemSpm = itemsp;
		m_Spm = sp;
		m_Go = go;
		m_GUIText = textObject;
		m_Pt = plate;
		
		// Each label is looked up by child name, so the prefab must contain all four named
		// children or the next line fails on a null transform.
		m_GUITextName = m_GUIText.FindChild("TextItemName");
		m_GUITextName.localScale = GameScreen.GetGUITextScale();
		m_GUITextName.transform.position = Vector3.zero;
		
		m_GUITextDetail = m_GUIText.FindChild("TextItemDetail");
		m_GUITextDetail.localScale = GameScreen.GetGUITextScale();
		m_GUITextDetail.transform.position = new Vector3( 0, GameScreen.GetGUITextY(-11)-0.5f, 0);
		m_GUITextDetail.guiText.material.color = m_DetailColor;
		m_GUITextDetail.guiText.lineSpacing = 0.8f;
		
		m_GUITextCount = m_GUIText.FindChild("TextItemCount");
		m_GUITextCount.localScale = GameScreen.GetGUITextScale();
		m_GUITextCount.transform.position = new Vector3( GameScreen.GetGUITextX(320)-0.5f, 0, 0);
		
		m_GUITextParam = m_GUIText.FindChild("TextItemParam");
		m_GUITextParam.localScale = GameScreen.GetGUITextScale();
		m_GUITextParam.transform.position = new Vector3( GameScreen.GetGUITextX(140)-0.5f, 0, 0);
		
		// Placeholder ID until SetGUIText supplies the real one.
		m_ID = GameItem.eID.eSword01;
		
		// The item, shop and repair plates share sheet coordinates; equip differs only in width,
		// and battle uses another area of the sheet.
		switch( plate )
		{
		case ePlate.eItem:
		case ePlate.eShop:
		case ePlate.eRepair:
			// プレート
			m_Plate = new Sprite[2];
			m_Plate[0] = m_Spm.AddSpriteBB( go, 36, 36, 288, 314, 36, 36 );
			// The bar is m_PlateWidth-32 wide, giving 328 for the default 360 and 208 for the
			// equip plate.
			m_Plate[1] = m_Spm.AddSpriteBB( go, m_PlateWidth-32, 32, 378, 306, 127, 11 );
			// セレクタ
			m_Selecter = m_Spm.AddSpriteBB( go, 36, 36, 326, 314, 36, 36 );
			// The selector starts invisible and only shows once the row is selected.
			m_Selecter.alpha = 0;
			// アイテム
			m_Item = m_ItemSpm.AddSpriteBB( go, ITEM_WIDTH, ITEM_WIDTH, 0, 0, 48, 48 );
			
			m_UV = new Vector2(378, 306);
			m_ActUV = new Vector2(378, 318);
			break;
		case ePlate.eEquip:
			m_PlateWidth = 240;
			// プレート
			m_Plate = new Sprite[2];
			m_Plate[0] = m_Spm.AddSpriteBB( go, 36, 36, 288, 314, 36, 36 );
			m_Plate[1] = m_Spm.AddSpriteBB( go, m_PlateWidth-32, 32, 378, 306, 127, 11 );
			// セレクタ
			m_Selecter = m_Spm.AddSpriteBB( go, 36, 36, 326, 314, 36, 36 );
			m_Selecter.alpha = 0;
			// アイテム
			m_Item = m_ItemSpm.AddSpriteBB( go, ITEM_WIDTH, ITEM_WIDTH, 0, 0, 48, 48 );
			
			m_UV = new Vector2(378, 306);
			m_ActUV = new Vector2(378, 318);
			break;
		case ePlate.eBattle:
			// プレート
			m_Plate = new Sprite[2];
			m_Plate[0] = m_Spm.AddSpriteBB( go, 36, 36, 308, 402, 36, 36 );
			m_Plate[1] = m_Spm.AddSpriteBB( go, m_PlateWidth-32, 32, 130, 232, 127, 11 );
			// セレクタ
			m_Selecter = m_Spm.AddSpriteBB( go, 36, 36, 346, 402, 36, 36 );
			m_Selecter.alpha = 0;
			// アイテム
			m_Item = m_ItemSpm.AddSpriteBB( go, ITEM_WIDTH, ITEM_WIDTH, 0, 0, 48, 48 );
			
			m_UV = new Vector2(130, 232);
			m_ActUV = new Vector2(130, 232);
			break;
		}
		m_Pos = Vector3.zero;
		m_Rect = new Rect();
		m_Push = false;
		m_Sel = false;
		m_Color = Color.white;
		m_Alpha = 1.0f;
		
		// Brings the selector in front of the plate sprites that were added before it.
		m_Spm.MoveToFront( m_Selecter );
	}
	
	public Vector3 position
	{
		get { return m_Pos; }
		set {
			m_Pos = value;
			
			// プレートを移動
			m_Plate[0].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2+16,0,0);
			m_Plate[0].Transform();
			m_Plate[1].clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2+32+(m_PlateWidth-32)/2,0,0);
			m_Plate[1].Transform();
			
			// アイテムを移動
			m_Item.clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2+16,0,0);
			m_Item.Transform();
			
			// セレクタを移動
			m_Selecter.clientTransform.position = m_Pos + new Vector3(-m_PlateWidth/2+16,0,0);
			m_Selecter.Transform();
			
			// あたり判定
			m_Rect = new Rect(m_Pos.x-m_PlateWidth/2, m_Pos.y-PLATE_HEIGHT/2-4, m_PlateWidth, LIST_SIZE);
			
			// Places the label parent 36 units right of the row's left edge and 16 above its
			// centre, converting to GUIText coordinates after an int cast that drops the fraction.
			m_GUIText.transform.position = new Vector3( GameScreen.GetGUITextX((int)m_Pos.x-m_PlateWidth/2+36), GameScreen.GetGUITextY((int)m_Pos.y+16), 0);
			
			// アイテムは表示されていたら一番手前に表示（バー，テキストボックスの前）
			if ( !m_Item.hidden ){
				m_ItemSpm.MoveToFront( m_Item );
			}
		}
	}
	
	public bool selecter
	{
		get { return m_Sel; }
		// On and Off set the selector to full opacity or zero regardless of m_Alpha; the alpha
		// setter applies m_Alpha again only while m_Sel is true.
		set { m_Sel=value;
			if ( m_Sel ){
				On();
			} else {
				Off();
			}
		}
	}
	
	public Rect rect
	{
		get { return m_Rect; }
	}
	
	/// <summary>
	/// Mirrors the Down and Up state; callers may also set it directly.
	/// </summary>
	public bool push
	{
		get { return m_Push; }
		set { m_Push = value; }
	}
	
	/// <summary>
	/// Only the icon and the labels take the tint, not the plate or the selector. For example, a
	/// white tint with m_Alpha 0.5 gives labels alpha 0.5 and detail text (0.7, 0.7, 0.7, 0.5).
	/// </summary>
	public void SetColor( Color col )
	{
		m_Color = col;
		
		Color	color = new Color( m_Color.r, m_Color.g, m_Color.b, m_Color.a*m_Alpha );
		m_Item.SetColor( color );
		m_GUITextName.guiText.material.color = color;
		m_GUITextDetail.guiText.material.color = color * m_DetailColor;
		m_GUITextCount.guiText.material.color = color;
		m_GUITextParam.guiText.material.color = color;
	}
	
	public float alpha
	{
		get { return m_Alpha; }
		// Plates and icon take the new alpha directly, while the labels reuse the last SetColor
		// tint multiplied by it.
		set { m_Alpha = value;
			for ( int i=0; i<2; i++ ){
				m_Plate[i].alpha = m_Alpha;
			}
			if ( m_Sel ){
				m_Selecter.alpha = m_Alpha;
			} else {
				m_Selecter.alpha = 0;
			}
			m_Item.alpha = m_Alpha;
			
			Color	color = new Color( m_Color.r, m_Color.g, m_Color.b, m_Color.a*m_Alpha );
			m_GUITextName.guiText.material.color = color;
			m_GUITextDetail.guiText.material.color = color * m_DetailColor;
			m_GUITextCount.guiText.material.color = color;
			m_GUITextParam.guiText.material.color = color;
		}
	}
	
	public bool hidden
	{
		// Reports only the icon's state, which the setter keeps equal to the other sprites.
		get { return m_Item.hidden; }
		set { 
			for ( int i=0; i<2; i++ ){
				m_Plate[i].hidden = value;
			}
			m_Selecter.hidden = value;
			m_Item.hidden = value;
			m_GUITextName.guiText.enabled = !value;
			m_GUITextDetail.guiText.enabled = !value;
			// The count label stays off for counts of 0 or 1, so SetGUIText should run before
			// hiding is cleared.
			if ( m_Count > 1 ){
				m_GUITextCount.guiText.enabled = !value;
			} else {
				m_GUITextCount.guiText.enabled = false;
			}
			m_GUITextParam.guiText.enabled = !value;
		}
	}
	
	/// <summary>
	/// Public item state written by SetGUIText; MenuItems also decrements m_Count directly after a
	/// use.
	/// </summary>
	public int m_Count;
	public GameItem.eID m_ID;
	public string m_ItemName;
	
	/// <summary>
	/// Converts the icon's pixel position from item data into a UV on the item sheet, and also
	/// deselects the row.
	/// </summary>
	public void ItemIcon( int iconID )
	{
		Vector2 iconuv = UserData.Instance.GetItemData().GetIconUV( iconID );
		m_Item.lowerLeftUV = m_ItemSpm.PixelCoordToUVCoord( (int)iconuv.x, (int)iconuv.y );
		selecter = false;
	}
	
	public void SetGUIText( GameItem.eID ID, string itemName, string detail, string param, int count )
	{
		m_ID = ID;
		m_Count = count;
		
		m_GUITextName.guiText.text = m_ItemName = itemName;
		string strdetail = detail;
		m_GUITextDetail.guiText.text = strdetail;
		
		m_GUITextParam.guiText.text = param;
		
		// Shop and repair rows show the count as a price with the coin suffix, even for 0 or 1.
		// Other rows show "x N" only above 1; otherwise the label is cleared and disabled, and
		// only the hidden setter enables it again.
		if ( m_Pt == ePlate.eShop || m_Pt == ePlate.eRepair ){
			m_GUITextCount.guiText.text = m_Count.ToString()+GameMessage.Get(GameMessage.eID.eCoin);
		} else if ( m_Count > 1 ){
			m_GUITextCount.guiText.text = "x "+m_Count.ToString();
		} else {
			m_GUITextCount.guiText.text = string.Empty;
			m_GUITextCount.guiText.enabled = false;
		}
	}
	
	/// <summary>
	/// Moves the resting UV to the active row of the sheet and applies it to the bar at once; a
	/// later Up keeps this choice.
	/// </summary>
	public void Active(){
		switch( m_Pt )
		{
		case ePlate.eItem:
		case ePlate.eShop:
		case ePlate.eRepair:
			m_UV = new Vector2(378, 330);
			break;
		case ePlate.eEquip:
			m_UV = new Vector2(378, 330);
			break;
		case ePlate.eBattle:
			m_UV = new Vector2(130, 244);
			break;
		}
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_UV.x, (int)m_UV.y );
	}
	
	public void DeActive(){
		switch( m_Pt )
		{
		case ePlate.eItem:
		case ePlate.eShop:
		case ePlate.eRepair:
			m_UV = new Vector2(378, 306);
			break;
		case ePlate.eEquip:
			m_UV = new Vector2(378, 306);
			break;
		case ePlate.eBattle:
			m_UV = new Vector2(130, 232);
			break;
		}
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_UV.x, (int)m_UV.y );
	}
	
	
	/// <summary>
	/// Writes "x N" with no count check and no coin suffix; it is used to refresh the label after
	/// the count has been decremented.
	/// </summary>
	public void SetGUITextCount()
	{
		m_GUITextCount.guiText.text = "x "+m_Count.ToString();
	}
	
	public void On()
	{
		m_Selecter.alpha = 1;
	}
	
	public void Off()
	{
		m_Selecter.alpha = 0;
	}
	
	public void Down()
	{
		// Shows the pressed UV until Up puts back whichever resting UV Active or DeActive last
		// chose.
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_ActUV.x, (int)m_ActUV.y );
		m_Push = true;
	}
	
	public void Up()
	{
		m_Plate[1].lowerLeftUV = m_Spm.PixelCoordToUVCoord( (int)m_UV.x, (int)m_UV.y );
		m_Push = false;
	}
	
	public void Remove()
	{
		// Each sprite is returned to the manager that created it, and then the label objects and
		// their parent are destroyed.
		for ( int i=0; i<2; i++ ){
			m_Spm.RemoveSprite( m_Plate[i] );
		}
		m_ItemSpm.RemoveSprite( m_Item );
		m_Spm.RemoveSprite( m_Selecter );
		Object.Destroy( m_GUITextName.gameObject );
		Object.Destroy( m_GUITextDetail.gameObject );
		Object.Destroy( m_GUITextCount.gameObject );
		Object.Destroy( m_GUITextParam.gameObject );
		Object.Destroy( m_GUIText.gameObject );
	}
}
