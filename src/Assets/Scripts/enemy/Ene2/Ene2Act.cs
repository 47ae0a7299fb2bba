/*
 * Overrides the shared enemy behaviour for one enemy type. During a random move it fades the
 * material alpha and holds the forward-move animation on a frame. It eases the position along a
 * sine curve and keeps the enemy facing the player. Damage is refused while that move runs.
 * RandomMove picks a target point around the player, starts the walk and turns off the hit
 * colliders. Attack data comes from Ene2AtkInfo, and IsActEnable limits the attacks allowed for
 * each model type.
 */
using UnityEngine;

/// <summary>
/// 敵キャラ2アクション.
/// </summary>
public class Ene2Act : EnemyActBase {
	//-------------------------------------------------------------------------
	// パブリックメンバ変数.
	//-------------------------------------------------------------------------

	//-------------------------------------------------------------------------
	// プライベートメンバ変数.
	//-------------------------------------------------------------------------

	// Moving
	private const float MOVE_WAIT = 0.5f;
	/// <summary>
	/// MOVE_START and MOVE_END are animation frame numbers, turned into seconds with
	/// Frame.FrameToSecond before being compared against the clip time.
	/// </summary>
	private const float MOVE_START = 15f;
	private const float MOVE_END = 20f;

	//-------------------------------------------------------------------------
	// パブリック関数.
	//-------------------------------------------------------------------------
	//------------------------------
	// コンストラクタ・デストラクタ.
	//------------------------------
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public Ene2Act() {
	}

	//------------------------------
	// プロパティ.
	//------------------------------

	//------------------------------
	// パブリック関数.
	//------------------------------

	//-------------------------------------------------------------------------
	// プロテクトメンバ関数.
	//-------------------------------------------------------------------------

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void Init() {
		// The shadow's base height is twice the enemy size, so it scales with m_EneSize.
		m_Shadow.SetBaseHeight(2.0f*m_EneSize);
	}

	/// <summary>
	/// バトルの事ならなんでもいい処理.
	/// </summary>
	protected override void BattleMain() {
	}

