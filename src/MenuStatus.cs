/*
 * Builds the status page of the menu. It shows ten label and value text rows with a divider sprite
 * under each, the player's name and a location caption. When the field map is enabled, it also
 * draws a minimap with markers for the player, item symbols, treasure boxes and enemies. Start
 * must run before PageStart: it finds the shared sprite managers and UI objects, instantiates the
 * status text prefab and sizes the marker arrays from the field's object lists. PageStart places
 * the text, creates the sprites and fills the values through SetParam, MapDraw repositions and
 * fades the markers on each call, and PageClear hides the text and removes the sprites PageStart
 * added.
 */
using UnityEngine;

public class MenuStatus : MonoBehaviour
{
	//　スプライト関連
	Sprite m_Map;
	/// <summary>
	/// One divider sprite per status row; PageStart creates them and PageClear removes them.
	/// </summary>
	Sprite[] m_Line;
	
	SpriteManager spriteManager;
	
	// GameSpriteManager関連
	SpriteManager	spriteManagerField;
	/// <summary>
	// 地図スプライトマネージャ
	/// </summary>
	SpriteManager	spriteManagerMap;
	/// <summary>
	/// Set in PageStart when the field map is enabled; while it is false, MapDraw returns at once
	/// and PageClear skips the map sprites.
	/// </summary>
	bool			m_IsMap;
	/// <summary>
	/// The marker arrays run parallel to the field object arrays fetched in Start, index for index,
	/// and stay null when the matching field array is null.
	/// </summary>
	Sprite[] 		m_EnemyPointer;
	Sprite[]		m_TreasureBoxPointer;
	Sprite[]		m_ItemSymbolPointer;
	Sprite 			m_PlayerView;
	Sprite[]		m_EnemyView;
	
	/// <summary>
	/// Centre of the minimap in sprite space. Marker offsets are multiplied by m_MapScale and added
	/// to it, and the map sprite is 128 times 1.4, about 179 units square.
	/// </summary>
	Vector3 m_MapPos = new Vector3(85.0f,-20.0f,0.0f);
	float	m_MapScale = 1.4f;
	
	// ステータス枠の固有数値
	int		m_Stmax = 10;
	/// <summary>
	/// Top y of the first status row. Row i sits this value minus the sum of the Text_LINE entries
	/// before it, and the name line sits 16 above it; for example rows 0, 1 and 2 land at 40, 22
	/// and 8.
	/// </summary>
	int		m_Stx = 40;
	
	// テキストはここからここまで参考
	// それぞれの行に開始座標(y)と表示行数制限(各行の最大文字数)
	// -140-60=-200 *8形式
	int[]	Text_LINE = {18,14,16,14,14,16,14,16,16,0};
	
	/// <summary>
	/// Label and value transforms for each row, found as the children Text0 to Text9 and Param0 to
	/// Param9 of the instantiated status prefab.
	/// </summary>
	UnityEngine.Transform[]	m_StText;
	UnityEngine.Transform[] m_StParam;
	
	UnityEngine.Transform m_UserName;

	UnityEngine.Transform m_GUIText;
	UnityEngine.Transform m_MapName;

	/// <summary>
	/// Blink phase in degrees, which MapDraw folds into 0 to 180 before turning it into m_PtAlpha.
	/// </summary>
	float	m_PtBlink;
	float	m_PtBlinkSpeed = 6.0f;
	/// <summary>
	/// Alpha shared by the blinking markers. It is 0.5 at phase 0, 1 at phase 90 and back to 0.5 at
	/// phase 180.
	/// </summary>
	float	m_PtAlpha;
	
	MenuCtrl	m_MenuCtrl;
	
	NicknameTexture m_NickName;
	UIMap			m_UIMap;
	// マップ
	GameFieldInfo.eFieldID	m_FieldID;
	// 敵シンボル
	EnemySymbol[]	m_EneSymArray;
	// 宝箱
	TreasureBox[]	m_TreasureBoxArray;
	// アイテムシンボル
	ItemSymbol[]	m_ItemSymbolArray;
	
