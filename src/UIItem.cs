/*
 * Shows one item icon for the held potions, with its count and two arrows to cycle through them,
 * and uses the shown item when the icon is tapped. SetItem packs the held potion types into the
 * front of m_Item and sets m_ItemMax, while the selected index is read and written on the shared
 * ItemData as m_UIItemSelect. Update gates everything on pause, game mode and whether anything is
 * held, refreshes from ItemData when it reports a change, advances the slide or blink phase, reads
 * touches in Controller, and ends with ItemPosition, which writes the icon position and alphas.
 */
using System;
using UnityEngine;

public class UIItem : MonoBehaviour {

	/// <summary>
	/// MOVE_SIZE is both the slide distance and half the 48-pixel icon; MOVE_SPEED is units per
	/// Frame.delta.
	/// </summary>
	private const	float MOVE_SIZE = 24.0f;
	private const	float MOVE_SPEED = 10.0f;
	/// <summary>
	/// Count of arrow buttons and also of count digits.
	/// </summary>
	private const	int	NUM_MAX = 2;

	/// <summary>
	/// eMain is idle; each Out phase slides the current icon off one side and the matching In phase
	/// brings the newly selected icon in from the other side; eBlink flashes after a use.
	/// </summary>
	enum ePhase {
		eMain,
		eRightIn,
		eRightOut,
		eLeftIn,
		eLeftOut,
		eBlink,
		eNone,
	}

	/// <summary>
	/// After SetItem, slots 0 to m_ItemMax-1 hold the held potion types in eItemID order.
	/// </summary>
	struct	ItemIcon
	{
		public	GameItem.eID m_ID;
		public	Sprite		m_Icon;			// 表示アイコン
		public	int			m_Count;		//アイテム所持数
		public	float		m_Alpha;		//フェード再現用
	}

	ePhase		m_Phase;
	/// <summary>
	/// Offset of the selected icon from m_IconPos, between -MOVE_SIZE and MOVE_SIZE.
	/// </summary>
	float		m_MoveX;	// ドラッグＸ座標

	// 部品
	SpriteManager	spriteManager;
	Sprite[]		m_Number;		//アイテム所持数

	ItemIcon[] m_Item;	// アイテムアイコン

	// ボタン
	UIButton[]	m_Button;
	Vector3	m_IconPos;
	Rect	m_IconRect;
	bool	m_IconPush;
	int		m_ItemMax;	//表示アイコン数

	bool	m_IsShow;
	bool	m_IsUse;

	float	m_Blink;

	/// <summary>
	/// 1 while input is enabled, 0.5 while the player attacks or either side is dead; multiplied
	/// into the icon and button alphas.
	/// </summary>
	float	m_Alpha;	//フェード再現用
	bool	m_Enabled;
		

	GameItem.eID[]	eItemID = new GameItem.eID[]{
		GameItem.eID.ePortionS,
		GameItem.eID.ePortionM,
		GameItem.eID.ePortionL,
	};

	ItemData	m_It;

	// Use this for initialization
	void Start () {
		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

		m_It = UserData.Instance.GetItemData();

		// セリの準備
		m_Item = new ItemIcon[eItemID.Length];
		// m_Item must exist before these run; SetItem also clamps m_UIItemSelect, which the
		// SetNumber call below indexes with.
		InitItem();
		SetItem();

		//画像表示
		m_IconPos = new Vector3( -GameScreen.Width / 2 + 32 + 24,
								  GameScreen.Height / 2 - 24-24 - GameScreen.Header,0f );
		// The 48x48 touch rect is centred on the icon by subtracting MOVE_SIZE from each
		// coordinate.
		m_IconRect = new Rect( m_IconPos.x - MOVE_SIZE, m_IconPos.y - MOVE_SIZE, 48, 48 );
		m_IconPush = false;

		m_Button = new UIButton[ NUM_MAX ];
		for ( int i = 0; i < NUM_MAX; i++ ){
			m_Button[i] = new UIButton( spriteManager, gameObject, 36, 28, 
										372, 228 );
			m_Button[i].ActiveUV( 410, 228 );
			// Arrow 0 sits 44 units left of the icon and arrow 1 44 units right, both 6 lower,
			// invisible until ShowItem.
			m_Button[i].position = m_IconPos + new Vector3( -44 + i * 88, -6, 0 );
			m_Button[i].alpha = 0;
		}
		m_Button[1].Reverse();	//左右矢印は、表示切り替えでテクスチャ座標が逆
								//下矢印と右矢印は同じテクスチャ

		m_Number = new Sprite[ NUM_MAX ];
		// Digit sprites must exist before SetNumber writes their UVs.
		DrawNumber( 0, m_IconPos.x + 20, m_IconPos.y - 14 );
		SetNumber( 0, m_Item[m_It.m_UIItemSelect].m_Count );

		m_IsUse = true;
		// Starting false makes the first Update with items call ShowItem(true).
		m_IsShow = false;
		m_Enabled = true;
		m_Alpha = 1.0f;

		m_Phase = ePhase.eMain;
		ItemPosition();

		GameSystem.Instance.SetUIItem( this );
	}

