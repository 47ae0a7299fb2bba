/*
 * Holds the player's stats in three arrays, one each for ints, bytes and floats, indexed by
 * private enums, and clamps values in most setters. Init resets level, money, statuses and
 * equipment and adds starting items through UserData. InitLevel sets base stats at level 0 and
 * then calls LevelUp once. LevelUp picks a random growth row, raises stats, then adds the new
 * level's requirement from the experience table to a remaining-experience counter. AddExp lowers
 * that counter, and IsLevelUp reports when it reaches zero or below. A nested SaveDataOnField
 * holds position and rotation, attached and detached separately.
 */
using UnityEngine;

//------------------------------------------------------------
/*! @brief	ユーザデータ
 */
//------------------------------------------------------------
public sealed class PlayerData {
	// 定数
	private enum eIParamIdx {	// 整数パラメータ配列index
		eLevel = 0,
		eHpMax,
		eHp,		//!< @brief	ＨＰ
		eApMax,
		eAtk,		//!< @brief	攻撃力
		eDef,		//!< @brief	防御力
		eExp,		//!< @brief	経験値
		eExpForLevelUp,		//!< @brief	次のレベルアップまでの必要経験値
		eMoney,		//!< @brief	お金
		eWeapon,	//!< @brief	選択武器
		eArmor,		//!< @brief	鎧

		eMax,
	};
	public const int NUMBER_OF_I_PARAM = (int)eIParamIdx.eMax;
	/// <summary>
	/// Slots of m_bParam. The first five must keep the same order as eDisease, because
	/// GetDiseaseLv, IsDiseased, RemoveDisease and ClearDisease index this array directly with
	/// eDisease values.
	/// </summary>
	private enum eBParamIdx {	// ビットフラグ配列index
		ePoisonLv = 0,		//!< @brief	毒レベル
		eBlindLv,			//!< @brief	盲目レベル
		eConfusionLv,		//!< @brief	混乱レベル
		eIdatenLv,			//!< @brief	イダテンの術レベル
		eCantUseItemLv,		//!< @brief	アイテム使用不可レベル
		eInvisibleLv,		//!< @brief	見えビレベル
		eGender,			//!< @brief	性別
		eUseCandy,			//!< @brief あめちゃんを使ったかどうか

		eMax,
	};
	public const int NUMBER_OF_B_PARAM = (int)eBParamIdx.eMax;
	/// <summary>
	/// Slots of m_fParam. SetAp clamps the float AP between 0 and the integer eApMax slot.
	/// </summary>
	private enum eFParamIdx {	// ｆｌｏａｔパラメータ配列index
		eAp = 0,							//!< @brief	気力
		eCantUseFrameLeft,					//!< @brief	回復アイテム使用不可のフレーム数
		eInvincibleFrameLeft,				//!< @brief	無敵時間
		eInvisibleSecondLeft,				//!< @brief	見えビ秒数

		eMax,
	};
	public const int NUMBER_OF_F_PARAM = (int)(eFParamIdx.eMax);

	/// <summary>
	/// At or above this level, LevelUp changes nothing, AddExp zeroes the level-up counter and
	/// GetNextLevelExp returns 0.
	/// </summary>
	public const int MAX_LEVEL = 1000;
	/// <summary>
	/// InitLevel levels up once right after applying this value, so a reset player ends at level 1.
	/// </summary>
	public const int INIT_LEVEL = 0;
	public const int INIT_HP = 200;
	public const int INIT_AP = 100;
	public const int INIT_ATK = 2;
	public const int INIT_DEF = 2;
	public const int INIT_MONEY = 1000;		//!< @brief	初期金額
	public const int INIT_BOMLV = 0;		//!< @brief	初期ボムLv
	public const int INIT_BOMTIME = 15;		//!< @brief	初期ボム制限時間

	/// <summary>
	/// Each level-up adds a stat's BASE plus the truncated product of a growth rate, its RND_RANGE
	/// and Helper.GetFRandom(). Because AP's range is 0, every level adds exactly 5 AP.
	/// </summary>
	public const int GROW_UP_HP_QUANTITY = 50000;
	public const int GROW_UP_HP_BASE = 50;
	public const int GROW_UP_HP_RND_RANGE = 25;
	public const int GROW_UP_AP_QUANTITY = 5000;
	public const int GROW_UP_AP_BASE = 5;
	public const int GROW_UP_AP_RND_RANGE = 0;
	public const int GROW_UP_ATK_QUANTITY = 1000;
	public const int GROW_UP_ATK_BASE = 1;
	public const int GROW_UP_ATK_RND_RANGE = 1;
	public const int GROW_UP_DEF_QUANTITY = 1000;
	public const int GROW_UP_DEF_BASE = 1;
	public const int GROW_UP_DEF_RND_RANGE = 1;
	public const int MAX_BOMB_LEVEL = 2;

