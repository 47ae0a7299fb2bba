using UnityEngine;

/// <summary>
/// Clip names and sound events are indexed by (int)eAnimID, so entry order must match the enum
/// exactly. string.Empty means the boss has no clip for that ID, and all four walk IDs share
/// "move01".
/// </summary>
public class Boss1Anim : EnemyAnimBase
{
	//-------------------.
	private	string[]	m_animNames = new string[]
	{
		"stand01",					// Stand			待機.
		"down01",					// Dmg00_Down		ダウン.
		"attack01_start01",			// Atk00_S			攻撃01(突き刺し).
		"attack02_start01",			// Atk01_S			攻撃02(ミサイル低).
		"attack03_start01",			// Atk02_S			攻撃03(持ち上げ有).
		"attack04_start01",			// Atk03_S			攻撃04(持ち上げ有).
		"attack05_start01",			// Atk04_S			攻撃05(足上げ).
		string.Empty,				// Atk05_S			攻撃02(ミサイル高).
		string.Empty,				// Atk06_S			攻撃04(持ち上げ無).
		string.Empty,				// Atk07_S			攻撃05(足持ち上げ).

		"attack01_loop01",			// Atk00_Loop		攻撃01(突き刺し).
		"attack02_loop01",			// Atk01_Loop		攻撃02(ミサイル低).
		"attack03_loop01",			// Atk02_Loop		攻撃03(持ち上げ有).
		"attack04_loop01",			// Atk03_Loop		攻撃04(持ち上げ有).
		"attack05_loop01",			// Atk04_Loop		攻撃05(足上げ).
		string.Empty,				// Atk05_Loop		攻撃02(ミサイル高).
		string.Empty,				// Atk06_Loop		攻撃04(持ち上げ無).
		string.Empty,				// Atk07_Loop		攻撃05(足持ち上げ).

		"attack01_act01",			// Atk00_F			攻撃01(突き刺し).
		"attack02_act01",			// Atk01_F			攻撃02(ミサイル低).
		"attack03_act01",			// Atk02_F			攻撃03(持ち上げ有).
		"attack04_act01",			// Atk03_F			攻撃04(持ち上げ有).
		"attack05_act01",			// Atk04_F			攻撃05(足上げ).
		string.Empty,				// Atk05_F			攻撃02(ミサイル高).
		string.Empty,				// Atk06_F			攻撃04(持ち上げ無).
		string.Empty,				// Atk07_F			攻撃05(足持ち上げ).
		string.Empty,				// Atk08_F			攻撃04(ループ殺し).
		string.Empty,				// Atk09_F			攻撃05(足持ち上げ).
		"attack03_act_loop01",		// Atk02_F_Loop		攻撃03(利き手に持ち替え).
		"attack04_act_loop01",		// Atk03_F_Loop		攻撃04(持ち上げ有→足蹴).

		string.Empty,				// AtkStep01_F		攻撃04(ループ殺し).
		string.Empty,				// AtkStep01S_F		攻撃05(足持ち上げ).
		string.Empty,				// AtkStep02_F		攻撃03(利き手持ち替え).
		string.Empty,				// AtkStep02R_F		攻撃04(持ち上げ有→足蹴).
		string.Empty,
		string.Empty,

		"attack03_end01",			// Atk02_Ed			攻撃03(持ち上げ).
		"attack04_end01",			// Atk03_Ed			攻撃04(持ち上げ有).
		string.Empty,				// Atk04_Ed			攻撃05(足上げ).
		string.Empty,				// Atk07_Ed			攻撃05(足持ち上げ).
		string.Empty,

		string.Empty,				// AtkStepEd_End	AtkStepEd_End.
		
		"damage_s01",				// Dmg01_S			被ダメージ(小))
		"damage_l01_start",			// Dmg01_L_S		被ダメージ(大))
		"damage_l01_loop",			// Dmg01_L_Loop		被ダメージ(大))
		"damage_l01_end",			// Dmg01_L_F		被ダメージ(大))

		"move01",					// Walk_F			歩行.
		"move01",					// Walk_L			左歩行.
		"move01",					// Walk_R			右歩行.
		"move01",					// Walk_B			後歩行.
	};

	/// <summary>
	/// This table runs parallel to m_animNames and must keep the same length and order. A null row
	/// means the clip plays no sound.
	/// </summary>
	static readonly SndEvent[][] m_SndEvents =
	{
		null,
		new SndEvent[]{new SndEvent( eSE_ID.Act, 3), new SndEvent( eSE_ID.Dead, 56 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 20 ), new SndEvent( eSE_ID.Act2, 29 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 24 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 20 ), new SndEvent( eSE_ID.Act2, 27 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 20 ), new SndEvent( eSE_ID.Act2, 28 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 30 )},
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
		new SndEvent[]{new SndEvent( eSE_ID.Act2, 11 ), new SndEvent( eSE_ID.Act2, 84 ), new SndEvent( eSE_ID.Act2, 133 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act2, 1 ), new SndEvent( eSE_ID.Act2, 87 ), new SndEvent( eSE_ID.Act2, 127 )},
		new SndEvent[]{new SndEvent( eSE_ID.Lnch, 1 ), new SndEvent( eSE_ID.Act2, 25 )},
		new SndEvent[]{new SndEvent( eSE_ID.Lnch, 1 ), new SndEvent( eSE_ID.Act2, 25 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1, 20 ), new SndEvent( eSE_ID.Roll, 30 ), new SndEvent( eSE_ID.Act, 90, 20 ), new SndEvent( eSE_ID.Act2, 113 ), new SndEvent( eSE_ID.Act2, 140 )},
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
		new SndEvent[]{new SndEvent( eSE_ID.Act2, 30 )},
		new SndEvent[]{new SndEvent( eSE_ID.Act2, 27 )},
		null,
		null,
		null,
		null,
		null,
		null,
		new SndEvent[]{new SndEvent( eSE_ID.STAGGER, 1, true )},
		new SndEvent[]{new SndEvent( eSE_ID.Act, 1 )},
		new SndEvent[]{new SndEvent( eSE_ID.Move, 1, true )},
		null,
		null,
		null,
	};

	//-------------------.
	// コンストラクタ.
	public Boss1Anim() : base()
	{
		
	}

	//----------------.
	// アニメ文字列取得.
	public override string AnimStr( eAnimID id )
	{
		// There is no bounds check, so an id past the table throws. The result can be
		// string.Empty.
		return	m_animNames[(int)id];
	}

	//----------------.
	// SE情報取得.
	public override SndEvent[] GetSndEvtList( eAnimID id )
	{
		// This can return null for clips without sounds.
		return	m_SndEvents[(int)id];
	}

	//-------------------.
	// 更新前処理.
	protected override void UpdateBefore()
	{
		// アニメーションブレンド処理.
		base.UpdateBefore();
	}
	
	//-------------------.
	// 更新後処理.
	protected override void UpdateAfter()
	{
		// 基底クラスの更新.
		base.UpdateAfter();
	}
};