	/// <summary>
	/// 初期化.
	/// </summary>
	void Start ()
	{
		// Objects are looked up by absolute scene path, so these must exist when Start runs or
		// GetComponent is called on a null result.
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		spriteManagerField = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		m_UIMap = GameObject.Find("/GameCommon/FieldUI/FieldCtrl").GetComponent<UIMap>();
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		// Any of these field arrays may be null. Each marker array is allocated only when its
		// source array exists, and the later loops test the source array before touching the
		// markers.
		m_EneSymArray = GameSystem.Instance.GetEnemySymbolArrayOnField();
		m_TreasureBoxArray = GameSystem.Instance.GetTreasureBoxOnField();
		m_ItemSymbolArray = GameSystem.Instance.GetItemSymbolArrayOnField();
		if( m_EneSymArray != null ){
			m_EnemyPointer = new Sprite[m_EneSymArray.Length];
			m_EnemyView = new Sprite[m_EneSymArray.Length];
		}
		if( m_TreasureBoxArray != null ){
			m_TreasureBoxPointer = new Sprite[m_TreasureBoxArray.Length];
		}
		if( m_ItemSymbolArray != null ){
			m_ItemSymbolPointer = new Sprite[m_ItemSymbolArray.Length];
		}
		
		m_StText = new UnityEngine.Transform[m_Stmax];
		m_StParam = new UnityEngine.Transform[m_Stmax];
		m_Line = new Sprite[m_Stmax];

		// All status text lives under this one prefab instance, parented to MenuUI.
		m_GUIText = ((Transform)Instantiate(m_MenuCtrl.m_StatusPrefab,
									  	  Vector3.zero,
									  	  Quaternion.identity)).transform ;
		m_GUIText.parent = GameObject.Find("/MenuUI").transform;
		m_GUIText.position = Vector3.zero;

		// 新表示方法をサブステータスへ適用
		int	i, j = 0;
		// Each row's label and value are scaled for the screen and start hidden until PageStart
		// shows them.
		for( i = 0 ; i < m_Stmax ; ++i ) {
			m_StText[i] = m_GUIText.FindChild("Text"+i);
			m_StText[i].localScale = GameScreen.GetGUITextScale();
            m_StText[i].guiText.enabled = false;
			m_StParam[i] = m_GUIText.FindChild("Param"+i);
			m_StParam[i].localScale = GameScreen.GetGUITextScale();
            m_StParam[i].guiText.enabled = false;
			
			j += Text_LINE[i];
		}
		
		// The name line and the map caption are prepared the same way and also start hidden.
		m_UserName = m_GUIText.FindChild("UserName");
		m_UserName.localScale = GameScreen.GetGUITextScale();
        m_UserName.guiText.enabled = false;
		
		m_MapName = m_GUIText.FindChild("MapName");
		m_MapName.localScale = GameScreen.GetGUITextScale();
        m_MapName.guiText.enabled = false;
	}
	
