/**
* ゲーム内アイテムクラス
* @since 2013.11.22
*/
public static class GameItem
{

	/*--------------------------------------
　　* 固定値
  　--------------------------------------*/
	public const int FIXED_WEAPON_START				= 0;
	/// <summary>
	/// Member values without an initializer count up by one from here, so the sword IDs run 0 to 9.
	/// The first sword therefore shares its value with the start of the weapon range.
	/// </summary>
	public const int FIXED_SWORD_START				= FIXED_WEAPON_START;
	/// <summary>
	/// Division binds tighter than addition, so this is 0 + 200000 / 100 = 2000. C# constants may
	/// refer to FIXED_WEAPON_LIMIT_NUM even though it is declared further down. Spear IDs therefore
	/// begin at 2000, leaving a span of unused values after the sword block.
	/// </summary>
	public const int FIXED_SPEAR_START				= FIXED_WEAPON_START+FIXED_WEAPON_LIMIT_NUM	/ 100;
	/// <summary>
	/// This evaluates to 0 + 200000 / 50 = 4000, so axe IDs begin at 4000. The sword, spear and axe
	/// starts all lie inside the 200000-wide weapon range.
	/// </summary>
	public const int FIXED_AX_START					= FIXED_WEAPON_START+FIXED_WEAPON_LIMIT_NUM	/ 50;
	/// <summary>
	/// Width of the weapon ID range. The armor range starts exactly where this range ends, at
	/// 200000.
	/// </summary>
	public const int FIXED_WEAPON_LIMIT_NUM			= 200000;
	/// <summary>
	/// Each range starts where the previous one ends: armor at 0 + 200000, items at 200000 + 200000
	/// = 400000, key items at 400000 + 300000 = 700000, and enchants at 700000 + 300000 = 1000000.
	/// </summary>
	public const int FIXED_ARMOR_START				= 200000;
	public const int FIXED_ARMOR_LIMIT_NUM			= 200000;
	public const int FIXED_ITEM_START				= 400000;
	public const int FIXED_ITEM_LIMIT_NUM			= 300000;
	public const int FIXED_KEYITEM_START			= 700000;
	public const int FIXED_KEYITEM_LIMIT_NUM		= 300000;
	public const int FIXED_ENCHANT_START			= 1000000;
	/// <summary>
	/// Width of the enchant ID range, 1000000 to 1009999. The five enchant kinds use only 1000000
	/// to 1000409 of it.
	/// </summary>
	public const int FIXED_ENCHANT_LIMIT_NUM		= 10000;
	/// <summary>
	/// Attack enchants share the enchant range start. GetItemInfo and GetEnchantInfo use
	/// FIXED_ENCHANT_START and this value interchangeably for the attack block, which gives the
	/// same row only while both stay at 1000000.
	/// </summary>
	public const int FIXED_ENCHANT_ATK_START		= 1000000;
	/// <summary>
	/// Enchant kinds sit 100 IDs apart (defense 1000100, follow-up 1000200, AP 1000300, invincible
	/// 1000400), while each kind uses only ten IDs. Each kind's IDs can therefore grow up to 100
	/// without overlapping the next kind.
	/// </summary>
	public const int FIXED_ENCHANT_DEF_START		= 1000000	+ 100;
	public const int FIXED_ENCHANT_ATK_FOLLOW_START	= 1000000	+ 100*2;
	public const int FIXED_ENCHANT_AP_START			= 1000000	+ 100*3;
	public const int FIXED_ENCHANT_INVINCIBLE_START	= 1000000	+ 100*4;
	/// <summary>
	/// In the item table, only the eGenderSwitcher row uses an icon ID at this value. Every other
	/// icon ID in the table is below 50.
	/// </summary>
	public const int FIXED_ICONID2_START			= 1000;

	/// <summary>
	/// Sums the range widths: 200000 + 200000 + 300000 + 300000 + 10000 * 50 = 1500000. This is far
	/// above both the 230 rows of m_ItemInfoArray and the largest ID, eGameItemMax (1000410).
	/// </summary>
	public const int FIXED_GAME_ITEM_NUM			= FIXED_WEAPON_LIMIT_NUM + FIXED_ARMOR_LIMIT_NUM + FIXED_ITEM_LIMIT_NUM + FIXED_KEYITEM_LIMIT_NUM + FIXED_ENCHANT_LIMIT_NUM * 50;


	/*--------------------------------------
　　* ゲーム内容依存
  　--------------------------------------*/
	public const int ENCHANT_COIN					= 100;
	/// <summary>
	/// Each OFFS_IDX_TO_* value is where a category starts in m_ItemInfoArray, and each *_MAX is
	/// that category's row count. Each offset is the previous offset plus the previous count, so
	/// the blocks sit back to back with no gaps. Adding an entry means raising the matching *_MAX,
	/// adding the eID member, and inserting the table row at the same position; otherwise every
	/// later lookup reads the wrong row.
	/// </summary>
	public const int OFFS_IDX_TO_SWORD				= 0;
	/// <summary>
	/// Serves both as the number of sword rows and as the width the lookups test, so sword IDs
	/// resolve only from 0 to SWORD_MAX - 1.
	/// </summary>
	public const int SWORD_MAX						= 10;
	public const int OFFS_IDX_TO_SPEAR				= OFFS_IDX_TO_SWORD + SWORD_MAX;	// 10
	public const int SPEAR_MAX						= 10;
	public const int OFFS_IDX_TO_AX					= OFFS_IDX_TO_SPEAR + SPEAR_MAX;	// 20
	public const int AX_MAX							= 10;
	
	/// <summary>
	/// Equals OFFS_IDX_TO_ARMOR, because the three weapon blocks are the first rows of the table.
	/// </summary>
	public const int WEAPON_MAX						= SWORD_MAX + SPEAR_MAX + AX_MAX;	// 30

	public const int OFFS_IDX_TO_ARMOR				= OFFS_IDX_TO_AX + AX_MAX;			// 30
	public const int ARMOR_MAX						= 20;
	public const int OFFS_IDX_TO_ITEM				= OFFS_IDX_TO_ARMOR + ARMOR_MAX;	// 50
	/// <summary>
	/// Must match the 48 eID members from ePortionS to eGenderSwitcher and the 48 item rows of
	/// m_ItemInfoArray. m_ItemSort lists each of these 48 IDs once.
	/// </summary>
	public const int ITEM_MAX						= 48;
	public const int OFFS_IDX_TO_KEYITEM				= OFFS_IDX_TO_ITEM + ITEM_MAX;		// 98
	/// <summary>
	/// Matches the 82 eID members from eSolientesTowerMap_Lv1Fl1 to eKarmaDevilsTowerMedallion, so
	/// key item IDs run from 700000 to 700081.
	/// </summary>
	public const int KEYITEM_MAX					= 82;
	public const int OFFS_IDX_TO_ENCHANT_ATK		= OFFS_IDX_TO_KEYITEM + KEYITEM_MAX;// 180
	/// <summary>
	/// Each enchant kind has ten levels. The five kinds fill table rows 180 through 229 in the
	/// order attack, defense, follow-up, AP, invincible.
	/// </summary>
	public const int ENCHANT_ATK_MAX				= 10;
	public const int OFFS_IDX_TO_ENCHANT_DEF		= OFFS_IDX_TO_ENCHANT_ATK + ENCHANT_ATK_MAX;// 190
	public const int ENCHANT_DEF_MAX				= 10;
	public const int OFFS_IDX_TO_ENCHANT_ATK_FOLLOW	= OFFS_IDX_TO_ENCHANT_DEF + ENCHANT_DEF_MAX;// 200
	public const int ENCHANT_ATK_FOLLOW_MAX			= 10;
	public const int OFFS_IDX_TO_ENCHANT_AP			= OFFS_IDX_TO_ENCHANT_ATK_FOLLOW + ENCHANT_ATK_FOLLOW_MAX;// 210
	public const int ENCHANT_AP_MAX					= 10;
	public const int OFFS_IDX_TO_ENCHANT_INVINCIBLE	= OFFS_IDX_TO_ENCHANT_AP + ENCHANT_AP_MAX;// 220
	public const int ENCHANT_INVINCIBLE_MAX			= 10;
	
	/// <summary>
	/// Total enchant rows. Together with 30 weapon, 20 armor, 48 item and 82 key item rows this
	/// gives 230, so OFFS_IDX_TO_ENCHANT_INVINCIBLE + ENCHANT_INVINCIBLE_MAX is the length of the
	/// table.
	/// </summary>
	public const int ENCHANT_ALL					= ENCHANT_ATK_MAX + ENCHANT_DEF_MAX + ENCHANT_ATK_FOLLOW_MAX + ENCHANT_AP_MAX + ENCHANT_INVINCIBLE_MAX;// 50


	/// <summary>
	/// Item IDs are grouped into blocks that start at the FIXED_*_START values, and within a block
	/// members count up by one. A member's position in its block is therefore its ID minus the
	/// block start. The lookups turn that position into a table row, so the order of members in
	/// each block must match the order of rows in m_ItemInfoArray.
	/// </summary>
	public enum eID
	{
		/// <summary>
		/// With FIXED_SWORD_START and OFFS_IDX_TO_SWORD both 0, GetItemInfo maps -1 to row -1 and
		/// returns null. GetWeaponInfo, GetArmorInfo, GetBundleItemInfo and GetEnchantInfo also
		/// return null for it, GetWeaponEdgeMax returns 0, and both type getters return eInvalid.
		/// </summary>
		eInvalid				= -1,

