/*
 * Boss3AI overrides Init with an empty body, adding no setup.
 */
using UnityEngine;

public class Boss3AI : EnemyAIBase {
	protected override void Init() {}
}	
