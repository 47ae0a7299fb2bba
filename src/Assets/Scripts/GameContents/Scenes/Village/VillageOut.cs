/*
 * Shows the tower-selection screen, loaded over the village hub: a picture, four level buttons, up
 * to three checkpoint buttons, back and left/right arrows, and a tower name plate. Update runs a
 * phase machine. It fades in over m_Frame, takes input in eMain, and confirms a choice through a
 * yes/no message. It cross-fades when the arrows change the difficulty and fades out on back.
 * CheckLevel reads saved event and tower progress to hide levels and checkpoints that are still
 * locked. A confirmed choice goes to VillageMain.GoOut through VillageController, and backing out
 * sets VillageController.m_Comp when the fade ends.
 */
using UnityEngine;

public class VillageOut : MonoBehaviour
{
	public enum ePhase
	{
		eIn,
		eWellcome,
		eMain,
		eWin,
		eChangeOut,
		eChangeIn,
		eOut,
		eEnd,
		none
	}

	/// <summary>
	/// Starts as none so Update does nothing until Start sets eIn.
	/// </summary>
	private ePhase m_Phase = ePhase.none;

	/// <summary>
	/// Length of a full fade, in Frame.delta units; each half of a cross-fade takes half of it.
	/// </summary>
	private float m_Frame;

	private float m_FrameCount;

	private SpriteManager spriteManager;

	private VillageController m_Vctrl;

	private Sprite m_Bg;

	private Sprite m_Image;

	private LevelButton[] m_LvButton;

	private UIButton[] m_ChkPtButton;

	private Sprite[] m_ChkPtButtonBack;

	private UIButton m_BackButton;

	private Sprite m_NamePlate;

	private Transform m_TextName;

	private UIButton m_LeftButton;

	private UIButton m_RightButton;

	private MessageWindow m_Message;

	private GameFieldInfo.eFieldID m_SelectField;

	private GameLabyrinthInfo.eDifficulty m_Difficulty;

	private bool m_IsGUI;

	/// <summary>
	/// Offset of each checkpoint backing from its level button. The checkpoint button itself adds
	/// m_ChkPtOffset, so it sits 3 higher than its backing.
	/// </summary>
	private Vector3[] m_ChkPtBaseOffset = new Vector3[3]
	{
		new Vector3(50f, 36f, 0f),
		new Vector3(-40f, 36f, 0f),
		new Vector3(50f, 36f, 0f)
	};

	private Vector3[] m_ChkPtOffset = new Vector3[3]
	{
		new Vector3(0f, 3f, 0f),
		new Vector3(0f, 3f, 0f),
		new Vector3(0f, 3f, 0f)
	};

	private bool m_Defocus;

