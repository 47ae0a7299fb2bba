/*
 * Data holders for enemy attacks. Each AtkInfo lists its HitInfo entries with approach, return and
 * cancel frames, and ComboInfo lists attack IDs in the order they chain. HitInfo has one
 * constructor per kind of hit (follow-on, plain, projectile, projectile with charge), and each
 * sets m_ReturnFrame, so every hit built through them has an end frame.
 */
using UnityEngine;

/// <summary>
/// 敵の攻撃情報の基底.
/// フレームはモーション作成時のフレーム(30fps)で指定する.
/// </summary>
public class EnemyAtkInfoBase
{
	/// <summary>攻撃ID(攻撃情報テーブルの添字).</summary>
	public enum eAtkID
	{
		Atk1,
		Atk2,
		Atk3,
		Atk4,
		Atk5,
		Atk6,
		Atk7,
		Atk8,
	};

	/// <summary>
	/// 攻撃情報.
	/// </summary>
	public class AtkInfo
	{
		/// <summary>
		/// ヒット情報.
		/// 飛び道具のフレームは攻撃モーション(act)の開始から数える.
		/// 溜め(Prepare)のフレームは攻撃開始モーションの開始から数える.
		/// </summary>
		public class HitInfo
		{
			public float m_Frame;			// ヒットするフレーム.
			public eDamageArea m_Area;		// 攻撃エリア.
			public float m_Height;			// ヒットの高さ.
			public float m_Dist;			// 攻撃時のプレイヤーとの距離.
			public float m_DamageRate;		// ダメージ倍率.
			public PlayerData.eDisease m_Disease = PlayerData.eDisease.eInvalid;	// 状態異常.
			public float m_DiseaseRate;		// 状態異常になる確率.
			public bool m_2ndHit;			// 直前のヒットの続き(飛び道具の発射をしない).

			// 飛び道具.
			public int m_PrjID = -1;		// 飛び道具ID(-1:無し).
			public int m_PrjType;			// 飛び道具の種類.
			public float m_PrepareFrame = -1.0f;	// 溜め開始フレーム(-1:無し).
			public float m_PrepareTime;		// 溜め時間[フレーム].
			public float m_ReadyFrame;		// 発射準備開始フレーム.
			public float m_ReadyTime;		// 発射準備時間[フレーム].
			public float m_FireFrame;		// 発射フレーム.
			public float m_ReturnFrame;		// 帰還完了フレーム.
			public float m_ZOffset;			// 目標手前のオフセット.

			public HitInfo()
			{
			}

			// 続きのヒット.
			public HitInfo(float frame, eDamageArea area, float damageRate)
			{
				// Follow-on hit: height and distance stay 0, the disease stays eInvalid, and the
				// hit ends on its own frame.
				m_Frame = frame;
				m_Area = area;
				m_DamageRate = damageRate;
				m_ReturnFrame = frame;
				m_2ndHit = true;
			}

			public HitInfo(float frame, eDamageArea area, float height, float dist, float damageRate)
				: this(frame, area, height, dist, damageRate, PlayerData.eDisease.eInvalid, 0.0f)
			{
			}

			public HitInfo(float frame, eDamageArea area, float height, float dist, float damageRate, PlayerData.eDisease disease, float diseaseRate)
			{
				m_Frame = frame;
				m_Area = area;
				m_Height = height;
				m_Dist = dist;
				m_DamageRate = damageRate;
				m_Disease = disease;
				m_DiseaseRate = diseaseRate;
				// For a hit without a projectile the return frame equals the hit frame.
				m_ReturnFrame = frame;
			}

			// 飛び道具.
			public HitInfo(int prjID, int prjType, float readyFrame, float readyTime, float fireFrame, float frame, float returnTime, eDamageArea area, float zOffset, float damageRate)
				: this(prjID, prjType, -1.0f, 0.0f, readyFrame, readyTime, fireFrame, frame, returnTime, area, zOffset, damageRate, PlayerData.eDisease.eInvalid, 0.0f)
			{
			}