		// ↓固定01 武器
		//sword
		eSword01				= FIXED_SWORD_START + OFFS_IDX_TO_SWORD,
		/// <summary>
		/// Takes the previous value plus one, so eSword02 is 1 and eSword10 is 9.
		/// </summary>
		eSword02,
		eSword03,
		eSword04,
		eSword05,
		eSword06,
		eSword07,
		eSword08,
		eSword09,
		eSword10,
		/// <summary>
		/// eSwordEnd is one past the last sword ID (10) and has no row in m_ItemInfoArray. The
		/// other *End members likewise sit one past their block.
		/// </summary>
		eSwordEnd				= eSword10 + 1,
		//spear
		eSpear01				= FIXED_SPEAR_START,
		/// <summary>
		/// eSpear02 is 2001. Spear rows start at table row 10, so eSpear02 maps to row 11.
		/// </summary>
		eSpear02,
		eSpear03,
		eSpear04,
		eSpear05,
		eSpear06,
		eSpear07,
		eSpear08,
		eSpear09,
		eSpear10,
		eSpearEnd				= eSpear10 + 1,
		//ax
		eAx01					= FIXED_AX_START,
		/// <summary>
		/// eAx02 is 4001 and maps to row 20 + 1 = 21.
		/// </summary>
		eAx02,
		eAx03,
		eAx04,
		eAx05,
		eAx06,
		eAx07,
		eAx08,
		eAx09,
		eAx10,
		eAxEnd					= eAx10 + 1,
		// ↓固定02
		eArmor01				= FIXED_ARMOR_START,
		/// <summary>
		/// Armor IDs run from 200000 to 200019 and map to rows 30 through 49.
		/// </summary>
		eArmor02,
		eArmor03,
		eArmor04,
		eArmor05,
		eArmor06,
		eArmor07,
		eArmor08,
		eArmor09,
		eArmor10,
		eArmor11,
		eArmor12,
		eArmor13,
		eArmor14,
		eArmor15,
		eArmor16,
		eArmor17,
		eArmor18,
		eArmor19,
		eArmor20,
		eArmorEnd				= eArmor20 + 1,
		// ↓固定03 アイテム
		ePortionS				= FIXED_ITEM_START,
		/// <summary>
		/// ePortionM is 400001 and maps to row 51. The item block covers rows 50 through 97.
		/// </summary>
		ePortionM,
		ePortionL,
		eResurrection,
		eAntidote,
		eTranquilizer,
		eEyedrops,
		eIdatenEraser,
		eIdaten,
		eCureAll,
		eTreasureKey,
		eDoorKey,
		eBadMeat,
		eGoodMeat,
		eExcellentMeat,
		eBadAccessory,
		eGoodAccessory,
		eExcellentAccessory,
		eBadShell,
		eGoodShell,
		eExcellentShell,
		eBadBone,
		eGoodBone,
		eExcellentBone,
		eBadPatagium,
		eGoodPatagium,
		eExcellentPatagium,
		eIronStone,
		eSilverStone,
		eGoldStone,
		eBadSkale,
		eGoodSkale,
		eExcellentSkale,
		eBadCloth,
		eGoodCloth,
		eExcellentCloth,
		eRunAwayBall,
		ePerfectRunAwayBall,
		eGoldenMass,
		eInvisibleItem,
		eInvisibleLongItem,
		eSparkLvUpItem,
		eRepairKit,
		eLevelUpItem,
		eImpKankoLimoTicket,
		eCloseWayDoorKey3F,
		eRecoveryLifeSupplyer,
		eGenderSwitcher,
		/// <summary>
		/// eItemEnd is 400048, equal to FIXED_ITEM_START + ITEM_MAX, which is the exclusive bound
		/// GetBundleItemInfo tests.
		/// </summary>
		eItemEnd				= eGenderSwitcher + 1,
		// ↓固定04
		eSolientesTowerMap_Lv1Fl1 = FIXED_KEYITEM_START,
		/// <summary>
		/// Key item rows begin at 98, so this second map member (700001) is row 99.
		/// </summary>
		eSolientesTowerMap_Lv1Fl2,
		eSolientesTowerMap_Lv1Fl3,
		eSolientesTowerMap_Lv1Fl4,
		eSolientesTowerMap_Lv1Fl5,
		eSolientesTowerMap_Lv1Fl6,
		eSolientesTowerMap_Lv1Bsrm,
		eSolientesTowerMap_Lv2Fl1,
		eSolientesTowerMap_Lv2Fl2,
		eSolientesTowerMap_Lv2Fl3,
		eSolientesTowerMap_Lv2Fl4,
		eSolientesTowerMap_Lv2Fl5,
		eSolientesTowerMap_Lv2Fl6,
		eSolientesTowerMap_Lv2Bsrm,
		eSolientesTowerMap_Lv3Fl1,
		eSolientesTowerMap_Lv3Fl2,
		eSolientesTowerMap_Lv3Fl3,
		eSolientesTowerMap_Lv3Fl4,
		eSolientesTowerMap_Lv3Fl5,
		eSolientesTowerMap_Lv3Fl6,
		eSolientesTowerMap_Lv3Bsrm,
		eSolientesTowerMap_Lv4Bsrm0,
		eSolientesTowerMap_Lv4Bsrm1,
		eSolientesTowerMap_Lv4Bsrm2,
		/// <summary>
		/// eAlrauneRoot is 700024, the 25th key item, at row 98 + 24 = 122. The 24 map members
		/// before it all have gold 0, coin 50 and a limit of 1 in the table.
		/// </summary>
		eAlrauneRoot,
		eDoriadoSeed,
		eReisouGekkaHoney,
		eBaromettsuFruit,
		eWelWichGrass,
		eYugdrasilReef,
		eBonus100,
		eBonus200,
		eBonus300,
		eBonus400,
		eBonus500,
		eBonus600,
		eKeepSake,
		eViolentMargaret,
		eDullBlade,
		eEmilishHarb,
		eGreenCherry,
		eAncientStatue,
		eHundredMoss,
		eFleezedGlass,
		eAzureTile,
		eCleanIceRock,
		eDullShield,
		eAmberIce,
		eTransparentWater,
		eFertilityGrail,
		eOracluarHolySword,
		eVirginHolyMirror,
		eDeceasedQueenLetter,
		eBloodyHolyCloth,
		eVanityStaff,
		eAchieve1FSign,
		eAchieve2FSign,
		eAchieve3FSign,
		eAchieve4FSign,
		eAchieve5FSign,
		eAchieve6FSign,
		eResearchGroupRelic,
		eResearchGroupDiary,
		eBigEgg,
		eBigDragonBone,
		eHeatedVolcanicAsh,
		eResearchGroupFlag,
		eWhiteLimeStone,
		eBlackBasalt,
		eRedGranite,
		eGreenPlutonicRock,
		eBlueRhyolite,
		eRainbowPhonolite,
		eDullHelm,
		ePassionGoldenStone,
		eDragonEyeRuby,
		eVolcanicRose,
		eNoctilucentPeridot,
		eSunbakedLizard,
		eSolientesPendant,
		eSealedDevilsTowerTalisman,
		eKarmaDevilsTowerMedallion,
		/// <summary>
		/// eKeyItemEnd is 700082, which is FIXED_KEYITEM_START + KEYITEM_MAX.
		/// </summary>
		eKeyItemEnd				= eKarmaDevilsTowerMedallion + 1,
		// ↓固定05
		eEnchantAtk_Lv1			= FIXED_ENCHANT_ATK_START,
		eEnchantAtk_Lv2,
		eEnchantAtk_Lv3,
		eEnchantAtk_Lv4,
		eEnchantAtk_Lv5,
		eEnchantAtk_Lv6,
		eEnchantAtk_Lv7,
		eEnchantAtk_Lv8,
		eEnchantAtk_Lv9,
		eEnchantAtk_Lv10,
		/// <summary>
		/// eEnchantAtk_End is 1000010. The next member jumps to 1000100, so no member lies between
		/// the attack and defense blocks.
		/// </summary>
		eEnchantAtk_End			= eEnchantAtk_Lv10 + 1,
		/// <summary>
		/// Defense enchants restart at FIXED_ENCHANT_DEF_START (1000100) and map to rows 190
		/// through 199.
		/// </summary>
		eEnchantDef_Lv1			= FIXED_ENCHANT_DEF_START,
		eEnchantDef_Lv2,
		eEnchantDef_Lv3,
		eEnchantDef_Lv4,
		eEnchantDef_Lv5,
		eEnchantDef_Lv6,
		eEnchantDef_Lv7,
		eEnchantDef_Lv8,
		eEnchantDef_Lv9,
		eEnchantDef_Lv10,
		eEnchantDef_End			= eEnchantDef_Lv10 + 1,
		/// <summary>
		/// Follow-up attack enchants start at 1000200 and map to rows 200 through 209.
		/// </summary>
		eEnchantAtkFollow_Lv1	= FIXED_ENCHANT_ATK_FOLLOW_START,
		eEnchantAtkFollow_Lv2,
		eEnchantAtkFollow_Lv3,
		eEnchantAtkFollow_Lv4,
		eEnchantAtkFollow_Lv5,
		eEnchantAtkFollow_Lv6,
		eEnchantAtkFollow_Lv7,
		eEnchantAtkFollow_Lv8,
		eEnchantAtkFollow_Lv9,
		eEnchantAtkFollow_Lv10,
		eEnchantAtkFollow_End	= eEnchantAtkFollow_Lv10 + 1,
		/// <summary>
		/// AP enchants start at 1000300 and map to rows 210 through 219.
		/// </summary>
		eEnchantAp_Lv1			= FIXED_ENCHANT_AP_START,
		eEnchantAp_Lv2,
		eEnchantAp_Lv3,
		eEnchantAp_Lv4,
		eEnchantAp_Lv5,
		eEnchantAp_Lv6,
		eEnchantAp_Lv7,
		eEnchantAp_Lv8,
		eEnchantAp_Lv9,
		eEnchantAp_Lv10,
		eEnchantAp_End			= eEnchantAp_Lv10 + 1,
		/// <summary>
		/// Invincible enchants start at 1000400 and map to rows 220 through 229, the last rows of
		/// the table.
		/// </summary>
		eEnchantInvincible_Lv1	= FIXED_ENCHANT_INVINCIBLE_START,
		eEnchantInvincible_Lv2,
		eEnchantInvincible_Lv3,
		eEnchantInvincible_Lv4,
		eEnchantInvincible_Lv5,
		eEnchantInvincible_Lv6,
		eEnchantInvincible_Lv7,
		eEnchantInvincible_Lv8,
		eEnchantInvincible_Lv9,
		eEnchantInvincible_Lv10,
		eEnchantInvincible_End	= eEnchantInvincible_Lv10 + 1,
		/// <summary>
		/// eGameItemMax is 1000410, an ID bound rather than a count: the table has 230 rows.
		/// GetItemInfo returns null for it, because the value is not below any branch limit.
		/// </summary>
		eGameItemMax			= eEnchantInvincible_End,
	}

	/// <summary>
	/// Each ItemInfo constructor stores one of these in m_Type, naming the class of the entry:
	/// eItem for a plain ItemInfo, eBundleItem for BundleItemInfo, and so on. A caller holding the
	/// base type from GetItemInfo can check m_Type before casting.
	/// </summary>
	public enum eInfoType
	{
		eItem,
		eBundleItem,
		eWeapon,
		eArmor,
		eEnchant,
	}

