/*
 * Drives the battle camera through three game modes: while entering battle it eases from the field
 * camera's offset beside the player toward the proxy offset, during battle it turns toward the
 * battle enemy and plays a decaying shake, and while leaving battle it runs the same offset blend
 * backwards. Activate copies the field camera's pose and captures the starting offset. StartIn and
 * StartOut arm the counter-driven blend, and Shake seeds the swing that CalcShake keeps
 * re-targeting. m_AnimCounter is shared by both blends: it runs from 0 up to m_AnimFrame on the
 * way in and back down to 0 on the way out.
 */
using UnityEngine;

public class BattleCamera : MonoBehaviour {

	//-------------------
	//-- 定数.
	//-------------------
	private const float m_YrotFollowSpd = 0.2f;	// 0.2
	private const float m_XrotFollowSpd = 0.05f; // 0.05;
	private const float m_AnimFrame = 30f;	// 30フレームで映像切り替え

	//-------------------
	//-- 変数.
	//-------------------
	private Transform	m_ThisTransform;
	private Camera		m_ThisCamera;
	private GameObject	m_ThisGO;

	private bool		m_bAnimate;
	private float		m_AnimCounter;
	private Vector3		m_NowCharaOffs = Vector3.zero;

	//-------------------
	//-- メンバ関数.
	//-------------------
	private void Awake()
	{
		// Registers with GameSystem so other components can reach this camera; OnDestroy clears
		// the registration.
		GameSystem.InstanceAtAwake.SetBattleCamera( this );
	}

	private void OnDestroy()
	{
		GameSystem.Instance.SetBattleCamera( null );
	}
	
	private void Start()
	{
		m_bAnimate = false;

		m_ThisGO = gameObject;
		m_ThisTransform = transform;
		m_ThisCamera = camera;
		// The camera starts hidden until Activate enables its GameObject.
		Deactivate();
	}

