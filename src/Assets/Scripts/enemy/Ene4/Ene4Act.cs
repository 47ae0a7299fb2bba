/*
 * Drives a hopping, rolling enemy. RandomMove picks a target around the player, raised by a random
 * height that grows with distance. Walk then chooses a directional move animation. LerpMove eases
 * the position along a sine curve and faces the player. BattleMain runs each frame: it rolls the
 * body and shadow during left or right moves, eases the roll back over 0.5 s afterwards, and
 * lowers a dead enemy to y=0. The roll, height and counter fields carry that state from one frame
 * to the next.
 */
using UnityEngine;

public class Ene4Act : EnemyActBase {
	#region フィールド変数
	const float MoveRollDeg = 8f;			// 回転角度
	const float MoveSink = -0.4f;			// めり込み表現
	/// <summary>
	/// The largest hop height at m_FarLimit. Heights between the limits are interpolated.
	/// </summary>
	const float FarHeightMax = 3f;			// 上方向への移動高さの最大値.
	/// <summary>
	/// The largest hop height at m_NearLimit.
	/// </summary>
	const float NearHeightMax = 1.5f;		// 上方向への移動高さの最大値.
	float m_NowRoll = 0f;					// 現在の回転角計算
	float m_NowHeight = 0f;					// 現在の高さ計算
	float m_OrgHeight = 0f;					// 元の高さ計算
	float m_HeightReturnCnt = 0f;			// 高さ元に戻るまでのカウンター
	float m_RollReturnCnt = 0f;				// 回転角元に戻るまでのカウンター
	#endregion

	#region ジェットメゾット
	public Ene4Act() {}

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void Init() {
		m_Shadow.SetBaseHeight(2.0f*m_EneSize);
	}
	/// <summary>
	/// バトルの事ならなんでもいい処理.
	/// </summary>
	protected override void BattleMain() {
		//
		// 回転も行う
		//
		if( m_MoveTimeLen > 0 ) {
			// X軸のアユーレ角度を求める.
			float dt = 0f;
			// The roll peaks in the middle of the move. At dt=0.5 the sine is 1, so a Left move
			// rolls the full 8 degrees.
			dt = Mathf.Min( Mathf.Max(m_MoveTime, 0f) / m_MoveTimeLen, 1f );
			dt = Mathf.Sin( Mathf.PI*dt );

			// Front and Back moves leave m_NowRoll and the rotation as they are.
			switch( m_MoveDir ) {
			case eMoveDir.Left:	// ｺﾞﾛいいながら反時計回りの左向き
			case eMoveDir.Right:	// ｺﾞﾛいいながら時計回りの右向き
				if(m_MoveDir == eMoveDir.Left)
				{
					m_NowRoll = Mathf.Lerp( 0, MoveRollDeg, dt );
					// 反転させる
				}
				else
				{
					m_NowRoll = Mathf.Lerp( 0, -MoveRollDeg, dt );
				}
				
				// 移動する寸前にロールした時の計算
				m_NowRoll *= Mathf.Min( m_MoveTimeLen, 1f );

				Vector3 shadowEu = m_Shadow.GetTransform().eulerAngles;
				// The shadow gets the negated roll on Z.
				shadowEu.z = -m_NowRoll;
				m_Shadow.GetTransform().eulerAngles = shadowEu;
				Vector3 eu = m_ThisTransform.eulerAngles;
				eu.z = m_NowRoll;
				m_ThisTransform.eulerAngles = eu;
				break;
			}
			// 高さを現在のものとして保持する
			m_NowHeight = m_ThisTransform.position.y;
			// 元に戻るまでのカウンター
			m_RollReturnCnt = 0f;
			// Both counters are reset on every moving frame, so the return easing starts from zero
			// each time a move ends.
			m_HeightReturnCnt = 0f;
		}
		// 移動が終わった際に、角度がおかしいので、
		// 直しておく
		else if( m_NowRoll != 0 ) {
			// After the move, the Z angle goes from m_NowRoll to 0 over 0.5 s. At 0.25 s, re is
			// 0.5 and half the roll remains. m_NowRoll itself is kept until the value reaches 0.
			m_RollReturnCnt += Frame.deltaSec;
			// 設定時間内に戻りきるようにしておく
			float re = 1f - Mathf.Min(m_RollReturnCnt / 0.5f, 1f);
			// 0.0f-m_NowRollに戻っていくように補間される
			float val = Mathf.Lerp(0f, m_NowRoll, re);
			if(val == 0.0f)
			{
				m_NowRoll = 0.0f;
			}

			// 影の傾けを戻す
			Vector3 shadowEu = m_Shadow.GetTransform().eulerAngles;
			shadowEu.z = 0f;
			m_Shadow.GetTransform().eulerAngles = shadowEu;
			// 傾いた状態を戻す
			Vector3 eu = m_ThisTransform.eulerAngles;
			eu.z = val;
			m_ThisTransform.eulerAngles = eu;
		}

		// 死んだ場合はY軸を0に合わせる.
		if(m_EneParam.m_HP <= 0)
		{
			// A dead enemy drops from the height recorded on its last moving frame to y=0 over 0.5
			// s, using the same easing as the roll.
			if(m_ThisTransform.position.y != 0.0f)
			{
				m_HeightReturnCnt += Frame.deltaSec;
				// 設定時間内に戻りきるようにしておく
				float re = 1f - Mathf.Min(m_HeightReturnCnt / 0.5f, 1f);
				// m_NowHeight-0.0fに戻っていくように補間される
				float val = Mathf.Lerp(0f, m_NowHeight, re);
				Vector3 pos = m_ThisTransform.position;
				pos.y = val;
				m_ThisTransform.position = pos;
			}
		}
	}

