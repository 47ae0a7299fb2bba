using UnityEngine;

/// <summary>
/// Both tables are indexed by (int)eAnimID, so entry order must match the enum exactly.
/// </summary>
public class Ene2Anim : EnemyAnimBase {
	/// <summary>
	/// An empty string means this enemy has no clip for that ID. The four trailing entries all use
	/// the same clip.
	/// </summary>
	string[] m_animNames = new string[]{
		"stand01",

		"down01",
		
		// Atk01_Start
		"attack01_start01",
		// Atk02_Start
		"attack02_start01",
		// Atk03_Start
		"attack03_start01",
		// Atk04_Start
		"attack04_start01",
		// Atk05_Start
		"attack05_start01",
		// Atk06_Start
		"",
		// Atk07_Start
		"",
		// AtkAll_Start
		"",
		
		// Atk01_Loop
		"attack01_loop01",
		// Atk02_Loop
		"attack02_loop01",
		// Atk03_Loop
		"attack03_loop01",
		// Atk04_Loop
		"attack04_loop01",
		// Atk05_Loop
		"attack05_loop01",
		// Atk06_Loop
		"",
		// Atk07_Loop
		"",
		// AtkAll_Loop
		"",

		// Atk01_Act
		"attack01_act01",
		// Atk02_Act
		"attack02_act01",
		// Atk03_Act
		"attack03_act01",
		// Atk04_Act
		"attack04_act01",
		// Atk05_Act
		"attack05_act01",
		// Atk06_Act
		"",
		// Atk07_Act
		"",
		// AtkAll_Act
		"",

		// Atk01_Charge
		"",
		// Atk02_Charge
		"",
		// Atk03_Charge
		"",
		// Atk04_Charge
		"",
		// Atk05_Charge
		"",
		// Atk06_Charge
		"",
		// Atk07_Charge
		"",

		// Atk01_Release
		"",
		// Atk02_Release
		"",
		// Atk03_Release
		"",
		// Atk04_Release
		"",
		// Atk05_Release
		"",
		// Atk06_Release
		"",
		// Atk07_Release
		"",

		// Combo Anim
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
	/// Parallel to m_animNames: same length and order. A null entry means no sound event for that
	/// animation.
	/// </summary>
	EnemyAnimBase.SndEvent[][] m_SndEvents = new EnemyAnimBase.SndEvent[][]{
		null,

		// DOWN
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Dead, 30)},

		// Act Attack
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Act, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Act, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Act, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Act, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Act, 1)},
		null,	// Atk06_Start
		null,	// Atk07_Start
		null,	// AtkAll_Start

		null,	// Atk01_Loop
		null,	// Atk02_Loop
		null,	// Atk03_Loop
		null,	// Atk04_Loop
		null,	// Atk05_Loop
		null,	// Atk06_Loop
		null,	// Atk07_Loop
		null,	// AtkAll_Loop

		// Atk01_Act
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Atk, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Atk, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Atk, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Atk, 1)},
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Atk, 1)},
		null,	// Atk06_Act
		null,	// Atk07_Act
		null,	// AtkAll_Act

		// Charge
		null,	// Atk01_Charge
		null,	// Atk02_Charge
		null,	// Atk03_Charge
		null,	// Atk04_Charge
		null,	// Atk05_Charge
		null,	// Atk06_Charge
		null,	// Atk07_Charge

		// Release
		null,	// Atk01_Release
		null,	// Atk02_Release
		null,	// Atk03_Release
		null,	// Atk04_Release
		null,	// Atk05_Release
		null,	// Atk06_Release
		null,	// Atk07_Release

		// Combo Anim
		null,
		null,
		null,
		null,
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.STAGGER, 1, true)},

		null,
		new EnemyAnimBase.SndEvent[]{new EnemyAnimBase.SndEvent(EnemyAnimBase.eSE_ID.Move, 1, true)},
		null,
		null,
		null,
	};

	public Ene2Anim() {}

	// アニメ文字列
	public override string AnimStr(eAnimID id) {
		// There is no bounds check. An ID past the table end throws IndexOutOfRangeException.
		return m_animNames[(int)id];
	}

	// サウンドのリスト
	public override EnemyAnimBase.SndEvent[] GetSndEvtList(eAnimID id) {
		// May return null, so callers must allow for animations without sound events.
		return m_SndEvents[(int)id];
	}

	/// <summary>
	/// 前処理.
	/// </summary>
	protected override void UpdateBefore() {
		// Only defers to the base class. Per-frame work for this enemy would go here.
		base.UpdateBefore();
	}
	
	/// <summary>
	/// 後処理.
	/// </summary>
	protected override void UpdateAfter() {
		// Only defers to the base class.
		base.UpdateAfter();
	}
}