	private void LateUpdate()
	{
		GameSystem gameSys = GameSystem.Instance;
		PlayerAct pa = gameSys.GetPlayer();

		switch( gameSys.GetMode() ) {
		case GameSystem.eMode.eMode_FieldToBattle:	//	フィールド→戦闘ﾓｰﾄﾞ遷移中.
			// Enemy tracking takes over only when the entry blend has finished and a battle enemy
			// exists; until then the camera copies the player's facing, with the pitch negated.
			if ( IsCompletedToBeIn() && gameSys.GetBattleEnemy() != null ) {
				UpdateToLookAt();
			} else {
				m_ThisTransform.eulerAngles = Vector3.zero;
				m_ThisTransform.Rotate( -pa.GetDirRot().x, pa.GetDirRot().y,
										0f, Space.Self );

				Vector3 nowCharaOffs = m_NowCharaOffs;	// 前回の座標

				if ( m_bAnimate ) {
					if ( IsCompletedToBeIn() == false ) {
						// The counter advances by Frame.delta and is capped at m_AnimFrame; at 15
						// of 30 the offset is halfway between the captured offset and the field
						// camera's proxy offset. m_NowCharaOffs is not written here, so every
						// frame blends from the offset captured in Activate.
						m_AnimCounter += Frame.delta;
						if ( m_AnimCounter >= m_AnimFrame ) {
							m_AnimCounter = m_AnimFrame;
							nowCharaOffs = gameSys.GetFieldCamera().GetProxyCharaOffs();
							m_bAnimate = false;

						} else {
							nowCharaOffs = Vector3.Lerp( m_NowCharaOffs, gameSys.GetFieldCamera().GetProxyCharaOffs(), m_AnimCounter / m_AnimFrame );
						}
					}
				} else {
					// When not animating, a finished entry holds the proxy offset, and an entry
					// that has not started keeps the captured offset.
					if ( IsCompletedToBeIn() ) {
						nowCharaOffs = gameSys.GetFieldCamera().GetProxyCharaOffs();
					}
				}

				// The offset is in camera space, so it is rotated by the current camera rotation
				// before it is added to the player's position.
				Matrix4x4 charaRot = Matrix4x4.identity;
				charaRot.SetTRS( Vector3.zero, m_ThisTransform.rotation, Vector3.one );
				nowCharaOffs = charaRot.MultiplyPoint3x4( nowCharaOffs );

				m_ThisTransform.position = pa.GetTransform().position + nowCharaOffs;
			}
			break;
		case GameSystem.eMode.eMode_Battle: {	//	戦闘モード.
			UpdateToLookAt();

			// m_ShakeTimeCnt starts at 999, so nothing shakes until Shake resets it to 0; the
			// shake then runs for m_ShakeTime seconds.
			if ( m_ShakeTimeCnt < m_ShakeTime ) {
				m_ShakeTimeCnt += Frame.deltaSec;
				// scrol is the fractional part of elapsed time times m_ShakeSpeed, so at 35 it
				// wraps 35 times a second; a wrap (a value smaller than last frame's) picks the
				// next swing target.
				float scrol = m_ShakeTimeCnt * m_ShakeSpeed;

				scrol -= (int)scrol;
				if ( scrol < m_SwingOld ){
					CalcShake();
				}
				m_SwingOld = scrol;

				Vector3 pos = MathFunc.Lerp( ref m_ShakePosPrev, ref m_ShakePos, scrol );
				// The decay weight falls from 1 at the start to 0 at m_ShakeTime; halfway through
				// (0.15 s of 0.3 s) it is 1 - sin(π/4) ≈ 0.29. The next line blends m_TargetPos
				// and the swing position by this weight.
				float rate = Mathf.Max( 1f - Mathf.Sin( Mathf.PI / 2f * (m_ShakeTimeCnt/m_ShakeTime) ), 0f );
				pos = MathFunc.Lerp( ref m_TargetPos, ref pos, rate );
				m_ThisTransform.position = pos;
			}
					}break;
		case GameSystem.eMode.eMode_BattleToField: {	//	戦闘→フィールドモード遷移.
			
			// Slerpで戻す.
			Quaternion source = Quaternion.Euler( -pa.GetDirRot().x, pa.GetDirRot().y, 0f );
			// Rotation is interpolated between the player's facing and the current camera
			// rotation, with weight 0.5 × Frame.delta.
			m_ThisTransform.rotation = Quaternion.Slerp( source, m_ThisTransform.rotation, 0.5f * Frame.delta );

			Vector3 nowCharaOffs = m_NowCharaOffs;	// 前回の座標

			// The counter runs back toward 0 from wherever the entry left it; at 0 the blend stops
			// and m_NowCharaOffs is used unchanged.
			if ( m_bAnimate && IsCompletedToBeOut() == false ) {
				m_AnimCounter -= Frame.delta;
				if ( m_AnimCounter <= 0f ) {
					m_AnimCounter = 0f;
					m_bAnimate = false;

				} else {
					nowCharaOffs = Vector3.Lerp( m_NowCharaOffs, gameSys.GetFieldCamera().GetProxyCharaOffs(), m_AnimCounter / m_AnimFrame );
				}
			}

			Matrix4x4 charaRot = Matrix4x4.identity;
			charaRot.SetTRS( Vector3.zero, m_ThisTransform.rotation, Vector3.one );
			nowCharaOffs = charaRot.MultiplyPoint3x4( nowCharaOffs );

			m_ThisTransform.position = pa.GetTransform().position + nowCharaOffs;
			}break;
		}
	}

