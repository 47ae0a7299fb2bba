/*
 * Holds one enemy type's fixed five-entry attack table and serves entries by index, while combos
 * come from the shared EnemyComboInfo.
 */
using UnityEngine;

public class Ene4AtkInfo : EnemyAtkInfoBase {

	static AtkInfo[] m_atkInfo=
	{
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 25f, eDamageArea.LeftEnd, 1.65f, 2.32f , 1.1f )    } , 0.5f, 6f, 20f, 58f, 70f, 32f,15f ),//攻撃１
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 25f, eDamageArea.Right  , 1.65f, 2.25f , 1.1f )    } , 0.5f, 6f, 20f, 58f, 70f, 32f,15f ),//攻撃２
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 25f, eDamageArea.Left   , 1.65f, 2.16f , 1.4f )    } , 0.5f, 15f, 22f, 35f, 60f, 30f,14f),//攻撃３	
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 24f, eDamageArea.RightEnd, 1.65f, 2.6f , 1.2f)    } , 0.5f, 6f, 20f, 35f, 60f, 30f,14f),//攻撃４
		new AtkInfo(new AtkInfo.HitInfo[]{new AtkInfo.HitInfo( 25f, eDamageArea.Center      , 1.65f, 2.32f , 0.8f)   } , 0.5f, 20f, 25f, 28f, 45f, 33f,15f),//かみつき
	};

	/// <summary>
	/// A negative index passes the Helper.Break check but still gets a fresh default AtkInfo, as
	/// does any index of 5 or more.
	/// </summary>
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
		return EnemyComboInfo.Get(i);
	}
}
