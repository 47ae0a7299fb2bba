/*
 * Runs a floating effect made of an aura mesh that turns toward the player and a core mesh that
 * spins and bobs. Both share a cycling color and an alpha that fades in after Appear and out after
 * Disappear. Start sorts the child renderers and hides them, and Update calls Deactive once alpha
 * reaches zero with no Appear pending.
 */
using UnityEngine;

public class E_Ball : MonoBehaviour {
	/// <summary>
	/// Phase step per Update at GameSpeed 1; 2π divided by π/60 gives a full color cycle every 120
	/// updates.
	/// </summary>
	private const float	m_EmissiveCycle = Mathf.PI / 60.0f;
	private const float m_InSpd = 1.0f / 30.0f;
	
    public  Color		m_Color = Color.white;

	private bool		m_bAppear;

	private float		m_Alpha;
	/// <summary>
	/// Fade-out rate per second of Frame.deltaSec. Disappear replaces it with 1/time, so
	/// Disappear(0.5f) empties full alpha in half a second.
	/// </summary>
	private float		m_OutSpd = 1.0f / 15.0f;

	private float		m_Emissive;

	private Transform	m_ThisTransform;
	private Transform	m_AuraTransform;
	private Transform	m_CoreTransform;

	private MeshRenderer	m_mrAura;
	private MeshRenderer	m_mrCore;
	
	private GameObject		m_GmObj;

	void Awake()
	{
		m_GmObj			= gameObject;
		m_ThisTransform	= transform;
		m_Emissive		= Helper.GetFRandom() * Mathf.PI;
		m_Alpha			= 0.0f;
	}

	void Start()
	{
		Vector3 rot		= m_ThisTransform.eulerAngles;
		rot.x = rot.z	= 0.0f;
		m_ThisTransform.eulerAngles = rot;

		MeshRenderer[] mrs		= GetComponentsInChildren <MeshRenderer> ();
		foreach ( MeshRenderer mr in mrs ) {
			// A renderer whose material name contains the aura material name becomes the aura, and
			// every other renderer becomes the core; if several match, the last one seen wins.
			if ( mr.material.ToString().Contains( "EneSymAuraMat" ) ) {
				Helper.SetRenderOrder( mr, 3001 );
				m_mrAura		= mr;
				m_AuraTransform	= m_mrAura.transform;
			}
			else {
				Helper.SetRenderOrder( mr, 3000 );
				m_mrCore		= mr;
				m_CoreTransform	= m_mrCore.transform;
			}
		}
		m_Color.a		= m_Alpha;
		SetColor( m_Color );

		Deactive();
	}

	void Update() {
		GameSystem gsys	= GameSystem.Instance;

		if ( IsExtinct() ) {
			Deactive();
			return;
		}

		if ( !m_bAppear ) {
			m_Alpha				= Mathf.Max( m_Alpha - m_OutSpd * Frame.deltaSec, 0.0f );
		}
		else {
			// Fade-in uses Frame.delta rather than deltaSec, so with a delta of 1 per update,
			// alpha goes from 0 to 1 in 30 updates.
			m_Alpha				= Mathf.Min( m_Alpha + m_InSpd * Frame.delta, 1.0f );
		}

		m_AuraTransform.LookAt( gsys.GetPlayer().GetTransform().position );
		m_AuraTransform.Rotate( Vector3.right * 90.0f );

		m_Emissive			= Mathf.Repeat( m_Emissive + m_EmissiveCycle * gsys.GameSpeed, Mathf.PI * 2 );
		float sin			= Mathf.Cos( m_Emissive ) * 0.5f + 0.5f;
		float cos			= Mathf.Sin( m_Emissive ) * 0.5f + 0.5f;
		Color col			= new Color();
		col.r				= sin;
		col.g				= cos;
		col.b				= 0.5f;
		col.a				= m_Alpha;
		m_Color				= col;
		SetColor( col );

		m_CoreTransform.Rotate( Vector3.up * 2.0f * gsys.GameSpeed + Vector3.right * 2.0f * gsys.GameSpeed );
		m_CoreTransform.position	= m_ThisTransform.TransformPoint( Vector3.up * Mathf.Cos( m_Emissive * 2.0f * gsys.GameSpeed ) * 0.05f );
	}

	public bool IsVisible()
	{
		return m_Alpha > 0.0f;
	}

	public bool IsExtinct()
	{
		return !IsVisible() && !m_bAppear;
	}

	public void SetColor( Color col )
	{
		m_mrAura.material.SetColor( "_Color", col );
		m_mrCore.material.SetColor( "_Color", col );
	}

	public void Appear()
	{
		// m_Alpha is not reset here, so the fade-in resumes from wherever the last fade-out
		// stopped.
		m_GmObj.active			= true;
		m_bAppear				= true;
		m_Color.a				= 0.0f;
		SetColor( m_Color );
		m_mrAura.enabled		= true;
		m_mrCore.enabled		= true;
	}

	public void Disappear( float time )
	{
		m_bAppear				= false;
		m_OutSpd				= 1.0f / time;
	}

	void Deactive()
	{
		m_bAppear = false;
		m_Color.a = 0.0f;
		SetColor( m_Color );
		m_mrAura.enabled		= false;
		m_mrCore.enabled		= false;
	}

	public void SetSize( float size )
	{
		m_ThisTransform.localScale	= new Vector3( size, size, size );
	}

	public Transform GetTransform()
	{
		return m_ThisTransform;
	}
}
