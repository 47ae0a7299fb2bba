/*
 * Runs the system page of the menu. It shows buttons for save, load and return to title, a web
 * button when a second sprite manager exists, and one save-slot plate. PageStart builds these and
 * pauses through Frame.Pause, and PageClear unpauses and removes them. Controller advances one
 * step per call. In the main phase MenuController reads touches, and a chosen option clears the
 * slot plate, opens a yes/no MessageWindow and moves m_Phase to the matching wait phase. Once the
 * window closes, Controller acts on the answer and returns to the main phase, or goes to the end
 * phase for load and title; buttons are grey while the window is open.
 */
using UnityEngine;

public class MenuSystem : MonoBehaviour
{
	
	/// <summary>
	/// Button indices: 0 save, 1 load, 2 title, 3 web. Index 3 stays null without the second sprite
	/// manager, so each loop over the buttons tests for null.
	/// </summary>
	const int	BTN_MAX	= 4;
	
	// サブメニュー管理
	MenuSystem.ePhase	m_Phase;
	
	// ボタン
	MenuSaveSlot[]	m_Slot;
	UIButton[]	m_MenuButton;

	/// <summary>
	/// Number of filled slot plates. ListClear sets it to 0, after which SetItemPosition positions
	/// no plate.
	/// </summary>
	int		m_ListMax;
	/// <summary>
	/// Scroll position of the slot list, which SetItemPosition clamps.
	/// </summary>
	Vector3	m_ListPos;
	const int	LIST_Y     = -28;
	const int	LIST_SIZE  = 54;
	const int   LIST_MIN   = 3;
	/// <summary>
	/// Plates fade out over 10 units above LIST_TOP or below LIST_BOTTOM and are hidden beyond
	/// that.
	/// </summary>
	const float	LIST_TOP	= 46.0f;
	const float	LIST_BOTTOM = -102.0f;
	protected Vector2[] m_BarUV = { new Vector2(496f,80f), new Vector2(496f,96f), new Vector2(496f,98f) };
	
	private Vector3	m_ListPosDef = new Vector3(  60f,  26f, 0f);	// 情報欄の下にあたる座標
	/// <summary>
	/// Tracks whether the buttons are grey, so their colour changes only when the window opens or
	/// closes.
	/// </summary>
	bool m_Defocus;
	
	// スプライト
	MenuCtrl	m_MenuCtrl;
	SpriteManager	spriteManager;
	SpriteManager	spriteManager2;
	MessageWindow	m_Message;
	
	// シーン内ローカル変数定義
	enum ePhase
	{
		eMain = 0,	// メインパネルキャラ操作
		eSaveWin,
		eLoadWin,
		eTitleWin,
		eWebWin,

		eEnd,		// シーン終了
	}

	UserData	m_ud;
	SystemData	m_sd;

	/// <summary>
	/// Opened directly by the web button, or after a yes in the web window phase.
	/// </summary>
	private static string m_ViewWebURL = "http://www.game-portal.example/app/";
	
	void Start(){
		// Found by scene path. The second sprite manager is optional, and without it the web
		// button is never built.
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		
		m_ud = UserData.Instance;
		m_sd = m_ud.GetSystemData();

		m_MenuButton = new UIButton[BTN_MAX];
		// セーブスロット
		m_Slot = new MenuSaveSlot[1];
	
		m_ListPos = m_ListPosDef;

		m_Phase		= MenuSystem.ePhase.eMain;

		GameObject	webSPMObj = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
		if( null != webSPMObj ){
			spriteManager2 = webSPMObj.GetComponent<SpriteManager>();
		}
	}
	
	/// <summary>
	/// ページ開始.
	/// </summary>
	public void PageStart(){
		// セーブ
		m_MenuButton[0] = new UIButton( spriteManager, this.gameObject,  80, 32, 128, 400 );
		m_MenuButton[0].position = new Vector3( -150f,  36f, 0f );
		m_MenuButton[0].ActiveUV(208, 400);
		
		// ロード
		m_MenuButton[1] = new UIButton( spriteManager, this.gameObject, 80, 32, 128, 432 );
		m_MenuButton[1].position = new Vector3( -150f,  -4f, 0f );
		m_MenuButton[1].ActiveUV(208, 432);
		// Load starts dimmed and disabled while m_ud.IsContinue() is false; Controller re-enables
		// it after a save.
		if( !m_ud.IsContinue() ){
			m_MenuButton[1].alpha = 0.5f;
			m_MenuButton[1].enabled = false;
		}
		
		// タイトルに戻る
		m_MenuButton[2] = new UIButton( spriteManager, this.gameObject, 80, 32, 128, 464 );
		m_MenuButton[2].position = new Vector3( -150f,  -44f, 0f );
		m_MenuButton[2].ActiveUV(208, 464);
	
		// Web
		if( null != spriteManager2 ){
			// Built only when Start found spriteManager2.
			m_MenuButton[3] = new UIButton( spriteManager2, this.gameObject, 124, 32, 0, 98, 245, 63 );
			m_MenuButton[3].position = new Vector3( 60f, -44f, 0f );
			m_MenuButton[3].ActiveUV(246, 98);
		}
		
		// セーブスロット初期化
		ItemPlateInit();
		//アイテムリスト書き換え
		SetItemList();
		// Must follow SetItemList, which sets the m_ListMax that positioning reads.
		SetItemPosition();
	
		// The game stays paused while the page is open, and PageClear undoes this.
		Frame.Pause(true);
		
		m_Defocus = false;
	}
	
