/*
 * Holds this boss's static attack data: five AtkInfo entries reached by index through GetAtkInfo,
 * and eight combos reached through GetComboInfo. Each combo names five attacks by eAtkID in play
 * order. Both getters answer an out-of-range index with a freshly built default object instead of
 * throwing, so callers never receive null.
 */
using UnityEngine;

public class Boss3AtkInfo : EnemyAtkInfoBase {
	/// <summary>
	/// Going by the entry comments, index 0 is atk1 through index 4 for atk5. Atk1 to Atk3 pass a
	/// final float after 1.0f (75, 225 and 210), while Atk4 and Atk5 use the shorter constructor.
	/// In the Atk2 and Atk3 hit lists, the leading integers use each of 0 to 7 once, the third
	/// value rises by 20 from 0 to 140, and the fifth stays 30 above it.
	/// </summary>
	private static AtkInfo[] m_atkInfo = new AtkInfo[]{
		#region [TEMPLATE]
		// atk1 single attack
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 0, 2, 20.0f, 30.0f, 1.0f, 18.0f, 18.0f, 45.0f, 30.0f, eDamageArea.Center, 0.4f, 0.2f, PlayerData.eDisease.eCantUseItem, 0.8f),
				new AtkInfo.HitInfo( 51.0f, eDamageArea.Center, 0.2f  ),
				new AtkInfo.HitInfo( 57.0f, eDamageArea.Center, 0.2f  ),
				new AtkInfo.HitInfo( 63.0f, eDamageArea.Center, 0.2f  )
			},
			1.0f,
			75.0f
		),

		// atk2 rolling attack
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				//ground 
				new AtkInfo.HitInfo(3, 0, 0.0f, 15.0f, 30.0f, 45.0f, 30.0f, eDamageArea.RightEnd, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(7, 0, 20.0f, 15.0f, 50.0f, 65.0f, 30.0f, eDamageArea.Center, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(1, 0, 40.0f, 15.0f, 70.0f, 85.0f, 30.0f, eDamageArea.Right, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(4, 0, 60.0f, 15.0f, 90.0f, 105.0f, 30.0f, eDamageArea.LeftEnd, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(0, 0, 80.0f, 15.0f, 110.0f, 125.0f, 30.0f, eDamageArea.Center, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(5, 0, 100.0f, 15.0f, 130.0f, 145.0f, 30.0f, eDamageArea.LeftEnd, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(2, 0, 120.0f, 15.0f, 150.0f, 165.0f, 30.0f, eDamageArea.RightEnd, 1.45f, 0.5f ),
				new AtkInfo.HitInfo(6, 0, 140.0f, 15.0f, 170.0f, 185.0f, 30.0f, eDamageArea.Left, 1.45f, 0.5f ),
			},
			1.0f,
			225.0f
		),

		// atk3
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				//jump
				new AtkInfo.HitInfo(3, 1, 0.0f, 15.0f, 30.0f, 40.0f, 20.0f, eDamageArea.LeftEnd, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(7, 1, 20.0f, 15.0f, 50.0f, 60.0f, 20.0f, eDamageArea.Center, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(1, 1, 40.0f, 15.0f, 70.0f, 80.0f, 20.0f, eDamageArea.Left, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(4, 1, 60.0f, 15.0f, 90.0f, 100.0f, 20.0f, eDamageArea.RightEnd, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(0, 1, 80.0f, 15.0f, 110.0f, 120.0f, 20.0f, eDamageArea.Center, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(5, 1, 100.0f, 15.0f, 130.0f, 140.0f, 20.0f, eDamageArea.RightEnd, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(2, 1, 120.0f, 15.0f, 150.0f, 160.0f, 20.0f, eDamageArea.LeftEnd, -0.1f, 0.5f ),
				new AtkInfo.HitInfo(6, 1, 140.0f, 15.0f, 170.0f, 180.0f, 20.0f, eDamageArea.Right, -0.1f, 0.5f ),
			},
			1.0f,
			210.0f
		),

		// atk4 laser
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo( 34.0f, eDamageArea.Center,	1.55f, 4.42f, 1.3f ),
			},
			1.0f
		),

		// atk5
		new AtkInfo(
			// hitInfo
			new AtkInfo.HitInfo[]{
				//ground
				new AtkInfo.HitInfo( 35.0f, eDamageArea.RightEnd,	1.55f, 4.42f, 0.2f ),
				new AtkInfo.HitInfo( 37.0f, eDamageArea.Right,		0.2f ),
				new AtkInfo.HitInfo( 39.0f, eDamageArea.Right,		0.2f ),
				new AtkInfo.HitInfo( 41.0f, eDamageArea.Center,		0.2f ),
				new AtkInfo.HitInfo( 43.0f, eDamageArea.Center,		0.2f ),
				new AtkInfo.HitInfo( 45.0f, eDamageArea.Left,		0.2f ),
				new AtkInfo.HitInfo( 47.0f, eDamageArea.Left,		0.2f ),
				new AtkInfo.HitInfo( 49.0f, eDamageArea.LeftEnd,	0.2f ),
			},
			1.0f
		),
		#endregion
	};

	/// <summary>
	/// Each combo lists five eAtkID values in play order and may repeat an attack; Combo 0, for
	/// instance, runs Atk1 and Atk2 twice each. GetComboInfo picks a combo by its position, 0 to 7.
	/// </summary>
	private static ComboInfo[] m_comboInfo = new ComboInfo[]{
		#region [TEMPLATE]
		// Combo 0
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk1,
			eAtkID.Atk2,
			eAtkID.Atk5,
			eAtkID.Atk1,
			eAtkID.Atk2,
		}
		),

		// Combo 1
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk2,
			eAtkID.Atk1,
			eAtkID.Atk2,
			eAtkID.Atk5,
			eAtkID.Atk3,
		}
		),

		// Combo 2
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk3,
			eAtkID.Atk4,
			eAtkID.Atk1,
			eAtkID.Atk5,
			eAtkID.Atk2,
		}
		),

		// Combo 3
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk5,
			eAtkID.Atk1,
			eAtkID.Atk2,
			eAtkID.Atk3,
			eAtkID.Atk4,
		}
		),
		
		// Combo 4
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk5,
			eAtkID.Atk2,
			eAtkID.Atk1,
			eAtkID.Atk3,
			eAtkID.Atk5,
		}
		),
		
		// Combo 5
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk4,
			eAtkID.Atk2,
			eAtkID.Atk3,
			eAtkID.Atk5,
			eAtkID.Atk1,
		}
		),
		
		// Combo 6
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk1,
			eAtkID.Atk2,
			eAtkID.Atk4,
			eAtkID.Atk5,
			eAtkID.Atk2,
		}
		),
		
		// Combo 7
		new ComboInfo(
		new eAtkID[]{
			eAtkID.Atk4,
			eAtkID.Atk5,
			eAtkID.Atk1,
			eAtkID.Atk2,
			eAtkID.Atk4,
		}
		),
		#endregion
	};

	public static AtkInfo GetAtkInfo( int i )
	{
		// Helper.Break receives only the upper-bound test, so a negative index is not reported
		// there but is still caught by the check below.
		Helper.Break( m_atkInfo.Length > i, "[Error] GetAtkInfo " + i );
		if ( i < 0 || m_atkInfo.Length <= i ) {
			// Out-of-range requests such as GetAtkInfo(5) or GetAtkInfo(-1) get a new default
			// AtkInfo on each call rather than an exception.
			return new AtkInfo();
		}

		return m_atkInfo[i];
	}

	public static ComboInfo GetComboInfo( int i )
	{
		// Uses the same guard as GetAtkInfo: the Break test covers only the upper bound, and any
		// index outside 0 to 7 returns a new default ComboInfo.
		Helper.Break( m_comboInfo.Length > i, "[Error] GetComboInfo " + i );
		if ( i < 0 || m_comboInfo.Length <= i ) {
			return new ComboInfo();
		}

		return m_comboInfo[i];
	}
}