	/// <summary>
	/// 線形補間しながらムーブ.
	/// </summary>
	protected override void LerpMove() {
		// This branch only covers the random move. Every other move type and act falls through to
		// base.LerpMove.
		if (m_MoveType == eMoveType.Move && m_Act == eAct.RndMove) {
			EnemyAnimBase anim = m_EnemyAnimBase;
			GameSystem gsys = GameSystem.Instance;

			// The +1 matches the 1 second that RandomMove takes off m_MoveTime, and the length is
			// stretched by the same 1. For example, with a length of 2 and m_MoveTime+1+deltaSec
			// at 1.5, t is 0.5, so the sine is 1 and the alpha is 0.3. The enemy is fully opaque
			// at both ends and most transparent in the middle.
			float t = Mathf.Min( Mathf.Max(m_MoveTime+1f+Frame.deltaSec, 0f) / (m_MoveTimeLen+1f), 1f );
			float a = 1.0f - Mathf.Sin(Mathf.PI*t)*0.7f;
			m_MatColor.a = a;
			Helper.SetRenderColor(m_mrArray, m_MatColor);

			float s = Frame.FrameToSecond(MOVE_START);
			// Once the forward-move clip reaches frame 15 it is frozen by setting its speed to 0.
			if ( anim.CheckTime(EnemyAnimBase.eAnimID.MoveF, s) ) {
				anim[EnemyAnimBase.eAnimID.MoveF].speed = 0.0f;
			}
			s = Frame.FrameToSecond(MOVE_END);
			// When less than MOVE_WAIT (0.5 s) of the move is left and the clip is still short of
			// frame 20, it jumps to frame 20. It then plays at game speed and holds its last pose.
			if (m_MoveTime+MOVE_WAIT+Frame.deltaSec > m_MoveTimeLen && anim[EnemyAnimBase.eAnimID.MoveF].time < s) {
				anim[EnemyAnimBase.eAnimID.MoveF].time = s;
				anim[EnemyAnimBase.eAnimID.MoveF].speed = gsys.GameSpeed;
				anim[EnemyAnimBase.eAnimID.MoveF].wrapMode = WrapMode.ClampForever;
			}

			m_MoveTime += Frame.deltaSec;

			float dt = 0f;
			float sin = 0f;
			if (m_MoveType == eMoveType.Move) {
				// Adding MOVE_WAIT makes the position reach the end 0.5 s before m_MoveTime
				// reaches the length. The ease (sin(-π/2+π·dt)+1)/2 starts and ends slowly, and
				// gives 0.5 at dt=0.5.
				dt = Mathf.Min( Mathf.Max(m_MoveTime+MOVE_WAIT, 0f) / m_MoveTimeLen, 1f );
				sin = (Mathf.Sin(-Mathf.PI*0.5f + Mathf.PI*dt) + 1f) * 0.5f;
			} else if (m_MoveType == eMoveType.KnockBack) {
				dt = Mathf.Min( Mathf.Max(m_MoveTime, 0f) / m_MoveTimeLen, 1f );
				sin = Mathf.Sin(Mathf.PI*0.5f * dt);
			}
			// Clamps the eased factor to 0..1 so the lerp never overshoots the start or end
			// position.
			sin = Mathf.Max( Mathf.Min(sin, 1f), 0f );

			m_ThisTransform.position = MathFunc.Lerp( ref m_MoveStartPos, ref m_MoveEndPos, sin );

			//----------
			// Setting the rotation degree.
			//----------
			Vector3 pos = m_PlayerPos - m_ThisTransform.position;
			// Atan2(x, z) gives the yaw with 0 facing +Z, so only the Y rotation is set and the
			// enemy turns toward the player.
			float radian = Mathf.Atan2(pos.x, pos.z);
			m_ThisTransform.eulerAngles = new Vector3(0.0f, Mathf.Rad2Deg*radian, 0.0f);

			// Check MoveFinish.
			if (m_MoveTime >= m_MoveTimeLen) {
				// Stop Move.
				StopMove();

				// Attack and combo acts are left as they are. Any other act is sent back to Idle
				// when the move finishes.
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
					// Doing Nothing here.
					break;
				}
			}
		} else {
			base.LerpMove();
		}
	}

	/// <summary>
	/// ランダムムーブ.
	/// </summary>
	protected override void RandomMove() {
		// Nothing happens unless random movement is enabled.
		if (!m_RandomMove) {
			return;
		}

		float move_dist=0f;
		Vector3 end_pos = Vector3.zero;
		int try_count = 0;
		// A new target is tried while the distance is under 3 units, for at most 300 tries. If
		// every try is too close, the last candidate is used anyway.
		while (move_dist < 3f && try_count < 300) {	// 新たな目標位置が、あまりにも近いと攻撃にならないのでやり直し.
			// The heading is a random spread of ±half m_MoveAngle, centred on the spawn yaw turned
			// by 180 degrees.
			float randam_angle = Helper.GetFRandom(-m_MoveAngle*0.5f, m_MoveAngle*0.5f) + m_GenerateAngle.y - 180f;
			Quaternion randam_rot = Quaternion.AngleAxis(randam_angle, Vector3.up);

			Vector3 rndament_foot = new Vector3(0f, 0f, 0f);
			// The offset is a random distance between m_NearLimit and m_FarLimit along Z, then
			// rotated onto that heading and added to the player position.
			rndament_foot.z = Helper.GetFRandom(m_NearLimit, m_FarLimit);
			rndament_foot = randam_rot * rndament_foot;

			end_pos = m_PlayerPos + rndament_foot;
			Vector3 pos = m_ThisTransform.position;
			move_dist = MathFunc.Distance(ref end_pos, ref pos);

			try_count ++;
		};

		// The duration scales with the distance. For example, 6 units at speed 3 gives 2 seconds.
		float move_time = move_dist / m_MoveSpeed;

		Debug.Log(move_dist);

		Walk(end_pos, move_time);

		// 時間切れが起きないように引いておく
		m_MoveTime -= 1f;

		// Every hit collider in m_HitColls is disabled once the random move starts.
		foreach( Collider col in m_HitColls) {
			col.enabled = false;
		}
	}

	/// <summary>
	/// ダメージを与える.
	/// </summary>
	/// <param name="acceptedDamage">Accepted damage.</param>
	/// <param name="atkPower">Atk power.</param>
	public override bool ForceDamage(out int acceptedDamage, int atkPower) {
		// The out parameter must be set before the early return. A random-moving enemy reports 0
		// damage and false.
		acceptedDamage = 0;
		if (m_Act == eAct.RndMove) {
			return false;
		}
		return base.ForceDamage(out acceptedDamage, atkPower);
	}

	/// <summary>
	/// 攻撃情報取得.
	/// </summary>
	/// <returns>The atk info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo(int i) {
		EnemyAtkInfoBase.AtkInfo atkinfo = Ene2AtkInfo.GetAtkInfo(i);

		return atkinfo;
	}

	/// <summary>
	/// コンボ攻撃情報取得.
	/// </summary>
	/// <returns>The combo info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo(int i) {
		EnemyAtkInfoBase.ComboInfo combinfo = Ene2AtkInfo.GetComboInfo(i);

		return combinfo;
	}

	/// <summary>
	/// Determines whether this instance is act enable the specified act.
	/// </summary>
	/// <returns><c>true</c> if this instance is act enable the specified act; otherwise, <c>false</c>.</returns>
	/// <param name="act">Act.</param>
	public override bool IsActEnable(eAct act) {

		// Model-type rules come first. A type with no case here gets no extra restriction.
		switch (GetMdlType()) {
		default:
			break;
		case GameEnemyInfo.eEneMdlType.eType1:
			switch (act) {
			// The empty labels fall through, so eType1 refuses Atk2 to Atk5 and every combo,
			// leaving only Atk1 among the regular attacks.
			case eAct.Atk2:
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
				
			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
				return false;
			}
			break;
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
			case eAct.Atk3:
			case eAct.Atk5:
				return false;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType4:
			switch (act) {
			case eAct.Atk5:
				return false;
			}
			break;
		}

		// Atk6, Atk7 and Atk8 are refused for every model type.
		switch (act) {
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:
			return false;
		}

		return true;
	}
	//-------------------------------------------------------------------------
	// プライベート関数.
	//-------------------------------------------------------------------------

}
