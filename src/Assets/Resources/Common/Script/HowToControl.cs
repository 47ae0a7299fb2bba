/*
 * Shows a full-screen controls help overlay. Start builds ten hidden sprites from SpriteManager2
 * and registers this component with GameSystem. Open places and shows them and starts a short eIn
 * phase, which then moves to eTouchClose. In eTouchClose a press and release anywhere on screen,
 * once the minimum show time has passed, calls Close. Close starts eOut and a background fade, and
 * WinEnd hides the parts when eOut's count runs out.
 */
using UnityEngine;

public class HowToControl : MonoBehaviour
{
	public enum eButton
	{
		eClose,
		eNext,
	};
	
	enum ePhase
	{
		eIn,
		eTouchClose,
		eOut,
		/// <summary>
		/// Idle phase; Update handles no case for it.
		/// </summary>
		none,
	}

	enum eSpriteParts
	{
		Title,
		Move,
		Turn,
		Pad1,
		Pad2,
		Left,
		Right,
		Up,
		Bottom,
		LeftRight,

		Max,
	}

	/// <summary>
	/// Counted down with Time.deltaTime, so it is in seconds, while the eIn and eOut counts use
	/// Frame.delta.
	/// </summary>
	const float SHOW_FRAMES_MIN = 1.0f;
	const int SCENE_FADE_TIME = 10;
	const float WINDOW_POS_Z = -0.5f;

	ePhase m_Phase = ePhase.none;
	ePhase m_PhaseNext = ePhase.none;

	public Transform m_GUITextPrefab;

	Sprite[] m_Parts;
	SpriteManager spriteManager2;

	bool m_IsOpen = false;
	float m_Frame;
	float m_FrameCount;
	bool m_CurPush;

	/// <summary>
	/// Start overwrites every entry, so values set on this public field do not last.
	/// </summary>
	public Vector3[] m_Pos = new Vector3[(int)eSpriteParts.Max];

	/// <summary>
	/// Covers the whole screen centred on the origin, so a touch anywhere counts.
	/// </summary>
	Rect	m_WindowRect;
	float m_MinShowFrames;

	public bool IsOpen
	{
		get { return m_IsOpen; }
	}

	void Start()
	{		
		// Start needs this object; without it spriteManager2 stays null and the sprite calls below
		// fail.
		GameObject go2 = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
		if (null != go2) {
			spriteManager2 = go2.GetComponent<SpriteManager>();
		}

		m_Parts = new Sprite[(int)eSpriteParts.Max];
		m_Parts[(int)eSpriteParts.Title] = spriteManager2.AddSpriteBB(gameObject, 209, 26, 0, 216, 419, 53);
		m_Parts[(int)eSpriteParts.Move] = spriteManager2.AddSpriteBB(gameObject, 64, 26, 284, 162, 129, 53);
		m_Parts[(int)eSpriteParts.Turn] = spriteManager2.AddSpriteBB(gameObject, 54, 26, 402, 458, 109, 53);
		m_Parts[(int)eSpriteParts.Pad1] = spriteManager2.AddSpriteBB(gameObject, 79, 79, 242, 352, 159, 159);
		// Pad1 and Pad2 share one texture region, placed on the right and left.
		m_Parts[(int)eSpriteParts.Pad2] = spriteManager2.AddSpriteBB(gameObject, 79, 79, 242, 352, 159, 159);
		m_Parts[(int)eSpriteParts.Left] = spriteManager2.AddSpriteBB(gameObject, 60, 60, 0, 391, 120, 120);
		m_Parts[(int)eSpriteParts.Right] = spriteManager2.AddSpriteBB(gameObject, 60, 60, 121, 391, 120, 120);
		m_Parts[(int)eSpriteParts.Up] = spriteManager2.AddSpriteBB(gameObject, 60, 60, 0, 270, 120, 120);
		m_Parts[(int)eSpriteParts.Bottom] = spriteManager2.AddSpriteBB(gameObject, 60, 60, 121, 270, 120, 120);
		m_Parts[(int)eSpriteParts.LeftRight] = spriteManager2.AddSpriteBB(gameObject, 103, 40, 242, 270, 206, 81);

		m_Pos[(int)eSpriteParts.Title] = new Vector3(0.0f, 100.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Move] = new Vector3(-130.0f, 40.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Turn] = new Vector3(128.0f, 40.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Pad1]    = new Vector3(130.0f, -50.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Pad2]    = new Vector3(-130.0f, -50.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Left]   = new Vector3(-170.0f, -50.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Right]  = new Vector3(-90.0f, -50.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Up]     = new Vector3(-130.0f, -10.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.Bottom] = new Vector3(-130.0f, -90.0f, WINDOW_POS_Z);
		m_Pos[(int)eSpriteParts.LeftRight] = new Vector3(127.0f, 0.0f, WINDOW_POS_Z);

		for (int i = 0; i < m_Parts.Length; i++)
		{
			m_Parts[i].hidden = true;
		}

		m_WindowRect = new Rect( -GameScreen.Width/2, -GameScreen.Height/2, GameScreen.Width, GameScreen.Height);

		GameSystem gs = GameSystem.Instance;
		gs.SetHowToControl(GetComponent<HowToControl>());
	}

