/*
 * Runs a village shop screen as a per-frame phase machine: it fades in, greets the player, then
 * lets them switch among weapon, armor, item, sell, inn and enchant tabs until they press back.
 * Start finds shared scene objects and builds all sprites and buttons once. Update skips frames
 * while paused or while an SDK dialog is open, advances m_Phase, then greys or restores the tools
 * and pulses the tab highlight. In the list tabs, Controller handles the tab and back buttons and
 * hands the list to ShopController, which routes touches to the buy or sell controller, scrolls
 * the list and commits with ItemBuy or ItemSell. SetItemList fills the plates, SetItemPosition
 * lays them out and clamps scrolling, and SetStatus recomputes m_Total, which every affordability
 * check reads.
 */
using UnityEngine;

public class VillageShop : MonoBehaviour
{
	//------------------------------------------------------------------------------
	/*!
	@enum		Phase
	@brief		フェイズ
	*/
	//------------------------------------------------------------------------------
	public enum ePhase{
		/// <summary>
		/// Update runs these in order eIn, eWellcome, eMain. From there the tabs move among eMain,
		/// eSell, eInn and eEnchant; a paid inn stay passes through eInnCheckOut, and the back
		/// button leads to eOut and then none.
		/// </summary>
		eIn = 0,				// 入場
		eWellcome,			//「いらっしゃいませ」
		eMain,				// 通常時
		eSell, 				// 道具売却
		eInn,				// 宿屋宿泊選択
		eInnCheckOut,		// 宿屋精算
		eEnchant,			// 技分析
		eOut,				// 退場
		none,					// 処理なし
	}
	
	/// <summary>
	/// Starting at none makes Update's switch do nothing until Start sets eIn.
	/// </summary>
	ePhase m_Phase = ePhase.none;

	// 施設
	public enum eShop{
		/// <summary>
		/// Each value is also the index into m_MenuButton and textWidth and the button's column,
		/// drawn at x = -200 + index*80. eInvalid means no tab was pressed this frame.
		/// </summary>
		eWeapon = 0,
		eArmor,
		eItem,
		eSell,
		eInn,
		eEnchant,
		eInvalid,
	};
	
	/// <summary>
	/// BTN_MAX is 6, so textWidth must have at least six entries.
	/// </summary>
	const int BTN_MAX = (int)eShop.eInvalid;
	
	public Transform m_Prefab;

	Sprite m_Image;								// マップ画像
	Sprite m_Title;								// ランドのタイトル
	
	Sprite[] m_Info;							// 装備情報枠
	/// <summary>
	/// The label strips sit side by side in the texture from x=112. Start advances by each width in
	/// turn, so the second label starts at 112+64 = 176 and the third at 232.
	/// </summary>
	int[] textWidth = {64, 56, 42, 42, 32, 62};	// ボタンテキストサイズ[dot]
	
	Sprite[] m_ScrollBar;						// スクロールバー
	Sprite m_MyGold;							// 所持G
	Sprite m_TotalFrame;						// 合計枠
	
	Sprite m_Active;							// 選択個所
	
	UIButton m_BackButton;						// 戻るボタン
	UIButton m_ShopButton;						// 購入ボタン
	UIButton m_ScrollPointer;					// スクロールポインタ
	UIButton[] m_MenuButton;					// メニューボタン

	Transform m_GUITextStatus;					// ステータス
	Transform m_GUITextParam;					// ステータス計算結果
	Transform m_GUITextGold;					// 手持ち金
	Transform m_GUITextTotal;					// 合計          

	SpriteManager spriteManager = null;			// マネージャ
	SpriteManager spriteManagerItem = null;		// マネージャ
	MessageWindow m_Message = null;				// メッセージ
	VillageController m_Vctrl = null;			// Villageコントローラー
	EnchantShop m_Enchant = null;				// 分析
	
	// screen
	bool m_IsGUI = true;
	/// <summary>
	/// m_Frame is the fade length in Frame.delta units. m_FrameCount counts up to it in both eIn
	/// and eOut.
	/// </summary>
	float m_Frame;
	float m_FrameCount = 0f;

	// shop
	eShop m_Select = eShop.eWeapon;
	/// <summary>
	/// Sum of price times count over the listed plates, rebuilt by every SetStatus call. Buy checks
	/// compare prices against money minus this value.
	/// </summary>
	int m_Total = 0; 							// 合計

	/// <summary>
	/// Rows are spaced 50 apart, and up to LIST_MIN rows need no scrolling. The scroll offset
	/// m_ListPos.y minus m_ListPosDef.y runs from 0 to (m_ItemListMax-3)*50; with 7 items that is
	/// 200.
	/// </summary>
	const int LIST_SIZE = 50;					// 一覧のサイズ[dot]
	const int LIST_MIN = 3;						// 表示数
	int m_ItemMax;								// 数
	int m_ItemListMax = 0;						// 表示数
	/// <summary>
	/// Rows above LIST_TOP or below LIST_BOTTOM fade out over 10 units and are hidden beyond that.
	/// </summary>
	const float LIST_TOP = 38f;					// リスト表示TOPエリア
	const float LIST_BOTTOM = -102f;			// リスト表示BOTTOMエリア
	Vector3 m_ListPosDef = new Vector3( -65f, 18f, 0f);
	float m_DeltaY = 0f;

	const int ITEM_Y = -32;						// アイテムのY座標
	/// <summary>
	/// Plates are created lazily in SetItemList and reused. Index i of m_Item matches index i of
	/// m_ItemArray.
	/// </summary>
	ItemPlate[] m_Item;							// アイテム
	/// <summary>
	/// m_ItemArray only points at a list; SetItemList aims it at either m_MyItemArray or the shared
	/// GameItem.m_ShopItemArray.
	/// </summary>
	GameItem.eID[] m_ItemArray;					// アイテム
	GameItem.eID[] m_MyItemArray;				// 所持アイテム
	
	Vector3 m_ListPos;
	
	/// <summary>
	/// m_Push is true while a plate is held, so a drag scrolls the list. m_AutoMove makes
	/// ShopController coast and then snap to a row.
	/// </summary>
	bool m_Push;								// 選択個所
	bool m_AutoMove;							// 自動移動
	/// <summary>
	/// Chooses the buy or sell controller, which commit runs, and whether plates are greyed by
	/// affordability.
	/// </summary>
	bool m_IsBuy = true;						// 購入可能か
	
	//---- inn ----
	int m_InnPrice = 0; 						// 値段
	/// <summary>
	/// Price is player level times m_InnCost, capped at m_InnMax. With the defaults, level 30 costs
	/// 30 and level 600 costs 500.
	/// </summary>
	int m_InnCost = 1;							// レベルにおける
	int m_InnMax = 500;							// 最大値
	//-------------
	
	ItemData m_It;
	
	/// <summary>
	/// Auto-repeat timer shared by every plate's plus and minus buttons. A press sets it to 10;
	/// holding repeats once it drops below 0 and then resets it to 3.
	/// </summary>
	float m_ButtonCount = 0f; 					// ボタンの加算カウント
	/// <summary>
	/// m_Blink is a phase from 0 to 180 that feeds the sine used for the highlight alpha.
	/// </summary>
	float m_Blink;								// 明滅カウント
	float m_BlinkSpeed = 6f;					// ツールの明滅速度[dot]

	/// <summary>
	/// Records whether the tools are greyed, so colours change only on a transition and not every
	/// frame.
	/// </summary>
	bool m_Defocus = false;						// Tool非フォーカス

	// Audio
	SndPlayer m_StaySE;
	SndPlayer m_BuySellSE;

