/*
 * Draws a small field map centred on the player, with markers for items, treasure boxes and
 * enemies, and a menu button beside it. Start sizes the marker arrays to the field's symbol arrays
 * and additively loads the field's map scene. MapLoadComplete later receives a SpriteManager,
 * creates the sprites and sets m_IsMap; until then, showing, hiding and positioning only affect
 * the menu button. Update runs a phase machine that hides the map during menus, battles, open
 * messages or a disabled menu and shows it again afterwards. LateUpdate redraws it on each frame
 * it is enabled, projecting world X/Z positions through the field's MapInfo.
 */
using UnityEngine;

public class UIMap : MonoBehaviour {

	// フェーズ
	enum ePhase {
		eStart,
		eMain,
		eOpen,
		eBattle,
		eEnd,
	}
	/// <summary>
	/// Only eMain does work; eMain parks the phase in eOpen or eBattle, and each returns to eMain
	/// once its mode ends.
	/// </summary>
	ePhase m_Phase;
	
	/// <summary>
	/// Both are 64, so the 64×64 texel window sampled around the player fills the 64-unit map
	/// sprite at one texel per unit.
	/// </summary>
	const int m_ClipSize = 64;
	const int m_DrawSize = 64;
	
	UIButton m_MenuButton = null;
	Sprite m_MapFrame;
	Sprite m_MapSprite;
	Sprite m_TrapFilter;
	Sprite[] m_EnemyPointer;
	Sprite[] m_TreasureBoxPointer;
	Sprite[] m_ItemSymbolPointer;
	Sprite m_PlayerView;
	Sprite[] m_EnemyView;

	// メッセージウインドウ
	MessageWindow	m_Message;

	SpriteManager spriteManager;
	SpriteManager spriteManagerMap;

	int trapLevel;
	/// <summary>
	/// Pulse phases that wrap at 180 and feed a sine: m_Blink drives the trap filter, and m_PtBlink
	/// drives the player and marker alpha.
	/// </summary>
	float m_Blink;
	float m_BlinkSpeed;
	float m_PtBlink;
	const float m_PtBlinkSpeed = 6f;
	/// <summary>
	/// Ranges from 0.5 to 1.0, because the pulse is shifted up by half.
	/// </summary>
	float m_PtAlpha;
	
	Vector3		m_MapPos;
	
	/// <summary>
	/// Becomes true only in MapLoadComplete, and show, hide and positioning check it before
	/// touching any map sprite.
	/// </summary>
	bool		m_IsMap;
	/// <summary>
	/// Whether the player owns this field's map, refreshed by CheckMap on each main-phase frame.
	/// </summary>
	bool		m_HadMap;

	GameFieldInfo.eFieldID m_FieldID;

	// 遇敵シンボル配列
	EnemySymbol[]	m_EneSymArray;
	TreasureBox[] m_TreasureBoxArray;
	ItemSymbol[]		m_ItemSymbolArray;

	/// <summary>
	/// Tracks the current shown state so MapShow and MapHide run once per transition rather than
	/// every frame. It also gates MenuTouch and LateUpdate drawing.
	/// </summary>
	bool		m_MapEnabled;
	bool		m_IsMenuEnabled;
	
	readonly Color m_DeactColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	
	void Start()
	{
		// 通常メッセージウィンドウを取得
		m_Message	= GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		
		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

		// 敵シンボル配列
		m_EneSymArray = GameSystem.Instance.GetEnemySymbolArrayOnField();
		m_TreasureBoxArray = GameSystem.Instance.GetTreasureBoxOnField();
		m_ItemSymbolArray = GameSystem.Instance.GetItemSymbolArrayOnField();

		// Marker arrays match the symbol arrays index for index and stay null when a symbol array
		// is null. They must exist before MapLoadComplete fills them.
		if(m_EneSymArray != null) {
			m_EnemyPointer = new Sprite[m_EneSymArray.Length];
			m_EnemyView = new Sprite[m_EneSymArray.Length];
		}
		if(m_TreasureBoxArray != null) {
			m_TreasureBoxPointer = new Sprite[m_TreasureBoxArray.Length];
		}
		if(m_ItemSymbolArray != null) {
			m_ItemSymbolPointer = new Sprite[m_ItemSymbolArray.Length];
		}
		
		m_MenuButton = new UIButton(spriteManager, gameObject, 80, 24, 336, 24);
		m_MenuButton.AddText(40, 12, 448, 240);
		m_MenuButton.offset = new Vector3(0f, 1f, 0f);
		m_MenuButton.ActiveUV(336, 0);
		m_MenuButton.RectExp(80, 32);
		
		// With m_IsMap still false, these only place the menu button and hide it or grey it out.
		MapPos();
		MapHide();
		
		m_MapEnabled = true;
		m_IsMenuEnabled = true;
		
		m_IsMap = false;

		m_FieldID = GameSystem.Instance.GetFieldID();
		// For eInvalid or an empty scene name, nothing is loaded here and this path creates no map
		// sprites.
		if(m_FieldID != GameFieldInfo.eFieldID.eInvalid) {
			string sceneName = MapData.GetSceneName(m_FieldID);
			if(sceneName != string.Empty) {
				Application.LoadLevelAdditive(sceneName);
			}
		}
		
		GameSystem.Instance.SetUIMap(this);
		
		m_Phase = ePhase.eMain;
	}

