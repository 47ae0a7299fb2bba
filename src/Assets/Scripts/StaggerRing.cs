/*
 * Ring effect that, once activated on a transform, spins about its Y axis and stays at an offset
 * in that transform's local space each frame until deactivated.
 */
using UnityEngine;

public class StaggerRing : MonoBehaviour {

	//-------------------
	//-- メンバ変数.
	//-------------------
	private Transform m_ThisTransform;
	private Transform m_StgRingTransform;
	private Renderer  m_Renderer;
	private bool	  m_bActivate;

	private Vector3   m_vOffs = new Vector3( 0f, 0.0f, 0f ); // 0f だとキャラ中心位置だからOffsを加算しない
	/// <summary>
	/// Euler degrees added on every Update, so the spin rate follows the frame rate.
	/// </summary>
	private Vector3   ROTATION_VSPEED = new Vector3( 0f, 7.5f, 0f );

	//=====================
	//	メンバ関数.
	//=====================
	private void Awake()
	{
		GameSystem.InstanceAtAwake.SetStaggerRing( this );
	}

	void Start()
	{
		m_ThisTransform = transform;
		m_Renderer = GetComponentInChildren< Renderer >();

		m_ThisTransform.rotation = Quaternion.identity;
		Helper.EnableRender( m_Renderer, false );
	}

	void Update()
	{
		if ( !m_bActivate ) {
			return;
		}

		if ( m_StgRingTransform != null ) {
			m_ThisTransform.Rotate( ROTATION_VSPEED );
			// TransformPoint applies the target's position, rotation and scale to the offset.
			m_ThisTransform.position = m_StgRingTransform.TransformPoint( m_vOffs );
		}
	}

	public bool IsActive()
	{
		return m_bActivate;
	}

	public void Activate( Transform trfm, Vector3 vOffs )
	{
		m_StgRingTransform = trfm;
		m_vOffs = vOffs;
		// The rotation is reset so each activation starts its spin from the same orientation.
		m_ThisTransform.rotation = Quaternion.identity;
		m_ThisTransform.position = m_StgRingTransform.TransformPoint( m_vOffs );

		Helper.EnableRender( m_Renderer, true );

		m_bActivate = true;
	}

	public void Deactivate()
	{
		Helper.EnableRender( m_Renderer, false );

		m_StgRingTransform = null;

		m_bActivate = false;
	}
}
