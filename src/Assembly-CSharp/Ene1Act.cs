/*
 * An enemy action type that reads attack and combo data from Ene1AtkInfo, sets its shadow height
 * from enemy size and limits which actions each model type may use.
 */
using UnityEngine;

public class Ene1Act : EnemyActBase
{
	public Ene1Act()
	{
		// none
	}
	
	protected override void Init()
	{
		// Shadow height scales with size, so an m_EneSize of 1.5 gives 3.0.
		m_Shadow.SetBaseHeight( 2.0f * m_EneSize );
	}

	protected override void BattleMain()
	{
	}

	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo( int i )
	{
		EnemyAtkInfoBase.AtkInfo info	= Ene1AtkInfo.GetAtkInfo( i );
		return info;
	}

	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo( int i )
	{
		EnemyAtkInfoBase.ComboInfo info	= Ene1AtkInfo.GetComboInfo( i );
		return info;
	}

	public override bool IsActEnable( eAct act )
	{
		// Each later model type unlocks more attacks: eType1 loses Atk2 to Atk5 and Combo1 to
		// Combo8, eType2 loses Atk3 to Atk5, eType3 loses Atk3 and Atk4, and eType4 loses only
		// Atk4.
		switch ( GetMdlType() ) {
		case GameEnemyInfo.eEneMdlType.eType1:
			switch ( act ) {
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
			default:
				break;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType2:
			switch ( act ){
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
				return false;
			default:
				break;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType3:
			switch ( act ){
			case eAct.Atk3:
			case eAct.Atk4:
				return false;
			default:
				break;
			}
			break;
		case GameEnemyInfo.eEneMdlType.eType4:
			switch ( act ){
			case eAct.Atk4:
				return false;
			default:
				break;
			}
			break;
		}

		// For every model type, Atk6 to Atk8 are refused and all other actions are allowed; an
		// eType3 request for Atk5 reaches this point and gets true.
		switch ( act ) {
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:
			return false;
		default:
			return true;
		}
	}
}