	// Update is called once per frame
	void Update ()
	{
		GameSystem system = GameSystem.Instance;
		// While the UI is paused, nothing advances here, including phase changes and blink timers.
		if(system.IsPaused(GameSystem.ePause.eUI)) {
			return;
		}
		
		switch(m_Phase) {
		case ePhase.eStart:
			break;
		case ePhase.eMain:
			CheckMap();
			if(m_IsMap) {

				// マップの罠
				if(trapLevel > 0) {
					// Adds Frame.delta × speed and wraps by 180, so the filter alpha
					// sin(m_Blink/180·π)·0.5 rises from 0 to 0.5 and back; m_Blink 90 gives 0.5.
					m_Blink += Frame.delta * m_BlinkSpeed;
					m_Blink = m_Blink > 180f ? (m_Blink - 180f) : m_Blink;
					m_TrapFilter.alpha = Mathf.Sin(m_Blink / 180f * Mathf.PI) * 0.5f;
				}
			
				// プレイヤーのビュー
				m_PtBlink += Frame.delta * m_PtBlinkSpeed;
				m_PtBlink = m_PtBlink > 180f ? (m_PtBlink - 180f) : m_PtBlink;
				m_PtAlpha = Mathf.Sin(m_PtBlink / 180f * Mathf.PI) * 0.5f + 0.5f;
			}
			
			// Menu and battle override everything else. Leaving m_MapEnabled false lets the show
			// branch restore the map on return.
			GameSystem.eMode eMode = system.GetMode();
			if(eMode == GameSystem.eMode.eMode_MenuOpen) {
				MapHide();
				m_MapEnabled = false;
				m_Phase = ePhase.eOpen;
			}
			else if(system.IsBattleMode()) {
				MapHide();
				m_MapEnabled = false;
				m_Phase = ePhase.eBattle;
			}
			else {
				// Hides once when the mode is neither field nor village, a message is open or the
				// menu is disabled, and shows once when all of these clear. When a map exists,
				// MapDraw then places the markers at once.
				if(m_MapEnabled
						&& (system.GetMode() != GameSystem.eMode.eMode_Field && system.GetMode() != GameSystem.eMode.eMode_Village || m_Message.IsOpen || !m_IsMenuEnabled)) {
					MapHide();
					m_MapEnabled = false;
				}
				else if(!m_MapEnabled
						&& (system.GetMode() == GameSystem.eMode.eMode_Field || system.GetMode() == GameSystem.eMode.eMode_Village)
						&& !m_Message.IsOpen && m_IsMenuEnabled) {
					MapShow();
					if(m_IsMap) { MapDraw(); }
					m_MapEnabled = true;
				}
				
				// メニューボタンをタッチしたか調べる
				if(system.IsEnableSave() == false) {
					m_MenuButton.SetColor(m_DeactColor);
					m_MapEnabled = false;
				}
				else {
					if(system.GetMode() == GameSystem.eMode.eMode_Field || system.GetMode() == GameSystem.eMode.eMode_Village) {
						MenuTouch();
					}
				}
			}
			break;
		case ePhase.eOpen:
			// メニューが開いてる間は、フィールドマップ関連処理を中止
			if(system.GetMode() != GameSystem.eMode.eMode_MenuOpen && system.GetMode() != GameSystem.eMode.eMode_MenuBack) {
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eBattle:
			if(!system.IsBattleMode()) {
				m_Phase = ePhase.eMain;
			}
			break;
		}
	}
	
	void LateUpdate()
	{
		// Runs after every Update, so markers use this frame's final positions.
		if(m_IsMap && m_MapEnabled) {
			MapDraw();
		}
	}
	
	/// <summary>
	/// The map texture sprite comes from the passed manager, while the markers, trap filter and
	/// frame use spriteManager. Resetting m_HadMap to false lets CheckMap see a change and turn the
	/// black map white if it is owned.
	/// </summary>
	public void MapLoadComplete(SpriteManager spmap)
	{
		spriteManagerMap = spmap;
		m_MapSprite  = spriteManagerMap.AddSpriteBB(gameObject, m_DrawSize, m_DrawSize, 0, 0, m_ClipSize, m_ClipSize, false);
		m_MapSprite.SetColor(Color.black);
		m_MapSprite.alpha = 0.5f;
		m_HadMap = false;
		
		m_TrapFilter = spriteManager.AddSpriteBB(gameObject, m_DrawSize, m_DrawSize, 83, 41, 2, 14, false);
		m_TrapFilter.alpha = 0.5f;
		
		m_PlayerView = spriteManager.AddSpriteBB(gameObject, 12f, 20f, 418, 46, 12, 20, false);
		if(m_ItemSymbolArray != null) {
			for(int i=0; i<m_ItemSymbolArray.Length; i++) {
				m_ItemSymbolPointer[i] = spriteManager.AddSpriteBB(gameObject, 6f, 6f, 426, 22, 6, 6, false);
			}
		}
		if(m_TreasureBoxArray != null) {
			for(int i=0; i<m_TreasureBoxArray.Length; i++) {
				m_TreasureBoxPointer[i] = spriteManager.AddSpriteBB(gameObject, 6f, 6f, 426, 28, 6, 6, false);
			}
		}
		if(m_EneSymArray != null) {
			for(int i=0; i<m_EneSymArray.Length; i++) {
				m_EnemyView[i] = spriteManager.AddSpriteBB(gameObject, 32f, 32f, 480, 260, 32, 32, false);
				m_EnemyPointer[i] = spriteManager.AddSpriteBB(gameObject, 6f, 6f, 426, 34, 6, 6, false);
			}
		}
		m_MapFrame = spriteManager.AddSpriteBB(gameObject, 80f, 80f, 432, 0, 80, 80, false);
	
		// m_IsMap is set only once every sprite exists, and MapPos then places the new sprites.
		m_IsMap = true;
		m_MenuButton.MoveToFront();
		m_MenuButton.RectExp(80, 128);
		
		MapPos();
	}

	public void MapDraw()
	{
		PlayerAct player = GameSystem.Instance.GetPlayer();
		
		if(player == null) {
			// プレイヤーが存在しない時は描画処理をスキップ
			return;
		}
		
		// cx and cy are the world centre of the mapped square. Each object's offset from the
		// player reduces to (player − object)·TexSize/MapSize on X and on Z, truncated to an int.
		MapData.MapInfo	mapInfo = MapData.GetMapInfo(m_FieldID);
		int cx = (int)mapInfo.m_Mapx + (int)mapInfo.m_MapSize / 2;
		int cy = (int)mapInfo.m_Mapy + (int)mapInfo.m_MapSize / 2;
		
		Transform transPlayer = player.GetTransform();
		// Example: Mapx 0, MapSize 200, TexSize 256 and player x 50 give cx 100 and offset_x 64.
		// With cy 100 and player z 50, offset_y is 256 − 64 = 192.
		int offset_x = (int)((cx - transPlayer.position.x) / mapInfo.m_MapSize * mapInfo.m_TexSize);
		int offset_y = (int)(mapInfo.m_TexSize - (cy - transPlayer.position.z) / mapInfo.m_MapSize * mapInfo.m_TexSize);
		
		m_PlayerView.clientTransform.position = m_MapPos;
		// Rotates around the screen axis by the negated Y heading plus 180 degrees, so heading 0
		// draws rotated 180 and heading 90 draws at 90.
		m_PlayerView.clientTransform.rotation = Quaternion.AngleAxis(-transPlayer.eulerAngles.y + 180f, Vector3.forward);
		m_PlayerView.Transform();
		
		m_PlayerView.alpha = m_PtAlpha;

		if(m_ItemSymbolArray != null) {
			ItemSymbol item;
			for(int i=0; i<m_ItemSymbolArray.Length; i++) {
				item = m_ItemSymbolArray[i];
				if(item.IsAcitive()) {
					Transform transItem = item.transform;
					// Example: with the sizes above, an item at x 60 gives int(51.2) − 64 = −13.
					int objX   = (int)((cx - transItem.position.x) / mapInfo.m_MapSize * mapInfo.m_TexSize) - offset_x;
					int objY   = offset_y - (int)((mapInfo.m_TexSize - (cy - transItem.position.z) / mapInfo.m_MapSize * mapInfo.m_TexSize));
					Vector3	viewVec    = new Vector3(objX, objY, 0);
					m_ItemSymbolPointer[i].clientTransform.rotation = Quaternion.identity;
					m_ItemSymbolPointer[i].clientTransform.position = m_MapPos + viewVec;
					m_ItemSymbolPointer[i].Transform();
					// Item markers show only within 34 units of the centre and only when
					// IsMapEnable holds.
					if(viewVec.magnitude >= 34f) {
						m_ItemSymbolPointer[i].alpha = 0.0f;
					}
					else if(IsMapEnable()) {
						m_ItemSymbolPointer[i].alpha = m_PtAlpha;
					}
					else {
						m_ItemSymbolPointer[i].alpha = 0f;
					}
				} else {
					m_ItemSymbolPointer[i].alpha = 0f;
				}
			}
		}
		
		if(m_TreasureBoxArray != null) {
			TreasureBox item;
			for(int i=0; i<m_TreasureBoxArray.Length; i++) {
				item = m_TreasureBoxArray[i];
				if(item.IsValid()) {
					Transform transItem = item.transform;
					int objX   = (int)((cx - transItem.position.x) / mapInfo.m_MapSize * mapInfo.m_TexSize) - offset_x;
					int objY   = offset_y - (int)((mapInfo.m_TexSize - (cy - transItem.position.z) / mapInfo.m_MapSize * mapInfo.m_TexSize));
					Vector3	viewVec    = new Vector3(objX, objY, 0);
					m_TreasureBoxPointer[i].clientTransform.position = m_MapPos + viewVec;
					m_TreasureBoxPointer[i].clientTransform.rotation = Quaternion.identity;
					m_TreasureBoxPointer[i].Transform();
					if(viewVec.magnitude >= 34f) {
						m_TreasureBoxPointer[i].alpha = 0.0f;
					}
					else if(item.IsOpened()) {
						m_TreasureBoxPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 22);
						m_TreasureBoxPointer[i].SetColor(Color.gray);
						m_TreasureBoxPointer[i].alpha = 1.0f;
					}
					else if(IsMapEnable()) {
						m_TreasureBoxPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 22);
						m_TreasureBoxPointer[i].alpha = m_PtAlpha;;
					}
					else {
						m_TreasureBoxPointer[i].alpha = 0f;
					}
				} else {
					m_TreasureBoxPointer[i].alpha = 0f;
				}
			}
		}
		
