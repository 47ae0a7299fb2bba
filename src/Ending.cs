/*
 * Runs the ending as a per-frame state machine. It plays the epilogue event, closes the title book
 * and zooms out, fades into the ending music, scrolls a staff roll that a touch can fade out
 * early, then shows the result screen, saves if possible and returns to the title. Start
 * precomputes each staff line's running vertical offset and a scroll speed that spans the roll
 * over the music length. StaffRoll moves live text upward and spawns lines entering the window,
 * using a fixed ring of text slots. LateUpdate scales the book and desk in every mode except the
 * staff roll.
 */
using UnityEngine;

public class Ending : MonoBehaviour
{
	/// <summary>
	/// The scroll is sized to finish after this many seconds at Frame.GAME_FPS.
	/// </summary>
	private const int		MUSIC_TIME_SEC = 135;
	private const int		COMPANY_OFFS = 10;		// 会社名のオフセット
	private const int		DEPT_OFFS = 3;			// 所属名のオフセット
	private const int		BIG_POST_OFFS = 6;		// 大きな役職
	private const int		EXECTIVE_OFFS = 10;		// 役員(社長や総ACなど)のオフセット
	private const int		JOBTITLE_OFFS = 1;		// 役職名のオフセット
	private const int		NAME_OFFS = 1;
	private const int		CONT_NAME_OFFS = 1;		// 名前が連続表示の場合

	private enum eMode
	{
		eEpilogStart  = 0,
		eEpilog       = 1,
		eBookClose    = 2,
		eZoomOut      = 3,
		eStay         = 4,
		eEpilogBGMEndWait,
		eStaffRoll,
		eSkipWait,
		eResult,
		eSave,
		eFinish,
	};

	/// <summary>
	/// m_YOffs starts at zero and is filled in Start as a running sum of m_OffsToPrev.
	/// </summary>
	private class StaffLine
	{
		public enum eXtype{
			eCenter = 0,
			eJobTitle,
			eName,
		}

		public string	m_Name;		// 表示したい名前
		public eXtype	m_Xtype;	// x の表示を切り替えたいので
		public int		m_OffsToPrev;	// 前の行との余白
		public int		m_YOffs;		// 表示開始位置からのオフセット

		public StaffLine( string name, eXtype xType, int offsToPrev )
		{
			m_Name = name;
			m_Xtype = xType;
			m_OffsToPrev = offsToPrev;
			m_YOffs = 0;
		}
	}

	private SndPlayer m_Village;
	private SndPlayer m_Ending;

	/// <summary>
	/// Alpha for the staff-roll text; skipping lowers it to zero, which ends the roll.
	/// </summary>
	private float m_Alpha = 1;

