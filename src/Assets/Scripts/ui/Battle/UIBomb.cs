/*
 * Shows the bomb slot icon in the bottom-right corner of the battle screen with a two-digit
 * counter, and lets the player tap it to use the selected bomb. Start builds the sprites, and the
 * first Update packs the usable slots into m_Item through SetItem. Each later Update hides or
 * shows the UI, steps the phase machine, works out whether a bomb can be used, reads touches in
 * Controller and places the icon in ItemPosition. A successful drop blinks the icon, then SetItem
 * rebuilds the list from the changed BombData, and the mine flag set on use stays on until
 * ActiveBombMine is called.
 */
using UnityEngine;

/// <summary>
/// 爆弾のUI
/// </summary>
public class UIBomb : MonoBehaviour {
	/// <summary>
	/// 移動量
	/// </summary>
	const float MOVE_SIZE = 24.0f;
	/// <summary>
	/// 移動速度
	/// </summary>
	const float MOVE_SPEED = 10.0f;
	/// <summary>
	/// 数値の最大値
	/// </summary>
	const int NUM_MAX = 2;

	/// <summary>
	/// 状態
	/// </summary>
	private enum ePhase {
		eMain,		// メイン
		eRightIn,	// 右移動
		eRightOut,	// 右出る
		eLeftIn,	// 左移動
		eLeftOut,	// 左出る
		eBlink,		// 点滅
		eNone		// 存在しない
	};
	private ePhase m_Phase;
	/// <summary>
	/// Horizontal offset of the selected icon from m_IconPos during a slide, kept within plus or
	/// minus MOVE_SIZE; ItemPosition also turns it into a fade.
	/// </summary>
	private float m_MoveX;

	private SpriteManager	spriteManager;
	private Sprite[] m_Number;

	/// <summary>
	/// One packed entry per usable slot; m_Alpha is the icon's own opacity before the UI-wide
	/// m_Alpha and the show factor are applied.
	/// </summary>
	private struct ItemIcon {
		public BombData.eBombSlot	m_ID;		// アイテムページのＩＤ
		public Sprite				m_Icon;		// アイコン
		public float				m_Alpha;	// 透過
	};
	private ItemIcon[] m_Item;
	private Vector3 m_IconPos;					// アイテムアイコン座標
	private Rect m_IconRect;					// アイコンの矩形
	/// <summary>
	/// Set by a touch-down inside m_IconRect, so a release counts as a tap only when the press also
	/// started on the icon.
	/// </summary>
	private bool m_IconPush;					// 押してるか
	private int m_ItemSelect;					// どのアイテムを選択しているか
	private int m_ItemMax;						// アイテムのページ数
	private bool	m_IsShow;					// アイテムのページを表示しているか
	private bool	m_IsUse;					// 使用可能か
	private float	m_Blink;					// ブリンク
	private float	m_Alpha;					// ＵＩの透過
	private bool	m_Enabled;					// ＵＩが利用可能か

