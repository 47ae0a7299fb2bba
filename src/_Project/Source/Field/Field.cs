/*
 * Drives a field scene's mesh renderers. Start sorts them into draw-order groups and collects
 * those whose object name contains "_scrl". Update fades every mesh's color alpha toward shown or
 * hidden, scrolls and pulses the "_scrl" meshes, and can wind the looping animation down to a
 * stop. Appear and Disabpear only set the fade target, and Update carries out the fade. Other
 * objects read the current color through GetFieldColor. Update does nothing while the world is
 * paused or the game is in battle mode.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Xml.Serialization;
using UnityEngine;


/**
 フィールド
*/
public class Field : MonoBehaviour
{
	/// <summary>
	/// Alpha change per unit of Frame.delta, so a full fade in or out spans 10 units of delta.
	/// </summary>
	private const float m_AlphaAnimSpd = 0.1f;

	private Animation m_Animation = null;

	//制御処理停止フラグ
	private bool m_bHalt;
	//背景アニメーションの制御演算比
	private float m_AnimCtrlSytem = 1.0f;

	// フィールド内のメッシュレンダリング用コンポーネントへのポインタ
	private MeshRenderer[] m_mrArray;
	private Renderer[] m_mrScrlArray;
	private ParticleRenderer m_PR;
	private ParticleEmitter m_PE;

	private bool m_bAppear;
	private Color m_MatColor = Color.white;

	private Vector2 m_TexOffset = Vector2.zero;
	private int m_ScrlCnt = 0;
	
	void Awake()
	{
		// Registers with GameSystem during Awake so other objects can reach the field through
		// GetField; OnDestroy clears the registration.
		GameSystem.InstanceAtAwake.SetField( this );
	}

	void OnDestroy()
	{
		GameSystem.Instance.SetField( null );
	}

	void Start()
	{
		GameSound.Instance.LoadFieldBGM();
		m_PR = GetComponentInChildren<ParticleRenderer>();
		m_PE = GetComponentInChildren<ParticleEmitter>();

		m_bAppear = true;

		// Uses two passes: the first counts "_scrl" objects so m_mrScrlArray can be sized exactly,
		// and the second fills it.
		int scrlCnt = 0;

		m_mrArray = GetComponentsInChildren<MeshRenderer>();
		foreach( MeshRenderer curMr in m_mrArray ) {
			if( curMr.gameObject.CompareTag( "FieldFloor" ) ) {
				// 床面は、背景の後に描画されるようにする
				Helper.SetRenderOrder( curMr, 1001 );
			} else if( curMr.gameObject.CompareTag( "FieldAlpha" ) ) {
				// 半透明のものは、半透明用の描画パスにて描画されるようにする
				Helper.SetRenderOrder( curMr, 1008 );
			} else {
				// それ以外は、フィールドモデルであるので、設定しておく
				Helper.SetRenderOrder( curMr, 1007 );
			}

			if( curMr.gameObject.ToString().Contains( "_scrl" ) == true ) {
				scrlCnt++;
			}
		}
		m_mrScrlArray = new MeshRenderer[scrlCnt];
		m_ScrlCnt = 0;
		foreach( MeshRenderer curMr in m_mrArray ){
			if( curMr.gameObject.ToString().Contains( "_scrl" ) == true ) {
				m_mrScrlArray[m_ScrlCnt] = curMr;
				m_ScrlCnt++;
			}
		}

		m_Animation = GetComponentInChildren<Animation>();
		if( m_Animation != null )
		{
			EventData svData = UserData.Instance.GetEventData();
			// On easy difficulty, for the object named "lv4bsrm2", once the eEpilog_Halt event is
			// completed, the animation is stopped instead of looped.
			if( (GameSystem.eDifficulty)GameSystem.Instance.GetDifficulty() == GameSystem.eDifficulty.eEASY && gameObject.name == "lv4bsrm2" && svData.IsCompleted( GameEventInfo.eID.eEpilog_Halt ) == true ) {
				m_Animation.Stop();
			} else {
				m_Animation.wrapMode = WrapMode.Loop;
				m_Animation.Play( "Take 001" );
			}
		}

		m_AnimCtrlSytem = 1.0f;

		m_bHalt = false;
	}

