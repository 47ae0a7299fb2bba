/*
 * Supplies the animation clip names and sound-event lists for one enemy type. Both are looked up
 * by casting an EnemyAnimBase.eAnimID to an index into two parallel fifty-slot tables. The
 * per-frame hooks add nothing to the base class.
 */
using UnityEngine;

public class Ene4Anim : EnemyAnimBase 
{
	/// <summary>
	/// Slot order runs as follows: stand and down come first, then the start, loop and act clips
	/// for attacks one to five, each group padded with empty entries. Damage clips begin at index
	/// 42 and move01 fills 46 to 49. An empty string marks an id this enemy has no clip for.
	/// </summary>
	private string[] m_animNames=
	{
		"stand01",
		"down01",
		"attack01_start01",
		 "attack02_start01",
		  "attack03_start01",
		   "attack04_start01",
		    "attack05_start01",
			 string.Empty,
			  string.Empty,
			   string.Empty,
				"attack01_loop01",
				 "attack02_loop01",
				  "attack03_loop01",
				   "attack04_loop01",
				    "attack05_loop01",
					 string.Empty,
					  string.Empty,
					   string.Empty,
						"attack01_act01",
						 "attack02_act01",
						  "attack03_act01",
						   "attack04_act01",
						    "attack05_act01",
							 string.Empty,
							  string.Empty,
							   string.Empty,
							    string.Empty,
								 string.Empty,
								  string.Empty,
								   string.Empty,
								    string.Empty,
									 string.Empty,
									  string.Empty,
									   string.Empty,
									    string.Empty,
										 string.Empty,
										  string.Empty,
										   string.Empty,
										    string.Empty,
											 string.Empty,
											  string.Empty,
											   string.Empty,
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
	/// Uses the same order as m_animNames, and a null slot means that animation plays no sound.
	/// Only stand01, down01, damage_l01_loop (index 44) and the first move01 (index 46) carry
	/// events here.
	/// </summary>
	private SndEvent[][] m_SndEvents =
	{
		new SndEvent[]
		{
			new SndEvent(eSE_ID.Move,1),
		},
		new SndEvent[]
		{
			new SndEvent(eSE_ID.Dead,20),
		},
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
		new SndEvent[]
		{
			new SndEvent(eSE_ID.STAGGER,1,true), 
		},
		null,
		new SndEvent[]
		{
			new SndEvent(eSE_ID.Move,1,true),
		},
		null,
		null,
		null,
	};



	public override string AnimStr( eAnimID id )
	{
		return m_animNames[(int)id];
	}

	public  override SndEvent[] GetSndEvtList(eAnimID id)
	{
		return m_SndEvents[(int)id];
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