	/// <summary>
	/// ページ開始.
	/// </summary>
	public void PageStart()
	{
		// j adds up the row heights from Text_LINE so that each row sits below the previous one.
		int j = 0;
		for( int i = 0 ; i < m_Stmax ; ++i ) {
			// Labels sit at GUI x -220 and values at x -86; GameScreen converts both to screen
			// coordinates.
			m_StText[i].position = new Vector3( GameScreen.GetGUITextX(-180-40),
											    GameScreen.GetGUITextY(m_Stx-j), 0.0f );
			m_StText[i].guiText.enabled = true;
			
			m_StParam[i].position = new Vector3( GameScreen.GetGUITextX(-66-20),
											     GameScreen.GetGUITextY(m_Stx-j), 0.0f );
			m_StParam[i].guiText.enabled = true;
			
			// Divider sprites are created anew on every PageStart, 12 units under their row.
			// PageClear has to remove them before the next PageStart, or the old ones stay in the
			// sprite manager.
			m_Line[i] = spriteManager.AddSpriteBB( gameObject, 176f, 8f, 288,304, 88,8, false );
			m_Line[i].clientTransform.position = new Vector3( -134.0f, m_Stx-j-12, 0.0f );
			m_Line[i].Transform();
			j += Text_LINE[i];
		}
		SetParam();
		
		// ニックネーム機能が未使用の場合は男性(主人公)or
		// 女性(女神)で定義されているプレイヤー名称を使用する
		m_NickName = GameSystem.Instance.GetNicknameTexture();
		// When a nickname texture exists, the text name is blanked and the texture is placed where
		// the name line would be, 16 above the first row.
		if( m_NickName != null ){
			m_UserName.guiText.text = "";
			m_NickName.SetNameTexture(-180-40, m_Stx+16);
		}
		else{
			if( UserData.Instance.GetPlayerData().IsMale() ){
				m_UserName.guiText.text = GameMessage.Get(GameMessage.eID.eNameMaleCharacter);
			}
			else{
				m_UserName.guiText.text = GameMessage.Get(GameMessage.eID.eNameFemaleCharacter);
			}
			
			m_UserName.position = new Vector3( GameScreen.GetGUITextX(-180-40), GameScreen.GetGUITextY(m_Stx+16), 0.0f );
			m_UserName.guiText.enabled = true;
		}
		
		// マップの初期化
		m_FieldID = GameSystem.Instance.GetFieldID();
		// The map sprite comes from the map's own sprite manager, while the markers come from the
		// field sprite manager; PageClear must remove each from the same manager.
		if( m_UIMap.IsMapEnable() ){
			spriteManagerMap = m_UIMap.GetMapSpm();
			m_IsMap = true;
			m_Map = spriteManagerMap.AddSpriteBB( gameObject, 128f*m_MapScale, 128f*m_MapScale, 0,0,128,128, false );
			m_Map.clientTransform.position = m_MapPos;
			m_Map.Transform();
			
			m_MapName.position = new Vector3( GameScreen.GetGUITextX((int)m_MapPos.x), GameScreen.GetGUITextY(90), 0.0f );
			m_MapName.guiText.text = MapData.GetLocationName(m_FieldID);
			// プレイヤー
			m_PlayerView = spriteManagerField.AddSpriteBB( gameObject, 12f, 20f, 418, 46, 12,20, false );
			// アイテムシンボル
			if( m_ItemSymbolArray != null ){
				for( int i = 0 ; i < m_ItemSymbolArray.Length ; ++i ){
					m_ItemSymbolPointer[i] = spriteManagerField.AddSpriteBB( gameObject, 6f, 6f, 426, 22, 6,6, false );
				}
			}
			// 宝箱
			if( m_TreasureBoxArray != null ){
				for( int i = 0 ; i < m_TreasureBoxArray.Length ; ++i ){
					m_TreasureBoxPointer[i] = spriteManagerField.AddSpriteBB( gameObject, 10f, 10f, 416, 22, 10,10, false );
				}
			}
			// 敵
			if( m_EneSymArray != null ){
				for( int i = 0 ; i < m_EneSymArray.Length ; ++i ){
					// Each enemy gets a direction-cone sprite and a separate pointer sprite at the
					// same index.
					m_EnemyView[i] = spriteManagerField.AddSpriteBB( gameObject, 32f, 32f, 480, 260, 32,32, false );
					m_EnemyPointer[i] = spriteManagerField.AddSpriteBB( gameObject, 6f, 6f, 426, 34, 6,6, false );
				}
			}
		}
		else{
			// 村または終焉の洞窟ではマップが表示できないので、
			// マップ名を表示しない
			if(GameSystem.Instance.GetModeBack() == GameSystem.eMode.eMode_Village){
				// In village mode the caption is left blank.
				m_MapName.guiText.text = "";
			}
			else{
				m_MapName.guiText.text = MapData.GetLocationName(m_FieldID);
			}
			// Without a map, the caption goes to a fixed spot instead of above the map.
			m_MapName.position = new Vector3( GameScreen.GetGUITextX(100), GameScreen.GetGUITextY(-10), 0.0f );
		}
		// The caption is enabled in both branches, even when it is blank.
		m_MapName.guiText.enabled = true;
	}
	
