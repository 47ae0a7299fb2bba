/*
 * Static attack table for this enemy: five single-hit attacks picked by index in GetAtkInfo.
 * Combos come from the shared EnemyComboInfo rather than from a table of its own.
 */
using UnityEngine;

public class Ene1AtkInfo : EnemyAtkInfoBase {
	/// <summary>
	/// Indices 0 to 4 match atk1 to atk5. Each entry has exactly one hit, and the first value after
	/// the hit list is 0.5f in all five.
	/// </summary>
	private static AtkInfo[] m_atkInfo = new AtkInfo[]{
		#region [TEMPLATE]
		// atk1
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 19.0f, eDamageArea.Left,	1.7f, 1.66f, 1.0f )
			},
			0.5f,				// とりあえず0.01より小さい時の敵のスピードを停止させないために0.5fを入れておく。。
			10.0f,	19.0f,	45.0f, 	60.0f,	25.0f,	10.0f
		),
		// atk2
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 19.0f, eDamageArea.Right,	1.59f, 1.3f, 1.0f )
			},
			0.5f,				// とりあえず0.01より小さい時の敵のスピードを停止させないために0.5fを入れておく。。
			10.0f,	19.0f,	45.0f, 	60.0f,	25.0f,	10.0f
		),
		// atk3
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 24.0f, eDamageArea.Center,	1.81f, 1.3f, 1.0f )
			},
			0.5f,				// とりあえず0.01より小さい時の敵のスピードを停止させないために0.5fを入れておく。。
			9.0f,	24.0f,	60.0f, 	75.0f,	45.0f,	5.0f
		),
		// atk4
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 28.0f, eDamageArea.Center,	1.58f, 1.06f, 1.0f )
			},
			0.5f,				// とりあえず0.01より小さい時の敵のスピードを停止させないために0.5fを入れておく。。
			8.0f,	32.0f,	68.0f,	82.0f,	46.0f,	9.0f
		),
		// atk5
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 20.0f, eDamageArea.Center,	1.55f, 1.02f, 1.0f )
			},
			0.5f,				// とりあえず0.01より小さい時の敵のスピードを停止させないために0.5fを入れておく。。
			10.0f,	20.0f,	56.0f,	71.0f,	38.0f,	7.0f
		),
		#endregion
	};
	
	public static AtkInfo GetAtkInfo( int i )
	{
		// As in the boss table, Break sees only the upper bound, and any index outside 0 to 4
		// yields a new default AtkInfo.
		Helper.Break( m_atkInfo.Length > i, "[Error] GetAtkInfo " + i );
		if ( i < 0 || m_atkInfo.Length <= i ) {
			return new AtkInfo();
		}
		
		return m_atkInfo[i];
	}

	public static ComboInfo GetComboInfo( int i )
	{
		return EnemyComboInfo.Get( i );
	}
}
