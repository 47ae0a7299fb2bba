/*
 * Runs the in-game menu as a phase machine. Start collects the page components on the MenuCtrl
 * object and, when the previous mode is the village, builds a background sprite and a black
 * underlay sprite before entering eIn. Update fades everything in over m_Frame, then runs the
 * selected page and the tab tool each frame while in eMain. In eOut it fades back out and destroys
 * the menu object. ChangeMenu and PageClear keep a single page started at a time, and the weapon
 * and armor choices held here are applied when the menu closes.
 */
using UnityEngine;

public class MenuCtrl : MonoBehaviour
{
	// 外で使われているprefabのみ
	public Transform				m_StatusPrefab;			// ステータス
	public Transform				m_ItemPrefab;			// アイテム
	public Transform				m_EquipPrefab;			// 装備
	public Transform				m_QuestPrefab;			// スレイヤー手帳
	public Transform				m_SlotPrefab;			// チェーン装備

	private SpriteManager			spriteManagerMB;
	private SpriteManager			spriteManagerFB;
	private SpriteManager			spriteManagerAunderlay;

	private Sprite					m_MenuBG;				// 背景
	private Sprite					m_MenuAunderlay;		// 背景下地

	public enum ePhase {
		eIn,
		eMain,
		eOut,
		eImp,
		eImpBack,
		eEnd,

		none,
	};
	/// <summary>
	/// Update drives every transition from this value, and once it reaches eEnd, Update does
	/// nothing more.
	/// </summary>
	private ePhase					m_Phase;

	public enum eMenu {
		eStatus,				// ステータス
		eItem,					// アイテム
		eEquip,					// 装備
		eKeyItem,				// キーアイテム
		eQuest,					// クエスト
		eShop,					// ショップ
		eOption,				// オプション
		eSystem,				// システム
		eHelp,					// Help
	};
	public eMenu m_selectMenu = eMenu.eStatus;
	private MenuTool				m_MenuTool;
	private MenuStatus				m_Status;
	private MenuEquip				m_Equip;
	private MenuItems				m_Items;
	private MenuKeyitem				m_KeyItem;
	private MenuQuest				m_Quest;
	private MenuShop				m_Shop;
	private MenuOption				m_Option;
	private MenuSystem				m_System;
	private MenuHelp				m_Help;

	private MessageWindow			m_Message;

	/// <summary>
	/// m_Frame is the fade length and m_FrameCount is the elapsed amount, advanced by Frame.delta,
	/// so their ratio is the 0 to 1 fade factor.
	/// </summary>
	private float					m_Frame = 0.0f;
	private float					m_FrameCount = 0.0f;

	private GameItem.eID			m_NowWeapon;
	private GameItem.eID			m_NowArmor;

	private float					m_BGAlpha = 0.0f;				// 背景アルファ値

	/// <summary>
	/// True while a page is started and must be cleared before another starts. ImpMessage sets it
	/// false after clearing, so the following page switch does not clear twice.
	/// </summary>
	private	bool					m_IsInit = false;				// UIが初期化されているか

	private bool					m_MenuPause = false;			// メニューストップ

	/// <summary>
	/// Set through SetImpBuy. When true, MenuBack shows the message window and waits in eImpBack
	/// before closing.
	/// </summary>
	private bool					m_ImpBuy = false;				// ショップから移動
	public eMenu					m_ImpMenu = eMenu.eStatus;


