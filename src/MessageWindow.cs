/*
 * Shows a nine-slice message box with optional typewriter text, nickname images and tap or button
 * choices, run as a per-frame state machine in Update. An Open overload measures the text, sizes
 * the box, replaces <UserName> tags through NameFilter and records in m_PhaseNext which input
 * phase to enter once the text is shown; Next swaps the text inside a box that is already open.
 * Update grows the box in eIn, reveals text in eTypeing, then waits for a tap or a button press.
 * Close hides the contents and shrinks the box in eOut, and WinEnd then marks it closed. IsOpen,
 * IsNext and Result expose the outcome for polling.
 */
using UnityEngine;
using System;

public class MessageWindow : MonoBehaviour
{
	/// <summary>
	/// Instantiated once in Start as the text object for every message this window shows.
	/// </summary>
	public Transform m_GUITextPrefab;

	/// <summary>
	/// Indices 0-2 are the top row, 3-5 the middle and 6-8 the bottom of the 3x3 layout placed by
	/// WindowSize; corners keep the 16x16 corner size while edges and centre stretch.
	/// </summary>
	private Sprite[] m_Window;
	private Sprite m_Cursor;

	private SpriteManager spriteManager;

	/// <summary>
	/// Stays null when the SpriteManager2 object is absent, and then the later button and the sex
	/// buttons are never created.
	/// </summary>
	private SpriteManager spriteManager2;

	/// <summary>
	/// True from Open until WinEnd runs at the end of eOut.
	/// </summary>
	private bool m_IsOpen;
	/// <summary>
	/// Set by a completed tap in eTouchNext, and cleared by Next and WinEnd.
	/// </summary>
	private bool m_IsNext;

	public bool IsOpen
	{
		get { return m_IsOpen;}
	}
	public bool IsNext
	{
		get { return m_IsNext;}
	}

#region ENUM
	public enum eButton {
		eClose,
		eNext,
		eYesNo,
		eSelect2,
		eSelect3,
		eSelectSex,
		eSelectReview,
		eNone,
	}
	/// <summary>
	/// eMax equals eNone (5), so eLater follows as 6; eMale and eFemale alias 0 and 1, and eSexMax
	/// is therefore 2. The press handlers cast a button index, so indices 2, 3 and 4 become
	/// eVillage, eLowerLevel and eCancel.
	/// </summary>
	public enum eSelect {
		eYes,
		eNo,
		eVillage,
		eLowerLevel,
		eCancel,
		eNone,
		eMax=eNone,
		eLater,
		eMale=eYes,
		eFemale=eNo,
		eSexMax,
	}
	private enum ePhase {
		eIn,
		eTypeing,
		eTouchClose,
		eTouchNext,
		eYesNo,
		eSelect2,
		eSelect3,
		eSelectSex,
		eSelectReview,
		eWait,
		eOut,
		none,
	};
#endregion ENUM

	/// <summary>
	/// m_PhaseNext holds the input phase to enter once the text is fully shown, whether by eIn, by
	/// typing or directly from Next.
	/// </summary>
	private ePhase m_Phase = ePhase.none;
	private ePhase m_PhaseNext = ePhase.none;
	private eSelect m_Result;

	/// <summary>
	/// Shared timer for whichever timed phase is active: m_Frame is 3 for eIn, m_MessSpeed/2 per
	/// character while typing and 2 for eOut, and m_FrameCount accumulates Frame.delta toward it.
	/// </summary>
	private float m_Frame;
	private float m_FrameCount;
	private string m_Message;

	private int m_Width = 16;
	private int m_Height = 16;
	/// <summary>
	/// Inner box size in UI units; Open recomputes both, and Next keeps the previous values.
	/// </summary>
	private int m_WinWidth = 420;
	private int m_WinHeight = 80;
	/// <summary>
	/// Centre of the box; it is zero unless the caller passes an axis.
	/// </summary>
	private Vector2 m_WinAxis;

	private Transform m_Text;
	private TextAnchor m_Anchor;
	private TextAlignment m_Align;
	private float m_TextX;
	private float m_TextY;

	private bool m_CurPush = false;
	private float m_CurCount = 0.0f;
	private int m_CurUV;

	/// <summary>
	/// Covers the whole screen, centred on the origin, so a tap anywhere counts in the close and
	/// next phases.
	/// </summary>
	private Rect m_WindowRect;

	private const int NAME_MAX = 5;
	private const float WINDOW_POS_Z = -0.5f;

	// Deform Button
	private UIDeformButton[] m_button;

	// Bere Select Button
	private UIButton[] m_SelSexButton;

	private UIDeformButton m_LaterButton;

	private bool m_Typing;

	/// <summary>
	/// m_TextCount is the number of characters revealed so far, and m_log holds that revealed
	/// prefix.
	/// </summary>
	private int m_TextCount;
	private string m_log;

	/// <summary>
	/// These convert character and line counts into UI units for both the box size and nickname
	/// placement.
	/// </summary>
	private const float WORD_SPACE_WIDTH = 11.2f;
	private const float LINE_HEIGHT = 16.94f;

	private SystemData m_sd;