	// Virtual Function ----------------
	void Start()
	{
		// Builds everything once, then enters eIn with a 15-unit fade. Objects are found by scene
		// path, so renaming them in the scene breaks these lookups.
		GameMessage.RequestChangeFont();
		GameObject obj = null;
		
		// UI references
		obj = GameObject.Find("MessageWindow");
		m_Message = obj.GetComponent<MessageWindow>();
		
		GameObject objSpriteIn = GameObject.Find("/VillageController/SpriteManagerIn");
		spriteManager = objSpriteIn.GetComponent<SpriteManager>();

		
		obj = GameObject.Find("/GameCommon/FieldUI/SpriteManager");
		spriteManagerItem = obj.GetComponent<SpriteManager>();
		
		obj = GameObject.Find("/VillageController");
		m_Vctrl = obj.GetComponent<VillageController>();
		
		m_Enchant = GetComponent<EnchantShop>();
		
		// イメージ
		m_It = UserData.Instance.m_ItemData;

		// The background is the 480 by 320 base size multiplied by the scale GameScreen reports
		// for the current screen.
		float iScale = GameScreen.ImageScale(480, 320);
		// 画像設定
		m_Image = spriteManager.AddSpriteBB(gameObject, 480 * iScale, 320 * iScale, 0, 190, 480, 320);
		m_Image.clientTransform.position = new Vector3(0, 0, 0);
		m_Image.Transform();
		
		m_Title = spriteManager.AddSpriteBB(gameObject, 112, 56, 0, 0, 112, 56);
		m_Title.clientTransform.position = new Vector3(-180, 72, 0);
		m_Title.Transform();

		m_MyGold = spriteManager.AddSpriteBB(gameObject, 152, 24, 208, 88, 152, 24);
		m_MyGold.clientTransform.position = new Vector3(164, 60, 0);
		m_MyGold.Transform();
		
		m_BackButton = new UIButton(spriteManager, gameObject, 72, 32, 160, 56);
		m_BackButton.AddText(48, 24, 112, 32);
		// 右下
		m_BackButton.position = new Vector3(GameScreen.Width/2 - 36 - 6, GameScreen.Height/2 - 16 - 54, 0);
		m_BackButton.ActiveUV(232, 56);
		m_BackButton.alpha = 0;

		// メニューボタン
		m_MenuButton = new UIButton[BTN_MAX];
		// x walks across the label strip while the buttons go 80 apart from -200, so eEnchant
		// (index 5) ends up at x=200.
		int x = 112;
		for(int i = 0; i < BTN_MAX; i++)
		{
			m_MenuButton[i] = new UIButton(spriteManager, gameObject, 80, 40, 0, 56);
			m_MenuButton[i].AddText(textWidth[i], 32, x, 0);
			m_MenuButton[i].position = new Vector3(-200 + i*80, -140, 0);
			m_MenuButton[i].ActiveUV(80, 56);
			
			x+= textWidth[i];
		}

		// ツール明滅
		m_Active = spriteManager.AddSpriteBB(gameObject, 80, 40, 386, 56, 80, 40);
		m_Active.clientTransform.position = new Vector3(-200, -140, 0);
		m_Active.Transform();
		
		// メニューボタン
		if((BBGreeObject.Instance != null) && (!BBGreeObject.Instance.IsLogin()))
		{
			m_MenuButton[(int)eShop.eEnchant].Off();
		}

		// Audio
		m_StaySE = GameObject.Find("VillageController/SE/stay").GetComponent<SndPlayer>();
		m_BuySellSE = GameObject.Find("VillageController/SE/buy_sell").GetComponent<SndPlayer>();

		// 装備情報枠
		m_Info = new Sprite[9];
		m_Info[0] = spriteManager.AddSpriteBB(gameObject, 12, 12, 0, 152, 12, 12);
		m_Info[1] = spriteManager.AddSpriteBB(gameObject, 100, 12, 11, 152, 2, 12);
		m_Info[2] = spriteManager.AddSpriteBB(gameObject, 12, 12, 12, 152, 12, 12);
		m_Info[3] = spriteManager.AddSpriteBB(gameObject, 12, 130, 0, 162, 12, 2);
		m_Info[4] = spriteManager.AddSpriteBB(gameObject, 100, 130, 11, 162, 2, 2);
		m_Info[5] = spriteManager.AddSpriteBB(gameObject, 12, 130, 12, 162, 12, 2);
		m_Info[6] = spriteManager.AddSpriteBB(gameObject, 12, 12, 0, 164, 12, 12);
		m_Info[7] = spriteManager.AddSpriteBB(gameObject, 100, 12, 11, 164, 2, 12);
		m_Info[8] = spriteManager.AddSpriteBB(gameObject, 12, 12, 12, 164, 12, 12);
		
		int ox = 114;
		int oy = 45;
		
		m_Info[0].clientTransform.position = new Vector3(ox + 6, oy - 6, 0);
		m_Info[0].Transform();
		// Every frame piece starts invisible; ItemVisible(true) shows them.
		m_Info[0].alpha = 0f;
		m_Info[1].clientTransform.position = new Vector3(ox + 12 + LIST_SIZE, oy - 6, 0);
		m_Info[1].Transform();
		m_Info[1].alpha = 0f;
		m_Info[2].clientTransform.position = new Vector3(ox + 12 + 100 + 6, oy - 6, 0);
		m_Info[2].Transform();
		m_Info[2].alpha = 0f;
		m_Info[3].clientTransform.position = new Vector3(ox + 6, oy -12 - 65, 0);
		m_Info[3].Transform();
		m_Info[3].alpha = 0f;
		m_Info[4].clientTransform.position = new Vector3(ox + 12 + LIST_SIZE, oy - 12 - 65, 0);
		m_Info[4].Transform();
		m_Info[4].alpha = 0f;
		m_Info[5].clientTransform.position = new Vector3(ox + 12 + 100 + 6, oy - 12 - 65, 0);
		m_Info[5].Transform();
		m_Info[5].alpha = 0f;
		m_Info[6].clientTransform.position = new Vector3(ox + 6, oy -12 - 130 - 6, 0);
		m_Info[6].Transform();
		m_Info[6].alpha = 0f;
		m_Info[7].clientTransform.position = new Vector3(ox + 12 + LIST_SIZE, oy - 12 - 130 - 6, 0);
		m_Info[7].Transform();
		m_Info[7].alpha = 0f;
		m_Info[8].clientTransform.position = new Vector3(ox + 12 + 100 + 6, oy - 12 - 130 - 6, 0);
		m_Info[8].Transform();
		m_Info[8].alpha = 0f;
		
		// ステータスGUITexts
		m_GUITextStatus = GameObject.Find("/VillageController/TextStatus").transform;
		m_GUITextStatus.localScale = GameScreen.GetGUITextScale();
		m_GUITextStatus.transform.position = new Vector3(GameScreen.GetGUITextX(120), GameScreen.GetGUITextY(38), 0);
		m_GUITextStatus.guiText.lineSpacing = 0.8f;
		m_GUITextStatus.guiText.enabled = false;

		// 装備品のパラメーター
		m_GUITextParam = GameObject.Find("/VillageController/TextParam").transform;
		m_GUITextParam.localScale = GameScreen.GetGUITextScale();
		m_GUITextParam.transform.position = new Vector3(GameScreen.GetGUITextX(230), GameScreen.GetGUITextY(38), 0);
		m_GUITextParam.guiText.lineSpacing = 0.8f;
		m_GUITextParam.guiText.enabled = false;

		// 合計
		m_GUITextTotal = GameObject.Find("/VillageController/TextTotal").transform;
		m_GUITextTotal.localScale = GameScreen.GetGUITextScale();
		m_GUITextTotal.transform.position = new Vector3(GameScreen.GetGUITextX(222), GameScreen.GetGUITextY(-55), 0);
		m_GUITextTotal.guiText.enabled = false;
		
		// The gold text is left enabled, so the balance shows from the first frame.
		m_GUITextGold = GameObject.Find("/VillageController/TextGold").transform;
		m_GUITextGold.localScale = GameScreen.GetGUITextScale();
		m_GUITextGold.transform.position = new Vector3(GameScreen.GetGUITextX(220), GameScreen.GetGUITextY(65), 0);
		
		// 所持金
		SetGold();

		// スクロールバー
		m_ScrollBar = new Sprite[3];
		// The scrollbar has a top cap at y=42, a stretched body at -32 and a bottom cap at -106,
		// all hidden until a list is shown.
		m_ScrollBar[0] = spriteManager.AddSpriteBB(gameObject, 16, 8, 144, 96, 16, 8);
		m_ScrollBar[1] = spriteManager.AddSpriteBB(gameObject, 16, 140, 144, 103, 16, 2);
		m_ScrollBar[2] = spriteManager.AddSpriteBB(gameObject, 16, 8, 144, 104, 16, 8);
		
		m_ScrollBar[0].clientTransform.position = new Vector3(96, 42, 0);
		m_ScrollBar[0].Transform();
		m_ScrollBar[0].alpha = 0f;
		m_ScrollBar[1].clientTransform.position = new Vector3(96, -32, 0);
		m_ScrollBar[1].Transform();
		m_ScrollBar[1].alpha = 0f;
		m_ScrollBar[2].clientTransform.position = new Vector3(96, -106, 0);
		m_ScrollBar[2].Transform();
		m_ScrollBar[2].alpha = 0f;
		
		int sh = 32;
		
		m_ScrollPointer = new UIButton(spriteManager, gameObject, 16, sh + 16, 128, 96);
		m_ScrollPointer.RectExp(32, sh + 16);
		// This start height is soon replaced, because ScrollPointerPosition maps the pointer
		// between y=22 and y=-86.
		m_ScrollPointer.position = new Vector3(96, 28, 0);
		m_ScrollPointer.alpha = 0f;
		
		// 合計値枠
		m_TotalFrame = spriteManager.AddSpriteBB(gameObject, 120, 24, 360, 32, 120, 24);
		m_TotalFrame.clientTransform.position = new Vector3(176, -60, 0);
		m_TotalFrame.Transform();
		m_TotalFrame.alpha = 0;

		// 購入・売却ボタン
		m_ShopButton = new UIButton(spriteManager, gameObject, 72, 32, 160, 56);
		m_ShopButton.AddText(40, 24, 160, 32);
		m_ShopButton.position = new Vector3(175, -87, 0);
		m_ShopButton.ActiveUV(232, 56);
		m_ShopButton.alpha = 0;
		// The buy/sell button stays grey until ShopController sees m_Total above zero.
		m_ShopButton.SetColor(Color.gray);

		// Fixed capacity for the plate pool and both ID buffers. m_ItemListMax counts the entries
		// in use within it.
		m_ItemMax = 148;
		m_ItemArray = new GameItem.eID[m_ItemMax];
		m_MyItemArray = new GameItem.eID[m_ItemMax];
		
		m_ListPos = m_ListPosDef;
		m_Item = new ItemPlate[m_ItemMax];
		
		// レイヤー
		spriteManager.MoveToBack(m_Image);
		for(int i = 0; i < 9; i++){
			spriteManager.MoveInfrontOf(m_Info[i], m_Image);
		}

		// Setting eWeapon before ButtonReset makes the weapon tab show as pressed on entry.
		m_Select = eShop.eWeapon;
		ButtonReset();
		
		m_Phase = ePhase.eIn;
		m_Frame = 15;
		m_FrameCount = 0;
	}