			// 溜め付きの飛び道具.
			public HitInfo(int prjID, int prjType, float prepareFrame, float prepareTime, float readyFrame, float readyTime, float fireFrame, float frame, float returnTime, eDamageArea area, float zOffset, float damageRate, PlayerData.eDisease disease, float diseaseRate)
			{
				// The shorter projectile overload passes -1 here, meaning no charge phase.
				m_PrjID = prjID;
				m_PrjType = prjType;
				m_PrepareFrame = prepareFrame;
				m_PrepareTime = prepareTime;
				m_ReadyFrame = readyFrame;
				m_ReadyTime = readyTime;
				m_FireFrame = fireFrame;
				m_Frame = frame;
				// returnTime is a duration, so frame 20 with returnTime 10 gives a return frame of
				// 30.
				m_ReturnFrame = frame + returnTime;
				m_Area = area;
				m_ZOffset = zOffset;
				m_DamageRate = damageRate;
				m_Disease = disease;
				m_DiseaseRate = diseaseRate;
			}

			public HitInfo Clone()
			{
				return (HitInfo)MemberwiseClone();
			}
		}

		public HitInfo[] m_Hit = new HitInfo[0];	// ヒットリスト.
		public float m_AttackWait;		// 溜め時間の倍率.
		public float m_MoveStartFrame;	// 接近開始フレーム.
		public float m_MoveEndFrame;	// 接近終了フレーム.
		public float m_ReturnStartFrame;	// 戻り開始フレーム.
		public float m_ReturnEndFrame;	// 戻り終了フレーム.
		public float m_CancelFrame;		// 次の攻撃へつなげられるフレーム.
		public float m_ConnectFrame;	// つながれた時の開始フレーム.
		public bool m_UseProjectile;	// 飛び道具を使う.

		public AtkInfo()
		{
		}

		public AtkInfo(HitInfo[] hit, float attackWait)
			: this(hit, attackWait, 0.0f)
		{
		}

		/// <summary>
		/// The shorter overloads leave the move, return-start, cancel and connect frames at 0.
		/// </summary>
		public AtkInfo(HitInfo[] hit, float attackWait, float returnEndFrame)
			: this(hit, attackWait, 0.0f, 0.0f, 0.0f, returnEndFrame, 0.0f, 0.0f)
		{
		}

		public AtkInfo(HitInfo[] hit, float attackWait, float moveStartFrame, float moveEndFrame, float returnStartFrame, float returnEndFrame, float cancelFrame, float connectFrame)
		{
			m_Hit = hit;
			m_AttackWait = attackWait;
			m_MoveStartFrame = moveStartFrame;
			m_MoveEndFrame = moveEndFrame;
			m_ReturnStartFrame = returnStartFrame;
			m_ReturnEndFrame = returnEndFrame;
			m_CancelFrame = cancelFrame;
			m_ConnectFrame = connectFrame;
			// hit must not be null, or foreach throws; one projectile hit is enough to set
			// m_UseProjectile.
			foreach (HitInfo h in hit)
			{
				if (h.m_PrjID >= 0)
				{
					m_UseProjectile = true;
				}
			}
		}

		public AtkInfo Clone()
		{
			AtkInfo ret = (AtkInfo)MemberwiseClone();
			// The array is new, but its HitInfo objects are shared with the original, so changing
			// a hit's fields through the copy also changes the source.
			ret.m_Hit = (HitInfo[])m_Hit.Clone();
			return ret;
		}
	}

	/// <summary>
	/// コンボ情報(つなげる攻撃の順番).
	/// </summary>
	public class ComboInfo
	{
		public eAtkID[] m_atkID;

		/// <summary>
		/// With no arguments, params gives an empty array, not null.
		/// </summary>
		public ComboInfo(params eAtkID[] atkID)
		{
			m_atkID = atkID;
		}
	}

	public EnemyAtkInfoBase()
	{
	}

	// コンボ情報取得(基底はコンボ無し).
	public static ComboInfo Get(int i)
	{
		// i is not used; the result always has an empty m_atkID.
		return new ComboInfo();
	}
}
