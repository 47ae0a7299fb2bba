/*
 * Runs the post-battle result screen: DrawResult builds the sprites, grants the experience and
 * picks the drop, then LateUpdate drives a phase machine that fades in, waits, counts the gained
 * experience into the next-level figure, shows dropped items and fades out on touch. The level,
 * gained and next-level figures each use ten digit sprites in one shared m_Number array, addressed
 * by id times ten. The experience goes into PlayerData at once in DrawResult, and the count only
 * animates it, pausing while the level-up effect plays. Remove frees every sprite and plate and
 * sets the flag read through IsComlete.
 */
using UnityEngine;

/// <summary>
/// バトルリザルトUI
/// </summary>
public class UIBattleResult : MonoBehaviour {
	/// <summary>
	/// 状態
	/// </summary>
	public enum ePhase {
		eIn,		// in
		eWait,		// ウェイト
		eCountDown,	// カウントダウン
		eDropItem,	// ドロップアイテム見せ
		eDropItemFade,	// ドロップアイテムフェード
		eTouch,		// タッチ待ち
		eOut,		// out
		none		// 存在しない
	};
	private ePhase							m_Phase;
	private Sprite[] 						m_Tex;
	private Sprite[]						m_Number;
	private SpriteManager					spriteManager;
	private float							m_Frame;
	private float							m_FrameCount;
	/// <summary>
	/// The number of count steps the full transfer is spread over; 0.25*GAME_FPS gives 15 when
	/// GAME_FPS is 60.
	/// </summary>
	private float							m_CountFrames = 0.25f*Frame.GAME_FPS;
	private bool							m_IsComp;
	private int								m_NowLevel;
	private int								m_NextExp;
	private int								m_GetExp;
	/// <summary>
	/// Experience moved from m_GetExp off m_NextExp in each count step.
	/// </summary>
	private int								m_ExpSpeed;

	// define extend
	private const int SP_MAX = 7;
	/// <summary>
	/// Three numbers of ten digits each.
	/// </summary>
	private const int NUM_MAX = 30;
	/// <summary>
	/// The first drop row sits at y -80, and each later row sits LIST_SIZE lower.
	/// </summary>
	private const int LIST_Y = -80;
	private const int LIST_SIZE = 32;
	private const int RSY = -16;

	public Transform						m_ItemPrefab;			// アイテムプレハブ
	/// <summary>
	/// DrawResult fills only index 0 of the drop arrays; the other entries stay eInvalid.
	/// </summary>
	private int								m_DropMax = 3;			// 最大ドロップ数
	private int								m_ItemMax;				// ドロップ数
	private Vector3							m_ListPos = new Vector3(0.0f, LIST_Y, 0.0f);

	/// <summary>
 	/// アイテムドロップ据え置き２Ｄ
 	/// </summary>
	private Sprite							m_DropItem;				// アイテム
	/// <summary>
	/// Set by SetItemList; it also tells the fade-out whether the drop sprites need fading.
	/// </summary>
	private bool							m_IsDrop;				// ドロップフラグ
	private GameItem.eID[]					m_ItemArray;			// ドロップアイテム
	private MenuItemPlate[]					m_Item;