	private void Start()
	{
		GameMessage.RequestChangeFont();
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		spriteManager = GameObject.Find("/VillageController/SpriteManagerOut").GetComponent<SpriteManager>();
		m_Vctrl = GameObject.Find("/VillageController").GetComponent<VillageController>();
		// Stretches a 2x2 texel patch to 2 pixels beyond the screen. MoveToBack later puts it
		// behind every other sprite.
		m_Bg = spriteManager.AddSpriteBB(base.gameObject, GameScreen.Width + 2, GameScreen.Height + 2, 194, 98, 2, 2);
		m_Bg.clientTransform.position = Vector3.zero;
		m_Bg.Transform();
		m_Bg.alpha = 0f;
		m_Image = spriteManager.AddSpriteBB(base.gameObject, 136f, 240f, 0, 0, 136, 240);
		m_Image.clientTransform.position = new Vector3(0f, 0f, 0f);
		m_Image.Transform();
		m_Image.alpha = 0f;
		m_LvButton = new LevelButton[4];
		for (int i = 0; i < m_LvButton.Length; i++)
		{
			m_LvButton[i] = new LevelButton(spriteManager, base.gameObject, 128, 24, 144, 120);
			// Labels the level buttons 1 to 4.
			m_LvButton[i].AddText(i + 1);
		}
		int x = 0;
		int y = -90;
		// The level buttons zigzag up the screen: (54, -90), (-54, -45), (44, 20), (-24, 80).
		m_LvButton[0].position = new Vector3(x - 10 + 64, y, 0f);
		m_LvButton[1].position = new Vector3(x + 10 - 64, y + 45, 0f);
		m_LvButton[2].position = new Vector3(x - 20 + 64, y + 110, 0f);
		m_LvButton[3].position = new Vector3(x + 40 - 64, y + 170, 0f);
		m_ChkPtButton = new UIButton[3];
		m_ChkPtButtonBack = new Sprite[3];
		for (int j = 0; j < 3; j++)
		{
			m_ChkPtButton[j] = new UIButton(spriteManager, base.gameObject, 94, 24, 272, 120);
			m_ChkPtButtonBack[j] = spriteManager.AddSpriteBB(base.gameObject, 122f, 24f, 366, 120, 122, 24);
		}
		SetChkPtPosition();
		m_BackButton = new UIButton(spriteManager, base.gameObject, 72, 32, 144, 64);
		m_BackButton.AddText(48, 24, 144, 96);
		// Puts the button in the top-right corner: half its 72 by 32 size in from the edges, then
		// 6 and 54 more.
		m_BackButton.position = new Vector3(GameScreen.Width / 2 - 36 - 6, GameScreen.Height / 2 - 16 - 54, 0f);
		m_BackButton.ActiveUV(216, 64);
		m_BackButton.alpha = 0f;
		m_LeftButton = new UIButton(spriteManager, base.gameObject, 48, 56, 288, 64);
		m_LeftButton.position = new Vector3(-GameScreen.Width * 0.38f, 0f, 0f);
		m_LeftButton.ActiveUV(336, 64);
		m_LeftButton.alpha = 0f;
		m_RightButton = new UIButton(spriteManager, base.gameObject, 48, 56, 384, 64);
		m_RightButton.position = new Vector3((float)GameScreen.Width * 0.38f, 0f, 0f);
		m_RightButton.ActiveUV(432, 64);
		m_RightButton.alpha = 0f;
		m_NamePlate = spriteManager.AddSpriteBB(base.gameObject, 324f, 48f, 144, 144, 324, 48);
		m_NamePlate.clientTransform.position = new Vector3(0f, -132f, 0f);
		m_NamePlate.Transform();
		m_NamePlate.alpha = 0f;
		m_TextName = GameObject.Find("TextName").transform;
		// The name stays empty until the fade-in ends and SetName fills it.
		m_TextName.guiText.text = string.Empty;
		m_TextName.localScale = GameScreen.GetGUITextScale();
		m_TextName.transform.position = new Vector3(GameScreen.GetGUITextX(0), GameScreen.GetGUITextY(-124), 0f);
		spriteManager.MoveToBack(m_Bg);
		m_Phase = ePhase.eIn;
		m_Frame = 15f;
		m_FrameCount = 0f;
		// Sets the hidden flags and checkpoint positions before the fade begins. They are worked
		// out again when the fade-in completes.
		CheckLevel();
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
		switch (m_Phase)
		{
		case ePhase.eIn:
			m_FrameCount += Frame.delta;
			if (m_FrameCount >= m_Frame)
			{
				// Clamps so SetAlpha below gets exactly 1.
				m_FrameCount = m_Frame;
				GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
				m_Phase = ePhase.eMain;
				SetName();
				CheckLevel();
			}
			// Alpha is the fraction of the fade elapsed: with m_Frame 15 and 6 elapsed, it is 0.4.
			SetAlpha(m_FrameCount / m_Frame);
			break;
		case ePhase.eMain:
			Controller();
			break;
		case ePhase.eWin:
			if (!m_Message.IsOpen)
			{
				// Yes commits the choice, casting the difficulty value directly to the labyrinth
				// ID. No re-enables the menu and returns to eMain.
				if (m_Message.Result == MessageWindow.eSelect.eYes)
				{
					m_TextName.guiText.enabled = false;
					GameSystem.Instance.SetLabyrinthID((GameLabyrinthInfo.eID)m_Difficulty);
					m_Vctrl.GetVillageMain().GoOut(m_SelectField);
					m_Phase = ePhase.eEnd;
				}
				else
				{
					GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
					m_Phase = ePhase.eMain;
				}
			}
			break;
		case ePhase.eChangeOut:
		{
			m_FrameCount += Frame.delta;
			// Each half of the cross-fade lasts m_Frame / 2. The difficulty already changed when
			// the arrow was pressed, so CheckLevel at the midpoint updates visibility while
			// everything is invisible. Only the image, level and checkpoint sprites fade here; the
			// background, plate and arrows stay.
			float rate = m_FrameCount / (m_Frame / 2f);
			if (rate >= 1f)
			{
				rate = 1f;
				m_Phase = ePhase.eChangeIn;
				m_FrameCount = 0f;
				CheckLevel();
			}
			float alpha = 1f - rate;
			m_Image.alpha = alpha;
			for (int i = 0; i < m_LvButton.Length; i++)
			{
				m_LvButton[i].alpha = alpha;
			}
			for (int j = 0; j < m_ChkPtButton.Length; j++)
			{
				m_ChkPtButton[j].alpha = alpha;
				m_ChkPtButtonBack[j].alpha = alpha;
			}
			break;
		}
		case ePhase.eChangeIn:
		{
			m_FrameCount += Frame.delta;
			float alpha = m_FrameCount / (m_Frame / 2f);
			if (alpha >= 1f)
			{
				alpha = 1f;
				// The name appears only after the fade back is complete, since PageClear hid it
				// when the arrow was pressed.
				m_Phase = ePhase.eMain;
				SetName();
			}
			m_Image.alpha = alpha;
			for (int k = 0; k < m_LvButton.Length; k++)
			{
				m_LvButton[k].alpha = alpha;
			}
			for (int l = 0; l < m_ChkPtButton.Length; l++)
			{
				m_ChkPtButton[l].alpha = alpha;
				m_ChkPtButtonBack[l].alpha = alpha;
			}
			break;
		}
		case ePhase.eOut:
			m_FrameCount += Frame.delta;
			if (m_FrameCount >= m_Frame)
			{
				// Tells the controller this screen has finished; phase none stops any further
				// updates.
				m_Vctrl.m_Comp = true;
				m_Phase = ePhase.none;
			}
			else
			{
				SetAlpha(1f - m_FrameCount / m_Frame);
			}
			break;
		}
		// Buttons are greyed whenever any message is open, in every phase. The arrows and name
		// plate are not tinted.
		if (m_Message.IsOpen && !m_Defocus)
		{
			m_Defocus = true;
			for (int m = 0; m < m_LvButton.Length; m++)
			{
				m_LvButton[m].SetColor(Color.gray);
			}
			for (int n = 0; n < m_ChkPtButton.Length; n++)
			{
				m_ChkPtButton[n].SetColor(Color.gray);
				m_ChkPtButtonBack[n].SetColor(Color.gray);
			}
			m_BackButton.SetColor(Color.gray);
		}
		else if (!m_Message.IsOpen && m_Defocus)
		{
			m_Defocus = false;
			for (int i = 0; i < m_LvButton.Length; i++)
			{
				m_LvButton[i].SetColor(Color.white);
			}
			for (int j = 0; j < m_ChkPtButton.Length; j++)
			{
				m_ChkPtButton[j].SetColor(Color.white);
				m_ChkPtButtonBack[j].SetColor(Color.white);
			}
			m_BackButton.SetColor(Color.white);
		}
	}

