/*
 * Holds the game's fixed catalogue of requests. The eID enum names every request, m_QuestInfoArray
 * holds one QuestInfo row per ID in the same order, and GetQuestInfo returns a row by using the
 * ID's numeric value as the array index. Rows are of two kinds: QuestInfo_BeatEnemy (defeat a
 * count of one enemy model on a floor range, with an optional timer) and QuestInfo_GetItem (bring
 * a count of one item). The table is built once, when GameQuest is first used. Each kill-request
 * row builds its description at that moment from GameMessage, GameFieldInfo and GameEnemyInfo, and
 * rebuilds it later if the language has changed; display names come from GameMessage at 3070000
 * plus the ID. Rows point at one another through m_CompletedID, so the table also records chains
 * such as a _2, _5, _6 series.
 */
using System;

//--------------------------------------------------------
///		依頼クラス
//--------------------------------------------------------
public static class GameQuest
{
	/// <summary>
	/// Count of real request IDs. eQuestEnd comes right after the last request, and the first
	/// request after eInvalid has the value 0, so eQuestEnd's value equals the number of requests:
	/// 183 with the members as listed. This is a plain public static field, not readonly. C# runs
	/// static initializers in textual order, so this field is set before m_QuestInfoArray is built.
	/// </summary>
	public static int QUEST_MAX = (int)GameQuest.eID.eQuestEnd;

	/// <summary>
	/// Each member's value does two jobs: GetQuestInfo uses it as an index into m_QuestInfoArray,
	/// and GetName adds it to 3070000 to choose the name message. Inserting, deleting or reordering
	/// a member shifts every later value. When that happens, the table rows and the name messages
	/// after that point must shift with it, or lookups will return another request's row and name.
	/// </summary>
	public enum eID
	{
		/// <summary>
		/// Used in the table as a "none" marker, for example the m_CompletedID of the first request
		/// in a chain. Passing it to GetQuestInfo indexes the array at -1 and throws
		/// IndexOutOfRangeException. Passing it to GetName would ask for message 3069999.
		/// </summary>
		eInvalid = -1,
		// bisコカトリス鹿モデル
		eQuest_Ene5Type1_2,
		/// <summary>
		/// Table row: three kills of eEnemy5 eType1 anywhere from lv1fl1 to lv1fl6 of
		/// eSolientesVolume within 120 seconds, with eQuest_Ene5Type1_2 as m_CompletedID. A
		/// non-negative timer makes MakeString choose eQuestExp_BeatInTime, but the 120 itself is
		/// not written into the text.
		/// </summary>
		eQuest_Ene5Type1_5,
		/// <summary>
		/// Third step of this series: five kills within 180 seconds, with eQuest_Ene5Type1_5 as
		/// m_CompletedID. Across this group the kill count goes 3, 3, 5 and the timer goes none
		/// (-1), 120, 180.
		/// </summary>
		eQuest_Ene5Type1_6,
		// bisブラッドウルフモデル
		eQuest_Ene1Type1_2,
		/// <summary>
		/// Row: type eBeatEnemy__Money with first value 250, three kills of eEnemy1 eType1 from
		/// lv1fl1 to lv1fl6 within 240 seconds, chained after eQuest_Ene1Type1_2. The _2 row before
		/// it uses eBeatEnemy__Item with 400036, so one series can mix reward types.
		/// </summary>
		eQuest_Ene1Type1_5,
		/// <summary>
		/// Row: eBeatEnemy__Item with 400037, five kills within 300 seconds, chained after _5.
		/// eQuest_Enemy1Type1_Hard names this ID as its m_CompletedID, linking the Hard request to
		/// the end of this series.
		/// </summary>
		eQuest_Ene1Type1_6,
		// bisシザリオン
		eQuest_Ene3Type1_2,
		/// <summary>
		/// Row: 350 under eBeatEnemy__Money, three kills of eEnemy3 eType1 within 360 seconds,
		/// chained after _2. The _2 row is one of the few first steps whose m_CompletedFloorID is
		/// set (lv1fl1) instead of eInvalid.
		/// </summary>
		eQuest_Ene3Type1_5,
		/// <summary>
		/// Row: 400, five kills within 420 seconds, chained after _5. eQuest_Enemy3Type1_Hard
		/// chains after this ID, even though its own floor range is lv2 rather than lv1.
		/// </summary>
		eQuest_Ene3Type1_6,
		// forestコカトリス鹿モデル
		eQuest_Ene5Type2_2,
		/// <summary>
		/// Row: 250, three kills of eEnemy5 eType2 within 360 seconds on lv1fl1 to lv1fl6, chained
		/// after _2. The _2 row sets m_CompletedFloorID to lv1fl2.
		/// </summary>
		eQuest_Ene5Type2_5,
		/// <summary>
		/// Row: 400, five kills within 420 seconds, chained after _5.
		/// </summary>
		eQuest_Ene5Type2_6,
		/// <summary>
		/// First step of the eEnemy1 eType2 series, with no group heading of its own. Row:
		/// eBeatEnemy__Item with 400036, three kills on lv1fl1 to lv1fl6, no timer (-1),
		/// m_CompletedID eInvalid, m_CompletedFloorID lv1fl3.
		/// </summary>
		eQuest_Ene1Type2_2,
		/// <summary>
		/// Row: 300 under eBeatEnemy__Money, three kills within 480 seconds, chained after
		/// eQuest_Ene1Type2_2.
		/// </summary>
		eQuest_Ene1Type2_5,
		/// <summary>
		/// Row: 500, five kills within 540 seconds, chained after _5.
		/// </summary>
		eQuest_Ene1Type2_6,
		// skyハーピー
		eQuest_Ene2Type1_2,
		/// <summary>
		/// Row: 300, three kills of eEnemy2 eType1 within 600 seconds, chained after _2, whose
		/// m_CompletedFloorID is lv1fl3.
		/// </summary>
		eQuest_Ene2Type1_5,
		/// <summary>
		/// Row: eBeatEnemy__Item with 400001, five kills within 660 seconds, chained after _5.
		/// eQuest_Enemy2Type1_Hard names this ID as its m_CompletedID.
		/// </summary>
		eQuest_Ene2Type1_6,
		// forestPowder
		eQuest_Symbol_Ene1Type3_1,
		/// <summary>
		/// Symbol pair. The _1 row asks for one kill of eEnemy1 eType3 with m_bQuestSymbol true, on
		/// lv1fl5 only. This _2 row asks for three kills on the same floor, chains after _1, uses
		/// eBeatEnemy__Item 400036 with a second value of 5, and sets m_CompletedFloorID to
		/// lv1bsrm0. Because min and max floor are equal, the Japanese and other-language texts
		/// include the floor name.
		/// </summary>
		eQuest_Symbol_Ene1Type3_2,// 死んでも復活する
		// bisPowder
		eQuest_Symbol_Ene3Type2_1,
		/// <summary>
		/// Row: 1000 under eBeatEnemy__Money, three kills of eEnemy3 eType2 on lv1fl6 only, no
		/// timer, chained after _1, m_CompletedFloorID lv1bsrm0. The symbol flag makes MakeString
		/// pick RageAgain or AttackOn depending on IsBossFloor(lv1fl6).
		/// </summary>
		eQuest_Symbol_Ene3Type2_2,// 死んでも復活する
		// 報酬品クエスト
		eQuest_FoodStuff,
		/// <summary>
		/// Material chains from here to VillageSymbol3 come in threes whose item goes Bad, Good,
		/// Excellent. Each row asks for 5 of the item, with m_LabyrinthID and m_FldID eInvalid.
		/// This row wants eGoodMeat, chains after eQuest_FoodStuff, and sets m_CompletedLabyID to
		/// eSolientesTower_Hard.
		/// </summary>
		eQuest_MainMealForExplore,
		/// <summary>
		/// Row: eExcellentMeat ×5, eGetItem__Item with 400003, chained after
		/// eQuest_MainMealForExplore. m_CompletedLabyID is eSolientesTower_SuperHard; the third
		/// tier of each material chain uses SuperHard where the second uses Hard.
		/// </summary>
		eQuest_MealForKnights,
		/// <summary>
		/// First step of the accessory chain: eBadAccessory ×5 under eGetItem__Mony with 150, no
		/// predecessor, no completion labyrinth or floor.
		/// </summary>
		eQuest_Decoration_1,
		/// <summary>
		/// Row: eGoodAccessory ×5, 400 under eGetItem__Mony, chained after Decoration_1, completion
		/// labyrinth eSolientesTower_Hard.
		/// </summary>
		eQuest_Decoration_2,
		/// <summary>
		/// Row: eExcellentAccessory ×5, 600, chained after Decoration_2, completion labyrinth
		/// eSolientesTower_SuperHard.
		/// </summary>
		eQuest_Decoration_3,
		/// <summary>
		/// Row: eBadShell ×5 under eGetItem__Item with 400006 and a second value of 3. This is one
		/// of the few rows whose second value is not 1.
		/// </summary>
		eQuest_MedicalStuff,
		/// <summary>
		/// Row: eGoodShell ×5, eGetItem__Item with 400002, chained after eQuest_MedicalStuff, Hard
		/// completion labyrinth.
		/// </summary>
		eQuest_ArmorStuff,
		/// <summary>
		/// Row: eExcellentShell ×5, eGetItem__Mony with 700, chained after eQuest_ArmorStuff,
		/// SuperHard completion labyrinth.
		/// </summary>
		eQuest_LuxuryArmorStuff,
		/// <summary>
		/// Row: eBadBone ×5 for 250 under eGetItem__Mony, first of the bone chain.
		/// </summary>
		eQuest_WeaponStuff1,
		/// <summary>
		/// Row: eGoodBone ×5 for 500, chained after WeaponStuff1, Hard completion labyrinth.
		/// </summary>
		eQuest_WeaponStuff2,
		/// <summary>
		/// Row: eExcellentBone ×5 for 750, chained after WeaponStuff2, SuperHard completion
		/// labyrinth.
		/// </summary>
		eQuest_WeaponStuff3,
		/// <summary>
		/// Row: eBadPatagium ×5 under eGetItem__Item with 400000 and second value 3; first of the
		/// patagium chain.
		/// </summary>
		eQuest_MakeUpTonic,
		/// <summary>
		/// Row: eGoodPatagium ×5 for 750, chained after eQuest_MakeUpTonic, Hard completion
		/// labyrinth.
		/// </summary>
		eQuest_RainWearStuff,
		/// <summary>
		/// Row: eExcellentPatagium ×5 for 1000, chained after eQuest_RainWearStuff, SuperHard
		/// completion labyrinth.
		/// </summary>
		eQuest_Tent,
		/// <summary>
		/// Row: eIronStone ×5 for 750, first of the stone chain.
		/// </summary>
		eQuest_MetallurgicalGoods1,
		/// <summary>
		/// Row: eSilverStone ×5 for 1000, chained after MetallurgicalGoods1, Hard completion
		/// labyrinth.
		/// </summary>
		eQuest_MetallurgicalGoods2,
		/// <summary>
		/// Row: eGoldStone ×5 for 1250, chained after MetallurgicalGoods2, SuperHard completion
		/// labyrinth.
		/// </summary>
		eQuest_MetallurgicalGoods3,
		/// <summary>
		/// Row: eBadSkale ×5 for 750, first of the scale chain.
		/// </summary>
		eQuest_FenmineGoods1,
		/// <summary>
		/// Row: eGoodSkale ×5 for 1000, chained after FenmineGoods1, Hard completion labyrinth.
		/// </summary>
		eQuest_FenmineGoods2,
		/// <summary>
		/// Row: eExcellentSkale ×5 for 1250, chained after FenmineGoods2, SuperHard completion
		/// labyrinth.
		/// </summary>
		eQuest_FenmineGoods3,
		/// <summary>
		/// Row: eBadCloth ×5 for 1000. Unlike the other first tiers, it already sets
		/// m_CompletedLabyID to eSolientesTower_Hard and m_CompletedFloorID to lv2fl4.
		/// </summary>
		eQuest_VillageSymbol1,
		/// <summary>
		/// Row: eGoodCloth ×5 for 1500, chained after VillageSymbol1, Hard completion labyrinth,
		/// completion floor lv2fl4 again.
		/// </summary>
		eQuest_VillageSymbol2,
		/// <summary>
		/// Row: eExcellentCloth ×5 for 2500, chained after VillageSymbol2, SuperHard completion
		/// labyrinth, completion floor lv2fl4.
		/// </summary>
		eQuest_VillageSymbol3,