	/// <summary>
	/// ページ終了.
	/// </summary>
	public void PageClear(){
		Frame.Pause(false);//一応ポーズを解除しとく。

		// Removes the slot plate and each button that was built.
		for( int i = 0 ; i < 1 ; ++i ){
			m_Slot[i].Remove();
		}
		
		for( int i = 0 ; i < BTN_MAX ; ++i ){
			if( null != m_MenuButton[i] ){
				m_MenuButton[i].Remove();
			}
		}
	}

	//----------------------------------------------------
	// 操作類
	//----------------------------------------------------
	public void Controller(){
		
		GameSystem	gs = GameSystem.Instance;

		switch(m_Phase){
		case MenuSystem.ePhase.eMain:
			MenuController();
			break;
		
		 case MenuSystem.ePhase.eSaveWin:	// セーブの確認ウィンドウ
			// Each wait phase acts only after the window has closed, reading its Result.
			if( !m_Message.IsOpen ){
				if( m_Message.Result == MessageWindow.eSelect.eYes ){
					GameSave	save = GameSystem.Instance.GetGameSave();
					if( null != save ){
						save.Save();
					}
					// After a save, a disabled load button is re-enabled once IsContinue reports
					// true.
					if( !m_MenuButton[1].enabled && m_ud.IsContinue() ){
						m_MenuButton[1].alpha  = 1f;
						m_MenuButton[1].enabled = true;
					}
				}
				
				// Refills the plate from system data, so it shows the new save.
				SetItemList();
				SetItemPosition();
				m_Phase = MenuSystem.ePhase.eMain;
			}
			break;
		
		case MenuSystem.ePhase.eLoadWin:	// ロードの確認ウィンドウ
			if( !m_Message.IsOpen ){
				if( m_Message.Result == MessageWindow.eSelect.eYes ){
					// On yes, the page moves to the end phase and stops the menu, so no further
					// input is handled.
					gs.FadeOutToLoad();
					m_Phase  = MenuSystem.ePhase.eEnd;
					m_MenuCtrl.MenuStop();
				}else{
					SetItemList();
					SetItemPosition();
					m_Phase = MenuSystem.ePhase.eMain;
				}
			}
			break;
		
		case MenuSystem.ePhase.eTitleWin:	// タイトルに戻るの確認ウィンドウ
			if( !m_Message.IsOpen ){
				if( m_Message.Result == MessageWindow.eSelect.eYes ){
					gs.BackTitleScreen();
					m_Phase  = MenuSystem.ePhase.eEnd;
					m_MenuCtrl.MenuStop();
				}else{
					SetItemList();
					SetItemPosition();
					m_Phase = MenuSystem.ePhase.eMain;
				}
			}
			break;

		case MenuSystem.ePhase.eWebWin:		// Web
			if( !m_Message.IsOpen ){
				if( m_Message.Result == MessageWindow.eSelect.eYes ){
					Application.OpenURL(m_ViewWebURL);
				}
				SetItemList();
				SetItemPosition();
				m_Phase = MenuSystem.ePhase.eMain;
			}
			break;

		case MenuSystem.ePhase.eEnd:		// シーン終了待ち
		break;
		}
		
		// ウインドウ表示時のボタンのフォーカス制御
		if( m_Message.IsOpen && !m_Defocus ){
			m_Defocus = true;
			for( int i = 0; i < BTN_MAX; ++i ){
				if( null != m_MenuButton[i] ){
					m_MenuButton[i].SetColor(Color.gray);
				}
			}
		}
		else if( !m_Message.IsOpen && m_Defocus ){
			m_Defocus = false;
			for( int i = 0; i < BTN_MAX; ++i ){
				if( null != m_MenuButton[i] ){
					m_MenuButton[i].SetColor(Color.white);
				}
			}
		}
	}

