/*
 * Drives the first boss's detachable arm and leg: at init it finds their bones, an animation event
 * detaches one, it flies toward a point short of the damage plate, and it is brought back to its
 * parent bone. Each slot runs Idle, then PreFire from evtReady, then Fire from evtFire, then
 * Return from evtAtk or from damage or down in evtStart, then Idle again through resetProjctile.
 * The event handlers fill the per-slot start and end poses, a 0 to 1 weight and its per-second
 * speed. BattleMain advances the weight each frame and writes the transform.
 */
using UnityEngine;


public class Boss1Act : EnemyActBase
{
	//------------------------------.
	/// <summary>飛び道具の種類.</summary>
	private enum eProjType
	{
		Arm,	// ロケランの腕.
		Leg,	// 足.

		Max,
	}

	//------------------------------.
	/// <summary>飛び道具の状態.</summary>
	private enum eProjState
	{
		Idle,

		PreFire,	// 発射準備.
		WaitFire,	// 発射開始待ち.
		Fire,		// 発射.
		Return,		// 帰還中.
	}

	//-------------------.
	
	// 飛び道具管理.
	eProjState[][]	m_ProjState = new eProjState[(int)eProjType.Max][];
	/// <summary>
	/// Per-slot poses indexed [type][id]: in Fire and Return the transform is placed between start
	/// and end by the current weight.
	/// </summary>
	Vector3[][]		m_ProjStartPos	= new Vector3[(int)eProjType.Max][];
	Vector3[][]		m_ProjEndPos	= new Vector3[(int)eProjType.Max][];

	Quaternion[][]	m_ProjStartRot	= new Quaternion[(int)eProjType.Max][];
	Quaternion[][]	m_ProjEndRot	= new Quaternion[(int)eProjType.Max][];

	/// <summary>
	/// m_ProjIntpW grows by m_ProjIntpSpd × Frame.deltaSec each update and is clamped to 1 where it
	/// is used; the speed is set so the weight reaches 1 after the requested frame count, scaled by
	/// m_AtkSpeed.
	/// </summary>
	float[][]		m_ProjIntpW	= new float[(int)eProjType.Max][];
	float[][]		m_ProjIntpSpd	= new float[(int)eProjType.Max][];
	
	/// <summary>
	/// The bone's original parent, read once in Init: flights start from its position, returns end
	/// on its pose, and it is the parent the bone is reattached to.
	/// </summary>
	Transform[][]	m_ProjParentTransform = new Transform[(int)eProjType.Max][];
	Transform[][]	m_ProjTransform = new Transform[(int)eProjType.Max][];

	/// <summary>
	/// Paths passed to Transform.Find under this enemy's transform; the outer order must match
	/// eProjType (arm, then leg), and each inner length sets how many slots that type gets, one
	/// each here.
	/// </summary>
	static readonly string[][] m_ProjName =
	{
		new string[]	// 腕.
		{
			"boss1/root/A_01/A_02/arm_R_01/arm_R_02/arm_R_03/arm_R_04",
		},
		new string[]	// 足.
		{
			"boss1/root/A_01/waist_01/waist_02/waist_03",
		},
	};
	
	//-------------------.
	// 初期化.
	protected override void Init()
	{
		// Inner arrays are sized from m_ProjName, so a path added there gets a slot without any
		// other change.
		for ( int i = 0; i < m_ProjName.Length; i++ )
		{
			int num = m_ProjName[i].Length;
			m_ProjState[i]			= new eProjState[num];
			m_ProjStartPos[i]		= new Vector3[num];
			m_ProjEndPos[i]			= new Vector3[num];

			m_ProjStartRot[i]		= new Quaternion[num];
			m_ProjEndRot[i]			= new Quaternion[num];
			
			m_ProjIntpW[i]	= new float[num];
			m_ProjIntpSpd[i]	= new float[num];
			
			m_ProjParentTransform[i] = new Transform[num];
			m_ProjTransform[i] = new Transform[num];

			for ( int j = 0; j < m_ProjName[i].Length; j++ )
			{
				m_ProjTransform[i][j] = m_ThisTransform.Find( m_ProjName[i][j] );
				// The parent is recorded before anything detaches the bone, because later returns
				// and resets read it after the bone's own parent has been cleared.
				m_ProjParentTransform[i][j] = m_ProjTransform[i][j].parent;
				m_ProjState[i][j] = eProjState.Idle;
			}
		}

		m_Shadow.SetBaseHeight( 2.0f * m_EneSize );
	}