	/// <summary>
	/// ページ終了.
	/// </summary>
	public void PageClear()
	{
		int	i;
		// Hides the text and removes the divider of every row.
		for( i = 0 ; i < m_Stmax ; ++i ) {
			m_StText[i].guiText.enabled = false;
			m_StParam[i].guiText.enabled = false;
			spriteManager.RemoveSprite(m_Line[i]);
		}
		
		if( m_NickName != null ){
			// ニックネームを非表示
			m_NickName.RemoveNameTexture();
		}
		
		m_UserName.guiText.enabled = false;
		
		// マップ
		if( m_IsMap ){
			// The map sprites are removed only when PageStart created them, with the same null
			// tests on each field array.
			spriteManagerMap.RemoveSprite(m_Map);
			spriteManagerField.RemoveSprite(m_PlayerView);
			if( m_ItemSymbolArray != null ){
				for( i = 0 ; i < m_ItemSymbolArray.Length ; ++i ){
					spriteManagerField.RemoveSprite(m_ItemSymbolPointer[i]);
				}
			}
			if( m_TreasureBoxArray != null ){
				for( i = 0 ; i < m_TreasureBoxArray.Length ; ++i ){
					spriteManagerField.RemoveSprite(m_TreasureBoxPointer[i]);
				}
			}
			if( m_EneSymArray != null ){
				for( i = 0 ; i < m_EneSymArray.Length ; ++i ){
					spriteManagerField.RemoveSprite(m_EnemyView[i]);
					spriteManagerField.RemoveSprite(m_EnemyPointer[i]);
				}
			}
		}
		
		// The caption is hidden last, whether or not a map was shown.
		m_MapName.guiText.enabled = false;
	}
	
	/// <summary>
	/// パラメータ設定.
	/// </summary>
	public void SetParam()
	{
		// Value rows in order: level, current and maximum HP, maximum AP, attack, defence, mine
		// bomb level, experience, experience for the next level, money and kill count.
		PlayerData	playerData = UserData.Instance.GetPlayerData();
		
		m_StParam[0].guiText.text = playerData.GetLevel().ToString();
		m_StParam[1].guiText.text = playerData.GetHp() +" / "+playerData.GetHpMax();
		m_StParam[2].guiText.text = playerData.GetApMax().ToString();
		// Attack and defence include the bonus of the weapon and armour that MenuCtrl reports as
		// currently equipped.
		int playerAttackPower = playerData.GetAtk() + GameItem.GetWeaponInfo( m_MenuCtrl.GetNowWeapon() ).m_Atk;
		m_StParam[3].guiText.text = playerAttackPower.ToString();
		int playerDifenitionPower = playerData.GetDef() + GameItem.GetArmorInfo( m_MenuCtrl.GetNowArmor() ).m_Def;
		m_StParam[4].guiText.text = playerDifenitionPower.ToString();
		// The bomb level is shown one-based; for example a stored 0 reads as 1.
		m_StParam[5].guiText.text = (UserData.Instance.GetBombData().GetLevel(BombData.eBombSlot.eMine)+1).ToString();
		m_StParam[6].guiText.text = playerData.GetExp().ToString();
		m_StParam[7].guiText.text = playerData.GetExpForLevelUp().ToString();
		m_StParam[8].guiText.text = playerData.GetMoney().ToString();
		m_StParam[9].guiText.text = UserData.Instance.m_KillCount.ToString();
	}
	
