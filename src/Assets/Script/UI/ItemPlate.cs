/*
 * Builds and drives one item row with a price and count: a three-piece plate, an item icon, a
 * selection highlight, a sold-out mark, plus and minus buttons, and GUIText labels under one
 * parent object. The constructor creates every sprite and finds the labels. SetGUIText loads one
 * item's data, and SetGUITextCount refreshes the count labels after m_Count changes. The position
 * setter lays all parts out around a centre point and rebuilds the hit rectangle, while alpha and
 * hidden fan out to every part. Gold colour and the sold-out state depend on m_Enabled, m_MaxNum
 * and the icon's alpha, so they are recomputed whenever those change.
 */
using UnityEngine;

public class ItemPlate
{
	
	//サイズ
	private const int PLATE_WIDTH = 306;
	private const int PLATE_HEIGHT = 56;
	private const int ITEM_WIDTH = 48;
	
	//アイテムの情報
	public GameItem.eID		m_ID; //ID
	public string			m_ItemName; //アイテム名
	public int				m_Gold; //値段
	/// <summary>
	/// Only SetGUIText writes it in this class; after any other change, call SetGUITextCount to
	/// refresh the labels and the selection.
	/// </summary>
	public int				m_Count; //所持数
	/// <summary>
	/// Zero or less marks the item as sold out (see SetSoldOut); off the buy page, the label shows
	/// m_MaxNum - m_Count.
	/// </summary>
	public int				m_MaxNum; //最大所持数
	
	//ボタン
	public UIButton		m_ButtonPlus; //個数プラスボタン
	public UIButton		m_ButtonMinus; //個数マイナスボタン
	
	
	private SpriteManager m_ItemSpm; //アイテムのスプライトマネージャ
	
	private SpriteManager m_Spm; //プレートのスプライトマネージャ
	private GameObject	m_Go;
	private Sprite[]	m_Plate; //プレート
	private Sprite		m_Item; //アイテムの画像
	private Sprite		m_Selecter; //選択画像
	private Sprite		m_SoldOut; //売り切れ
	
	private Transform	m_GUIText; //テキストの親オブジェクト
	private Transform	m_GUITextName; //名前
	private Transform	m_GUITextCount; //所持数
	private Transform	m_GUITextNum; //あといくつ買えるか
	private    Transform	m_GUITextDetail; //詳細
	private Transform	m_GUITextGold; //値段
	/// <summary>
	/// Kept as a field so the alpha setter can reapply the same grey with a new alpha.
	/// </summary>
	private    Color	m_DetailColor = new Color(0.7f,0.7f,0.7f,1.0f);
	
	/// <summary>
	/// Rebuilt only by the position setter; it stays an empty rect until position is first set.
	/// </summary>
	private Rect		m_Rect; //当たり判定の矩形
	
	private bool		m_Push; //押され状態
	private bool		m_Sel; //選択状態
	private bool		m_Enabled; //押せるかどうか
	private bool		m_IsSoldOut; //売り切れかどうか
	private Vector3		m_Pos; //座標
	
	/// <summary>
	/// When true, the remaining-count label m_GUITextNum stays disabled, and alpha and hidden skip
	/// it.
	/// </summary>
	private bool		m_IsBuy; //買い物ページのものかそうでないか
	