	//-------------------.
	// 更新.
	protected override void BattleMain()
	{
		for ( int i = 0; i < m_ProjName.Length; i++ )
		{
			for ( int j = 0; j < m_ProjName[i].Length; j++ )
			{
				// t0 weights position and t1 weights rotation; bP and bR say whether to write
				// them, so slots in Idle or PreFire are left wherever they are.
				float t0 = 0.0f;
				float t1 = 0.0f;
				bool bP = false;
				bool bR = false;
				
				Vector3 sPos = m_ProjStartPos[i][j];
				Vector3 ePos = m_ProjEndPos[i][j];
				
				Quaternion sRot = m_ProjStartRot[i][j];
				Quaternion eRot = m_ProjEndRot[i][j];
				Quaternion localRot = new Quaternion();

				bool applyLocalRot = false;
				
				switch ( (eProjType)i )
				{
					case eProjType.Arm:
					// 腕.
						if ( m_ProjState[i][j] == eProjState.PreFire )
						{
						}
						// 発射.
						if ( m_ProjState[i][j] == eProjState.Fire )
						{
							// Adds this frame's step to the stored weight; t_newOrNot is the new
							// value.
							float t_newOrNot = m_ProjIntpW[i][j] += m_ProjIntpSpd[i][j] * Frame.deltaSec;

							t0 = t1 = Mathf.Min( t_newOrNot, 1.0f );
							// Ease-in: 1 - sin(π/2·t + π/2) equals 1 - cos(π/2·t), so t = 0 gives
							// 0, t = 0.5 gives about 0.293 and t = 1 gives 1; position starts
							// slowly and speeds up, while t1 stays linear for rotation.
							t0 = 1.0f - Mathf.Sin( Mathf.PI * 0.5f * t0 + Mathf.PI * 0.5f );
							bR = true;
							bP = true;

							// ロケラン発射.

							// 回転=> 180度.
							localRot = Quaternion.AngleAxis( 180.0f * t1 , Vector3.right );
							// The arm also rolls about its local X axis in proportion to t1,
							// reaching 180° at the end; at t1 = 0.5 it is 90°.
							applyLocalRot = true;
						}
						// 戻り.
						if ( m_ProjState[i][j] == eProjState.Return )
						{
							float t_newOrNot = m_ProjIntpW[i][j] += m_ProjIntpSpd[i][j] * Frame.deltaSec;
							// Position eases over the whole return, but rotation stays at its
							// start pose for the first half and then eases: t0 = 0.75 gives 2·0.75
							// - 1 = 0.5, which eases to about 0.293.
							t0 = Mathf.Min( t_newOrNot, 1.0f );
							t1 = Mathf.Max( 0.0f, t0 * 2.0f - 1.0f );
							t1 = 1.0f - Mathf.Sin( Mathf.PI * 0.5f * t1 + Mathf.PI * 0.5f );
							
							// The end pose is read from the parent every frame, so the return
							// follows the bone as the body moves.
							ePos = m_ProjParentTransform[i][j].position;
							eRot = m_ProjParentTransform[i][j].rotation;

							// Once the weight reaches 1, resetProjctile snaps and reattaches the
							// bone; bP and bR stay false, so no interpolation overwrites that pose
							// afterward.
							if ( t0 >= 1.0f )
							{
								resetProjctile( i, j );
							}
							else
							{
								bP = true;
								bR = true;
							}
						}
						break;
						
					// Same flight and return curves as the arm, without the extra roll.
					case eProjType.Leg:
					// 足.
						if ( m_ProjState[i][j] == eProjState.PreFire )
						{
						}
						// 発射.
						if ( m_ProjState[i][j] == eProjState.Fire )
						{
							float t_newOrNot = m_ProjIntpW[i][j] += m_ProjIntpSpd[i][j] * Frame.deltaSec;

							t0 = t1 = Mathf.Min( t_newOrNot, 1.0f );
							t0 = 1.0f - Mathf.Sin( Mathf.PI * 0.5f * t0 + Mathf.PI * 0.5f );
							bR = true;
							bP = true;
						}
						// 戻り.
						if ( m_ProjState[i][j] == eProjState.Return )
						{
							float t_newOrNot = m_ProjIntpW[i][j] += m_ProjIntpSpd[i][j] * Frame.deltaSec;
							t0 = Mathf.Min( t_newOrNot, 1.0f );
							t1 = Mathf.Max( 0.0f, t0 * 2.0f - 1.0f );
							t1 = 1.0f - Mathf.Sin( Mathf.PI * 0.5f * t1 + Mathf.PI * 0.5f );

							ePos = m_ProjParentTransform[i][j].position;
							eRot = m_ProjParentTransform[i][j].rotation;

							if ( t0 >= 1.0f )
							{
								resetProjctile( i, j );
							}
							else
							{
								bP = true;
								bR = true;
							}
						}
						break;
				}
			
				// 座標.
				if ( bP )
				{
					m_ProjTransform[i][j].position = MathFunc.Lerp( ref sPos, ref ePos, t0 );
				}

				// 回転量.
				if ( bR )
				{
					// Rotation is a slerp in world space; the roll is multiplied on the right, so
					// it turns about the projectile's own axis.
					m_ProjTransform[i][j].rotation = Quaternion.Slerp( sRot, eRot, t1 );

					if ( applyLocalRot )
					{
						m_ProjTransform[i][j].rotation *= localRot;
					}
				}
			}
		}
	}