		//----------------------------
		// キーアイテム系
		//----------------------------
		eQuest_KeepSake,//	形見	1	めのまえのとりかいどう
		/// <summary>
		/// Key-item rows ask for a single item (m_Num 1) and fill m_FldID. Here: eViolentMargaret,
		/// 150 under eGetItem__Mony, with both m_CompletedFloorID and m_FldID set to lv1fl1.
		/// </summary>
		eQuest_ViolentMargaret,//	カネカネグサ	2	ばしょesolienteS1FFloor1
		/// <summary>
		/// Row: item eDullBlade (its item ID is named differently from this request),
		/// eGetItem__Item with 400004, floor lv1fl2 for both completion and m_FldID.
		/// </summary>
		eQuest_DullSword,//		3	あしあとesolienteS1FFloor2
		/// <summary>
		/// Row: eEmilishHarb for 250, lv1fl3 for both floor fields.
		/// </summary>
		eQuest_EmilishHarb,//	エミリッシュハーブ	4	あしあとesolienteS1FFloor3
		/// <summary>
		/// Row: eGreenCherry for 350, lv1fl4 for both floor fields. eQuest_CleanIceRock names this
		/// ID as its m_CompletedID.
		/// </summary>
		eQuest_GreenCherry,//	未知の果物	5	あしあとesolienteS1FFloor4
		/// <summary>
		/// Row: eAncientStatue, eGetItem__Item with 4003, lv1fl5 for both floor fields.
		/// eQuest_FleezedGlass chains after this ID.
		/// </summary>
		eQuest_AncientStatue,//	古代生物のミイラ	6	焼け焦げた食堂の跡
		/// <summary>
		/// Row: eHundredMoss, eGetItem__Item with 200004, completion floor lv1fl5 but m_FldID
		/// lv1fl6, so the two floor fields may differ. eQuest_AzureTile chains after this ID.
		/// </summary>
		eQuest_HundredMoss,//	ひゃくまんねんゴケ	7	？（たからばこ）esolienteS1FFloor5
		/// <summary>
		/// Head of a six-step chain running to eQuest_YugdrasilReef. Row: eAlrauneRoot for 200,
		/// completion labyrinth eSolientesTower_Hard, no completion floor, m_FldID lv1fl1.
		/// </summary>
		eQuest_AlrauneRoot,//	アルラウネの種	8	エクスプローラーの失踪
		/// <summary>
		/// Row: eDoriadoSeed for 300, chained after AlrauneRoot. In this chain each
		/// m_CompletedFloorID is one floor below its m_FldID; here lv1fl1 and lv1fl2.
		/// </summary>
		eQuest_DoriadoSeed,//		9	ドリアドの種
		/// <summary>
		/// Row: eReisouGekkaHoney for 450, chained after DoriadoSeed, completion floor lv1fl2,
		/// m_FldID lv1fl3.
		/// </summary>
		eQuest_ReisouGekkaHoney,//	霊草月下蜜	10	ドリアドの種
		/// <summary>
		/// Row: eBaromettsuFruit under eGetItem__Item with 6, chained after ReisouGekkaHoney,
		/// completion floor lv1fl3, m_FldID lv1fl4.
		/// </summary>
		eQuest_BaromettsuFruit,//	バロメッツの果実	11	バロメッツの果実
		/// <summary>
		/// Row: eWelWichGrass for 700, chained after BaromettsuFruit, completion floor lv1fl4,
		/// m_FldID lv1fl5.
		/// </summary>
		eQuest_WelWichGrass,//	タンサゾウショグサ	12	娼館勧誘
		/// <summary>
		/// Row: eYugdrasilReef under eGetItem__Item with 400002, chained after WelWichGrass,
		/// completion floor lv1fl5, m_FldID lv1fl6. This ends the chain.
		/// </summary>
		eQuest_YugdrasilReef,//	ユグドラシルリーフ	13	かあさん!?
		//----------------------------
		// キーアイテム系ここから
		//----------------------------
		eQuest_Bonus100,	// 100%１対のハチの羽の図鑑の何かを達成したご褒美
		/// <summary>
		/// Bonus chain. Each step names the previous Bonus as m_CompletedID, and each step's
		/// completion floor equals the previous step's m_FldID. Here: eBonus200, eGetItem__Item
		/// with 400000 and second value 2, completion floor lv1fl1, m_FldID lv1fl2.
		/// </summary>
		eQuest_Bonus200,	// 200%アイスキャンディマン
		/// <summary>
		/// Row: eBonus300, item type with 400004, chained after Bonus200, completion floor lv1fl2,
		/// m_FldID lv1fl3.
		/// </summary>
		eQuest_Bonus300,	// 300%チャンクヘッド
		/// <summary>
		/// Row: eBonus400, item type with 400005, chained after Bonus300, completion floor lv1fl3,
		/// m_FldID lv1fl4.
		/// </summary>
		eQuest_Bonus400,	// 400%絶叫レイ
		/// <summary>
		/// Row: eBonus500, item type with 400007, chained after Bonus400, completion floor lv1fl4,
		/// m_FldID lv1fl5.
		/// </summary>
		eQuest_Bonus500,	// 500%ドロットマン
		/// <summary>
		/// Row: eBonus600, item type with 400002, chained after Bonus500, completion floor lv1fl5,
		/// m_FldID lv1fl6.
		/// </summary>
		eQuest_Bonus600,	// 600%アーミーノッカー

		//----------------------------
		// bisブラッドウルフリーダータイプ
		//----------------------------
		eQuest_Ene1Type4_2,
		/// <summary>
		/// Row: 250, three kills of eEnemy1 eType4 across lv2fl1 to lv2fl6 within 120 seconds,
		/// chained after _2. The _2 row uses eBeatEnemy__Item 400036 with m_CompletedFloorID
		/// lv1bsrm0.
		/// </summary>
		eQuest_Ene1Type4_5,
		/// <summary>
		/// Row: 400, five kills within 180 seconds, chained after _5.
		/// </summary>
		eQuest_Ene1Type4_6,
		//----------------------------
		// canライアンモデル
		//----------------------------
		eQuest_Ene2Type2_2,
		/// <summary>
		/// Row: 250, three kills of eEnemy2 eType2 on lv2fl1 to lv2fl6 within 180 seconds, chained
		/// after _2. The _2 row is eBeatEnemy__Item 400004 with completion floor lv1bsrm0.
		/// </summary>
		eQuest_Ene2Type2_5,
		/// <summary>
		/// Row: 400, five kills within 300 seconds, chained after _5.
		/// </summary>
		eQuest_Ene2Type2_6,
		//----------------------------
		// SkyタイタンモデルC
		//----------------------------
		eQuest_Ene4Type1_2,
		/// <summary>
		/// Row: 300, three kills of eEnemy4 eType1 within 300 seconds, chained after _2, whose
		/// completion floor is lv2fl2.
		/// </summary>
		eQuest_Ene4Type1_5,
		/// <summary>
		/// Row: 425, five kills within 360 seconds, chained after _5. eQuest_Enemy4Type1_Hard
		/// chains after this ID.
		/// </summary>
		eQuest_Ene4Type1_6,
		//----------------------------
		// SkyアドラタイピィC
		//----------------------------
		eQuest_Ene2Type3_2,
		/// <summary>
		/// Row: 200, three kills of eEnemy2 eType3 within 420 seconds, chained after _2, whose
		/// completion floor is lv2fl3.
		/// </summary>
		eQuest_Ene2Type3_5,
		/// <summary>
		/// Row: 425, five kills within 480 seconds, chained after _5.
		/// </summary>
		eQuest_Ene2Type3_6,
		//----------------------------
		// bisブラッドウルフキングモデル^_^
		//----------------------------
		eQuest_Boss1Type2_2,
		/// <summary>
		/// Boss series: kill counts are 1, 1, 3 instead of 3, 3, 5. Row: 225, one kill of eBoss1
		/// eType2 within 360 seconds on lv2fl1 to lv2fl6, chained after _2. With m_BeatNum 1, the
		/// non-Japanese, non-Chinese text omits the plural "s".
		/// </summary>
		eQuest_Boss1Type2_5,
		/// <summary>
		/// Row: 425, three kills within 600 seconds, chained after _5. The count of 3 makes the
		/// non-Japanese, non-Chinese text add "s" to the enemy name.
		/// </summary>
		eQuest_Boss1Type2_6,
		//----------------------------
		// Sky？
		//----------------------------
		eQuest_Ene4Type2_2,
		/// <summary>
		/// Row: 225, three kills of eEnemy4 eType2 within 480 seconds, chained after _2, whose
		/// completion floor is lv2fl5.
		/// </summary>
		eQuest_Ene4Type2_5,
		/// <summary>
		/// Row: 425, five kills within 540 seconds, chained after _5.
		/// </summary>
		eQuest_Ene4Type2_6,

		//----------------------------
		// can成る杉ユニット（炎）
		//----------------------------
		eQuest_Symbol_Ene5Type3_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy5 eType3 on lv2fl1 only, symbol flag set, chained after
		/// _1, completion floor lv2bsrm0. The _1 row needs one kill on the same floor and sets
		/// completion floor lv2fl2.
		/// </summary>
		eQuest_Symbol_Ene5Type3_2,// 死んでも復活する

		//----------------------------
		// cart成る杉ユニット（雷）
		//----------------------------
		eQuest_Symbol_Ene3Type5_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy3 eType5 on lv2fl3 only, symbol flag set, chained after
		/// _1, completion floor lv2bsrm0.
		/// </summary>
		eQuest_Symbol_Ene3Type5_2,// 死んでも復活する
		//----------------------------
		// caveワーグ（雷銀）
		//----------------------------
		eQuest_Symbol_Ene4Type3_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy4 eType3 on lv2fl5 only, chained after _1, completion
		/// floor lv2bsrm0. The _1 row here is eBeatEnemy__Item 400001 rather than money.
		/// </summary>
		eQuest_Symbol_Ene4Type3_2,// 死んでも復活する
		//----------------------------
		// bisボス魔狼（ブラッドウルフキングタイプ^_^）
		//----------------------------
		eQuest_Symbol_Boss1Type1,// 死んでも蘇る可能性がある