	void Update()
	{
		GameSystem gs = GameSystem.Instance;
		//Pause中は処理を行わない
		if( gs.IsPaused( GameSystem.ePause.eWorld ) == true || gs.GetMode() == GameSystem.eMode.eMode_Battle ) {
			return;
		}

		if( m_bAppear == false )
		{
			if( m_MatColor.a > 0 ) {
				m_MatColor.a -= m_AlphaAnimSpd * Frame.delta;
				if( m_MatColor.a <= 0 ) {
					// Rendering and the emitter are switched off only when the fade reaches zero.
					// Appear must switch them back on, because the fade-in branch only changes
					// color.
					Helper.EnableRender( m_mrArray, false );
					if( m_PE != null ) {
						Helper.EnableRender( m_PR, false );
						m_PE.enabled = false;
					}
					m_MatColor.a = 0.0f;
				} else {
					Helper.SetRenderColor( m_mrArray, m_MatColor );
				}
			}
		}
		else
		{
			if( m_MatColor.a < 1 ) {
				m_MatColor.a += m_AlphaAnimSpd * Frame.delta;
				m_MatColor.a = Mathf.Min( m_MatColor.a, 1.0f );
				Helper.SetRenderColor( m_mrArray, m_MatColor );
			}
		}

		if( m_ScrlCnt > 0 ) {
			Helper.SetTextureOffset( m_mrScrlArray, m_TexOffset );
			Color col = Color.white;
			col.a = m_MatColor.a;
			// Brightness is 0.8 + 0.1*(1+sin(12πy)), so it ranges from 0.8 to 1.0 and pulses six
			// times per scroll cycle. y advances 0.0025 per delta and wraps at 1, so one cycle
			// takes 400 units of delta.
			float add = m_AlphaAnimSpd * ( 1.0f + Mathf.Sin( m_TexOffset.y * 12.0f * Mathf.PI ) );
			col.r = col.g = col.b = 0.8f + add;
			Helper.SetRenderColor( m_mrScrlArray, col );
			m_TexOffset.y += Frame.delta * 0.0025f;
			if( m_TexOffset.y >= 1.0f ) {
				m_TexOffset.y -= 1.0f;
			}
		}

		//アニメーションを一時的に停止させるか
		if( m_Animation != null && m_bHalt == true )
		{
			// After HaltControlSystem, speed falls by 0.02 per delta from 1 and is clamped at 0
			// after 50 units of delta. The counter keeps falling, so IsHaltControlSystem turns
			// true at -1, 100 units after halting began.
			m_AnimCtrlSytem -= Frame.delta * 0.02f;

			float fTimeScale = m_AnimCtrlSytem;
			if( fTimeScale < 0f )
			{
				fTimeScale = 0f;
			}

			foreach (AnimationState state in m_Animation)
			{
				state.speed = fTimeScale;
			}
		}
	}

	public void Appear()
	{
		Helper.EnableRender( m_mrArray, true );
		if( m_PE != null ) {
			Helper.EnableRender( m_PR, true );
			m_PE.enabled = true;
		}
		m_bAppear = true;
	}

	public void Disabpear()
	{
		m_bAppear = false;
	}

	public bool IsAppeared()
	{
		return m_bAppear;
	}

	public bool IsAnimating()
	{
		bool bEnableRender = true;

		return m_bAppear ? m_MatColor.a < 1.0f : m_MatColor.a > 0f || m_mrArray[0].enabled == bEnableRender;
	}

	public Color GetFieldColor()
	{
		return m_MatColor;
	}

	//アニメーション一時停止
	public void HaltControlSystem()
	{
		m_bHalt = true;
	}

	//アニメーション一時停止
	public bool IsHaltControlSystem()
	{
		return m_AnimCtrlSytem <= -1f;
	}
}
