/*
 * Declares three callbacks taking an animation state and enemy animation ID.
 */
using UnityEngine;

public interface AnimEvent
{
	void evtAtk(AnimationState anim, EnemyAnimBase.eAnimID animID);

	void evtStart(AnimationState anim, EnemyAnimBase.eAnimID animID);

	void evtEnd(AnimationState anim, EnemyAnimBase.eAnimID animID);
}