	void Start()
	{
		GameMessage.RequestChangeFont();

		GameObject MessageObj = GameObject.Find("MessageWindow");
		m_Message = MessageObj.GetComponent<MessageWindow>();

		GameObject menu = GameObject.Find("/MenuUI/MenuCtrl");
		m_MenuTool = menu.GetComponent<MenuTool>();
		m_Status = menu.GetComponent<MenuStatus>();
		m_Items = menu.GetComponent<MenuItems>();
		m_Equip = menu.GetComponent<MenuEquip>();
		m_KeyItem = menu.GetComponent<MenuKeyitem>();
		m_Quest = menu.GetComponent<MenuQuest>();
		m_Shop = menu.GetComponent<MenuShop>();
		m_Option = menu.GetComponent<MenuOption>();
		m_System = menu.GetComponent<MenuSystem>();
		m_Help = menu.GetComponent<MenuHelp>();

		m_selectMenu = eMenu.eStatus;

		if(GameSystem.Instance.GetModeBack() == GameSystem.eMode.eMode_Village) {
			GameObject spriteMB = GameObject.Find("/Village/SpriteManagerMB");
			spriteManagerMB = spriteMB.GetComponent<SpriteManager>();
			GameObject spriteFB = GameObject.Find("/Village/SpriteManagerFB");
			spriteManagerFB = spriteFB.GetComponent<SpriteManager>();

			UpdateMenuBG();	// 背景画像設定
			
			// メインUIより下に設定
			GameSystem gameSystem = GameSystem.Instance;
			// _MenuBack moves the fader back to z 0.1 when the menu closes.
			gameSystem.GetFaderBG().m_Go.transform.localPosition = new Vector3(0,0,0.5f);

			GameObject SpriteManagerAunderlay = GameObject.Find("/MenuUI/SpriteManagerAunderlay");
			spriteManagerAunderlay = SpriteManagerAunderlay.GetComponent<SpriteManager>();

			Debug.Log("GameScreen.Width = " + GameScreen.Width);
			// The underlay starts at 2 by 2 and gets its real size and position from
			// UpdateAunderlay.
			m_MenuAunderlay = spriteManagerAunderlay.AddSpriteBB(SpriteManagerAunderlay, 0, 0, 0, 0, 2, 2, false);
			m_MenuAunderlay.av3 = 0.0f;
			m_MenuAunderlay.av4 = 0.0f;
			m_MenuAunderlay.SetColor(Color.black);
			UpdateAunderlay();
		}

		
		// 武器確定用に保存
		m_OldWeapon = m_NowWeapon = UserData.Instance.GetPlayerData().GetWeapon();
		m_NowArmor = UserData.Instance.GetPlayerData().GetArmor();

		// With a fade length of 6, a count of 3 gives a factor of 0.5, so the backgrounds sit at
		// alpha 0.425 halfway through.
		m_Frame = 6;
		m_FrameCount = 0;

		m_BGAlpha = 0.85f;

		m_ImpBuy = false;

		m_Phase = ePhase.eIn;
	}
	
	void Update()
	{
		// Pause中はできない
		GameSystem gameSystem = GameSystem.Instance;
		if (gameSystem.IsPaused(GameSystem.ePause.eUI)) {
			return;
		}

		// While the BBGreeObject dialog or payment view is open, the menu freezes entirely, fades
		// included.
		if (BBGreeObject.Instance != null) {
			if (BBGreeObject.Instance.GetDialogStatus() == BBGreeObject.eDialog.eOpen ||
				BBGreeObject.Instance.PaymentStatus() == BBGreeObject.ePayment.eOpen) {
				return;
			}
		}

		switch(m_Phase) {
		case ePhase.eIn:
			m_FrameCount += Frame.delta;
			// Clamping makes the last fade step exactly full, and the first page starts only after
			// the fade-in completes.
			if(m_FrameCount >= m_Frame) {
				m_FrameCount = m_Frame;
				m_Phase  = ePhase.eMain;

				// 画面初期化
				ChangeMenu(m_selectMenu);
			}

			// 背景画像
			if (m_MenuBG != null) {
				// Alpha climbs from 0 to a ceiling of 0.85, so the game behind stays faintly
				// visible.
				m_MenuBG.alpha = (float)(m_FrameCount / m_Frame * 0.85f);
			}
			if (m_MenuAunderlay != null) {
				m_MenuAunderlay.alpha = (float)(m_FrameCount / m_Frame * 0.85f);
			}
			m_MenuTool.SetAlpha(m_FrameCount / m_Frame);
			break;
			
		case ePhase.eMain:
			MenuController();
			
			// 背景画像
			if (m_MenuBG != null) {
				if (m_selectMenu == eMenu.eStatus) {
					m_BGAlpha = 0.85f;
				}
				else {
					m_BGAlpha = 0.85f;
				}
				m_MenuBG.alpha = m_BGAlpha;
			}
			break;

		case ePhase.eOut:
			m_FrameCount += Frame.delta;
			
			// The object is destroyed only when there is no player or CheckPreparationWeapon
			// returns true. Otherwise the menu stays in eOut, fully faded, and checks again on
			// each frame.
			if(m_FrameCount >= m_Frame) {
				m_FrameCount = m_Frame;
				PlayerAct playerAct = GameSystem.Instance.GetPlayer();
				if(playerAct != null && playerAct.CheckPreparationWeapon()) {
					Helper.DestroyAll(gameObject);
					m_Phase = ePhase.eEnd;
				} else if (playerAct == null) {
					Helper.DestroyAll(gameObject);
					m_Phase = ePhase.eEnd;					
				}
			}
			
			// 背景画像
			if (m_MenuBG != null) {
				m_MenuBG.alpha = (1.0f - m_FrameCount / m_Frame)  * 0.85f;
			}
			if (m_MenuAunderlay != null) {
				m_MenuAunderlay.alpha = (1.0f - m_FrameCount / m_Frame)  * 0.85f;
			}
			m_MenuTool.SetAlpha(1.0f - m_FrameCount / m_Frame);
			break;

		// Waits for the message opened by ImpWindow to close, then re-enables tabs and switches to
		// m_ImpMenu through the MenuTool.
		case ePhase.eImp:
			if (!m_Message.IsOpen) {
				m_ImpBuy = false;
				MenuPause(false);
				m_MenuTool.ChangeMenu(m_ImpMenu);
				m_Phase = ePhase.eMain;
			}
			break;

		case ePhase.eImpBack:
			if (!m_Message.IsOpen) {
				m_ImpBuy = false;
				MenuPause(false);
				_MenuBack();
			}
			break;

		case ePhase.eEnd:
			break;
		}
	}