	//----------------.
	// モーション開始イベント通知.
	public override void evtStart( AnimationState anim, EnemyAnimBase.eAnimID animID )
	{
		base.evtStart( anim, animID );

		// Projectiles are recalled only while the scene is in its main state; the base handler
		// runs either way.
		if ( m_SceneState != eSceneState.eMain )
		{
			return;
		}

		// 飛び道具の初期化.
		switch ( animID )
		{
			// 被弾.
			case EnemyAnimBase.eAnimID.DamageS:	// 通常モーション.
			case EnemyAnimBase.eAnimID.DamageL:
			// ダウン.
			case EnemyAnimBase.eAnimID.Down:
				// On any hit reaction or down, every slot is sent back over 2.0 frames;
				// returnProjctile ignores slots that are idle or still attached.
				for ( int i = 0; i < m_ProjName.Length; i++ )
				{
					for ( int j = 0; j < m_ProjName[i].Length; j++ )
					{
						returnProjctile( i, j, 2.0f );
					}
				}
				break;
		}
	}

	//----------------.
	// 発射準備通知イベント.
	public override void evtReady( AnimationState anim,
									EnemyAnimBase.eAnimID animID,EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo )
	{
		int id = hitInfo.m_PrjID;
		int type = hitInfo.m_PrjType;
		// type and id index the [type][id] arrays directly.
		Helper.Break( id >= 0, "[evtPreFire] id error" );

		// Detaching keeps the bone's current world pose; from now on BattleMain positions it in
		// world space.
		m_ProjTransform[type][id].parent = null;
		m_ProjStartPos[type][id] = m_ProjParentTransform[type][id].position;
		m_ProjStartRot[type][id] = m_ProjParentTransform[type][id].rotation;
		m_ProjEndPos[type][id] = GameSystem.Instance.GetDamagePlate().GetTransform().position;
		
		m_ProjIntpW[type][id] = 0.0f;
		// Example: if Frame.FrameToSecond returns 0.5 and m_AtkSpeed is 1, the speed is 2 per
		// second and the weight reaches 1 in 0.5 s of deltaSec.
		m_ProjIntpSpd[type][id] = ( 1.0f / Frame.FrameToSecond( hitInfo.m_ReadyTime ) ) * m_EneParam.m_AtkSpeed;

		float distanceBetweenStartAndEnd = MathFunc.Distance( ref m_ProjStartPos[type][id], ref m_ProjEndPos[type][id] );
		// m_ZOffset pulls the end point back toward the start: a distance of 10 with an offset of
		// 2 gives weight 0.8, so the end lands 8 units out, 2 short of the plate.
		m_ProjEndPos[type][id] = MathFunc.Lerp( ref m_ProjStartPos[type][id], ref m_ProjEndPos[type][id], ( distanceBetweenStartAndEnd - hitInfo.m_ZOffset ) / distanceBetweenStartAndEnd );

		m_ProjEndRot[type][id] = Quaternion.LookRotation( m_ProjEndPos[type][id] - m_ProjStartPos[type][id] );

		// In PreFire, BattleMain does not touch the bone, so it holds the world pose it had when
		// it was detached; evtFire starts the flight.
		m_ProjState[type][id] = eProjState.PreFire;
	}