	/// <summary>
	/// Base row type of m_ItemInfoArray, holding the message IDs, gold and coin prices, holding
	/// limit and icon ID. The subclasses add kind-specific fields and set m_Type to match their
	/// class.
	/// </summary>
	public class ItemInfo
	{
		/// <summary>
		/// Holds eItem, the first enum value, whenever an object is built with the parameterless
		/// constructor and the field is never set.
		/// </summary>
		public eInfoType		m_Type;
		public GameMessage.eID	m_NameID;			// 名前タグ
		public GameMessage.eID	m_DetailID;			// 説明タグ
		public int				m_Gold;				// 所持金額
		/// <summary>
		/// PaymentItem copies this as the one-unit coin price, for example 20 for ePortionS and 300
		/// for eSolientesPendant.
		/// </summary>
		public int				m_Coin;				// 課金通貨

		/// <summary>
		/// Set to 99 for most item and all enchant rows. It is 1 for weapons, armor, key items and
		/// eGenderSwitcher.
		/// </summary>
		public int				m_MaxNum;			// 最大所持数
		/// <summary>
		/// Many rows share one icon ID: all sword rows use 0, all spear rows use 1, all axe rows
		/// use 2, and all armor rows use 3.
		/// </summary>
		public int				m_IconID;			// アイコン用ID

		/// <summary>
		/// No subclass constructor has an explicit base call, so C# runs this parameterless
		/// constructor first. Removing it would stop the subclasses compiling.
		/// </summary>
		public ItemInfo()
		{
		}

		/// <summary>
		/// Builds a plain entry and fixes m_Type at eItem. Key items and the item rows without a
		/// ten-pack price use this form.
		/// </summary>
		public ItemInfo( GameMessage.eID nameID, GameMessage.eID detailID, int gold, int coin, int maxnum, int iconID )
		{
			m_Type		= eInfoType.eItem;
			m_NameID	= nameID;
			m_DetailID	= detailID;
			m_Gold		= gold;
			m_Coin		= coin;
			m_MaxNum	= maxnum;
			m_IconID	= iconID;
		}
	}

	/// <summary>
	/// Item entry that also has a coin price for a pack of ten. GetBundleItemInfo casts table rows
	/// to this type, and PaymentItem reads m_Bundle10_Coin from it.
	/// </summary>
	public class BundleItemInfo : ItemInfo
	{
		/// <summary>
		/// In every bundle row of the table this is five times m_Coin, for example 20 and 100 for
		/// ePortionS, or 300 and 1500 for eLevelUpItem.
		/// </summary>
		public int			m_Bundle10_Coin;	// 課金10個入り

		/// <summary>
		/// Sets every base field itself instead of chaining to the six-argument base constructor,
		/// then adds the ten-pack price. The argument order places bundleCoin between coin and
		/// maxnum.
		/// </summary>
		public BundleItemInfo( GameMessage.eID nameID, GameMessage.eID detailID, int gold, int coin, int bundleCoin, int maxnum, int iconID )
		{
			m_Type				= eInfoType.eBundleItem;
			m_NameID			= nameID;
			m_DetailID			= detailID;
			m_Gold				= gold;
			m_Coin				= coin;
			m_MaxNum			= maxnum;
			m_IconID			= iconID;

			m_Bundle10_Coin		= bundleCoin;
		}
	}

	/// <summary>
	/// Weapon entry used by the first 30 rows. GetWeaponInfo and GetWeaponEdgeMax cast rows 0 to 29
	/// to this type.
	/// </summary>
	public class WeaponInfo : ItemInfo
	{
		/// <summary>
		/// Holds the strings "Sword01" to "Ax10" in the table, each matching its weapon's eID
		/// member name without the leading e.
		/// </summary>
		public string		m_SceneName;		// シーン名
		public int			m_Atk;				// 攻撃力
		/// <summary>
		/// Rises with weapon tier, from 0.4 at tier 1 to 12.0 at tier 10. The same ten values are
		/// used for sword, spear and axe.
		/// </summary>
		public float		m_UseAct;			// 使用アクト
		/// <summary>
		/// Every weapon row sets 100.0, and GetWeaponEdgeMax returns this value.
		/// </summary>
		public float		m_Edge;				// 最大切れ味

		/// <summary>
		/// Takes the weapon fields first and the shared fields after, unlike the other
		/// constructors. m_Type becomes eWeapon.
		/// </summary>
		public WeaponInfo( string sceneName, int atk, float useAct, float edge, GameMessage.eID nameID, GameMessage.eID detailID, int gold, int coin, int maxnum, int iconID )
		{
			m_Type			= eInfoType.eWeapon;
			m_SceneName		= sceneName;
			m_Atk			= atk;
			m_UseAct		= useAct;
			m_Edge			= edge;
			m_NameID		= nameID;
			m_DetailID		= detailID;
			m_Gold			= gold;
			m_Coin			= coin;
			m_MaxNum		= maxnum;
			m_IconID		= iconID;
		}
	}

	/// <summary>
	/// Armor entry for rows 30 to 49, which GetArmorInfo casts to this type.
	/// </summary>
	public class ArmorInfo : ItemInfo
	{
		/// <summary>
		/// Ranges from 25 to 4000 across the 20 armor rows, rising with each row.
		/// </summary>
		public int			m_Def;				// 防御力

		public ArmorInfo( int def, GameMessage.eID nameID, GameMessage.eID detailID, int gold, int coin, int maxnum, int iconID )
		{
			m_Type			= eInfoType.eArmor;
			m_Def			= def;
			m_NameID		= nameID;
			m_DetailID		= detailID;
			m_Gold			= gold;
			m_Coin			= coin;
			m_MaxNum		= maxnum;
			m_IconID		= iconID;
		}
	}

	/// <summary>
	/// Enchant entry for rows 180 to 229, which GetEnchantInfo casts to this type.
	/// </summary>
	public class EnchantInfo : ItemInfo
	{
		/// <summary>
		/// For the first four kinds, levels 1 to 9 use 10 to 90 and level 10 jumps to 200.
		/// Invincible enchants rise in steps of 6 up to 54, then 120.
		/// </summary>
		public int			m_Time;	// 継続ターン数

		public EnchantInfo( int time, GameMessage.eID nameID, GameMessage.eID detailID, int gold, int coin, int maxnum, int iconID )
		{
			m_Type		= eInfoType.eEnchant;
			m_Time		= time;
			m_NameID	= nameID;
			m_DetailID	= detailID;
			m_Gold		= gold;
			m_Coin		= coin;
			m_MaxNum	= maxnum;
			m_IconID	= iconID;
		}
	}