	void Update()
	{
		GameSystem gs = GameSystem.Instance;
		if (gs.IsPaused(GameSystem.ePause.eUI)) {
			return;
		}
		
		if (!m_IsOpen) {
			return;
		}

		// The window must stay open SHOW_FRAMES_MIN before a tap can close it.
		bool isMinTime = false;
		if (m_MinShowFrames > 0.0f) {
			m_MinShowFrames -= UnityEngine.Time.deltaTime;
		} else {
			isMinTime = true;
		}

		UITouch.Status st = UITouch.Check(m_WindowRect);
		switch (m_Phase) {
		case ePhase.eIn:
			m_FrameCount += Frame.delta;
			// After m_Frame units (3 from Open) it moves to m_PhaseNext and clears any press held
			// during the fade.
			if(m_FrameCount >= m_Frame) {
				m_Phase = m_PhaseNext;
				m_CurPush = false;
			}
			break;
		case ePhase.eTouchClose:
			// A close needs a down and then an up inside the rect; moving out or releasing too
			// early drops the press.
			if (st == UITouch.Status.eDown) {
				m_CurPush = true;
		    } else if (m_CurPush && st == UITouch.Status.eUp) {
				if (isMinTime) {
					Close();
				}
				m_CurPush = false;
			} else if (m_CurPush && st == UITouch.Status.eOut) {
				m_CurPush = false;
			}
			break;
		case ePhase.eOut:
			m_FrameCount += Frame.delta;
			if(m_FrameCount >= m_Frame) {
				WinEnd();
			}
			break;
		}
	}

	public void Open()
	{
		//FadeParameterを設定します
		m_Frame = 3.0f;
		m_FrameCount = 0;
		m_IsOpen = true;
		m_MinShowFrames = SHOW_FRAMES_MIN;
		m_Phase = ePhase.eIn;
		m_PhaseNext = ePhase.eTouchClose;

		ShowWindow();
	}

	public void Close()
	{
		m_Frame = 2.0f;
		m_FrameCount = 0.0f;
		m_Phase = ePhase.eOut;
		// Fades the background to black at 0.65 alpha over SCENE_FADE_TIME while the 2-unit eOut
		// runs.
		GameSystem.Instance.GetFaderBG().FadeIn(SCENE_FADE_TIME, new Color(0.0f, 0.0f, 0.0f, 0.65f));
	}

	void WinEnd()
	{
		m_IsOpen = false;
		m_Phase = ePhase.none;

		for (int i = 0; i < m_Parts.Length; i++)
		{
			m_Parts[i].hidden = true;
		}
	}

	void ShowWindow()
	{
		for (int i = 0; i < m_Parts.Length; i++)
		{
			m_Parts[i].hidden = false;
			m_Parts[i].clientTransform.position = m_Pos[i];
			// Applies the new clientTransform position to the sprite.
			m_Parts[i].Transform();
		}
	}
};