	//----------------.
	// 発射通知イベント.
	public override void evtFire( AnimationState anim,
									EnemyAnimBase.eAnimID animID,EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo )
	{
		int id = hitInfo.m_PrjID;
		int type = hitInfo.m_PrjType;
		Helper.Break(  id >= 0, "[evtFire] id error" );

		// Flight length in frames is the hit frame minus the fire frame; for example, 40 - 30
		// gives 10.
		fireProjctile( type, id, hitInfo.m_Frame - hitInfo.m_FireFrame );
	}
	//----------------.
	// 戻り終了通知イベント.
	public override void evtReturnEnd( AnimationState anim,
									EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo )
	{
		int id = hitInfo.m_PrjID;
		int type = hitInfo.m_PrjType;
		Helper.Break( id >= 0, "[evtReturn] id error" );

		// Ends the return at once, whatever the current weight is.
		resetProjctile( type, id );
	}

	//----------------.
	// 攻撃イベント通知(継承用処理).
	public override void evtAtk( AnimationState anim, EnemyAnimBase.eAnimID animID )
	{
		// 戻しの登録.
		EnemyAtkInfoBase.AtkInfo info = GetAtkInfo( atkIdx );
		// Reads the hit at m_HitIdx before base.evtAtk runs; only hits with a non-negative m_PrjID
		// schedule a return, lasting m_ReturnFrame - m_Frame.
		EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo = info.m_Hit[ m_HitIdx ];
		int id = hitInfo.m_PrjID;
		int type = hitInfo.m_PrjType;
		if ( id >= 0 )
		{
			returnProjctile( type, id, hitInfo.m_ReturnFrame - hitInfo.m_Frame );
		}

		base.evtAtk( anim, animID );
	}


	//--------------------------------.
	// 他人が使わない物.
	//--------------------------------.

	//-------------------.
	// 飛び道具の発射.
	protected void fireProjctile( int type, int id, float frame )
	{
		// The flight starts at the parent's current position and the bone's current rotation; the
		// end position stays as evtReady set it.
		m_ProjState[type][id]		= eProjState.Fire;
		m_ProjStartPos[type][id]	= m_ProjParentTransform[type][id].position;
		m_ProjStartRot[type][id]	= m_ProjTransform[type][id].rotation;
		
		m_ProjStartRot[type][id]	= m_ProjTransform[type][id].rotation;

		// The end rotation faces along the flight line. The per-type offsets below are multiplied
		// on the right, so they turn about the bone's local axes in sequence, and reordering them
		// changes the result.
		m_ProjEndRot[type][id]		= Quaternion.LookRotation( m_ProjEndPos[type][id] - m_ProjStartPos[type][id] );
		
		m_ProjIntpW[type][id]		= 0.0f;
		m_ProjIntpSpd[type][id]	= ( 1.0f / Frame.FrameToSecond( frame ) ) * m_EneParam.m_AtkSpeed;
		
		if ( type == (int)eProjType.Arm )
		{
			Quaternion ofs_rot = Quaternion.AngleAxis( -90.0f, Vector3.up );
			m_ProjEndRot[type][id] = m_ProjEndRot[type][id] * ofs_rot;

			ofs_rot = Quaternion.AngleAxis( 180.0f, Vector3.right );
			m_ProjEndRot[type][id] = m_ProjEndRot[type][id] * ofs_rot;
		}
		else if ( type == (int)eProjType.Leg )
		{
			Quaternion ofs_rot = Quaternion.AngleAxis( -90.0f, Vector3.up );
			m_ProjEndRot[type][id] = m_ProjEndRot[type][id] * ofs_rot;
			
			ofs_rot = Quaternion.AngleAxis( -90.0f, Vector3.right );
			m_ProjEndRot[type][id] = m_ProjEndRot[type][id] * ofs_rot;

			ofs_rot = Quaternion.AngleAxis( 10.0f, Vector3.up );
			m_ProjEndRot[type][id] = m_ProjEndRot[type][id] * ofs_rot;
		}

		m_ProjState[type][id] = eProjState.Fire;
	}

