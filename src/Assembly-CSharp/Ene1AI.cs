/*
 * An enemy AI type whose empty Init leaves all behaviour to EnemyAIBase.
 */
using UnityEngine;

public class Ene1AI : EnemyAIBase
{
	public Ene1AI()
	{
		// none
	}

	protected override void Init()
	{
	}
}
