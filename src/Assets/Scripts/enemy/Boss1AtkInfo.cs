/*
 * Holds the first boss's attack and combo tables as static arrays and returns entries by index;
 * Boss1Act forwards its GetAtkInfo and GetComboInfo calls here. Entries 2 and 3 use the projectile
 * form of HitInfo, whose leading arguments are 0,0 and 0,1. Boss1Act uses m_PrjType and m_PrjID to
 * index slots holding one arm and one leg, so those values must stay within that range. The combo
 * comments count attacks from atk00 while eAtkID starts at Atk1, so atk04 in a comment means
 * eAtkID.Atk5.
 */
using UnityEngine;

/// <summary>
/// ボス１の攻撃情報.
/// </summary>
public class Boss1AtkInfo : EnemyAtkInfoBase
{
	/// <summary>
	/// The tables use StdFrame-4 and StdFrame-5, which give 26 and 25.
	/// </summary>
	const float StdFrame = 30;		// モーション作成時のフレームレート.

	/// <summary>攻撃情報リスト.</summary>
	private static AtkInfo[] m_atkInfo =
	{
		new AtkInfo(// [atkIdx:0]	振り向き攻撃1(長剣両手持ち).
			new AtkInfo.HitInfo[]{	// ヒットリスト.
				new AtkInfo.HitInfo( 39f, eDamageArea.Right, 1.6f, 3.43f, 0.65f ),
				new AtkInfo.HitInfo( 43f, eDamageArea.Center, 0.65f ),
				new AtkInfo.HitInfo( 49f, eDamageArea.Center, 0.65f ),
				new AtkInfo.HitInfo( 55f, eDamageArea.Left, 0.65f )},
			1.0f, StdFrame-4, 39f, 100f, 125f, 0f, 0f
		),
		new AtkInfo(// [atkIdx:1]	振り向き攻撃2(スタッグ付き長剣両手持ち).
			new AtkInfo.HitInfo[]{	// ヒットリスト.
				new AtkInfo.HitInfo(52f,eDamageArea.Center, 1.54f, 4.14f, 2f,PlayerData.eDisease.eConfusion, 0.8f),},
			1.0f, StdFrame-4, 47f, 87f, 120f, 0f, 0f
		),
		new AtkInfo( // [atkIdx:2]	攻撃5(左腕ミサイル).
			new AtkInfo.HitInfo[]{	// ヒットリスト.
					// 腕飛び道具開始時間　持続時間　移動開始予兆時間　回転準備時間　回転持続時間　移動開始戻り時間　戻り時間　腕の方向　
					new AtkInfo.HitInfo( 0, 0, 0.0f,5.0f,0.0f,10.0f, 15.0f,eDamageArea.Left, 1.0f,2.2f ),
				}, 
				1.0f, StdFrame-5
			),
		new AtkInfo( // [atkIdx:3]	攻撃(足飛ばし).
			new AtkInfo.HitInfo[]{	// ヒットリスト.
					new AtkInfo.HitInfo( 0, 1, 0.0f,5.0f,0.0f,10.0f, 15.0f, eDamageArea.Center, 1.5f, 2.5f ),
				}, 
				1.0f, StdFrame-5
			),
		new AtkInfo(// [atkIdx:4]	足蹴攻撃(片足).
			new AtkInfo.HitInfo[]{	// ヒットリスト.
				new AtkInfo.HitInfo( 40f, eDamageArea.Left, 1.65f, 3.07f, 0.25f ),
				new AtkInfo.HitInfo( 43f, eDamageArea.Right, 0.25f ),
				new AtkInfo.HitInfo( 46f, eDamageArea.Left, 0.25f ),
				new AtkInfo.HitInfo( 49f, eDamageArea.Right, 0.25f ),
				new AtkInfo.HitInfo( 52f, eDamageArea.Left, 0.25f ),
				new AtkInfo.HitInfo( 55f, eDamageArea.Right, 0.25f ),
				new AtkInfo.HitInfo( 58f, eDamageArea.Left, 0.25f ),
				new AtkInfo.HitInfo( 61f, eDamageArea.Right, 0.25f ),
				new AtkInfo.HitInfo( 64f, eDamageArea.Left, 0.25f ),
				new AtkInfo.HitInfo( 67f, eDamageArea.Right, 0.25f ),
				},
			1.0f, StdFrame-4, 40f, 115f, 140f, 0f, 0f
		),
	};

	//------------------------------.
	// コンボインフォリスト.
	private static ComboInfo[] m_comboInfo =
	{
		new ComboInfo(// [comboIdx:0] atk00→atk01→atk04→atk00→atk01.
			eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2
		),
		new ComboInfo(// [comboIdx:1] atk01→atk00→atk01→atk04→atk02.
			eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk5, eAtkID.Atk3
		),
		new ComboInfo(// [comboIdx:2] atk02→atk03→atk00→atk04→atk01.
			eAtkID.Atk3, eAtkID.Atk4, eAtkID.Atk1, eAtkID.Atk5, eAtkID.Atk2
		),
		new ComboInfo(// [comboIdx:3] atk04→atk00→atk01→atk02→atk03.
			eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk4
		),
		new ComboInfo(// [comboIdx:4] atk04→atk01→atk00→atk02→atk04.
			eAtkID.Atk5, eAtkID.Atk2, eAtkID.Atk1, eAtkID.Atk3, eAtkID.Atk5
		),
		new ComboInfo(// [comboIdx:5] atk03→atk01→atk02→atk04→atk00.
			eAtkID.Atk4, eAtkID.Atk2, eAtkID.Atk3, eAtkID.Atk5, eAtkID.Atk1
		),
		new ComboInfo(// [comboIdx:6] atk00→atk01→atk03→atk04→atk01.
			eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk4, eAtkID.Atk5, eAtkID.Atk2
		),
		new ComboInfo(// [comboIdx:7] atk03→atk04→atk00→atk01→atk03.
			eAtkID.Atk4, eAtkID.Atk5, eAtkID.Atk1, eAtkID.Atk2, eAtkID.Atk4
		),
	};
	
	//------------------------------.

	//----------------.
	// atkID取得.
	public static AtkInfo GetAtkInfo( int i )
	{
		Helper.Break( m_atkInfo.Length > i, "[Error] GetAtkInfo " + i );
		// An out-of-range index returns a fresh default AtkInfo instead of throwing: there are
		// five entries, so i = 5 and i = -1 both get new AtkInfo().
		if ( i < 0 || m_atkInfo.Length <= i ) return new AtkInfo();
		return	m_atkInfo[i];
	}
	
	//----------------.
	// comboID取得.
	public static ComboInfo GetComboInfo( int i )
	{
		Helper.Break( m_comboInfo.Length > i, "[Error] GetComboInfo " + i );
		// The same guard applies to the eight combos, where valid indices are 0 through 7.
		if ( i < 0 || m_comboInfo.Length <= i ) return new ComboInfo();
		return	m_comboInfo[i];
	}
};
