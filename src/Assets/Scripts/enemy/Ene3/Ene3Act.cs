/*
 * Sets the shadow height from the enemy size and draws attack and combo data from Ene3AtkInfo. It
 * limits the allowed acts by model type. Movement and damage are left to EnemyActBase.
 */
using UnityEngine;

public class Ene3Act : EnemyActBase {
	public Ene3Act() {}

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void Init() {
		// The shadow's base height is twice the enemy size.
		m_Shadow.SetBaseHeight(2.0f*m_EneSize);
	}

	/// <summary>
	/// バトルの事ならなんでもいい処理.
	/// </summary>
	protected override void BattleMain() {
	}

	/// <summary>
	/// 攻撃情報取得.
	/// </summary>
	/// <returns>The atk info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo(int i) {
		EnemyAtkInfoBase.AtkInfo atkinfo = Ene3AtkInfo.GetAtkInfo(i);

		return atkinfo;
	}

	/// <summary>
	/// コンボ攻撃情報取得.
	/// </summary>
	/// <returns>The combo info.</returns>
	/// <param name="i">The index.</param>
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo(int i) {
		EnemyAtkInfoBase.ComboInfo combinfo = Ene3AtkInfo.GetComboInfo(i);

		return combinfo;
	}

	/// <summary>
	/// The pattern matches Ene2Act except for types 3 and 4. eType3 refuses Atk3 and Atk4, eType4
	/// refuses Atk4, and Atk6 to Atk8 are refused for every type.
	/// </summary>
	public override bool IsActEnable(eAct act) {
		switch (GetMdlType()) {
		default:
			break;
		case GameEnemyInfo.eEneMdlType.eType1:
			switch (act) {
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
			case eAct.Atk4:
				return false;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType4:
			switch (act) {
			case eAct.Atk4:
				return false;
			}
			break;
		}

		switch (act) {
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:
			return false;
		}

		return true;
	}
}