	/// <summary>
	/// 移動処理.
	/// </summary>
	/// <param name="toPos">To position.</param>
	/// <param name="time">Time.</param>
	protected override void Walk(Vector3 toPos, float time) {
		// Move starts the move first, then the animation and m_MoveDir are chosen from the angle.
		Move(toPos, time);
		Vector3 pos = toPos - m_ThisTransform.position;
		// The angle is measured against the spawn yaw. From -45 to 45 is forward, 135 or more in
		// either direction is back, 45 to 135 is right, and everything else is left. For example,
		// 90 gives MoveR and -90 gives MoveL.
		float deg = MathFunc.AngleDegY(ref pos) - m_GenerateAngle.y;	// XZ平面上での角度
		if (-45f <= deg && deg < 45f) {
			m_EnemyAnimBase.Request( EnemyAnimBase.eAnimID.MoveF );
			m_MoveDir = eMoveDir.Front;
		} else if(deg <= -135f || 135f <= deg) {
			m_EnemyAnimBase.Request( EnemyAnimBase.eAnimID.MoveB );
			m_MoveDir = eMoveDir.Back;
		} else if (45f <= deg && deg <   135f) {
			m_EnemyAnimBase.Request(EnemyAnimBase.eAnimID.MoveR);
			m_MoveDir = eMoveDir.Right;
		} else {
			m_EnemyAnimBase.Request(EnemyAnimBase.eAnimID.MoveL);
			m_MoveDir = eMoveDir.Left;
		}
	}
	
	/// <summary>
	/// ランダムムーブ.
	/// </summary>
	protected override void RandomMove() {
		if (!m_RandomMove) {
			return;
		}

		float move_dist=0f;
		Vector3 end_pos = Vector3.zero;
		int try_count = 0;
		// At most 5 tries, each needing at least 1 unit of distance. The last candidate is used
		// even if every try was too short.
		while (move_dist < 1f && try_count < 5) {	// 新たな目標位置が、あまりにも近いと攻撃にならないのでやり直し.
			float randam_angle = Helper.GetFRandom(-m_MoveAngle*0.5f, m_MoveAngle*0.5f) + m_GenerateAngle.y - 180f;
			Quaternion randam_rot = Quaternion.AngleAxis(randam_angle, Vector3.up);
			
			Vector3 rndament_foot = new Vector3(0f, 0f, 0f);
			rndament_foot.z = Helper.GetFRandom(m_NearLimit, m_FarLimit);
			// 移動するごとに飛び跳ねるように移動させる.
			float hei_ratio = Helper.GetFRandom(0f, 100.0f) / 100.0f;	// Zが遠くなれば、その位置のyは高くなる
			// For example, with near 2 and far 6, a Z of 4 gives InverseLerp 0.5 and a maximum
			// height of 2.25. A ratio of 0.5 then gives y = 1.125.
			float max_height = Mathf.Lerp(NearHeightMax, FarHeightMax, Mathf.InverseLerp (m_NearLimit, m_FarLimit, rndament_foot.z));
			rndament_foot.y = max_height * hei_ratio;
			
			// The rotation is about the up axis, so the random height survives it.
			rndament_foot = randam_rot * rndament_foot;
			
			end_pos = m_PlayerPos + rndament_foot;
			Vector3 pos = m_ThisTransform.position;
			move_dist = MathFunc.Distance(ref end_pos, ref pos);
			
			try_count ++;
		};
		
		// The duration uses the full 3D distance, height included.
		float move_time = move_dist / m_MoveSpeed;
		
		Walk(end_pos, move_time);
	}
	/// <summary>
	/// 攻撃情報取得.
	/// </summary>
	/// <returns>The atk info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo(int i) {
		EnemyAtkInfoBase.AtkInfo atkinfo = Ene4AtkInfo.GetAtkInfo(i);