	/// <summary>
	/// 初期化
	/// </summary>
	void Start() {
		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

		GameSystem	gs		= GameSystem.Instance;
		gs.SetUIBattleResult(this);

		m_Tex = new Sprite[SP_MAX];
		m_Number = new Sprite[NUM_MAX];

		m_Item = new MenuItemPlate[m_DropMax];
		m_ItemArray = new GameItem.eID[m_DropMax];

		// The screen stays idle until DrawResult is called.
		m_Phase = ePhase.none;
	}
	/// <summary>
	/// 更新
	/// </summary>
	void LateUpdate() {
		float	step;
		GameSystem gs = GameSystem.Instance;
		if (gs.IsPaused(GameSystem.ePause.eUI)) {
			return;
		}

		switch (m_Phase) {
		case ePhase.eIn:
			m_FrameCount+=Frame.delta;
			// step runs from 0 to 1 over m_Frame units of Frame.delta and becomes the alpha of the
			// title and digit sprites, while the drop label stays at 0; reaching 1 starts a 5-unit
			// wait.
			step = m_FrameCount/m_Frame;
			if ( m_FrameCount>=m_Frame ) {
				step = 1.0f;
				m_Frame = 5;
				m_FrameCount = 0;
				m_Phase = ePhase.eWait;
			}
			for ( int i=0; i<SP_MAX; i++ ) {
				m_Tex[i].alpha = step;
			}
			for ( int i=0; i<NUM_MAX; i++ ) {
				m_Number[i].alpha = step;
			}
			break;
		case ePhase.eWait:
			m_FrameCount+=Frame.delta;
			if ( m_FrameCount>=m_Frame ) {
				m_FrameCount = 0;
				m_Phase = ePhase.eCountDown;
			}
			Controller();
			break;
		case ePhase.eCountDown:
			// Counting pauses while the level-up effect runs and resumes when the effect ends.
			if (!gs.GetLevelUp().IsLevelUp()) {
				CountDown();
				Controller();
			}
			break;
		case ePhase.eDropItem:
			// Runs once, because the phase changes in the same call, so plates are built and items
			// are added to the inventory a single time.
			SetItemList();
			if ( m_IsDrop ) {
				m_Frame = 2;
				m_FrameCount = 0;
				m_Phase = ePhase.eDropItemFade;
			} else {
				m_Phase = ePhase.eTouch;
			}
			break;
		case ePhase.eDropItemFade:
			m_FrameCount+=Frame.delta;
			step = m_FrameCount/m_Frame;
			if ( m_FrameCount>=m_Frame ) {
				step = 1.0f;
				m_Phase = ePhase.eTouch;
			}
 			m_DropItem.alpha = step;
			for ( int i=0; i<m_DropMax; i++ ) {
				if ( m_Item[i]!=null ) {
					m_Item[i].alpha = step;
				}
			}
			break;
		case ePhase.eTouch:
			Controller();
			break;
		case ePhase.eOut:
			m_FrameCount+=Frame.delta;
			// Fades out over 10 units; at the end Remove frees everything and the screen returns
			// to idle.
			step = 1.0f-m_FrameCount/m_Frame;
			if ( m_FrameCount>=m_Frame ) {
				m_FrameCount = m_Frame;
				Remove();
				m_Phase = ePhase.none;
			} else {
				for ( int i=0; i<SP_MAX; i++ ) {
					m_Tex[i].alpha = step;
				}
				for ( int i=0; i<NUM_MAX; i++ ) {
					m_Number[i].alpha = step;
				}
				// アイテムドロップ
				if ( m_IsDrop ) {
 					m_DropItem.alpha = step;
					for ( int i=0; i<m_DropMax; i++ ) {
						if ( m_Item[i]!=null ) {
							m_Item[i].alpha = step;
						}
					}
				}
			}
			break;
		}
	}
 
