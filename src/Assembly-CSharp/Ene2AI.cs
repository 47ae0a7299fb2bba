/*
 * A second enemy AI type with an empty Init, which leaves all behaviour to EnemyAIBase.
 */
using UnityEngine;

public class Ene2AI : EnemyAIBase
{
	public Ene2AI()
	{
		// none
	}

	protected override void Init()
	{
	}
}