	// 構造体
	//!< @brief	ゲーム内で成長するパラメータのレンジ
	private struct GROW_UP_TYPE {
		public float m_HpRndRate;
		public float m_ApRndRate;
		public float m_AtkRndRate;
		public float m_DefRndRate;

		public GROW_UP_TYPE(float hp, float ap, float atk, float def) {
			m_HpRndRate = hp;
			m_ApRndRate = ap;
			m_AtkRndRate = atk;
			m_DefRndRate = def;
		}
	};

	//!< @brief	ゲーム内でのレベル毎に必要な経験値
	private class GROW_UP_EXP {
		public enum eIncType {
			eLinear = 0,		//!< @brief	直線的
			eWave,				//!< @brief	徐々に増えていって、徐々に減って
			ePow2Curve,			//!< @brief	二次関数的
		}
		public int m_MinLv;
		public int m_MaxLv;
		public int m_MinEx;
		public int m_MaxEx;
		public eIncType m_IncType;

		public GROW_UP_EXP( int minlv, int maxlv, int minEx, int maxEx, eIncType type ) {
			m_MinLv = minlv;
			m_MaxLv = maxlv;
			m_MinEx = minEx;
			m_MaxEx = maxEx;
			m_IncType = type;
		}

		/// <summary>
		/// Returns 0 for a level outside the band. Linear example with band 1–15 and experience
		/// 9–288: level 8 gives 9 + (int)(279 × 7 / 14) = 9 + 139 = 148.
		/// </summary>
		public int GetNecessaryExpToLevelUp(int level) {
			int ret = 0;

			if( IsIn(level) ) {
				switch( m_IncType ) {
				case eIncType.eLinear:
					ret = m_MinEx + (int)((float)((m_MaxEx - m_MinEx) * (level - m_MinLv)) / (float)(m_MaxLv - m_MinLv));
					break;
				case eIncType.eWave:
					// Half-cosine ease: the band's first level gives MinEx, its last gives MaxEx
					// and its midpoint gives half the span. For band 301–600 that is 135855 at
					// level 301 and 882405 at level 600.
					ret = m_MinEx + (int)((m_MaxEx - m_MinEx) * 0.5f * (1.0f + -Mathf.Cos(Mathf.PI * (level - m_MinLv) / (float)(m_MaxLv - m_MinLv))));
					break;
				case eIncType.ePow2Curve:
				{
					// s is the fraction of the way through the band, so halfway adds only a
					// quarter of the experience span.
					float s = (float)(level - m_MinLv) / (float)(m_MaxLv - m_MinLv);
					ret = m_MinEx + (int)((m_MaxEx - m_MinEx) * (s * s));
					break;
				}
				}
			}
			return ret;
		}

		/// <summary>
		/// Both bounds are inclusive. The loops in LevelUp and GetNextLevelExp use the first row
		/// that matches.
		/// </summary>
		public bool IsIn(int level) {
			return (level >= m_MinLv && level <= m_MaxLv) ? true : false;
		}
	};