		if(m_EneSymArray != null) {
			EnemySymbol enemy;
			for(int i=0; i<m_EneSymArray.Length; i++) {
				enemy = m_EneSymArray[i];
				if(enemy.IsAlive()) {
					Transform transEnemy = enemy.transform;
					int objX   = (int)((cx - transEnemy.position.x) / mapInfo.m_MapSize * mapInfo.m_TexSize) - offset_x;
					int objY   = offset_y - (int)((mapInfo.m_TexSize - (cy - transEnemy.position.z) / mapInfo.m_MapSize * mapInfo.m_TexSize));
					Vector3	viewVec    = new Vector3(objX, objY, 0);
					m_EnemyView[i].clientTransform.position = m_MapPos + viewVec;
					m_EnemyView[i].clientTransform.rotation = Quaternion.AngleAxis(-transEnemy.eulerAngles.y + 180f, Vector3.forward);
					m_EnemyView[i].Transform();
					// Quest-type enemies hide their view sprite and take the same atlas region as
					// item markers. Aware and unaware enemies use two other regions.
					if(enemy.IsQuestType()) {
						m_EnemyView[i].alpha = 0.0f;
					}
					else if(viewVec.magnitude < 26f) {  // マップの拡張矩形より内側
						m_EnemyView[i].alpha = m_PtAlpha;
					}
					else {
						 m_EnemyView[i].alpha = 0.0f;
					}
					
					if(enemy.IsQuestType()) {
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 22);
					}
					else if(enemy.IsAware()) {
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 40);
					}
					else {
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 34);
					}
					m_EnemyPointer[i].clientTransform.position = m_MapPos + viewVec;
					m_EnemyPointer[i].clientTransform.rotation = Quaternion.identity;
					m_EnemyPointer[i].Transform();
					
