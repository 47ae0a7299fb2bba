/*
 * When idle, done thinking and away from its post, the boss requests a return to its fixed
 * position before the base update runs.
 */
using UnityEngine;

public class Boss1AI : EnemyAIBase {

	protected override void Init()
	{
	}
	
	protected override void UpdateAfter()
	{
		EnemyActBase.eAct active = m_ActBase.GetNow();
		switch( active ){
		case EnemyActBase.eAct.Idle:
			
			if( IsThinkEnd() && m_ActBase.IsAway() ){
				Request( EnemyActBase.eAct.ReturnToFixedPos );
			}
			
			break;
		}

		base.UpdateAfter();
	}
}