	//初期化
	public ItemPlate(SpriteManager sp, SpriteManager itemsp, GameObject go, Transform textObject)
	{
		m_ItemSpm = itemsp;
		m_Spm = sp;
		m_Go = go;
		m_GUIText = textObject;
		
		// The labels are children found by name under textObject and are placed once here; the
		// position setter later moves only their parent, so these placements travel with it.
		m_GUITextName = m_GUIText.FindChild("TextItemName"); //アイテム名
		m_GUITextName.localScale = GameScreen.GetGUITextScale();
		m_GUITextName.transform.position = Vector3.zero;
		
		m_GUITextDetail = m_GUIText.FindChild("TextItemDetail"); //詳細
		m_GUITextDetail.localScale = GameScreen.GetGUITextScale();
		m_GUITextDetail.transform.position = new Vector3( 0, GameScreen.GetGUITextY(-14)-0.5f);
		m_GUITextDetail.guiText.material.color = m_DetailColor;
		
		m_GUITextGold = m_GUIText.FindChild("TextItemGold"); //値段
		m_GUITextGold.localScale = GameScreen.GetGUITextScale();
		m_GUITextGold.transform.position = new Vector3( GameScreen.GetGUITextX(244)-0.5f,GameScreen.GetGUITextY(-27)-0.5f,0);
		
		m_GUITextCount = m_GUIText.FindChild("TextItemCount"); //所持数
		m_GUITextCount.localScale = GameScreen.GetGUITextScale();
		m_GUITextCount.transform.position = new Vector3( GameScreen.GetGUITextX(220)-0.5f,GameScreen.GetGUITextY(-6)-0.5f,0);
		
		m_GUITextNum = m_GUIText.FindChild("TextItemNum"); //あと何個買えるか
		m_GUITextNum.localScale = GameScreen.GetGUITextScale();
		m_GUITextNum.transform.position = new Vector3( GameScreen.GetGUITextX(150)-0.5f,0,0);
				
		m_ID = GameItem.eID.eSword01;
		
		//スプライトの初期化
		m_Plate = new Sprite[3];
		// The pieces are 58, 236 and 12 wide, summing to PLATE_WIDTH 306; the middle piece samples
		// a texture region only 2 wide and draws it across 236.
		m_Plate[0] = m_Spm.AddSpriteBB(m_Go, 58, PLATE_HEIGHT, 0, 96, 58, PLATE_HEIGHT, false);
		m_Plate[1] = m_Spm.AddSpriteBB(m_Go, 236, PLATE_HEIGHT, 58, 96,  2, PLATE_HEIGHT, false);
		m_Plate[2] = m_Spm.AddSpriteBB(m_Go, 12, PLATE_HEIGHT, 60, 96, 12, PLATE_HEIGHT, false);
		
		// The highlight starts invisible; selecter and On raise its alpha to 1.
		m_Selecter = m_Spm.AddSpriteBB(m_Go, 56, 56, 72, 96, PLATE_HEIGHT, PLATE_HEIGHT, false);
		m_Selecter.alpha = 0.0f;
		
		// The icon's texture region starts at 0,0 until ItemIcon repoints it.
		m_Item = m_ItemSpm.AddSpriteBB(m_Go, 48,48, 0,0, ITEM_WIDTH,ITEM_WIDTH, false);
		
		//ボタンの初期化
        m_ButtonPlus = new UIButton(m_Spm, m_Go, 24,24, 160,88);
        m_ButtonPlus.ActiveUV(160, 112);
        m_ButtonPlus.RectExp(32, 32);


        m_ButtonMinus = new UIButton(m_Spm, m_Go, 24,24, 184,88);
        m_ButtonMinus.ActiveUV(184, 112);
        m_ButtonMinus.RectExp(32, 32);
		
		//売り切れ画像
		m_SoldOut = m_Spm.AddSpriteBB(m_Go, 82, 24, 304, PLATE_HEIGHT, 82, 24, false);
		m_SoldOut.alpha = 0.0f;
		
		//初期化
		m_Pos = Vector3.zero;
		m_Rect = new Rect();
		m_Push = false;
		m_Sel = false;
		m_IsSoldOut = false;
		
		// The plate pieces are brought forward in order, then the highlight and sold-out mark go
		// in front of piece 2, with the buttons on top.
		for (int i=0; i<3; i++)
		{
			m_Spm.MoveToFront(m_Plate[i]);
		}
		
		m_Spm.MoveInfrontOf(m_Selecter, m_Plate[2]);
		m_Spm.MoveInfrontOf(m_SoldOut, m_Plate[2]);
		m_ButtonPlus.MoveToFront();
		m_ButtonMinus.MoveToFront();
		
		//最初は選択できない様に
		enabled = false;
	}
	
	//アイテムの画像をセット
	public void ItemIcon(int iconID)
	{
		// The (int) casts truncate the UV from GetIconUV before it is converted to pixel
		// coordinates; setting an icon also clears the selection.
		Vector2 uv = UserData.Instance.GetItemData().GetIconUV( iconID );
		m_Item.lowerLeftUV = m_ItemSpm.PixelCoordToUVCoord((int)uv.x, (int)uv.y);
		selecter = false;
	}
	
	//文字列のセット
	public void SetGUIText(GameItem.eID ID, string itemName, string detail, int gold, int maxnum, bool buy)
	{
		m_ID = ID;
		m_Gold = gold;
		m_Count = 0;
		m_MaxNum = maxnum;
		
		m_GUITextName.guiText.text = itemName;
		
		m_IsBuy = buy;
		
		
		string detailStr = detail;
		m_GUITextDetail.guiText.text = detailStr;

		m_GUITextGold.guiText.text = gold +" lilu";
		m_GUITextCount.guiText.text = "0";
		// On the buy page there is no remaining-count label; otherwise it shows the full stock,
		// e.g. maxnum 5 shows "x 5".
		if (m_IsBuy)
		{
			m_GUITextNum.guiText.enabled = false;
		}
		else
		{
			m_GUITextNum.guiText.enabled = true;
			m_GUITextNum.guiText.text = "x "+maxnum;
		}
		
		// Both must run after m_MaxNum is stored, since they branch on it.
		SetGoldColor();
		SetSoldOut();
		
	}
	