	// データ
	//!< @brief	整数パラメータ
	public int[] m_iParam = new int[NUMBER_OF_I_PARAM];
	//!< @brief	ビットフラグ
	public byte[] m_bParam = new byte[NUMBER_OF_B_PARAM];
	//!< @brief	float型パラメータ
	public float[] m_fParam = new float[NUMBER_OF_F_PARAM];
	/// <summary>
	/// LevelUp picks a row by Helper.GetIRandom() modulo the row count. Row 0 zeroes every random
	/// bonus, so each stat gets only its base gain.
	/// </summary>
	private GROW_UP_TYPE[] m_GrowUpTable = new GROW_UP_TYPE[]{	// 成長タイプ表
		new GROW_UP_TYPE(0.0f, 0.0f, 0.0f, 0.0f),
		new GROW_UP_TYPE(1.0f, 0.0f, -1.0f, 0.0f),
		new GROW_UP_TYPE(0.0f, 1.0f, 0.0f, -1.0f),
		new GROW_UP_TYPE(-1.0f, -1.0f, 1.0f, 1.0f),
		new GROW_UP_TYPE(1.0f, 1.0f, -1.0f, -1.0f),
		new GROW_UP_TYPE(1.0f, -1.0f, 1.0f, -1.0f),
		new GROW_UP_TYPE(-1.0f, 1.0f, -1.0f, 1.0f),
	};
	/// <summary>
	/// Covers levels 1 to 1000 without gaps: twenty linear 15-level bands, then two cosine-eased
	/// bands. Level 0 matches no row, so GetNextLevelExp returns 0 there.
	/// </summary>
	private GROW_UP_EXP[] m_GrowUpExpTable = new GROW_UP_EXP[]{	// レベル必要経験値表
		new GROW_UP_EXP(    1,      15,        9,       288, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   16,      30,      316,       827, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   31,      45,      873,      1637, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   46,      60,     1701,      2750, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   61,      75,     2836,      4194, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   76,      90,     4302,      5998, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(   91,     105,     6098,      8746, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  106,     120,     8958,     12261, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  121,     135,    12523,     16536, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  136,     150,    16850,     21631, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  151,     165,    22001,     27596, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  166,     180,    28027,     34488, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  181,     195,    34788,     42140, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  196,     210,    42698,     51010, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  211,     225,    51640,     60962, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  226,     240,    61663,     72037, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  241,     255,    72817,     84286, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  256,     270,    85144,     97758, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  271,     285,    98328,    114930, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  286,     300,   116176,    134486, GROW_UP_EXP.eIncType.eLinear),
		new GROW_UP_EXP(  301,     600,   135855,    882405, GROW_UP_EXP.eIncType.eWave),		//3.7%
		new GROW_UP_EXP(  601,    1000,   884790, 4076760, GROW_UP_EXP.eIncType.eWave),		//2.5%
	};
	/// <summary>
	/// Null means no field save is attached, and Init resets it to null.
	/// </summary>
	private SaveDataOnField m_SaveDataOnField = null;

	public PlayerData() {
	}

	/// <summary>
	/// InitLevel runs first, and the SetHp inside it calls GetRealHpMax, which reads
	/// GameSystem.Instance. Equipment is stored as item IDs here and also added to the item store
	/// through UserData.
	/// </summary>
	public void Init() {
		InitLevel();
		InitMoney(INIT_MONEY);
		ClearDisease();
		// -1 is the reset value for these counters, the same value ClearDisease gives the item-use
		// counter.
		SetInvincibleFrameLeft(-1.0f);
		SetInvisibleSecondLeft(-1.0f);
		SetGender(eGenderType.eFemale);

		// 装備
		SetWeapon(GameItem.eID.eSword01);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eSword01);
		SetArmor(GameItem.eID.eArmor01);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eArmor01);

