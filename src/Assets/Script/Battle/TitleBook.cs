/*
 * Drives a book model through timed steps that callers poll. StandUp eases it from the pose
 * captured in Start to a fixed pose. Open freezes the child animation clip near its start, and
 * Close lets that clip run on. Dissapear darkens every child renderer to black and then hides
 * them. Start must run before the other calls, because it caches the transform, renderers,
 * animation and base pose. Update advances the counters by Frame.delta, and the IsCompletedTo...
 * methods report when each counter reaches its end.
 */
using UnityEngine;

public class TitleBook : MonoBehaviour {
	Vector3 m_TgtPosition = new Vector3(-0.005976208f, 0.175f, 0.829085f );
	Quaternion m_TgtQuaternion = Quaternion.Euler( 0, -90, 90 );
	Renderer[] m_RendererArray;
	Transform m_ThisTransform;
	Animation m_ThisAnimation;
	Vector3 m_BasePosition;
	Quaternion m_BaseQuaternion;
	bool m_bStandUp;
	bool m_bDissapear;
	float m_StandTime;
	float m_StandFrame;
	float m_Time;
	float m_Frame;

	void Start() {
		m_ThisTransform = transform;
		m_bStandUp = false;
		m_bDissapear = false;
		m_RendererArray = GetComponentsInChildren<Renderer>();
		m_BasePosition = m_ThisTransform.position;
		m_BaseQuaternion = m_ThisTransform.rotation;
		m_ThisAnimation = GetComponentInChildren<Animation>();
		m_ThisAnimation.wrapMode = WrapMode.Once;
	}

	void Update() {
		if ( m_bStandUp ) {
			m_StandFrame += Frame.delta;
			if ( m_StandFrame > m_StandTime ) {
				m_StandFrame = m_StandTime;
			}
			// The fraction m_StandFrame / m_StandTime runs from 0 to 1 and is clamped above, so
			// the pose lands exactly on the target; with time 30, after 15 units the book is
			// halfway.
			m_ThisTransform.position = MathFunc.Lerp( ref m_BasePosition, ref m_TgtPosition, m_StandFrame / m_StandTime );
			m_ThisTransform.rotation = Quaternion.Slerp( m_BaseQuaternion, m_TgtQuaternion, m_StandFrame / m_StandTime );
		}
		if ( m_bDissapear ) {
			m_Frame -= Frame.delta;
			if ( m_Frame < 0 ) {
				m_Frame = 0;
				Helper.EnableRender( m_RendererArray, false );
			}
			Color C = Color.white;
			// Only the RGB channels fade, from white to black, and alpha is left at 1; with time
			// 20, after 5 units the colour is 0.75.
			C.r = C.g = C.b = m_Frame / m_Time;
			Helper.SetRenderColor( m_RendererArray, C );
		}
	}

	public void StandUp( float time ) {
		m_bStandUp = true;
		m_StandTime = time;
		m_StandFrame = 0;
	}

	public bool IsCompletedToStandUp() {
		// Both counters start at zero, so without this check 0 >= 0 would report completion before
		// StandUp was ever called.
		if ( m_bStandUp == false ) return false;
		return ( m_StandFrame >= m_StandTime );
	}

	public void Dissapear( float time ) {
		m_bDissapear = true;
		m_Time = time;
		m_Frame = time;
	}

	public bool IsCompletedToDissapear() {
		if ( m_bDissapear == false ) return false;
		return ( m_Frame <= 0 );
	}

	public void Open() {
		m_ThisAnimation.Play( "Take 001" );
		// Speed 0 holds every state at frame 2, so the book stays slightly open until Close sets
		// speed back to 1.
		foreach ( AnimationState state in m_ThisAnimation ) {
			state.time = Frame.FrameToSecond( 2 );
			state.speed = 0;
		}
	}

	public void Close() {
		foreach ( AnimationState state in m_ThisAnimation ) {
			state.speed = 1;
		}
	}

	public bool IsCompletedToClose() {
		return ( !m_ThisAnimation.IsPlaying( "Take 001" ) );
	}

	public void Halt() {
		Helper.SetRenderColor( m_RendererArray, Color.white * 0.0f );
	}

	public void ApplyScaleAtLateUpdate( float scaleFactor ) {
		Vector3 localScale = Vector3.one;
		localScale.x = scaleFactor;
		localScale.z = scaleFactor;
		m_ThisTransform.localScale = localScale;
	}
}