	/// <summary>
	/// Single table of item data, indexed by table row rather than by eID. Rows follow category
	/// order: 30 weapons, 20 armor, 48 items, 82 key items, then five enchant kinds of ten. So row
	/// = OFFS_IDX_TO_&lt;category&gt; + (ID - FIXED_&lt;category&gt;_START); for example, eAntidote
	/// (400004) is row 50 + 4 = 54. Static field initializers run in textual order, so this array
	/// is built before m_PaymentItemArray, whose constructors read it.
	/// </summary>
	private static ItemInfo[] m_ItemInfoArray =
	{
		// 武器
		new WeaponInfo( "Sword01",	10,		0.4f,	100.0f,		GameMessage.eID.eNameSword01, GameMessage.eID.eExpSword01,		0, 1,	1,	0 ),
		new WeaponInfo( "Sword02",	60,		1.0f,	100.0f,		GameMessage.eID.eNameSword02, GameMessage.eID.eExpSword02,		3000, 1,	1,	0 ),
		new WeaponInfo( "Sword03",	150,	2.0f,	100.0f,		GameMessage.eID.eNameSword03, GameMessage.eID.eExpSword03,		5000, 1,	1,	0 ),
		new WeaponInfo( "Sword04",	300,	3.0f,	100.0f,		GameMessage.eID.eNameSword04, GameMessage.eID.eExpSword04,		7000, 1,	1,	0 ),
		new WeaponInfo( "Sword05",	450,	4.5f,	100.0f,		GameMessage.eID.eNameSword05, GameMessage.eID.eExpSword05,		50000, 1,	1,	0 ),
		new WeaponInfo( "Sword06",	750,	6.0f,	100.0f,		GameMessage.eID.eNameSword06, GameMessage.eID.eExpSword06,		100000, 1,	1,	0 ),
		new WeaponInfo( "Sword07",	1000,	7.5f,	100.0f,		GameMessage.eID.eNameSword07, GameMessage.eID.eExpSword07,		250000, 1,	1,	0 ),
		new WeaponInfo( "Sword08",	1500,	9.0f,	100.0f,		GameMessage.eID.eNameSword08, GameMessage.eID.eExpSword08,		500000, 1,	1,	0 ),
		new WeaponInfo( "Sword09",	2000,	10.5f,	100.0f,		GameMessage.eID.eNameSword09, GameMessage.eID.eExpSword09,		700000, 1,	1,	0 ),
		new WeaponInfo( "Sword10",	3000,	12.0f,	100.0f,		GameMessage.eID.eNameSword10, GameMessage.eID.eExpSword10,		1000000, 1,	1,	0 ),
		new WeaponInfo( "Spear01",	25,		0.4f,	100.0f,		GameMessage.eID.eNameSpear01, GameMessage.eID.eExpSpear01,		1500, 1,	1,	1 ),
		new WeaponInfo( "Spear02",	90,		1.0f,	100.0f,		GameMessage.eID.eNameSpear02, GameMessage.eID.eExpSpear02,		3500, 1,	1,	1 ),
		new WeaponInfo( "Spear03",	190,	2.0f,	100.0f,		GameMessage.eID.eNameSpear03, GameMessage.eID.eExpSpear03,		5500, 1,	1,	1 ),
		new WeaponInfo( "Spear04",	350,	3.0f,	100.0f,		GameMessage.eID.eNameSpear04, GameMessage.eID.eExpSpear04,		30000, 1,	1,	1 ),
		new WeaponInfo( "Spear05",	550,	4.5f,	100.0f,		GameMessage.eID.eNameSpear05, GameMessage.eID.eExpSpear05,		50000, 1,	1,	1 ),
		new WeaponInfo( "Spear06",	850,	6.0f,	100.0f,		GameMessage.eID.eNameSpear06, GameMessage.eID.eExpSpear06,		100000, 1,	1,	1 ),
		new WeaponInfo( "Spear07",	1150,	7.5f,	100.0f,		GameMessage.eID.eNameSpear07, GameMessage.eID.eExpSpear07,		250000, 1,	1,	1 ),
		new WeaponInfo( "Spear08",	1700,	9.0f,	100.0f,		GameMessage.eID.eNameSpear08, GameMessage.eID.eExpSpear08,		500000, 1,	1,	1 ),
		new WeaponInfo( "Spear09",	2400,	10.5f,	100.0f,		GameMessage.eID.eNameSpear09, GameMessage.eID.eExpSpear09,		700000, 1,	1,	1 ),
		new WeaponInfo( "Spear10",	3800,	12.0f,	100.0f,		GameMessage.eID.eNameSpear10, GameMessage.eID.eExpSpear10,		1000000, 1,	1,	1 ),
		new WeaponInfo( "Ax01",		45,		0.4f,	100.0f,		GameMessage.eID.eNameAx01, GameMessage.eID.eExpAx01,			1500, 1,	1,	2 ),
		new WeaponInfo( "Ax02",		120,	1.0f,	100.0f,		GameMessage.eID.eNameAx02, GameMessage.eID.eExpAx02,			3500, 1,	1,	2 ),
		new WeaponInfo( "Ax03",		250,	2.0f,	100.0f,		GameMessage.eID.eNameAx03, GameMessage.eID.eExpAx03,			5500, 1,	1,	2 ),
		new WeaponInfo( "Ax04",		400,	3.0f,	100.0f,		GameMessage.eID.eNameAx04, GameMessage.eID.eExpAx04,			40000, 1,	1,	2 ),
		new WeaponInfo( "Ax05",		650,	4.5f,	100.0f,		GameMessage.eID.eNameAx05, GameMessage.eID.eExpAx05,			60000, 1,	1,	2 ),
		new WeaponInfo( "Ax06",		950,	6.0f,	100.0f,		GameMessage.eID.eNameAx06, GameMessage.eID.eExpAx06,			100000, 1,	1,	2 ),
		new WeaponInfo( "Ax07",		1350,	7.5f,	100.0f,		GameMessage.eID.eNameAx07, GameMessage.eID.eExpAx07,			250000, 1,	1,	2 ),
		new WeaponInfo( "Ax08",		1850,	9.0f,	100.0f,		GameMessage.eID.eNameAx08, GameMessage.eID.eExpAx08,			500000, 1,	1,	2 ),
		new WeaponInfo( "Ax09",		2800,	10.5f,	100.0f,		GameMessage.eID.eNameAx09, GameMessage.eID.eExpAx09,			700000, 1,	1,	2 ),
		new WeaponInfo( "Ax10",		4200,	12.0f,	100.0f,		GameMessage.eID.eNameAx10, GameMessage.eID.eExpAx10,			1000000, 1,	1,	2 ),
		// 防具
		new ArmorInfo(	25,		GameMessage.eID.eNameArmor01,	GameMessage.eID.eExpArmor01,	0,		0, 1,	3 ),
		new ArmorInfo(	50,		GameMessage.eID.eNameArmor02,	GameMessage.eID.eExpArmor02,	2000,	0, 1,	3 ),
		new ArmorInfo(	100,	GameMessage.eID.eNameArmor03,	GameMessage.eID.eExpArmor03,	3500,	0, 1,	3 ),
		new ArmorInfo(	200,	GameMessage.eID.eNameArmor04,	GameMessage.eID.eExpArmor04,	5000,	0, 1,	3 ),
		new ArmorInfo(	300,	GameMessage.eID.eNameArmor05,	GameMessage.eID.eExpArmor05,	6000,	0, 1,	3 ),
		new ArmorInfo(	400,	GameMessage.eID.eNameArmor06,	GameMessage.eID.eExpArmor06,	7000,	0, 1,	3 ),
		new ArmorInfo(	500,	GameMessage.eID.eNameArmor07,	GameMessage.eID.eExpArmor07,	35000,	0, 1,	3 ),
		new ArmorInfo(	600,	GameMessage.eID.eNameArmor08,	GameMessage.eID.eExpArmor08,	40000,	0, 1,	3 ),
		new ArmorInfo(	700,	GameMessage.eID.eNameArmor09,	GameMessage.eID.eExpArmor09,	45000,	0, 1,	3 ),
		new ArmorInfo(	800,	GameMessage.eID.eNameArmor10,	GameMessage.eID.eExpArmor10,	50000,	0, 1,	3 ),
		new ArmorInfo(	900,	GameMessage.eID.eNameArmor11,	GameMessage.eID.eExpArmor11,	55000,	0, 1,	3 ),
		new ArmorInfo(	1000,	GameMessage.eID.eNameArmor12,	GameMessage.eID.eExpArmor12,	60000,	0, 1,	3 ),
		new ArmorInfo(	1250,	GameMessage.eID.eNameArmor13,	GameMessage.eID.eExpArmor13,	65000,	0, 1,	3 ),
		new ArmorInfo(	1500,	GameMessage.eID.eNameArmor14,	GameMessage.eID.eExpArmor14,	70000,	0, 1,	3 ),
		new ArmorInfo(	1750,	GameMessage.eID.eNameArmor15,	GameMessage.eID.eExpArmor15,	75000,	0, 1,	3 ),
		new ArmorInfo(	2000,	GameMessage.eID.eNameArmor16,	GameMessage.eID.eExpArmor16,	80000,	0, 1,	3 ),
		new ArmorInfo(	2500,	GameMessage.eID.eNameArmor17,	GameMessage.eID.eExpArmor17,	85000,	0, 1,	3 ),
		new ArmorInfo(	3000,	GameMessage.eID.eNameArmor18,	GameMessage.eID.eExpArmor18,	90000,	0, 1,	3 ),
		new ArmorInfo(	3500,	GameMessage.eID.eNameArmor19,	GameMessage.eID.eExpArmor19,	95000,	0, 1,	3 ),
		new ArmorInfo(	4000,	GameMessage.eID.eNameArmor20,	GameMessage.eID.eExpArmor20,	100000,	0, 1,	3 ),
		// アイテム
		new BundleItemInfo( GameMessage.eID.eNamePortionS,				GameMessage.eID.eExpPortionS,				50, 20,		100,	99,		4 ),
		new BundleItemInfo( GameMessage.eID.eNamePortionM,				GameMessage.eID.eExpPortionM,				300, 60,	300,	99,		5 ),
		new BundleItemInfo( GameMessage.eID.eNamePortionL,				GameMessage.eID.eExpPortionL,				1000, 100,	500,	99,		6 ),
		new BundleItemInfo( GameMessage.eID.eNameResurrection,			GameMessage.eID.eExpResurrection,			2500, 150,	750,	99,		7 ),
		new BundleItemInfo( GameMessage.eID.eNameAntidote,				GameMessage.eID.eExpAntidote,				150,  40,	200,	99,		10 ),
		new BundleItemInfo( GameMessage.eID.eNameTranquilizer,			GameMessage.eID.eExpTranquilizer,			150,  40,	200,	99,		11 ),
		new BundleItemInfo( GameMessage.eID.eNameEyedrops,				GameMessage.eID.eExpEyedrops,				150,  40,	200,	99,		12 ),
		new BundleItemInfo( GameMessage.eID.eNameIdatenEraser,			GameMessage.eID.eExpIdatenEraser,			150,  50,	250,	99,		14 ),
		new BundleItemInfo( GameMessage.eID.eNameIdaten,				GameMessage.eID.eExpIdaten,					1000, 50,	250,	99,		15 ),
		new BundleItemInfo( GameMessage.eID.eNameCureAll,				GameMessage.eID.eExpCureAll,				1000, 100,	500,	99,		13 ),
		new ItemInfo( GameMessage.eID.eNameTreasureKey,					GameMessage.eID.eExpTreasureKey,			0,	0,		99,		26 ),
		new ItemInfo( GameMessage.eID.eNameDoorKey,						GameMessage.eID.eExpDoorKey,				0,	0,		99,		26 ),
		new ItemInfo( GameMessage.eID.eNameBadMeat,						GameMessage.eID.eExpBadMeat,				6000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodMeat,					GameMessage.eID.eExpGoodMeat,				15000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentMeat,				GameMessage.eID.eExpExcellentMeat,			36000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadAccessory,				GameMessage.eID.eExpBadAccessory,			9600,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodAccessory,				GameMessage.eID.eExpGoodAccessory,			22200,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentAccessory,			GameMessage.eID.eExpExcellentAccessory,		50400,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadShell,					GameMessage.eID.eExpBadShell,				14400,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodShell,					GameMessage.eID.eExpGoodShell,				31800,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentShell,				GameMessage.eID.eExpExcellentShell,			69600,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadBone,						GameMessage.eID.eExpBadBone,				19200,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodBone,					GameMessage.eID.eExpGoodBone,				41400,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentBone,				GameMessage.eID.eExpExcellentBone,			88800,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadPatagium,					GameMessage.eID.eExpBadPatagium,			26400,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodPatagium,				GameMessage.eID.eExpGoodPatagium,			55800,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentPatagium,			GameMessage.eID.eExpExcellentPatagium,		117600,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameIronStone,					GameMessage.eID.eExpIronStone,				180000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameSilverStone,					GameMessage.eID.eExpSilverStone,			360000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoldStone,					GameMessage.eID.eExpGoldStone,				720000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadSkale,					GameMessage.eID.eExpBadSkale,				270000,	0,		99, 9 ),
		new ItemInfo( GameMessage.eID.eNameGoodSkale,					GameMessage.eID.eExpGoodSkale,				540000,	0,		99, 9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentSkale,				GameMessage.eID.eExpExcellentSkale,			1080000,0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameBadCloth,					GameMessage.eID.eExpBadCloth,				600000,	0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameGoodCloth,					GameMessage.eID.eExpGoodCloth,				1200000,0,		99,		9 ),
		new ItemInfo( GameMessage.eID.eNameExcellentCloth,				GameMessage.eID.eExpExcellentCloth,			2400000,0,		99, 9 ),
		new BundleItemInfo( GameMessage.eID.eNameRunAwayBall,			GameMessage.eID.eExpRunAwayBall,			50,	30,		150,	99,		19 ),
		new BundleItemInfo( GameMessage.eID.eNamePerfectRunAwayBall,	GameMessage.eID.eExpPerfectRunAwayBall,		300,	100,	500,	99,		19 ),
		new ItemInfo( GameMessage.eID.eNameGoldenMass,					GameMessage.eID.eExpGoldenMass,				10000000, 0,	99,		9 ),
		new BundleItemInfo( GameMessage.eID.eNameInvisibleItem,			GameMessage.eID.eExpInvisibleItem,			200, 50, 250,	99, 44 ),
		new BundleItemInfo( GameMessage.eID.eNameInvisibleLongItem,		GameMessage.eID.eExpInvisibleLongItem,		200000, 150, 750,99, 44 ),
		new ItemInfo( GameMessage.eID.eNameSparkLvUpItem,				GameMessage.eID.eExpSparkLvUpItem,			0, 0, 99,		18 ),
		new ItemInfo( GameMessage.eID.eNameRepairKitItem,				GameMessage.eID.eExpRepairKitItem,			250, 0, 99,		16 ),
		new BundleItemInfo( GameMessage.eID.eNameLevelUpItem,			GameMessage.eID.eExpLevelUpItem,			600000, 300, 1500, 99, 46 ),
		new BundleItemInfo( GameMessage.eID.eNameImpKankoLimoTicket,	GameMessage.eID.eExpImpKankoLimoTicket,		0, 20, 100,		99, 45 ),
		new ItemInfo( GameMessage.eID.eNameCloseWayDoorKey3F,			GameMessage.eID.eExpCloseWayDoorKey3F,		0, 0, 99,		26 ),
		new BundleItemInfo( GameMessage.eID.eNameRecoveryLifeSupplyer,	GameMessage.eID.eExpRecoveryLifeSupplyer,	0, 100, 500, 99, 47 ),
		new BundleItemInfo( GameMessage.eID.eNameGenderSwitcher,		GameMessage.eID.eExpGenderSwitcher,			0, 100, 500, 1, 1000 ),
		// キーアイテム
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl1,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl1, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl2,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl2, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl3,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl3, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl4,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl4, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl5,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl5, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Fl6,	GameMessage.eID.eExpSolientesTowerMap_Lv1Fl6, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv1Bsrm,	GameMessage.eID.eExpSolientesTowerMap_Lv1Bsrm, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl1,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl1, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl2,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl2, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl3,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl3, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl4,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl4, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl5,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl5, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Fl6,	GameMessage.eID.eExpSolientesTowerMap_Lv2Fl6, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv2Bsrm,	GameMessage.eID.eExpSolientesTowerMap_Lv2Bsrm, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl1,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl1, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl2,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl2, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl3,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl3, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl4,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl4, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl5,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl5, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Fl6,	GameMessage.eID.eExpSolientesTowerMap_Lv3Fl6, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv3Bsrm,	GameMessage.eID.eExpSolientesTowerMap_Lv3Bsrm, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv4Bsrm0,	GameMessage.eID.eExpSolientesTowerMap_Lv4Bsrm0, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv4Bsrm1,	GameMessage.eID.eExpSolientesTowerMap_Lv4Bsrm1, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameSolientesTowerMap_Lv4Bsrm2,	GameMessage.eID.eExpSolientesTowerMap_Lv4Bsrm2, 0, 50, 1, 25 ),
		new ItemInfo( GameMessage.eID.eNameAlrauneRoot,					GameMessage.eID.eExpAlrauneRoot,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDoriadoSeed,					GameMessage.eID.eExpDoriadoSeed,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameReisouGekkaHoney,			GameMessage.eID.eExpReisouGekkaHoney,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameParomettsuFruit,				GameMessage.eID.eExpParomettsuFruit,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameWelWichGrass,				GameMessage.eID.eExpWelWichGrass,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameYugdrasilReef,				GameMessage.eID.eExpYugdrasilReef,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBonus100,					GameMessage.eID.eExpBonus100,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameBonus200,					GameMessage.eID.eExpBonus200,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameBonus300,					GameMessage.eID.eExpBonus300,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameBonus400,					GameMessage.eID.eExpBonus400,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameBonus500,					GameMessage.eID.eExpBonus500,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameBonus600,					GameMessage.eID.eExpBonus600,				1, 0, 1, 8 ),
		new ItemInfo( GameMessage.eID.eNameKeepSake,					GameMessage.eID.eExpKeepSake,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameViolentMargaret,				GameMessage.eID.eExpViolentMargaret,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDullBlade,					GameMessage.eID.eExpDullBlade,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameEmilishHarb,					GameMessage.eID.eExpEmilishHarb,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameGreenCherry,					GameMessage.eID.eExpGreenCherry,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAncientStatue,				GameMessage.eID.eExpAncientStatue,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameHundredMoss,					GameMessage.eID.eExpHundredMoss,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameFleezedGlass,				GameMessage.eID.eExpFleezedGlass,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAzureTile,					GameMessage.eID.eExpAzureTile,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameCleanIceRock,				GameMessage.eID.eExpCleanIceRock,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDullShield,					GameMessage.eID.eExpDullShield,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAmberIce,					GameMessage.eID.eExpAmberIce,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameTransparentWater,			GameMessage.eID.eExpTransparentWater,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameFertilityGrail,				GameMessage.eID.eExpFertilityGrail,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameOracluarHolySword,			GameMessage.eID.eExpOracluarHolySword,		1, 0, 1, 0 ),