		return atkinfo;
	}

	/// <summary>
	/// コンボ攻撃情報取得.
	/// </summary>
	/// <returns>The combo info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo(int i) {
		EnemyAtkInfoBase.ComboInfo combinfo = Ene4AtkInfo.GetComboInfo(i);

		return combinfo;
	}

	/// <summary>
	/// Determines whether this instance is act enable the specified act.
	/// </summary>
	/// <returns><c>true</c> if this instance is act enable the specified act; otherwise, <c>false</c>.</returns>
	/// <param name="act">Act.</param>
	public override bool IsActEnable(eAct act) {
		// eType1 and eType2 share one rule: both refuse Atk3 to Atk5.
		switch (GetMdlType()) {
		default:
		break;
		case GameEnemyInfo.eEneMdlType.eType1:
		case GameEnemyInfo.eEneMdlType.eType2:
			switch (act) {
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
				return false;
			}
		break;
		case GameEnemyInfo.eEneMdlType.eType3:
			switch (act) {
			case eAct.Atk4:
			case eAct.Atk5:
				return false;
			}
		break;
		case GameEnemyInfo.eEneMdlType.eType4:
			switch (act) {
			case eAct.Atk4:
				return false;
			}
		break;
		}

		switch (act) {
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:
			return false;
		}

		return true;
	}
	#endregion
	
	//======= AI =============
	#region  ジェットメゾット

	/// <summary>
	/// 線形補間しながらムーブ.
	/// </summary>
	protected override void LerpMove() {
		// Unlike Ene2Act, there is no wait offset here. t reaches 1 exactly when m_MoveTime
		// reaches m_MoveTimeLen.
		m_MoveTime += Frame.deltaSec;

		float t = Mathf.Min( Mathf.Max(m_MoveTime, 0f) / m_MoveTimeLen, 1f );
		float sin = 0f;
		if (m_MoveType == eMoveType.Move) {
			sin = (Mathf.Sin(-Mathf.PI*0.5f + Mathf.PI*t) + 1f) * 0.5f;
		} else if (m_MoveType == eMoveType.KnockBack) {
			// Knockback eases out: it moves fast at first and gives about 0.707 at t=0.5.
			sin = Mathf.Sin(Mathf.PI*0.5f * t);
		}
		m_ThisTransform.position = MathFunc.Lerp( ref m_MoveStartPos, ref m_MoveEndPos, sin );
		
		//----------
		// Setting the rotation degree.
		//----------
		Vector3 pos = m_PlayerPos - m_ThisTransform.position;
		float radian = Mathf.Atan2(pos.x, pos.z);
		m_ThisTransform.eulerAngles = new Vector3(0.0f, Mathf.Rad2Deg*radian, 0.0f);
		
		// Check MoveFinish.
		if (t >= 1.0f) {
			// Stop Move.
			StopMove();
			
			// Besides attacks and combos, DamageS and DamageL also keep their act when the move
			// ends. Every other act returns to Idle.
			switch(m_Act) {
			default:
				Action(eAct.Idle);
				break;
			case eAct.Atk1:
			case eAct.Atk2:
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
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
			case eAct.DamageS:
			case eAct.DamageL:
				// Doing Nothing here.
				break;
			}
		}
	}	
	#endregion
}
