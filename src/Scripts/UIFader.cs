/*
 * Animates the alpha of one full-screen sprite as a small state machine that FaderUpdate steps.
 * FadeIn, FadeOut, Flash, BlackOut and Clear only set a phase and clear m_Comp; later updates do
 * the drawing and set m_Comp once the phase is done. Time advances in Frame.deltaOrg units against
 * m_Frame.
 */
using UnityEngine;

public class UIFader {
	public GameObject		m_Go;
	public SpriteManager	m_Spm;
	public Sprite			m_Fade;
	public float			m_Frame;
    public float			m_FrameCount;

	public enum ePhase {
		eFadeIn,
		eFadeOut,
		eFlash,
		eStandby,

		eClear,
		none,
	}
	public ePhase			m_Phase;

	public bool				m_Comp;
	public float			m_Alpha;
	public Color			m_Color;

	public UIFader() {
		m_Phase = ePhase.none;
		m_Alpha = 1f;
		m_Comp = false;
	}
	
	public void FaderUpdate() {
		switch( m_Phase ) {
		  case ePhase.eFadeIn:
			if( m_Fade.hidden ) {
				ShowFade();
			}

			m_FrameCount += Frame.deltaOrg;
			// A length of 0 finishes on the first update, before any division takes place.
			if( m_FrameCount >= m_Frame ) {
				m_FrameCount  = m_Frame;
				m_Phase = ePhase.none;

				// The fade ends hidden without ever drawing alpha 0.
				m_Fade.hidden = true;

				m_Comp = true;
			} else {
				m_Alpha = 1f - m_FrameCount / m_Frame;
				FadeView();
			}
			break;
		  case ePhase.eFadeOut:
			if( m_Fade.hidden ) {
				ShowFade();
			}
			
			m_FrameCount += Frame.deltaOrg;
			if( m_FrameCount >= m_Frame ) {
				m_FrameCount = m_Frame;
				// FadeOut ends in eStandby, so the overlay stays drawn at full alpha.
				m_Phase = ePhase.eStandby;

				m_Comp = true;
		   	}
			m_Alpha = m_FrameCount / m_Frame;
			FadeView();
			break;
		  case ePhase.eStandby:
			if( m_Fade.hidden ) {
				ShowFade();
			}
            FadeView();
			break;
		  case ePhase.eClear:
			m_Phase = ePhase.none;

			m_Fade.hidden = true;

			m_Comp = true;
			break;
 		  case ePhase.eFlash:
			if( m_Fade.hidden ) {
				ShowFade();
			}
			
			m_FrameCount += Frame.deltaOrg;
			if( m_FrameCount >= m_Frame ) {
				m_FrameCount = m_Frame;
				m_Phase = ePhase.none;

				m_Fade.hidden = true;

				m_Comp = true;
		   	} else {
				// The alpha rises as a triangle from 0 to 1 at the midpoint and back down. With
				// m_Frame at 20, counts of 5, 10 and 15 give 0.5, 1 and 0.5.
				m_Alpha = (m_Frame/2f - Mathf.Abs(m_FrameCount - m_Frame/2f)) / (m_Frame/2f);
				FadeView();
			}
			break;
		}
	}

	private void ShowFade() {
		m_Fade.hidden = false;
	}

	private void FadeView() {
				
		// m_Alpha scales the alpha of the colour that was passed in.
		m_Fade.SetColor( new Color( m_Color.r, m_Color.g, m_Color.b, m_Color.a * m_Alpha ) );
	}
	
	public void BlackOut() {
		BlackOut( Color.black );
	}
	public void BlackOut( Color color ) {
        m_Alpha = 1f;
		m_Color = color;
		// The overlay shows at full alpha from the next update on.
		m_Phase = ePhase.eStandby;
		m_Comp = false;
	}

	public void FadeIn( int frame ) {
		FadeIn( frame, Color.black );
	}

	public void FadeIn( int frame, Color color ) {
		m_Color = color;
		m_Alpha = 1f;
		m_Frame = frame;
        m_FrameCount = 0;

		m_Phase = ePhase.eFadeIn;
		m_Comp = false;
	}

	public void FadeOut( int frame ) {
		FadeOut( frame, Color.black );
	}
	public void FadeOut( int frame, Color color ) {
		m_Color = color;
        m_Alpha = 0f;
		m_Frame = frame;
        m_FrameCount = 0;

		m_Phase = ePhase.eFadeOut;
        m_Comp = false;
    }
 
	public void Flash( int frame ) {
		Flash( frame, Color.black );
	}
	public void Flash( int frame, Color color ) {
		m_Color = color;
        m_Alpha = 0f;
		m_Frame = frame;
        m_FrameCount = 0;

		m_Phase = ePhase.eFlash;
        m_Comp = false;
    }
 
	public void Clear() {
		m_Phase = ePhase.eClear;
	}

	public bool IsComplete {
		get { return m_Comp; }
	}
}
