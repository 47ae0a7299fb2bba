/*
 * Builds and runs the menu screen's controls: eight tab buttons along the bottom, back and help
 * buttons at the top right, a blinking highlight, and a title sprite over a background strip.
 * Start creates every sprite through the scene's SpriteManager with alpha 0. The owner calls
 * Controller each frame to poll touches. Tab and help presses go through ChangeMenu, which
 * forwards to MenuCtrl and then moves the highlight and swaps the title. SetAlpha fades all the
 * controls together.
 */
using UnityEngine;

public class MenuTool : MonoBehaviour {
	private const int BTN_MAX = 8;
	private const int MENU_MAX = 8;

	/// <summary>
	/// Controller and ChangeMenu index this by the integer value of MenuCtrl.eMenu, so slot i
	/// belongs to the tab whose enum value is i.
	/// </summary>
	UIButton[]	m_MenuButton;
	Sprite		m_MenuActive;
	Sprite		m_MenuHelpActive;
	Sprite		m_Title;
	Sprite		m_TitleBG;
	UIButton	m_BackButton;
	UIButton	m_HelpButton;
	/// <summary>
	/// Created only in village mode and null otherwise; Controller and SetAlpha check for null
	/// before using it.
	/// </summary>
	UIButton	m_SexButton = null;
	
	SpriteManager spriteManager;

	/// <summary>
	/// Blink phase kept in 0..180 by ActiveBlink; 90 gives full brightness.
	/// </summary>
	float		m_Blink;
	float		m_BlinkSpeed = 6;

	MenuCtrl	m_MenuCtrl;
	
	void Start () {
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		m_MenuCtrl = GameObject.Find ("/MenuUI").GetComponent<MenuCtrl>();
	
		// Menu Button
		m_MenuButton = new UIButton[BTN_MAX];
		for (int i=0; i<BTN_MAX; i++) {
			m_MenuButton[i] = new UIButton (spriteManager, gameObject, 60, 40, i*64, 40);
			// Slots are 60 wide, starting at x -240: tab 0 is centred at -210 and tab 7 at 210.
			m_MenuButton[i].position = new Vector3(-240 + i*60 + 30, -GameScreen.Height/2 + 20, 0);
			m_MenuButton[i].ActiveUV(i*64, 0);
			m_MenuButton[i].alpha = 0;
		}
		// メニューボタンの並び入れ替え
		Vector3 vec = m_MenuButton[5].position;
		Vector3 vec2 = m_MenuButton[6].position;
		Vector3 vec3 = m_MenuButton[7].position;
		m_MenuButton[5].position = vec3;
		m_MenuButton[6].position = vec;
		m_MenuButton[7].position = vec2;
		
		// In village mode tab 5 is replaced by the gender button, which takes tab 5's new place
		// shifted 2 px right. That button stays disabled until the player has used candy. In other
		// modes tab 5 is only disabled.
		if (GameSystem.Instance.GetModeBack() == GameSystem.eMode.eMode_Village) {
			m_MenuButton[5].Off ();
			m_MenuButton[5].Remove();
			m_SexButton = new UIButton(spriteManager, gameObject, 64, 40, 416, 424);
			m_SexButton.position = vec3 + new Vector3(2, 0, 0);
			m_SexButton.alpha = 0;
			m_SexButton.ActiveUV(416, 384);
			m_SexButton.RectExp(64, 60);
			
			PlayerData player = UserData.Instance.GetPlayerData();
			if (!player.IsUseCandy()) {
				m_SexButton.Off ();
			}
		} else if (!UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialImp)) {
			m_MenuButton[5].Off ();
		} else if (BBGreeObject.Instance != null && !BBGreeObject.Instance.IsLogin()) {
			// gree未ログインはシステムメニュー無効
			m_MenuButton[5].Off ();
		}

		m_MenuActive = spriteManager.AddSpriteBB(gameObject, 60, 40, 0, 364, 60, 40);
		// Starts over tab 0's centre; ChangeMenu moves it later.
		m_MenuActive.clientTransform.position = new Vector3(-240 + 30, -GameScreen.Height/2 + 20, 0);
		m_MenuActive.Transform ();
		m_MenuActive.alpha = 0;
		// Brought to the front so it draws over the tabs created before it.
		spriteManager.MoveToFront(m_MenuActive);
		
		// Back Button
		m_BackButton = new UIButton(spriteManager, gameObject, 64, 28, 0, 336);
		// Right edge 10 px in from the screen edge, just below the header; the help button sits 72
		// px further left.
		m_BackButton.position = new Vector3(GameScreen.Width/2 - 32 - 10, GameScreen.Height/2 - 14 - GameScreen.Header - 4, 0);
		m_BackButton.alpha = 0;
		m_BackButton.ActiveUV(64, 336);
		m_BackButton.RectExp (64, 48);

