using UnityEngine;

public class Ene4AI : EnemyAIBase {

	public Ene4AI() {}

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void Init() {
	}

	/// <summary>
	/// Determines the next think time.
	/// </summary>
	/// <param name="time">Time.</param>
	protected override void NextThink(float time) {
		// After a random move, the think time is zeroed so the next decision comes on the next
		// update.
		if (m_PrevAct == EnemyActBase.eAct.RndMove) {
			time = 0f;
		}
		m_ThinkingTime = time;
	}
}