	private Bomb	m_Bomb;						// 爆弾
	private BombData	m_BombData;				// 爆弾データ
	/// <summary>
	/// While set, the UI stays dimmed and taps are ignored; within this class only ActiveBombMine
	/// clears it.
	/// </summary>
	private bool	m_BombMineUse;				// マインを使ったかフラグ

// 初期化フラグ
	private bool	m_Init;

	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {
		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

		// Five entries are allocated up front, and InitItem indexes this array by slot number, so
		// the slot enum must not hold more slots than this.
		m_ItemMax = 5;
		m_Item = new ItemIcon[m_ItemMax];

		InitItem();
		// The icon centre sits 48 units left of the right edge and 24 above the bottom, measured
		// from the screen centre; m_IconRect is the 48 by 48 square around it.
		m_IconPos = new Vector3((float)(GameScreen.Width/2) - 24.0f*2, -(float)(GameScreen.Height/2) + 24.0f, 0.0f);
		m_IconRect = new Rect(m_IconPos.x-MOVE_SIZE, m_IconPos.y-MOVE_SIZE, MOVE_SIZE*2, MOVE_SIZE*2);

		m_IconPush = false;
		m_ItemSelect = 0;
		m_IsUse = true;
		m_IsShow = false;
 		m_Enabled = true;
		m_Alpha = 1.0f;
		m_Phase = ePhase.eMain;

		m_BombMineUse = false;
 		GameSystem gameSystem = GameSystem.Instance;
		gameSystem.SetUIBomb(this);
		m_Bomb = gameSystem.GetBomb();
		m_BombData = UserData.Instance.GetBombData();

		m_Number = new Sprite[NUM_MAX];
		// Digits are placed right to left, with the ones digit at x+20 and the tens digit 10 units
		// further left.
		DrawNumber(0,m_IconPos.x+20,m_IconPos.y-14);

		// The counter shows one less than BombData's bomb count, and SetNumber clamps it at zero.
		SetNumber(0, m_BombData.GetBombCount()-1);
	}
	/// <summary>
	/// 表示させていない状況は
	/// </summary>
	bool IsNotShowing() {
		GameSystem gameSystem = GameSystem.Instance;
 
		// チュートリアル未達成
		if(!UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBattleSpark)) {
			return true;
		}
		// ポーズ
		if (gameSystem.IsPaused(GameSystem.ePause.eWorld) ||
		// ステートがバトルモードでない
			gameSystem.GetMode() != GameSystem.eMode.eMode_Battle
		) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update () {
		PlayerData playerData;
		GameSystem gameSystem;
		Color	color;

// 初期化フラグ
		if (!m_Init) {
			// Runs once, on the first Update, when Start has already created the icon sprites and
			// fetched m_BombData.
			SetItem();
			m_Init = true;
		}

		gameSystem = GameSystem.Instance;
		if ( gameSystem.IsPaused(GameSystem.ePause.eUI) ) {
			return;
		}
		// An unfinished tutorial, a world pause or leaving battle mode hides the icons but keeps
		// the selection and phase as they are.
		if (IsNotShowing()) {
			// 非表示させていない状況で表示の場合は
			if (m_IsShow) {
				ShowItem(false);
			}
			return;
		}
		// アイテム数０の場合
		if( m_ItemMax <= 0 ) {
			// 表示状態なら
			if (m_IsShow) {
				ShowItem(false);
			}
			return;
		}
		// 表示させる
		if (!m_IsShow) {
			ShowItem(true);
		}

		playerData = UserData.Instance.GetPlayerData();
		if (playerData!=null) {
			switch( m_Phase ) {
			case ePhase.eMain:
				break;
			// Slide-out phases move the icon by MOVE_SPEED per unit of Frame.delta until it is
			// MOVE_SIZE off centre, then hide it, step the selection with wrap-around and bring
			// the next entry in from the opposite side; going from 0 to -24 takes 2.4 units of
			// delta.
			case ePhase.eLeftOut:
				m_MoveX-=Frame.delta*MOVE_SPEED;
				if (m_MoveX <= -MOVE_SIZE) {
					m_MoveX = MOVE_SIZE;
					m_Item[m_ItemSelect].m_Icon.alpha = 0;
					m_ItemSelect++;
					if (m_ItemSelect >= m_ItemMax) {
						m_ItemSelect = 0;
					}
					m_Phase = ePhase.eRightIn;
				}
				break;
			case ePhase.eRightOut:
				// スライド移動
				m_MoveX+=Frame.delta*MOVE_SPEED;
				if (m_MoveX >= MOVE_SIZE) {
					m_MoveX = -MOVE_SIZE;
					m_Item[m_ItemSelect].m_Icon.alpha = 0;
					m_ItemSelect--;
					if (m_ItemSelect < 0) {
						m_ItemSelect = m_ItemMax - 1;
					}
					m_Phase = ePhase.eLeftIn;
				}
				break;
			case ePhase.eLeftIn:
				// スライド移動
				m_MoveX+=Frame.delta*MOVE_SPEED;
				if (m_MoveX >= 0) {
					m_MoveX = 0.0f;
					m_Phase = ePhase.eMain;
				}
				break;
			case ePhase.eRightIn:
				// スライド移動
				m_MoveX-=Frame.delta*MOVE_SPEED;
				if (m_MoveX <= 0) {
					m_MoveX = 0.0f;
					m_Phase = ePhase.eMain;
				}
				break;
			// m_Blink counts down from MOVE_SIZE and the colour flips every 2 units: above 22 it
			// is gray, from 22 to 20 white, and so on, giving six pairs before SetItem rebuilds
			// the list for the new bomb data.
			case ePhase.eBlink:
				m_Blink-=Frame.delta;
				color = ((int)(m_Blink/2))%2<1 ? Color.white : Color.gray;
				m_Item[m_ItemSelect].m_Icon.SetColor(color);
				if (m_Blink<=0) {
					SetItem();
					m_Phase = ePhase.eMain;
				}
				break;
			}
			// 使えないフラグ
			bool unable = gameSystem.GetPlayer().IsAttacking() ||
							gameSystem.GetPlayer().IsDead() ||
							gameSystem.GetBattleEnemy().IsDead() ||
							m_Bomb.IsActivate() ||
							m_BombMineUse;
			// 使える状態から使えない状態へ
			if ( m_Enabled && unable ) {
				// Any of the conditions above dims the whole UI to half opacity and keeps
				// Controller from running; m_Alpha changes only on these two transitions.
				m_Enabled = false;
				m_Alpha = 0.5f;
			// 使えない状態から使える状態へ
			} else if ( !m_Enabled && !unable ) {
				m_Enabled = true;
				m_Alpha = 1.0f;
			}
			if ( m_Enabled ) {
				Controller();
			}
			// Runs even while disabled, so the halved opacity still reaches the sprites.
			ItemPosition();
		}
	}
	/// <summary>
	/// コントローラー
	/// </summary>
	void Controller() {
		GameSound	gSound = GameSound.Instance;

		// Taps are taken only while the icon is at rest, not while it slides or blinks.
		if (m_Phase!=ePhase.eMain) {
			return;
		}
		UITouch.Status	status = UITouch.Check(m_IconRect);
		if (status==UITouch.Status.eDown) m_IconPush = true;
		// A release counts only after a press on the icon, and sliding off the icon (eOut) cancels
		// the press.
		if (m_IconPush && status==UITouch.Status.eUp) {
			Bomb	bomb = GameSystem.Instance.GetBomb();
			if ( bomb.IsAbleToDropBomb( m_Item[m_ItemSelect].m_ID ) ) {
				m_Blink = MOVE_SIZE;
 				m_Phase = ePhase.eBlink;
				m_Bomb.Activate(m_Item[m_ItemSelect].m_ID);
				// Using packed index 0 sets the mine flag; any other index empties BombData's last
				// slot instead.
				if (m_ItemSelect == 0) {
					m_BombMineUse = true;
				} else {
					m_BombData.EmptyLastSlot();
				}
				SetNumber(0, m_BombData.GetBombCount()-1);
			}
			m_IconPush = false;
		} else if (m_IconPush && status==UITouch.Status.eOut) {
 			m_IconPush = false;
		}
	}
	/// <summary>
	/// アイテムを初期化
	/// </summary>
	void InitItem() {
		// Creates one hidden, fully transparent sprite per slot; SetItem later sets the UV and
		// unhides the ones in use.
		for ( BombData.eBombSlot	i=BombData.eBombSlot.eMine ; i<BombData.eBombSlot.eSlotNum ; i++ ) {
			int j = (int)i;
			m_Item[j].m_ID = i;
			m_Item[j].m_Icon = spriteManager.AddSpriteBB(this.gameObject, 48.0f, 48.0f, 0, 256, 48, 48);
			m_Item[j].m_Alpha = 0.0f;
			m_Item[j].m_Icon.hidden = true;
			m_Item[j].m_Icon.alpha = m_Item[j].m_Alpha;
		}
	}
	/// <summary>
	/// アイテムのページをセット
	/// </summary>
	void SetItem( ) {
		BombData.eBombSlot	SlotID;
		int cnt = 0;
		for ( int i=0; i<(int)BombData.eBombSlot.eSlotNum; i++ ) {
			SlotID = (BombData.eBombSlot)i;
			// Slots with a negative level are skipped and the rest are packed from index 0, so
			// m_Item indices stop matching slot numbers after this call.
			if (m_BombData.GetLevel(SlotID)>=0) {
				m_Item[cnt].m_ID = SlotID;
				// The mine uses item icon 18 and every other slot uses 17, looked up through
				// ItemData's UV table.
				int iconID = (SlotID==BombData.eBombSlot.eMine)?18:17;
				Vector2	v = UserData.Instance.GetItemData().GetIconUV(iconID);
				m_Item[cnt].m_Icon.lowerLeftUV = spriteManager.PixelCoordToUVCoord((int)v.x,(int)v.y);
				m_Item[cnt].m_Icon.hidden = false;
				m_Item[cnt].m_Alpha = 0.0f;
				m_Item[cnt].m_Icon.alpha = m_Item[cnt].m_Alpha;
				cnt++;
			}
		}
		m_ItemMax = cnt;
		// Entries past the packed count are hidden, so a slot lost since the last rebuild
		// disappears.
		for ( int i=m_ItemMax; i<m_Item.Length; i++ ) {
			m_Item[i].m_Icon.hidden = true;
			m_Item[i].m_Alpha = m_Item[i].m_Icon.alpha = 0.0f;
		}
		// Selection starts at 0 when nothing is packed; otherwise it starts at the last packed
		// entry, so with three usable slots it is index 2.
		m_ItemSelect = 0;
		if( m_ItemMax > 0 ) {
			// マインからスタート
			m_ItemSelect = m_ItemMax - 1;
		}
		// Clearing m_IsShow makes the next Update call ShowItem(true).
		m_IsShow = false;
	}
	/// <summary>
	/// アイテムを表示させる
	/// </summary>
	void ShowItem(bool val) {
		// 表示
		m_IsShow = val;
		// Hiding multiplies by zero, while showing uses each icon's own alpha times the UI-wide
		// m_Alpha; the digits get the bare factor here and ItemPosition sets them to m_Alpha in
		// the same frame.
		float alphaParam = val?1:0;
		for ( int i=0; i<m_ItemMax; i++ ) {
			m_Item[i].m_Icon.alpha = m_Item[i].m_Alpha*alphaParam*m_Alpha;
		}
		for ( int i=0; i<NUM_MAX; i++ ) {
			m_Number[i].alpha = alphaParam;
		}
	}
	/// <summary>
	/// アイテム位置座標
	/// </summary>
	void ItemPosition() {
		if( m_ItemMax > 0 ) {
			m_Item[m_ItemSelect].m_Icon.clientTransform.position = m_IconPos+new Vector3(m_MoveX, 0.0f, 0.0f);
			m_Item[m_ItemSelect].m_Icon.Transform();
			// Opacity fades with distance from the centre: at m_MoveX 12 it is 1 - 12/48 = 0.75,
			// and a disabled UI halves that to 0.375; when m_IsUse is false it is cut to a fifth
			// first.
			m_Item[m_ItemSelect].m_Alpha = 1.0f - Mathf.Abs(m_MoveX)/(MOVE_SIZE*2);
			if (!m_IsUse) {
				m_Item[m_ItemSelect].m_Alpha*=0.2f;
			}
			m_Item[m_ItemSelect].m_Icon.alpha=m_Item[m_ItemSelect].m_Alpha*m_Alpha;
 
			// 見えない右のものはalphaを０にする
			for (int i=0; i<m_ItemMax; i++) {
				if (i!=m_ItemSelect) {
					m_Item[i].m_Icon.alpha = 0;
				}
			}
			for ( int i=0; i<NUM_MAX; i++ ) {
				m_Number[i].alpha = m_Alpha;
			}
		}
	}
	/// <summary>
	/// 反応したかのエリア
	/// </summary>
	public bool IsTouched( Vector2 touchPos ) {
		// Lets other touch handling check whether a screen position falls on the icon, and it
		// returns false while the icon is hidden.
		Vector2 v = GameScreen.ScreenToUI(touchPos);
		if( m_IsShow && m_IconRect.Contains(v) ){
			return true;
		}
		return false;
	}
	/// <summary>
	/// 数値を描画
	/// </summary>
	void DrawNumber(int id,float nx, float ny) {
		int i;
		// Each counter id gets two digit sprites, the ones digit at nx and the tens digit at
		// nx-10, both created transparent.
		int oid = id*2;
  		for ( i=0; i<2; i++ ) {
  			m_Number[oid+i] = spriteManager.AddSpriteBB(this.gameObject, 16.0f, 16.0f,  32, 496, 16, 16);
  			m_Number[oid+i].clientTransform.position = new Vector3(nx-10*i, ny, 0.0f);
 			m_Number[oid+i].Transform();
			m_Number[oid+i].alpha = 0;
		}
	}
	/// <summary>
	/// 数値をセット
	/// </summary>
	void SetNumber( int id, int num ) {
		int i,j;
		int offset;
		int val = num;

		if (val<0) {
			val = 0;
		}
		string snum = val.ToString();
		offset = id*2;
		// Values 0 and 1 show only the cell at pixel x 192, which is 32 + 16*10, the cell after
		// digit 9 in the same row; that cell also pads unused high digits.
		if ( val<=1 ) {
			for ( i=0; i<2; i++ ) {
				m_Number[offset+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(192,496);
			}
		} else {
			for ( i=0; i<snum.Length; i++ ) {
				// Digits are written from the least significant: for 12, index 0 gets digit 2 at
				// pixel x 64 and index 1 gets digit 1 at x 48.
				j = int.Parse(snum.Substring((snum.Length-i)-1,1));
				m_Number[offset+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(32+16*j,496);
			}
			for ( ;i<2; i++ ) {
				m_Number[offset+i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(192,496);
			}
		}
	}
	/// <summary>
	/// マイン使用フラグを解除
	/// </summary>
	public void ActiveBombMine() {
		// Clears the mine flag, so the next Update can re-enable the UI if no other condition
		// blocks it.
		m_BombMineUse = false;
	}
}
