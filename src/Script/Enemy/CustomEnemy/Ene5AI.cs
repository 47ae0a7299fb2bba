/*
 * Enemy AI that runs EnemyAIBase's decision logic unchanged, with an empty Init.
 */
using UnityEngine;

public class Ene5AI : EnemyAIBase
{
	protected override void Init()
	{
	}
}
