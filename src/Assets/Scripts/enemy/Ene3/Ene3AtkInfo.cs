/*
 * Holds a static table of five attack definitions, indexed from 0, each with one hit. The first
 * four entries share the same three leading timing values. The fifth uses smaller ones, 4 and 10
 * instead of 8 and 18, and its hit also carries PlayerData.eDisease.ePoison with a value of 0.7.
 * GetAtkInfo and GetComboInfo look up entries the same way as the other enemy info classes.
 */
using UnityEngine;

/// <summary>
/// 敵キャラ3の攻撃情報.
/// </summary>
public class Ene3AtkInfo : EnemyAtkInfoBase {
	//-------------------------------------------------------------------------
	// パブリックメンバ変数.
	//-------------------------------------------------------------------------

	//-------------------------------------------------------------------------
	// プライベートメンバ変数.
	//-------------------------------------------------------------------------

	// 攻撃情報.
	private static AtkInfo[] m_atkInfo = new AtkInfo[]{
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(21f, eDamageArea.Left, 1.65f, 2.87f, 1.0f),
			},
			0.5f, 8f, 18f,
			48f, 58f, 33f, 13f
		),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(21f, eDamageArea.Right, 1.65f, 2.87f, 1.0f),
			},
			0.5f, 8f, 18f,
			48f, 58f, 33f, 13f
		),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(22f, eDamageArea.Center, 1.65f, 2.87f, 1.5f),
			},
			0.5f, 8f, 18f,
			48f, 58f, 33f, 10f
		),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(24f, eDamageArea.Center, 1.65f, 2.54f, 1.7f),
			},
			0.5f, 8f, 18f,
			48f, 58f, 33f, 13f
		),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(25f, eDamageArea.Center, 1.65f, 3.15f, 1.0f, PlayerData.eDisease.ePoison, 0.7f),
			},
			0.5f, 4f, 10f,
			48f, 58f, 33f, 13f
		),
	};

	//-------------------------------------------------------------------------
	// パブリック関数.
	//-------------------------------------------------------------------------

	//------------------------------
	// コンストラクタ・デストラクタ.
	//------------------------------
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public Ene3AtkInfo() {
	}

	//------------------------------
	// プロパティ.
	//------------------------------

	//------------------------------
	// スタティック関数.
	//------------------------------
	/// <summary>
	/// 攻撃情報取得.
	/// </summary>
	/// <returns>The atk info.</returns>
	/// <param name="i">The index.</param>
	public static AtkInfo GetAtkInfo(int i) {
		// Only the upper bound goes to Helper.Break. The check below also catches negative
		// indices.
		Helper.Break(m_atkInfo.Length > i, "[Error] GetAtkInfo " + i);
		// An index outside 0..4 returns a default-constructed AtkInfo, so callers always get an
		// object back.
		if (i < 0 || m_atkInfo.Length <= i) {
			// 該当する要素が存在しない
			return new AtkInfo();
		}
		return m_atkInfo[i];
	}

	/// <summary>
	/// コンボ攻撃情報取得.
	/// </summary>
	/// <returns>The combo info.</returns>
	/// <param name="i">The index.</param>
	public static ComboInfo GetComboInfo(int i) {
		// Combos come from the shared EnemyComboInfo table, not from this class.
		return EnemyComboInfo.Get(i);
	}

	//-------------------------------------------------------------------------
	// プライベート関数.
	//-------------------------------------------------------------------------

}
