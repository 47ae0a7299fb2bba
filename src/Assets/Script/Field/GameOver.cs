/*
 * Shows the game-over title and two buttons, fades them in and then waits for a tap.
 * GameOverScreen builds the sprites and starts eIn, so Start must already have found the sprite
 * manager. Update raises alpha over 15 units, then eMenu polls touches in Ctrl. Back calls
 * GameSystem.GameOverFadeOut and Continue calls FadeOutToLoad; both enter eOut, where Update does
 * nothing. Clear removes the sprites and sets IsComlete. Nothing advances while the UI pause is
 * set.
 */
using UnityEngine;


public class GameOver : MonoBehaviour
{		
		public enum ePhase
		{
			eIn	= 0,
			eMenu,
			eOut,
			none,
		}

		private ePhase m_Phase;

		private Sprite m_Gameover;
		private UIDeformButton m_BackButton;
		private UIDeformButton m_ContinueButton;

		private SpriteManager spriteManager;
		private float m_Frame;
		private float m_FrameCount;
		/// <summary>
		/// Set when UserData reports that no continue is available; the Continue button is then
		/// disabled and drawn at half alpha.
		/// </summary>
		private bool m_NoCont;
		private bool m_IsComp;

		private SndPlayer m_GameOverSE;			// ゲームオーバー


		// Use this for initialization
		private void Start ()
		{
			spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
			m_Phase = ePhase.none;
			GameSystem	gameSystem = GameSystem.Instance;
			gameSystem.SetGameOver( this.GetComponent<GameOver>() );
			m_GameOverSE = GameObject.Find( "GameCommon/FieldUI/SE/GameOver" ).GetComponent<SndPlayer>();
		}
	
		// Update is called once per frame
		private void Update ()
		{
			GameSystem	gameSyatem;
			gameSyatem = GameSystem.Instance;
			if ( gameSyatem.IsPaused( GameSystem.ePause.eUI ) ) {
				return;
			}

			switch ( m_Phase ) {
			case ePhase.eIn:
				m_FrameCount += Frame.delta;
				if ( m_FrameCount >= m_Frame ) {
					m_FrameCount = m_Frame;
					m_Phase = ePhase.eMenu;
				}
				// After 6 units, alpha is 6/15 = 0.4 for the title and Back, and 0.2 for Continue
				// when m_NoCont is set.
				float alpha = m_FrameCount / m_Frame;
				m_Gameover.alpha = m_BackButton.alpha = alpha;
				if ( m_NoCont ) {
					alpha *= 0.5f;
				}
				m_ContinueButton.alpha = alpha;
				break;
			case ePhase.eMenu:
				Ctrl();
				break;
			case ePhase.eOut:
				break;
			}
		}

		public void GameOverScreen() {
			m_Gameover = spriteManager.AddSpriteBB ( this.gameObject, 76 * 4, 14 * 4, 0, 96, 76 * 4, 14 * 4, false );
			m_Gameover.clientTransform.position = new Vector3( 0, 16, 0 );
			m_Gameover.Transform();

			m_BackButton = new UIDeformButton( spriteManager, gameObject, 160 );
			m_BackButton.AddText( 132, 24, 280, 176 );
			m_BackButton.position = new Vector3( 0, -110, 0 );
			
			m_ContinueButton = new UIDeformButton( spriteManager, gameObject, 160 );
			m_ContinueButton.AddText( 98, 16, 384, 137 );
			m_ContinueButton.offset = new Vector3( 0, -1, 0 );
			m_ContinueButton.position = new Vector3( 0, -70, 0 );

			if ( !UserData.Instance.IsContinue() ) {
				m_ContinueButton.enabled = false;
				m_NoCont = true;
			}

			m_Gameover.alpha = 0;
			m_BackButton.alpha = 0;
			m_ContinueButton.alpha = 0f;

			m_Frame = 15f;
			m_FrameCount = 0;
			m_Phase = ePhase.eIn;

			m_IsComp = false;

			if ( m_GameOverSE != null ) {
				m_GameOverSE.ReqPlay();
			}
		}

		public void Ctrl() {
			GameSound	gameSound = GameSound.Instance;
			UITouch.Status TouchStatus;
			// Each button acts on its own. An action needs eDown over the button and then eUp
			// while push is set, and eOut releases the button without acting.
			TouchStatus = UITouch.Check( m_BackButton.rect );
			if ( TouchStatus == UITouch.Status.eDown ) {
				m_BackButton.Down();
			} else if ( m_BackButton.push && TouchStatus == UITouch.Status.eUp ) {
				GameSystem	gameSyatem;
				gameSyatem = GameSystem.Instance;
				gameSyatem.GameOverFadeOut();
				m_Phase = ePhase.eOut;
				m_BackButton.Up();
				gameSound.NoteOnDecide();
			} else if ( m_BackButton.push && TouchStatus == UITouch.Status.eOut ) {
				m_BackButton.Up();
			}
			TouchStatus = UITouch.Check( m_ContinueButton.rect );
			if ( TouchStatus == UITouch.Status.eDown ) {
				m_ContinueButton.Down();
			} else if ( m_ContinueButton.push && TouchStatus == UITouch.Status.eUp ) {
				GameSystem	gameSyatem;
				gameSyatem = GameSystem.Instance;
				gameSyatem.FadeOutToLoad();
				m_Phase = ePhase.eOut;
				m_ContinueButton.Up();
				gameSound.NoteOnDecide();
			} else if ( m_ContinueButton.push && TouchStatus == UITouch.Status.eOut ) {
				m_ContinueButton.Up();
			}
		}

		public void Out() {
			m_Frame = 60f;
			m_FrameCount = 0;
			m_Phase = ePhase.eOut;
		}

		/// <summary>
		/// Removes the sprites made by GameOverScreen, so it must follow that call; IsComlete stays
		/// false until this runs.
		/// </summary>
		public void Clear() {
			spriteManager.RemoveSprite( m_Gameover );
			m_BackButton.Remove();
			m_ContinueButton.Remove();

			m_IsComp = true;
		}

		public bool IsComlete {
			get { return m_IsComp; }
		}
}