	// スタッフロールで表示する列
	private StaffLine[] m_StaffArray = new StaffLine[]{
		new StaffLine( "------ Character Voice  ------",		StaffLine.eXtype.eCenter, 25 ),
		new StaffLine( "Taro Aoki",								StaffLine.eXtype.eCenter, NAME_OFFS ),
		new StaffLine( "Yui Hasegawa",							StaffLine.eXtype.eCenter, NAME_OFFS ),
		new StaffLine( "------   Tonal Works  ------",			StaffLine.eXtype.eCenter, COMPANY_OFFS ),
		new StaffLine( "Lead Sound Deisginer",					StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Ren Kobayashi",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Sound Deisginer",						StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Emi Nakano",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "------   Comet Forge  ------",			StaffLine.eXtype.eCenter, COMPANY_OFFS ),
		new StaffLine( "[ Program Section ]",					StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Lead Programmer",						StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Daichi Mori",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Battle AI Programmer",					StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Kenta Ogawa",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Web UI Programmer",						StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Sho Ikeda",								StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Additional Programmer",					StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Riku Sato",								StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Goro Endo",								StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "[ CG Section ]",						StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Lead CG Artist",						StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Haruki Tanaka",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "CG Modeller",							StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Aya Kimura",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Saki Okada",							StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "CG Animator",							StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Yuto Fujita (Kumonoya)",				StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Naoki Shimizu",							StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "UI Artist",								StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Kazuya Ueno",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "[ Game Design Section ]",				StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Game Designer",							StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Daichi Mori",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Haruki Tanaka",							StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "Level Designer",						StaffLine.eXtype.eJobTitle, JOBTITLE_OFFS ),
		new StaffLine( "Sota Murata",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "Daichi Mori",							StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "Haruki Tanaka",							StaffLine.eXtype.eName, CONT_NAME_OFFS ),
		new StaffLine( "[ Scenario Writer ]",					StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Ryo Hayashi",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "[ Project Manager ]",					StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Daichi Mori",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "[ Assistant Director ]",				StaffLine.eXtype.eCenter, DEPT_OFFS ),
		new StaffLine( "Haruki Tanaka",							StaffLine.eXtype.eName, NAME_OFFS ),
		new StaffLine( "[ Director/Producer ]",					StaffLine.eXtype.eCenter, EXECTIVE_OFFS ),
		new StaffLine( "Daichi Mori",							StaffLine.eXtype.eName, NAME_OFFS ),
	};

	private int m_DispStartOffsLine;	// 表示開始列
	private int m_CharaOneSize;			// １文字の大きさ
	private int m_RollUpLength;			// スクロールの長さ
	private int m_CheckedIndex;			// 確認済みの列のインデックス
	private int m_DrawTextIndex;		// 次に使う表示テキストのインデックス
	private float m_Current;			// 現在表示している列
	private float m_CheckStartPos;
	private float m_FrameRollLength;	// 1 フレームにすすめてよい量
	private bool m_bSkip;				// 演出スキップ

	private eMode m_Mode;
	/// <summary>
	/// Frames left to wait in eStay.
	/// </summary>
	private float m_StayFrame;

	private TitleBook m_TitleBook;
	private TitleDesk m_TitleDesk;


	/// <summary>
	/// Scale held before the zoom; during the zoom it eases down to 1.
	/// </summary>
	private float m_ScaleFactor = 1.6f;
	/// <summary>
	/// A value of -1 means the zoom has not started, so LateUpdate uses the full factor.
	/// </summary>
	private float m_ZoomOutTime = -1;
	private float m_ZoomOutFrame = -1;

	/// <summary>
	/// Ring of text slots; when the index wraps, the oldest slot is overwritten.
	/// </summary>
	private DrawText[] m_DrawText = new DrawText[50];

	void Start ()
	{
		m_Mode = eMode.eEpilogStart;
		m_TitleBook = GetComponentInChildren<TitleBook>();
		m_TitleBook.Open();
		m_TitleDesk = GetComponentInChildren<TitleDesk>();

		{
			GameObject go = GameObject.Find("BGM_Village");
			if( go ){
				m_Village = go.GetComponent<SndPlayer>();
			}
			
			go = GameObject.Find("BGM_Ending");
			if( go ){
				m_Ending = go.GetComponent<SndPlayer>();
			}
		}
		
		// Village music plays through the epilogue until eStay fades it out.
		m_Village.ReqPlay(0);
		
		GameSystem gs = GameSystem.Instance;
		
		gs.PauseOff();
		gs.GetFader().FadeIn(30);

		// スタッフロールの表示座標を整理しておく
		m_StaffArray[0].m_YOffs = m_StaffArray[0].m_OffsToPrev;
		for( int i = 1; i < m_StaffArray.Length; ++i ){
			// Example: heading 25, then a name adding 1 gives 26, then a company heading adding 10
			// gives 36.
			m_StaffArray[i].m_YOffs = m_StaffArray[i-1].m_YOffs + m_StaffArray[i].m_OffsToPrev;
		}

		for( int i = 1; i < m_DrawText.Length; ++i ){
			m_DrawText[i] = null;
		}

		m_Current = 0;
		m_CheckedIndex = 0;
		m_DrawTextIndex = 0;
		// Line height in pixels; a screen 640 high gives 32.
		m_CharaOneSize = GameScreen.Height / 20;
		m_DispStartOffsLine = 25;	// 25 列分下から表示する
		// The roll ends once m_Current has advanced past the last line plus one.
		m_RollUpLength = ( m_StaffArray[m_StaffArray.Length-1].m_YOffs + 1 ) * m_CharaOneSize; // 最後まで画面外になるまでの量
		// At Frame.delta 1 the roll takes MUSIC_TIME_SEC × GAME_FPS frames.
		m_FrameRollLength = (float)m_RollUpLength / (float)( MUSIC_TIME_SEC * Frame.GAME_FPS );
		m_bSkip = false;

		m_Alpha = 1;
	}
	
	private void Update()
	{
		GameSystem gs = GameSystem.Instance;

		switch( m_Mode ){
			
		case eMode.eEpilogStart:
			gs.GetUIStatusBar().Disappear();
			if( gs.GetFader().IsComplete ){
				// This flag selects both the epilogue event and the final-bout item.
				if( gs.GetFinalAnswerInSolyentTower() ){
					gs.StartEvent( GameEventInfo.eID.eEpilog_Halt );
					gs.SetFinalBoutItem( GameItem.eID.eSparkLvUpItem );
				} else {
					gs.StartEvent( GameEventInfo.eID.eEpilog_Work );
					gs.SetFinalBoutItem( GameItem.eID.eGoldenMass );
				}
				m_Mode = eMode.eEpilog;
			}
			break;

		case eMode.eEpilog:
			// Waits for the epilogue event to switch GameSystem into ending mode.
			if( gs.GetMode() == GameSystem.eMode.eMode_Ending ){

				// The zoom countdown starts now, so it also runs while the book is closing.
				m_ZoomOutTime = m_ZoomOutFrame = 90;
				m_TitleBook.Close();

				m_Mode = eMode.eBookClose;
			}
			break;
		case eMode.eBookClose:
			m_ZoomOutFrame -= Frame.delta;
			if( m_TitleBook.IsCompletedToClose() ){
				m_Mode = eMode.eZoomOut;
			}
			break;
		case eMode.eZoomOut:
			m_ZoomOutFrame -= Frame.delta;
			if( m_ZoomOutFrame < 0 ){
				// Clamping to zero makes the LateUpdate scale land exactly on 1.
				m_ZoomOutFrame = 0;
				m_StayFrame = 60;
				m_Mode = eMode.eStay;
			}
			break;
		
		case eMode.eStay:
			m_StayFrame -= Frame.delta;
			if( m_StayFrame < 0 ){
				gs.GetFader().FadeOut(60);
				m_Village.ReqStop(60);
				m_Mode = eMode.eEpilogBGMEndWait;
			}
			break;

		case eMode.eEpilogBGMEndWait:
			// The ending track starts only after the village track has stopped and the fade has
			// finished.
			if( !m_Village.IsPlaying() &&
				gs.GetFader().IsComplete ){

				m_Ending.ReqPlay();
				m_TitleBook.Halt();
				m_TitleDesk.Appear( false );
				m_Mode = eMode.eStaffRoll;
			}
			break;
				
		case eMode.eStaffRoll:
			// Only the first touch counts; it plays the decide sound and fades the music over 30
			// frames.
			if( !m_bSkip && InputTouch.Instance.IsAvailable(0) ){
				m_bSkip = true;
				GameSound.Instance.NoteOnDecide();
				m_Ending.ReqStop(30);
			}

			StaffRoll();

			 // The roll ends when scrolling is complete or the skip fade reaches zero.
			 if( m_Current >= m_RollUpLength ||
				 m_Alpha <= 0 ){
				for( int i = 0; i < m_DrawText.Length; ++i ){
					if( m_DrawText[i] != null ){
						m_DrawText[i].Remove();
						m_DrawText[i] = null;
					}
				}
				
				gs.GetUIStatusBar().Appear();
				gs.GetFader().Clear();
				gs.GetUIBattleResult().DrawResult();
				m_Mode = eMode.eResult;
			}
			break;

		case eMode.eSkipWait:
			if( gs.GetFader().IsComplete ){
				for( int i = 0; i < m_DrawText.Length; ++i ){
					if( m_DrawText[i] != null ){
						m_DrawText[i].Remove();
						m_DrawText[i] = null;
					}
				}

				gs.GetUIStatusBar().Appear();
				gs.GetFader().Clear();
				gs.GetUIBattleResult().DrawResult();
				m_Mode = eMode.eResult;
			}
			break;
		
		case eMode.eResult:
			if( gs.GetUIBattleResult().IsComlete ){
				GameSave gameSave = gs.GetGameSave();

				// Without a GameSave, the game goes straight back to the title.
				if( gameSave != null ){
					gameSave.Save();
					m_Mode = eMode.eSave;
				} else {
					gs.BackTitleScreen();
					m_Mode = eMode.eFinish;
				}
			}
			break;

		case eMode.eSave:
			// Stays until the save has finished before leaving.
			if( !UserData.Instance.IsSaving() ){
				gs.BackTitleScreen();
				m_Mode = eMode.eFinish;
			}
			break;

		case eMode.eFinish:
			break;
		}
	}
	
	private void LateUpdate()
	{
		// During the roll the book and desk keep their last scale.
		if( m_Mode == eMode.eStaffRoll ){ return; }

		float scale = m_ScaleFactor; 

		if( m_ZoomOutTime > 0 ){
			// Example: frame 45 of 90 gives 1.3.
			scale = Mathf.Lerp( 1, m_ScaleFactor, m_ZoomOutFrame / m_ZoomOutTime );
		}

		m_TitleBook.ApplyScaleAtLateUpdate( scale );
		m_TitleDesk.ApplyScaleAtLateUpdate( scale );
	}

	private void StaffRoll()
	{

		if( m_bSkip ){
			// Drops by 1/30 per unit of delta, so the fade takes 30 frames at delta 1.
			m_Alpha -= Frame.delta / 30;
		}

			// カメラのフレーム毎に進める量
			m_Current += m_FrameRollLength * Frame.delta;


			// 表示位置をフレーム毎に一行進める量
			for( int i = 0; i < m_DrawText.Length; ++i ){
				// Text moves at the same rate as m_Current, so existing and newly spawned lines
				// stay aligned.
				if( m_DrawText[i] != null ){

					Vector3 v = m_DrawText[i].GetPosition();
					v.y += m_FrameRollLength * Frame.delta;

					// A line is removed once it rises more than one line above half the screen
					// height.
					if( v.y > GameScreen.Height / 2f + m_CharaOneSize ){
						m_DrawText[i].Remove();
						m_DrawText[i] = null;
					} else {
						m_DrawText[i].SetPosition( v );
						m_DrawText[i].SetColor( new Color( 1,1,1, m_Alpha ));
					}
				}
			}

		{
			// どの列まで表示するか
			int endLine = ( (int)m_Current + m_CharaOneSize - 1 )/ m_CharaOneSize;

			// どの列に表示すればよいか
			int nextLine = endLine + m_DispStartOffsLine;

			// 表示済みの最終列以降から確認する
			int checkIdx = m_CheckedIndex;

			// 表示する予定になっている文字列の内、確認し始めた最初のインデックスから確認する
			while( m_CheckedIndex < m_StaffArray.Length ){
				// Offsets only grow, so the first line that is not yet due stops the loop.
				// checkIdx and m_CheckedIndex advance together. Due lines are those below endLine
				// (m_Current divided by line size, rounded up) plus 25.
				if( m_StaffArray[checkIdx].m_YOffs  < nextLine ){
					
					// A reused slot first drops whatever text it still holds.
					if( m_DrawText[m_DrawTextIndex] != null ){
						m_DrawText[m_DrawTextIndex].Remove();
						m_DrawText[m_DrawTextIndex] = null;
					}

					// の文字列を生成する列を求める
					float dispY = ( GameScreen.Height / 2f ) - (float)( m_StaffArray[checkIdx].m_YOffs - endLine ) * (float)m_CharaOneSize;
					// Job titles sit at x = −100; names and headings sit at x = 0, and only
					// headings are center-anchored.
					switch( m_StaffArray[checkIdx].m_Xtype ){
					case StaffLine.eXtype.eCenter:
						m_DrawText[m_DrawTextIndex] = new DrawText( new Vector3(0,dispY,0), m_StaffArray[checkIdx].m_Name );
						m_DrawText[m_DrawTextIndex].SetAnchor( TextAnchor.MiddleCenter );
						break;
					case StaffLine.eXtype.eJobTitle:
						m_DrawText[m_DrawTextIndex] = new DrawText( new Vector3(-100,dispY,0), m_StaffArray[checkIdx].m_Name );
						break;
					case StaffLine.eXtype.eName:
						m_DrawText[m_DrawTextIndex] = new DrawText( new Vector3(0,dispY,0), m_StaffArray[checkIdx].m_Name );
						break;
					}

					++m_DrawTextIndex;
					// Wraps back to 0 after the 50th slot.
					if( m_DrawTextIndex >= m_DrawText.Length ) {
						m_DrawTextIndex = 0;
					}

					++m_CheckedIndex;

				} else {
					// もう生成する余白がないよ
					break;
				}

				++checkIdx;
			}
		}
	}
}