	// Update is called once per frame
	void Update () {
		GameSystem	gs = GameSystem.Instance;
		if (gs.IsPaused(GameSystem.ePause.eUI)) {
			//UIポーズチェック
			return ;
		}

		//戦闘後のリザルトではポーズ
		if (gs.IsPaused(GameSystem.ePause.eWorld) ||
			gs.GetMode() != GameSystem.eMode.eMode_Field &&
			gs.GetMode() != GameSystem.eMode.eMode_Battle){
			// Hides everything but keeps the phase and slide state untouched.
			if (m_IsShow) {
				ShowItem( false );
			}
			return ;
		}

		//移動状態ならデータの最新化
		if( m_Phase == ePhase.eMain && m_It.IsUpdate() ){
			SetItem();
			SetNumber( 0, m_Item[m_It.m_UIItemSelect].m_Count );
			m_It.SetItemUpdate( false );
		}
		//最大値が0なら表示終了
		if( m_ItemMax <= 0 ){
			if (m_IsShow) {
				ShowItem( false );
			}
			return ;
		}else if (!m_IsShow) {
			ShowItem( true );
		}

		// プレイヤー状態によるアイテム使用の制限
		PlayerData	player = UserData.Instance.GetPlayerData();
		if( player != null ){
			// Toggles only on a change; ItemPosition dims the icon to 20% while m_IsUse is false.
			if( m_IsUse && player.IsDiseased( PlayerData.eDisease.eCantUseItem ) ){
				UseItemUI( false );
			}else if( !m_IsUse && !player.IsDiseased( PlayerData.eDisease.eCantUseItem ) ){
				UseItemUI( true );
			}

			switch (m_Phase) {
			case	ePhase.eMain:
				break;
			case	ePhase.eLeftOut:
				// Once the icon is MOVE_SIZE off to the left, the old icon is cleared, the index
				// steps to the next slot with wrap-around (with 3 items, 2 becomes 0), and the new
				// icon starts at +MOVE_SIZE.
				m_MoveX -= Frame.delta * MOVE_SPEED;
				if( m_MoveX <= -MOVE_SIZE ){
					m_MoveX = MOVE_SIZE;
					m_Item[m_It.m_UIItemSelect].m_Icon.alpha = 0;
					m_It.m_UIItemSelect++;
					// 範囲外にならないように
					if( m_It.m_UIItemSelect >= m_ItemMax ){
						m_It.m_UIItemSelect = 0;
					}
					SetNumber( 0, m_Item[m_It.m_UIItemSelect].m_Count );
					m_Phase = ePhase.eRightIn;
				}
				break;
			case	ePhase.eRightOut:
				// Mirror of eLeftOut: the index steps back, 0 wrapping to m_ItemMax-1, and the new
				// icon enters from -MOVE_SIZE.
				m_MoveX += Frame.delta * MOVE_SPEED;
				if( MOVE_SIZE <= m_MoveX ){
					m_MoveX = -MOVE_SIZE;
					m_Item[m_It.m_UIItemSelect].m_Icon.alpha = 0;
					m_It.m_UIItemSelect--;
					if( m_It.m_UIItemSelect < 0 ){
						m_It.m_UIItemSelect = m_ItemMax - 1;
					}
					SetNumber( 0, m_Item[m_It.m_UIItemSelect].m_Count );
					m_Phase = ePhase.eLeftIn;
				}
				break;
			case	ePhase.eLeftIn:
				m_MoveX += Frame.delta * MOVE_SPEED;
				if( 0 <= m_MoveX ){
					m_MoveX = 0;
					m_Phase = ePhase.eMain;
				}
				break;
			case	ePhase.eRightIn:
				m_MoveX -= Frame.delta * MOVE_SPEED;
				if( m_MoveX <= 0 ){
					m_MoveX = 0;
					m_Phase = ePhase.eMain;
				}
				break;
			case	ePhase.eBlink:
				m_Blink -= Frame.delta;
				// Switches between white and gray every 2 units. On the last step m_Blink is at or
				// below 0, so the modulo is 0 or -1 and the icon is left white.
				Color	col = ((int)(m_Blink/2)) % 2 < 1 ? Color.white : Color.gray;
				m_Item[m_It.m_UIItemSelect].m_Icon.SetColor( col );
				if( m_Blink <= 0 ){
					m_Phase = ePhase.eMain;
				}
				break;
			}

			bool	enabled;
			EnemyActBase eb = gs.GetBattleEnemy();
			bool	death = false;
			if( eb != null ){
				death = gs.GetBattleEnemy().IsDead();
			}
			// Input is off while the player attacks, the player is dead, or the current battle
			// enemy is dead.
			enabled = !( gs.GetPlayer().IsAttacking() || gs.GetPlayer().IsDead() || death );
			if( m_Enabled && !enabled ){
				m_Enabled = false;
				//ボタンは暗くなる
				m_Alpha = 0.5f;
			}else if( !m_Enabled && enabled ){
				m_Enabled = true;
				//再開
				m_Alpha = 1f;
			}
			if( m_Enabled ){
				Controller();
			}

			ItemPosition();

		}//player != null
	}

