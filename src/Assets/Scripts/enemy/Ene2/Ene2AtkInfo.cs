/*
 * Holds a fixed static table of five attack definitions for one enemy type, indexed from 0. The
 * first three entries each have one hit, the fourth has three hits and the fifth has four hits
 * across different damage areas. GetAtkInfo returns an entry by index. GetComboInfo hands combo
 * lookups to the shared EnemyComboInfo.
 */
using UnityEngine;

/// <summary>
/// 敵キャラ2の攻撃情報.
/// </summary>
public class Ene2AtkInfo : EnemyAtkInfoBase {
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
				new AtkInfo.HitInfo(20f, eDamageArea.Right, 1.6f, 2.63f, 1.0f),
			},
			0.5f, 2f, 15f,
			40f, 53f, 28f, 12f
		),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(20f, eDamageArea.Left, 1.6f, 2.63f, 1.0f),
			},
			0.5f, 2f, 15f,
			40f, 53f, 28f, 12f
			),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(20f, eDamageArea.Center, 1.6f, 2.63f, 1.5f),
			},
			0.5f, 2f, 15f,
			40f, 53f, 28f, 8f
			),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(25f, eDamageArea.RightEnd, 1.6f, 3.23f, 0.5f),
				new AtkInfo.HitInfo(26f, eDamageArea.Right, 0.5f),
				new AtkInfo.HitInfo(27f, eDamageArea.Center, 0.5f),
			},
			0.5f, 2f, 15f,
			50f, 66f, 43f, 15f
			),
		new AtkInfo(
			new AtkInfo.HitInfo[]{
				new AtkInfo.HitInfo(23f, eDamageArea.LeftEnd, 1.6f, 3.23f, 0.5f),
				new AtkInfo.HitInfo(25f, eDamageArea.Left, 0.5f),
				new AtkInfo.HitInfo(28f, eDamageArea.Center, 0.5f),
				new AtkInfo.HitInfo(32f, eDamageArea.Right, 0.5f),
			},
			0.5f, 2f, 15f,
			50f, 66f, 45f, 12f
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
	public Ene2AtkInfo() {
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
		// Helper.Break receives only the upper-bound test with an error message. A negative index
		// is not part of that test.
		Helper.Break(m_atkInfo.Length > i, "[Error] GetAtkInfo " + i);
		// Any index outside 0..4, for example -1 or 5, returns a freshly built default AtkInfo
		// instead of throwing.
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
		// Combo data is not enemy-specific here. The index goes straight to EnemyComboInfo.
		return EnemyComboInfo.Get(i);
	}

	//-------------------------------------------------------------------------
	// プライベート関数.
	//-------------------------------------------------------------------------

}