	private GameItem.eID	m_OldWeapon;

	/// <summary>
	/// Called from _MenuBack when the menu closes. The weapon is applied by having the player
	/// reload it, and the armor is written into player data only when it differs.
	/// </summary>
	private void CheckWeapon()
	{
		if (m_NowWeapon != m_OldWeapon) {
			PlayerAct playerAct = GameSystem.Instance.GetPlayer();
			if(playerAct != null) {
				playerAct.LoadWeapon();
			}
		}

		if (m_NowArmor != UserData.Instance.GetPlayerData().GetArmor()) {
			UserData.Instance.GetPlayerData().SetArmor(m_NowArmor);
		}
	}

	// メニューフレーム内
	private void MenuController()
	{
		// The selected page runs on every frame, while the tab tool runs only when the menu is not
		// paused, so a message can block tab switching while the page keeps updating.
		switch(m_selectMenu) {
		case eMenu.eStatus:  m_Status.MapDraw();  break;	// ステータス 更新はマップ表示
		case eMenu.eItem:    m_Items.Controller();    break;	// アイテム
		case eMenu.eEquip:   m_Equip.Controller();    break;	// 装備
		case eMenu.eKeyItem: m_KeyItem.Controller();  break;	// キーアイテム
		case eMenu.eQuest:   m_Quest.Controller();    break;	// クエスト
		case eMenu.eShop:    m_Shop.Controller();     break;	// ショップ
		case eMenu.eOption:  m_Option.Controller();   break;	// オプション
		case eMenu.eSystem:  m_System.Controller();   break;	// システム
		case eMenu.eHelp:    m_Help.Controller();   break;	// Help
		}

		// メニューストップ中は動かない
		if (m_MenuPause) {
			return;
		}

		// タブ関係は常時開放
		m_MenuTool.Controller();
	}

	// メニュー切り替え
	public void ChangeMenu(eMenu menu)
	{
		// On the very first call no page has started yet, so there is nothing to clear.
		if (m_IsInit) {
			// 現行ページのクリーンアップ
			PageClear();
		}
		m_IsInit = true;

		m_selectMenu = menu;

		switch(m_selectMenu) {
		case eMenu.eStatus:   m_Status.PageStart();   break;	// ステータス
		case eMenu.eItem:     m_Items.PageStart();    break;	// アイテム
		case eMenu.eEquip:    m_Equip.PageStart();    break;	// 装備
		case eMenu.eKeyItem:  m_KeyItem.PageStart();  break;	// キーアイテム
		case eMenu.eQuest:    m_Quest.PageStart();    break;	// クエスト
		case eMenu.eShop:     m_Shop.PageStart();     break;	// ショップ
		case eMenu.eOption:   m_Option.PageStart();   break;	// オプション
		case eMenu.eSystem:   m_System.PageStart();   break;	// システム
		case eMenu.eHelp:       m_Help.PageStart();   break;	// Help
		}

		// The underlay geometry depends on the selected page, so it is refitted after every
		// switch.
		UpdateAunderlay();
	}

	public void PageClear()
	{
		// Closes any open message so that it does not outlive the page that opened it.
		if (m_Message.IsOpen) {
			m_Message.Close();
		}
		switch(m_selectMenu) {
		case eMenu.eStatus:   m_Status.PageClear();   break;	// ステータス
		case eMenu.eItem:     m_Items.PageClear();    break;	// アイテム
		case eMenu.eEquip:    m_Equip.PageClear();    break;	// 装備
		case eMenu.eKeyItem:  m_KeyItem.PageClear();  break;	// キーアイテム
		case eMenu.eQuest:    m_Quest.PageClear();    break;	// クエスト
		case eMenu.eShop:     m_Shop.PageClear();     break;	// ショップ
		case eMenu.eOption:   m_Option.PageClear();   break;	// オプション
		case eMenu.eSystem:   m_System.PageClear();   break;	// システム
		case eMenu.eHelp:     m_Help.PageClear();     break;	// Help
		}	
	}
	