		// Help Button
		m_HelpButton = new UIButton(spriteManager, gameObject, 64, 28, 288, 483);
		m_HelpButton.position = new Vector3(GameScreen.Width/2 - 32 - 82, GameScreen.Height/2 - 14 - GameScreen.Header - 4, 0);
		m_HelpButton.alpha = 0;
		m_HelpButton.ActiveUV(352, 483);
		m_HelpButton.RectExp (64, 48);
		
		// ヘルプ時の表示
		m_MenuHelpActive  = spriteManager.AddSpriteBB(gameObject, 64, 28, 368, 357, 64, 28);
		m_MenuHelpActive.clientTransform.position =  new Vector3(GameScreen.Width/2 - 32 - 82, GameScreen.Height/2 - 14 - GameScreen.Header - 4, 0);
		m_MenuHelpActive.Transform ();
		m_MenuHelpActive.alpha = 0;
		spriteManager.MoveToFront(m_MenuHelpActive);
		
		// Title
		m_TitleBG = spriteManager.AddSpriteBB(gameObject, 192, 40, 320, 160, 192, 40 );
		// SetMenuTitle resizes m_TitleBG, so the background must exist before this call.
		SetMenuTitle(m_MenuCtrl.m_selectMenu);
		m_Title.alpha = 0;
	}
	
	public void Controller () {
		GameSound gameSound = GameSound.Instance;
		
		// Finger
		for (MenuCtrl.eMenu i=MenuCtrl.eMenu.eStatus; i<(MenuCtrl.eMenu.eSystem+1); i++) {
			UITouch.Status status = UITouch.Check (m_MenuButton[(int)i].rect);
			if (i == m_MenuCtrl.m_selectMenu) {
				continue;
			}
			if (status == UITouch.Status.eDown) {
				m_MenuButton[(int)i].Down();
			} else if (m_MenuButton[(int)i].push &&  status == UITouch.Status.eUp) {
				ChangeMenu(i);
				m_MenuButton[(int)i].Up();
				gameSound.NoteOnDecide();
			} else if (m_MenuButton[(int)i].push && status == UITouch.Status.eOut) {
				m_MenuButton[(int)i].Up();
			}
		}
		// The help button ignores touches while help is already showing.
		if (m_MenuCtrl.m_selectMenu != MenuCtrl.eMenu.eHelp) {
			UITouch.Status status = UITouch.Check (m_HelpButton.rect);
			if (status == UITouch.Status.eDown) {
				m_HelpButton.Down();
			} else if (m_HelpButton.push &&  status == UITouch.Status.eUp) {
				ChangeMenu(MenuCtrl.eMenu.eHelp);
				m_HelpButton.Up();
				gameSound.NoteOnDecide();
			} else if (m_HelpButton.push && status == UITouch.Status.eOut) {
				m_HelpButton.Up();
			}
		}
		
		UITouch.Status status2 = UITouch.Check (m_BackButton.rect);
		if (status2 == UITouch.Status.eDown) {
			m_BackButton.Down ();
		} else if (m_BackButton.push &&  status2 == UITouch.Status.eUp) {
			m_MenuCtrl.MenuBack();
			m_BackButton.Up();
			gameSound.NoteOnCancel();
		} else if (m_BackButton.push && status2 == UITouch.Status.eOut) {
			m_BackButton.Up();
		}

		if (m_SexButton != null) {
			UITouch.Status status3 = UITouch.Check (m_SexButton.rect);
			if (status3 == UITouch.Status.eDown) {
				m_SexButton.Down ();
			} else if (m_SexButton.push &&  status3 == UITouch.Status.eUp) {
				// Flips the gender, then asks MenuCtrl to redraw the background to match.
				PlayerData player = UserData.Instance.GetPlayerData();
				if (player.IsMale()) {
					player.SetGender(PlayerData.eGenderType.eFemale);
				} else {
					player.SetGender(PlayerData.eGenderType.eMale);
				}
				m_MenuCtrl.UpdateMenuBG();
				
				m_SexButton.Up();
				gameSound.NoteOnCancel();
			} else if (m_SexButton.push && status3 == UITouch.Status.eOut) {
				m_SexButton.Up();
			}
		}

		// Blink
		ActiveBlink();
	}
	
	private void ActiveBlink () {
		
		m_Blink += Frame.delta * m_BlinkSpeed;
		// Wrapping at 180 makes the sine below run 0 to 1 to 0 once per cycle, which takes 30
		// units of Frame.delta at speed 6.
		m_Blink = (m_Blink>180)? m_Blink-180 : m_Blink;
		
		if (m_MenuCtrl.m_selectMenu != MenuCtrl.eMenu.eHelp) {
			// メニュー表示中のアクティブ表示
			m_MenuActive.alpha = Mathf.Sin(m_Blink/180*3.1415927f) * m_MenuButton[0].alpha;
			m_MenuHelpActive.alpha = 0;
		} else {
			// ヘルプ表示中のアクティブ表示
			m_MenuActive.alpha = 0;
			m_MenuHelpActive.alpha = Mathf.Sin(m_Blink/180*3.1415927f) * m_MenuButton[0].alpha;
		}
	}
	
	// メニュー変更
	public void ChangeMenu (MenuCtrl.eMenu menu) {
		// チュートリアル用
		if (m_MenuCtrl.GetImpBuy()) {
			// During the tutorial purchase step, the request goes to ImpMessage and nothing else
			// changes.
			m_MenuCtrl.ImpMessage(menu);
			return;
		}
		m_MenuCtrl.ChangeMenu(menu);
		// Reads the selection back from MenuCtrl after its ChangeMenu rather than using the
		// argument; the tab's position includes the slot swap made in Start.
		if (m_MenuCtrl.m_selectMenu != MenuCtrl.eMenu.eHelp) {
			m_MenuActive.clientTransform.position = m_MenuButton[(int)m_MenuCtrl.m_selectMenu].position;
			m_MenuActive.Transform ();
		} else {
			m_MenuActive.alpha = 0;
		}
		
		SetMenuTitle (menu);
		GameMessage.RequestChangeFont();
		// Restarts the pulse at its peak so the new highlight shows at once.
		m_Blink = 90;
	}

	
	public void SetAlpha (float val) {
		for (int i=0; i<8; i++) {
			m_MenuButton[i].alpha = val;	
		}
		m_Title.alpha = m_HelpButton.alpha = m_BackButton.alpha = m_TitleBG.alpha = val;
		
		if (m_MenuCtrl.m_selectMenu != MenuCtrl.eMenu.eHelp) {
			m_MenuActive.alpha = val;
		} else {
			m_MenuHelpActive.alpha = val;
		}

		if (m_SexButton != null) {
			m_SexButton.alpha = val;
		}
	}
	
	private void SetMenuTitle (MenuCtrl.eMenu menu) {
		// Removes the old title so only one title sprite exists at a time.
		if (m_Title != null) {
			spriteManager.RemoveSprite(m_Title);
		}
		switch (menu) {
		case MenuCtrl.eMenu.eStatus:
			m_Title = spriteManager.AddSpriteBB(gameObject, 150, 40, 0, 80, 150, 40 );
			break;
		case MenuCtrl.eMenu.eItem:
			m_Title = spriteManager.AddSpriteBB(gameObject, 112, 40, 0, 120, 112, 40 );
			break;
		case MenuCtrl.eMenu.eEquip:
			m_Title = spriteManager.AddSpriteBB(gameObject, 214, 40, 200, 80, 214, 40 );
			break;
		case MenuCtrl.eMenu.eKeyItem:
			m_Title = spriteManager.AddSpriteBB(gameObject, 180, 40, 200, 120, 180, 40 );
			break;
		case MenuCtrl.eMenu.eQuest:
			m_Title = spriteManager.AddSpriteBB(gameObject, 140, 40, 0, 160, 140, 40 );
			break;
		case MenuCtrl.eMenu.eShop:
			m_Title = spriteManager.AddSpriteBB(gameObject, 96, 40, 200, 160, 96, 40 );
			break;
		case MenuCtrl.eMenu.eOption:
			m_Title = spriteManager.AddSpriteBB(gameObject, 162, 40, 0, 200, 162, 40 );
			break;
		case MenuCtrl.eMenu.eSystem:
			m_Title = spriteManager.AddSpriteBB(gameObject, 150, 40, 200, 200, 150, 40 );
			break;
		case MenuCtrl.eMenu.eHelp:
			m_Title = spriteManager.AddSpriteBB(gameObject, 112, 40, 400, 200, 112, 40 );
			break;
		}
		// Keeps the title's left edge at -256 for every width; for example width 150 gives centre
		// -181.
		m_Title.clientTransform.position = new Vector3(-240 + m_Title.width/2 -16, 80, 0);
		m_Title.Transform();

		// The strip is 60 wider than the title and centred 16 px right of it, so it spans -270 to
		// width-210, which is 14 px beyond the title on the left and 46 px on the right.
		m_TitleBG.clientTransform.position = new Vector3(-240 + m_Title.width/2, 80, 0);
		m_TitleBG.SetSizeXY(m_Title.width+60, m_TitleBG.height);

		spriteManager.MoveToFront(m_Title);
	}

	/// <summary>
	/// Only valid in village mode, where m_SexButton was created; enables the gender button that
	/// Start disabled.
	/// </summary>
	public void EnableSexButtom() {
		m_SexButton.On ();
	}
}