	/// <summary>
	/// Arrows are read only with more than one item; a press starts a slide only from eMain, a
	/// release inside plays a sound, and dragging out just releases.
	/// </summary>
	void Controller(){
		GameSound gs = GameSound.Instance;
		UITouch.Status	ts;

		if( 1 < m_ItemMax ){
			//矢印ボタン操作
			for ( int i = 0; i < NUM_MAX; i++ ){
				ts = UITouch.Check( m_Button[i].rect );
				if( m_Phase == ePhase.eMain &&
				    ts == UITouch.Status.eDown ){
					m_MoveX = 0;
					//左右は左右ボタン、
					//それ以上は下と右ボタン
					if( i == 0 ){
						m_Phase = ePhase.eRightOut;
					}else {
						m_Phase = ePhase.eLeftOut;
					}
					m_Button[i].Down();
				}else if( m_Button[i].push && ts == UITouch.Status.eUp ){
					m_Button[i].Up();
					gs.NoteOnNext();
				}else if( m_Button[i].push && ts == UITouch.Status.eOut ){
					m_Button[i].Up();
				}
			}
		}

		//アイテム使用
		if( m_Phase == ePhase.eMain ){
			// A use needs a press and a release both on the icon, only in eMain; the local count
			// is lowered too so the number drops at once.
			ts = UITouch.Check( m_IconRect );
			if( ts == UITouch.Status.eDown ){
				m_IconPush = true;
			}else if( m_IconPush && ts == UITouch.Status.eUp ){
				//アイテムを使用してから使用数を減らす
				if( m_It.UseItem( m_Item[m_It.m_UIItemSelect].m_ID ) ){
					m_It.SubItem( m_Item[m_It.m_UIItemSelect].m_ID );
					m_Item[m_It.m_UIItemSelect].m_Count -= 1;
					SetNumber( 0, m_Item[m_It.m_UIItemSelect].m_Count );
					// Reuses MOVE_SIZE as the blink length, 24 units of Frame.delta.
					m_Blink = MOVE_SIZE;
					m_Phase = ePhase.eBlink;
					gs.NoteOnDecide();
				}
				m_IconPush = false;
			}else if( m_IconPush && ts == UITouch.Status.eOut ){
				m_IconPush = false;
			}
		}
	}