		// デバッグのため、最初から持っているアイテム
		UserData.Instance.GetItemData().AddItem(GameItem.eID.ePortionS, 3);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eResurrection);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eRepairKit);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eRunAwayBall, 3);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eEnchantAtk_Lv1, 1);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eEnchantAp_Lv1, 1);
		UserData.Instance.GetItemData().AddItem(GameItem.eID.eEnchantInvincible_Lv1, 1);

		m_SaveDataOnField = null;
	}

	public GameItem.eID GetWeapon() {
		return (GameItem.eID)(m_iParam[(int)eIParamIdx.eWeapon]);
	}

	public void SetWeapon(GameItem.eID id) {
		m_iParam[ (int)eIParamIdx.eWeapon ] = (int)id;
	}

	public GameItem.eID GetArmor() {
		return (GameItem.eID)(m_iParam[(int)eIParamIdx.eArmor]);
	}

	public void SetArmor(GameItem.eID id) {
		m_iParam[ (int)eIParamIdx.eArmor ] = (int)id;
	}

	///////////////////////////////////////////////////////////////
	////	インターフェイス
	///////////////////////////////////////////////////////////////
	public int GetLevelMax() {
		return MAX_LEVEL;
	}
	public int GetLevel() {
		return m_iParam[ (int)eIParamIdx.eLevel ];
	}
	public void SetLevel(int level) {
		m_iParam[ (int)eIParamIdx.eLevel ] = level;
	}

	public int GetHpMax() {
		return m_iParam[ (int)eIParamIdx.eHpMax ];
	}
	public void SetHpMax(int hpMax) {
		m_iParam[ (int)eIParamIdx.eHpMax ] = hpMax;
	}
	/// <summary>
	/// Returns stored max HP, except on protected fields where it can be reduced. There, a player
	/// must exist and the pendant for the current difficulty (pendant ID plus difficulty) must be
	/// missing.
	/// </summary>
	public int GetRealHpMax() {
		GameSystem	gs = GameSystem.Instance;
		GameFieldInfo.eFieldID	fieldID = gs.GetFieldID();

		if( fieldID >= GameFieldInfo.eFieldID.eStartProtection && fieldID <= GameFieldInfo.eFieldID.eLastFieldID && gs.GetPlayer() != null ){
			ItemData	itemData = UserData.Instance.GetItemData();

			if( !itemData.CheckItem((GameItem.eID)(GameItem.eID.eSolientesPendant + (int)gs.GetDifficulty())) ){
				// f is the field's position within the range. With five fields in range, the third
				// gives f = 2/5 = 0.4 and a factor of 0.9 − 0.7 × 0.4 = 0.62, so 300 max HP
				// becomes 186. The +1 in the divisor keeps f below 1, so the factor stays above
				// 0.2.
				float	f = ((int)fieldID - (int)GameFieldInfo.eFieldID.eStartProtection) / (float)((int)GameFieldInfo.eFieldID.eLastFieldID - (int)GameFieldInfo.eFieldID.eStartProtection + 1);

				return (int)(GetHpMax() * Mathf.Lerp(0.9f, 0.2f, f));
			}
		}
		return GetHpMax();
	}
	public int GetHp() {
		return m_iParam[ (int)eIParamIdx.eHp ];
	}
	public void SetHp(int hp) {
		// HP is clamped to 0..GetRealHpMax. Max HP must therefore be raised before HP, or the
		// added points are cut off.
		if( hp > GetRealHpMax() ) {
			m_iParam[ (int)eIParamIdx.eHp ] = GetRealHpMax();
		}else if( hp < 0 ){
			m_iParam[ (int)eIParamIdx.eHp ] = 0;
		} else {
			m_iParam[ (int)eIParamIdx.eHp ] = hp;
		}
	}

	public int GetApMax() {
		return m_iParam[ (int)eIParamIdx.eApMax ];
	}
	public void SetApMax(int apMax) {
		m_iParam[ (int)eIParamIdx.eApMax ] = apMax;
	}
	public float GetAp() {
		return m_fParam[ (int)eFParamIdx.eAp ];
	}
	public void SetAp(float ap) {
		// Clamps to 0..GetApMax(), so SetApMax must come first when both grow.
		if (ap < 0) {
			ap = 0;
		}
		if (ap > GetApMax()) {
			ap = GetApMax();
		}
		m_fParam[ (int)eFParamIdx.eAp ] = ap;
	}

	public int GetAtk() {
		return m_iParam[ (int)eIParamIdx.eAtk ];
	}
	public void SetAtk(int atk) {
		m_iParam[ (int)eIParamIdx.eAtk ] = ( atk < 0 ) ? 0 : atk;
	}
	public int GetDef() {
		return m_iParam[ (int)eIParamIdx.eDef ];
	}
	public void SetDef(int def) {
		m_iParam[ (int)eIParamIdx.eDef ] = ( def < 0 ) ? 0 : def;
	}
	public uint GetExp() {
		return (uint)m_iParam[ (int)eIParamIdx.eExp ];
	}
	public void AddExp(int exp){
		// The sum is checked as uint. If it passes int.MaxValue, experience pins there and the
		// counter drops to 0; for example, 2,147,483,600 + 100 gives 2,147,483,647.
		uint total = (uint)m_iParam[ (int)eIParamIdx.eExp ] + (uint)exp;

		if( total > int.MaxValue ){
			m_iParam[ (int)eIParamIdx.eExp ] = int.MaxValue;
			m_iParam[ (int)eIParamIdx.eExpForLevelUp ] = 0;
		}else{
			m_iParam[ (int)eIParamIdx.eExp ] += exp;
			if (GetLevel() < MAX_LEVEL) {
				// The counter may go negative. LevelUp then adds the next requirement on top, so
				// the surplus carries over.
				m_iParam[ (int)eIParamIdx.eExpForLevelUp ] -= exp;
			}else{
				m_iParam[ (int)eIParamIdx.eExpForLevelUp ] = 0;
			}
		}
	}
	public int GetExpForLevelUp() {
		return m_iParam[ (int)eIParamIdx.eExpForLevelUp ];
	}
	public void ClearExp() {
		m_iParam[ (int)eIParamIdx.eExp ] = 0;
		m_iParam[ (int)eIParamIdx.eExpForLevelUp ] = 0;
	}
	public void InitMoney(uint money) {
		// Stores the uint with no clamp, unlike SetMoney, which keeps money within 0 to
		// 999,999,999.
		m_iParam[ (int)eIParamIdx.eMoney ] = (int)money;
	}
	public uint GetMoney() {
		return (uint)m_iParam[ (int)eIParamIdx.eMoney ];
	}
	public void SetMoney(int money) {
		if (money < 0) {
			m_iParam[ (int)eIParamIdx.eMoney ] = 0;
		}else if( money > 999999999 ){
			m_iParam[ (int)eIParamIdx.eMoney ] = 999999999;
		} else {
			m_iParam[ (int)eIParamIdx.eMoney ] = money;
		}
	}

	/// <summary>
	/// Values double as m_bParam indexes, and eMax (5) bounds the loops in ClearDisease and
	/// IsDiseased. eInvalid (-1) is out of range for the index-based methods.
	/// </summary>
	public enum eDisease {
		ePoison = 0,		//!< @brief	毒
		eBlind,				//!< @brief	盲目
		eConfusion,			//!< @brief	混乱
		eIdaten,			//!< @brief	消滅（イダテン）
		eCantUseItem,		//!< @brief	アイテム使用不可
		eMax,

		eInvalid = -1
	}
	/// <summary>
	/// Raises one level per call. Poison and blind cap at 2 and the other three at 1, so the byte
	/// never wraps. Values without a case change nothing.
	/// </summary>
	public void AddDisease(eDisease dis){
		switch (dis) {
		case eDisease.ePoison:
			m_bParam[ (int)eBParamIdx.ePoisonLv ]++;
			m_bParam[ (int)eBParamIdx.ePoisonLv ] = (m_bParam[ (int)eBParamIdx.ePoisonLv ] > 2) ? (byte)2 : m_bParam[ (int)eBParamIdx.ePoisonLv ];
			break;
		case eDisease.eBlind:
			m_bParam[ (int)eBParamIdx.eBlindLv ]++;
			m_bParam[ (int)eBParamIdx.eBlindLv ] = (m_bParam[ (int)eBParamIdx.eBlindLv ] > 2) ? (byte)2 : m_bParam[ (int)eBParamIdx.eBlindLv ];
			break;
		case eDisease.eConfusion:
			m_bParam[ (int)eBParamIdx.eConfusionLv ]++;
			m_bParam[ (int)eBParamIdx.eConfusionLv ] = (m_bParam[ (int)eBParamIdx.eConfusionLv ] > 1) ? (byte)1 : m_bParam[ (int)eBParamIdx.eConfusionLv ];
			break;
		case eDisease.eIdaten:
			m_bParam[ (int)eBParamIdx.eIdatenLv ]++;
			m_bParam[ (int)eBParamIdx.eIdatenLv ] = (m_bParam[ (int)eBParamIdx.eIdatenLv ] > 1) ? (byte)1 : m_bParam[ (int)eBParamIdx.eIdatenLv ];
			break;
		case eDisease.eCantUseItem:
			m_bParam[ (int)eBParamIdx.eCantUseItemLv ]++;
			m_bParam[ (int)eBParamIdx.eCantUseItemLv ] = (m_bParam[ (int)eBParamIdx.eCantUseItemLv ] > 1) ? (byte)1 : m_bParam[ (int)eBParamIdx.eCantUseItemLv ];
			break;
		}
	}
	public int GetDiseaseLv(eDisease dis) {
		return m_bParam[ (int)dis ];
	}
	public void ClearDisease(){
		// Zeroes only the five disease slots. The invisible level, gender and candy flag stay
		// untouched.
		for (int i = 0; i < (int)eDisease.eMax; i++) {
			m_bParam[i] = 0;
		}
		SetCantUseFrameLeft(-1.0f);
	}
	public void RemoveDisease(eDisease dis){
		// Lowers one level, never below 0, so a poison level of 2 needs two calls to clear.
		if( m_bParam[ (int)dis ] > 0 ) {
			m_bParam[ (int)dis ]--;
		}

		switch (dis) {
		case eDisease.ePoison:
			break;
		case eDisease.eBlind:
			break;
		case eDisease.eConfusion:
			break;
		case eDisease.eIdaten:
			break;
		case eDisease.eCantUseItem:
			// Clearing eCantUseItem also resets its frame counter.
			m_fParam[ (int)eFParamIdx.eCantUseFrameLeft ] = -1.0f;
			break;
		}
	}
	public bool IsDiseased(eDisease dis){
		return ( 0 == m_bParam[ (int)dis ] ) ? false : true;
	}
	public bool IsDiseased() {
		// True if any of the five disease slots is nonzero.
		for (int i = 0; i < (int)eDisease.eMax; i++) {
			if( m_bParam[i] > 0 ){
				return true;
			}
		}
		return false;
	}

	/*!
	 * @brief	指定のレベルになれるかを判定
	 * @return	なれるならtrue
	 */
	public bool IsLevelUp() {
		// True once the remaining counter is 0 or below; always false at MAX_LEVEL.
		return ( GetLevel() < MAX_LEVEL ) ? (m_iParam[ (int)eIParamIdx.eExpForLevelUp ] <= 0) : false;
	}

	//------------------------------------------------------------
	/*!
	 * @brief	レベルを初期化
	 */
	//------------------------------------------------------------
	public void InitLevel() {
		SetLevel( INIT_LEVEL );
		SetHpMax( INIT_HP );
		SetHp( GetHpMax() );
		SetApMax( INIT_AP );
		SetAp( INIT_AP );
		SetAtk( INIT_ATK );
		SetDef( INIT_DEF );
		// Zeroing the counter here lets the LevelUp below set it to exactly the level-1
		// requirement, 9 from the first table row, while raising the level from 0 to 1.
		ClearExp();

		// 初期化して、初期ステータスにして、レベルアップ
		LevelUp();
	}

	//------------------------------------------------------------
	/*!
	 * @brief	レベルアップ（現在のレベルから１上げる）
	 */
	//------------------------------------------------------------
	public void LevelUp() {
		// Discards the gains reported through the out parameters.
		int h, a, b, c;
		LevelUp(out h, out a, out b, out c);
	}

	//------------------------------------------------------------
	/*!
	 * @brief	レベルアップ（現在のレベルから１上げる）
	 * @param[out]	addHp	追加されたＨＰ
	 * @param[out]	addAp	追加された気力
	 * @param[out]	addAtk	追加された攻撃力
	 * @param[out]	addDef	追加された防御力
	 */
	//------------------------------------------------------------
	public void LevelUp(out int addHp, out int addAp, out int addAtk, out int addDef) {
		// At the cap, all gains are reported as 0 and no state changes.
		if ( MAX_LEVEL <= GetLevel() ) {
			addHp = 0;
			addAp = 0;
			addAtk = 0;
			addDef = 0;
			return;				// 最大レベルに達しているのでこれ以上上げられない
		}

		// 成長タイプ選択
		int growUpIndex = Helper.GetIRandom() % m_GrowUpTable.Length;
		GROW_UP_TYPE type = m_GrowUpTable[growUpIndex];

		// パラメータ
		addHp = GROW_UP_HP_BASE + (int)(type.m_HpRndRate * GROW_UP_HP_RND_RANGE * Helper.GetFRandom());
		addAp = GROW_UP_AP_BASE + (int)(type.m_ApRndRate * GROW_UP_AP_RND_RANGE * Helper.GetFRandom());
		addAtk = GROW_UP_ATK_BASE + (int)(type.m_AtkRndRate * GROW_UP_ATK_RND_RANGE * Helper.GetFRandom());
		addDef = GROW_UP_DEF_BASE + (int)(type.m_DefRndRate * GROW_UP_DEF_RND_RANGE * Helper.GetFRandom());
		// Maximums rise before current values so the clamps in SetHp and SetAp accept the new
		// points.
		SetHpMax( GetHpMax() + addHp );
		SetHp( GetHp() + addHp );
		SetApMax( GetApMax() + addAp );
		SetAp( GetAp() + addAp );
		SetAtk( GetAtk() + addAtk );
		SetDef( GetDef() + addDef );

		// レベル
		SetLevel( GetLevel() + 1 );

		// 次のレベル到達に必要な経験値加算
		if (GetLevel() < MAX_LEVEL) {
			foreach (GROW_UP_EXP expType in m_GrowUpExpTable) {
				if (expType.IsIn(GetLevel())) {
					m_iParam[ (int)eIParamIdx.eExpForLevelUp ] += expType.GetNecessaryExpToLevelUp(GetLevel());
					break;
				}
			}
		}
	}

	//------------------------------------------------------------
	/*!
	 * @brief	次のレベルに上がるためのExpを取得
	 */
	//------------------------------------------------------------
	public int GetNextLevelExp() {
		// Returns the full requirement for the current level, not the amount still missing; that
		// amount is GetExpForLevelUp. Both level 0 and MAX_LEVEL give 0.
		if( GetLevel() < MAX_LEVEL ){
			// 次のレベルに上がるために必要なexpを加算

			foreach (GROW_UP_EXP type in m_GrowUpExpTable) {
				if (type.IsIn(GetLevel())) {
					return type.GetNecessaryExpToLevelUp(GetLevel());
				}
			}
		}
		return 0;
	}

	//------------------------------------------------------------
	/*!
	 * @brief	回復アイテム使用不可のフレーム数を取得
	 */
	//------------------------------------------------------------
	public float GetCantUseFrameLeft() {
		return m_fParam[ (int)eFParamIdx.eCantUseFrameLeft ];
	}
	//------------------------------------------------------------
	/*!
	 * @brief	回復アイテム使用不可のフレーム数を設定
	 */
	//------------------------------------------------------------
	public void SetCantUseFrameLeft(float frame) {
		m_fParam[ (int)eFParamIdx.eCantUseFrameLeft ] = frame;
	}

	//------------------------------------------------------------
	/*!
	 * @brief	無敵残りフレームを取得
	 */
	//------------------------------------------------------------
	public float GetInvincibleFrameLeft() {
		return m_fParam[ (int)eFParamIdx.eInvincibleFrameLeft ];
	}
	//------------------------------------------------------------
	/*!
	 * @brief	無敵残りフレームを設定
	 */
	//------------------------------------------------------------
	public void SetInvincibleFrameLeft(float frame) {
		m_fParam[ (int)eFParamIdx.eInvincibleFrameLeft ] = frame;
	}

	//------------------------------------------------------------
	/*!
	 * @brief	見えビ残り時間を取得
	 */
	//------------------------------------------------------------
	public float GetInvisibleSecondLeft() {
		return m_fParam[ (int)eFParamIdx.eInvisibleSecondLeft ];
	}
	//------------------------------------------------------------
	/*!
	 * @brief	見えビ残り時間を設定
	 */
	//------------------------------------------------------------
	public void SetInvisibleSecondLeft(float second) {
		m_fParam[ (int)eFParamIdx.eInvisibleSecondLeft ] = second;
	}

	//!< @brief	討伐係数を考慮した経験値を計算
	private int CalcNeedExpWithSubjugationCoeff(int lv) {
		const float COEFF_MIN = 1.0f;
		float coeff = COEFF_MIN;
		if( 1 <= lv && lv <= 90 ){
			coeff = COEFF_MIN + 1.0f * Mathf.InverseLerp(1.0f, 90.0f, lv);
		}else if( 91 <= lv && lv <= 180 ){
			coeff = 2.0f + 2.0f * Mathf.InverseLerp(91.0f, 180.0f, lv);
		}else if( 181 <= lv && lv <= 270 ){
			coeff = 4.0f + 2.0f * Mathf.InverseLerp(181.0f, 270.0f, lv);
		}else if( 271 <= lv && lv <= 330 ){
			coeff = 6.0f + 2.0f * Mathf.InverseLerp(271.0f, 330.0f, lv);
		}else if( 331 <= lv && lv <= 400 ){
			coeff = 8.0f + 2.0f * Mathf.InverseLerp(331.0f, 400.0f, lv);
		}else if( 401 <= lv && lv <= 600 ){
			coeff = 10.0f + 5.0f * Mathf.InverseLerp(401.0f, 600.0f, lv);
		}else if( 601 <= lv && lv <= 800 ){
			coeff = 15.0f + 5.0f * Mathf.InverseLerp(601.0f, 800.0f, lv);
		}else if( 801 <= lv && lv <= 1000 ){
			coeff = 20.0f + 10.0f * Mathf.InverseLerp(801.0f, 1000.0f, lv);
		}
		float exp = EnemyActBase.CalcExp(lv);
		exp *= coeff;

		return (int)exp;
	}

	//--------------------------------------------------
	/*!
	 * @brief	フィールドセーブデータを紐づける
	 * @param[in,out]	svData	プレイヤーユーザークラスで保持するフィールドセーブデータ
	 */
	//--------------------------------------------------
	public void AttachSaveDataOnField(SaveDataOnField svData) {
		// Keeps the reference, so later SaveFromPlayerAct calls on the same object show up here.
		m_SaveDataOnField = svData;
	}

	//--------------------------------------------------
	/*!
	 * @brief	フィールドセーブデータを解放
	 */
	//--------------------------------------------------
	public void DetachSaveDataOnField() {
		m_SaveDataOnField = null;
	}

	//--------------------------------------------------
	/*!
	 * @brief	フィールドセーブデータが存在しているか
	 * @return	存在するならtrue
	 */
	//--------------------------------------------------
	public bool IsExistSaveDataOnField() {
		return( m_SaveDataOnField != null );
	}

	//!< @brief	フィールドセーブデータから復帰する
	public void LoadToPlayerAct() {
		// Requires an attached save, so check IsExistSaveDataOnField first; a null field throws.
		m_SaveDataOnField.LoadToPlayerAct();
	}

	//!< @brief	性別設定
	public void SetGender(eGenderType gender) {
		// IsMale compares the stored byte with eMale (0), and Init sets eFemale.
		m_bParam[(int)eBParamIdx.eGender] = (byte)gender;
	}

	//!< @brief	男性か
	public bool IsMale() {
		return (m_bParam[(int)eBParamIdx.eGender] == (byte)eGenderType.eMale) ? true : false;
	}

	//!< @brief あめちゃんを使用したか
	public void SetUseCandy() {
		// The ClearDisease loop stops before this slot, so the flag survives clearing statuses.
		m_bParam[(int)eBParamIdx.eUseCandy] = 1;
	}

	public bool IsUseCandy() {
		return (m_bParam[(int)eBParamIdx.eUseCandy] > 0) ? true : false;
	}

	//!< @brief	フィールドセーブデータクラス
	public class SaveDataOnField {
		/// <summary>
		/// Six floats: position xyz, then Euler angles xyz. This count must match eFParamIdx.eMax
		/// for every slot to fit.
		/// </summary>
		public const int NUMBER_F_PARAM = 6;
		public float[] m_fParam = new float[NUMBER_F_PARAM];

		private enum eFParamIdx {
			ePositionX = 0,
			ePositionY,
			ePositionZ,
			eEulerX,
			eEulerY,
			eEulerZ,

			eMax
		};

		//!< @brief	コンストラクタ
		public SaveDataOnField() {
		}

		//!< @brief	プレイヤーアクタから復元
		public void LoadToPlayerAct() {
			// Reads the player from GameSystem.Instance on each call, so a player must exist.
			// Rotation is applied before position.
			PlayerAct pAct = GameSystem.Instance.GetPlayer();
			Vector3 setVec = Vector3.zero;

			//向きを取り出して設定
			setVec.x = m_fParam[(int)eFParamIdx.eEulerX];
			setVec.y = m_fParam[(int)eFParamIdx.eEulerY];
			setVec.z = m_fParam[(int)eFParamIdx.eEulerZ];
			pAct.GetTransform().eulerAngles = setVec;

			//座標を取り出して設定
			setVec.x = m_fParam[(int)eFParamIdx.ePositionX];
			setVec.y = m_fParam[(int)eFParamIdx.ePositionY];
			setVec.z = m_fParam[(int)eFParamIdx.ePositionZ];
			pAct.GetTransform().position = setVec;
		}

		//!< @brief	プレイヤーアクタから保存
		public void SaveFromPlayerAct() {
			// Copies the current player's world position and Euler angles into the six slots for a
			// later LoadToPlayerAct.
			PlayerAct pAct = GameSystem.Instance.GetPlayer();
			Vector3 getVec = pAct.GetTransform().position;

			m_fParam[(int)eFParamIdx.ePositionX] = getVec.x;
			m_fParam[(int)eFParamIdx.ePositionY] = getVec.y;
			m_fParam[(int)eFParamIdx.ePositionZ] = getVec.z;
			getVec = pAct.GetTransform().eulerAngles;
			m_fParam[(int)eFParamIdx.eEulerX] = getVec.x;
			m_fParam[(int)eFParamIdx.eEulerY] = getVec.y;
			m_fParam[(int)eFParamIdx.eEulerZ] = getVec.z;
		}
	}

	/// <summary>
	/// SetGender stores these numeric values as bytes, so reordering them changes what the stored
	/// bytes mean.
	/// </summary>
	public enum eGenderType {
		eMale = 0,
		eFemale,
	}
};