		new ItemInfo( GameMessage.eID.eNameVirginHolyMirror,			GameMessage.eID.eExpVirginHolyMirror,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDeceasedQueenLetter,			GameMessage.eID.eExpDeceasedQueenLetter,	1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBloodyHolyCloth,				GameMessage.eID.eExpBloodyHolyCloth,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameVanityStaff,					GameMessage.eID.eExpVanityStaff,			1, 0, 1, 43 ),

		new ItemInfo( GameMessage.eID.eNameAchieve1FSign,				GameMessage.eID.eExpAchieve1FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAchieve2FSign,				GameMessage.eID.eExpAchieve2FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAchieve3FSign,				GameMessage.eID.eExpAchieve3FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAchieve4FSign,				GameMessage.eID.eExpAchieve4FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAchieve5FSign,				GameMessage.eID.eExpAchieve5FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameAchieve6FSign,				GameMessage.eID.eExpAchieve6FSign,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameResearchGroupRelic,			GameMessage.eID.eExpResearchGroupRelic,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameResearchGroupDiary,			GameMessage.eID.eExpResearchGroupDiary,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBigEgg,						GameMessage.eID.eExpBigEgg,					1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBigDragonBone,				GameMessage.eID.eExpBigDragonBone,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameHeatedVolcanicAsh,			GameMessage.eID.eExpHeatedVolcanicAsh,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameResearchGroupFlag,			GameMessage.eID.eExpResearchGroupFlag,		1, 0, 1, 43 ),