	//アイテムアイコンの作成
	void InitItem(){
		// Creates one hidden, transparent icon per potion type; SetItem later assigns each its
		// texture region.
		for( int i = 0; i < eItemID.Length; ++i ){
			m_Item[i].m_ID = eItemID[i];
			//アイコンの作成
			m_Item[i].m_Icon = spriteManager.AddSpriteBB( gameObject, 48, 48, 0, 256, 48, 48 );
			m_Item[i].m_Count = 0;
			m_Item[i].m_Alpha = 0.0f;
			m_Item[i].m_Icon.hidden = true;
			m_Item[i].m_Icon.alpha = m_Item[i].m_Alpha;
		}
	}

	//アイテムアイコンのデータを更新
	void SetItem(){
		// Example: holding 0 small, 3 medium and 1 large gives slot 0 medium (3), slot 1 large
		// (1), m_ItemMax 2, and slot 2 hidden.
		int	cnt = 0;
		for( int i = 0; i < eItemID.Length; ++i ){
			int	num = m_It.GetItemCount( eItemID[i] );

			if( num <= 0 ){
				continue ;
			}

			GameItem.ItemInfo	info = GameItem.GetItemInfo( eItemID[i] );

			// IoonのUVによる作成
			m_Item[cnt].m_ID = eItemID[i];
			Vector2			uv = m_It.GetIconUV( info.m_IconID );
			m_Item[cnt].m_Icon.lowerLeftUV = spriteManager.PixelCoordToUVCoord( (int)uv.x, (int)uv.y );
			m_Item[cnt].m_Icon.hidden = false;
			m_Item[cnt].m_Count = num;
			m_Item[cnt].m_Alpha = 0.0f;
			m_Item[cnt].m_Icon.alpha = m_Item[cnt].m_Alpha;

			cnt++;
		}
		m_ItemMax = cnt;
		//アイテム所持が2種以下の場合は、前のスプライトを消す
		//アイテム所持が多くなることはないので、シンプル表示
		for( int i = m_ItemMax; i < eItemID.Length; ++i ){
			m_Item[i].m_Icon.hidden = true;
			m_Item[i].m_Alpha = m_Item[i].m_Icon.alpha = 0;
		}

		//選択番号が最終アイテム数に収まっていないならば、調整を行う
		if( 0 < m_ItemMax ){
			// With m_ItemMax 2 and a stored selection of 2, the selection becomes 1.
			if( m_ItemMax <= m_It.m_UIItemSelect ){
				m_It.m_UIItemSelect = m_ItemMax - 1;
			}
		// 表示するものがないなら0
		}else{	
			m_It.m_UIItemSelect = 0;
		}
		m_IsShow = false;	//移動中であっても表示を生けるために、
							// Update内で更新
	}

	// アイテム利用の可否
	void UseItemUI( bool val ){
		m_IsUse = val;
	}

	// アイテムの表示を切り替える
	void ShowItem( bool val ){
		// Icons combine their own fade factor with the show value and m_Alpha; digits use only the
		// show value.
		m_IsShow = val;

		float	alpha;
		if (val) {
			alpha = 1.0f;
		}else{
			alpha = 0.0f;
		}

		//アイテムアイコンのアルファ値
		for( int i = 0; i < m_ItemMax; ++i ){
			m_Item[i].m_Icon.alpha = m_Item[i].m_Alpha * alpha * m_Alpha;
		}

		//アイテム個数表示
		for( int i = 0; i < NUM_MAX; ++i ){
			m_Number[i].alpha = alpha;
		}

		//アイテム個数が2未満なら左右ボタン表示させない。
		if( m_ItemMax <= 1 ){
			alpha = 0;
		}

		//左右切り替えボタン
		for( int i = 0; i < NUM_MAX; ++i ){
			m_Button[i].alpha = alpha * m_Alpha;
		}
	}