	private void SetName()
	{
		switch (m_Difficulty)
		{
		case GameLabyrinthInfo.eDifficulty.eNormal:
			m_TextName.guiText.text = GameMessage.Get(GameMessage.eID.eTowerName01);
			break;
		case GameLabyrinthInfo.eDifficulty.eHard:
			// A locked tower shows a placeholder name with a number suffix in place of its real
			// name.
			m_TextName.guiText.text = ((!CheckDifficulty()) ? (GameMessage.Get(GameMessage.eID.eNameOfQuestion) + "1") : GameMessage.Get(GameMessage.eID.eTowerName02));
			break;
		case GameLabyrinthInfo.eDifficulty.eSuperHard:
			m_TextName.guiText.text = ((!CheckDifficulty()) ? (GameMessage.Get(GameMessage.eID.eNameOfQuestion) + "2") : GameMessage.Get(GameMessage.eID.eTowerName03));
			break;
		}
		m_TextName.guiText.enabled = true;
	}

	private void SetAlpha(float alpha)
	{
		m_Bg.alpha = alpha;
		m_Image.alpha = alpha;
		for (int i = 0; i < m_LvButton.Length; i++)
		{
			m_LvButton[i].alpha = alpha;
		}
		for (int j = 0; j < m_ChkPtButton.Length; j++)
		{
			m_ChkPtButton[j].alpha = alpha;
			m_ChkPtButtonBack[j].alpha = alpha;
		}
		m_BackButton.alpha = alpha;
		m_NamePlate.alpha = alpha;
		m_LeftButton.alpha = alpha;
		m_RightButton.alpha = alpha;
	}