	void Update()
	{
		var gameSystem = GameSystem.Instance;
		// Returning early here freezes the fades, phases and blink while either pause flag is set.
		if( gameSystem.IsPaused(GameSystem.ePause.eUI) ){
			return;
		}
		
		if( gameSystem.IsPaused(GameSystem.ePause.eVillage) ){
			return;
		}
		
		// メールSDKを表示中はボタン処理をしない
		if( BBGreeObject.Instance != null ){
			// While the mail or payment dialog is open, the whole screen stops so touches are not
			// handled underneath it.
			if(BBGreeObject.Instance.GetDialogStatus() == BBGreeObject.eDialog.eOpen ||
				BBGreeObject.Instance.PaymentStatus() == BBGreeObject.ePayment.eOpen)
			{
				// SDK中は止める
				return;
			}
		}
		
		switch(m_Phase){
		case ePhase.eIn:
			// The fade-in alpha is count divided by 15, so 7.5 units gives 0.5. Clamping to
			// m_Frame makes the last alpha exactly 1.
			m_FrameCount += Frame.delta;
			if(m_FrameCount >= m_Frame){
				m_FrameCount = m_Frame;
				
				m_Phase = ePhase.eWellcome;
				
				m_Message.Open(GameMessage.Get(GameMessage.eID.eShop), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
				// The greeting closes itself after five times Frame.GAME_FPS frames if the player
				// does not close it.
				m_Message.SetCloseFrames(5*Frame.GAME_FPS);
			}
			// 効果
			SetAlpha(m_FrameCount / m_Frame);
			break;
		case ePhase.eWellcome:
			// The back button, the list and the menu appear only once the greeting has closed.
			if( m_Message.IsOpen == false){
				m_BackButton.alpha = 1;
				
				// 商品一覧の設定
				SetItemList();
				
				gameSystem.GetUIMap().SetMenuEnabled(true);

				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eMain:
			Controller();
			break;
		case ePhase.eSell:
			Controller();
			break;
		case ePhase.eInn:
		
			// The Yes/No result is read only after the inn prompt closes.
			if( m_Message.IsOpen == false ){
			
				if(m_Message.Result == MessageWindow.eSelect.eYes){
					PlayerData player = UserData.Instance.GetPlayerData();

					// Not enough money shows a message and returns to eMain without charging
					// anything.
					if( player.GetMoney() < m_InnPrice ){
						m_Message.Open(GameMessage.Get(GameMessage.eID.eInnNoMoney), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
						m_Message.SetCloseFrames(5*Frame.GAME_FPS);
	
						m_Phase = ePhase.eMain;
						break;
					}
					
					// Paying takes the price, restores HP to maximum and clears disease. The flash
					// then runs during eInnCheckOut.
					player.SetMoney((int)(player.GetMoney() - m_InnPrice));
					player.SetHp(player.GetHpMax()); // 回復
					player.ClearDisease(); // 状態異常回復
					
					SetGold();
					
					gameSystem.GetUIMap().SetMenuEnabled(false);
					
					gameSystem.GetFader().Flash(60);
					
					m_Phase = ePhase.eInnCheckOut;
					
					NoteOnStay();
				}
				else{
					m_Phase = ePhase.eMain;
				}
			}
			break;
		case ePhase.eInnCheckOut: // 精算
		
				// The gold text's alpha is the inverse of the fader's, so the new balance appears
				// as the flash clears.
				m_GUITextGold.guiText.material.color 
					= new Color(1, 1, 1, 1 - gameSystem.GetFader().m_Alpha);
		
			if(gameSystem.GetFader().IsComplete == true){
				
				m_Message.Open(GameMessage.Get(GameMessage.eID.eInnCheckOut), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
				
				gameSystem.GetUIMap().SetMenuEnabled(true);
				
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eEnchant:
			// The enchant page is driven first. Controller still handles the tab and back buttons,
			// but skips ShopController in this phase.
			m_Enchant.Controller();
			Controller();
			break;
		case ePhase.eOut:
			if( m_Message.IsOpen == true ){
				m_Message.Close();
			}

			// m_FrameCount was zeroed when back was pressed, so alpha falls from 1 to 0. At the
			// end, the village controller's m_Comp flag is set and the phase becomes none.
			m_FrameCount += Frame.delta;
			if( m_FrameCount >= m_Frame){
				m_Vctrl.m_Comp = true;
				m_Phase = ePhase.none;
			}
			SetAlpha(1f - m_FrameCount / m_Frame);
			break;
		}
		
		// 非フォーカス
		if(m_Message.IsOpen == true
			|| m_Enchant.IsAnalyzing() == true
		){
			// The tools grey out while a message is open or an analysis runs. The gold text drops
			// to half alpha, and both are restored when the message or analysis ends.
			if(m_Defocus == false){
				m_Defocus = true;
				
				for(int i = 0; i < BTN_MAX; i++){
					m_MenuButton[i].SetColor(Color.gray);
				}
				m_BackButton.SetColor(Color.gray);
				
				SetAlpha(m_GUITextGold.guiText, 0.5f);
			}
		}
		else{
			if(m_Defocus == true){
				m_Defocus = false;
				
				for(int i = 0; i < BTN_MAX; i++){
					m_MenuButton[i].SetColor(Color.white);
				}
				m_BackButton.SetColor(Color.white);
				
				SetAlpha(m_GUITextGold.guiText, 1);
			}
		}
		
		// ツールの明滅処理
		ToolBlink();
	}
	
	//---------------
	/*
	@brief	コントローラー関数
	@note
	*/
	//---------------
	void Controller()
	{
		var gameSystem = GameSystem.Instance;
		
		// Outside village mode, the plates and all four texts are hidden once, guarded by m_IsGUI,
		// and nothing else runs.
		if( gameSystem.GetMode() != GameSystem.eMode.eMode_Village){
			if(m_IsGUI == true){
				
				for(int j = 0; j < m_ItemListMax; j++){
					m_Item[j].hidden = true;
				}
				m_GUITextStatus.guiText.enabled = false;
				m_GUITextParam.guiText.enabled = false;
				m_GUITextTotal.guiText.enabled = false;
				m_GUITextGold.guiText.enabled = false;

				m_IsGUI = false;
			}
			return;
		}
		
		if(m_Message.IsOpen == true
			|| m_Enchant.IsAnalyzing() == true
		){
			// While a message or analysis is up, the plates and texts are hidden, but the gold
			// text stays.
			if(m_IsGUI == true){
				
				for(int j = 0; j < m_ItemListMax; j++){
					m_Item[j].hidden = true;
				}
				m_GUITextStatus.guiText.enabled = false;
				m_GUITextParam.guiText.enabled = false;
				m_GUITextTotal.guiText.enabled = false;

				m_IsGUI = false;
			}
			return;
		}
		
		// When input returns, list tabs rebuild through SetItemList and re-lay out the plates. Inn
		// and enchant tabs only restore the gold text.
		if(m_IsGUI == false){
			
			if( m_Select == eShop.eWeapon
				|| m_Select == eShop.eArmor
				|| m_Select == eShop.eItem
				|| m_Select == eShop.eSell
			){
				m_GUITextStatus.guiText.enabled = true;
				m_GUITextParam.guiText.enabled = true;
				m_GUITextTotal.guiText.enabled = true;
				m_GUITextGold.guiText.enabled = true;

				SetItemList();
				SetItemPosition();
			}
			else if( m_Select == eShop.eInn 
				|| m_Select == eShop.eEnchant
			){
				m_GUITextGold.guiText.enabled = true;
			}
			m_IsGUI = true;
		}
		
		// メニュー（武器、防具、道具、売却、宿屋）
		GameSound gameSound = GameSound.Instance;
		
		eShop push = eShop.eInvalid;
		for(int i = 0; i < BTN_MAX; i++){
		
			// The active tab ignores touches, except the inn, which can be pressed again to be
			// asked once more.
			if( i != (int)eShop.eInn && i == (int)m_Select ){
				// 現在のショップは除外
				continue;
			}
		
			// A touch-down presses the button. A release on a pressed button fires it and ends the
			// scan, so at most one tab fires per frame. Sliding off releases the button.
			UITouch.Status status = UITouch.Check(m_MenuButton[i].rect);
			if(status == UITouch.Status.eDown){
				m_MenuButton[i].Down();
				continue;
			}

			if( m_MenuButton[i].push && status == UITouch.Status.eUp){
				// 画面外で指を離しても範囲内なので続行
				m_MenuButton[i].push = false;
				
				push = (eShop)i;
				gameSound.NoteOnDecide();
				break;
			}
			
			if( m_MenuButton[i].push && status == UITouch.Status.eOut){
				m_MenuButton[i].Up();
				continue;
			}
		}
		
		if(push != eShop.eInvalid){
		
			if( m_Message.IsOpen == true ){
				m_Message.Close();
			}
			
			// The enchant page is cleared before leaving that tab so its sprites do not stay on
			// screen.
			if(m_Select == eShop.eEnchant){
				// 分析から離れる時
				m_Enchant.PageClear();
			}
		
			// アクティブ切替
			m_Select = push;
			ButtonReset();
			
			// Moves the highlight to the new tab's column, using the same -200 + index*80 rule as
			// the buttons.
			m_Active.clientTransform.position = new Vector3(-200 + (int)m_Select*80, -140, 0);
			m_Active.Transform();
			
			// Clears swipe and coast state and returns to the top, so the new tab's list starts
			// unscrolled.
			m_Push = false;
			m_DeltaY = 0;
			m_AutoMove = false;
			m_ListPos = m_ListPosDef;
			
			switch(push){
			case eShop.eWeapon:
				m_Phase = ePhase.eMain;
				SetItemList();
				break;
			case eShop.eArmor:
				m_Phase = ePhase.eMain;
				SetItemList();
				break;
			case eShop.eItem:
				m_Phase = ePhase.eMain;
				SetItemList();
				break;
			case eShop.eSell:
				m_Phase = ePhase.eSell;
				SetItemList();
				break;
			case eShop.eInn:
				m_Phase = ePhase.eInn;
				ItemVisible(false);
				
				// For example, a level 12 player with m_InnCost 1 is asked 12. Any level above 500
				// is asked 500.
				m_InnPrice = UserData.Instance.GetPlayerData().GetLevel() * m_InnCost;
				if(m_InnPrice > m_InnMax){
					m_InnPrice = m_InnMax;
				}
				// The price is substituted for the <MONEY> placeholder in the inn message.
				string stay = GameMessage.Get(GameMessage.eID.eInn).Replace("<MONEY>", m_InnPrice.ToString());
				m_Message.Open(stay, TextAnchor.UpperLeft, MessageWindow.eButton.eYesNo);
				break;
			case eShop.eEnchant:
				m_Phase = ePhase.eEnchant;
				
				ItemVisible(false);
				m_Enchant.PageStart();
				break;
			default:
				break;
			}
		}
		
		// Controls -----------------
		
		// 戻る
		UITouch.Status status2 = UITouch.Check(m_BackButton.rect);
		if(status2 == UITouch.Status.eDown){
			m_BackButton.Down();
		}
		else{
			if( m_BackButton.push==true && status2 == UITouch.Status.eUp){
				// 画面外で指を離しても範囲内なので続行
				m_BackButton.push = false;
				// Zeroes the counter for the eOut fade and removes the list sprites. Returning
				// here keeps ShopController away from buttons that PageClear has just removed.
				m_FrameCount = 0;
				PageClear();
				m_Phase = ePhase.eOut;
				gameSound.NoteOnCancel();
				return;
			}
			else if( m_BackButton.push==true && status2 == UITouch.Status.eOut){
				m_BackButton.Up();
			}
		}
		
		// The list is only driven on the weapon, armor, item and sell tabs.
		if( m_Phase != ePhase.eEnchant && m_Select != eShop.eInn ){
			ShopController();
		}
	}
	
	//---------------
	/*
	@brief	アクティブ点滅
	@note
	*/
	//---------------
	void ToolBlink()
	{
		// m_Blink wraps at 180, so sin(m_Blink/180*pi) rises from 0 to 1 and back. At speed 6, one
		// pulse takes 30 units of Frame.delta. Multiplying by tab 0's alpha makes the highlight
		// follow the fades.
		m_Blink += Frame.delta * m_BlinkSpeed;
		m_Blink = m_Blink > 180 ? m_Blink - 180 :  m_Blink;
		m_Active.alpha = Mathf.Sin(m_Blink/180*Mathf.PI) * m_MenuButton[0].alpha;
	}
	
	//---------------
	/*
	@brief	購入・売却コントローラー関数
	@note
	*/
	//---------------
	void ShopController()
	{
		var gameSound = GameSound.Instance;
		var gameSystem = GameSystem.Instance;
		if( gameSystem.GetMode() != GameSystem.eMode.eMode_Village){
			return;
		}
		
		// 一覧
		if(m_IsBuy == true){
			ItemBuyController();
		}
		else{
			ItemSellController();
		}
		
		// Converts this frame's touch movement into UI units for both the list swipe and the
		// pointer drag.
		Vector2 vec = GameScreen.VecScreenToUI(new Vector2(UITouch.m_DeltaPos.x, UITouch.m_DeltaPos.y));
		
		// スワイプから指を離した時
		if( m_Push == true && UITouch.m_TouchEnd == true){
			
			// On release after a swipe, the last frame's movement becomes the coasting speed,
			// clamped to plus or minus 50.
			m_DeltaY = vec.y;
			m_AutoMove  = true;
			
			if(m_DeltaY > 50){
				m_DeltaY = 50;
			}
			else if(m_DeltaY < -50){
				m_DeltaY = -50;
			}
			
			m_Push = false;
		}
		
		// スワイプが移動時
		if( m_Push == true && UITouch.m_TouchMove == true){
			
			m_DeltaY = vec.y;
			
			// While dragging, the list follows the finger directly. SetItemPosition then clamps it
			// to the scroll range.
			m_ListPos += new Vector3(0, m_DeltaY, 0);
			
			SetItemPosition();
			ScrollPointerPosition();
		}
		
		if( m_AutoMove == true){
			
			// Coasting loses Frame.delta/2 per frame toward zero, without crossing it.
			if(m_DeltaY > 0){
				m_DeltaY -= Frame.delta/2;
				if(m_DeltaY < 0){
					m_DeltaY = 0;
				}
			}
			else if(m_DeltaY < 0){
				m_DeltaY += Frame.delta/2;
				
				if(m_DeltaY > 0){
					m_DeltaY = 0;
				}
			}
			
			// Below speed 2, the list snaps to the nearest row. Offset 130 gives mod 30, so it
			// steps +1 per frame up to 150. Offset 110 gives mod 10, so it steps -1 down to 100.
			// At mod 0 it stops. Clamping keeps the offset at zero or above.
			if(Mathf.Abs(m_DeltaY) < 2){
				int pos = (int)(m_ListPos.y - m_ListPosDef.y);
				int mod = pos % LIST_SIZE;
				
				if(mod >= 25){
					m_DeltaY = 1;
				}
				else if(mod > 0 && mod < 25){
					m_DeltaY = -1;
				}
				else{
					m_DeltaY = 0;
					m_AutoMove = false;
				}
			}
			m_ListPos += new Vector3(0f, m_DeltaY, 0);
			SetItemPosition();
			ScrollPointerPosition();
		}
		
		// スクロール範囲
		if( m_ItemListMax > LIST_MIN ){
		
			// ポインターON
			// ドラッグ。スクロールさせる
			UITouch.Status status2 = UITouch.Check(m_ScrollPointer.rect);
			if(status2 == UITouch.Status.eDown){
				m_ScrollPointer.Down();
			}
			else if( m_ScrollPointer.push && status2 == UITouch.Status.eUp){
				m_ScrollPointer.Up();
				m_AutoMove = true;
			}
			else if( m_ScrollPointer.push && status2 == UITouch.Status.eOut){
				m_ScrollPointer.Up();
				m_AutoMove = true;
			}
			
			if( m_ScrollPointer.push == true && UITouch.m_TouchMove == true){
				float oy = 22;
				float ey = -86;
				
				// The pointer is clamped to the range 22 to -86 (108 units) and mapped to an
				// offset. With 7 items at y=-32, the offset is 54/108*200 = 100. The literal 50
				// matches LIST_SIZE.
				m_ScrollPointer.position += new Vector3(0, vec.y, 0);
				
				if(m_ScrollPointer.position.y > oy){
					m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, oy, m_ScrollPointer.position.z);
				}
				else if(m_ScrollPointer.position.y < ey){
					m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, ey, m_ScrollPointer.position.z);
				}
				
				float val = (oy - m_ScrollPointer.position.y) / (oy - ey) 
					* ((m_ItemListMax - LIST_MIN) * 50) ;
				
				m_ListPos.y = val + m_ListPosDef.y;
				
				SetItemPosition();
			}
		}
		else{
			// スクロールシェット
			m_ScrollPointer.alpha = 0f;
			for(int i = 0; i < 3; i++){
				m_ScrollBar[i].alpha = 0f;
			}
		}
		
		// The buy or sell button works only while m_Total is above zero. A release after a press
		// commits and plays the buy/sell sound.
		if(m_IsBuy == true){
			// 購入
			if(m_Total > 0){
				m_ShopButton.SetColor(Color.white);
			
				UITouch.Status status2 = UITouch.Check(m_ShopButton.rect);
				if(status2 == UITouch.Status.eDown){
					m_ShopButton.Down();
				}
				else if( m_ShopButton.push && status2 == UITouch.Status.eUp){
					// 購入
					ItemBuy();
					
					m_ShopButton.Up();
					NoteOnBuySell();
				}
				else if( m_ShopButton.push && status2 == UITouch.Status.eOut){
					m_ShopButton.Up();
				}
			}
			else{
				m_ShopButton.SetColor(Color.gray);
			}
		}
		else{
			// 売却
			if(m_Total > 0){
				m_ShopButton.SetColor(Color.white);
			
				UITouch.Status status2 = UITouch.Check(m_ShopButton.rect);
				if(status2 == UITouch.Status.eDown){
					m_ShopButton.Down();
				}
				else if( m_ShopButton.push && status2 == UITouch.Status.eUp){
					// 売却
					ItemSell();
					
					m_ShopButton.Up();
					NoteOnBuySell();
				}
				else if( m_ShopButton.push && status2 == UITouch.Status.eOut){
					m_ShopButton.Up();
				}
			}
			else{
				m_ShopButton.SetColor(Color.gray);
			}
		}
	}
	
	//---------------
	/*
	@brief	コントローラー関数
	@note	ダブルクォートの文字連結は+で
	*/
	//---------------
	void ItemBuyController()
	{
		var gameSound = GameSound.Instance;
	
		// Plates that are sold out get no plus or minus handling, but can still be tapped, which
		// shows their status.
		for(int i = 0; i < m_ItemListMax; i++){
		
			// +-ボタン更新
			if(m_Item[i].IsSoldOut == false){

				// +
				UITouch.Status status2 = UITouch.Check(m_Item[i].m_ButtonPlus.rect);
				if(m_Item[i].hidden == false && status2 == UITouch.Status.eDown){
					
					// 処理
					if(m_Item[i].m_Count < m_Item[i].m_MaxNum
						&& m_Item[i].m_Gold <= UserData.Instance.GetPlayerData().GetMoney() - m_Total
					){
						m_Item[i].m_Count++;
						m_Item[i].SetGUITextCount();
						// SetStatus rebuilds m_Total. SetItemPosition then regreys plates against
						// the reduced remaining money.
						SetStatus(GetStatusString( m_Item[i].m_ID ));
						
						// 総合計の更新
						SetItemPosition();
						
						m_ButtonCount = 10;
						gameSound.NoteOnNext();
					}
					else{
						gameSound.NoteOnError();
					}
					
					m_Item[i].m_ButtonPlus.Down();
					continue;
				}
				
				if(m_Item[i].m_ButtonPlus.push == true){
					if(status2 == UITouch.Status.eUp || status2 == UITouch.Status.eOut){
						m_Item[i].m_ButtonPlus.Up();
					}
				}
				
				// Holding repeats the step while the shared timer runs. When a repeat fails, it
				// simply stops, with no error sound.
				if(m_Item[i].m_ButtonPlus.push == true && m_ButtonCount > 0){
					m_ButtonCount -= Frame.delta;
					if(m_ButtonCount < 0){
						
						if(m_Item[i].m_Count < m_Item[i].m_MaxNum
							&& m_Item[i].m_Gold <= UserData.Instance.GetPlayerData().GetMoney() - m_Total
						){
							m_Item[i].m_Count++;
							m_Item[i].SetGUITextCount();
							SetStatus(GetStatusString( m_Item[i].m_ID ));
							SetItemPosition();

							m_ButtonCount = 3;
							gameSound.NoteOnNext();
						}
					}
				}
				
				// -
				UITouch.Status status3 = UITouch.Check(m_Item[i].m_ButtonMinus.rect);
				if(m_Item[i].hidden == false && status3 == UITouch.Status.eDown){
				
					// 処理
					if(m_Item[i].m_Count > 0){
						m_Item[i].m_Count--;
						m_Item[i].SetGUITextCount();
						SetStatus(GetStatusString( m_Item[i].m_ID ));
						
						// 総合計の更新
						SetItemPosition();
					
						m_ButtonCount = 10;
						gameSound.NoteOnNext();
					}
					else{
						gameSound.NoteOnError();
					}
					
					m_Item[i].m_ButtonMinus.Down();
					continue;
				}
				
				if(m_Item[i].m_ButtonMinus.push == true){
					if(status3 == UITouch.Status.eUp || status3 == UITouch.Status.eOut){
						m_Item[i].m_ButtonMinus.Up();
					}
				}
				
				if(m_Item[i].m_ButtonMinus.push == true && m_ButtonCount > 0){
					m_ButtonCount -= Frame.delta;
					if(m_ButtonCount < 0){
						
						if(m_Item[i].m_Count > 0){
							m_Item[i].m_Count--;
							m_Item[i].SetGUITextCount();
							SetStatus(GetStatusString( m_Item[i].m_ID ));
							SetItemPosition();
								
							m_ButtonCount = 3;
							gameSound.NoteOnNext();
						}
					}
				}
			}
		
			// 選択時
			// 展開していくリスト。
			UITouch.Status status = UITouch.Check(m_Item[i].rect);
			// Touching a plate shows its status, stops coasting and marks a swipe, so a drag
			// scrolls the list.
			if(m_Item[i].hidden == false && status == UITouch.Status.eDown){
				m_Item[i].Down();
				
				// ステータス(りんご：攻撃+300)
				SetStatus(GetStatusString( m_Item[i].m_ID ));
	
				m_AutoMove = false;
				m_Push = true;
				continue;
			}

			if( m_Item[i].push == true && status == UITouch.Status.eUp){
				m_Item[i].Up();
				
				if(m_Item[i].IsSoldOut == true){
					gameSound.NoteOnError();
					continue;
				}
				
				continue;
			}

			if( m_Item[i].push == true && status == UITouch.Status.eOut){
				m_Item[i].Up();
				continue;
			}
		}
	}
	
	//---------------
	/*
	@brief	ItemBuy
	@note
	*/
	//---------------
	void ItemBuy()
	{
		// Charges m_Total, as last computed by SetStatus, before adding any items.
		PlayerData player = UserData.Instance.GetPlayerData();
	
		// 所持金から消しておく。
		player.SetMoney((int)(player.GetMoney() - m_Total));
	
		// 購入ショップのアイテムは消えてしまう
		for(int i = 0; i < m_ItemListMax; i++){
			if( m_Item[i].m_Count > 0){
				// アイテムの追加
				m_It.AddItem(m_ItemArray[i], m_Item[i].m_Count);
				
				// 売り切れになるメニューがあると考慮して、購入添数を最大可能数から引いておく
				m_Item[i].m_MaxNum -= m_Item[i].m_Count;
				m_Item[i].m_Count = 0;
			}
			
			// +-ボタンのGUI_Textの削除
			m_Item[i].SetGUITextCount();
			// Counts are zero now, so affordability is judged against the new balance alone.
			m_Item[i].enabled = (m_Item[i].m_Gold <= UserData.Instance.GetPlayerData().GetMoney());
			m_Item[i].SetGoldColor();
			m_Item[i].SetSoldOut();
		}
		// With every count at zero, SetStatus brings m_Total back to 0 and clears the status text.
		SetStatus(string.Empty);
		
		SetItemPosition();
	}
	
	//---------------
	/*
	@brief	売却コントローラー関数
	@note	ダブルクォートの文字連結は+で
	*/
	//---------------
	void ItemSellController()
	{
		var gameSound = GameSound.Instance;
		// +-ボタン更新
		for(int i = 0; i < m_ItemListMax; i++){
		
			// +
			UITouch.Status status2 = UITouch.Check(m_Item[i].m_ButtonPlus.rect);
			if(m_Item[i].hidden == false && status2 == UITouch.Status.eDown){
				
				// 処理
				if(m_Item[i].m_Count < m_Item[i].m_MaxNum){
					m_Item[i].m_Count++;
					m_Item[i].SetGUITextCount();
					SetStatus(GetStatusString( m_Item[i].m_ID ));
					
					// 総合計の更新
					SetItemPosition();
					
					m_ButtonCount = 10;
					gameSound.NoteOnNext();
				}
				else{
					gameSound.NoteOnError();
				}
				
				m_Item[i].m_ButtonPlus.Down();
				continue;
			}
			
			if(m_Item[i].m_ButtonPlus.push == true){
				if(status2 == UITouch.Status.eUp || status2 == UITouch.Status.eOut){
					m_Item[i].m_ButtonPlus.Up();
				}
			}
			
			if(m_Item[i].m_ButtonPlus.push == true && m_ButtonCount > 0){
				m_ButtonCount -= Frame.delta;
				if(m_ButtonCount < 0){
					
					if(m_Item[i].m_Count < m_Item[i].m_MaxNum){
						m_Item[i].m_Count++;
						m_Item[i].SetGUITextCount();
						SetStatus(GetStatusString( m_Item[i].m_ID ));
						SetItemPosition();

						m_ButtonCount = 3;
						gameSound.NoteOnNext();
					}
				}
			}
			
			// -
			UITouch.Status status3 = UITouch.Check(m_Item[i].m_ButtonMinus.rect);
			if(m_Item[i].hidden == false && status3 == UITouch.Status.eDown){
			
				// 処理
				if(m_Item[i].m_Count > 0){
					m_Item[i].m_Count--;
					m_Item[i].SetGUITextCount();
					SetStatus(GetStatusString( m_Item[i].m_ID ));
					
					// 総合計の更新
					SetItemPosition();
				
					m_ButtonCount = 10;
					gameSound.NoteOnNext();
				}
				else{
					gameSound.NoteOnError();
				}
				
				m_Item[i].m_ButtonMinus.Down();
				continue;
			}
			
			if(m_Item[i].m_ButtonMinus.push == true){
				if(status3 == UITouch.Status.eUp || status3 == UITouch.Status.eOut){
					m_Item[i].m_ButtonMinus.Up();
				}
			}
			
			if(m_Item[i].m_ButtonMinus.push == true && m_ButtonCount > 0){
				m_ButtonCount -= Frame.delta;
				if(m_ButtonCount < 0){
					
					if(m_Item[i].m_Count > 0){
						m_Item[i].m_Count--;
						m_Item[i].SetGUITextCount();
						SetStatus(GetStatusString( m_Item[i].m_ID ));
						SetItemPosition();
							
						m_ButtonCount = 3;
						gameSound.NoteOnNext();
					}
				}
			}
			
			// 選択時
			// 展開していくリスト。
			UITouch.Status status = UITouch.Check(m_Item[i].rect);
			if(m_Item[i].hidden == false && status == UITouch.Status.eDown){
				m_Item[i].Down();
				
				// ステータス(りんご：攻撃+300)
				SetStatus(GetStatusString( m_Item[i].m_ID ));
	
				m_AutoMove = false;
				m_Push = true;
				continue;
			}

			if( m_Item[i].push == true && status == UITouch.Status.eUp){
				m_Item[i].Up();
				continue;
			}

			if( m_Item[i].push == true && status == UITouch.Status.eOut){
				m_Item[i].Up();
				continue;
			}
		}
	}
	
	//---------------
	/*
	@brief	ItemSell
	@note
	*/
	//---------------
	void ItemSell()
	{
		PlayerData player = UserData.Instance.GetPlayerData();
	
		// 所持金に加えておく。
		player.SetMoney((int)(player.GetMoney() + m_Total));
	
		for(int i = 0; i < m_ItemListMax; i++){
			if( m_Item[i].m_Count > 0){
				// アイテムの削除
				m_It.SubItem(m_ItemArray[i], m_Item[i].m_Count);
				
				// 装備していたら解除
				if(player.GetWeapon() == m_ItemArray[i]){
					m_It.EquipInitWeapon();
				}
				if(player.GetArmor() == m_ItemArray[i]){
					m_It.EquipInitArmor();
				}
			}
		}
		SetStatus(string.Empty);
		
		// Rebuilding the list drops items with none left and updates the owned counts.
		SetItemList();
	}
	
	//---------------
	/*
	@brief	ScrollPointerPosition
	@note
	*/
	//---------------
	void ScrollPointerPosition()
	{
		if( m_ItemListMax <= LIST_MIN ){
			return;
		}
		
		float oy = 22;
		float ey = -86;
		
		// Inverse of the drag mapping: offset 100 of 200 gives 54, which puts the pointer at 22-54
		// = -32.
		float val = (m_ListPos.y - m_ListPosDef.y) / ((m_ItemListMax - LIST_MIN) * 50) * (oy - ey);
		
		m_ScrollPointer.position = new Vector3(m_ScrollPointer.position.x, oy - val, m_ScrollPointer.position.z);
	}
	
	//---------------
	/*
	@brief	商品一覧
	@note
	*/
	//---------------
	void SetItemList()
	{
		// Every rebuild starts in buy mode with the buy label. Only the sell tab switches both the
		// label and the mode.
		m_ShopButton.ChengeText(160, 32);
		m_IsBuy = true;
		
		switch(m_Select){
		case eShop.eWeapon: {
			int count = 0;
			
			// 剣
			for(GameItem.eID id = GameItem.eID.eSword01; id < GameItem.eID.eSwordEnd; id++){
				if(m_It.GetItemPrice(id) > 0 && m_It.CheckShopBuy(id) == true){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			// 槍
			for(GameItem.eID id = GameItem.eID.eSpear01; id < GameItem.eID.eSpearEnd; id++){
				if(m_It.GetItemPrice(id) > 0 && m_It.CheckShopBuy(id) == true){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			// Axe
			for(GameItem.eID id = GameItem.eID.eAx01; id < GameItem.eID.eAxEnd; id++){
				if(m_It.GetItemPrice(id) > 0 && m_It.CheckShopBuy(id) == true){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			
			m_ItemArray = m_MyItemArray;
			m_ItemListMax = count;
			break;
			}
		case eShop.eArmor: {
			int count = 0;
			
			for(GameItem.eID id = GameItem.eID.eArmor01; id < GameItem.eID.eArmorEnd; id++){
				if(m_It.GetItemPrice(id) > 0 && m_It.CheckShopBuy(id) == true){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			
			m_ItemArray = m_MyItemArray;
			m_ItemListMax = count;
			break;
			}
		case eShop.eItem:
			// The item tab shows the shared static list as it is, without filtering.
			m_ItemArray = GameItem.m_ShopItemArray;
			m_ItemListMax = GameItem.m_ShopItemArray.Length;
			break;
		case eShop.eSell: {
			int count = 0;
			
			// 素材
			for(GameItem.eID id = GameItem.eID.eBadMeat; id <= GameItem.eID.eExcellentCloth; id++){
				if(m_It.CheckItem(id) == true && m_It.GetSelling(id) > 0){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			// 装備追加品
			for(GameItem.eID id = GameItem.eID.eGoldenMass; id <= GameItem.eID.eGoldenMass; id++){
				if(m_It.CheckItem(id) == true && m_It.GetSelling(id) > 0){
					m_MyItemArray[count] = id;
					count++;
				}
			}
			
			m_ItemListMax = count;
			m_ItemArray = m_MyItemArray;
			
			m_ShopButton.ChengeText(200, 32);
			m_IsBuy = false;
			break;
			}
		default:
			break;
		}
		
		// Plates are built from m_Prefab the first time an index is needed and parented under the
		// village controller. Later rebuilds reuse them.
		m_Total = 0;
		for(int i = 0; i < m_ItemListMax; i++){
			if(m_Item[i] == null){
				Transform trans = Instantiate(m_Prefab, Vector3.zero, Quaternion.identity) as Transform;
				trans.transform.parent = m_Vctrl.transform;
				m_Item[i] = new ItemPlate(spriteManager, spriteManagerItem,  gameObject, trans);
			}
			
			// アイテム画像
			GameItem.ItemInfo info = GameItem.GetItemInfo(m_ItemArray[i]);
			m_Item[i].ItemIcon(info.m_IconID);
			
			if(m_IsBuy == true){
				// The buy maximum is the item's cap minus the amount owned, so a cap of 99 with 10
				// owned allows 89. A plate is enabled if its single price fits the current money.
				int mine = m_It.GetItemCount(m_ItemArray[i]); // 所持数
				int max = info.m_MaxNum - mine;
				
				// パネルに情報設定
				m_Item[i].SetGUIText(m_ItemArray[i], GameMessage.Get(info.m_NameID), GameMessage.Get(info.m_DetailID), info.m_Gold, max, m_IsBuy);
				// 値段を支払えるかどうか
				m_Item[i].enabled = (info.m_Gold <= UserData.Instance.GetPlayerData().GetMoney());
			}
			else{
				// For selling, the plate shows the sell price, and its maximum is the owned count.
				int count = m_It.GetItemCount(m_ItemArray[i]);
				m_Item[i].SetGUIText(m_ItemArray[i], GameMessage.Get(info.m_NameID), GameMessage.Get(info.m_DetailID), m_It.GetSelling(m_ItemArray[i]), count, m_IsBuy);
				// 売却は
				m_Item[i].enabled = true;
			}
		}
		
		// 非表示
		for(int i = m_ItemListMax; i < m_ItemMax; i++){
			if(m_Item[i] != null){
				m_Item[i].hidden = true;
				m_Item[i].alpha = 0f;
			}
		}
		
		ItemVisible(true);
		
		// 更新でサイズの変更を行う
		m_AutoMove = true;
		
		GameMessage.RequestChangeFont();
	}
	
	//---------------
	/*
	@brief	表示非表示
	@note	
	*/
	//---------------
	void ItemVisible(bool val)
	{
		m_GUITextStatus.guiText.enabled = val;
		m_GUITextParam.guiText.enabled = val;
		m_GUITextTotal.guiText.enabled = val;
		
		// Showing also turns the scrollbar on. ShopController hides it again when three or fewer
		// rows are listed.
		if(val == true){
			for(int i = 0; i < 9; i++){
				m_Info[i].alpha = 1f;
			}
			m_ShopButton.alpha = 1f;
			m_TotalFrame.alpha = 1f;
			
			for(int i = 0; i < 3; i++){
				m_ScrollBar[i].alpha = 1f;
			}
			m_ScrollPointer.alpha = 1f;
			
			SetItemPosition();
			ScrollPointerPosition();
			// An empty status recomputes m_Total and clears the STATUS label.
			SetStatus(string.Empty);
		}
		else{
			for(int i = 0; i < 9; i++){
				m_Info[i].alpha = 0f;
			}
			m_ShopButton.alpha = 0f;
			m_TotalFrame.alpha = 0f;
			
			for(int i = 0; i < 3; i++){
				m_ScrollBar[i].alpha = 0f;
			}
			m_ScrollPointer.alpha = 0f;
			
			// Hiding reaches only plates within the current list length.
			for(int i = 0; i < m_ItemListMax; i++){
				m_Item[i].hidden = true;
			}
		}
	}
	
	//---------------
	/*
	@brief	商品一覧の位置確定
	@note
	*/
	//---------------
	void SetItemPosition()
	{
		// デッドエリア
		if(m_ItemListMax <= LIST_MIN)
		{
			// Three or fewer rows pin the list to its default position. Otherwise the offset is
			// clamped to 0 through (n-3)*50.
			m_ListPos = m_ListPosDef;
		}
		else if(m_ListPos.y < m_ListPosDef.y)
		{
			m_ListPos.y = m_ListPosDef.y;
		}
		else if(m_ListPos.y > m_ListPosDef.y + ((m_ItemListMax - LIST_MIN) * LIST_SIZE) )
		{
			m_ListPos.y = m_ListPosDef.y + ((m_ItemListMax - LIST_MIN) * LIST_SIZE);
		}
		
		for(int i = 0; i < m_ItemListMax; i++){
			// 所持金
			if(m_IsBuy == true){
				// A plate is greyed when its price exceeds money minus the running total, so
				// adding to one plate can grey the others.
				m_Item[i].enabled = (m_Item[i].m_Gold <= UserData.Instance.GetPlayerData().GetMoney() - m_Total );
			}
			
			// 領域制限
			float y = m_ListPos.y -  i * LIST_SIZE;
			float dy = 0f;
			
			if(y > LIST_TOP){
				dy = y -  LIST_TOP;
				if(dy > 10){
					m_Item[i].alpha = 0f;
					m_Item[i].hidden = true;
				}
				else{
					m_Item[i].hidden = false;
					m_Item[i].alpha = 1f - dy / 10;
				}
			}
			else if( y < LIST_BOTTOM){
				dy = LIST_BOTTOM - y;
				if(dy > 10){
					m_Item[i].alpha = 0f;
					m_Item[i].hidden = true;
				}
				else{
					m_Item[i].hidden = false;
					m_Item[i].alpha = 1f - dy / 10;
				}
			}
			else{
				m_Item[i].hidden = false;
				m_Item[i].alpha = 1f;
			}
			
			// Hidden plates keep their old position until they come back into range.
			if(m_Item[i].hidden == false){
				m_Item[i].position = new Vector3(m_ListPos.x, y, m_ListPos.z);
			}
		}
	}
	
	//---------------
	/*
	@brief	ステータス
	@note
	*/
	//---------------
	void SetStatus(string str)
	{
		// The total is rebuilt from every listed plate on each call, so all count changes flow
		// through here.
		m_Total = 0;
		
		for(int i = 0; i < m_ItemListMax; i++){
			m_Total += m_Item[i].m_Gold * m_Item[i].m_Count;
		}
		
		// The STATUS label shows only when there is text to show. The gold text is refreshed in
		// either case.
		if(str == string.Empty){
			m_GUITextStatus.guiText.text = string.Empty;
		}
		else{
			m_GUITextStatus.guiText.text = "STATUS";
		}
		m_GUITextParam.guiText.text = str;
		
		m_GUITextTotal.guiText.text = m_Total.ToString();
		SetGold();
	}
	
	//---------------
	/*
	@brief	ステータス
	@note
	*/
	//---------------
	string GetStatusString(GameItem.eID id)
	{
		string str = string.Empty;
		
		GameItem.ItemInfo info = GameItem.GetItemInfo(id);
		// Picks the branch by ID order alone. IDs below eAxEnd are read as WeaponInfo, those below
		// eArmorEnd as ArmorInfo, and the rest give an empty string.
		if(id < GameItem.eID.eAxEnd){
			str = "ATK+" + ((GameItem.WeaponInfo)info).m_Atk;
		}
		else if(id < GameItem.eID.eArmorEnd){
			str = "DEF+" + ((GameItem.ArmorInfo)info).m_Def;
		}
		return str;
	}
	
	//---------------
	/*
	@brief	所持金
	@note
	*/
	//---------------
	void SetGold()
	{
		// Shows the player's money as plain digits.
		m_GUITextGold.guiText.text = UserData.Instance.GetPlayerData().GetMoney().ToString();
	}
	
	//---------------
	/*
	@brief	PageClear
	@note
	*/
	//---------------
	void PageClear()
	{
		// Releases every plate and the list-only sprites and buttons. The background, title, tabs
		// and back button stay so eOut can fade them.
		for(int i = 0; i < m_ItemMax; i++){
			if(m_Item[i] != null){
				m_Item[i].Remove();
				m_Item[i] = null;
			}
		}
		
		for(int i = 0; i < 9; i++){
			spriteManager.RemoveSprite(m_Info[i]);
		}
		
		for(int i = 0; i < 3; i++){
			spriteManager.RemoveSprite(m_ScrollBar[i]);
		}
		
		m_ScrollPointer.Remove();
		m_ShopButton.Remove();
		spriteManager.RemoveSprite(m_TotalFrame);
		spriteManager.RemoveSprite(m_MyGold);
		
		m_GUITextStatus.guiText.enabled = false;
		m_GUITextParam.guiText.enabled = false;
		m_GUITextGold.guiText.enabled = false;
		m_GUITextTotal.guiText.enabled = false;
		
		// The enchant page is cleared only when leaving from that tab, and the map menu is
		// disabled.
		if(m_Select == eShop.eEnchant){
			m_Enchant.PageClear();
		}
		
		GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
	}
	
	//---------------------------------------
	/*
	@brief		ボタンリセット
	*/
	//---------------------------------------
	void ButtonReset()
	{
		for(int i = 0; i < BTN_MAX; i++)
		{
			// The selected tab is drawn pressed and every other tab is released.
			if(i == (int)m_Select){
				m_MenuButton[i].Down();
			}
			else{
				m_MenuButton[i].Up();
			}
		}
	}
	
	void SetAlpha(float alpha)
	{
		// These sprites and buttons make up the fading group. The highlight follows through
		// ToolBlink's use of tab 0's alpha.
		m_Image.alpha = alpha;
		m_Title.alpha = alpha;
		m_MyGold.alpha = alpha;
		
		m_BackButton.alpha = alpha;
		
		for(int i = 0; i < BTN_MAX; i++){
			m_MenuButton[i].alpha = alpha;
		}
	}
	
	//-----------------------------------------
	/*
	@brief		Audio
	*/
	//-----------------------------------------
	public void NoteOnStay()
	{
		// Plays the stay sound from its start, if it was found in Start.
		if(m_StaySE != null){
			m_StaySE.ReqPlayFromScratch();
		}
	}
	
	//-----------------------------------------
	/*
	@brief		Audio
	*/
	//-----------------------------------------
	public void NoteOnBuySell()
	{
		// Plays the buy/sell sound from its start, if it was found in Start.
		if(m_BuySellSE != null){
			m_BuySellSE.ReqPlayFromScratch();
		}
	}
	
	//-----------------------------------------
	/*
	@brief		透明変更
	*/
	//-----------------------------------------
	public void SetAlpha(GUIText guiText, float alpha)
	{
		// Changes only the alpha of the material colour and keeps its RGB.
		Color color = guiText.material.color;
		color.a = alpha;
		guiText.material.color = color;
	}
}
