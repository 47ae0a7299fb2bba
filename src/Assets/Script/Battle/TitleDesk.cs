/*
 * Keeps this object covering the main camera's view. Each Update copies the camera's rotation,
 * then places and sizes the object on a plane 10 units beyond the near clip plane using
 * Helper.CalculateWorldPosOfScreen. After Deactivate, the renderer's alpha falls to zero over the
 * given time, and the renderer is then disabled.
 */
using UnityEngine;

public class TitleDesk : MonoBehaviour {
	Camera m_Camera;
	Transform m_ThisTransform;
	Renderer m_Renderer;
	float m_Time;
	float m_Frame;
	bool m_bActive = true;

	void Start() {
		m_ThisTransform = transform;
		m_Renderer = GetComponentInChildren<Renderer>();
		m_Camera = GameObject.Find( "MainCamera" ).camera;
	}

	void Update() {
		Transform CameraTransform = m_Camera.transform;
		Vector3 Position;
		Vector3 Scale = Vector3.forward;
		Helper.CalculateWorldPosOfScreen( out Position, out Scale.x, out Scale.y, m_Camera, m_Camera.transform, m_Camera.nearClipPlane + 10 );
		Vector3 Angle = Vector3.zero;
		Angle = CameraTransform.eulerAngles;
		m_ThisTransform.eulerAngles = Angle;
		m_ThisTransform.position = Position;
		m_ThisTransform.localScale = Scale;

		if ( m_bActive == false ) {
			m_Frame -= Frame.delta;
			if ( m_Frame < 0 ) {
				m_Frame = 0;
				Helper.EnableRender( m_Renderer, false );
			}
			Color C = Color.white;
			C.a = m_Frame / m_Time;
			Helper.SetRenderColor( m_Renderer, C );
		}
	}

	public void Deactivate( float time ) {
		m_bActive = false;
		m_Time = time;
		m_Frame = time;
	}

	/// <summary>
	/// m_Frame is zero until Deactivate runs, so this reports true before any fade has started.
	/// </summary>
	public bool IsDissapeared() {
		return ( m_Frame <= 0 );
	}

	public void Appear( bool bAppear ) {
		if ( bAppear == false ) {
			Helper.SetRenderColor( m_Renderer, Color.white * 0 );
		} else {
			Helper.SetRenderColor( m_Renderer, Color.white );
		}
	}

	/// <summary>
	/// Multiplies the scale that Update sets this frame; the next Update overwrites it, so the call
	/// has to be repeated every frame after Update.
	/// </summary>
	public void ApplyScaleAtLateUpdate( float scaleFactor ) {
		Vector3 localScale = m_ThisTransform.localScale;
		localScale.x *= scaleFactor;
		localScale.y *= scaleFactor;
		m_ThisTransform.localScale = localScale;
	}
}
