/*
 * Keeps a particle effect on the ground under the player while a recovery is active outside
 * battle. Start registers with EffectManager with emission off. Activate stores the player
 * transform, which Update then follows every frame, and Deactive clears it. A world pause disables
 * the emitter, while battle only stops emission and keeps the active flag, so emission resumes
 * after battle.
 */
using UnityEngine;

public class RecoveryEffect : MonoBehaviour {

	private Transform m_PlayerTransform;
	private bool m_bActive;
	private ParticleEmitter m_PM;
	
	private Transform m_ThisTransform;


	// Use this for initialization
	void Start () {
		m_ThisTransform = transform;
		m_PM = particleEmitter;
		m_PM.emit = false;

		m_bActive = false;

		EffectManager.Instance.SetRecovery(this);
	}
	
	// Update is called once per frame
	void Update () {

		GameSystem gs = GameSystem.Instance;

		if( gs.IsPaused( GameSystem.ePause.eWorld ) ){

			// Disabling the emitter rather than stopping emission; the active, non-battle branch
			// enables it again.
			m_PM.enabled = false;

		} else {
		
			if( m_bActive ){

				if( gs.IsBattleMode() ){
					
					m_PM.emit = false;

				} else {

					// Follows the player's x and z, but y is pinned at 0.01.
					Vector3 pos = new Vector3(
						m_PlayerTransform.position.x,
						0.01f,
						m_PlayerTransform.position.z );
					
					m_ThisTransform.position = pos;

					m_PM.emit = true;
					m_PM.enabled = true;
				}

			}
		}
	}

	void OnDestroy()
	{
		// Unregisters, so EffectManager drops this destroyed effect.
		EffectManager.Instance.SetRecovery( null );
	}

	public void Activate( Transform pl_tf )
	{
		m_PlayerTransform = pl_tf;
		m_bActive = true;
	}

	public void Deactive()
	{
		m_PlayerTransform = null;
		m_bActive = false;
		m_PM.emit = false;
	}
}