	void CountDown() {
		PlayerData	pd = UserData.Instance.GetPlayerData();
		GameSystem	gs = GameSystem.Instance;

		m_FrameCount+=Frame.delta;
		// Each whole unit of accumulated Frame.delta above 1 runs one step; a touch sets
		// m_FrameCount to m_CountFrames, so the remaining steps all run in one call.
		while ( m_FrameCount>1 ) {
			if (m_GetExp>0) {
				m_NextExp-=m_ExpSpeed;
				// Overshoot below zero is handed back: with m_NextExp 5, m_GetExp 30 and speed 20,
				// m_NextExp becomes -15, m_GetExp drops by 20 - 15 = 5 to 25, and m_NextExp is
				// reset to 0.
				if (m_NextExp<0) {
					m_GetExp-=m_ExpSpeed+m_NextExp;
					if (m_GetExp<0) {
						m_NextExp=-m_GetExp;
					} else {
						m_NextExp=0;
					}
				} else {
					m_GetExp-=m_ExpSpeed;
					if (m_GetExp<0) {
						m_GetExp=0;
					}
				}
			}
			m_FrameCount--;
			if (m_NextExp <= 0) {
				// レベルＵＰ
				if( pd.IsLevelUp() ) {
  					// レベルＵＰ演出
					gs.GetLevelUp().LevelUpStart();

					// カウント処理最終値更新
					m_NowLevel = pd.GetLevel();
					// On a level up the next level's requirement is added to the remaining figure
					// and the speed is recomputed, and the break stops the loop so counting waits
					// for the effect.
					m_NextExp += pd.GetNextLevelExp();
					m_ExpSpeed = (int)(Mathf.Min(pd.GetNextLevelExp(),m_GetExp)/m_CountFrames);
					break;
				}
				// Reaching zero without a level up, or running out of gained experience, stops the
				// count.
				m_ExpSpeed = 0;
			} else if (m_GetExp <= 0) {
				m_ExpSpeed = 0;
			}
		}
		SetNumber(0, m_NowLevel);
		SetNumber(1, m_GetExp);
		SetNumber(2, m_NextExp);

		if( pd.IsLevelUp() ) {
		} else if (!gs.GetLevelUp().IsLevelUp() && m_ExpSpeed==0) {
			// Moving on to the drop phase needs no level up reported by PlayerData, no effect
			// running and a speed of zero.
			m_Phase = ePhase.eDropItem;
		}
	}
	/// <summary>
	/// リザルト描画
	/// </summary>
	public void		DrawResult() {
		GameSystem	gs = GameSystem.Instance;
		PlayerData	pd = UserData.Instance.GetPlayerData();
		EnemyActBase	ea = GameSystem.Instance.GetBattleEnemy();

		// DrawNumber places the level at (210,40), the gained experience at (-30,6) and the
		// next-level experience at (210,-4), each growing leftward from those points.
		m_Tex[0] = spriteManager.AddSpriteBB(this.gameObject, 272.0f, 38.0f, 0, 58, 272, 38);
 		m_Tex[0].clientTransform.position = new Vector3(-104.0f, 88.0f, 0.0f);
		m_Tex[0].Transform();
 		m_Tex[1] = spriteManager.AddSpriteBB(this.gameObject, 64.0f, 24.0f, 304, 120, 64, 24);
 		m_Tex[1].clientTransform.position = new Vector3(120.0f, 42.0f, 0.0f);
		m_Tex[1].Transform();
		DrawNumber(0,210,40);

		m_Tex[2] = spriteManager.AddSpriteBB(this.gameObject, 40.0f, 24.0f, 304, 96, 40, 24);
 		m_Tex[2].clientTransform.position = new Vector3(-200.0f, 16.0f, 0.0f);
		m_Tex[2].Transform();
		DrawNumber(1,-30,  6);
		
		m_Tex[3] = spriteManager.AddSpriteBB(this.gameObject, 48.0f, 24.0f, 456, 96, 48, 24);
 		m_Tex[3].clientTransform.position = new Vector3(44.0f, 6.0f, 0.0f);
		m_Tex[3].Transform();
		DrawNumber(2,210, -4);

 		m_Tex[4] = spriteManager.AddSpriteBB(this.gameObject, 232.0f, 24.0f, 280, 152, 232, 24);
 		m_Tex[4].clientTransform.position = new Vector3(-120.0f, -2.0f, 0.0f);
		m_Tex[4].Transform();

 		m_Tex[5] = spriteManager.AddSpriteBB(this.gameObject, 232.0f, 24.0f, 280, 152, 232, 24);
 		m_Tex[5].clientTransform.position = new Vector3(120.0f, -12.0f, 0.0f);
		m_Tex[5].Transform();

		m_Tex[6] = spriteManager.AddSpriteBB(this.gameObject, 32.0f, 16.0f, 32, 40, 32, 16);
 		m_Tex[6].clientTransform.position = new Vector3(-2.0f, 4.0f, 0.0f);
		m_Tex[6].Transform();

		// アイテムドロップ
 		m_DropItem = spriteManager.AddSpriteBB(this.gameObject, 128.0f, 16.0f, 384, 120, 128, 16);
 		m_DropItem.clientTransform.position = new Vector3(-156, -48.0f, 0.0f);
		m_DropItem.Transform();
		m_DropItem.alpha = 0;

		for ( int i=0; i<SP_MAX; i++ ) {
			m_Tex[i].alpha = 0;
		}

// カウントアップスピード計算
		pd.SetAp(pd.GetApMax());
		// Level and remaining requirement are read before AddExp, so the count starts from the
		// pre-battle values.
		m_NowLevel = pd.GetLevel();
		m_NextExp = pd.GetExpForLevelUp();
		if (gs.GetFieldID()==GameFieldInfo.eFieldID.eField_00_lv4bsrm2 || gs.GetMode() == GameSystem.eMode.eMode_Ending) {
 			// On that field or in ending mode, both the experience and the drop come from
 			// GameSystem's final bout values instead of the defeated enemy.
 			m_GetExp = gs.GetFinalBoutExp();
		} else {
			m_GetExp = ea.GetExp();
		}
		// Speed is the smaller of the next level's requirement and the gain, split over
		// m_CountFrames, with a minimum of 1: a gain of 300, a requirement of 1000 and
		// m_CountFrames 15 give a speed of 20.
		m_ExpSpeed = (int)(Mathf.Min(pd.GetNextLevelExp(),m_GetExp)/m_CountFrames);
		if( m_ExpSpeed<=0 ) {
			m_ExpSpeed = 1;
		}
		// The whole gain is added to PlayerData here; the counter only animates it.
		pd.AddExp(m_GetExp);

		SetNumber(0, m_NowLevel);
		SetNumber(1, m_GetExp);
		SetNumber(2, m_NextExp);

		for ( int i=0; i<m_DropMax; i++ ) {
			m_ItemArray[i] = GameItem.eID.eInvalid;
		}
		if (gs.GetFieldID()==GameFieldInfo.eFieldID.eField_00_lv4bsrm2 || gs.GetMode() == GameSystem.eMode.eMode_Ending) {
			m_ItemArray[0] = gs.GetFinalBoutItem();
		} else {
			m_ItemArray[0] = ea.GetDropItem();
		}
		// Called even when the drop is eInvalid.
		gs.UpdateQuest(m_ItemArray[0]);
 
		m_Frame = 5;
		m_FrameCount = 0;
		m_Phase = ePhase.eIn;
		m_IsComp = false;
	}
	void DrawNumber(int id,float nx, float ny) {
		int i;
		// Ten sprites per id, laid right to left 14 units apart, so id 1 uses m_Number[10] to
		// m_Number[19].
		int oid = id*10;
		for ( i=0; i<10; i++ ) {
 			m_Number[oid+i] = spriteManager.AddSpriteBB(this.gameObject, 16.0f, 22.0f, 130, 208, 16, 22);
 			m_Number[oid+i].clientTransform.position = new Vector3(nx-14*i, ny, 0.0f);
			m_Number[oid+i].Transform();
			m_Number[oid+i].alpha = 0;
		}
	}
	void SetNumber( int id, int num ) {
		int i,j;
		int offset;
		int val = num;

		if (val<0) {
			val = 0;
		}
		string snum = val.ToString();
		offset = id*10;
		for ( i=0; i<snum.Length; i++ ) {
			j = int.Parse(snum.Substring((snum.Length-i)-1,1));
 			m_Number[offset+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(130+16*j,208);
		}
		// Unused high digits get the cell at pixel x 290, which is 130 + 16*10, the cell after
		// digit 9; a value of zero still shows a single 0.
		for ( ;i<10; i++ ) {
 			m_Number[offset+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(290,208);
		}
	}
	/// <summary>
	/// コントローラー
	/// </summary>
	public void Controller() {
		if (m_Phase == ePhase.eCountDown && UITouch.m_TouchStart) {
			// Skips the count, because CountDown then runs m_CountFrames steps in one call.
			m_FrameCount = m_CountFrames;
		}
		if (m_Phase == ePhase.eTouch && UITouch.m_TouchStart) {
 			// Any touch start in the touch phase begins the 10-unit fade-out.
 			OutResult();
		}
	}
	void OutResult() {
		m_Frame = 10.0f;
		m_FrameCount = 0;
		m_Phase = ePhase.eOut;
	}
	/// <summary>
	/// リザルトをリムーブ
	/// </summary>
	public void Remove() {
		for ( int i=0; i<SP_MAX; i++ ) {
			spriteManager.RemoveSprite(m_Tex[i]);
		}
		for ( int i=0; i<NUM_MAX; i++ ) {
			spriteManager.RemoveSprite(m_Number[i]);
		}

		// アイテムドロップ
 		spriteManager.RemoveSprite(m_DropItem);
		for ( int i=0; i<m_DropMax; i++ ) {
			if ( m_Item[i]!=null) {
				m_Item[i].Remove();
				m_Item[i] = null;
			}
		}

		// Other code can poll IsComlete to know the screen is gone, and DrawResult resets the
		// flag.
		m_IsComp = true;
	}
	/// <summary>
	/// アイテムリストをセット
	/// </summary>
	void SetItemList() {
		GameObject canvas = GameObject.Find("/GameCommon/BattleUI");
		int i;
		int itemCount = 0;
		for ( i=0; i<m_DropMax; i++ ) {
			if ( m_ItemArray[i]!=GameItem.eID.eInvalid ) {
				if (m_Item[i] == null) {
					// A plate is created under the BattleUI object only if none exists yet, and
					// each shown drop is also added to the inventory here.
					Transform t = (Transform)Transform.Instantiate(m_ItemPrefab, Vector3.zero, Quaternion.identity);
					t.transform.parent = canvas.transform;
					m_Item[i] = new MenuItemPlate(spriteManager, spriteManager, this.gameObject, t, MenuItemPlate.ePlate.eBattle);
				}
				GameItem.ItemInfo ii = GameItem.GetItemInfo(m_ItemArray[i]);
				m_Item[i].ItemIcon(ii.m_IconID);
				m_Item[i].SetGUIText(m_ItemArray[i],GameMessage.Get(ii.m_NameID),GameMessage.Get(ii.m_DetailID),string.Empty,1);
				m_Item[i].alpha = 0;
				UserData.Instance.GetItemData().AddItem(m_ItemArray[i]);
				itemCount++;
			}
		}

		if (itemCount>0) {
  			m_IsDrop = true;
			// 座標
			SetItemPosition();
		} else {
			m_IsDrop = false;
		}
	}
	/// <summary>
	/// アイテムリストの座標をセット
	/// </summary>
	void SetItemPosition() {
		int i;
		float posy;
		for ( i=0; i<m_DropMax; i++ ) {
			if ( m_Item[i]!=null ) {
				// Row i sits at -80 - 32*i, so the rows are at -80, -112 and -144.
				posy = m_ListPos.y-i*LIST_SIZE;
 				m_Item[i].position = new Vector3(m_ListPos.x, posy, m_ListPos.z);
			}
		}
	}
	/// <summary>
	/// コンプリートフラグ
	/// </summary>
	public bool IsComlete {
		get { return m_IsComp; }
	}
}