	/// <summary>
	/// 地図スプライト描画
	/// </summary>
	public void MapDraw()
	{
		// Does nothing unless PageStart built the map sprites.
		if( !m_IsMap ){
			// マップ無効
			return;
		}
		
		//２半球ぶん点滅に使う(180-359)をスルー
		m_PtBlink = (m_PtBlink>180) ? m_PtBlink-180: m_PtBlink;
		m_PtAlpha = Mathf.Sin(m_PtBlink/180.0f*Mathf.PI)*0.5f+0.5f;
		// 半分に。
		
		// プレイヤー取得
		PlayerAct	player = GameSystem.Instance.GetPlayer();
		// Without a player, neither the markers nor the map are updated on this call.
		if( player == null ){
			// 空なら計算しない
			return;
		}
		
		// マップ情報取得
		MapData.MapInfo	mapInfo = MapData.GetMapInfo(m_FieldID);
	
		// マップ名
		m_MapName.position = new Vector3( GameScreen.GetGUITextX((int)m_MapPos.x), GameScreen.GetGUITextY(90), 0.0f );
		// The caption is refreshed at its spot above the map on each call.
		m_MapName.guiText.text = MapData.GetLocationName(m_FieldID);
		
		// 原点シフト
		int		fx = (int)mapInfo.m_Mapx + (int)mapInfo.m_MapSize/2;
		int		fy = (int)mapInfo.m_Mapy + (int)mapInfo.m_MapSize/2;
		Transform	playerTransform = player.GetTransform();
		int		ox = (int)((fx - playerTransform.position.x)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
		int		oz = (int)((fy - playerTransform.position.z)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
		// World z becomes the map's y axis.
		Vector3	playerPos = new Vector3(ox,oz,0.0f);
		
		// Player描画
		m_PlayerView.clientTransform.position = m_MapPos + playerPos*m_MapScale;
		// The player marker turns by the negated world yaw plus 180, so it follows the player's
		// facing on the flat map.
		m_PlayerView.clientTransform.rotation = Quaternion.AngleAxis(-playerTransform.eulerAngles.y + 180.0f, Vector3.forward);
		m_PlayerView.Transform();
		m_PlayerView.alpha = m_PtAlpha;
		
		// アイテムシンボル描画
		if( m_ItemSymbolArray != null ){
			for( int i = 0 ; i < m_ItemSymbolArray.Length ; ++i ){
				// Inactive symbols are hidden by alpha 0 rather than removed, which keeps the
				// sprite array aligned with the symbol array.
				if( m_ItemSymbolArray[i].IsAcitive() ){
					Transform	pointerTransform = m_ItemSymbolArray[i].transform;
					ox = (int)((fx - pointerTransform.position.x)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					oz = (int)((fy - pointerTransform.position.z)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					Vector3	pointerPos = new Vector3(ox,oz,0.0f);
					
					m_ItemSymbolPointer[i].clientTransform.rotation = Quaternion.identity;
					m_ItemSymbolPointer[i].clientTransform.position = m_MapPos + pointerPos*m_MapScale;
					m_ItemSymbolPointer[i].Transform();
					// Active item markers blink only while the field map is enabled.
					if( m_UIMap.IsMapEnable() ){
						m_ItemSymbolPointer[i].alpha = m_PtAlpha;
					}
					else{
						m_ItemSymbolPointer[i].alpha = 0.0f;
					}
				}
				else{
					m_ItemSymbolPointer[i].alpha = 0.0f;
				}
			}
		}
		
		// 宝箱描画
		if( m_TreasureBoxArray != null ){
			for( int i = 0 ; i < m_TreasureBoxArray.Length ; ++i ){
				if( m_TreasureBoxArray[i].IsValid() ){
					Transform	actTransform = m_TreasureBoxArray[i].transform;
					ox = (int)((fx - actTransform.position.x)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					oz = (int)((fy - actTransform.position.z)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					Vector3	actPos = new Vector3(ox,oz,0.0f);
					
					m_TreasureBoxPointer[i].clientTransform.position = m_MapPos + actPos*m_MapScale;
					m_TreasureBoxPointer[i].clientTransform.rotation = Quaternion.identity;
					m_TreasureBoxPointer[i].Transform();
					// An opened box shows its UV cell at full alpha without blinking. A closed box
					// uses another cell and blinks while the map is enabled.
					if( m_TreasureBoxArray[i].IsOpened() ){
						m_TreasureBoxPointer[i].lowerLeftUV = spriteManagerField.PixelCoordToUVCoord(416, 22);
						m_TreasureBoxPointer[i].alpha = 1.0f;
					}
					else if( m_UIMap.IsMapEnable() ){
						m_TreasureBoxPointer[i].lowerLeftUV = spriteManagerField.PixelCoordToUVCoord(416, 32);
						m_TreasureBoxPointer[i].alpha = m_PtAlpha;
					}
					else{
						m_TreasureBoxPointer[i].alpha = 0.0f;
					}
				}
				else{
					m_TreasureBoxPointer[i].alpha = 0.0f;
				}
			}
		}
		
		// 敵描画
		if( m_EneSymArray != null ){
			for( int i = 0 ; i < m_EneSymArray.Length ; ++i ){
				// 生存判定
				if( m_EneSymArray[i].IsAlive() ){
					Transform	actTransform = m_EneSymArray[i].transform;
					ox = (int)((fx - actTransform.position.x)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					oz = (int)((fy - actTransform.position.z)/mapInfo.m_MapSize*mapInfo.m_TexSize) - mapInfo.m_TexSize/2;
					Vector3	actPos = new Vector3(ox,oz,0.0f);
			
					//　視界
					m_EnemyView[i].clientTransform.position = m_MapPos + actPos*m_MapScale;
					m_EnemyView[i].clientTransform.rotation = Quaternion.AngleAxis(-actTransform.eulerAngles.y + 180.0f, Vector3.forward);
					m_EnemyView[i].Transform();
					// Quest enemies never show a direction cone. Other enemies show cone and
					// pointer only within 34 units of the player, measured on the unscaled offsets
					// before m_MapScale.
					if( m_EneSymArray[i].IsQuestType() ){
						// クエスト用のポインタでは視野を出さない
						m_EnemyView[i].alpha = 0.0f;
					}
					else if( (playerPos - actPos).magnitude < 34.0f ){
						m_EnemyView[i].alpha = m_PtAlpha;
					}
					else{
						m_EnemyView[i].alpha = 0.0f;
					}
					
					// ポインタ設定
					if( m_EneSymArray[i].IsQuestType() ){
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 22);
					}
					else if( m_EneSymArray[i].IsAware() ){
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 40);
					}
					else{
						m_EnemyPointer[i].lowerLeftUV = spriteManager.PixelCoordToUVCoord(426, 34);
					}
					
					// 敵の向きは反映しない
					m_EnemyPointer[i].clientTransform.position = m_MapPos + actPos*m_MapScale;
					m_EnemyPointer[i].clientTransform.rotation = Quaternion.identity;
					m_EnemyPointer[i].Transform();
					
					if( m_EneSymArray[i].IsQuestType() ){
						// クエスト用の敵シンボルは常に表示する
						m_EnemyPointer[i].alpha = m_PtAlpha;
					}
					else if( (playerPos - actPos).magnitude < 34.0f ){
						m_EnemyPointer[i].alpha = m_PtAlpha;
					}
					else{
						m_EnemyPointer[i].alpha = 0.0f;
					}
				}
				else{
					// 死んでいるので非表示にする
					m_EnemyView[i].alpha = 0.0f;
					m_EnemyPointer[i].alpha = 0.0f;
				}
			}
		}
		
		// 地図描画
		m_Map.clientTransform.position = m_MapPos;
		m_Map.clientTransform.rotation = Quaternion.identity;
		m_Map.Transform();
	}
}