	private NicknameTexture m_NickName;
	/// <summary>
	/// Set to the number of tags found by NameFilter, then reset by TypingStart and reused as the
	/// index of the next name to draw.
	/// </summary>
	private int m_NameCount;
	private sNickname[] m_Nickplate;

	private bool m_AutoClose;
	private float m_CloseFrames;

	/// <summary>
	/// m_Count is the index in the final m_Message where the name's spaces begin, m_Word is its
	/// column within its line and m_Line is the line number.
	/// </summary>
	private struct sNickname
	{
		public bool m_IsName;
		public int m_Count;
		public int m_Word;
		public int m_Line;
	}

	/// <summary>
	/// Open and Next use m_Nickplate and m_Text, so they depend on Start having run.
	/// </summary>
	void Start ()
	{
		m_sd = UserData.Instance.GetSystemData();

		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		GameObject gameObj = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
		if(gameObj != null) spriteManager2 = gameObj.GetComponent<SpriteManager>();

		// Window
		m_Window = new Sprite[9];
		m_Window[0] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 336, 48, 16, 16, false);
		m_Window[1] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 352, 48, 8, 16, false);
		m_Window[2] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 360, 48, 16, 16, false);
		m_Window[3] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 336, 64, 16, 8, false);
		m_Window[4] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 352, 64, 8, 8, false);
		m_Window[5] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 360, 64, 16, 8, false);
		m_Window[6] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 336, 72, 16, 16, false);
		m_Window[7] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 352, 72, 8, 16, false);
		m_Window[8] = spriteManager.AddSpriteBB(this.gameObject, m_Width, m_Height, 360, 72, 16, 16, false);
		// All frame pieces stay hidden until the first eIn frame calls ShowWindow.
		for(int i=0; i<9; i++) m_Window[i].hidden = true;

		m_Cursor = spriteManager.AddSpriteBB(this.gameObject, 16, 16, 0, 40, 16, 16, false);
		m_Cursor.hidden = true;

		// Deform Button
		m_button = new UIDeformButton[5];
		// Buttons 0 and 1 serve yes/no and review, and buttons 2 to 4 form the select list.
		for(int i=0; i<=1; i++)
		{
			m_button[i] = new UIDeformButton(spriteManager, this.gameObject, 64);
			m_button[i].AddText(32, 24, 412+i*32, 176);
			m_button[i].RectExp(80, 60);
			m_button[i].hidden = true;
		}
		for(int i=2; i<=4; i++)
		{
			m_button[i] = new UIDeformButton(spriteManager, this.gameObject, 160);
		}

		// Bere Select Button
		if(spriteManager2 != null)
		{
			// The later button takes its text from spriteManager2, which is why it is only built
			// when that manager exists.
			m_LaterButton = new UIDeformButton(spriteManager, this.gameObject, 64);
			m_LaterButton.AddText(spriteManager2, 49, 19, 414, 162);
			m_LaterButton.RectExp(80, 60);
			m_LaterButton.offset = new Vector3(0,0,-1);
			m_LaterButton.hidden = true;

			m_SelSexButton = new UIButton[2];
			m_SelSexButton[0] = new UIButton(spriteManager2, this.gameObject, 78, 32, 240, 48, 120, 50);
			m_SelSexButton[0].ActiveUV(360, 48);
			m_SelSexButton[1] = new UIButton(spriteManager2, this.gameObject, 78, 32, 0, 48, 120, 50);
			m_SelSexButton[1].ActiveUV(120, 48);
	
			for(int i=0; i<=1; i++)
			{
				m_SelSexButton[i].RectExp(78, 32);
				m_SelSexButton[i].hidden = true;
			}
		}

		m_button[2].AddText(122, 20, 306, 208);
		m_button[3].AddText(114, 20, 258, 230);
		m_button[4].AddText(70, 20, 428, 208);
		for(int i=2; i<=4; i++) m_button[i].hidden = true;

		m_TextX = GameScreen.GetGUITextX(0);		// X(テキストは常に0)
		m_TextY = GameScreen.GetGUITextY(0);		// Y(テキストは常に0)
		m_Text = Instantiate(m_GUITextPrefab, new Vector3(m_TextX, m_TextY, 0), Quaternion.identity) as Transform;
		m_Text.parent = GameObject.Find("/GameCommon/FieldUI").transform;
		m_Text.guiText.enabled = false;
		m_Text.guiText.text = string.Empty;
		m_Text.localScale = GameScreen.GetGUITextScale();
		m_Text.guiText.lineSpacing = 1.3f;		// 行間は1.3(改行はカウントされないので)

		// Nick plate
		m_Nickplate = new sNickname[NAME_MAX];
		for(int i=0; i<NAME_MAX; i++)
		{
			m_Nickplate[i].m_IsName = false;
			m_Nickplate[i].m_Word   = 0;
			m_Nickplate[i].m_Line   = 0;
		}

		// Uses the same centred coordinates as m_WinAxis, so this rect spans the full screen.
		m_WindowRect = new Rect(-GameScreen.Width/2, -GameScreen.Height/2, GameScreen.Width, GameScreen.Height);
	}
	
	void Update ()
	{
		GameSound gameSnd = GameSound.Instance;
		GameSystem gameSys = GameSystem.Instance;

		// SKIP時なにもしない
		if(gameSys.IsPaused(GameSystem.ePause.eUI)) return;

		// A closed window does no work, so Update does nothing until Open is called.
		if(!m_IsOpen) return;

		// Read once per frame against the full-screen rect; the button phases test their own rects
		// instead.
		UITouch.Status sts = UITouch.Check(m_WindowRect);

		switch(m_Phase)
		{
			// フレームインの処理
			case ePhase.eIn:
				// The window sprites are hidden only before the first eIn frame, so this shows
				// them exactly once per open.
				if(m_Window[0].hidden) ShowWindow();
				m_FrameCount += Frame.delta;
				if(m_FrameCount >= m_Frame)
				{
					// The last step snaps the box to full size before the text is enabled, so the
					// text never appears over a partly grown box.
					WindowSize(1);
					m_Text.guiText.anchor = m_Anchor;
					m_Text.guiText.alignment = m_Align;
					m_Text.position = new Vector3(m_TextX, m_TextY, 0);
					m_Text.guiText.enabled = true;
					// タイピング
					if(m_Typing && m_sd.m_MessSpeed > 0)
					{
						TypingStart();
					}
					// タイピングなし
					else
					{
						// Without typing, every pending name is drawn at once and the whole
						// message appears in a single frame.
						for(int i=0; i<NAME_MAX; i++)
							if(m_Nickplate[i].m_IsName) DrawName(i);

						m_Text.guiText.text = m_Message;
						m_Phase = m_PhaseNext;
					}
				}
				else
				{
					// If Frame.delta is 1 and m_Frame is 3, the scale goes 1/3, 2/3 and then
					// reaches the full-size branch.
					WindowSize(m_FrameCount/m_Frame);
				}
				break;

			// タイピングの処理
			case ePhase.eTypeing:
				// A tap skips the typewriter effect, finishing the names and the text at once.
				if(sts == UITouch.Status.eDown)
				{
					// Starts at m_NameCount, so names already drawn during typing are not drawn
					// again.
					for(int i=m_NameCount; i<NAME_MAX; i++)
						if(m_Nickplate[i].m_IsName) DrawName(i);

					m_Text.guiText.text = m_Message;
					m_Phase = m_PhaseNext;
				}
				else
				{
					m_FrameCount += Frame.delta;
					if(m_FrameCount >= m_Frame)
					{
						// A name is drawn when the reveal reaches its first placeholder space;
						// with m_Count 7 it appears as the eighth character is added.
						if(m_NameCount < NAME_MAX && m_Nickplate[m_NameCount].m_IsName && m_TextCount == m_Nickplate[m_NameCount].m_Count)
						{
							DrawName(m_NameCount);
							m_NameCount++;
						}

						// One character is revealed per step, and the counter resets to 0 instead
						// of subtracting m_Frame, so any leftover time is dropped.
						m_log += m_Message.Substring(m_TextCount, 1);
						m_Text.guiText.text = m_log;
						m_TextCount ++;
						m_FrameCount = 0;
						if(m_TextCount >= m_Message.Length)
						{
							m_Text.guiText.text = m_Message;
							m_Phase = m_PhaseNext;
						}
					}
				}
				break;

			// タップクローズの処理
			case ePhase.eTouchClose:
				if(m_Cursor.hidden) ShowCursor();

				// A close needs a press followed by a release while pushed; an eOut status cancels
				// the press.
				if(sts == UITouch.Status.eDown) {
					m_CurPush = true;
				}
				else if(m_CurPush && sts == UITouch.Status.eUp) {
					Close();
					m_CurPush = false;
					gameSnd.NoteOnNext();
					break;
				}
				else if(m_CurPush && sts == UITouch.Status.eOut) {
					m_CurPush = false;
				}
				// The auto-close timer runs only while this phase waits for a tap.
				if(m_AutoClose) CountDown();
				ShowUpdate();
				break;

			// タップNEXTの処理
			case ePhase.eTouchNext:
				if(m_Cursor.hidden) ShowCursor();

				if(sts == UITouch.Status.eDown) {
					m_CurPush = true;
				}
				else if(m_CurPush && sts == UITouch.Status.eUp) {
					// The box stays open and the phase becomes none, so Update idles until Next
					// supplies new text.
					m_IsNext = true;
					m_CurPush = false;
					gameSnd.NoteOnNext();
					m_Phase = ePhase.none;
					break;
				}
				else if(m_CurPush && sts == UITouch.Status.eOut) {
					m_CurPush = false;
				}
				ShowUpdate();
				break;

			// YesNoの処理
			case ePhase.eYesNo:
				if(m_button[0].hidden) ShowYesNoButton();
				m_Result = YesNoPress();
				if(m_Result != eSelect.eNone) Close();
				break;

			// SELECT2の処理
			case ePhase.eSelect2:
			// Both phases share this handler; ShowSelectButton and SelectPress skip button 3 in
			// eSelect2.
			case ePhase.eSelect3:
				if(m_button[2].hidden) ShowSelectButton();
				m_Result = SelectPress();
				if(m_Result != eSelect.eNone) Close();
				break;

			// Select SEXの処理
			case ePhase.eSelectSex:
				if(m_SelSexButton[0].hidden) ShowSelectSexButton();
				m_Result = SelectSexPress();
				if(m_Result != eSelect.eNone) Close();
				break;

			case ePhase.eSelectReview:
				if(m_button[0].hidden) ShowSelectReviewButton();
				m_Result = SelectReviewPress();
				if(m_Result != eSelect.eNone) Close();
				break;

			// eWait takes no input, so the box stays until Close is called, and it rewrites the
			// text each frame so ChangeMessage shows up.
			case ePhase.eWait:
				m_Text.guiText.text = m_Message;
				break;

			// フレームアウトの処理
			case ePhase.eOut:
				// If Frame.delta is 1, the 2-frame close shrinks the box to half size and then
				// ends.
				m_FrameCount += Frame.delta;
				if(m_FrameCount >= m_Frame)
				{
					WinEnd();
				}
				else
				{
					WindowSize(1-m_FrameCount/m_Frame);
				}
				break;
		}
	}

	/// <summary>
	/// Close moves the phase to eOut, so this countdown runs no further after it fires.
	/// </summary>
	private void CountDown()
	{
		m_CloseFrames -= Frame.delta;
		if(m_CloseFrames <= 0) Close();
	}

	/// <summary>
	/// With the axis at (0,0), a width of 179 and m_Word 4, x = 0 - 89 + 44.8 = -44.2, truncated to
	/// -44. The flag is cleared so each name is drawn only once.
	/// </summary>
	private void DrawName(int num)
	{
		int x = (int)(m_WinAxis.x - m_WinWidth/2 + m_Nickplate[num].m_Word * WORD_SPACE_WIDTH);
		int y = (int)(m_WinAxis.y + m_WinHeight/2 - m_Nickplate[num].m_Line * LINE_HEIGHT);
		m_NickName.SetNameTexture(x, y);
		m_Nickplate[num].m_IsName = false;
	}

	/// <summary>
	/// "Hello\nWorld!!" gives lines of 5 and 7, so len stays at its floor of 16 (8 in English,
	/// because the halving applies after the floor) and line is 2.
	/// </summary>
	private void WordLength(string str, out int len, out int line)
	{
		char [] spliter = "\n".ToCharArray();
		string [] strList = str.Split(spliter);
		len = 16;
		for(int i=0; i<strList.Length; i++)
		{
			if(strList[i].Length > len) len = strList[i].Length;
		}
		if(GameMessage.GetLanguage() == GameMessage.eLanguage.eEnglish) len /= 2;
		line = strList.Length;
	}

	public void Open(string mess, TextAnchor anchor, eButton btn)
	{
		Open(mess, anchor, btn, true);
	}

	/// <summary>
	/// Adds rows for the buttons below the text and widens the box to at least 16 characters,
	/// undoing the English halving for these button types.
	/// </summary>
	public void Open(string mess, TextAnchor anchor, eButton btn, bool typing)
	{
		int len;
		int line;
		WordLength(mess, out len, out line);

		if(btn == eButton.eYesNo)
		{
			line += 2;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelect2)
		{
			line += 4;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelect3)
		{
			line += 6;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelectSex)
		{
			line += 2;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelectReview)
		{
			line += 2;
			len = (len < 16) ? 16 : len;
		}
		// Passing Vector2.zero centres the box on the screen origin.
		Open(mess, anchor, btn, typing, len, line, Vector2.zero);
	}

	/// <summary>
	/// Uses the caller's character and line counts as given, with no measuring.
	/// </summary>
	public void Open(string mess, TextAnchor anchor, eButton btn, bool typing, int wordCount, int lineNumber)
	{
		Open(mess, anchor, btn, typing, wordCount, lineNumber, Vector2.zero);
	}

	/// <summary>
	/// Same measuring as the typing overload, but centres the box on axis.
	/// </summary>
	public void Open(string mess, TextAnchor anchor, eButton btn, bool typing, Vector2 axis)
	{
		int len;
		int line;
		WordLength(mess, out len, out line);

		if(btn == eButton.eYesNo)
		{
			line += 2;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelect2)
		{
			line += 4;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelect3)
		{
			line += 6;
			len = (len < 16) ? 16 : len;
		}
		else if(btn == eButton.eSelectReview)
		{
			line += 2;
			len = (len < 16) ? 16 : len;
		}
		Open(mess, anchor, btn, typing, len, line, axis);
	}

	/// <summary>
	/// Sets the message, measures, places the text and queues eIn; nothing shows until Update runs.
	/// </summary>
	public void Open(string mess, TextAnchor anchor, eButton btn, bool typing, int wordCount, int lineNumber, Vector2 axis)
	{
		// An empty or null message leaves the window untouched.
		if(mess == string.Empty || mess == null) return;

		m_Message = mess;
		m_Anchor = anchor;
		m_Typing = typing;
		m_Frame = 3;
		m_FrameCount = 0;

		// <USERNAME>チェック、置き換え
		NameFilter();

		// 16 characters give (int)179.2 = 179, and 4 lines give (int)67.76 = 67.
		m_WinWidth = (int)(wordCount * WORD_SPACE_WIDTH);
		m_WinHeight = (int)(lineNumber * LINE_HEIGHT);
		m_WinAxis = axis;

		if(m_Anchor == TextAnchor.UpperLeft)
		{
			m_Align = TextAlignment.Left;
			// Upper-left text starts at the box's left edge; any other anchor centres the text on
			// the axis.
			m_TextX = GameScreen.GetGUITextX((int)m_WinAxis.x - m_WinWidth/2);
		}
		else
		{
			m_Align = TextAlignment.Center;
			m_TextX = GameScreen.GetGUITextX((int)m_WinAxis.x);
		}

		// The text is placed from the top of the box in both cases.
		m_TextY = GameScreen.GetGUITextY((int)m_WinAxis.y + m_WinHeight/2);

		if(btn == eButton.eSelectSex) m_TextY -= 0.025f;

		// ウィンドウオープン
		m_IsOpen = true;
		m_Result = eSelect.eNone;

		m_AutoClose = false;

		// Every Open replays the grow animation before the input phase.
		m_Phase = ePhase.eIn;
		     if(btn == eButton.eClose)       m_PhaseNext = ePhase.eTouchClose;
		else if(btn == eButton.eNext)        m_PhaseNext = ePhase.eTouchNext;
		else if(btn == eButton.eYesNo)       m_PhaseNext = ePhase.eYesNo;
		else if(btn == eButton.eSelect2)     m_PhaseNext = ePhase.eSelect2;
		else if(btn == eButton.eSelect3)     m_PhaseNext = ePhase.eSelect3;
		else if(btn == eButton.eSelectSex)   m_PhaseNext = ePhase.eSelectSex;
		else if(btn == eButton.eSelectReview)m_PhaseNext = ePhase.eSelectReview;
		else if(btn == eButton.eNone)        m_PhaseNext = ePhase.eWait;
	}

	/// <summary>
	/// Keeps the current box size, axis and vertical text position, and skips eIn, so the new text
	/// must fit the box from the original Open.
	/// </summary>
	public void Next(string mess, TextAnchor anchor, eButton btn, bool typing)
	{
		if(mess == string.Empty || mess == null) return;

		m_Message = mess;
		m_Anchor = anchor;
		m_Typing = typing;
		m_IsOpen = true;
		m_IsNext = false;
		m_Result = eSelect.eNone;
		m_AutoClose = false;

		// <USERNAME>チェック、置き換え
		NameFilter();

		if(m_Anchor == TextAnchor.UpperLeft)
		{
			m_Align = TextAlignment.Left;
			m_TextX = GameScreen.GetGUITextX((int)m_WinAxis.x - m_WinWidth/2);
		}
		else
		{
			m_Align = TextAlignment.Center;
			m_TextX = GameScreen.GetGUITextX((int)m_WinAxis.x);
		}

		if(btn == eButton.eClose)        m_PhaseNext = ePhase.eTouchClose;
		else if(btn == eButton.eNext)    m_PhaseNext = ePhase.eTouchNext;
		else if(btn == eButton.eYesNo)   m_PhaseNext = ePhase.eYesNo;
		else if(btn == eButton.eSelect2) m_PhaseNext = ePhase.eSelect2;
		else if(btn == eButton.eSelect3) m_PhaseNext = ePhase.eSelect3;
		else if(btn == eButton.eSelectSex) m_PhaseNext = ePhase.eSelectSex;
		else if(btn == eButton.eSelectReview) m_PhaseNext = ePhase.eSelectReview;

		// タイプ移行
		if(m_Typing && m_sd.m_MessSpeed > 0)
		{
			// TypingStart resets the character and name counters that NameFilter just set.
			TypingStart();
		}
		else
		{
			m_Text.guiText.text = m_Message;
			m_Phase = m_PhaseNext;
		}
	}

	/// <summary>
	/// With a nickname texture, each tag becomes full-width spaces whose position is recorded for
	/// DrawName, up to 5 tags; further tags stay as literal text. Without one, tags become a
	/// gendered name string.
	/// </summary>
	public void NameFilter()
	{
		m_NameCount = 0;
		for(int i=0; i<NAME_MAX; i++) m_Nickplate[i].m_IsName = false;
		m_NickName = GameSystem.Instance.GetNicknameTexture();
		if(m_NickName != null)
		{
			// A texture width of 30 gives ceil(2.68) = 3 spaces.
			int length = (int)(Mathf.Ceil(m_NickName.GetWidth()/WORD_SPACE_WIDTH));
			string space = string.Empty;
			for(int j = 0; j < length; j++) {
				space += "\u3000";
			}
			
			char[] spliter = "\n".ToCharArray();
			string[] lineStr = m_Message.Split(spliter);
			string message = string.Empty;
			int index = 0;
			for(int line = 0; line < lineStr.Length; line++) {
				do {
					index = lineStr[line].IndexOf("<UserName>");
					// Past NAME_MAX the loop exits by setting index to -1, which leaves the rest
					// of the tags in the line.
					if(index >= 0 && m_NameCount < NAME_MAX) {
						m_Nickplate[m_NameCount].m_IsName = true;
						// message already holds the earlier lines and their newlines, so this
						// offset indexes the final rebuilt message used by typing.
						m_Nickplate[m_NameCount].m_Count  = message.Length + index;
						m_Nickplate[m_NameCount].m_Word   = index;
						m_Nickplate[m_NameCount].m_Line   = line;
						lineStr[line] = lineStr[line].Substring(0, index) + space + lineStr[line].Substring(index + "<UserName>".Length);
						m_NameCount++;
					}
					else {
						index = -1;
					}
				} while(index >= 0);

				message += lineStr[line];
				// A newline is appended after every line, including the last, so the rebuilt
				// message ends with one.
				message += "\n";
			}
			m_Message = message;
		}
		else if(UserData.Instance.GetPlayerData().IsMale())
		{
			// This path fills no nickname slots, so nothing is drawn.
			m_Message = m_Message.Replace(
					"<UserName>", 
					GameMessage.Get(GameMessage.eID.eNameMaleCharacter));
		}
		else
		{
			m_Message = m_Message.Replace(
					"<UserName>", 
					GameMessage.Get(GameMessage.eID.eNameFemaleCharacter));
		}
	}

	/// <summary>
	/// Open and Next both clear m_AutoClose, so call this after them.
	/// </summary>
	public void SetCloseFrames(float frame)
	{
		m_CloseFrames = frame;
		m_AutoClose = true;
	}

	/// <summary>
	/// Hides the contents at once and then shrinks the frame over 2 frames; m_Result keeps its
	/// value for Result.
	/// </summary>
	public void Close()
	{
		MessageHide();
		m_Frame = 2;
		m_FrameCount = 0;
		m_Phase = ePhase.eOut;
	}

	/// <summary>
	/// Does no tag replacement; outside eWait the text is only refreshed when the phase writes it.
	/// </summary>
	public void ChangeMessage(string message)
	{
		m_Message = message;
	}

	/// <summary>
	/// With m_MessSpeed 4, m_Frame is 2, so one character is revealed every 2 units of Frame.delta.
	/// </summary>
	private void TypingStart()
	{
		m_log = string.Empty;
		m_Text.guiText.text = string.Empty;
		m_Frame = m_sd.m_MessSpeed/2f;
		m_FrameCount = 0;
		m_TextCount = 0;
		m_NameCount = 0;
		m_Phase = ePhase.eTypeing;
	}

	/// <summary>
	/// Resets m_IsNext too, so a closed window never reports a pending next.
	/// </summary>
	private void WinEnd()
	{
		for(int i=0; i<9; i++) m_Window[i].hidden = true;
		m_IsOpen = false;
		m_IsNext = false;
		m_Phase = ePhase.none;
	}

	private void ShowWindow()
	{
		for(int i=0; i<9; i++)
		{
			m_Window[i].hidden = false;
			spriteManager.MoveToFront(m_Window[i]);
		}
	}

	private void ShowCursor()
	{
		m_Cursor.hidden = false;
		spriteManager.MoveToFront(m_Cursor);
		// Places the cursor 4 units inside the bottom-right corner of the box.
		m_Cursor.clientTransform.position = new Vector3(m_WinAxis.x + m_WinWidth/2 - 4, m_WinAxis.y - m_WinHeight/2, WINDOW_POS_Z);
		m_Cursor.Transform();
		m_CurPush = false;
		m_CurCount = 0;
	}

	// カーソルアップデート用
	private void ShowUpdate()
	{
		// カーソル
		m_CurCount += Frame.delta;
		// The count wraps at 20, so the UV is 0 for counts 0-9.99 and 1 for 10-19.99, alternating
		// the cursor between pixel x 0 and 16 on row 40.
		if(m_CurCount > 20) m_CurCount -= 20;
		int cur = (int)(m_CurCount/10)%2;
		if(cur != m_CurUV)
		{
			m_CurUV = cur;
			m_Cursor.lowerLeftUV = spriteManager.PixelCoordToUVCoord(0 + m_CurUV*16, 40);
		}
	}

	/// <summary>
	/// With a width of 179 and a scale of 0.5, sx is 89 and px is 44.5, so the left corners sit at
	/// axis.x - 44.5 - 8.
	/// </summary>
	private void WindowSize(float scl)
	{
		float sx = (int)(m_WinWidth * scl);
		float sy = (int)(m_WinHeight * scl);

		// ポジション
		float px = sx/2;
		float py = sy/2;

		m_Window[0].clientTransform.position = new Vector3(m_WinAxis.x - px - m_Width/2, m_WinAxis.y + py + m_Height/2, WINDOW_POS_Z);
		m_Window[0].Transform();

		m_Window[1].SetSizeXY(sx, -m_Height);
		m_Window[1].clientTransform.position = new Vector3(m_WinAxis.x,  m_WinAxis.y + py + m_Height/2, WINDOW_POS_Z);
		m_Window[1].Transform();
		
		m_Window[2].clientTransform.position = new Vector3(m_WinAxis.x + px + m_Width/2, m_WinAxis.y + py + m_Height/2, WINDOW_POS_Z);
		m_Window[2].Transform();
		
		m_Window[3].SetSizeXY(m_Width, -sy);
		m_Window[3].clientTransform.position = new Vector3(m_WinAxis.x - px - m_Width/2, m_WinAxis.y, WINDOW_POS_Z);
		m_Window[3].Transform();
		
		m_Window[4].SetSizeXY(sx, -sy);
		m_Window[4].clientTransform.position = new Vector3(m_WinAxis.x, m_WinAxis.y, WINDOW_POS_Z);
		m_Window[4].Transform();
		
		m_Window[5].SetSizeXY(m_Width, -sy);
		m_Window[5].clientTransform.position = new Vector3(m_WinAxis.x + px + m_Width/2, m_WinAxis.y, WINDOW_POS_Z);
		m_Window[5].Transform();
		
		m_Window[6].clientTransform.position = new Vector3(m_WinAxis.x - px - m_Width/2, m_WinAxis.y - py - m_Height/2, WINDOW_POS_Z);
		m_Window[6].Transform();
		
		m_Window[7].SetSizeXY(sx, -m_Height);
		m_Window[7].clientTransform.position = new Vector3(m_WinAxis.x,  m_WinAxis.y - py - m_Height/2, WINDOW_POS_Z);
		m_Window[7].Transform();
		
		m_Window[8].clientTransform.position = new Vector3(m_WinAxis.x + px + m_Width/2, m_WinAxis.y - py - m_Height/2, WINDOW_POS_Z);
		m_Window[8].Transform();
	}

	private void ShowYesNoButton()
	{
		for(int i=0; i<=1; i++)
		{
			m_button[i].hidden = false;
			m_button[i].Up();
			// Button 0 is centred at axis.x - 40 and button 1 at axis.x + 40, just above the
			// bottom edge.
			m_button[i].position = new Vector3(m_WinAxis.x - 40 + i*80, m_WinAxis.y - m_WinHeight/2 - 5 + m_Height, WINDOW_POS_Z);
			m_button[i].MoveToFront();
		}
	}

	/// <summary>
	/// The loop returns on the first button released while pushed; index 0 maps to eYes and 1 to
	/// eNo.
	/// </summary>
	private eSelect YesNoPress()
	{
		GameSound gameSnd = GameSound.Instance;
		for(int i=0; i<=1; i++)
		{
			UITouch.Status sts = UITouch.Check(m_button[i].rect);
			if(sts == UITouch.Status.eDown)
			{
				m_button[i].Down();
			}
			else if(m_button[i].push && sts == UITouch.Status.eUp)
			{
				m_button[i].push = false;
				if(i == 0) gameSnd.NoteOnDecide();
				else       gameSnd.NoteOnCancel();
				return (eSelect)i;
			}
			else if(m_button[i].push && sts == UITouch.Status.eOut)
			{
				m_button[i].Up();
			}
		}
		return eSelect.eNone;
	}

	private void ShowSelectButton()
	{
		// Buttons are stacked upward from 8 units above the bottom edge, 32 apart, with cancel
		// (index 4) placed lowest.
		int y = (int)(m_WinAxis.y - m_WinHeight/2 + 8);
		for(int i=4; i>=2; i--)
		{
			if(m_Phase == ePhase.eSelect2 && i==3) continue;
			m_button[i].hidden = false;
			m_button[i].Up();
			m_button[i].position = new Vector3(m_WinAxis.x, y, WINDOW_POS_Z);
			m_button[i].MoveToFront();
			y += 32;
		}
	}

	private eSelect SelectPress()
	{
		GameSound gameSnd = GameSound.Instance;
		for(int i=4; i>=2; i--)
		{
			if(m_Phase == ePhase.eSelect2 && i==3) continue;
			UITouch.Status sts = UITouch.Check(m_button[i].rect);
			if(sts == UITouch.Status.eDown)
			{
				m_button[i].Down();
			}
			else if(m_button[i].push && sts == UITouch.Status.eUp)
			{
				m_button[i].push = false;
				if(i == 4) gameSnd.NoteOnCancel();
				else       gameSnd.NoteOnDecide();
				return (eSelect)i;
			}
			else if(m_button[i].push && sts == UITouch.Status.eOut)
			{
				m_button[i].Up();
			}
		}
		return eSelect.eNone;
	}

	/// <summary>
	/// The null checks cover the buttons that Start leaves uncreated without spriteManager2.
	/// </summary>
	private void MessageHide()
	{
		m_Cursor.hidden = true;
		for(int i=0; i<5; i++)
		{
		    if (m_button[i] != null)
		    {
		        m_button[i].hidden = true;
		    }
		}
		if(m_LaterButton != null) m_LaterButton.hidden = true;
		if(m_SelSexButton != null)
		{
		    for(int i=0; i<2; i++)
		    {
		        if (m_SelSexButton[i] != null)
		        {
		            m_SelSexButton[i].hidden = true;
		        }
		    }
		}
		m_Text.guiText.enabled = false;

		NicknameTexture nickName = GameSystem.Instance.GetNicknameTexture();
		if(nickName != null) nickName.RemoveNameTexture();
	}

	public eSelect Result
	{
		get { return m_Result;}
	}

	/// <summary>
	/// Converts the screen position to UI coordinates and reports a hit only where the current
	/// phase accepts input; during eIn, typing, eWait or eOut it returns false.
	/// </summary>
	public bool IsTouched(Vector2 touchPos)
	{
		if(m_IsOpen)
		{
			Vector2 pos = GameScreen.ScreenToUI(touchPos);
			if(m_Phase == ePhase.eTouchClose || m_Phase == ePhase.eTouchNext)
			{
				if(m_WindowRect.Contains(pos)) return true;
			}
			else if(m_Phase == ePhase.eYesNo)
			{
				for(int i=0; i<=1; i++)
				{
					if(m_button[i].rect.Contains(pos)) return true;
				}
			}
			else if(m_Phase == ePhase.eSelect2)
			{
				if(m_button[2].rect.Contains(pos)) return true;
				if(m_button[4].rect.Contains(pos)) return true;
			}
			else if(m_Phase == ePhase.eSelect3)
			{
				if(m_button[2].rect.Contains(pos)) return true;
				if(m_button[3].rect.Contains(pos)) return true;
				if(m_button[4].rect.Contains(pos)) return true;
			}
			else if(m_Phase == ePhase.eSelectSex)
			{
				for(int i=0; i<=1; i++)
				{
					if(m_button[i].rect.Contains(pos)) return true;
				}
			}
			else if(m_Phase == ePhase.eSelectReview)
			{
				if(m_button[0].rect.Contains(pos)) return true;
				if(m_button[1].rect.Contains(pos)) return true;
				if(m_button[4].rect.Contains(pos)) return true;
			}
		}

		return false;
	}

	private void ShowSelectSexButton()
	{
		for(int i=1; i>=0; i--)
		{
			m_SelSexButton[i].hidden = false;
			m_SelSexButton[i].Up();
			// Index 0 lands at axis.x - 55 and index 1 at axis.x + 55, on z -2.
			m_SelSexButton[i].position = new Vector3(m_WinAxis.x - 55 + i*110, m_WinAxis.y - m_WinHeight/2 - 5 + m_Height, -2);
			m_SelSexButton[i].MoveToFront();
		}
	}

	private eSelect SelectSexPress()
	{
		GameSound gameSnd = GameSound.Instance;
		for(int i=1; i>=0; i--)
		{
			UITouch.Status sts = UITouch.Check(m_SelSexButton[i].rect);
			if(sts == UITouch.Status.eDown)
			{
				m_SelSexButton[i].Down();
			}
			else if(m_SelSexButton[i].push && sts == UITouch.Status.eUp)
			{
				m_SelSexButton[i].push = false;
				gameSnd.NoteOnDecide();
				// Index 0 casts to eMale and 1 to eFemale.
				return (eSelect)i;
			}
			else if(m_SelSexButton[i].push && sts == UITouch.Status.eOut)
			{
				m_SelSexButton[i].Up();
			}
		}
		return eSelect.eNone;
	}

	private void ShowSelectReviewButton()
	{
		int y = (int)(m_WinAxis.y - m_WinHeight/2 + 8);
		// x starts at axis.x - 63, so the two buttons sit at -63 and 0 and the later button at
		// +63.
		int x = (int)(m_WinAxis.x) - 94 + 31;
		for(int i=0; i<=1; i++)
		{
			m_button[i].hidden = false;
			m_button[i].Up();
			m_button[i].position = new Vector3(x, y, WINDOW_POS_Z);
			m_button[i].MoveToFront();
			x += 63;
		}

		m_LaterButton.hidden = false;
		m_LaterButton.Up();
		m_LaterButton.position = new Vector3(x, y, WINDOW_POS_Z);
		m_LaterButton.MoveToFront();

	}

	private eSelect SelectReviewPress()
	{
		GameSound gameSnd = GameSound.Instance;
		for(int i=0; i<=1; i++)
		{
			UITouch.Status sts = UITouch.Check(m_button[i].rect);
			if(sts == UITouch.Status.eDown)
			{
				m_button[i].Down();
			}
			else if(m_button[i].push && sts == UITouch.Status.eUp)
			{
				m_button[i].push = false;
				if(i == 4) gameSnd.NoteOnCancel();
				else       gameSnd.NoteOnDecide();
				return (eSelect)i;
			}
			else if(m_button[i].push && sts == UITouch.Status.eOut)
			{
				m_button[i].Up();
			}
		}

		// The later button is checked only after both main buttons report no release, and a
		// release returns eLater.
		UITouch.Status sts2 = UITouch.Check(m_LaterButton.rect);
		if(sts2 == UITouch.Status.eDown)
		{
			m_LaterButton.Down();
		}
		else if(m_LaterButton.push && sts2 == UITouch.Status.eUp)
		{
			m_LaterButton.push = false;
			gameSnd.NoteOnDecide();
			return eSelect.eLater;
		}
		else if(m_LaterButton.push && sts2 == UITouch.Status.eOut)
		{
			m_LaterButton.Up();
		}

		return eSelect.eNone;
	}
}