	//-------------------.
	// 飛び道具のリセット.
	protected void resetProjctile( int type, int id )
	{
		// Resetting an idle slot does nothing, so Reset, evtReturnEnd and BattleMain can all reach
		// this without harm.
		if ( m_ProjState[type][id] == eProjState.Idle )
		{
			return;
		}

		// 即座に戻す.
		m_ProjTransform[type][id].position = m_ProjParentTransform[type][id].position;
		m_ProjTransform[type][id].rotation = m_ProjParentTransform[type][id].rotation;
		m_ProjTransform[type][id].parent = m_ProjParentTransform[type][id];

		m_ProjState[type][id] = eProjState.Idle;
	}

	//-------------------.
	// 飛び道具を戻す.
	protected void returnProjctile( int type, int id, float frame )
	{
		if (m_ProjState[type][id] == eProjState.Idle)
		{
			return;
		}
		// Only detached, non-idle slots start a return, and it begins from wherever the bone is
		// now.
		if ( m_ProjTransform[type][id].parent != null )
		{
			return;
		}

		m_ProjStartPos[type][id] = m_ProjTransform[type][id].position;
		m_ProjEndPos[type][id] = m_ProjParentTransform[type][id].position;

		m_ProjStartRot[type][id] = m_ProjTransform[type][id].rotation;
		m_ProjEndRot[type][id] = m_ProjParentTransform[type][id].rotation;

		m_ProjIntpW[type][id] = 0.0f;
		m_ProjIntpSpd[type][id] = ( 1.0f / Frame.FrameToSecond( frame ) ) * m_EneParam.m_AtkSpeed;

		m_ProjState[type][id] = eProjState.Return;
	}

	//-------------------.
	// リセット.
	public override void Reset()
	{
		// 飛び道具の戻し.
		for ( int i = 0; i < m_ProjName.Length; i++ )
		{
			// Reattaches every slot before the base reset runs.
			for ( int j = 0; j < m_ProjName[i].Length; j++ )
			{
				resetProjctile( i, j );
			}
		}

		base.Reset();
	}

	//----------------.
	// 攻撃情報取得(継承用処理).
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo( int i )
	{
		EnemyAtkInfoBase.AtkInfo info = Boss1AtkInfo.GetAtkInfo( i );
		return	info;
	}
	// コンボ情報取得(継承用処理).
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo( int i )
	{
		EnemyAtkInfoBase.ComboInfo combo = Boss1AtkInfo.GetComboInfo( i );
		return combo;
	}

	//--------------------------------.
	// 有効なアクションのフィルター.
	public override bool IsActEnable( eAct act )
	{
		// Atk6 to Atk8, all eight combos and RndMove are disabled; every other action is allowed.
		switch( act )
		{
			case eAct.Atk6:
			case eAct.Atk7:
			case eAct.Atk8:

			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
			
			case eAct.RndMove:
			
				return false;
		}

		return true;
	}

}
