/*
 * Places a follow camera behind the field player and pulls it in toward the character when scenery
 * blocks the view. Awake registers the camera with GameSystem and measures the horizontal length
 * of the default offset. Init must run before Update, because it caches the camera, GameObject and
 * transform that the other methods use, snaps to the player and places the camera once. Outside
 * battle, and while the player is not falling, Update calls UpdatePosAndRot every frame. That
 * method rotates by the player's direction plus an external yaw, raycasts for obstructions and
 * eases the stored proximity toward the free distance, which CalcNowCharaOffs reuses.
 */
using UnityEngine;

public class FieldCamera : MonoBehaviour
{
	/// <summary>
	/// Offset from the player at full distance, expressed in the camera's rotated frame. Its
	/// horizontal length is the base proximity: (0.4, 0, -1.3) gives about 1.36.
	/// </summary>
	private Vector3		m_CharaOffs       = new Vector3(0.4f, 1.8f, -1.3f);
	private float		m_BaseXZProximitiy;
	/// <summary>
	/// Smoothed horizontal distance. Dividing it by the base proximity gives the blend factor
	/// between the close and the far position.
	/// </summary>
	private float		m_XZProximity;
	private float		m_OffsetRotateForExternal = 0;

	/// <summary>
	/// Close-up target used as proximity falls toward zero: 1.5 above the player, with no rotation
	/// applied.
	/// </summary>
	private Vector3		m_ProxyCharaOffs  = new Vector3(0.0f, 1.5f, 0.0f);
	/// <summary>
	/// Multiplies the clamped distance before smoothing; 1 leaves it unchanged.
	/// </summary>
	private float		m_ProximityCoeffForExternal = 1f;

	private Transform	m_ThisTransform;
	private GameObject	m_ThisGO;
	private Camera		m_ThisCamera;

	public Vector3 GetCharaOffs() { return m_CharaOffs; }

	public void Activate()
	{
		m_ThisGO.active = true;
	}

	public void Deactivate()
	{
		m_ThisGO.active = false;
	}

	void Awake()
	{
		GameSystem.InstanceAtAwake.SetFieldCamera(this);

		Vector3 tmp = m_CharaOffs;
		// Zeroing y keeps only the horizontal reach, which becomes the maximum distance.
		tmp.y = 0.0f;
		m_BaseXZProximitiy = MathFunc.Magnitude( ref tmp );
		m_XZProximity = m_BaseXZProximitiy;
	}

	void OnDestroy()
	{
		GameSystem.Instance.SetFieldCamera(null);
	}

	void Update()
	{
		GameSystem gs = GameSystem.Instance;

		// In battle, or while the player falls, the camera keeps its last placement.
		if( !gs.IsBattleMode() ){

			PlayerAct player = gs.GetPlayer();
			
			if( player != null  &&
				player.GetOnFall() == null ){
				
				UpdatePosAndRot( player.GetTransform(), player.GetDirRot() );
			}
		}
	}
	
	public void Init()
	{
		m_ThisCamera = camera;
		m_ThisGO = gameObject;
		m_ThisTransform = transform;

		// Needs a player already registered with GameSystem.
		Transform pl_tf = GameSystem.Instance.GetPlayer().GetTransform();
		transform.position = pl_tf.position;
		transform.rotation = pl_tf.rotation;
		transform.forward = pl_tf.forward;
		transform.up = pl_tf.up;
		transform.right = pl_tf.right;
		
		// The direction passed is the camera's own Euler angles, just copied from the player.
		UpdatePosAndRot( pl_tf, m_ThisTransform.rotation.eulerAngles );
	}
	
	public void UpdatePosAndRot( Transform pl_tf, Vector3 dirRot )
	{	
		// Resetting to zero before Rotate stops rotations from piling up across frames; pitch is
		// negated, and yaw gets the external offset in degrees.
		m_ThisTransform.eulerAngles = Vector3.zero;
		m_ThisTransform.Rotate( -dirRot.x, dirRot.y + m_OffsetRotateForExternal, 0, Space.Self );

		Matrix4x4 m = Matrix4x4.identity;
		m.SetTRS( Vector3.zero, m_ThisTransform.rotation, Vector3.one );
		// Rotates the offset into world orientation, with zero translation and unit scale.
		Vector3 targetLocal = m.MultiplyPoint3x4( m_CharaOffs );

		Vector3 targetPosE = pl_tf.position + targetLocal;
		Vector3 targetPosC = pl_tf.position + m_ProxyCharaOffs;

		Vector3 start = pl_tf.position;
		Vector3 goal = targetPosE;
		goal.y += 0.1f;
		// Start is lifted to the goal's height plus 0.1, so the ray runs level and its length
		// equals the horizontal distance.
		start.y = goal.y;
		Vector3 dir = goal - start;
		float distance = MathFunc.Magnitude(ref dir);
		dir /= distance;

		RaycastHit hit;
		// Only the camera-to-field-object layer stops the ray; a hit shortens the distance to the
		// hit point.
		if( Physics.Raycast( start, dir, out hit, distance, GameLayer.GetMask( GameLayer.eLayerID.eLayer_CamToFieldObj ) ) )
		{
			Vector3 vec = hit.point - start;
			distance = MathFunc.Magnitude( ref vec );
		}

		distance = Mathf.Min( distance, m_BaseXZProximitiy );

		// Each call closes 0.5 × Frame.delta of the gap; at delta 1 that is half the gap per
		// frame.
		m_XZProximity = Mathf.Lerp( m_XZProximity, distance * m_ProximityCoeffForExternal, 0.5f * Frame.delta );

		// A ratio of 1 puts the camera at the full offset, 0 at the close target, and 0.5 halfway
		// between.
		m_ThisTransform.position = MathFunc.Lerp( ref targetPosC, ref targetPosE, m_XZProximity / m_BaseXZProximitiy );
	}

	public Transform GetTransform() { return m_ThisTransform; }
	public Camera GetCamera() { return m_ThisCamera; }

	public Vector3 GetProxyCharaOffs() { return m_ProxyCharaOffs; }
	public Vector3 CalcNowCharaOffs()
	{
		Vector3 now = Vector3.zero;
		// Uses the same ratio as UpdatePosAndRot, so the returned offset matches the position last
		// applied.
		now = MathFunc.Lerp( ref m_ProxyCharaOffs, ref m_CharaOffs, m_XZProximity / m_BaseXZProximitiy );

		return now;
	}

	/// <summary>
	/// Both values persist until the next call and are applied on every later UpdatePosAndRot.
	/// </summary>
	public void ExternalControl( float offsRot, float proximityCoeff )
	{
		m_OffsetRotateForExternal = offsRot;
		m_ProximityCoeffForExternal = proximityCoeff;
	}
}
