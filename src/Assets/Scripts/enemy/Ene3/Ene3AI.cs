using UnityEngine;

/// <summary>
/// Uses the EnemyAIBase behaviour unchanged, and Init adds nothing.
/// </summary>
public class Ene3AI : EnemyAIBase {

	public Ene3AI() {}

	/// <summary>
	/// Init.
	/// </summary>
	protected override void Init() {
	}
}
