/*
 * Each update, if the enemy is Idle, has finished thinking and IsAway holds, this requests
 * ReturnToFixedPos; every other action passes through, and the base update runs afterward.
 */
using UnityEngine;


public class Boss2AI : EnemyAIBase
{

	/// <summary>コンストラクタ.</summary>
	public Boss2AI() : base()
	{
		
	}


	//-------------------.
	// 初期化.
	protected override void Init()
	{
	}

	//-------------------.
	// 更新後処理.
	protected override void UpdateAfter()
	{
		EnemyActBase.eAct	eActNow = m_ActBase.GetNow();
		switch( eActNow )
		{
			case EnemyActBase.eAct.Idle:
			if( IsThinkEnd()	//	思考完了中.
				&& m_ActBase.IsAway() )	//	一定以上離れているなら.
			{
				Request( EnemyActBase.eAct.ReturnToFixedPos );	//	固定位置に戻ってくるシチュエーション.
			}
			break;
			
			//	リターントゥ固定位置中、移動中.
			default:
			break;
		}
		base.UpdateAfter();
	}

}