	/// <summary>
	/// Turns the camera part of the way toward the battle enemy's look-at point on each call;
	/// GetBattleEnemy must return non-null.
	/// </summary>
	private void UpdateToLookAt() {
		GameSystem gameSys = GameSystem.Instance;

		Vector3 forward = m_ThisTransform.forward;
		Vector3 right = m_ThisTransform.right;
		Vector3 up = m_ThisTransform.up;

		Vector3 toTarget = gameSys.GetBattleEnemy().GetLookAtPos() - m_ThisTransform.position;
		Vector3 toTargetHorz = Vector3.zero;
		toTargetHorz.x = toTarget.x;
		toTargetHorz.z = toTarget.z;
		toTarget = MathFunc.Normalize( ref toTarget );

		Vector2 toTargetHorz2D = Vector2.zero;
		toTargetHorz2D.x = toTarget.x;
		toTargetHorz2D.y = toTarget.z;
		float magToTargetHorz2D = MathFunc.Magnitude( ref toTargetHorz2D );
		toTargetHorz2D /= magToTargetHorz2D;

		Vector2 forward2D = Vector2.zero;
		forward2D.x = forward.x;
		forward2D.y = forward.z;
		float magToForward2D = MathFunc.Magnitude( ref forward2D );
		forward2D /= magToForward2D;
		
		// This is the unsigned horizontal angle between the camera's forward and the target
		// direction; its sign comes from which side of the camera's right axis the target lies on.
		float yAngle = MathFunc.AngleDegFast( ref toTargetHorz2D, ref forward2D );
		yAngle = MathFunc.Dot( ref right, ref toTarget ) > 0f ? yAngle : -yAngle;

		float targetDistHorz = MathFunc.Magnitude( ref toTargetHorz );


		// Dead zone in degrees: yaw errors inside it are ignored. Beyond 8 units it is 40. Between
		// 2.5 and 8 it is Lerp(0, 40, (d - 3.5) / 4.5), which clamps to 0 below 3.5; for example,
		// d = 5.75 gives 20. Bosses get no dead zone.
		float yAngFree = 0f;
		if ( targetDistHorz > 8f ) {
			yAngFree = 40f;
		} else if ( targetDistHorz > 2.5f ) {
			yAngFree = Mathf.Lerp( 0f, 40f, (targetDistHorz-3.5f) / 4.5f );
		}
		if ( GameEnemyInfo.IsBoss( GameSystem.Instance.GetBtlEnemyDesc().GetEnemyType() ) ) {
			yAngFree = 0f;
		}

		// Only the part of the yaw error beyond the dead zone is kept; for example, 50 with a dead
		// zone of 40 leaves 10.
		if ( yAngle > 0f ) {
			yAngle = yAngle > yAngFree ? yAngle - yAngFree : 0f;
		} else {
			yAngle = yAngle < -yAngFree ? yAngle + yAngFree : 0f;
		}
		
		
		// Projects the target direction onto the camera's forward-up plane to isolate the pitch
		// error. The error is negated when the target is above, because a positive Euler x pitches
		// the camera down.
		Vector3 right2Up = MathFunc.Dot( ref forward, ref toTarget ) * forward;
		Vector3 up2Up = MathFunc.Dot( ref up, ref toTarget ) * up;
		Vector3 toUp = right2Up + up2Up;
		toUp = MathFunc.Normalize( ref toUp );
		float xAngle = MathFunc.AngleDeg( ref toUp, ref forward );
		xAngle = MathFunc.Dot( ref up, ref toTarget ) > 0f ? -xAngle : xAngle;

		Vector3 eulerAngles = m_ThisTransform.eulerAngles;
		eulerAngles.x += xAngle * ( gameSys.GetBattleEnemy().IsDead() ? 1f : m_XrotFollowSpd );
		eulerAngles.y += yAngle * m_YrotFollowSpd;
		m_ThisTransform.eulerAngles = eulerAngles;
	}

	/// <summary>
	/// Copies the field camera's pose so the battle view starts exactly where the field view ended,
	/// captures the starting offset for the entry blend and resets the counter.
	/// </summary>
	public void Activate()
	{
		// 戦闘開始時のｶﾒﾗ座標をﾌｨｰﾙﾄﾞ最終値に合わせて上げたいんで.
		GameSystem gameSys = GameSystem.Instance;
		FieldCamera fieldCam = gameSys.GetFieldCamera();
		Transform fieldCamTrfm = fieldCam.GetTransform();
		m_ThisTransform.position = fieldCamTrfm.position;
		m_ThisTransform.rotation = fieldCamTrfm.rotation;

		m_ThisTransform.forward = fieldCamTrfm.forward;
		m_ThisTransform.up = fieldCamTrfm.up;
		m_ThisTransform.right = fieldCamTrfm.right;

		m_NowCharaOffs = fieldCam.CalcNowCharaOffs();
		m_AnimCounter = 0f;

		m_ThisGO.active = true;
	}