	// -----------------------------------
	// メニュー操作
	// -----------------------------------
	public void MenuController(){
		
		GameSound		sound = GameSound.Instance;

		// ボタンの処理
		UITouch.Status	b;
		// A press is recorded on eDown. The action fires on a later eUp only if the button is
		// still pressed, and eOut cancels it. The return after an action allows one action per
		// call.
		for( int i = 0 ; i < BTN_MAX ; ++i ) {
			if( null == m_MenuButton[i] ) {
				continue;
			}
		
			b = UITouch.Check( m_MenuButton[i].rect );
			if( b == UITouch.Status.eDown ) {
				m_MenuButton[i].Down();
				continue;
			}
			if( m_MenuButton[i].push ) {
				if( b == UITouch.Status.eUp ) {
					if( i == 0 ) {
						// セーブ
						ListClear();
						string	str = GameMessage.Get( GameMessage.eID.eSaveNewData );
						m_Message.Open( str, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false );
						m_Phase = MenuSystem.ePhase.eSaveWin;
					}
					else if( i == 1 ) {
						// ロード
						ListClear();
						string	str = GameMessage.Get( GameMessage.eID.eLoadData );
						m_Message.Open( str, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false );
						m_Phase = MenuSystem.ePhase.eLoadWin;
					}
					else if( i == 2 ) {
						// タイトルに戻る
						ListClear();
						string	str = GameMessage.Get( GameMessage.eID.eBackTitle );
						m_Message.Open( str, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false );
						m_Phase = MenuSystem.ePhase.eTitleWin;
					}
					else if( i == 3 ) {
						// Web
						ListClear();
						Application.OpenURL(m_ViewWebURL);
					}
					
					m_MenuButton[i].Up();
								
					sound.NoteOnDecide();
					return;
				}
				else if( b == UITouch.Status.eOut ) {
					m_MenuButton[i].Up();
					continue;
				}
			}
		}
	}
	
	/// <summary>
	/// Instantiates the slot text prefab under MenuUI and wraps it in a plate that starts hidden
	/// and fully transparent.
	/// </summary>
	private void ItemPlateInit(){
		GameObject	go = GameObject.Find("/MenuUI");
		for( int i = 0 ; i < 1 ; ++i ){
		
			Transform	txt	= (Transform)Instantiate( m_MenuCtrl.m_SlotPrefab,
														Vector3.zero,
														Quaternion.identity) ;
			txt.parent = go.transform;		

			m_Slot[i] = new MenuSaveSlot( spriteManager, this.gameObject, txt );
			m_Slot[i].hidden = true;
			m_Slot[i].alpha = 0.0f;
		}
	}
	
	
	private void SetItemList(){
		int	num = 0;
		
		for( int i = 0 ; i < 1 ; ++i ){
			// Plate 0 shows save slot 0 from the system data.
			m_Slot[num].SetGUIText( i, m_sd.m_SaveSlot[i].m_Date, m_sd.m_SaveSlot[i].m_GemeTime, m_sd.m_SaveSlot[i].m_Level, m_sd.m_SaveSlot[i].m_Location);
			num++;
		}
		
		
		m_ListMax = num;

		//擬似スクロールを作るため、表示遷移していない余りのウィンドウも非表示にしておく。
		for( int i = m_ListMax ; i < 1 ; ++i ){
			m_Slot[i].hidden = true;
		}
	}
	
	private void ListClear(){
		m_ListMax = 0;
		
		//擬似スクロールを作るため、表示遷移していない余りのウィンドウも非表示にしておく。
		for( int i = 0 ; i < 1 ; ++i ){
			m_Slot[i].hidden = true;
		}
	}
	
	private void SetItemPosition(){
		
		// With LIST_MIN plates or fewer, the list snaps to its default position; otherwise y is
		// clamped. For example, with 5 plates y stays between 26 and 26 + 2*54 = 134.
		if( m_ListMax <= LIST_MIN ){
			m_ListPos = m_ListPosDef;
		}
		else if( m_ListPos.y < m_ListPosDef.y ){
			m_ListPos.y = m_ListPosDef.y;
		}
		else if( m_ListPos.y > m_ListPosDef.y + ((m_ListMax - LIST_MIN) * LIST_SIZE) ){
			m_ListPos.y = m_ListPosDef.y + ((m_ListMax - LIST_MIN) * LIST_SIZE);
		}
		
		float	ofsY;
		for( int i = 0 ; i < m_ListMax ; ++i ) {
			// Each plate sits LIST_SIZE lower than the one before. For example, an ofsY of 51 is 5
			// past LIST_TOP 46, which gives alpha 0.5, while 57 is more than 10 past and is
			// hidden.
			ofsY = m_ListPos.y - (float)(i * LIST_SIZE);
			if( ofsY > LIST_TOP ){
				float	d = ofsY - LIST_TOP;
				if( d > 10f ){
					m_Slot[i].alpha  = 0f;
					m_Slot[i].hidden = true;
				}
				else{
					m_Slot[i].hidden = false;
					m_Slot[i].alpha = (1f - (d / 10f));
				}
			}
			else if( ofsY < LIST_BOTTOM ){
				float	d = LIST_BOTTOM - ofsY;
				if( d > 10f ){
					m_Slot[i].alpha  = 0f;
					m_Slot[i].hidden = true;
				}
				else{
						m_Slot[i].hidden = false;
						m_Slot[i].alpha = (1f - (d / 10f));
				}
			}
			else{
				m_Slot[i].hidden = false;
				m_Slot[i].alpha = 1f;
			}
			// Hidden plates keep their last position.
			if( !m_Slot[i].hidden ) {
				m_Slot[i].position = new Vector3( m_ListPos.x, ofsY, m_ListPos.z );
			}
		}
	}
	
}
