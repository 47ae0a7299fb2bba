/*
 * Holds Boss2's static attack data: five AtkInfo entries, one per hit of the attack chain, and
 * eight combos, each a five-step sequence of attack ids. The two getters hand out entries by
 * index. When the index is out of range they fall back to a default-constructed value, so callers
 * get an object instead of an exception.
 */
using UnityEngine;

public class Boss2AtkInfo : EnemyAtkInfoBase {

	/// <summary>
	/// The fifth attack is the only entry with three hit descriptions, and its 70 and 90 replace
	/// the 40 and 60 that the other four share.
	/// </summary>
	private static AtkInfo[] m_atkInfo = {
		//1連目
		new AtkInfo(
			new AtkInfo.HitInfo[] {
				new AtkInfo.HitInfo( 20, eDamageArea.Left, 1.6f, 3.73f, 1.1f )
		}, 1f, 5, 15, 40, 60, 0, 0 ),
		//2連目
		new AtkInfo(
			new AtkInfo.HitInfo[] {
				new AtkInfo.HitInfo( 20, eDamageArea.Center, 1.6f, 3.73f, 1.3f )
		}, 1f, 5, 15, 40, 60, 0, 0 ),
		//3連目
		new AtkInfo(
			new AtkInfo.HitInfo[] {
				new AtkInfo.HitInfo( 29, eDamageArea.RightEnd, 1.6f, 3.73f, 1f )
		}, 1f, 5, 15, 40, 60, 0, 0 ),
		//4連目
		new AtkInfo(
			new AtkInfo.HitInfo[] {
				new AtkInfo.HitInfo( 28, eDamageArea.Center, 1.6f, 5f, 1.5f )
		}, 1f, 5, 15, 40, 60, 0, 0 ),
		//5連目
		new AtkInfo(
			new AtkInfo.HitInfo[] {
				new AtkInfo.HitInfo( 20, eDamageArea.Left, 1.6f, 3.73f, 0.6f ),
				new AtkInfo.HitInfo( 37, eDamageArea.Center, 0.6f ),
				new AtkInfo.HitInfo( 60, eDamageArea.Right, 0.8f ),
		}, 1f, 5, 15, 70, 90, 0, 0 ),
	};

	/// <summary>
	/// Ids may repeat within a combo; for example, Atk5 both opens and closes the fifth combo.
	/// </summary>
	private static ComboInfo[] m_comboInfo = {
		new ComboInfo( new eAtkID[]{ eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2 } ),
		new ComboInfo( new eAtkID[]{ eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk5, eAtkID.Atk3 } ),

		new ComboInfo( new eAtkID[]{ eAtkID.Atk3, eAtkID.Atk4, eAtkID.Atk1, eAtkID.Atk5, eAtkID.Atk2 } ),

		new ComboInfo( new eAtkID[]{ eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk4 } ),
		new ComboInfo( new eAtkID[]{ eAtkID.Atk5, eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk3, eAtkID.Atk5 } ),

		new ComboInfo( new eAtkID[]{ eAtkID.Atk4, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk5, eAtkID.Atk1 } ),
		new ComboInfo( new eAtkID[]{ eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk4, eAtkID.Atk5, eAtkID.Atk2 } ),
		new ComboInfo( new eAtkID[]{ eAtkID.Atk4, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk4 } ),
	};

	/// <summary>
	/// Helper.Break receives the upper-bound check and a message with the index. The explicit check
	/// then covers both ends, so GetAtkInfo(5) or GetAtkInfo(-1) returns new AtkInfo() instead of
	/// indexing the five-entry table.
	/// </summary>
	public static AtkInfo GetAtkInfo( int i ) {
		Helper.Break( m_atkInfo.Length > i, "[Error] GetAtkInfo " + i );
		if( i < 0 || m_atkInfo.Length <= i) { 
			return new AtkInfo(); 
		} else {
			return m_atkInfo[i];
		}
	}
	/// <summary>
	/// Same pattern over the eight combos: indexes 0 to 7 return a table entry, while
	/// GetComboInfo(8) returns an empty ComboInfo.
	/// </summary>
	public static ComboInfo GetComboInfo( int i ) {
		Helper.Break( m_comboInfo.Length > i, "[Error] GetComboInfo " + i ); 
		if( i < 0 || m_comboInfo.Length <= i) { 
			return new ComboInfo(); 
		} else {
			return m_comboInfo[i];
		}
	}
}