	private void NextTower()
	{
		// Cycles the difficulty 0, 1, 2, then back to 0.
		m_Difficulty = (GameLabyrinthInfo.eDifficulty)(((int)(m_Difficulty + 1) >= 3) ? 0 : (m_Difficulty + 1));
	}

	private void PrevTower()
	{
		// Adding 3 before the modulo makes 0 wrap to 2 and not go negative.
		m_Difficulty = (GameLabyrinthInfo.eDifficulty)(((int)m_Difficulty - 1 + 3) % 3);
	}

	public void Controller()
	{
		GameSound instance = GameSound.Instance;
		// Outside village mode, only the name text's alpha is updated, following the inverse of
		// the background fader. The first such frame forces it to opaque.
		if (GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_Village)
		{
			if (m_IsGUI)
			{
				float a = m_TextName.guiText.material.color.a;
				float a2 = 1f - GameSystem.Instance.GetFaderBG().m_Alpha;
				m_TextName.guiText.material.color = new Color(1f, 1f, 1f, a2);
				// m_IsGUI is cleared only when the fader has fully cleared after the text was
				// dimmed, so the next call resets the text to opaque.
				m_IsGUI = ((a >= 1f || a2 != 1f) ? true : false);
			}
			else
			{
				m_TextName.guiText.material.color = new Color(1f, 1f, 1f, 1f);
				m_IsGUI = true;
			}
			return;
		}
		if (!m_IsGUI)
		{
			m_TextName.guiText.material.color = new Color(1f, 1f, 1f, 1f);
			m_IsGUI = true;
		}
		// Checkpoint buttons are checked first. A held checkpoint returns early, so level buttons
		// do not react in the same frame.
		for (int i = 0; i < m_ChkPtButton.Length; i++)
		{
			m_ChkPtButton[i].Update();
			m_ChkPtButton[i].SetColor((!m_ChkPtButton[i].IsDown()) ? Color.white : new Color(0.6f, 0.8f, 0.8f));
			if (m_ChkPtButton[i].IsPush())
			{
				// A checkpoint's field is its level's field ID moved 3 further in the field enum.
				m_SelectField = GameFieldInfo.GetGoOutFieldID(i) + 3;
				m_Message.Open(MakeGoOutString(MapData.GetMapInfo(m_SelectField)), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo);
				m_Phase = ePhase.eWin;
				m_LvButton[i].Up();
				instance.NoteOnDecide();
				return;
			}
			if (m_ChkPtButton[i].IsDown())
			{
				return;
			}
		}
		for (int j = 0; j < m_LvButton.Length; j++)
		{
			UITouch.Status status = UITouch.Check(m_LvButton[j].rect);
			if (status == UITouch.Status.eDown)
			{
				m_LvButton[j].Down();
				continue;
			}
			// As in the hub, a release counts only after a press on the same button, and dragging
			// off (eOut) restores the button.
			if (m_LvButton[j].push && status == UITouch.Status.eUp)
			{
				m_SelectField = GameFieldInfo.GetGoOutFieldID(j);
				m_Message.Open(MakeGoOutString(MapData.GetMapInfo(m_SelectField)), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo);
				m_Phase = ePhase.eWin;
				m_LvButton[j].Up();
				GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
				instance.NoteOnDecide();
				return;
			}
			if (m_LvButton[j].push && status == UITouch.Status.eOut)
			{
				m_LvButton[j].Up();
			}
		}
		m_BackButton.Update();
		if (m_BackButton.IsPush())
		{
			// Resetting the counter lets eOut fade from full alpha down to 0 over m_Frame.
			m_FrameCount = 0f;
			PageClear();
			m_Phase = ePhase.eOut;
			GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
			instance.NoteOnCancel();
			return;
		}
		m_LeftButton.Update();
		// The right arrow is checked only when the left one wasn't pushed.
		if (m_LeftButton.IsPush())
		{
			m_FrameCount = 0f;
			PageClear();
			PrevTower();
			m_Phase = ePhase.eChangeOut;
			instance.NoteOnDecide();
		}
		else
		{
			m_RightButton.Update();
			if (m_RightButton.IsPush())
			{
				m_FrameCount = 0f;
				PageClear();
				NextTower();
				m_Phase = ePhase.eChangeOut;
				instance.NoteOnDecide();
			}
		}
	}