					if(viewVec.magnitude < 34f) {  // マップの拡張矩形より内側
						m_EnemyPointer[i].alpha = m_PtAlpha;
					}
					else {
						 m_EnemyPointer[i].alpha = 0.0f;
					}
				}
				else {
					// Dead enemies keep their slots with both sprites transparent, so indices stay
					// aligned with m_EneSymArray.
					m_EnemyView[i].alpha = 0.0f;
					m_EnemyPointer[i].alpha = 0.0f;
				}
			}
		}
		
		// The lower-left texel of the 64×64 window centred on the player; offsets 64 and 192 give
		// 32 and 160.
		int drawX  = offset_x - m_ClipSize / 2;
		int drawY  = offset_y - m_ClipSize / 2;
		
		m_MapSprite.lowerLeftUV = spriteManagerMap.PixelCoordToUVCoord(drawX, drawY);
		m_MapSprite.clientTransform.position = m_MapPos;
		m_MapSprite.clientTransform.rotation = Quaternion.identity;
		m_MapSprite.Transform();
		
		trapLevel = 0;
		if(trapLevel == 0) {
			m_Blink = 0f;
			m_TrapFilter.alpha = 0.0f;
		}
		else if(trapLevel == 1) {
			m_TrapFilter.lowerLeftUV = spriteManager.PixelCoordToUVCoord( 83, 41);
			m_BlinkSpeed = 2f;
		}
		else if(trapLevel == 2) {
			m_TrapFilter.lowerLeftUV = spriteManager.PixelCoordToUVCoord( 87, 41);
			m_BlinkSpeed = 2f;
		}
		else if(trapLevel == 3) {
			m_TrapFilter.lowerLeftUV = spriteManager.PixelCoordToUVCoord( 87, 41);
			m_BlinkSpeed = 3f;
		}
		else if(trapLevel == 4) {
			m_TrapFilter.lowerLeftUV = spriteManager.PixelCoordToUVCoord( 87, 41);
			m_BlinkSpeed = 5f;
		}
	}
	
	/// <summary>
	/// Alpha is not set here; the next MapDraw sets each marker's alpha.
	/// </summary>
	public void MapShow()
	{
		if(m_IsMap) {
			m_MapSprite.hidden  = false;
			m_TrapFilter.hidden = false;
			m_MapFrame.hidden   = false;
			m_PlayerView.hidden = false;
			if(m_ItemSymbolArray != null) {
				for(int i=0; i<m_ItemSymbolArray.Length; i++) {
					m_ItemSymbolPointer[i].hidden = false;
				}
			}
			if(m_TreasureBoxArray != null) {
				for(int i=0; i<m_TreasureBoxArray.Length; i++) {
					m_TreasureBoxPointer[i].hidden = false;
				}
			}
			if(m_EneSymArray != null) {
				for(int i=0; i<m_EneSymArray.Length; i++) {
					m_EnemyView[i].hidden = false;
					m_EnemyPointer[i].hidden = false;
				}
			}
		}
		m_MenuButton.hidden = false;
		m_MenuButton.SetColor(Color.white);
		m_MenuButton.Up();
		MapPos();
	}
	
	/// <summary>
	/// The button disappears during menu and battle; otherwise it stays visible in the inactive
	/// grey.
	/// </summary>
	public void MapHide()
	{
		if(m_IsMap) {
			m_MapSprite.hidden  = true;
			m_TrapFilter.hidden = true;
			m_MapFrame.hidden   = true;
			m_PlayerView.hidden = true;
			if(m_ItemSymbolArray != null) {
				for(int i=0; i<m_ItemSymbolArray.Length; i++) {
					m_ItemSymbolPointer[i].hidden = true;
				}
			}
			if(m_TreasureBoxArray != null) {
				for(int i=0; i<m_TreasureBoxArray.Length; i++) {
					m_TreasureBoxPointer[i].hidden = true;
				}
			}
			if(m_EneSymArray != null) {
				for(int i=0; i<m_EneSymArray.Length; i++) {
					m_EnemyView[i].hidden = true;
					m_EnemyPointer[i].hidden = true;
				}
			}
		}
		
		GameSystem system = GameSystem.Instance;
		if(GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_MenuOpen ||
		   GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_MenuBack || system.IsBattleMode()) {
			m_MenuButton.hidden = true;
		}
		else {
			m_MenuButton.SetColor(m_DeactColor);
		}
	}
	
	/// <summary>
	/// The map is repositioned only while it is visible, and MapDraw sets its position again on
	/// each drawn frame.
	/// </summary>
	private void MapPos()
	{
		if(m_IsMap) {
			// 中央寄せ
			m_MapPos     = new Vector3((float)((GameScreen.Width - 80) / 2 - 2),
									   (float)((GameScreen.Height - 80) / 2 - GameScreen.Header - 4), 0);
			if(!m_MapSprite.hidden) {
				m_MapSprite.clientTransform.position = m_MapPos;
				m_MapSprite.Transform();
			}

			m_TrapFilter.clientTransform.position = m_MapPos;
			m_TrapFilter.Transform();
			m_MapFrame.clientTransform.position = m_MapPos;
			m_MapFrame.Transform();
			
			m_MenuButton.position = new Vector3((float)((GameScreen.Width - 80) / 2 - 2),
												(float)((GameScreen.Height - 24) / 2 - GameScreen.Header - 4), 0);
		}
		else {
			m_MenuButton.position = new Vector3((float)((GameScreen.Width - 80) / 2 - 2),
												(float)((GameScreen.Height - 24) / 2 - GameScreen.Header - 4), 0);
		}
    }
	
   	protected void CheckMap()
  	{
		ItemData itemdata = UserData.Instance.GetItemData();

		// Recolours only when ownership changes and the map sprite exists: white when owned, black
		// when not, with alpha kept at 0.5 either way.
		bool b = m_HadMap;
		m_HadMap = itemdata.HasMap(m_FieldID);
		if(b != m_HadMap && m_MapSprite != null) {
			m_MapSprite.SetColor(m_HadMap ? Color.white : Color.black);
			m_MapSprite.alpha = 0.5f;
		}
	}

	public void MenuTouch()
	{
		// メニューがタッチ可能化を調べる
		if(!m_MapEnabled) {
			return;
		}

		GameSound sound = GameSound.Instance;
		GameSystem system = GameSystem.Instance;

		// A press pushes the button down. Releasing after a press opens the menu and plays the
		// decide sound, and moving out releases it without opening.
		UITouch.Status status = UITouch.Check(m_MenuButton.rect);
		if(status == UITouch.Status.eDown) {
			m_MenuButton.Down();
		}
		else if(m_MenuButton.push && status == UITouch.Status.eUp) {
			m_MenuButton.Up();
			system.MenuOpen();
			sound.NoteOnDecide();
		}
		else if(m_MenuButton.push && status == UITouch.Status.eOut) {
			m_MenuButton.Up();
		}
	}

	public SpriteManager GetMapSpm()
	{
		// Returns null until MapLoadComplete has run.
		return m_IsMap ? spriteManagerMap : null;
	}
	
	public bool IsMapEnable()
	{
		// MapDraw uses this to gate item markers and unopened treasure markers.
		return(m_IsMap && m_HadMap);
	}
	
	public void SetMenuEnabled(bool val)
	{
		m_IsMenuEnabled = val;
	}
	
	public bool IsMenuEnabled()
	{
		return m_IsMenuEnabled;
	}
	
	public bool IsTouched(Vector2 touchPos)
	{
		// Tests only the menu button's rect, after converting the touch from screen space to UI
		// space.
		Vector2	uiTouchPos = GameScreen.ScreenToUI(touchPos);
		return m_MenuButton.rect.Contains(uiTouchPos);
	}
}
