/*
 * Gives this enemy's clip names and sound cue lists by eAnimID, using the same 50-slot layout as
 * Boss3Anim. It has no act-loop or end clips, and its last four IDs all map to move01.
 */
using UnityEngine;

public class Ene1Anim : EnemyAnimBase
{
	/// <summary>
	/// The index equals the integer value of eAnimID, so the string.Empty lines must keep each
	/// later clip in its slot. The four damage clips sit at 42 to 45 and the four move01 entries at
	/// 46 to 49.
	/// </summary>
	private string[] m_animNames = {
		// Base
		"stand01"	,	// NONE = 0,
		"down01"	,	// DEAD,

		"attack01_start01"	,	// ATTACK01_START,
		"attack02_start01"	,	// ATTACK02_START,
		"attack03_start01"	,	// ATTACK03_START,
		"attack04_start01"	,	// ATTACK04_START,
		"attack05_start01"	,	// ATTACK05_START,

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		"attack01_loop01"	,	// ATTACK01_LOOP,
		"attack02_loop01"	,	// ATTACK02_LOOP,
		"attack03_loop01"	,	// ATTACK03_LOOP,
		"attack04_loop01"	,	// ATTACK04_LOOP,
		"attack05_loop01"	,	// ATTACK05_LOOP,

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		"attack01_act01"	,	// ATTACK01_ACT,
		"attack02_act01"	,	// ATTACK02_ACT,
		"attack03_act01"	,	// ATTACK03_ACT,
		"attack04_act01"	,	// ATTACK04_ACT,
		"attack05_act01"	,	// ATTACK05_ACT,

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -
		string.Empty	,	// -

		"damage_s01"	,	// DAMAGE_S,
		"damage_l01_start",	// DAMAGE_L_START,
		"damage_l01_loop"	,	// DAMAGE_L_LOOP,
		"damage_l01_end"	,	// DAMAGE_L_END,

		// Type1
		"move01"	,
		"move01"	,
		"move01"	,
		"move01"	,
	};

	/// <summary>
	/// Aligned entry for entry with m_animNames. Only down01, the five act clips, damage_s01 and
	/// damage_l01_loop carry cues, and the move01 slots have none. attack04_act01 queues Roll at 6,
	/// unlike the other act clips, which queue Atk at 1.
	/// </summary>
	private SndEvent[][] m_SndEvents = {
		// none
		null,
		// down01
		new SndEvent[]{
			new SndEvent( eSE_ID.Dead, 9)
		},

		// attack01_start01 
		null,
		// attack02_start01 
		null,
		// attack03_start01 
		null,
		// attack04_start01 
		null,
		// attack05_start01 
		null,

		// -
		null,
		// -
		null,
		// -
		null,

		// attack01_loop01 
		null,
		// attack02_loop01 
		null,
		// attack03_loop01 
		null,
		// attack04_loop01 
		null,
		// attack05_loop01 
		null,

		// -
		null,
		// -
		null,
		// -
		null,

		// attack01_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Atk, 1  )
		},
		// attack02_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Atk, 1  )
		},
		// attack03_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Atk, 1  )
		},
		// attack04_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Roll, 6  )
		},
		// attack05_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Atk, 1  )
		},

		// -
		null,
		// -
		null,
		// -
		null,

		// -
		null,
		// -
		null,
		// -
		null,
		// -
		null,

		// -
		null,
		// -
		null,
		// -
		null,
		// -
		null,

		// -
		null,
		// -
		null,
		// -
		null,
		// -
		null,

		// -
		null,
		// -
		null,
		// -
		null,
		// -
		null,

		// damage_s01
		new SndEvent[]{
			new SndEvent( eSE_ID.STAGGER, 1, true )
		},
		// damage_l01_start
		null,
		// damage_l01_loop
		new SndEvent[]{
			new SndEvent( eSE_ID.Move, 1, true )
		},
		// damage_l01_end
		null,

		// -
		null,
		// -
		null,
		// -
		null,
		// -
		null,
	};

	public Ene1Anim()
	{
		// none
	}

	public override string AnimStr( eAnimID id )
	{
		// An unchecked cast-to-index lookup, so IDs past 49 throw IndexOutOfRangeException.
		return m_animNames[( int )id];
	}

	public override SndEvent[] GetSndEvtList( eAnimID id )
	{
		// Returns null for most animations, so callers must check the result before iterating.
		return m_SndEvents[( int )id];
	}

	protected override void UpdateBefore()
	{
		base.UpdateBefore();
	}

	protected override void UpdateAfter()
	{
		base.UpdateAfter();
	}
}