	private string MakeGoOutString(MapData.MapInfo info)
	{
		// The tower name ID is offset by the difficulty. For Chinese, the floor name is
		// substituted into the go-out phrase at a keyword. Other languages join tower, map, floor
		// and phrase in that order.
		string text = ((GameMessage.GetLanguage() != GameMessage.eLanguage.eChinese) ? (GameMessage.Get((GameMessage.eID)((int)info.m_TowerName + (int)m_Difficulty)) + GameMessage.Get(info.m_MapName) + GameMessage.Get(info.m_FloorName) + GameMessage.Get(GameMessage.eID.eGoOut)) : (GameMessage.Get((GameMessage.eID)((int)info.m_TowerName + (int)m_Difficulty)) + GameMessage.Get(info.m_MapName)));
		if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
		{
			text += GameMessage.Get(GameMessage.eID.eGoOut).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(info.m_FloorName));
		}
		return text;
	}

	/// <summary>
	/// Normal is always unlocked. Hard needs eFinalBoutEnd and SuperHard needs eHardLv4Boss3End to
	/// be completed.
	/// </summary>
	private bool CheckDifficulty()
	{
		EventData eventData = UserData.Instance.GetEventData();
		switch (m_Difficulty)
		{
		case GameLabyrinthInfo.eDifficulty.eHard:
			if (!eventData.IsCompleted(GameEventInfo.eID.eFinalBoutEnd))
			{
				return false;
			}
			break;
		case GameLabyrinthInfo.eDifficulty.eSuperHard:
			if (!eventData.IsCompleted(GameEventInfo.eID.eHardLv4Boss3End))
			{
				return false;
			}
			break;
		}
		return true;
	}

	private void CheckLevel()
	{
		EventData eventData = UserData.Instance.GetEventData();
		LabyrinthData labyrinthData = ((!UserData.IsExistInstance) ? new LabyrinthData() : UserData.Instance.GetLabyrinthData());
		// The tower entries are indexed by difficulty: 0 for Normal, 1 for Hard, 2 for SuperHard.
		LabyrinthData.SolientesTowerData[] solientesTowerData = labyrinthData.GetSolientesTowerData();
		bool lv1BossEnd = false;
		bool lv2BossEnd = false;
		bool lv3BossEnd = false;
		bool lv1ChkPt = false;
		bool lv2ChkPt = false;
		bool lv3ChkPt = false;
		switch (m_Difficulty)
		{
		case GameLabyrinthInfo.eDifficulty.eNormal:
			lv1BossEnd = eventData.IsCompleted(GameEventInfo.eID.eLevel1BossBattleEnd);
			lv2BossEnd = eventData.IsCompleted(GameEventInfo.eID.eLevel2BossBattleEnd);
			lv3BossEnd = eventData.IsCompleted(GameEventInfo.eID.eLevel3BossBattleEnd);
			// Field IDs are compared by order: reaching at least eLv04_LM_B, eLv07_UM_B or
			// eLv13_UM_B unlocks checkpoints 1, 2 and 3.
			if (solientesTowerData[0].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv13_UM_B)
			{
				lv3ChkPt = true;
			}
			if (solientesTowerData[0].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv07_UM_B)
			{
				lv2ChkPt = true;
			}
			if (solientesTowerData[0].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv04_LM_B)
			{
				lv1ChkPt = true;
			}
			break;
		case GameLabyrinthInfo.eDifficulty.eHard:
			lv1BossEnd = eventData.IsCompleted(GameEventInfo.eID.eHardLv1BossEnd);
			lv2BossEnd = eventData.IsCompleted(GameEventInfo.eID.eHardLv2BossEnd);
			lv3BossEnd = eventData.IsCompleted(GameEventInfo.eID.eHardLv3BossEnd);
			if (solientesTowerData[1].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv13_UM_B)
			{
				lv3ChkPt = true;
			}
			if (solientesTowerData[1].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv07_UM_B)
			{
				lv2ChkPt = true;
			}
			if (solientesTowerData[1].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv04_LM_B)
			{
				lv1ChkPt = true;
			}
			break;
		case GameLabyrinthInfo.eDifficulty.eSuperHard:
			lv1BossEnd = eventData.IsCompleted(GameEventInfo.eID.eSuperHardLv1BossEnd);
			lv2BossEnd = eventData.IsCompleted(GameEventInfo.eID.eSuperHardLv2BossEnd);
			lv3BossEnd = eventData.IsCompleted(GameEventInfo.eID.eSuperHardLv3BossEnd);
			if (solientesTowerData[2].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv13_UM_B)
			{
				lv3ChkPt = true;
			}
			if (solientesTowerData[2].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv07_UM_B)
			{
				lv2ChkPt = true;
			}
			if (solientesTowerData[2].m_AchieveFldID >= GameFieldInfo.eFieldID.eLv04_LM_B)
			{
				lv1ChkPt = true;
			}
			break;
		}
		// Level 1 shows when the tower is unlocked, and each later level needs the previous
		// level's boss beaten. Checkpoint i needs its level visible and its threshold reached, and
		// its backing copies its hidden state.
		m_LvButton[0].hidden = !CheckDifficulty();
		m_LvButton[1].hidden = !lv1BossEnd;
		m_LvButton[2].hidden = !lv2BossEnd;
		m_LvButton[3].hidden = !lv3BossEnd;
		m_ChkPtButton[0].hidden = m_LvButton[0].hidden || !lv1ChkPt;
		m_ChkPtButtonBack[0].hidden = m_ChkPtButton[0].hidden;
		m_ChkPtButton[1].hidden = m_LvButton[1].hidden || !lv2ChkPt;
		m_ChkPtButtonBack[1].hidden = m_ChkPtButton[1].hidden;
		m_ChkPtButton[2].hidden = m_LvButton[2].hidden || !lv3ChkPt;
		m_ChkPtButtonBack[2].hidden = m_ChkPtButton[2].hidden;
		SetChkPtPosition();
	}

	private void SetChkPtPosition()
	{
		for (int i = 0; i < m_ChkPtButton.Length; i++)
		{
			if (!m_ChkPtButton[i].hidden)
			{
				// Only visible checkpoints are repositioned.
				m_ChkPtButton[i].position = m_LvButton[i].position + m_ChkPtBaseOffset[i] + m_ChkPtOffset[i];
				m_ChkPtButtonBack[i].clientTransform.position = m_LvButton[i].position + m_ChkPtBaseOffset[i];
				m_ChkPtButtonBack[i].Transform();
			}
		}
	}

	private void PageClear()
	{
		// Hides the name text during transitions; SetName enables it again.
		m_TextName.guiText.enabled = false;
	}
}