		// いつかくれるかもしれないぜ部
		eQuest_CleanIceRock,
		/// <summary>
		/// Row: eFleezedGlass ×1, eGetItem__Item with 2004, chained after eQuest_AncientStatue,
		/// completion floor lv2fl2, m_FldID lv2fl3.
		/// </summary>
		eQuest_FleezedGlass,// 凍つかせグラス
		/// <summary>
		/// Row: eAzureTile ×1, eGetItem__Item with 4, chained after eQuest_HundredMoss, completion
		/// floor lv2fl3, m_FldID lv2fl4.
		/// </summary>
		eQuest_AzureTile,
		//----------------------------
		// ユニットを攻略したご褒美みたいな何か部
		//----------------------------
		eQuest_DullShield,      // ユニット攻略したご褒美：見すぼらしい盾
		/// <summary>
		/// Row: eAmberIce ×1, eGetItem__Item with 200007, no predecessor, completion floor lv2fl3,
		/// m_FldID lv2fl5.
		/// </summary>
		eQuest_AmberIce,        // ユニット攻略したご褒美：琥珀の氷
		/// <summary>
		/// Row: eTransparentWater ×1, eGetItem__Item with 200008, no predecessor, completion floor
		/// lv2fl4, m_FldID lv2fl6.
		/// </summary>
		eQuest_TransparentWater,// ユニット攻略したご褒美：透明な水
		// キセキの地で手に入るマジックアイテム部
		eQuest_FertilityGrail       ,//豊穣の聖杯
		/// <summary>
		/// Relic chain from FertilityGrail to VanityStaff. Each row uses completion labyrinth
		/// eSolientesTower_Hard and steps one floor up per request. This row: eOracluarHolySword,
		/// item type with 7, chained after FertilityGrail, completion floor lv2fl1, m_FldID lv2fl2.
		/// </summary>
		eQuest_OracluarHolySword    ,//神託の聖剣
		/// <summary>
		/// Row: eVirginHolyMirror, item type with 4007, chained after OracluarHolySword, completion
		/// floor lv2fl2, m_FldID lv2fl3.
		/// </summary>
		eQuest_VirginHolyMirror     ,//処女の聖鏡
		/// <summary>
		/// Row: eDeceasedQueenLetter for 500 under eGetItem__Mony, chained after VirginHolyMirror,
		/// completion floor lv2fl3, m_FldID lv2fl4.
		/// </summary>
		eQuest_DeceasedQueenLetter  ,//故女王の手紙
		/// <summary>
		/// Row: eBloodyHolyCloth, item type with 200014, chained after DeceasedQueenLetter,
		/// completion floor lv2fl4, m_FldID lv2fl5.
		/// </summary>
		eQuest_BloodyHolyCloth      ,//血塗れの聖布
		/// <summary>
		/// Row: eVanityStaff, item type with 2008, chained after BloodyHolyCloth, completion floor
		/// lv2fl5, m_FldID lv2fl6.
		/// </summary>
		eQuest_VanityStaff          ,//虚飾の杖
		// 成る杉攻略クエスト（侵入拠点の証）
		eQuest_Achieve1FSign,// 侵入拠点の証（1Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		/// <summary>
		/// Sign chain rows use completion labyrinth eSolientesTower_SuperHard and one item each.
		/// The 1F row pays 300, has completion floor lv1bsrm0 and m_FldID lv2fl1. This 2F row pays
		/// 500, chains after 1F, and has both floor fields at lv2fl2.
		/// </summary>
		eQuest_Achieve2FSign,// 侵入拠点の証（2Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		/// <summary>
		/// Row: 750, chained after Achieve2FSign, both floor fields lv2fl3.
		/// </summary>
		eQuest_Achieve3FSign,// 侵入拠点の証（3Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		/// <summary>
		/// Row: 900, chained after Achieve3FSign, both floor fields lv2fl4.
		/// </summary>
		eQuest_Achieve4FSign,// 侵入拠点の証（4Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		/// <summary>
		/// Row: 1100, chained after Achieve4FSign, both floor fields lv2fl5.
		/// </summary>
		eQuest_Achieve5FSign,// 侵入拠点の証（5Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		/// <summary>
		/// Row: switches to eGetItem__Item with 400003, chained after Achieve5FSign, both floor
		/// fields lv2fl6. This ends the sign chain.
		/// </summary>
		eQuest_Achieve6FSign,// 侵入拠点の証（6Fの侵入拠点を防衛ライン内で攻略を達成すると依頼受領可能）
		//----------------------------
		// sol＊＊ロードランナーモデル
		//----------------------------
		eQuest_Ene5Type4_2,
		/// <summary>
		/// Row: 250, three kills of eEnemy5 eType4 across lv3fl1 to lv3fl6 within 240 seconds,
		/// chained after _2. The _2 row has completion floor lv2bsrm0.
		/// </summary>
		eQuest_Ene5Type4_5,
		/// <summary>
		/// Row: 400, five kills within 360 seconds, chained after _5.
		/// </summary>
		eQuest_Ene5Type4_6,
		//----------------------------
		// can＊＊ブリザードモデル
		//----------------------------
		eQuest_Ene3Type3_2,
		/// <summary>
		/// Row: 250, three kills of eEnemy3 eType3 on lv3fl1 to lv3fl6 within 120 seconds, chained
		/// after _2.
		/// </summary>
		eQuest_Ene3Type3_5,
		/// <summary>
		/// Row: 400, five kills within 180 seconds, chained after _5.
		/// </summary>
		eQuest_Ene3Type3_6,
		//----------------------------
		// sol黒曜石のオオカミ
		//----------------------------
		eQuest_Boss1Type3_2,
		/// <summary>
		/// Boss counts again: one kill of eBoss1 eType3 for 600 within 300 seconds on lv3, chained
		/// after _2.
		/// </summary>
		eQuest_Boss1Type3_5,
		/// <summary>
		/// Row: 900, three kills within 420 seconds, chained after _5.
		/// </summary>
		eQuest_Boss1Type3_6,
		//----------------------------
		// can豊穣の狩人（ナルザン）
		//----------------------------
		eQuest_Boss2Type1_2,
		/// <summary>
		/// Row: 600, one kill of eBoss2 eType1 within 480 seconds, chained after _2, whose
		/// completion floor is lv3fl2.
		/// </summary>
		eQuest_Boss2Type1_5,
		/// <summary>
		/// Row: 900, three kills within 720 seconds, chained after _5.
		/// </summary>
		eQuest_Boss2Type1_6,
		//----------------------------
		// cart＊＊ヘルハウンドタイプ（＊＊から始まるのはリーダーがいてはぐれた＊＊しか出ないという意味
		//----------------------------
		eQuest_Ene3Type4_2,
		/// <summary>
		/// Row: 400, three kills of eEnemy3 eType4 within 240 seconds on lv3, chained after _2,
		/// whose completion floor is lv3fl3.
		/// </summary>
		eQuest_Ene3Type4_5,
		/// <summary>
		/// Row: 600, five kills within 300 seconds, chained after _5.
		/// </summary>
		eQuest_Ene3Type4_6,
		//----------------------------
		// cave＊＊コカトリスモデル
		//----------------------------
		eQuest_Ene2Type4_2,
		/// <summary>
		/// Row: 400, three kills of eEnemy2 eType4 within 300 seconds, chained after _2, whose
		/// completion floor is lv3fl4.
		/// </summary>
		eQuest_Ene2Type4_5,
		/// <summary>
		/// Row: 600, five kills within 360 seconds, chained after _5.
		/// </summary>
		eQuest_Ene2Type4_6,
		//----------------------------
		// can適応者・フリーズ
		//----------------------------
		eQuest_Boss2Type2_2,
		/// <summary>
		/// Row: 780, one kill of eBoss2 eType2 within 600 seconds, chained after _2, whose
		/// completion floor is lv3fl5.
		/// </summary>
		eQuest_Boss2Type2_5,
		/// <summary>
		/// Row: 950, three kills within 720 seconds, chained after _5.
		/// </summary>
		eQuest_Boss2Type2_6,
		//----------------------------
		// can廃人形（雷）
		//----------------------------
		eQuest_Symbol_Ene1Type5_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy1 eType5 on lv3fl2 only, symbol flag set, chained after
		/// _1, completion floor lv3bsrm0.
		/// </summary>
		eQuest_Symbol_Ene1Type5_2,// 死んでも復活する
		//----------------------------
		// 廃人形（氷）
		//----------------------------
		eQuest_Symbol_Ene5Type5_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy5 eType5 on lv3fl4 only, chained after _1, completion
		/// floor lv3bsrm0. The _1 row sets completion floor lv3fl3 while its own floor is lv3fl4.
		/// </summary>
		eQuest_Symbol_Ene5Type5_2,// 死んでも復活する
		//----------------------------
		// can＊＊スケールワーグ（炎）
		//----------------------------
		eQuest_Symbol_Ene4Type4_1,
		/// <summary>
		/// Row: 1000, three kills of eEnemy4 eType4 on lv3fl5 only, chained after _1, completion
		/// floor lv3bsrm0.
		/// </summary>
		eQuest_Symbol_Ene4Type4_2,// 死んでも復活する
		//----------------------------
		// canボス黒曜石のオオカミ
		//----------------------------
		eQuest_Symbol_Boss2Type4,// 死んでも蘇る可能性がある

		// Ｎ２級英雄武器（日本名）から

		eQuest_DullHelm,
		/// <summary>
		/// Row: ePassionGoldenStone for 200, chained after eQuest_CleanIceRock, completion floor
		/// lv2bsrm0, m_FldID lv3fl2.
		/// </summary>
		eQuest_PassionGoldenStone,
		/// <summary>
		/// Row: eDragonEyeRuby for 200, chained after eQuest_FleezedGlass, completion floor
		/// lv2bsrm0, m_FldID lv3fl3.
		/// </summary>
		eQuest_DragonEyeRuby,
		/// <summary>
		/// Row: eVolcanicRose, item type with 4005, chained after DragonEyeRuby, completion floor
		/// lv3fl3, m_FldID lv3fl4.
		/// </summary>
		eQuest_VolcanicRose,
		/// <summary>
		/// Row: eNoctilucentPeridot, item type with 200011, chained after eQuest_DullSword (a
		/// second request pointing there, after DullShield), completion floor lv3fl4, m_FldID
		/// lv3fl5.
		/// </summary>
		eQuest_NoctilucentPeridot,
		/// <summary>
		/// Row: eSunbakedLizard, item type with 6, no predecessor, completion floor lv3fl5, m_FldID
		/// lv3fl6.
		/// </summary>
		eQuest_SunbakedLizard,

		// Ｎ３研究協力者奇跡の地発掘セット（日本名）から

		eQuest_WhiteLimeStone,
		/// <summary>
		/// Stone chain rows use completion labyrinth eSolientesTower_Hard. This one: eBlackBasalt
		/// for 500, chained after WhiteLimeStone, no completion floor, m_FldID lv3fl2.
		/// </summary>
		eQuest_BlackBasalt,
		/// <summary>
		/// Row: eRedGranite, item type with 200016, chained after BlackBasalt, completion floor
		/// lv3fl2, m_FldID lv3fl3.
		/// </summary>
		eQuest_RedGranite,
		/// <summary>
		/// Row: eGreenPlutonicRock for 900, chained after RedGranite, no completion floor, m_FldID
		/// lv3fl4.
		/// </summary>
		eQuest_GreenPlutonicRock,
		/// <summary>
		/// Row: eBlueRhyolite, item type with 4008, chained after GreenPlutonicRock, completion
		/// floor lv3fl4, m_FldID lv3fl5.
		/// </summary>
		eQuest_BlueRhyolite,
		/// <summary>
		/// Row: eRainbowPhonolite, item type with 200017, chained after BlueRhyolite, completion
		/// floor lv3fl5, m_FldID lv3fl6.
		/// </summary>
		eQuest_RainbowPhonolite,
		/// <summary>
		/// Head of a second six-step chain with completion labyrinth eSolientesTower_SuperHard.
		/// Row: eResearchGroupRelic, item type with 400003, completion floor lv2bsrm0, m_FldID
		/// lv3fl1.
		/// </summary>
		eQuest_ResearchGroupRelic,
		/// <summary>
		/// Row: eResearchGroupDiary for 500, chained after ResearchGroupRelic, no completion floor,
		/// m_FldID lv3fl2.
		/// </summary>
		eQuest_ResearchGroupDiary,
		/// <summary>
		/// Row: eBigEgg, item type with 200019, chained after ResearchGroupDiary, completion floor
		/// lv3fl2, m_FldID lv3fl3.
		/// </summary>
		eQuest_BigEgg,
		/// <summary>
		/// Row: eBigDragonBone for 900, chained after BigEgg, no completion floor, m_FldID lv3fl4.
		/// </summary>
		eQuest_BigDragonBone,
		/// <summary>
		/// Row: eHeatedVolcanicAsh for 1100, chained after BigDragonBone, no completion floor,
		/// m_FldID lv3fl5.
		/// </summary>
		eQuest_HeatedVolcanicAsh,
		/// <summary>
		/// Row: eResearchGroupFlag, item type with 4009, chained after HeatedVolcanicAsh,
		/// completion floor lv3fl4, m_FldID lv3fl6.
		/// </summary>
		eQuest_ResearchGroupFlag,

		// ユニットクエスト（ゲリラ以外）

