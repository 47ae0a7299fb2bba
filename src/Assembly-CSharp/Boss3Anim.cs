/*
 * Supplies this boss's animation clip names and timed sound cue lists, both looked up by casting
 * eAnimID to an array index into two parallel tables. Each table holds 50 entries in the same
 * order, so entry n of one describes the same animation as entry n of the other. The update hooks
 * only forward to EnemyAnimBase.
 */
using UnityEngine;

public class Boss3Anim : EnemyAnimBase
{
	/// <summary>
	/// Clip names in eAnimID order. The string.Empty lines hold unused IDs so that later clips stay
	/// at their slots, such as the three after the five start clips. Adding or removing a line
	/// shifts every following ID onto the wrong clip.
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

		"attack01_act_loop01"	,	// ATTACK01_ACT_LOOP,
		"attack02_act_loop01"	,	// ATTACK02_ACT_LOOP,
		"attack03_act_loop01"	,	// ATTACK03_ACT_LOOP,

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		"attack01_end01"	,	// ATTACK01_END,
		"attack02_end01"	,	// ATTACK02_END,
		"attack03_end01"	,	// ATTACK03_END,

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		"damage_s01"	,	// DAMAGE_S,
		"damage_l01_start",	// DAMAGE_L_START,
		"damage_l01_loop"	,	// DAMAGE_L_LOOP,
		"damage_l01_end"	,	// DAMAGE_L_END,
		
		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -

		string.Empty	,	// -
	};

	/// <summary>
	/// Sound cues for each animation, aligned entry for entry with m_animNames; null means that
	/// animation queues no cues. Each SndEvent pairs a sound ID with a number given per cue. For
	/// example, attack01_start01 queues Act at 1 and E_Chg at 10.
	/// </summary>
	private SndEvent[][] m_SndEvents = {
		// none
		null,
		// down01
		new SndEvent[]{
			new SndEvent( eSE_ID.Dead, 1 )
		},

		// attack01_start01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
			new SndEvent( eSE_ID.E_Chg, 10 ),
		},
		// attack02_start01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack03_start01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack04_start01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack05_start01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},

		// -
		null,
		// -
		null,
		// -
		null,

		// attack01_loop01 
		new SndEvent[]{
			new SndEvent( eSE_ID.E_Fill, 1 ),
		},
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
			new SndEvent( eSE_ID.Act, 1 ),
			new SndEvent( eSE_ID.Lnch_e, 18 ),
		},
		// attack02_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack03_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack04_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},
		// attack05_act01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 ),
		},

		// -
		null,
		// -
		null,
		// -
		null,

		// attack01_act_loop01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Lnch_bld, 999 ),
		},
		// attack02_act_loop01 
		new SndEvent[]{
			new SndEvent( eSE_ID.Lnch_lsr, 999 ),
		},
		// attack03_act_loop01 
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

		// attack01_end01 
		null,
		// attack02_end01 
		null,
		// attack03_end01 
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
			new SndEvent( eSE_ID.Act, 1 )
		},
		// damage_l01_start
		new SndEvent[]{
			new SndEvent( eSE_ID.STAGGER, 1, true )
		},
		// damage_l01_loop
		new SndEvent[]{
			new SndEvent( eSE_ID.Act, 1 )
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

	public Boss3Anim()
	{
		// none
	}

	public override string AnimStr( eAnimID id )
	{
		// Casts the ID straight to an index with no range check, so an ID of 50 or more throws
		// IndexOutOfRangeException. Unused IDs return string.Empty.
		return m_animNames[( int )id];
	}

	public override SndEvent[] GetSndEvtList( eAnimID id )
	{
		// Uses the same unchecked indexing as AnimStr, and callers must handle a null result for
		// animations without cues.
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