	//アイテム座標の調整
	void ItemPosition(){
		//アイテム座標
		if( 0 < m_ItemMax ){
			// Overrides the alphas ShowItem set. The selected icon's fade is 1 - |m_MoveX|/48, so
			// 0.5 at either slide edge and 1 when centred.
			m_Item[m_It.m_UIItemSelect].m_Icon.clientTransform.position = 
				m_IconPos + new Vector3( m_MoveX, 0f, 0f );
			m_Item[m_It.m_UIItemSelect].m_Icon.Transform();
			//フェード作成
			m_Item[m_It.m_UIItemSelect].m_Alpha = 1.0f - Mathf.Abs( m_MoveX ) / 48f;
			//アイテム利用不可なら暗く
			if( !m_IsUse ){
				m_Item[m_It.m_UIItemSelect].m_Alpha *= 0.2f;
			}
			m_Item[m_It.m_UIItemSelect].m_Icon.alpha = m_Item[m_It.m_UIItemSelect].m_Alpha 
														* m_Alpha;
			//選択番号以外のスプライトを消す（消す必要はない？念のため消しておく）
			for( int i = 0; i < m_ItemMax; ++i ){
				if( i == m_It.m_UIItemSelect ){
					continue ;
				}
				m_Item[i].m_Icon.alpha = 0;
			}

			//左右切り替えボタン
			float	alpha = m_ItemMax <= 1 ? 0 : 1;
			for( int i = 0; i < NUM_MAX; ++i ){
				m_Button[i].alpha = alpha * m_Alpha;
			}
			//アイテム所持数
			for( int i = 0; i < NUM_MAX; ++i ){
				m_Number[i].alpha = m_Alpha;
			}
		}//0 < ItemMax
	}

	public bool IsTouched(Vector2 touchPos)
	{
		// False whenever the UI is hidden; arrow hits count only with more than one item.
		Vector2 uiPos = GameScreen.ScreenToUI(touchPos);
		if (m_IsShow) {
			//矢印ボタン
			if( 1 < m_ItemMax ){
				for (int i = 0; i < NUM_MAX; i++)
				{
					if (m_Button[i].rect.Contains(uiPos))
					{
						//矢印内に触れている
						return true;
					}
				}
			}
			//中央ボタン
			if (m_IconRect.Contains(uiPos))
			{
				//矢印外に触れている
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Each sprite sits 10 units left of the previous, so index 0 is the ones digit; id picks a
	/// block of two sprites and only 0 is passed here.
	/// </summary>
	private void	DrawNumber( int id, float nx, float ny ){
		int		i;
		int		cnt = id * 2;
		for (i = 0; i < NUM_MAX; ++i)
		{
			m_Number[cnt+i] = spriteManager.AddSpriteBB( gameObject, 16, 16, 32, 496, 16, 16 );
			//左上から右下へ数字が見える
			m_Number[cnt+i].clientTransform.position = new Vector3( nx - 10*i, ny, 0);
			m_Number[cnt+i].Transform();
			m_Number[cnt+i].alpha = 0;
		}
	}

	/// <summary>
	/// Counts of 1 or less show the blank region in both places. For 12, sprite 0 gets x 64 (32 +
	/// 16 * 2) and sprite 1 gets x 48; unused places get x 192.
	/// </summary>
	private void SetNumber( int id, int num ){
		string val = Mathf.Abs( num ).ToString();
		if( num <= 1 ){
			//表記無しは十の位にスペースを入れる
			for( int i = 0; i < NUM_MAX; ++i ){
				m_Number[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord( 192, 496 );
			}
		}else{
			int	cnt = id * 2;
			int i;
			for( i = 0; i < val.Length; ++i ){
				int no = int.Parse( val.Substring( val.Length - i - 1, 1 ) );
				m_Number[cnt+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord( 32 + 16 * no, 496 );
			}
			for( int n = i; n < NUM_MAX; ++n ){
				m_Number[cnt+n].lowerLeftUV = spriteManager.PixelCoordToUVCoord( 192, 496 );
			}
		}
	}
}