		eQuest_Symbol_Ene2Type5_1,	// 研究協力者の報告書：かまたくんNー3
		/// <summary>
		/// Row: 1000, three kills of eEnemy2 eType5 with the symbol flag, chained after _1. The
		/// floor range spans lv1fl1 to lv1fl6, so the text leaves out a floor name, and IsBossFloor
		/// is asked only about lv1fl1.
		/// </summary>
		eQuest_Symbol_Ene2Type5_2,	// 研究チームの手紙：かまたくんN
		/// <summary>
		/// Row: 250, one kill of eBoss1 eType5 with the symbol flag across lv2fl1 to lv2fl6, no
		/// predecessor, completion floor lv3bsrm0.
		/// </summary>
		eQuest_Symbol_Boss1Type5_1,	// 調査報告①：フェンリル
		/// <summary>
		/// Row: 1000, three kills of eBoss1 eType5, chained after _1, same lv2 range, no completion
		/// floor.
		/// </summary>
		eQuest_Symbol_Boss1Type5_2,	// 調査報告②：フェンリル
		/// <summary>
		/// Row: 250, one kill of eBoss2 eType3 with the symbol flag across lv3fl1 to lv3fl6,
		/// completion floor lv3bsrm0.
		/// </summary>
		eQuest_Symbol_Boss2Type3_1,	// 調査報告①：パルテノナルザン
		/// <summary>
		/// Row: 1000, three kills, chained after Boss2Type3_1, same lv3 range.
		/// </summary>
		eQuest_Symbol_Boss2Type3_2,	// 調査報告②：パルテノナルザン
		/// <summary>
		/// Row: 1000, one kill of eBoss1 eType4 with min and max floor both lv3bsrm0, so the floor
		/// name is shown. The completion floor is also lv3bsrm0.
		/// </summary>
		eQuest_Symbol_Boss1Type4,	// 研究者のメモ：フェンリル

		// 6階ボス１
		eQuest_Boss3Type1_2,   // 依頼：結ばれる双頭の蛇（レッド）
		/// <summary>
		/// Boss3 rows use eBeatEnemy__Item and set m_LabyrinthID to a tower, so these kills belong
		/// to eSolientesTower_Hard, not eSolientesVolume. This row: 400040, one kill of eBoss3
		/// eType1 on lv2fl1 to lv2fl6 within 360 seconds, chained after _2.
		/// </summary>
		eQuest_Boss3Type1_5,   // 依頼：結ばれる双頭の蛇（ブルー）
		/// <summary>
		/// Row: 400043, three kills within 660 seconds, chained after _5. The _2 row before it uses
		/// 400046, completion labyrinth eSolientesTower_Hard and completion floor lv2fl4.
		/// </summary>
		eQuest_Boss3Type1_6,   // 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス２
		eQuest_Boss3Type2_2,   // 依頼：結ばれる双頭の蛇（レッド）
		/// <summary>
		/// Same shape as the Type1 series but in eSolientesTower_SuperHard with eBoss3 eType2. This
		/// row: 400040, one kill within 420 seconds, chained after _2.
		/// </summary>
		eQuest_Boss3Type2_5,   // 依頼：結ばれる双頭の蛇（ブルー）
		/// <summary>
		/// Row: 400043, three kills within 720 seconds, chained after _5.
		/// </summary>
		eQuest_Boss3Type2_6,   // 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス３
		eQuest_Boss3Type3_2,   // 依頼：結ばれる双頭の蛇（レッド）
		/// <summary>
		/// Row: 400043 with second value 2, one kill of eBoss3 eType3 on lv3fl1 to lv3fl6 of
		/// eSolientesTower_Hard within 480 seconds, chained after _2.
		/// </summary>
		eQuest_Boss3Type3_5,   // 依頼：結ばれる双頭の蛇（ブルー）
		/// <summary>
		/// Row: 400043 with second value 3, three kills within 780 seconds, chained after _5.
		/// </summary>
		eQuest_Boss3Type3_6,   // 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス４
		eQuest_Boss3Type4_2,   // 依頼：結ばれる双頭の蛇（レッド）
		/// <summary>
		/// Row: 400043 with second value 2, one kill of eBoss3 eType4 in eSolientesTower_SuperHard
		/// within 480 seconds, chained after _2.
		/// </summary>
		eQuest_Boss3Type4_5,   // 依頼：結ばれる双頭の蛇（ブルー）
		/// <summary>
		/// Row: item type with 9 and second value 1, three kills within 780 seconds, chained after
		/// _5.
		/// </summary>
		eQuest_Boss3Type4_6,   // 依頼：結ばれる双頭の蛇（バイオレット）

		// 難易度：ハード
		eQuest_Enemy1Type1_Hard,   // クエスト「触覚を持つ大雑把」ハード
		/// <summary>
		/// Hard rows pay 10000, need one kill with no timer, use eType1 models in
		/// eSolientesTower_Hard, and chain after the matching _6 request. Here: eEnemy2 on lv2fl1
		/// to lv2fl6, after eQuest_Ene2Type1_6.
		/// </summary>
		eQuest_Enemy2Type1_Hard,   // クエスト「鳥よ、私も鳥になりたい（ハード）」
		/// <summary>
		/// Row: eEnemy3 on lv2fl1 to lv2fl6, after eQuest_Ene3Type1_6, whose own floor range is
		/// lv1.
		/// </summary>
		eQuest_Enemy3Type1_Hard,   // クエスト「仮面ディーラ（？）ハード」
		/// <summary>
		/// Row: eEnemy4 on lv3fl1 to lv3fl6, after eQuest_Ene4Type1_6.
		/// </summary>
		eQuest_Enemy4Type1_Hard,   // クエスト「蒸気・ピークロン大王・スーパーマン（ハード）」
		/// <summary>
		/// Row: eEnemy5 on lv1fl1 to lv1fl6, after eQuest_Ene5Type1_6.
		/// </summary>
		eQuest_Enemy5Type1_Hard,   // クエスト「鹿で馬のキセキの鹿 馬でふ（ハード）」

		// 難易度：ハードパーティー
		eQuest_Enemy1Type1_SuperHard,   // クエスト「触覚を持つ大雑把」ハードパーティー
		/// <summary>
		/// SuperHard rows mirror the Hard ones but switch the model to eType2, the labyrinths to
		/// eSolientesTower_SuperHard, and chain after the matching _Hard request. Here: eEnemy2 on
		/// lv2, after Enemy2Type1_Hard.
		/// </summary>
		eQuest_Enemy2Type1_SuperHard,   // クエスト「鳥よ、私も鳥になりたい（ハードパーティ）」
		/// <summary>
		/// Row: eEnemy3 eType2 on lv2fl1 to lv2fl6, after Enemy3Type1_Hard.
		/// </summary>
		eQuest_Enemy3Type1_SuperHard,   // クエスト「仮面ディーラ（？）ハードパーティ」
		/// <summary>
		/// Row: eEnemy4 eType2 on lv3fl1 to lv3fl6, after Enemy4Type1_Hard.
		/// </summary>
		eQuest_Enemy4Type1_SuperHard,   // クエスト「蒸気・ピークロン大王・スーパーマン（ハードパーティ）」
		/// <summary>
		/// Row: eEnemy5 eType2 on lv1fl1 to lv1fl6, after Enemy5Type1_Hard.
		/// </summary>
		eQuest_Enemy5Type1_SuperHard,   // クエスト「鹿で馬のキセキの鹿 馬でふ（ハードパーティ）」

		/// <summary>
		/// End marker with value 183. It has no table row; QUEST_MAX copies it, and
		/// GetQuestInfo(eQuestEnd) would index one past the last row.
		/// </summary>
		eQuestEnd
	};

	/// <summary>
	/// Reward and goal kind of a row. In the table, QuestInfo_BeatEnemy rows use the two
	/// eBeatEnemy__ members and QuestInfo_GetItem rows use the two eGetItem__ members.
	/// </summary>
	public enum eType
	{
		/// <summary>
		/// Starts the numbering so that the first real kind is 0.
		/// </summary>
		eInvalid = -1,
		/// <summary>
		/// Kill goal; in the table, its first value ranges from 100 to 10000.
		/// </summary>
		eBeatEnemy__Money,
		/// <summary>
		/// Kill goal whose first value in the table is an ID-like number such as 400036 or 9.
		/// </summary>
		eBeatEnemy__Item,
		/// <summary>
		/// Item goal; in the table, its first value ranges from 150 to 2500.
		/// </summary>
		eGetItem__Mony,
		/// <summary>
		/// Item goal whose first value in the table is an ID-like number such as 4, 2004 or 400000.
		/// </summary>
		eGetItem__Item,
		/// <summary>
		/// Equals the number of kinds, 4, because the counting starts at 0.
		/// </summary>
		eMax,
	};
	
	/// <summary>
	/// Common record for one request. It has no constructor of its own; each subclass constructor
	/// fills the shared fields. All fields are public and writable, and GetQuestInfo hands out the
	/// same instance to every caller, so a write is seen everywhere.
	/// </summary>
	public class QuestInfo
	{
		/// <summary>
		/// Set to the row's own ID. GetName reads this field rather than the array index, so a row
		/// placed at the wrong position would show the name belonging to its m_ID.
		/// </summary>
		public GameQuest.eID m_ID;
		/// <summary>
		/// One of the four eType kinds; it decides how m_Garantee0 and m_Garantee1 are read
		/// elsewhere.
		/// </summary>
		public GameQuest.eType m_Type;
		/// <summary>
		/// Copied from gara0 without checks. In the table it holds values such as 250 for money
		/// kinds and 400036 for item kinds.
		/// </summary>
		public int m_Garantee0;
		/// <summary>
		/// Copied from the constructor argument gara2. In the table it is 1 for most rows, and 2, 3
		/// or 5 for a few.
		/// </summary>
		public int m_Garantee1;

		/// <summary>
		/// In the table this holds the previous step of a chain (a _5 row names _2, a _6 row names
		/// _5) and eInvalid for a chain's first step.
		/// </summary>
		public GameQuest.eID m_CompletedID;			//依頼達成後発生依頼ＩＤ
		/// <summary>
		/// eInvalid for most rows. Second and third tiers of many chains, the Hard and SuperHard
		/// kill rows, and some Boss3 rows set eSolientesTower_Hard or eSolientesTower_SuperHard.
		/// </summary>
		public GameLabyrinthInfo.eID m_CompletedLabyID;		//依頼達成後ダンジョンができあがるＩＤ
		/// <summary>
		/// eInvalid for many rows; otherwise a floor or boss room such as lv1bsrm0 or lv2fl4.
		/// </summary>
		public GameFieldInfo.eFieldID m_CompletedFloorID;	//依頼達成後出現するＩＤ
	
		/// <summary>
		/// Looks up the name on every call, so it follows the current language without caching. The
		/// message ID is 3070000 plus the request's value: eQuest_FoodStuff (22) gives 3070022, and
		/// eQuest_Ene1Type4_2 (65) gives 3070065.
		/// </summary>
		public virtual string GetName()
		{
			return GameMessage.Get((GameMessage.eID)(3070000 + (int)m_ID));
		}
		/// <summary>
		/// Base fallback returning null. Every row in m_QuestInfoArray is one of the two
		/// subclasses, and both override this method.
		/// </summary>
		public virtual string GetExplanation()
		{
			return null;
		}
	}
	
	/// <summary>
	/// Kill request: defeat m_BeatNum of one enemy model between m_MinFldID and m_MaxFldID. The
	/// description is built eagerly and cached per language.
	/// </summary>
	public class QuestInfo_BeatEnemy : QuestInfo
	{
		/// <summary>
		/// Together with m_EnemyMdlID, this picks the name that GameEnemyInfo.GetName returns for
		/// the text.
		/// </summary>
		public GameEnemyInfo.eEnemyID m_EnemyID;
		public GameEnemyInfo.eEneMdlType m_EnemyMdlID;
		/// <summary>
		/// Kill count. The table uses 1, 3 or 5. In the non-Japanese, non-Chinese text, any value
		/// above 1 adds a plural "s".
		/// </summary>
		public int      m_BeatNum;
		/// <summary>
		/// Labyrinth where the kills count. It is not used in the text; the table uses
		/// eSolientesVolume except for the Boss3, Hard and SuperHard rows.
		/// </summary>
		public GameLabyrinthInfo.eID	m_LabyrinthID;
		/// <summary>
		/// Lower end of the floor range. The text always shows this floor's level name, and
		/// IsBossFloor is asked only about this floor.
		/// </summary>
		public GameFieldInfo.eFieldID	m_MinFldID;
		/// <summary>
		/// Upper end of the range. It is compared only for equality with m_MinFldID: when the two
		/// match, the floor name is added to the text.
		/// </summary>
		public GameFieldInfo.eFieldID	m_MaxFldID;
		/// <summary>
		/// A negative value (the table uses -1) means no time limit and selects eQuestExp_Beat.
		/// Zero or more selects eQuestExp_BeatInTime. The seconds themselves are never formatted
		/// into the text.
		/// </summary>
		public int		m_TimerSec;

		/// <summary>
		/// Picks the symbol wording (RageAgain or AttackOn) instead of Appear in every language
		/// branch.
		/// </summary>
		public bool		m_bQuestSymbol;	// シンボルユニットを倒せ？