	// メニュー画面終了
	public void MenuBack()
	{
		// The page is cleared on both paths. With m_ImpBuy set, closing is deferred to eImpBack,
		// which calls _MenuBack once the message closes.
		PageClear();
		if (m_ImpBuy) {
			ImpWindow();
			m_Phase = ePhase.eImpBack;
			return;
		}
		
		_MenuBack();
	}

	
	public void _MenuBack()
	{
		// Restarts the count so that the fade-out runs the full 6 from opaque.
		m_Frame = 6;
		m_FrameCount = 0;
		m_Phase = ePhase.eOut;

		// UIから戻る時にメインUIより上に設定
		GameSystem gameSystem = GameSystem.Instance;
		gameSystem.GetFaderBG().m_Go.transform.localPosition = new Vector3(0,0,0.1f);
		gameSystem.MenuBack();

		CheckWeapon();
	}

	// 移動メッセージ
	public void ImpMessage(eMenu menu)
	{
		if (m_IsInit) {
			// 現行ページのクリーンアップ
			PageClear();
		}
		m_IsInit = false;

		m_ImpMenu = menu;

		ImpWindow();

		m_Phase = ePhase.eImp;
	}

	private void ImpWindow()
	{
		MenuPause(true);

		// メッセージ表示
		string msg =GameMessage.Get(GameMessage.eID.eMsgImpPurchase0 + UserData.Instance.m_ImpComment);
		m_Message.Open(msg, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
		m_Message.SetCloseFrames(5 * Frame.GAME_FPS);

		UserData.Instance.m_ImpComment++;
		if (UserData.Instance.m_ImpComment > 2) {
			UserData.Instance.m_ImpComment = 2;
		}
	}
	/// <summary>
	/// Jumps straight to eEnd, skipping the fade-out, _MenuBack and CheckWeapon.
	/// </summary>
	public void MenuStop()
	{
		m_Phase = ePhase.eEnd;
	}

	// 装備武器設定
	public GameItem.eID GetNowWeapon()
	{
		return m_NowWeapon;
	}
	/// <summary>
	/// Only stores the value, and the player's weapon is reloaded in CheckWeapon when the menu
	/// closes.
	/// </summary>
	public void SetNowWeapon(GameItem.eID id)
	{
		m_NowWeapon = id;
	}

	public GameItem.eID GetNowArmor()
	{
		return m_NowArmor;
	}
	/// <summary>
	/// Only stores the value, and CheckWeapon writes it into player data when the menu closes.
	/// </summary>
	public void SetNowArmor(GameItem.eID id)
	{
		m_NowArmor = id;
	}

	// メニュー、ポーズさせる
	public void MenuPause(bool val)
	{
		m_MenuPause = val;
	}

	// ショップで買ううんぬん
	public bool GetImpBuy()
	{
		return m_ImpBuy;
	}
	public void SetImpBuy(bool val)
	{
		m_ImpBuy = val;
	}

	public void UpdateMenuBG()
	{
		// Removing the previous sprite keeps a single background when this is called again.
		if(m_MenuBG != null) {
			m_MenuBG.manager.RemoveSprite(m_MenuBG);
		}

		PlayerData playerData = UserData.Instance.GetPlayerData();
		// The background comes from one of two sprite managers chosen by IsMale, with the same
		// size and placement for both.
		if(playerData.IsMale() == true) {
			m_MenuBG = spriteManagerMB.AddSpriteBB(gameObject, 798.0f, 320.0f, 0, 0, 798, 320, false);
		} else {
			m_MenuBG = spriteManagerFB.AddSpriteBB(gameObject, 798.0f, 320.0f, 0, 0, 798, 320, false);
		}

		m_MenuBG.clientTransform.position = Vector3.zero;
		m_MenuBG.Transform();
		// The background starts invisible, and the eIn phase fades it up.
		m_MenuBG.alpha = 0.0f;
	}

	private void UpdateAunderlay()
	{
		if (m_MenuAunderlay == null) {
			return;
		}

		// With a Width of 960, the status page gets an underlay 722 wide centred at x -61, and the
		// other pages get 1202 wide at x 61.
		if (m_selectMenu == eMenu.eStatus) {
			m_MenuAunderlay.SetSizeXY(GameScreen.Width * 0.75f + 2, GameScreen.Height + 2);
			m_MenuAunderlay.clientTransform.position = new Vector3(-GameScreen.Width / 16 - 1, 0, 0.1f);
		}
		else {
			m_MenuAunderlay.SetSizeXY(GameScreen.Width * 1.25f + 2, GameScreen.Height + 2);
			m_MenuAunderlay.clientTransform.position = new Vector3(GameScreen.Width / 16 + 1, 0, 0.1f);
		}
		m_MenuAunderlay.Transform();
	}
}