	//数量だけセットし直す
	public void SetGUITextCount()
	{
		m_GUITextCount.guiText.text = m_Count.ToString();
		if (!m_IsBuy)
		{
			// Remaining count, e.g. m_MaxNum 5 and m_Count 2 show "x 3".
			m_GUITextNum.guiText.text = "x "+(m_MaxNum - m_Count);
		}
		// Any positive count highlights the plate; zero removes the highlight.
		if (m_Count>0) { selecter = true; }
		else { selecter = false; }
	}
	
	//ゴールドの色をセットする
	public void SetGoldColor()
	{
		// White only when the plate is enabled and stock remains, otherwise red; alpha comes from
		// the icon, so the label matches the current fade.
		if (m_Enabled && m_MaxNum>0)
		{
			m_GUITextGold.guiText.material.color = new Color(1,1,1, alpha);
		}
		else
		{
			m_GUITextGold.guiText.material.color = new Color(1.0f,0,0, alpha);
		}
	}
	
	//売り切れか判定
	public void SetSoldOut()
	{
		// Uses the icon's current alpha so the buttons or the sold-out mark fade with the rest of
		// the plate; with m_MaxNum 0, the buttons drop to alpha 0 and the count label is disabled.
		float a = m_Item.alpha;
		
		if (m_MaxNum>0)
		{
			m_GUITextCount.guiText.enabled = true;
			m_ButtonPlus.alpha = a;
			m_ButtonMinus.alpha = a;
			m_SoldOut.alpha = 0;
			m_IsSoldOut = false;
		}
		else if (m_MaxNum<=0)
		{
			m_GUITextCount.guiText.enabled = false;
			m_ButtonPlus.alpha = 0;
			m_ButtonMinus.alpha = 0;
			m_SoldOut.alpha = a;
			m_IsSoldOut = true;
		}
	}
	
	
	//選択する
	public void On()
	{
		m_Selecter.alpha = 1;
	}
	//選択解除
	public void Off()
	{
		m_Selecter.alpha = 0;
	}
	//押されている時
	public void Down()
	{
		// Dims only the plate pieces; the icon keeps its alpha, so the alpha getter still reports
		// the previous value.
		for (int i=0; i<3; i++)
		{
			m_Plate[i].alpha = 0.8f;
		}
		m_Push = true;
	}
	//押されてない時
	public void Up()
	{
		for (int i=0; i<3; i++)
		{
			m_Plate[i].alpha = 1;
		}
		m_Push = false;
	}
	
	//削除
	public void Remove()
	{
		// Each sprite goes back to the manager that created it, with the icon going to m_ItemSpm.
		// The labels and their parent are then destroyed, so the plate must not be used
		// afterwards.
		for (int i=0; i<3; i++)
		{
			m_Spm.RemoveSprite(m_Plate[i]);
		}
		m_ItemSpm.RemoveSprite(m_Item);
		m_Spm.RemoveSprite(m_Selecter);
		m_Spm.RemoveSprite(m_SoldOut);
		
		m_ButtonPlus.Remove();
		m_ButtonMinus.Remove();
		Object.Destroy(m_GUITextName.gameObject);
		Object.Destroy(m_GUITextDetail.gameObject);
		Object.Destroy(m_GUITextGold.gameObject);
		Object.Destroy(m_GUITextCount.gameObject);
		Object.Destroy(m_GUITextNum.gameObject);
		Object.Destroy(m_GUIText.gameObject);
	}
	
