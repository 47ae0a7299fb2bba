/*
 * Hit area that follows the shield. Each frame the shield's UpdatePosRot passes in its span, and
 * this plate stretches its box collider to that width, copies the battle camera's rotation and
 * sits at the span's end. GetDamagePos picks a point along the same span for a given attack area.
 */
using UnityEngine;

public class DamagePlate : MonoBehaviour {

	//--------------------------
	// private関数.
	//--------------------------
	private void Awake()
	{
		GameSystem.InstanceAtAwake.SetDamagePlate( this );
	}

	private void OnDestroy()
	{
		GameSystem.Instance.SetDamagePlate( null );
	}

	void Start()
	{
		m_ThisTransform = transform;

		m_BoxCollider = GetComponent< BoxCollider >();

		// Deactivate parks the plate 500 units below the origin.
		Deactivate();
		m_bActive = false;
	}

	//--------------------------
	// public関数.
	//--------------------------
	public void UpdatePosRot( ShieldPlate shield, BattleCamera btlCam )
	{
		if ( !m_bActive ){
			return;
		}

		Vector3 startPos = shield.GetStartPos();
		Vector3 endPos = shield.GetEndPos();

		// The collider's width tracks the distance between the shield's start and end points every
		// frame.
		Vector3 size = m_BoxCollider.size;
		size.x = Vector3.Distance( startPos, endPos );
		m_BoxCollider.size = size;

		Transform btlCamTrfm = btlCam.GetTransform();
		m_ThisTransform.eulerAngles = btlCamTrfm.eulerAngles;
		m_ThisTransform.position = endPos;
	}

	public void Activate()
	{
		m_bActive = true;
	}

	public void Deactivate()
	{
		m_ThisTransform.position = Vector3.up * -500f;
		m_bActive = false;
	}

	public Vector3 GetDamagePos( eDamageArea area )
	{
		ShieldPlate shield = GameSystem.Instance.GetShieldPlate();
		Vector3 startPos = shield.GetStartPos();
		Vector3 endPos = shield.GetEndPos();

		float percent = 0f;
		if ( area == eDamageArea.Random ){
			// Random is resolved to a concrete area between LeftEnd and RightEnd before the
			// switch.
			area = (eDamageArea)Helper.GetIRandom( (int)eDamageArea.LeftEnd, (int)eDamageArea.RightEnd );
		}
		switch( area ){
		case eDamageArea.LeftEnd:	percent = 0.8f;		break;
		case eDamageArea.Left:		percent = 0.4f;		break;
		case eDamageArea.Center:	percent = 0f;		break;
		case eDamageArea.Right:		percent = -0.4f;	break;
		case eDamageArea.RightEnd:	percent = -0.8f;	break;
		}
		// After halving, the fractions passed to MathFunc.Lerp from endPos toward startPos are
		// 0.4, 0.2, 0, -0.2 and -0.4; LeftEnd gives 0.4, and Center gives 0, which is endPos
		// itself.
		percent /= 2f;
		Vector3 pos = MathFunc.Lerp( ref endPos, ref startPos, percent );
		return pos;
	}

	public Transform GetTransform(){ return m_ThisTransform; }
	public BoxCollider GetBoxCollider(){ return m_BoxCollider; }

	//--------------------------
	// ﾒﾝﾊﾞ変数.
	//--------------------------
	private BoxCollider m_BoxCollider;
	private Transform m_ThisTransform;
	private bool	  m_bActive;
}
