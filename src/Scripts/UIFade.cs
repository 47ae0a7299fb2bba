/*
 * Owns a list of UIFader overlays and updates them each frame. Start registers the component with
 * GameSystem. AddFader builds each overlay from the m_Pre prefab at depth z, with its own
 * SpriteManager and a black sprite two pixels larger than the screen. Fades freeze while the UI is
 * paused or user data is saving.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFade : MonoBehaviour {

    public GameObject m_Pre;

	List<UIFader>		m_Fader = new List<UIFader>();

	// Use this for initialization
	void Start () {
		GameSystem sys = GameSystem.Instance;
		sys.SetFader( this.GetComponent<UIFade>() );
    }
	
	public UIFader AddFader( float z ) {
		UIFader				fader = new UIFader();
		fader.m_Go = (GameObject)Object.Instantiate( m_Pre, new Vector3( 0, 0, z ), Quaternion.identity );
        fader.m_Go.transform.parent = transform;
		fader.m_Spm = fader.m_Go.GetComponent<SpriteManager>(); 
		fader.m_Fade = fader.m_Spm.AddSpriteBB( fader.m_Go,
											GameScreen.Width+2, GameScreen.Height+2, 0, 0, 2, 2, false );
		fader.m_Fade.SetColor( Color.black );
		m_Fader.Add( fader );

		return fader;
	}

	// Update is called once per frame
	void Update () {
		GameSystem				sys = GameSystem.Instance;
		if( sys.IsPaused( GameSystem.ePause.eUI ) ) {
			return;
		}
		if( UserData.Instance.IsSaving() ) {
			return;
		}
		foreach( UIFader fader in m_Fader ) {
			fader.FaderUpdate();
		}
	}

	public void Destroy( UIFader fader ) {
		Helper.DestroyAll( fader.m_Go );
		// The fader must have come from this component's AddFader; otherwise IndexOf returns -1
		// and RemoveAt throws.
		int			ind = m_Fader.IndexOf( fader );
		m_Fader.RemoveAt( ind );
	}
}