	//座標のセット
	public Vector3 position
	{
		set {
			m_Pos = value;
			// Piece centres are measured from the left edge x-153: left at +29 (half of 58),
			// middle at 58+118, right at 58+236+6. For x=0, that gives -124, 23 and 147.
			m_Plate[0].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+29, m_Pos.y, m_Pos.z);
			m_Plate[0].Transform();
			m_Plate[1].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+58+118, m_Pos.y, m_Pos.z);
			m_Plate[1].Transform();
			m_Plate[2].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+58+236+6, m_Pos.y, m_Pos.z);
			m_Plate[2].Transform();
			
			// The icon centre works out to x-127, y-1, and the highlight below it sits at x-129,
			// both at the plate's left end.
			m_Item.clientTransform.position = m_Pos+new Vector3(-PLATE_WIDTH/2 + ITEM_WIDTH/2 + 8 - 3  - 3, 0 - 1, 0);
			m_Item.Transform();
			m_Selecter.clientTransform.position = m_Pos+new Vector3(-PLATE_WIDTH/2 + ITEM_WIDTH/2, 0, 0);
			m_Selecter.Transform();
			
			m_ButtonPlus.position = m_Pos+new Vector3(76+58+1,2+3+1,0);
			m_ButtonMinus.position = m_Pos+new Vector3(30+58+1,2+3+1,0);
			m_SoldOut.clientTransform.position = m_Pos+new Vector3(106,10,0);
			m_SoldOut.Transform();
			
			// Covers the whole plate around its centre: for pos (0,0), x runs -153..153 and y runs
			// -28..28.
			m_Rect = new Rect(m_Pos.x-PLATE_WIDTH/2,m_Pos.y-PLATE_HEIGHT/2,PLATE_WIDTH,PLATE_HEIGHT);
			
			// The label parent goes to x-100, y+20 before GameScreen conversion; the (int) casts
			// drop fractions of the position.
			m_GUIText.transform.position = new Vector3( GameScreen.GetGUITextX((int)m_Pos.x + 30 - 130), GameScreen.GetGUITextY((int)m_Pos.y+20) ,0);
			
		}
		get { return m_Pos; }
	}
	//押せるかどうか
	public bool enabled
	{
		get { return m_Enabled; }
		set { 
			m_Enabled = value; 
			// Every change recolours the gold label, because its colour depends on m_Enabled.
			if (m_GUIText != null)
			{
				SetGoldColor();
			}
		}
	}
	//売り切れか？
	public bool IsSoldOut
	{
		get { return m_IsSoldOut; }
	}
	public bool selecter
	{
		// Shows the highlight at full alpha or hides it, whatever the plate's current fade.
		get { return m_Sel; }
		set { 
			m_Sel = value; 
			if (m_Sel)
			{
				On();
			}
			else { Off(); }
		}
	}
	public Rect rect
	{
		get { return m_Rect; }
	}
	public bool push
	{
		get { return m_Push; }
		set { m_Push = value; }
	}
	
	//透明度
	public float alpha
	{
		get { return m_Item.alpha; }
		set { 
			for (int i=0; i<3; i++)
			{
				m_Plate[i].alpha = value; 
			}
			// m_Item.alpha is set before SetSoldOut, which reads it, so the buttons and sold-out
			// mark take the new value.
			m_Item.alpha = value;	
			if (m_Sel)
			{
				m_Selecter.alpha = value;
			}
			else { m_Selecter.alpha = 0.0f; }
			SetSoldOut();
			
			m_GUITextName.guiText.material.color = new Color(1,1,1, value);
			m_GUITextDetail.guiText.material.color = new Color(m_DetailColor.r, m_DetailColor.g, m_DetailColor.b, value);
			// Same rule as SetGoldColor: white only when enabled with stock left.
			if (m_Enabled && m_MaxNum>0) { m_GUITextGold.guiText.material.color = new Color(1,1,1, value); }
			else { m_GUITextGold.guiText.material.color = new Color(1.0f,0,0, value); }
			m_GUITextCount.guiText.material.color = new Color(1,1,1, value); 
			// Off the buy page only, matching SetGUIText, which disables this label on the buy
			// page.
			if (!m_IsBuy)
			{
				m_GUITextNum.guiText.material.color = new Color(1,1,1, value);
			}
		}
	}
	//表示隠し
	public bool hidden
	{
		get { return m_Item.hidden; }
		set { 
			for (int i=0; i<3; i++)
			{
				m_Plate[i].hidden = value; 
			}
			m_Item.hidden = value;
			m_Selecter.hidden = value;
			m_SoldOut.hidden = value;
			m_ButtonPlus.hidden = value;
			m_ButtonMinus.hidden = value;
			m_GUITextName.guiText.enabled = !value;
			m_GUITextDetail.guiText.enabled = !value;
			m_GUITextGold.guiText.enabled = !value;
			m_GUITextCount.guiText.enabled = !value;
			// Left alone on the buy page, so showing the plate does not enable the remaining-count
			// label.
			if (!m_IsBuy)
			{
				m_GUITextNum.guiText.enabled = !value;
			}
		}
	}
}
