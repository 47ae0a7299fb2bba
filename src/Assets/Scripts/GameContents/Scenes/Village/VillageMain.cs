/*
 * Runs the village hub screen. Start builds a background, a title and four menu buttons on one
 * sprite manager and starts the village music. Update then steps a phase machine: once the fader
 * finishes and no village event is waiting, the main phase polls button touches. A released button
 * loads one of four scenes additively and parks the phase until that scene calls BaseBack or
 * GoOut. The menu buttons fade in after a short wait while the hub is active and fade out
 * otherwise. BackTitle and GoOut stop the music and switch to the out phase, which closes any open
 * message.
 */
using UnityEngine;

public class VillageMain : MonoBehaviour
{
	private enum eMenu
	{
		eGoOut,
		eShop,
		eOffice,
		eBar,
		none
	}

	private enum ePhase
	{
		eIn,
		eWellcome,
		eMain,
		eGoOut,
		eShop,
		eQuest,
		eBar,
		eMenu,
		eOut
	}

	private const int BTN_MAX = 4;

	/// <summary>
	/// Widths of each button's label in the texture strip. Start lays the labels side by side, so
	/// each label's U is 176 plus the widths before it: 176, 256, 320, 392.
	/// </summary>
	private int[] textWidth = new int[BTN_MAX] { 80, 64, 72, 48 };

	private ePhase m_Phase;

	private Sprite m_Image;

	private Sprite m_Title;

	private MessageWindow m_Message;

	private SpriteManager spriteManagerBase;

	private UIButton[] m_MenuButton;

	private SndPlayer m_BGM;

	private bool m_VillageBGM;

	private bool m_Defocus;

	private float m_MenuAlpha;

	private float m_FrameWait;

	private void Start()
	{
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		spriteManagerBase = GameObject.Find("/Village/SpriteManagerBase").GetComponent<SpriteManager>();
		float scale = GameScreen.ImageScale(480, 320);
		m_Image = spriteManagerBase.AddSpriteBB(base.gameObject, 480 * scale, 320 * scale, 0, 190, 480, 320);
		m_Image.clientTransform.position = new Vector3(0f, 0f, 0f);
		m_Image.Transform();
		m_Title = spriteManagerBase.AddSpriteBB(base.gameObject, 176f, 56f, 0, 0, 176, 56);
		m_Title.clientTransform.position = new Vector3(-148f, 72f, 0f);
		m_Title.Transform();
		int textU = 176;
		m_MenuAlpha = 0f;
		m_MenuButton = new UIButton[BTN_MAX];
		for (int i = 0; i < BTN_MAX; i++)
		{
			m_MenuButton[i] = new UIButton(spriteManagerBase, base.gameObject, 120, 40, 0, 56);
			m_MenuButton[i].AddText(textWidth[i], 40, textU, 0);
			// Buttons are spaced 120 apart from x = -180, giving -180, -60, 60, 180, and sit 20
			// above the bottom edge.
			m_MenuButton[i].position = new Vector3(-180 + i * 120, -GameScreen.Height / 2 + 20, 0f);
			m_MenuButton[i].ActiveUV(120, 56);
			m_MenuButton[i].alpha = m_MenuAlpha;
			textU += textWidth[i];
		}
		m_Phase = ePhase.eIn;
		GameSystem.Instance.EnterVillage();
		GameObject bgmObject = GameObject.FindGameObjectWithTag("BGM");
		if (bgmObject)
		{
			m_BGM = bgmObject.GetComponent<SndPlayer>();
			if (m_BGM)
			{
				m_BGM.ReqPlay(0);
				m_VillageBGM = true;
			}
		}
		m_Defocus = false;
	}