		/// <summary>
		/// Language that m_Exp was last built for. It starts as eInvalid, but the constructor calls
		/// MakeString, so it holds a real language by the time any caller sees the row.
		/// </summary>
		GameMessage.eLanguage m_Lunguage = GameMessage.eLanguage.eInvalid;
		/// <summary>
		/// Public and writable. GetExplanation may overwrite it whenever the language changes, so a
		/// value written here by hand lasts only until then.
		/// </summary>
		public string m_Exp;

		/// <summary>
		/// Called during static initialization of GameQuest while m_QuestInfoArray is being filled.
		/// GameMessage, GameFieldInfo and GameEnemyInfo must therefore be usable by the first time
		/// GameQuest is touched. The argument gara2 lands in m_Garantee1.
		/// </summary>
		public QuestInfo_BeatEnemy(
									GameQuest.eID id,
									GameQuest.eType type,
									int gara0,
									int gara2,
                                    GameQuest.eID completedID,
									GameLabyrinthInfo.eID completedLabyID,
									GameFieldInfo.eFieldID completedFloorID,
									GameEnemyInfo.eEnemyID eneID,
									GameEnemyInfo.eEneMdlType eneType,
									int beatCnt,
									GameLabyrinthInfo.eID labyID,
									GameFieldInfo.eFieldID minFldID,
									GameFieldInfo.eFieldID maxFldID,
									int		timerSec,
									bool	bSymbol
		)
		{
			m_ID = id;
			m_Type = type;
			m_Garantee0 = gara0;
			m_Garantee1 = gara2;
			m_CompletedID = completedID;
			m_CompletedLabyID = completedLabyID;
			m_CompletedFloorID = completedFloorID;
			m_EnemyID = eneID;
			m_EnemyMdlID = eneType;
			m_BeatNum = beatCnt;
			m_LabyrinthID = labyID;
			m_MinFldID = minFldID;
			m_MaxFldID = maxFldID;
			m_TimerSec = timerSec;
			this.m_bQuestSymbol = bSymbol;
			// Must stay after all assignments above. MakeString reads m_MinFldID, m_MaxFldID,
			// m_bQuestSymbol, m_EnemyID, m_EnemyMdlID, m_BeatNum and m_TimerSec, so calling it
			// earlier would build text from default field values.
			MakeString();
		}

		/// <summary>
		/// Returns the cached text, rebuilding it only when the current language differs from the
		/// one it was built for. Repeated calls in one language therefore cost a single comparison.
		/// </summary>
		public override string GetExplanation()
		{
			// Compares against the value MakeString stored, which is the language read at the
			// start of the last build.
			if (m_Lunguage != GameMessage.GetLanguage())
			{
				MakeString();
			}
			return m_Exp;
		}

