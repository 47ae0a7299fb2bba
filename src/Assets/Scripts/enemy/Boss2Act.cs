/*
 * The second boss's actions have no per-frame battle logic of their own. Init only sets the shadow
 * base height to twice m_EneSize, the attack and combo lookups forward to Boss2AtkInfo, and a
 * filter disables some actions.
 */
using UnityEngine;

/// <summary>
///	ボス２のアクション.
/// </summary>
public class Boss2Act : EnemyActBase
{
	//-------------------.
	// 初期化.
	protected override void Init()
	{
		m_Shadow.SetBaseHeight( 2.0f * m_EneSize );
	}

	//-------------------.
	// 更新.
	protected override void BattleMain()
	{
	}
	
	//----------------.
	// 攻撃情報取得(継承用処理).
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo( int i )
	{
		EnemyAtkInfoBase.AtkInfo info = Boss2AtkInfo.GetAtkInfo( i );
		return	info;
	}
	// コンボ情報取得(継承用処理).
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo( int i )
	{
		EnemyAtkInfoBase.ComboInfo combo = Boss2AtkInfo.GetComboInfo( i );
		return combo;
	}
	
	//--------------------------------.
	// 有効なアクションのフィルター.
	public override bool IsActEnable( eAct act )
	{
		// Atk6 to Atk8, all eight combos and RndMove return false; any other action returns true.
		switch( act )
		{
			case eAct.Atk6:
			case eAct.Atk7:
			case eAct.Atk8:

			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
			
			case eAct.RndMove:
			
				return false;
		}

		return true;
	}

}
