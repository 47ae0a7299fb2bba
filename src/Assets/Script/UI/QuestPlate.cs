/*
 * Builds one quest row: a three-piece plate, a three-piece selection highlight and two GUIText
 * labels under a parent object. SetGUIText stores the quest data and updates the labels. The
 * position setter lays every piece out around a centre point and rebuilds the hit rectangle, while
 * alpha and hidden apply to all parts. Selection shows the highlight; enabled only stores a flag.
 */
using UnityEngine;

public class QuestPlate
{
	
	//サイズ
	private const int PLATE_WIDTH = 356;
	private const int PLATE_HEIGHT = 64;
	/// <summary>
	/// Middle piece width: 356 - 12 - 12 = 332, leaving room for the two 12-wide end pieces.
	/// </summary>
	private const int PLATE_WIDTH_CALC = PLATE_WIDTH - 12 - 12;
	
	//クエストの情報
	public GameQuest.eID	m_ID; //ID
	public string			m_QuestName; //クエスト名
	public string			m_QuestDesc; //クエストの説明
	public string			m_Garantee; //達成で手にはいるアイテムなどの報酬
	
	private SpriteManager m_Spm; //プレートのスプライトマネージャ
	private GameObject	m_Go;
	private Sprite[]	m_Plate;
	private Sprite[]	m_Selecter; //選択画像
	
	private Transform	m_GUIText; //テキストの親オブジェクト
	private Transform	m_GUITextName; //名前
	private Transform	m_GUITextDesc; //説明
	
	private Rect		m_Rect; //当たり判定の矩形
	
	private bool		m_Push; //押され状態
	private bool		m_Sel; //選択状態
	private bool		m_Enabled; //押せるかどうか
	private Vector3		m_Pos; //座標
	
	public	bool		m_bOpened;//クエスト開放チェック
	
	//初期化
	public QuestPlate(SpriteManager sp, GameObject go, Transform textObject)
	{
		m_Spm = sp;
		m_Go = go;
		m_GUIText = textObject;
		
		// The labels are placed once here; the position setter moves only their parent, so these
		// offsets travel with it.
		m_GUITextName = m_GUIText.FindChild("TextQuestName"); //クエスト名
		m_GUITextName.localScale = GameScreen.GetGUITextScale();
		m_GUITextName.transform.position = new Vector3( 0, GameScreen.GetGUITextY(13)-0.5f, 0);
		
		m_GUITextDesc = m_GUIText.FindChild("TextQuestDesc"); //詳細
		m_GUITextDesc.localScale = GameScreen.GetGUITextScale();
		m_GUITextDesc.transform.position = new Vector3( 0, GameScreen.GetGUITextY(-4)-0.5f);
		
		m_ID = GameQuest.eID.eQuest_Ene5Type1_2;
		
		//スプライトの初期化
		m_Plate = new Sprite[3];
		m_Plate[0] = m_Spm.AddSpriteBB(m_Go, 12, PLATE_HEIGHT, 0, 56, 12, PLATE_HEIGHT, false);
		// The middle piece draws a texture strip only 1 wide, stretched across 332.
		m_Plate[1] = m_Spm.AddSpriteBB(m_Go, PLATE_WIDTH_CALC, PLATE_HEIGHT, 11, 56, 1, PLATE_HEIGHT, false);
		m_Plate[2] = m_Spm.AddSpriteBB(m_Go, 12, PLATE_HEIGHT, 12, 56, 12, PLATE_HEIGHT, false);
		
		m_Selecter = new Sprite[3];
		// Highlight pieces are 28 + 254 + 28 = 310 wide and start invisible.
		m_Selecter[0] = m_Spm.AddSpriteBB(m_Go, 28, 56, 56, 56, 28, 56, false);
		m_Selecter[1] = m_Spm.AddSpriteBB(m_Go, 254, 56, 56+28-1, 56, 2, 56, false);
		m_Selecter[2] = m_Spm.AddSpriteBB(m_Go, 28, 56, 56+28, 56, 28, 56, false);
		
		for (int i=0; i<3; i++)
		{
			m_Selecter[i].alpha = 0.0f;
		}
		
		//初期化
		m_Pos = Vector3.zero;
		m_Rect = new Rect();
		m_Push = false;
		m_Sel = false;
		
		// Plates come first, then each highlight piece goes in front of the last plate piece so
		// the highlight draws over the plate.
		for (int i=0; i<3; i++)
		{
			m_Spm.MoveToFront(m_Plate[i]);
		}
		
		for (int i=0; i<3; i++)
		{
			m_Spm.MoveInfrontOf(m_Selecter[i], m_Plate[2]);
		}
		
		//最初は選択できない様に
		enabled = false;
	}
	