		new ItemInfo( GameMessage.eID.eNameWhiteLimeStone,				GameMessage.eID.eExpWhiteLimeStone,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBlackBasalt,					GameMessage.eID.eExpBlackBasalt,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameRedGranite,					GameMessage.eID.eExpRedGranite,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameGreenPlutonicRock,			GameMessage.eID.eExpGreenPlutonicRock,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameBlueRhyolite,				GameMessage.eID.eExpBlueRhyolite,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameRainbowPhonolite,			GameMessage.eID.eExpRainbowPhonolite,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDullHelm,					GameMessage.eID.eExpDullHelm,				1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNamePassionGoldenStone,			GameMessage.eID.eExpPassionGoldenStone,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameDragonEyeRuby,				GameMessage.eID.eExpDragonEyeRuby,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameVolcanicRose,				GameMessage.eID.eExpVolcanicRose,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameNoctilucentPeridot,			GameMessage.eID.eExpNoctilucentPeridot,		1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameSunbakedLizard,				GameMessage.eID.eExpSunbakedLizard,			1, 0, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameSolientesPendant,			GameMessage.eID.eExpSolientesPendant,		1, 300, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameSealedDevilsTowerTalisman,	GameMessage.eID.eExpSealedDevilsTowerTalisman, 1, 100, 1, 43 ),
		new ItemInfo( GameMessage.eID.eNameKarmaDevilsTowerMedallion,	GameMessage.eID.eExpKarmaDevilsTowerMedallion, 1, 100, 1, 43 ),
		// 附加 攻撃力
		new EnchantInfo( 10,	GameMessage.eID.eNameEnchantAtkLv1,	GameMessage.eID.eExpEnchantAtkLv1,	0, 0, 99, 20 ),
		new EnchantInfo( 20,	GameMessage.eID.eNameEnchantAtkLv2,	GameMessage.eID.eExpEnchantAtkLv2,	0, 0, 99, 20 ),
		new EnchantInfo( 30,	GameMessage.eID.eNameEnchantAtkLv3,	GameMessage.eID.eExpEnchantAtkLv3,	0, 0, 99, 20 ),
		new EnchantInfo( 40,	GameMessage.eID.eNameEnchantAtkLv4,	GameMessage.eID.eExpEnchantAtkLv4,	0, 0, 99, 20 ),
		new EnchantInfo( 50,	GameMessage.eID.eNameEnchantAtkLv5,	GameMessage.eID.eExpEnchantAtkLv5,	0, 0, 99, 20 ),
		new EnchantInfo( 60,	GameMessage.eID.eNameEnchantAtkLv6,	GameMessage.eID.eExpEnchantAtkLv6,	0, 0, 99, 20 ),
		new EnchantInfo( 70,	GameMessage.eID.eNameEnchantAtkLv7,	GameMessage.eID.eExpEnchantAtkLv7,	0, 0, 99, 20 ),
		new EnchantInfo( 80,	GameMessage.eID.eNameEnchantAtkLv8,	GameMessage.eID.eExpEnchantAtkLv8,	0, 0, 99, 20 ),
		new EnchantInfo( 90,	GameMessage.eID.eNameEnchantAtkLv9,	GameMessage.eID.eExpEnchantAtkLv9,	0, 0, 99, 20 ),
		new EnchantInfo( 200,	GameMessage.eID.eNameEnchantAtkLv10,GameMessage.eID.eExpEnchantAtkLv10,0, 0, 99, 20 ),
		// 防御力
		new EnchantInfo( 10,	GameMessage.eID.eNameEnchantDefLv1,	GameMessage.eID.eExpEnchantDefLv1,	0, 0, 99, 21 ),
		new EnchantInfo( 20,	GameMessage.eID.eNameEnchantDefLv2,	GameMessage.eID.eExpEnchantDefLv2,	0, 0, 99, 21 ),
		new EnchantInfo( 30,	GameMessage.eID.eNameEnchantDefLv3,	GameMessage.eID.eExpEnchantDefLv3,	0, 0, 99, 21 ),
		new EnchantInfo( 40,	GameMessage.eID.eNameEnchantDefLv4,	GameMessage.eID.eExpEnchantDefLv4,	0, 0, 99, 21 ),
		new EnchantInfo( 50,	GameMessage.eID.eNameEnchantDefLv5,	GameMessage.eID.eExpEnchantDefLv5,	0, 0, 99, 21 ),
		new EnchantInfo( 60,	GameMessage.eID.eNameEnchantDefLv6,	GameMessage.eID.eExpEnchantDefLv6,	0, 0, 99, 21 ),
		new EnchantInfo( 70,	GameMessage.eID.eNameEnchantDefLv7,	GameMessage.eID.eExpEnchantDefLv7,	0, 0, 99, 21 ),
		new EnchantInfo( 80,	GameMessage.eID.eNameEnchantDefLv8,	GameMessage.eID.eExpEnchantDefLv8,	0, 0, 99, 21 ),
		new EnchantInfo( 90,	GameMessage.eID.eNameEnchantDefLv9,	GameMessage.eID.eExpEnchantDefLv9,	0, 0, 99, 21 ),
		new EnchantInfo( 200,	GameMessage.eID.eNameEnchantDefLv10,GameMessage.eID.eExpEnchantDefLv10,0, 0, 99, 21 ),
		// 追加 攻撃力
		new EnchantInfo( 10,	GameMessage.eID.eNameEnchantAtkFollowLv1,	GameMessage.eID.eExpEnchantAtkFollowLv1,	0, 0, 99, 22 ),
		new EnchantInfo( 20,	GameMessage.eID.eNameEnchantAtkFollowLv2,	GameMessage.eID.eExpEnchantAtkFollowLv2,	0, 0, 99, 22 ),
		new EnchantInfo( 30,	GameMessage.eID.eNameEnchantAtkFollowLv3,	GameMessage.eID.eExpEnchantAtkFollowLv3,	0, 0, 99, 22 ),
		new EnchantInfo( 40,	GameMessage.eID.eNameEnchantAtkFollowLv4,	GameMessage.eID.eExpEnchantAtkFollowLv4,	0, 0, 99, 22 ),
		new EnchantInfo( 50,	GameMessage.eID.eNameEnchantAtkFollowLv5,	GameMessage.eID.eExpEnchantAtkFollowLv5,	0, 0, 99, 22 ),
		new EnchantInfo( 60,	GameMessage.eID.eNameEnchantAtkFollowLv6,	GameMessage.eID.eExpEnchantAtkFollowLv6,	0, 0, 99, 22 ),
		new EnchantInfo( 70,	GameMessage.eID.eNameEnchantAtkFollowLv7,	GameMessage.eID.eExpEnchantAtkFollowLv7,	0, 0, 99, 22 ),
		new EnchantInfo( 80,	GameMessage.eID.eNameEnchantAtkFollowLv8,	GameMessage.eID.eExpEnchantAtkFollowLv8,	0, 0, 99, 22 ),
		new EnchantInfo( 90,	GameMessage.eID.eNameEnchantAtkFollowLv9,	GameMessage.eID.eExpEnchantAtkFollowLv9,	0, 0, 99, 22 ),
		new EnchantInfo( 200,	GameMessage.eID.eNameEnchantAtkFollowLv10,	GameMessage.eID.eExpEnchantAtkFollowLv10,	0, 0, 99, 22 ),
		// AP増加
		new EnchantInfo( 10,	GameMessage.eID.eNameEnchantApLv1,	GameMessage.eID.eExpEnchantApLv1,	0, 0, 99, 23 ),
		new EnchantInfo( 20,	GameMessage.eID.eNameEnchantApLv2,	GameMessage.eID.eExpEnchantApLv2,	0, 0, 99, 23 ),
		new EnchantInfo( 30,	GameMessage.eID.eNameEnchantApLv3,	GameMessage.eID.eExpEnchantApLv3,	0, 0, 99, 23 ),
		new EnchantInfo( 40,	GameMessage.eID.eNameEnchantApLv4,	GameMessage.eID.eExpEnchantApLv4,	0, 0, 99, 23 ),
		new EnchantInfo( 50,	GameMessage.eID.eNameEnchantApLv5,	GameMessage.eID.eExpEnchantApLv5,	0, 0, 99, 23 ),
		new EnchantInfo( 60,	GameMessage.eID.eNameEnchantApLv6,	GameMessage.eID.eExpEnchantApLv6,	0, 0, 99, 23 ),
		new EnchantInfo( 70,	GameMessage.eID.eNameEnchantApLv7,	GameMessage.eID.eExpEnchantApLv7,	0, 0, 99, 23 ),
		new EnchantInfo( 80,	GameMessage.eID.eNameEnchantApLv8,	GameMessage.eID.eExpEnchantApLv8,	0, 0, 99, 23 ),
		new EnchantInfo( 90,	GameMessage.eID.eNameEnchantApLv9,	GameMessage.eID.eExpEnchantApLv9,	0, 0, 99, 23 ),
		new EnchantInfo( 200,	GameMessage.eID.eNameEnchantApLv10,	GameMessage.eID.eExpEnchantApLv10,	0, 0, 99, 23 ),
		// 無敵化
		new EnchantInfo( 6,		GameMessage.eID.eNameEnchantInvincibleLv1,	GameMessage.eID.eExpEnchantInvincibleLv1,	0, 0, 99, 24 ),
		new EnchantInfo( 12,	GameMessage.eID.eNameEnchantInvincibleLv2,	GameMessage.eID.eExpEnchantInvincibleLv2,	0, 0, 99, 24 ),
		new EnchantInfo( 18,	GameMessage.eID.eNameEnchantInvincibleLv3,	GameMessage.eID.eExpEnchantInvincibleLv3,	0, 0, 99, 24 ),
		new EnchantInfo( 24,	GameMessage.eID.eNameEnchantInvincibleLv4,	GameMessage.eID.eExpEnchantInvincibleLv4,	0, 0, 99, 24 ),
		new EnchantInfo( 30,	GameMessage.eID.eNameEnchantInvincibleLv5,	GameMessage.eID.eExpEnchantInvincibleLv5,	0, 0, 99, 24 ),
		new EnchantInfo( 36,	GameMessage.eID.eNameEnchantInvincibleLv6,	GameMessage.eID.eExpEnchantInvincibleLv6,	0, 0, 99, 24 ),
		new EnchantInfo( 42,	GameMessage.eID.eNameEnchantInvincibleLv7,	GameMessage.eID.eExpEnchantInvincibleLv7,	0, 0, 99, 24 ),
		new EnchantInfo( 48,	GameMessage.eID.eNameEnchantInvincibleLv8,	GameMessage.eID.eExpEnchantInvincibleLv8,	0, 0, 99, 24 ),
		new EnchantInfo( 54,	GameMessage.eID.eNameEnchantInvincibleLv9,	GameMessage.eID.eExpEnchantInvincibleLv9,	0, 0, 99, 24 ),
		new EnchantInfo( 120,	GameMessage.eID.eNameEnchantInvincibleLv10,	GameMessage.eID.eExpEnchantInvincibleLv10,	0, 0, 99, 24 ),
	};

	/// <summary>
	/// Six weapon IDs, two of each kind. All lie in the weapon blocks, so GetWeaponInfo resolves
	/// each to a WeaponInfo row.
	/// </summary>
	public static eID[] m_ShopWeaponArray = 
	{
		eID.eSword02,
		eID.eSword04,
		eID.eSpear02,
		eID.eSpear03,
		eID.eAx02,
		eID.eAx03,
	};
	/// <summary>
	/// Three armor IDs, all inside 200000 to 200019, so GetArmorInfo resolves each of them.
	/// </summary>
	public static eID[] m_ShopArmorArray = 
	{
		eID.eArmor02,
		eID.eArmor04,
		eID.eArmor06,
	};
	/// <summary>
	/// Thirteen item-range IDs. All except eRepairKit have BundleItemInfo rows; eRepairKit's row is
	/// a plain ItemInfo, so GetBundleItemInfo must not be called with it.
	/// </summary>
	public static eID[] m_ShopItemArray = 
	{
		eID.ePortionS,
		eID.ePortionM,
		eID.ePortionL,
		eID.eResurrection,
		eID.eAntidote,
		eID.eTranquilizer,
		eID.eEyedrops,
		eID.eIdatenEraser,
		eID.eIdaten,
		eID.eCureAll,
		eID.eRepairKit,
		eID.eRunAwayBall,
		eID.eInvisibleItem,
	};
	/// <summary>
	/// Lists each of the 48 item-range IDs exactly once, in an order different from the enum. It
	/// starts with the ten IDs from ePortionS to eCureAll and ends with the graded materials and
	/// eGoldenMass. It holds no weapon, armor, key item or enchant IDs.
	/// </summary>
	public static eID[] m_ItemSort =
	{
		eID.ePortionS, 
		eID.ePortionM, 
		eID.ePortionL, 
		eID.eResurrection, 
		eID.eAntidote, 
		eID.eTranquilizer, 
		eID.eEyedrops, 
		eID.eIdatenEraser, 
		eID.eIdaten, 
		eID.eCureAll,
		eID.eRunAwayBall,
		eID.ePerfectRunAwayBall,
		eID.eInvisibleItem,
		eID.eInvisibleLongItem,
		eID.eLevelUpItem,
		eID.eImpKankoLimoTicket,
		eID.eRepairKit,
		eID.eSparkLvUpItem,
		eID.eRecoveryLifeSupplyer,
		eID.eGenderSwitcher, 
		eID.eTreasureKey, 
		eID.eDoorKey,
		eID.eCloseWayDoorKey3F,
		eID.eBadMeat, 
		eID.eGoodMeat, 
		eID.eExcellentMeat, 
		eID.eBadAccessory, 
		eID.eGoodAccessory, 
		eID.eExcellentAccessory, 
		eID.eBadShell, 
		eID.eGoodShell, 
		eID.eExcellentShell, 
		eID.eBadBone, 
		eID.eGoodBone, 
		eID.eExcellentBone, 
		eID.eBadPatagium, 
		eID.eGoodPatagium, 
		eID.eExcellentPatagium, 
		eID.eIronStone, 
		eID.eSilverStone, 
		eID.eGoldStone, 
		eID.eBadSkale, 
		eID.eGoodSkale, 
		eID.eExcellentSkale, 
		eID.eBadCloth, 
		eID.eGoodCloth, 
		eID.eExcellentCloth, 
		eID.eGoldenMass, 
	};

	/// <summary>
	/// Holds 62 IDs: ePortionS through eCureAll, eRunAwayBall, ePerfectRunAwayBall, then all 50
	/// enchant IDs in table order. Among the lookups here, only GetItemInfo resolves every entry;
	/// GetEnchantInfo returns null for the 12 item IDs.
	/// </summary>
	public static eID[] m_BattleItemArray = 
	{
		eID.ePortionS,
		eID.ePortionM,
		eID.ePortionL,
		eID.eResurrection,
		eID.eAntidote,
		eID.eTranquilizer,
		eID.eEyedrops,
		eID.eIdatenEraser,
		eID.eIdaten,
		eID.eCureAll,
		eID.eRunAwayBall,
		eID.ePerfectRunAwayBall,
		eID.eEnchantAtk_Lv1,
		eID.eEnchantAtk_Lv2,
		eID.eEnchantAtk_Lv3,
		eID.eEnchantAtk_Lv4,
		eID.eEnchantAtk_Lv5,
		eID.eEnchantAtk_Lv6,
		eID.eEnchantAtk_Lv7,
		eID.eEnchantAtk_Lv8,
		eID.eEnchantAtk_Lv9,
		eID.eEnchantAtk_Lv10,
		eID.eEnchantDef_Lv1,
		eID.eEnchantDef_Lv2,
		eID.eEnchantDef_Lv3,
		eID.eEnchantDef_Lv4,
		eID.eEnchantDef_Lv5,
		eID.eEnchantDef_Lv6,
		eID.eEnchantDef_Lv7,
		eID.eEnchantDef_Lv8,
		eID.eEnchantDef_Lv9,
		eID.eEnchantDef_Lv10,
		eID.eEnchantAtkFollow_Lv1,
		eID.eEnchantAtkFollow_Lv2,
		eID.eEnchantAtkFollow_Lv3,
		eID.eEnchantAtkFollow_Lv4,
		eID.eEnchantAtkFollow_Lv5,
		eID.eEnchantAtkFollow_Lv6,
		eID.eEnchantAtkFollow_Lv7,
		eID.eEnchantAtkFollow_Lv8,
		eID.eEnchantAtkFollow_Lv9,
		eID.eEnchantAtkFollow_Lv10,
		eID.eEnchantAp_Lv1,
		eID.eEnchantAp_Lv2,
		eID.eEnchantAp_Lv3,
		eID.eEnchantAp_Lv4,
		eID.eEnchantAp_Lv5,
		eID.eEnchantAp_Lv6,
		eID.eEnchantAp_Lv7,
		eID.eEnchantAp_Lv8,
		eID.eEnchantAp_Lv9,
		eID.eEnchantAp_Lv10,
		eID.eEnchantInvincible_Lv1,
		eID.eEnchantInvincible_Lv2,
		eID.eEnchantInvincible_Lv3,
		eID.eEnchantInvincible_Lv4,
		eID.eEnchantInvincible_Lv5,
		eID.eEnchantInvincible_Lv6,
		eID.eEnchantInvincible_Lv7,
		eID.eEnchantInvincible_Lv8,
		eID.eEnchantInvincible_Lv9,
		eID.eEnchantInvincible_Lv10,
	};

	/// <summary>
	/// One coin purchase line: an item ID and a quantity, with the coin price taken from
	/// m_ItemInfoArray when the object is constructed.
	/// </summary>
	public class PaymentItem
	{
		public eID		m_ItemID;
		/// <summary>
		/// Only 1 and 10 produce a price. Any other count leaves m_Coin at its default of 0.
		/// </summary>
		public int		m_Count;
		public int		m_Coin;

		/// <summary>
		/// Reads the item table, so it must not run before m_ItemInfoArray is built. With a count
		/// of 10 the ID must have a BundleItemInfo row: GetBundleItemInfo returns null outside the
		/// item range, so reading m_Bundle10_Coin would throw.
		/// </summary>
		public PaymentItem( eID itemID, int count )
		{
			m_ItemID	= itemID;
			m_Count		= count;

			if ( count == 1 )
			{
				// Single unit uses the row's m_Coin. For example, eSolientesPendant is 700079, row
				// 98 + 79 = 177, which gives 300.
				m_Coin	= GetItemInfo( m_ItemID ).m_Coin;
			} else if ( count == 10 )
			{
				// Pack of ten uses the bundle price. For example, ePortionS (400000, row 50) gives
				// 100, while its single price is 20.
				m_Coin	= GetBundleItemInfo( m_ItemID ).m_Bundle10_Coin;
			}
		}
	}

	/// <summary>
	/// Built once, when the class is first used. It follows m_ItemInfoArray in the file, which
	/// provides the initialization order its constructors need. Every count-10 line names an item
	/// whose row is a BundleItemInfo, and the three key items appear only with count 1.
	/// </summary>
	public static PaymentItem[] m_PaymentItemArray =
	{
		new PaymentItem( eID.eSolientesPendant,				1 ),
		new PaymentItem( eID.eSealedDevilsTowerTalisman,	1 ),
		new PaymentItem( eID.eKarmaDevilsTowerMedallion,	1 ),
		new PaymentItem( eID.eImpKankoLimoTicket,			1 ),
		new PaymentItem( eID.eImpKankoLimoTicket,			10 ),
		new PaymentItem( eID.ePortionS,						1 ),
		new PaymentItem( eID.ePortionS,						10 ),
		new PaymentItem( eID.ePortionM,						1 ),
		new PaymentItem( eID.ePortionM,						10 ),
		new PaymentItem( eID.ePortionL,						1 ),
		new PaymentItem( eID.ePortionL,						10 ),
		new PaymentItem( eID.eResurrection,					1 ),
		new PaymentItem( eID.eResurrection,					10 ),
		new PaymentItem( eID.eAntidote,						1 ),
		new PaymentItem( eID.eAntidote,						10 ),
		new PaymentItem( eID.eTranquilizer,					1 ),
		new PaymentItem( eID.eTranquilizer,					10 ),
		new PaymentItem( eID.eEyedrops,						1 ),
		new PaymentItem( eID.eEyedrops,						10 ),
		new PaymentItem( eID.eIdatenEraser,					1 ),
		new PaymentItem( eID.eIdatenEraser,					10 ),
		new PaymentItem( eID.eIdaten,						1 ),
		new PaymentItem( eID.eIdaten,						10 ),
		new PaymentItem( eID.eCureAll,						1 ),
		new PaymentItem( eID.eCureAll,						10 ),
		new PaymentItem( eID.eRunAwayBall,					1 ),
		new PaymentItem( eID.eRunAwayBall,					10 ),
		new PaymentItem( eID.ePerfectRunAwayBall,			1 ),
		new PaymentItem( eID.ePerfectRunAwayBall,			10 ),
		new PaymentItem( eID.eInvisibleItem,				1 ),
		new PaymentItem( eID.eInvisibleItem,				10 ),
		new PaymentItem( eID.eInvisibleLongItem,			1 ),
		new PaymentItem( eID.eInvisibleLongItem,			10 ),
		new PaymentItem( eID.eLevelUpItem,					1 ),
		new PaymentItem( eID.eLevelUpItem,					10 ),
		new PaymentItem( eID.eRecoveryLifeSupplyer,			1 ),
		new PaymentItem( eID.eRecoveryLifeSupplyer,			10 ),
		new PaymentItem( eID.eGenderSwitcher,				1 ),
	};

	/// <summary>
	/// Values follow declaration order, so eSword is 0, eAx 1 and eSpear 2. This differs from the
	/// order of the ID blocks and table rows (sword, spear, axe), so these values cannot be derived
	/// from a block's position.
	/// </summary>
	public enum eWeaponType
	{
		eInvalid	=-1,

		eSword,
		eAx,
		eSpear,
	}

	/// <summary>
	/// Declared in the same order as the enchant ID blocks, so eAtk through eInvincible are 0 to 4,
	/// matching (ID - FIXED_ENCHANT_START) / 100 for valid enchant IDs. GetEnchantType still
	/// decides by explicit range checks.
	/// </summary>
	public enum eEnchantType
	{
		eInvalid	=-1,

		eAtk,					// 攻撃
		eDef,					// 防御
		eAtkFollow,				// 追加攻撃
		eAp,					// AP増加
		eInvincible,			// 無敵化

		/// <summary>
		/// eMax is 5, the number of real kinds; GetEnchantType never returns it.
		/// </summary>
		eMax,
	}

	/// <summary>
	/// Returns the table row for any ID in the eleven blocks, typed as the base class. Callers
	/// check m_Type or cast to read kind-specific fields.
	/// </summary>
	public static ItemInfo GetItemInfo( eID itemID )
	{
		// Stays -1 when the ID is not below any branch limit, which is the case for every ID of
		// 1000410 and above.
		int	idx = -1;

		// Branches test only each block's upper limit, from the lowest block up, so the first
		// limit above the ID picks the block. Example: eSpear03 is 2002; it is not below 10 but is
		// below 2010, so idx = 2002 - 2000 + 10 = 12, the third spear row.
		if ( (int)itemID < FIXED_SWORD_START + SWORD_MAX )
		{
			idx	= (int)itemID - FIXED_SWORD_START + OFFS_IDX_TO_SWORD;
		} else if ( (int)itemID < FIXED_SPEAR_START + SPEAR_MAX )
		{
			idx	= (int)itemID - FIXED_SPEAR_START + OFFS_IDX_TO_SPEAR;
		} else if ( (int)itemID < FIXED_AX_START + AX_MAX )
		{
			idx	= (int)itemID - FIXED_AX_START    + OFFS_IDX_TO_AX;
		} else if ( (int)itemID < FIXED_ARMOR_START + ARMOR_MAX )
		{
			idx	= (int)itemID - FIXED_ARMOR_START + OFFS_IDX_TO_ARMOR;
		} else if ( (int)itemID < FIXED_ITEM_START + ITEM_MAX )
		{
			// Example: ePortionL is 400002, which first falls below 400048 here, so idx = 400002 -
			// 400000 + 50 = 52.
			idx	= (int)itemID - FIXED_ITEM_START  + OFFS_IDX_TO_ITEM;
		} else if ( (int)itemID < FIXED_KEYITEM_START + KEYITEM_MAX )
		{
			// Example: eSolientesTowerMap_Lv2Fl1 is 700007, giving idx = 700007 - 700000 + 98 =
			// 105.
			idx	= (int)itemID - FIXED_KEYITEM_START + OFFS_IDX_TO_KEYITEM;
		} else if( (int)itemID < FIXED_ENCHANT_ATK_START + ENCHANT_ATK_MAX )
		{
			// Subtracts FIXED_ENCHANT_START where other branches subtract their own block start.
			// Both are 1000000, so eEnchantAtk_Lv1 maps to row 180.
			idx	= (int)itemID - FIXED_ENCHANT_START + OFFS_IDX_TO_ENCHANT_ATK;
		} else if( (int)itemID < FIXED_ENCHANT_DEF_START + ENCHANT_DEF_MAX )
		{
			// Example: eEnchantDef_Lv3 is 1000102; it is not below 1000010 but is below 1000110,
			// so idx = 1000102 - 1000100 + 190 = 192.
			idx	= (int)itemID - FIXED_ENCHANT_DEF_START + OFFS_IDX_TO_ENCHANT_DEF;
		} else if( (int)itemID < FIXED_ENCHANT_ATK_FOLLOW_START + ENCHANT_ATK_FOLLOW_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_ATK_FOLLOW_START + OFFS_IDX_TO_ENCHANT_ATK_FOLLOW;
		} else if( (int)itemID < FIXED_ENCHANT_AP_START + ENCHANT_AP_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_AP_START + OFFS_IDX_TO_ENCHANT_AP;
		} else if( (int)itemID < FIXED_ENCHANT_INVINCIBLE_START + ENCHANT_INVINCIBLE_MAX )
		{
			// Last branch: eEnchantInvincible_Lv10 (1000409) gives 1000409 - 1000400 + 220 = 229,
			// the final table row.
			idx	= (int)itemID - FIXED_ENCHANT_INVINCIBLE_START + OFFS_IDX_TO_ENCHANT_INVINCIBLE;
		}
		
		// Negative results include eInvalid, which maps to row -1. They also include eSwordEnd,
		// which reaches the spear branch and gives 10 - 2000 + 10 = -1980.
		if ( idx < 0 )
		{
			return null;
		}
		// Each branch's upper limit keeps idx at most offset + count - 1, so any index reaching
		// this point lies between 0 and 229.
		return m_ItemInfoArray[idx];
	}

	/// <summary>
	/// Uses the same arithmetic as GetItemInfo's three weapon branches and returns the row cast to
	/// WeaponInfo. IDs of 4010 and above match no branch and give null, so armor, item, key item
	/// and enchant IDs all return null.
	/// </summary>
	public static WeaponInfo GetWeaponInfo( eID itemID )
	{
		int	idx = -1;

		// Rows 0 to 29 are all WeaponInfo, so the cast below holds for any non-negative idx
		// produced by these branches.
		if ( (int)itemID < FIXED_SWORD_START + SWORD_MAX )
		{
			idx	= (int)itemID - FIXED_SWORD_START + OFFS_IDX_TO_SWORD;
		} else if ( (int)itemID < FIXED_SPEAR_START + SPEAR_MAX )
		{
			idx	= (int)itemID - FIXED_SPEAR_START + OFFS_IDX_TO_SPEAR;
		} else if ( (int)itemID < FIXED_AX_START + AX_MAX )
		{
			idx	= (int)itemID - FIXED_AX_START    + OFFS_IDX_TO_AX;
		}

		// eInvalid gives -1 here, and an ID such as 100 gives 100 - 2000 + 10 = -1890, so both
		// return null.
		if ( idx < 0 )
		{
			return null;
		}
		return (WeaponInfo)m_ItemInfoArray[idx];
	}

	/// <summary>
	/// Unlike the weapon and enchant lookups, this checks both ends of the range. Only 200000 to
	/// 200019 give a row (30 to 49); everything else, including eArmorEnd, returns null.
	/// </summary>
	public static ArmorInfo GetArmorInfo( eID itemID )
	{
		if ( (int)itemID >= FIXED_ARMOR_START &&
			 (int)itemID <  FIXED_ARMOR_START + ARMOR_MAX )
		{
			// Example: eArmor05 is 200004, giving idx = 200004 - 200000 + 30 = 34.
			int	idx = (int)itemID - FIXED_ARMOR_START + OFFS_IDX_TO_ARMOR;

			return (ArmorInfo)m_ItemInfoArray[idx];
		}
		return null;
	}

	/// <summary>
	/// Checks both ends like GetArmorInfo, covering IDs 400000 to 400047 and rows 50 to 97. The
	/// item block mixes BundleItemInfo and plain ItemInfo rows, and an explicit cast of a plain
	/// ItemInfo throws InvalidCastException. So pass only IDs whose row is a BundleItemInfo, such
	/// as ePortionS, never eTreasureKey or eRepairKit.
	/// </summary>
	public static BundleItemInfo GetBundleItemInfo( eID itemID )
	{
		if ( (int)itemID >= FIXED_ITEM_START &&
			 (int)itemID <  FIXED_ITEM_START + ITEM_MAX )
		{
			int idx = (int)itemID - FIXED_ITEM_START + OFFS_IDX_TO_ITEM;

			return (BundleItemInfo)m_ItemInfoArray[idx];
		}
		return null;
	}

	/// <summary>
	/// Repeats the enchant part of GetItemInfo's cascade and returns rows 180 to 229 as
	/// EnchantInfo. The first test has no lower bound, but every weapon, armor, item and key item
	/// ID gives id - 1000000 + 180 below zero there, so those return null.
	/// </summary>
	public static EnchantInfo GetEnchantInfo( eID itemID )
	{
		int	idx = -1;
		if( (int)itemID < FIXED_ENCHANT_ATK_START + ENCHANT_ATK_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_START + OFFS_IDX_TO_ENCHANT_ATK;
		} else if( (int)itemID < FIXED_ENCHANT_DEF_START + ENCHANT_DEF_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_DEF_START + OFFS_IDX_TO_ENCHANT_DEF;
		} else if( (int)itemID < FIXED_ENCHANT_ATK_FOLLOW_START + ENCHANT_ATK_FOLLOW_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_ATK_FOLLOW_START + OFFS_IDX_TO_ENCHANT_ATK_FOLLOW;
		} else if( (int)itemID < FIXED_ENCHANT_AP_START + ENCHANT_AP_MAX )
		{
			// Example: eEnchantAp_Lv5 is 1000304. It passes the limits 1000010, 1000110 and
			// 1000210 but is below 1000310, giving 1000304 - 1000300 + 210 = 214.
			idx	= (int)itemID - FIXED_ENCHANT_AP_START + OFFS_IDX_TO_ENCHANT_AP;
		} else if( (int)itemID < FIXED_ENCHANT_INVINCIBLE_START + ENCHANT_INVINCIBLE_MAX )
		{
			idx	= (int)itemID - FIXED_ENCHANT_INVINCIBLE_START + OFFS_IDX_TO_ENCHANT_INVINCIBLE;
		}

		// IDs of 1000410 and above leave idx at -1 and return null here.
		if ( idx < 0 )
		{
			return null;
		}
		// Rows 180 to 229 are all EnchantInfo, so the cast holds for every index reached from a
		// real enchant ID.
		return (EnchantInfo)m_ItemInfoArray[idx];
	}

	/// <summary>
	/// Tests both bounds of each weapon block, so the order of the three checks does not change the
	/// result. Any ID outside them, including eSwordEnd and eInvalid, gives eInvalid. Example:
	/// eAx03 (4002) passes only the axe check and returns eAx.
	/// </summary>
	public static eWeaponType GetWeaponType( eID id )
	{
		if( (int)id >= FIXED_SWORD_START && 
			(int)id < FIXED_SWORD_START + SWORD_MAX )
		{
			return eWeaponType.eSword;
		}
		if( (int)id >= FIXED_AX_START && 
			(int)id < FIXED_AX_START + AX_MAX )
		{
			return eWeaponType.eAx;
		}
		if( (int)id >= FIXED_SPEAR_START && 
			(int)id < FIXED_SPEAR_START + SPEAR_MAX )
		{
			return eWeaponType.eSpear;
		}
		return eWeaponType.eInvalid;
	}

	/// <summary>
	/// Classifies by both bounds of each ten-ID enchant block. IDs in the gaps between blocks, such
	/// as eEnchantAtk_End (1000010), and every non-enchant ID return eInvalid. Example:
	/// eEnchantAtkFollow_Lv2 is 1000201, inside 1000200 to 1000209, so it returns eAtkFollow.
	/// </summary>
	public static eEnchantType GetEnchantType( eID id )
	{
		if( (int)id >= FIXED_ENCHANT_ATK_START && 
			(int)id < FIXED_ENCHANT_ATK_START + ENCHANT_ATK_MAX )
		{
			return eEnchantType.eAtk;
		}
		if( (int)id >= FIXED_ENCHANT_DEF_START && 
			(int)id < FIXED_ENCHANT_DEF_START + ENCHANT_DEF_MAX )
		{
			return eEnchantType.eDef;
		}
		if( (int)id >= FIXED_ENCHANT_ATK_FOLLOW_START && 
			(int)id < FIXED_ENCHANT_ATK_FOLLOW_START + ENCHANT_ATK_FOLLOW_MAX )
		{
			return eEnchantType.eAtkFollow;
		}
		if( (int)id >= FIXED_ENCHANT_AP_START && 
			(int)id < FIXED_ENCHANT_AP_START + ENCHANT_AP_MAX )
		{
			return eEnchantType.eAp;
		}
		if( (int)id >= FIXED_ENCHANT_INVINCIBLE_START && 
			(int)id < FIXED_ENCHANT_INVINCIBLE_START + ENCHANT_INVINCIBLE_MAX )
		{
			return eEnchantType.eInvincible;
		}
		return eEnchantType.eInvalid;
	}

	//切れ味
	public static float GetWeaponEdgeMax( eID itemID )
	{
		// Uses the same weapon index arithmetic as GetWeaponInfo, but the method returns 0 instead
		// of null when no weapon row is found.
		int	idx = -1;

		if ( (int)itemID < FIXED_SWORD_START + SWORD_MAX )
		{
			idx	= (int)itemID - FIXED_SWORD_START + OFFS_IDX_TO_SWORD;
		} else if ( (int)itemID < FIXED_SPEAR_START + SPEAR_MAX )
		{
			idx	= (int)itemID - FIXED_SPEAR_START + OFFS_IDX_TO_SPEAR;
		} else if ( (int)itemID < FIXED_AX_START + AX_MAX )
		{
			idx	= (int)itemID - FIXED_AX_START    + OFFS_IDX_TO_AX;
		}

		// Also rejects an index past the end of the table before casting. Since the branch limits
		// keep a computed idx at most 29, the zero result comes from negative indices, such as
		// eInvalid or any ID of 4010 and above.
		if ( idx < 0 || m_ItemInfoArray.Length <= idx )
		{
			return 0;
		}
		// Every weapon row sets m_Edge to 100.0, so each sword, spear and axe ID gives 100.
		return ((WeaponInfo)m_ItemInfoArray[idx]).m_Edge;
	}
}