		// 文字列生成
		private void MakeString()
		{
			// Stored before building so the next GetExplanation compares against the language this
			// text is made for. The branch tests below call GetLanguage again instead of reusing
			// this value.
			m_Lunguage = GameMessage.GetLanguage();
			// Japanese order: place, wording, enemy name, count, verb. For a symbol row on lv1fl5
			// with 3 kills, the pieces are level name + floor name + RageAgain or AttackOn + name
			// + "3" + Beat.
			if (GameMessage.GetLanguage() == GameMessage.eLanguage.eJapanese)
			{
				// Replaces any previous text, so a rebuild never appends to an old string.
				m_Exp = GameFieldInfo.GetLevelName(m_MinFldID);
				// Only single-floor rows name the floor. The normal kill rows span fl1 to fl6 and
				// get the level name alone.
				if (m_MinFldID == m_MaxFldID)
				{
					m_Exp += GameFieldInfo.GetFloorName(m_MinFldID);
				}
				// Normal rows use eQuestExp_Appear; symbol rows choose between the two messages
				// below.
				if (!m_bQuestSymbol)
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_Appear);
				}
				else
				{
					// Decided by m_MinFldID alone. A symbol row whose range spans several floors
					// is judged by its lowest floor.
					if (GameFieldInfo.IsBossFloor(m_MinFldID))
					{
						m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_RageAgain);
					}
					else
					{
						m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_AttackOn);
					}
				}
				// The enemy name and count are joined with no separator between them; any spacing
				// has to come from the messages.
				m_Exp += GameEnemyInfo.GetName(m_EnemyID, m_EnemyMdlID);
				m_Exp += m_BeatNum.ToString();
				// -1 in the table means untimed. A timer of 0 would still take the timed message.
				if (m_TimerSec < 0)
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_Beat);
				}
				else
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_BeatInTime);
				}
			}
			else if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
			{
				// The Chinese branch builds the same place prefix, then inserts it into a template
				// instead of placing it first.
				m_Exp = GameFieldInfo.GetLevelName(m_MinFldID);
				if (m_MinFldID == m_MaxFldID)
				{
					m_Exp += GameFieldInfo.GetFloorName(m_MinFldID);
				}
				if (!m_bQuestSymbol)
				{
					// The whole current m_Exp (the place) is substituted wherever the template
					// contains the keyword from GetReplaceKeywordForChinese. The result replaces
					// m_Exp, so where the place appears depends on the template.
					m_Exp = GameMessage.Get(GameMessage.eID.eQuestExp_Appear).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Exp);
				}
				else
				{
					if (GameFieldInfo.IsBossFloor(m_MinFldID))
					{
						// Same substitution with the RageAgain template for symbol rows on a floor
						// that IsBossFloor reports as a boss floor.
						m_Exp = GameMessage.Get(GameMessage.eID.eQuestExp_RageAgain).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Exp);
					}
					else
					{
						// Same substitution with the AttackOn template for other symbol rows.
						m_Exp = GameMessage.Get(GameMessage.eID.eQuestExp_AttackOn).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Exp);
					}
				}
				// The enemy name and count, joined with no space, go into the Beat or BeatInTime
				// template, and the result is appended after the place phrase.
				if (m_TimerSec < 0)
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_Beat).Replace(GameMessage.GetReplaceKeywordForChinese(), GameEnemyInfo.GetName(m_EnemyID, m_EnemyMdlID) + m_BeatNum.ToString());
				}
				else
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_BeatInTime).Replace(GameMessage.GetReplaceKeywordForChinese(), GameEnemyInfo.GetName(m_EnemyID, m_EnemyMdlID) + m_BeatNum.ToString());
				}
			}
			else
			{
				// Any language other than Japanese and Chinese starts with the verb message and
				// reads in the order verb, count, name, wording, place, period.
				if (m_TimerSec < 0)
				{
                    m_Exp = GameMessage.Get(GameMessage.eID.eQuestExp_Beat);
				}
				else
				{
					m_Exp = GameMessage.Get(GameMessage.eID.eQuestExp_BeatInTime);
				}

				// The count is followed by a single space before the enemy name.
				m_Exp = m_Exp + m_BeatNum.ToString() + " ";
				m_Exp = m_Exp + GameEnemyInfo.GetName(m_EnemyID, m_EnemyMdlID);
				// Plural handling for the name: 3 kills gives "3 <name>s ", while 1 gives "1
				// <name> ". A count of 0 would also get the singular form.
				if (m_BeatNum > 1)
				{
					m_Exp = m_Exp + "s ";
				}
				else
				{
					m_Exp = m_Exp + " ";
				}
				// The Appear, RageAgain or AttackOn message follows the name and its trailing
				// space.
				if (!m_bQuestSymbol)
				{
					m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_Appear);
				}
				else
				{
					if (GameFieldInfo.IsBossFloor(m_MinFldID))
					{
						m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_RageAgain);
					}
					else
					{
						m_Exp += GameMessage.Get(GameMessage.eID.eQuestExp_AttackOn);
					}
				}
				// The level name is appended after the wording; the Japanese branch puts it first
				// instead.
				m_Exp = m_Exp + GameFieldInfo.GetLevelName(m_MinFldID);
				if (m_MinFldID == m_MaxFldID)
				{
					// A space separates level and floor names, and only single-floor rows get the
					// floor name.
					m_Exp = m_Exp + " " + GameFieldInfo.GetFloorName(m_MinFldID);
				}
				// A full stop ends the sentence whichever messages were chosen.
				m_Exp = m_Exp + ".";
            }
		}
	}

	/// <summary>
	/// Fetch request: deliver m_Num of m_Item. The description is a fixed message looked up on each
	/// call.
	/// </summary>
	public class QuestInfo_GetItem : QuestInfo
	{
		/// <summary>
		/// Item to deliver. It is not always named like the request; for example, eQuest_DullSword
		/// asks for eDullBlade.
		/// </summary>
		public GameItem.eID m_Item;
		/// <summary>
		/// Count to deliver: 5 for the material chains and 1 for the key-item and later rows in the
		/// table.
		/// </summary>
		public int			m_Num;
		/// <summary>
		/// Message shown as the description. Each row uses its own eQuestExp_ entry.
		/// </summary>
		public GameMessage.eID m_ExpID;
		/// <summary>
		/// eInvalid in every GetItem row of the table.
		/// </summary>
		public GameLabyrinthInfo.eID m_LabyrinthID;
		/// <summary>
		/// eInvalid for the material chains; set to a floor for key-item and later rows.
		/// </summary>
		public GameFieldInfo.eFieldID	m_FldID;
		
		/// <summary>
		/// Only copies its arguments; unlike the kill-request constructor it builds no text. The
		/// argument getNum becomes m_Num, and gara2 becomes m_Garantee1.
		/// </summary>
		public QuestInfo_GetItem(GameQuest.eID id, GameQuest.eType type,
			int gara0, int gara2,
            GameQuest.eID completedID,
			GameLabyrinthInfo.eID completedLabyID,
			GameFieldInfo.eFieldID completedFloorID,
			GameItem.eID item, int getNum, GameMessage.eID expID,
			GameLabyrinthInfo.eID labyID, GameFieldInfo.eFieldID fldID
			)
		{
			m_ID = id;
			m_Type = type;
			m_Garantee0 = gara0;
			m_Garantee1 = gara2;

			m_CompletedID = completedID;
			m_CompletedLabyID = completedLabyID;
			m_CompletedFloorID = completedFloorID;
			
			m_Item = item;
			m_Num = getNum;
			m_ExpID = expID;
			m_LabyrinthID = labyID;
			m_FldID = fldID;
		}
		
		/// <summary>
		/// Fetched fresh on every call, so it follows language changes without the caching used by
		/// the kill requests.
		/// </summary>
		public override string GetExplanation()
		{
			return GameMessage.Get(m_ExpID);
		}
	}
	
	/// <summary>
	/// One row per eID, in the same order as the enum: row n must describe the request whose value
	/// is n, because GetQuestInfo indexes by value and never searches. The table is built when
	/// GameQuest is first accessed, after QUEST_MAX. Every QuestInfo_BeatEnemy row runs MakeString
	/// during that build. The inline number comments beside rows are labels only; the position in
	/// the array is what counts.
	/// </summary>
	private static QuestInfo[] 	m_QuestInfoArray = new QuestInfo[]
	{
		// 1
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type1_2, GameQuest.eType.eBeatEnemy__Money,	100, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type1_5, GameQuest.eType.eBeatEnemy__Money,	250, 1, GameQuest.eID.eQuest_Ene5Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 120, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type1_6, GameQuest.eType.eBeatEnemy__Money,	400, 1, GameQuest.eID.eQuest_Ene5Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType1,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 180, false),

		// 2
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type1_2, GameQuest.eType.eBeatEnemy__Item,	400036, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type1_5, GameQuest.eType.eBeatEnemy__Money,	250, 1, GameQuest.eID.eQuest_Ene1Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 240, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type1_6, GameQuest.eType.eBeatEnemy__Item,	400037, 1, GameQuest.eID.eQuest_Ene1Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType1,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 300, false),

		// 3
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type1_2, GameQuest.eType.eBeatEnemy__Money,	125, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type1_5, GameQuest.eType.eBeatEnemy__Money,	350, 1, GameQuest.eID.eQuest_Ene3Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 360, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type1_6, GameQuest.eType.eBeatEnemy__Money,	400, 1, GameQuest.eID.eQuest_Ene3Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType1,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 420, false),

		// 4
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type2_2, GameQuest.eType.eBeatEnemy__Money,	100, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type2_5, GameQuest.eType.eBeatEnemy__Money,	250, 1, GameQuest.eID.eQuest_Ene5Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 360, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type2_6, GameQuest.eType.eBeatEnemy__Money,	400, 1, GameQuest.eID.eQuest_Ene5Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType2,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 420, false),

		// 5
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type2_2, GameQuest.eType.eBeatEnemy__Item,	400036, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type2_5, GameQuest.eType.eBeatEnemy__Money,	300, 1, GameQuest.eID.eQuest_Ene1Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 480, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type2_6, GameQuest.eType.eBeatEnemy__Money,	500, 1, GameQuest.eID.eQuest_Ene1Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType2,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 540, false),

		// 6
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type1_2, GameQuest.eType.eBeatEnemy__Money,	150, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type1_5, GameQuest.eType.eBeatEnemy__Money,	300, 1, GameQuest.eID.eQuest_Ene2Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 600, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type1_6, GameQuest.eType.eBeatEnemy__Item,	400001, 1, GameQuest.eID.eQuest_Ene2Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType1,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, 660, false),

		// 7
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene1Type3_1, GameQuest.eType.eBeatEnemy__Money, 	250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType3,	1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameFieldInfo.eFieldID.eField_00_lv1fl5, -1, true),

		// 8
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene1Type3_2, GameQuest.eType.eBeatEnemy__Item, 	400036, 5, GameQuest.eID.eQuest_Symbol_Ene1Type3_1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType3,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameFieldInfo.eFieldID.eField_00_lv1fl5, -1, true),


		// 9
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene3Type2_1, GameQuest.eType.eBeatEnemy__Item, 	400001, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl6, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, true),

		// 10
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene3Type2_2, GameQuest.eType.eBeatEnemy__Money, 	1000, 1, GameQuest.eID.eQuest_Symbol_Ene3Type2_1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl6, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, true),

		// 11
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FoodStuff, GameQuest.eType.eGetItem__Item, 400036, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadMeat, 5, GameMessage.eID.eQuestExp_FoodStuff, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 12
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MainMealForExplore, GameQuest.eType.eGetItem__Item, 400002,	1, GameQuest.eID.eQuest_FoodStuff, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodMeat, 5, GameMessage.eID.eQuestExp_MainMealForExplore, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 13
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MealForKnights, GameQuest.eType.eGetItem__Item, 400003, 1, GameQuest.eID.eQuest_MainMealForExplore, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentMeat, 5, GameMessage.eID.eQuestExp_MealForKnights, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 14
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Decoration_1, GameQuest.eType.eGetItem__Mony, 150, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadAccessory, 5, GameMessage.eID.eQuestExp_Decoration_1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 15
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Decoration_2, GameQuest.eType.eGetItem__Mony, 400, 1, GameQuest.eID.eQuest_Decoration_1, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodAccessory, 5, GameMessage.eID.eQuestExp_Decoration_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 16
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Decoration_3, GameQuest.eType.eGetItem__Mony, 600, 1, GameQuest.eID.eQuest_Decoration_2, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentAccessory, 5, GameMessage.eID.eQuestExp_Decoration_3, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 17
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MedicalStuff, GameQuest.eType.eGetItem__Item, 400006, 3, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadShell,5, GameMessage.eID.eQuestExp_MedicalStuff, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 18
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ArmorStuff, GameQuest.eType.eGetItem__Item, 400002, 1, GameQuest.eID.eQuest_MedicalStuff, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodShell, 5, GameMessage.eID.eQuestExp_ArmorStuff, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 19
		new QuestInfo_GetItem(GameQuest.eID.eQuest_LuxuryArmorStuff, GameQuest.eType.eGetItem__Mony, 700, 1, GameQuest.eID.eQuest_ArmorStuff, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentShell, 5, GameMessage.eID.eQuestExp_LuxuryArmorStuff, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 20
		new QuestInfo_GetItem(GameQuest.eID.eQuest_WeaponStuff1, GameQuest.eType.eGetItem__Mony, 250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadBone, 5, GameMessage.eID.eQuestExp_WeaponStuff1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 21
		new QuestInfo_GetItem(GameQuest.eID.eQuest_WeaponStuff2, GameQuest.eType.eGetItem__Mony, 500, 1, GameQuest.eID.eQuest_WeaponStuff1, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodBone, 5, GameMessage.eID.eQuestExp_WeaponStuff2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 22
		new QuestInfo_GetItem(GameQuest.eID.eQuest_WeaponStuff3, GameQuest.eType.eGetItem__Mony, 750, 1, GameQuest.eID.eQuest_WeaponStuff2, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentBone, 5, GameMessage.eID.eQuestExp_WeaponStuff3, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 23
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MakeUpTonic, GameQuest.eType.eGetItem__Item, 400000, 3, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadPatagium, 5, GameMessage.eID.eQuestExp_MakeUpTonic, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 24
		new QuestInfo_GetItem(GameQuest.eID.eQuest_RainWearStuff, GameQuest.eType.eGetItem__Mony, 750, 1, GameQuest.eID.eQuest_MakeUpTonic, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodPatagium, 5, GameMessage.eID.eQuestExp_RainWearStuff, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 25
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Tent, GameQuest.eType.eGetItem__Mony, 1000, 1, GameQuest.eID.eQuest_RainWearStuff, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentPatagium, 5, GameMessage.eID.eQuestExp_Tent, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 26
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MetallurgicalGoods1, GameQuest.eType.eGetItem__Mony, 750, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eIronStone, 5, GameMessage.eID.eQuestExp_MetallurgicalGoods1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 27
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MetallurgicalGoods2, GameQuest.eType.eGetItem__Mony, 1000,1, GameQuest.eID.eQuest_MetallurgicalGoods1,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eSilverStone, 5, GameMessage.eID.eQuestExp_MetallurgicalGoods2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 28
		new QuestInfo_GetItem(GameQuest.eID.eQuest_MetallurgicalGoods3, GameQuest.eType.eGetItem__Mony, 1250,1, GameQuest.eID.eQuest_MetallurgicalGoods2,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoldStone, 5, GameMessage.eID.eQuestExp_MetallurgicalGoods3, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 29
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FenmineGoods1, GameQuest.eType.eGetItem__Mony, 750, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBadSkale, 5, GameMessage.eID.eQuestExp_FenmineGoods1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 30
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FenmineGoods2, GameQuest.eType.eGetItem__Mony, 1000,1, GameQuest.eID.eQuest_FenmineGoods1,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGoodSkale, 5, GameMessage.eID.eQuestExp_FenmineGoods2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 31
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FenmineGoods3, GameQuest.eType.eGetItem__Mony, 1250,1, GameQuest.eID.eQuest_FenmineGoods2,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eExcellentSkale, 5, GameMessage.eID.eQuestExp_FenmineGoods3, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 32
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VillageSymbol1, GameQuest.eType.eGetItem__Mony, 1000, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eBadCloth, 5, GameMessage.eID.eQuestExp_VillageSymbol1, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 34
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VillageSymbol2, GameQuest.eType.eGetItem__Mony, 1500, 1, GameQuest.eID.eQuest_VillageSymbol1, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eGoodCloth, 5, GameMessage.eID.eQuestExp_VillageSymbol2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 35
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VillageSymbol3, GameQuest.eType.eGetItem__Mony, 2500, 1, GameQuest.eID.eQuest_VillageSymbol2, GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eExcellentCloth, 5, GameMessage.eID.eQuestExp_VillageSymbol3, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid),

		// 36
		new QuestInfo_GetItem(GameQuest.eID.eQuest_KeepSake, GameQuest.eType.eGetItem__Item, 400000, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameItem.eID.eKeepSake, 1, GameMessage.eID.eQuestExp_KeepSake, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1),

		// 37
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ViolentMargaret, GameQuest.eType.eGetItem__Mony, 150, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameItem.eID.eViolentMargaret, 1, GameMessage.eID.eQuestExp_ViolentMargaret, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1),

		// 38
		new QuestInfo_GetItem(GameQuest.eID.eQuest_DullSword, GameQuest.eType.eGetItem__Item, 400004, 1,GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2, GameItem.eID.eDullBlade, 1, GameMessage.eID.eQuestExp_DullSword, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2),

		// 39
		new QuestInfo_GetItem(GameQuest.eID.eQuest_EmilishHarb, GameQuest.eType.eGetItem__Mony, 250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3, GameItem.eID.eEmilishHarb, 1, GameMessage.eID.eQuestExp_EmilishHarb, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3),

		// 40
		new QuestInfo_GetItem(GameQuest.eID.eQuest_GreenCherry, GameQuest.eType.eGetItem__Mony, 350, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4, GameItem.eID.eGreenCherry, 1, GameMessage.eID.eQuestExp_GreenCherry, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4),

		// 41
		new QuestInfo_GetItem(GameQuest.eID.eQuest_AncientStatue, GameQuest.eType.eGetItem__Item, 4003, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameItem.eID.eAncientStatue, 1, GameMessage.eID.eQuestExp_AncientStatue, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5),

		// 42
		new QuestInfo_GetItem(GameQuest.eID.eQuest_HundredMoss, GameQuest.eType.eGetItem__Item, 200004, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameItem.eID.eHundredMoss, 1, GameMessage.eID.eQuestExp_HundredMoss, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl6),

		// 43
		new QuestInfo_GetItem(GameQuest.eID.eQuest_AlrauneRoot, GameQuest.eType.eGetItem__Mony , 200, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eAlrauneRoot, 1, GameMessage.eID.eQuestExp_AlrauneRoot, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1),

		// 44
		new QuestInfo_GetItem(GameQuest.eID.eQuest_DoriadoSeed, GameQuest.eType.eGetItem__Mony , 300, 1, GameQuest.eID.eQuest_AlrauneRoot, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameItem.eID.eDoriadoSeed, 1, GameMessage.eID.eQuestExp_DoriadoSeed, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2),

		// 45
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ReisouGekkaHoney, GameQuest.eType.eGetItem__Mony , 450, 1, GameQuest.eID.eQuest_DoriadoSeed, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1fl2, GameItem.eID.eReisouGekkaHoney, 1, GameMessage.eID.eQuestExp_ReisouGekkaHoney, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3),

		// 46
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BaromettsuFruit, GameQuest.eType.eGetItem__Item , 6, 1, GameQuest.eID.eQuest_ReisouGekkaHoney, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1fl3, GameItem.eID.eBaromettsuFruit, 1, GameMessage.eID.eQuestExp_BaromettsuFruit, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4),

		// 47
		new QuestInfo_GetItem(GameQuest.eID.eQuest_WelWichGrass, GameQuest.eType.eGetItem__Mony , 700, 1, GameQuest.eID.eQuest_BaromettsuFruit, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1fl4, GameItem.eID.eWelWichGrass, 1, GameMessage.eID.eQuestExp_WelWichGrass, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5),

		// 48
		new QuestInfo_GetItem(GameQuest.eID.eQuest_YugdrasilReef, GameQuest.eType.eGetItem__Item , 400002, 1, GameQuest.eID.eQuest_WelWichGrass, GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameItem.eID.eYugdrasilReef, 1, GameMessage.eID.eQuestExp_YugdrasilReef, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl6),

		// 49
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus100, GameQuest.eType.eGetItem__Item , 400036, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBonus100, 1, GameMessage.eID.eQuestExp_Bonus100, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1),

		// 50
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus200, GameQuest.eType.eGetItem__Item , 400000, 2, GameQuest.eID.eQuest_Bonus100, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameItem.eID.eBonus200, 1, GameMessage.eID.eQuestExp_Bonus200, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2),

		// 51
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus300, GameQuest.eType.eGetItem__Item , 400004, 1, GameQuest.eID.eQuest_Bonus200, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl2, GameItem.eID.eBonus300, 1, GameMessage.eID.eQuestExp_Bonus300, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3),

		// 52
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus400, GameQuest.eType.eGetItem__Item , 400005, 1, GameQuest.eID.eQuest_Bonus300, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl3, GameItem.eID.eBonus400, 1, GameMessage.eID.eQuestExp_Bonus400, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4),

		// 53
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus500, GameQuest.eType.eGetItem__Item , 400007, 1, GameQuest.eID.eQuest_Bonus400, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl4, GameItem.eID.eBonus500, 1, GameMessage.eID.eQuestExp_Bonus500, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5),

		// 54
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Bonus600, GameQuest.eType.eGetItem__Item , 400002, 1, GameQuest.eID.eQuest_Bonus500, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl5, GameItem.eID.eBonus600, 1, GameMessage.eID.eQuestExp_Bonus600, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1fl6),

		// 54
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type4_2, GameQuest.eType.eBeatEnemy__Item,	400036, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType4,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type4_5, GameQuest.eType.eBeatEnemy__Money,	250, 1, GameQuest.eID.eQuest_Ene1Type4_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType4,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 120, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene1Type4_6, GameQuest.eType.eBeatEnemy__Money,	400, 1, GameQuest.eID.eQuest_Ene1Type4_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType4,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 180, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type2_2, GameQuest.eType.eBeatEnemy__Item,	400004, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type2_5, GameQuest.eType.eBeatEnemy__Money,	250, 1, GameQuest.eID.eQuest_Ene2Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 180, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type2_6, GameQuest.eType.eBeatEnemy__Money,	400, 1, GameQuest.eID.eQuest_Ene2Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType2,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 300, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type1_2, GameQuest.eType.eBeatEnemy__Item,	400005, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type1_5, GameQuest.eType.eBeatEnemy__Money,	300, 1, GameQuest.eID.eQuest_Ene4Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType1,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 300, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type1_6, GameQuest.eType.eBeatEnemy__Money,	425, 1, GameQuest.eID.eQuest_Ene4Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType1,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 360, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type3_2, GameQuest.eType.eBeatEnemy__Money,	125, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType3,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type3_5, GameQuest.eType.eBeatEnemy__Money,	200, 1, GameQuest.eID.eQuest_Ene2Type3_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType3,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 420, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type3_6, GameQuest.eType.eBeatEnemy__Money,	425, 1, GameQuest.eID.eQuest_Ene2Type3_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType3,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 480, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type2_2, GameQuest.eType.eBeatEnemy__Money,	150, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type2_5, GameQuest.eType.eBeatEnemy__Money,	225, 1, GameQuest.eID.eQuest_Boss1Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 360, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type2_6, GameQuest.eType.eBeatEnemy__Money,	425, 1, GameQuest.eID.eQuest_Boss1Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 600, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type2_2, GameQuest.eType.eBeatEnemy__Money,	150, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type2_5, GameQuest.eType.eBeatEnemy__Money,	225, 1, GameQuest.eID.eQuest_Ene4Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType2,	3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 480, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene4Type2_6, GameQuest.eType.eBeatEnemy__Money,	425, 1, GameQuest.eID.eQuest_Ene4Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType2,	5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 540, false),

		// 74
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene5Type3_1, GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl1, -1, true),

		// 75
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene5Type3_2, GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene5Type3_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl1, -1, true),

		// 76
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene3Type5_1, GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType5,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameFieldInfo.eFieldID.eField_00_lv2fl3, -1, true),

		// 77
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene3Type5_2, GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene3Type5_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType5,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameFieldInfo.eFieldID.eField_00_lv2fl3, -1, true),

		// 78
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene4Type3_1, GameQuest.eType.eBeatEnemy__Item,   400001, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameFieldInfo.eFieldID.eField_00_lv2fl5, -1, true),

		// 79
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene4Type3_2, GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene4Type3_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameFieldInfo.eFieldID.eField_00_lv2fl5, -1, true),

		// 80
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss1Type1, GameQuest.eType.eBeatEnemy__Money,     1000,   1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType1,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, -1, true),

		// 81
		new QuestInfo_GetItem(GameQuest.eID.eQuest_CleanIceRock,  GameQuest.eType.eGetItem__Mony,  300, 1, GameQuest.eID.eQuest_GreenCherry, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameItem.eID.eCleanIceRock,             1, GameMessage.eID.eQuestExp_CleanIceRock,            GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2),

		// 82
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FleezedGlass,  GameQuest.eType.eGetItem__Item,  2004, 1, GameQuest.eID.eQuest_AncientStatue, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2, GameItem.eID.eFleezedGlass,             1, GameMessage.eID.eQuestExp_FleezedGlass,            GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3),

		// 83
		new QuestInfo_GetItem(GameQuest.eID.eQuest_AzureTile,     GameQuest.eType.eGetItem__Item,   4, 1, GameQuest.eID.eQuest_HundredMoss, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameItem.eID.eAzureTile,                 1, GameMessage.eID.eQuestExp_AzureTile,               GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4),

		// 84
		new QuestInfo_GetItem(GameQuest.eID.eQuest_DullShield,    GameQuest.eType.eGetItem__Item,   400036, 5, GameQuest.eID.eQuest_DullSword,   GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameItem.eID.eDullShield,                1, GameMessage.eID.eQuestExp_DullShield,              GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl1),

		// 85
		new QuestInfo_GetItem(GameQuest.eID.eQuest_AmberIce,      GameQuest.eType.eGetItem__Item,  200007, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameItem.eID.eAmberIce,                   1, GameMessage.eID.eQuestExp_AmberIce,                GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl5),

		// 86
		new QuestInfo_GetItem(GameQuest.eID.eQuest_TransparentWater, GameQuest.eType.eGetItem__Item, 200008, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eTransparentWater,           1, GameMessage.eID.eQuestExp_TransparentWater,        GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl6),

		// 87
		new QuestInfo_GetItem(GameQuest.eID.eQuest_FertilityGrail ,GameQuest.eType.eGetItem__Item, 200013, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameItem.eID.eFertilityGrail,            1, GameMessage.eID.eQuestExp_FertilityGrail    ,      GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl1),

		// 88
		new QuestInfo_GetItem(GameQuest.eID.eQuest_OracluarHolySword ,GameQuest.eType.eGetItem__Item,     7, 1, GameQuest.eID.eQuest_FertilityGrail,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameItem.eID.eOracluarHolySword,            1, GameMessage.eID.eQuestExp_OracluarHolySword    ,   GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2),

		// 89
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VirginHolyMirror,GameQuest.eType.eGetItem__Item, 4007, 1, GameQuest.eID.eQuest_OracluarHolySword,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl2, GameItem.eID.eVirginHolyMirror,            1, GameMessage.eID.eQuestExp_VirginHolyMirror       , GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3),

		// 90
		new QuestInfo_GetItem(GameQuest.eID.eQuest_DeceasedQueenLetter ,GameQuest.eType.eGetItem__Mony, 500, 1, GameQuest.eID.eQuest_VirginHolyMirror,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameItem.eID.eDeceasedQueenLetter,            1, GameMessage.eID.eQuestExp_DeceasedQueenLetter    , GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4),

		// 91
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BloodyHolyCloth ,GameQuest.eType.eGetItem__Item, 200014, 1, GameQuest.eID.eQuest_DeceasedQueenLetter,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eBloodyHolyCloth,            1, GameMessage.eID.eQuestExp_BloodyHolyCloth       , GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl5),

		// 92
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VanityStaff ,GameQuest.eType.eGetItem__Item,   2008, 1, GameQuest.eID.eQuest_BloodyHolyCloth,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameItem.eID.eVanityStaff,                 1, GameMessage.eID.eQuestExp_VanityStaff             , GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl6),

		// 93
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve1FSign,GameQuest.eType.eGetItem__Mony,       300, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameItem.eID.eAchieve1FSign,                   1, GameMessage.eID.eQuestExp_Achieve1FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl1),

		// 94
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve2FSign ,GameQuest.eType.eGetItem__Mony,     500, 1, GameQuest.eID.eQuest_Achieve1FSign,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl2, GameItem.eID.eAchieve2FSign,                   1, GameMessage.eID.eQuestExp_Achieve2FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl2),

		// 95
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve3FSign,GameQuest.eType.eGetItem__Mony,     750, 1, GameQuest.eID.eQuest_Achieve2FSign,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl3, GameItem.eID.eAchieve3FSign,                   1, GameMessage.eID.eQuestExp_Achieve3FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl3),

		// 96
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve4FSign,GameQuest.eType.eGetItem__Mony,      900, 1, GameQuest.eID.eQuest_Achieve3FSign,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl4, GameItem.eID.eAchieve4FSign,                   1, GameMessage.eID.eQuestExp_Achieve4FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl4),

		// 97
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve5FSign,GameQuest.eType.eGetItem__Mony,     1100, 1, GameQuest.eID.eQuest_Achieve4FSign,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl5, GameItem.eID.eAchieve5FSign,                   1, GameMessage.eID.eQuestExp_Achieve5FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl5),

		// 98
		new QuestInfo_GetItem(GameQuest.eID.eQuest_Achieve6FSign,GameQuest.eType.eGetItem__Item,     400003, 1, GameQuest.eID.eQuest_Achieve5FSign,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2fl6, GameItem.eID.eAchieve6FSign,                   1, GameMessage.eID.eQuestExp_Achieve6FSign            ,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2fl6),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type4_2, GameQuest.eType.eBeatEnemy__Money,   100, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type4_5, GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eQuest_Ene5Type4_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 240, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene5Type4_6, GameQuest.eType.eBeatEnemy__Money,   400, 1, GameQuest.eID.eQuest_Ene5Type4_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType4,   5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 360, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type3_2, GameQuest.eType.eBeatEnemy__Money,   100, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type3_5, GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eQuest_Ene3Type3_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 120, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type3_6, GameQuest.eType.eBeatEnemy__Money,   400, 1, GameQuest.eID.eQuest_Ene3Type3_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType3,   5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 180, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type3_2, GameQuest.eType.eBeatEnemy__Money,   300, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type3_5, GameQuest.eType.eBeatEnemy__Money,   600, 1, GameQuest.eID.eQuest_Boss1Type3_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 300, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss1Type3_6, GameQuest.eType.eBeatEnemy__Money,   900, 1, GameQuest.eID.eQuest_Boss1Type3_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 420, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type1_2, GameQuest.eType.eBeatEnemy__Money,   300, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType1,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type1_5, GameQuest.eType.eBeatEnemy__Money,   600, 1, GameQuest.eID.eQuest_Boss2Type1_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType1,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 480, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type1_6, GameQuest.eType.eBeatEnemy__Money,   900, 1, GameQuest.eID.eQuest_Boss2Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType1,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 720, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type4_2, GameQuest.eType.eBeatEnemy__Money,   200, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type4_5, GameQuest.eType.eBeatEnemy__Money,   400, 1, GameQuest.eID.eQuest_Ene3Type4_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 240, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene3Type4_6, GameQuest.eType.eBeatEnemy__Money,   600, 1, GameQuest.eID.eQuest_Ene3Type4_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType4,   5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 300, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type4_2, GameQuest.eType.eBeatEnemy__Money,   200, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type4_5, GameQuest.eType.eBeatEnemy__Money,   400, 1, GameQuest.eID.eQuest_Ene2Type4_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 300, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Ene2Type4_6, GameQuest.eType.eBeatEnemy__Money,   600, 1, GameQuest.eID.eQuest_Ene2Type4_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType4,   5, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 360, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type2_2, GameQuest.eType.eBeatEnemy__Money,   400, 1, GameQuest.eID.eInvalid,          GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl5, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType2,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type2_5, GameQuest.eType.eBeatEnemy__Money,   780, 1, GameQuest.eID.eQuest_Boss2Type2_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType2,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 600, false),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss2Type2_6, GameQuest.eType.eBeatEnemy__Money,   950, 1, GameQuest.eID.eQuest_Boss2Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType2,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 720, false),

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene1Type5_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType5,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameFieldInfo.eFieldID.eField_00_lv3fl2, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene1Type5_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene1Type5_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType5,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameFieldInfo.eFieldID.eField_00_lv3fl2, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene5Type5_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType5,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameFieldInfo.eFieldID.eField_00_lv3fl4, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene5Type5_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene5Type5_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType5,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameFieldInfo.eFieldID.eField_00_lv3fl4, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene4Type4_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType4,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl5, GameFieldInfo.eFieldID.eField_00_lv3fl5, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene4Type4_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene4Type4_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl5, GameFieldInfo.eFieldID.eField_00_lv3fl5, -1, true),
		
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss2Type4,		GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType4,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, -1, true),

		new QuestInfo_GetItem(GameQuest.eID.eQuest_DullHelm,GameQuest.eType.eGetItem__Item,     200009, 1, GameQuest.eID.eQuest_DullShield,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameItem.eID.eDullHelm, 1, GameMessage.eID.eQuestExp_DullHelm, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl1),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_PassionGoldenStone,GameQuest.eType.eGetItem__Mony,       200, 1, GameQuest.eID.eQuest_CleanIceRock,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameItem.eID.ePassionGoldenStone, 1, GameMessage.eID.eQuestExp_PassionGoldenStone, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl2),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_DragonEyeRuby,GameQuest.eType.eGetItem__Mony,       200, 1, GameQuest.eID.eQuest_FleezedGlass,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameItem.eID.eDragonEyeRuby, 1, GameMessage.eID.eQuestExp_DragonEyeRuby, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_VolcanicRose,GameQuest.eType.eGetItem__Item,     4005, 1, GameQuest.eID.eQuest_DragonEyeRuby,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3, GameItem.eID.eVolcanicRose, 1, GameMessage.eID.eQuestExp_VolcanicRose, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_NoctilucentPeridot,GameQuest.eType.eGetItem__Item,  200011, 1, GameQuest.eID.eQuest_DullSword,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameItem.eID.eNoctilucentPeridot, 1, GameMessage.eID.eQuestExp_NoctilucentPeridot, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl5),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_SunbakedLizard,GameQuest.eType.eGetItem__Item,        6, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl5, GameItem.eID.eSunbakedLizard, 1, GameMessage.eID.eQuestExp_SunbakedLizard, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl6),

		new QuestInfo_GetItem(GameQuest.eID.eQuest_WhiteLimeStone,GameQuest.eType.eGetItem__Mony,      300, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameItem.eID.eWhiteLimeStone,   1, GameMessage.eID.eQuestExp_WhiteLimeStone, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl1),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BlackBasalt,GameQuest.eType.eGetItem__Mony,        500, 1, GameQuest.eID.eQuest_WhiteLimeStone,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBlackBasalt, 1, GameMessage.eID.eQuestExp_BlackBasalt, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl2),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_RedGranite,GameQuest.eType.eGetItem__Item,        200016, 1, GameQuest.eID.eQuest_BlackBasalt,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameItem.eID.eRedGranite, 1, GameMessage.eID.eQuestExp_RedGranite, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_GreenPlutonicRock,GameQuest.eType.eGetItem__Mony,  900, 1, GameQuest.eID.eQuest_RedGranite,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eGreenPlutonicRock, 1, GameMessage.eID.eQuestExp_GreenPlutonicRock, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BlueRhyolite,GameQuest.eType.eGetItem__Item,      4008, 1, GameQuest.eID.eQuest_GreenPlutonicRock,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameItem.eID.eBlueRhyolite, 1, GameMessage.eID.eQuestExp_BlueRhyolite, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl5),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_RainbowPhonolite,GameQuest.eType.eGetItem__Item,  200017, 1, GameQuest.eID.eQuest_BlueRhyolite,GameLabyrinthInfo.eID.eSolientesTower_Hard, GameFieldInfo.eFieldID.eField_00_lv3fl5, GameItem.eID.eRainbowPhonolite, 1, GameMessage.eID.eQuestExp_RainbowPhonolite, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl6),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ResearchGroupRelic,GameQuest.eType.eGetItem__Item,   400003, 1, GameQuest.eID.eInvalid,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv2bsrm0, GameItem.eID.eResearchGroupRelic, 1, GameMessage.eID.eQuestExp_ResearchGroupRelic, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl1),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ResearchGroupDiary,GameQuest.eType.eGetItem__Mony,   500, 1, GameQuest.eID.eQuest_ResearchGroupRelic,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eResearchGroupDiary, 1, GameMessage.eID.eQuestExp_ResearchGroupDiary, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl2),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BigEgg,GameQuest.eType.eGetItem__Item,             200019, 1, GameQuest.eID.eQuest_ResearchGroupDiary,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv3fl2, GameItem.eID.eBigEgg, 1, GameMessage.eID.eQuestExp_BigEgg, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl3),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_BigDragonBone,GameQuest.eType.eGetItem__Mony,      900, 1, GameQuest.eID.eQuest_BigEgg,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eBigDragonBone, 1, GameMessage.eID.eQuestExp_BigDragonBone, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl4),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_HeatedVolcanicAsh,GameQuest.eType.eGetItem__Mony,  1100, 1, GameQuest.eID.eQuest_BigDragonBone,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eInvalid, GameItem.eID.eHeatedVolcanicAsh, 1, GameMessage.eID.eQuestExp_HeatedVolcanicAsh, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl5),
		new QuestInfo_GetItem(GameQuest.eID.eQuest_ResearchGroupFlag,GameQuest.eType.eGetItem__Item,  4009, 1, GameQuest.eID.eQuest_HeatedVolcanicAsh,GameLabyrinthInfo.eID.eSolientesTower_SuperHard, GameFieldInfo.eFieldID.eField_00_lv3fl4, GameItem.eID.eResearchGroupFlag, 1, GameMessage.eID.eQuestExp_ResearchGroupFlag, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3fl6),

		// ゲリラで出るユニット
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene2Type5_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType5,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Ene2Type5_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Ene2Type5_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType5,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss1Type5_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType5,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss1Type5_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Boss1Type5_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType5,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss2Type3_1,	GameQuest.eType.eBeatEnemy__Money,   250, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss2Type3_2,	GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eQuest_Symbol_Boss2Type3_1, GameLabyrinthInfo.eID.eInvalid , GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, true),
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Symbol_Boss1Type4,		GameQuest.eType.eBeatEnemy__Money,   1000,   1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType4,   1, GameLabyrinthInfo.eID.eSolientesVolume, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, GameFieldInfo.eFieldID.eField_00_lv3bsrm0, -1, true),

		// 6階ボス１  
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type1_2, GameQuest.eType.eBeatEnemy__Item,   400046, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv2fl4, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType1,   1, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1,    false),// 依頼：結ばれる双頭の蛇（レッド）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type1_5, GameQuest.eType.eBeatEnemy__Item,   400040, 1, GameQuest.eID.eQuest_Boss3Type1_2,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType1,   1, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 360,   false),// 依頼：結ばれる双頭の蛇（ブルー）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type1_6, GameQuest.eType.eBeatEnemy__Item,   400043, 1, GameQuest.eID.eQuest_Boss3Type1_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType1,   3, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 660,   false),// 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス２  
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type2_2, GameQuest.eType.eBeatEnemy__Item,   400046, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv2fl4, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType2,   1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1,    false),// 依頼：結ばれる双頭の蛇（レッド）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type2_5, GameQuest.eType.eBeatEnemy__Item,   400040, 1, GameQuest.eID.eQuest_Boss3Type2_2,GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType2,   1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 420,   false),// 依頼：結ばれる双頭の蛇（ブルー）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type2_6, GameQuest.eType.eBeatEnemy__Item,   400043, 1, GameQuest.eID.eQuest_Boss3Type2_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType2,   3, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, 720,   false),// 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス３
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type3_2, GameQuest.eType.eBeatEnemy__Item,   400043, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv3fl4, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1,    false),// 依頼：結ばれる双頭の蛇（バイオレット）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type3_5, GameQuest.eType.eBeatEnemy__Item,   400043, 2, GameQuest.eID.eQuest_Boss3Type3_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType3,   1, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 480,   false), // 依頼：結ばれる双頭の蛇（バイオレット）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type3_6, GameQuest.eType.eBeatEnemy__Item,   400043, 3, GameQuest.eID.eQuest_Boss3Type3_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType3,   3, GameLabyrinthInfo.eID.eSolientesTower_Hard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 780,   false), // 依頼：結ばれる双頭の蛇（バイオレット）

		// 6階ボス４

		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type4_2, GameQuest.eType.eBeatEnemy__Item,   400043, 1, GameQuest.eID.eInvalid, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv3fl4, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType4,   1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1,    false),// 依頼：結ばれる双頭の蛇（バイオレット）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type4_5, GameQuest.eType.eBeatEnemy__Item,   400043, 2, GameQuest.eID.eQuest_Boss3Type4_2, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType4,   1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 480,   false),// 依頼：結ばれる双頭の蛇（バイオレット）
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Boss3Type4_6, GameQuest.eType.eBeatEnemy__Item,   9,	  1, GameQuest.eID.eQuest_Boss3Type4_5, GameLabyrinthInfo.eID.eInvalid, GameFieldInfo.eFieldID.eInvalid, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType4,   3, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,    GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, 780,   false),// 依頼：結ばれる双頭の蛇（レッド）


		// ♪♪♪♪ ハード
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy1Type1_Hard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Ene1Type1_6,		GameLabyrinthInfo.eID.eSolientesTower_Hard,			GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType1,	1, GameLabyrinthInfo.eID.eSolientesTower_Hard,       GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),// クエスト「触覚を持つ大雑把」ハード
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy2Type1_Hard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Ene2Type1_6,		GameLabyrinthInfo.eID.eSolientesTower_Hard,			GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType1,	1, GameLabyrinthInfo.eID.eSolientesTower_Hard,       GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),// クエスト「鳥よ、私も鳥になりたい（ハード）」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy3Type1_Hard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Ene3Type1_6,		GameLabyrinthInfo.eID.eSolientesTower_Hard,			GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType1,	1, GameLabyrinthInfo.eID.eSolientesTower_Hard,       GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),// クエスト「仮面ディーラ（？）ハード」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy4Type1_Hard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Ene4Type1_6,		GameLabyrinthInfo.eID.eSolientesTower_Hard,			GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType1,	1, GameLabyrinthInfo.eID.eSolientesTower_Hard,        GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),// クエスト「蒸気・ピークロン大王・スーパーマン（ハード）」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy5Type1_Hard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Ene5Type1_6,		GameLabyrinthInfo.eID.eSolientesTower_Hard,			GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType1,	1, GameLabyrinthInfo.eID.eSolientesTower_Hard,       GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),// クエスト「鹿で馬のキセキの鹿 馬でふ（ハード）」

		// ♪♪♪♪ ハードパーティー
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy1Type1_SuperHard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Enemy1Type1_Hard,	GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,  GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),// クエスト「触覚を持つ大雑把」ハードパーティー
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy2Type1_SuperHard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Enemy2Type1_Hard,	GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy2, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,  GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),// クエスト「鳥よ、私も鳥になりたい（ハードパーティ）」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy3Type1_SuperHard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Enemy3Type1_Hard,	GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy3, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,  GameFieldInfo.eFieldID.eField_00_lv2fl1, GameFieldInfo.eFieldID.eField_00_lv2fl6, -1, false),// クエスト「仮面ディーラ（？）ハードパーティ」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy4Type1_SuperHard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Enemy4Type1_Hard,	GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy4, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	 GameFieldInfo.eFieldID.eField_00_lv3fl1, GameFieldInfo.eFieldID.eField_00_lv3fl6, -1, false),// クエスト「蒸気・ピークロン大王・スーパーマン（ハードパーティ）」
		new QuestInfo_BeatEnemy(GameQuest.eID.eQuest_Enemy5Type1_SuperHard,	GameQuest.eType.eBeatEnemy__Money, 	10000	,1,	GameQuest.eID.eQuest_Enemy5Type1_Hard,	GameLabyrinthInfo.eID.eSolientesTower_SuperHard,	GameFieldInfo.eFieldID.eInvalid,GameEnemyInfo.eEnemyID.eEnemy5, GameEnemyInfo.eEneMdlType.eType2,	1, GameLabyrinthInfo.eID.eSolientesTower_SuperHard,  GameFieldInfo.eFieldID.eField_00_lv1fl1, GameFieldInfo.eFieldID.eField_00_lv1fl6, -1, false),// クエスト「鹿で馬のキセキの鹿 馬でふ（ハードパーティ）」
	};
	
	// 探し物情報取得
	public static QuestInfo GetQuestInfo(eID questID)
	{
		// Direct array index by the request's value, with no range check. eInvalid (-1) or
		// eQuestEnd (183) throws IndexOutOfRangeException. The returned object is the shared table
		// row, not a copy.
		return m_QuestInfoArray[(int)questID];
	}
}