	//文字列のセット
	public void SetGUIText(GameQuest.eID ID, string questName, string description, string garanteeStr, bool bOpened)
	{
		m_ID = ID;
		
		m_GUITextName.guiText.text = m_QuestName = questName;
		
		// Copies the description into a new string; a null description throws here.
		m_QuestDesc = new string(description.ToCharArray());
		m_Garantee = garanteeStr;
		m_bOpened = bOpened;
		m_GUITextDesc.guiText.text = m_QuestDesc;
		
	}
	
	
	//選択する
	public void On()
	{
		for (int i=0; i<3; i++)
		{
			m_Selecter[i].alpha = 1;
		}
	}
	//選択解除
	public void Off()
	{
		for (int i=0; i<3; i++)
		{
			m_Selecter[i].alpha = 0;
		}
	}
	//押されている時
	public void Down()
	{
		// Dims the plate; because alpha reads m_Plate[0], it reports 0.8 until Up.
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
		for (int i=0; i<3; i++)
		{
			m_Spm.RemoveSprite(m_Plate[i]);
			m_Spm.RemoveSprite(m_Selecter[i]);
		}
		Object.Destroy(m_GUITextName.gameObject);
		Object.Destroy(m_GUITextDesc.gameObject);
	}
	
	//座標のセット
	public Vector3 position
	{
		set {
			m_Pos = value;
			// Centres are measured from the left edge x-178: left +6, middle 12+166 (half of 332),
			// right 12+332+6. For x=0, that gives -172, 0 and 172.
			m_Plate[0].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+6,           m_Pos.y, m_Pos.z);
			m_Plate[0].Transform();
			m_Plate[1].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+12+166,    m_Pos.y, m_Pos.z);
			m_Plate[1].Transform();
			m_Plate[2].clientTransform.position = new Vector3(m_Pos.x-PLATE_WIDTH/2+12+PLATE_WIDTH_CALC+6, m_Pos.y, m_Pos.z);
			m_Plate[2].Transform();
			
			// Pieces sit at -141, 0 and 141: the 28-wide ends span -155..-127 and 127..155 around
			// the 254-wide middle.
			m_Selecter[0].clientTransform.position = m_Pos+new Vector3(-141,0,0);
			m_Selecter[0].Transform();
			m_Selecter[1].clientTransform.position = m_Pos;
			m_Selecter[1].Transform();
			m_Selecter[2].clientTransform.position = m_Pos+new Vector3(141,0,0);
			m_Selecter[2].Transform();
			
			// For pos (0,0), the hit area is x -178..178, y -32..32.
			m_Rect = new Rect(m_Pos.x - PLATE_WIDTH/2, m_Pos.y - PLATE_HEIGHT/2, PLATE_WIDTH, PLATE_HEIGHT);
			
			// The label parent follows the plate's x and sits 8 above its y before GameScreen
			// conversion.
			m_GUIText.transform.position = new Vector3( GameScreen.GetGUITextX( (int)m_Pos.x ), GameScreen.GetGUITextY((int)m_Pos.y+8) ,0);
		}
		get { return m_Pos; }
	}
	//押せるかどうか
	public bool enabled
	{
		get { return m_Enabled; }
		set { 
			m_Enabled = value; 
		}
	}
	public bool selecter
	{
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
		get { return m_Plate[0].alpha; }
		set { 
			for (int i=0; i<3; i++)
			{
				m_Plate[i].alpha = value; 
			}
			// The highlight follows the fade only while selected; otherwise it is held at 0.
			if (m_Sel)
			{
				for (int i=0; i<3; i++)
				{
					m_Selecter[i].alpha = value;
				}
			}
			else 
			{
				for (int i=0; i<3; i++)
				{
					m_Selecter[i].alpha = 0.0f; 
				}
			}
			
			m_GUITextName.guiText.material.color = new Color(1,1,1, value);
			m_GUITextDesc.guiText.material.color = new Color(1,1,1, value);
		}
	}
	//表示隠し
	public bool hidden
	{
		get { return m_Plate[0].hidden; }
		set { 
			for (int i=0; i<3; i++)
			{
				m_Plate[i].hidden = value; 
			}
			for (int i=0; i<3; i++)
			{
				m_Selecter[i].hidden = value;
			}
			m_GUITextName.guiText.enabled = !value;
			m_GUITextDesc.guiText.enabled = !value;
		}
	}
}
