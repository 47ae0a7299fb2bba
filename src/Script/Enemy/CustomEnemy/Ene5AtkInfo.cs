/*
 * Holds this enemy type's five-entry attack table and returns entries by index, falling back to a
 * default AtkInfo outside 0 to 4.
 */
using UnityEngine;

public class Ene5AtkInfo : EnemyAtkInfoBase {
	
	/// <summary>
	/// The fourth and fifth rows carry the same values as the first and second.
	/// </summary>
	static AtkInfo[] m_atkInfo=
	{
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 15f, eDamageArea.Center, 1.6f, 1.5f , 1f )    } , 0.5f, 3f, 10f, 37f, 45f, 30f,4f ),//攻撃１
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 15f, eDamageArea.Right  , 1.6f, 1.5f , 1f )    } , 0.5f, 3f, 10f, 40f, 48f, 30f,4f ),//攻撃２
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 20f, eDamageArea.Center, 1.6f, 1.88f , 1f )    } , 0.5f, 3f, 10f, 52f, 60f, 42f,10f ),//攻撃3
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 15f, eDamageArea.Center, 1.6f, 1.5f , 1f )    } , 0.5f, 3f, 10f, 37f, 45f, 30f,4f ),//攻撃1
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 15f, eDamageArea.Right  , 1.6f, 1.5f , 1f )    } , 0.5f, 3f, 10f, 40f, 48f, 30f,4f ),//攻撃1

	};
	
	public static AtkInfo GetAtkInfo(int i) {
		Helper.Break(m_atkInfo.Length>i,"[Error] GetAtkInfo "+i);
		if(i<0||m_atkInfo.Length<=i)
		{
			
			return new AtkInfo();
		}
		return m_atkInfo[i];
	}
	
	public static ComboInfo GetComboInfo(int i)
	{
		// Combos come from the shared EnemyComboInfo table rather than a per-type list.
		return EnemyComboInfo.Get(i);
	}
}
