/*
 * Shows a saving message with a black shadow at the lower right, runs UserData.GameDataSave and
 * then fades the message out. Save starts eWait. After 15 units, Update clears the UserData saving
 * flag and starts eOut. eOut lowers both texts' alpha over another 15 units and then removes them.
 * Awake registers this component with GameSystem.
 */
using UnityEngine;

public class GameSave : MonoBehaviour {
	private enum ePhase {
		eWait,
		eOut,
		none,
	};

	private ePhase m_Phase;
	private DrawText m_Text;
	private DrawText m_TextShadow;
	private float m_Frame;
	private float m_FrameCount;
	private Color m_MainColor = new Color(0.5f,0.96f,1,1);
	private Color m_ShadowColor = Color.black;

	private void Awake() {
		GameSystem	gameSystem = GameSystem.Instance;
		gameSystem.SetGameSave( this );
		m_Phase = ePhase.none;
	}

	private void Update() {
		switch ( m_Phase ) {
		case ePhase.eWait:
			m_FrameCount += Frame.delta;
			if ( m_FrameCount >= m_Frame ) {
				m_FrameCount = 0;
				m_Frame = 15;
				m_Phase = ePhase.eOut;
				UserData userData = UserData.Instance;
				userData.SetIsSaving( false );
			}
			break;
		case ePhase.eOut:
			m_FrameCount += Frame.delta;
			if ( m_FrameCount >= m_Frame ) {
				m_Text.Remove();
				m_Text = null;
				m_TextShadow.Remove();
				m_TextShadow = null;
				m_Phase = ePhase.none;
			} else {
				// Five units into eOut, both texts have alpha 1 - 5/15, about 0.67.
				float alpha = 1f - ( m_FrameCount / m_Frame );
				Color col = new Color( m_MainColor.r, m_MainColor.g, m_MainColor.b, alpha );
				m_Text.SetColor( col );
				col = new Color( m_ShadowColor.r, m_ShadowColor.g, m_ShadowColor.b, alpha );
				m_TextShadow.SetColor( col );
			}
			break;
		}
	}

	public void Save() {
		GameMessage.eID id = GameMessage.eID.eNowSaving;
		Vector3 v = new Vector3( GameScreen.Width/2-10, -GameScreen.Height/2+52, 10 );
		// A save that repeats before the earlier message is removed reuses the existing pair, so
		// only one pair of texts ever exists.
		if ( m_Text == null ) {
			m_Text = new DrawText( v, GameMessage.Get( id ) );
			m_Text.SetColor( m_MainColor );
			// The shadow sits one unit right and one unit down, with z lowered by one so its
			// layering differs from the main text.
			v.x+=1;
			v.y-=1;
			v.z-=1;
			m_TextShadow = new DrawText( v, GameMessage.Get( id ) );
			m_TextShadow.SetColor( m_ShadowColor );
		} else {
			m_Text.SetPosition( v );
			m_Text.SetString( GameMessage.Get( id ) );
			v.x+=1;
			v.y-=1;
			v.z-=1;
			m_TextShadow.SetPosition( v );
			m_TextShadow.SetString( GameMessage.Get( id ) );
		}
		UserData userData = UserData.Instance;
		userData.GameDataSave();
		m_Text.SetAnchor( TextAnchor.UpperRight );
		m_TextShadow.SetAnchor( TextAnchor.UpperRight );
		m_FrameCount = 0;
		m_Frame = 15f;
		m_Phase = ePhase.eWait;
		// Set after GameDataSave returns, and cleared in Update when eWait ends 15 units later.
		userData.SetIsSaving( true );
	}
}