	public void Deactivate()
	{
		m_ThisGO.active = false;
	}

	//--------------------------
	// シェイク
	//--------------------------
	protected void CalcShake() {
		// Picks a new angle between 0.8π and 1.2π past the previous one, so each swing roughly
		// reverses; from 0, for example, it lands between 0.8π and 1.2π.
		float rad = Helper.GetFRandom( m_ShakeRad + Mathf.PI * 0.8f, m_ShakeRad + Mathf.PI * 1.2f );
		m_ShakePos = new Vector3( Mathf.Cos( rad ), Mathf.Sin( rad ), 0f );

		Quaternion cameraQtn = Quaternion.AngleAxis( m_ThisTransform.eulerAngles.y, Vector3.up );
		// The swing lies in the camera's vertical plane, turned by the camera's yaw only, scaled
		// by the amplitude and centred on m_TargetPos; each new swing starts from the current
		// position.
		m_ShakePos = cameraQtn * m_ShakePos * m_ShakeAmplitude;
		m_ShakePos += m_TargetPos;

		m_ShakePosPrev = m_ThisTransform.position;

		if ( rad > ( Mathf.PI*2f ) ) {
			rad -= ( Mathf.PI*2f );
		}
		m_ShakeRad = rad;
	}

	/// <summary>
	/// Starts a shake in which rate picks the amplitude between the min and the max; for example,
	/// 0.5 gives 0.35. The swings are centred on m_TargetPos, which StartIn sets.
	/// </summary>
	public void Shake( float dir, float rate ) {
		m_ShakeRad = -dir;
		m_ShakeTimeCnt = 0f;
		m_ShakeAmplitude = Mathf.Lerp( m_ShakeAmplitudeMin, m_ShakeAmplitudeMax, rate );
		m_SwingOld = 0f;

		CalcShake();
	}

	/// <summary>
	/// Entry is complete once the counter reaches m_AnimFrame, and exit is complete once the
	/// counter is back at 0.
	/// </summary>
	public bool IsCompletedToBeIn() {
		return m_AnimCounter >= m_AnimFrame;
	}

	public bool IsCompletedToBeOut() {
		return m_AnimCounter <= 0f;
	}

	public bool IsAnimating() { return m_bAnimate; }

	//-----------------------------
	// カメラアニメーション開始.
	//-----------------------------
	public void StartIn() {
		// Sets the shake centre to the player's position plus the unrotated proxy offset, and
		// restarts the entry blend from 0.
		GameSystem gameSys = GameSystem.Instance;
		PlayerAct player = gameSys.GetPlayer();

		// 戦闘開始時の体の隣の補正座標に移動する.
		m_TargetPos = player.GetTransform().position + gameSys.GetFieldCamera().GetProxyCharaOffs();

		m_AnimCounter = 0f;
		m_bAnimate = true;
	}

	public void StartOut() {
		// The exit blend counts down from the counter's current value, so it mirrors an entry that
		// reached m_AnimFrame.
		m_SourceBtlRot = m_ThisTransform.eulerAngles;

		m_bAnimate = true;
	}
		
	public Transform GetTransform(){ return m_ThisTransform; }
	public Camera GetCamera(){ return m_ThisCamera; }

	//==========================
	//	ﾒﾝﾊﾞ変数.
	//==========================
	// 戦闘開始時の占有箇所.
	private Vector3		m_TargetPos = Vector3.zero;
	private Vector3		m_SourceBtlRot = Vector3.zero;

	// 揺れ.
	public float m_ShakeAmplitudeMax = 0.5f;						// 最大振幅.
	public float m_ShakeAmplitudeMin = 0.2f;						// 最小振幅.
	public float m_ShakeSpeed = 35f;								// 揺れラジアン.
	public float m_ShakeTime = 0.3f;								// 揺れ時間.

	private float m_ShakeTimeCnt = 999f;
	Vector3	m_ShakePos;
	Vector3 m_ShakePosPrev;
	float	m_ShakeAmplitude;
	float	m_ShakeRad;
	float   m_SwingOld;
}
