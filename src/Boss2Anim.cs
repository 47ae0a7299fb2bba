/*
 * Supplies Boss2's per-animation data to the shared enemy animation base: a clip name and an
 * optional list of sound events for each eAnimID. Both lookups cast the id to int and index a
 * fixed array directly, so the order of each array must follow the enum order.
 */
using UnityEngine;

public class Boss2Anim : EnemyAnimBase {
	/// <summary>
	/// Clip names in eAnimID order. Empty strings fill the slots this boss has no clip for, and the
	/// last four ids all reuse move01.
	/// </summary>
	private string[] m_animNames = {
		"stand01",
		"down01",
		"attack01_start01",
		"attack02_start01",
		"attack03_start01",
		"attack04_start01",
		"attack05_start01",
		"",
		"",
		"",
		"attack01_loop01",
		"attack02_loop01",
		"attack03_loop01",
		"attack04_loop01",
		"attack05_loop01",
		"",
		"",
		"",
		"attack01_act01",
		"attack02_act01",
		"attack03_act01",
		"attack04_act01",
		"attack05_act01",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"damage_s01",
		"damage_l01_start",
		"damage_l01_loop",
		"damage_l01_end",
		"move01",
		"move01",
		"move01",
		"move01",
	};

	/// <summary>
	/// Sound cues per animation, also in eAnimID order. A null entry means the animation plays no
	/// sound, and the Damage entry carries four cues instead of one.
	/// </summary>
	private SndEvent[][] m_SndEvents = {
		null, //Stay,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ), new SndEvent(eSE_ID.Dead, 16), new SndEvent( eSE_ID.Act, 20 ), new SndEvent(eSE_ID.Dead2, 81) }, //Damage,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //Atk1Start,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //Atk2Start,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //Atk3Start,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //Atk4Start,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //Atk5Start,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, // Atk1Fin,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, // Atk2Fin,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, // Atk3Fin,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, // Atk4Fin,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, // Atk5Fin,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		new SndEvent[]{ new SndEvent( eSE_ID.STAGGER, 1, true ) }, //DamageS,
		new SndEvent[]{ new SndEvent( eSE_ID.Act, 1 ) }, //DamageLStart,
		null, //DamageLLoop,
		null, //DamageLEnd,
		null,
		null,
	};
	/// <summary>
	/// An id beyond the end of the array throws IndexOutOfRangeException instead of returning an
	/// empty name.
	/// </summary>
	public override string AnimStr( eAnimID id ) {
		return m_animNames[(int)id];
	}
	
	public override SndEvent[]  GetSndEvtList( eAnimID id ) {
		return m_SndEvents[(int)id];
	}

	/// <summary>
	/// These overrides only pass through to the base, adding no Boss2 per-frame work before or
	/// after the update.
	/// </summary>
	protected override void UpdateBefore() {
		base.UpdateBefore();
	}

	protected override void UpdateAfter() {
		base.UpdateAfter();
	}
}