	private void Update()
	{
		GameSystem instance = GameSystem.Instance;
		if (instance.IsPaused(GameSystem.ePause.eUI))
		{
			return;
		}
		if (instance.IsPaused(GameSystem.ePause.eVillage))
		{
			return;
		}
		// While an external dialog or payment window is open, the whole screen freezes, including
		// the button fades.
		if (BBGreeObject.Instance != null && (BBGreeObject.Instance.GetDialogStatus() == BBGreeObject.eDialog.eOpen || BBGreeObject.Instance.PaymentStatus() == BBGreeObject.ePayment.eOpen))
		{
			return;
		}
		switch (m_Phase)
		{
		case ePhase.eIn:
			if (instance.GetFader().IsComplete)
			{
				// A pending village event takes over before the menu becomes usable. The phase
				// stays eIn, so this check runs again on later frames.
				if (EventManager.Instance.Check(GameEventInfo.eSituationType.eVillage))
				{
					instance.StartEvent(GameEventInfo.eSituationType.eVillage);
					return;
				}
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eWellcome:
			if (!m_Message.IsOpen)
			{
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eMain:
			if (instance.GetMode() == GameSystem.eMode.eMode_Village)
			{
				Controller();
			}
			break;
		case ePhase.eGoOut:
		case ePhase.eShop:
		case ePhase.eQuest:
		case ePhase.eBar:
			break;
		case ePhase.eOut:
			if (m_Message.IsOpen)
			{
				m_Message.Close();
			}
			break;
		}
		// m_VillageBGM makes this run once, because BackTitle clears the flag.
		if (m_VillageBGM && (instance.GetMode() == GameSystem.eMode.eMode_BackTitle || instance.GetMode() == GameSystem.eMode.eMode_FadeOutToLoad))
		{
			BackTitle();
		}
		if (m_Phase == ePhase.eMain && instance.GetMode() == GameSystem.eMode.eMode_Village)
		{
			// The fade-in waits until m_FrameWait reaches 3. Alpha then rises by one fifth of
			// Frame.delta per update, reaching 1 once the deltas total 5.
			if (m_MenuAlpha < 1f)
			{
				if (m_FrameWait < 3f)
				{
					m_FrameWait += Frame.delta;
				}
				else
				{
					m_MenuAlpha += Frame.delta / 5f;
					if (m_MenuAlpha > 1f)
					{
						m_MenuAlpha = 1f;
					}
				}
			}
		}
		else if (m_MenuAlpha > 0f)
		{
			m_MenuAlpha -= Frame.delta / 5f;
			if (m_MenuAlpha < 0f)
			{
				m_MenuAlpha = 0f;
				// The wait resets only when the buttons are fully faded out, so a fade-out cut
				// short lets the fade-in resume with no new wait.
				m_FrameWait = 0f;
			}
		}
		for (int i = 0; i < BTN_MAX; i++)
		{
			m_MenuButton[i].alpha = m_MenuAlpha;
		}
		// m_Defocus limits the tint change to transitions; it is not reapplied every frame.
		if (m_Message.IsOpen && m_Phase != ePhase.eMain && !m_Defocus)
		{
			m_Defocus = true;
			for (int j = 0; j < BTN_MAX; j++)
			{
				m_MenuButton[j].SetColor(Color.gray);
			}
		}
		else if (!m_Message.IsOpen && m_Phase == ePhase.eMain && m_Defocus)
		{
			m_Defocus = false;
			for (int k = 0; k < BTN_MAX; k++)
			{
				m_MenuButton[k].SetColor(Color.white);
			}
		}
	}

	private void Controller()
	{
		GameSound instance = GameSound.Instance;
		eMenu push = eMenu.none;
		for (int i = 0; i < BTN_MAX; i++)
		{
			UITouch.Status status = UITouch.Check(m_MenuButton[i].rect);
			if (status == UITouch.Status.eDown)
			{
				m_MenuButton[i].Down();
				continue;
			}
			// A release counts only for a button that was pressed first. The menu bar is disabled
			// and the loop stops, so each frame takes at most one selection.
			if (m_MenuButton[i].push && status == UITouch.Status.eUp)
			{
				m_MenuButton[i].push = false;
				GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
				// The button index maps straight onto the eMenu order.
				push = (eMenu)i;
				instance.NoteOnDecide();
				break;
			}
			if (m_MenuButton[i].push && status == UITouch.Status.eOut)
			{
				m_MenuButton[i].Up();
			}
		}
		switch (push)
		{
		case eMenu.eGoOut:
			Application.LoadLevelAdditiveAsync("VillageOut");
			m_Phase = ePhase.eGoOut;
			break;
		case eMenu.eShop:
			Application.LoadLevelAdditiveAsync("VillageShop");
			m_Phase = ePhase.eShop;
			break;
		case eMenu.eOffice:
			Application.LoadLevelAdditiveAsync("VillageQuest");
			m_Phase = ePhase.eQuest;
			break;
		case eMenu.eBar:
			Application.LoadLevelAdditiveAsync("VillageBar");
			m_Phase = ePhase.eBar;
			break;
		}
	}

	public void ButtonReset()
	{
		for (int i = 0; i < BTN_MAX; i++)
		{
			m_MenuButton[i].Up();
		}
	}

	/// <summary>
	/// Lets a scene return to the hub: it clears the button states, re-enables the menu and resumes
	/// polling.
	/// </summary>
	public void BaseBack()
	{
		ButtonReset();
		GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
		m_Phase = ePhase.eMain;
	}

	public void BackTitle()
	{
		if (m_BGM)
		{
			m_BGM.ReqStop(15);
		}
		m_VillageBGM = false;
		m_Phase = ePhase.eOut;
	}

	/// <summary>
	/// Hands the chosen field to GameSystem, then fades the music out with ReqStop(15).
	/// </summary>
	public void GoOut(GameFieldInfo.eFieldID fieldID)
	{
		GameSystem instance = GameSystem.Instance;
		instance.OutVillage(fieldID);
		if (m_BGM)
		{
			m_BGM.ReqStop(15);
		}
		m_Phase = ePhase.eOut;
	}
}
