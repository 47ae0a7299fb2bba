/*
 * Emits particles at an enemy symbol's position until that symbol stops being visible. Start
 * caches the emitter, turns emission off and registers with EffectManager; Activate binds a symbol
 * and starts emitting.
 */
using UnityEngine;

public class EnemyExplosionEffect : MonoBehaviour {

	private Transform m_ThisTransform;
	private ParticleEmitter m_PE;
	private EnemySymbol m_EneSym;

	// Use this for initialization
	void Start ()
	{
		m_ThisTransform = transform;
		m_PE = GetComponentInChildren<ParticleEmitter>();
		m_PE.emit = false;

		m_EneSym = null;

		EffectManager.Instance.SetEnemyExpolosion(this);
	}
	
	// Update is called once per frame
	void Update () {
		// With no symbol bound there is nothing to watch.
		if( m_EneSym == null ){
			return;
		}

		if( ! m_EneSym.IsVisible() ){
			Deactivate();
		}
	}

	public void Activate( EnemySymbol eneSym ){
		m_EneSym = eneSym;
		m_ThisTransform.position = m_EneSym.GetTransform().position;

		m_PE.emit = true;
	}

	public void Deactivate(){
		m_PE.emit = false;
		m_EneSym = null;
	}
}
