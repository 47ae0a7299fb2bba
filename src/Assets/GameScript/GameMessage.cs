/*
 * Defines the numbering for fixed game messages and for guidebook texts, and holds the static
 * message array and text-changed flag for this partial class. Each message kind (weapons, armor,
 * items, key items, enchants, words, enemies, quests, events) gets a start ID in one large ID
 * space. The main kinds sit back to back, so each start equals the previous start plus its limit.
 * Guidebook texts instead use a start index and a count inside one packed array.
 */
using UnityEngine;

public static partial class GameMessage
{
	/*========================*/
	/*  判別用定数定義		  */
	/*========================*/
	public const int FIXED_MSG_WEAPON_START		 =	0;		//	武器（剣習得以外）
	public const int FIXED_MSG_SWORD_START		 =	0;		//	剣（1個目）
	/// <summary>
	/// Weapon kinds are spaced 4000 IDs apart: sword uses 0..3999, spear 4000..7999 and ax
	/// 8000..11999.
	/// </summary>
	public const int FIXED_MSG_SPEAR_START		 =	4000;	//	槍（5個目）
	public const int FIXED_MSG_AX_START			 =	8000;	//	斧（9個目）
	/// <summary>
	/// 100 weapon kinds of 4000 IDs each give 400000, exactly where armor begins, so a larger limit
	/// would overlap the armor range.
	/// </summary>
	public const int FIXED_MSG_WEAPON_LIMIT_NUM	 =	4000 * 100;	//	すべての武器最大400000 

	public const int FIXED_MSG_ARMOR_START		 =	400000;//	防具
	/// <summary>
	/// Armor ends at 400000 + 400000 = 800000, which is the item start.
	/// </summary>
	public const int FIXED_MSG_ARMOR_LIMIT_NUM	 =	400000;	//	防具最大400000	

	public const int FIXED_MSG_ITEM_START		 =	800000;//	アイテム
	/// <summary>
	/// Items take 800000..1399999 and end where key items start; key items likewise end at 2000000,
	/// the enchant start.
	/// </summary>
	public const int FIXED_MSG_ITEM_LIMIT_NUM	 =	6000 * 100;//	アイテム最大600000		

	public const int FIXED_MSG_KEYITEM_START	 =	1400000;//	キーアイテム
	public const int FIXED_MSG_KEYITEM_LIMIT_NUM =	6000 * 100;//	キーアイテム最大600000	

	public const int FIXED_MSG_ENCHANT_START	 =	2000000;	//	エンチャント
	public const int FIXED_MSG_ENCHANT_ATK_START =	2000000;	//	攻撃エンチャント名
	/// <summary>
	/// Each enchant type gets 200 IDs: attack 2000000, defense 2000200, follow-up attack 2000400,
	/// AP 2000600 and invincible 2000800.
	/// </summary>
	public const int FIXED_MSG_ENCHANT_DEF_START =	2000200;	//	防御エンチャント名
	public const int FIXED_MSG_ENCHANT_ATK_FOLLOW_START =	2000400;	//	攻撃追撃エンチャント名
	public const int FIXED_MSG_ENCHANT_AP_START	 =	2000600;		//	AP回復エンチャント名
	public const int FIXED_MSG_ENCHANT_INVINCIBLE_START	 =	2000800;		//	無敵エンチャント名
	/// <summary>
	/// 200 * 100 reserves 20000 IDs, so enchants end at 2020000, well below the words range at
	/// 3000000.
	/// </summary>
	public const int FIXED_MSG_ENCHANT_LIMIT_NUM =	200 * 100;	//	すべてのエンチャント最大20000

	public const int FIXED_MSG_WORDS_START		 =	3000000;	//	さまざまな文章
	public const int FIXED_MSG_ENEMY_START		 =	3050000;	//	敵
	public const int FIXED_MSG_QUEST_START		 =	3070000;	//	クエスト
	public const int FIXED_MSG_EVENT_START		 =	3140000;	//	イベント

	/*==========================*/
	/*  定数					*/
	/*==========================*/
	
	/* 特殊文字 */
	public const string GREE_COIN_JPN	= "コイン";
	public const string GREE_COIN_ENG	= "Coins";
	public const string GREE_COIN_CHN	= "硬币";

	/* メッセージウィンドウサイズ */
	public const int MAX_MSG_MBC_WIDTH  = 35;			/* 半角換算で 35文字くらいまで */
	public const int MAX_MSG_MBC_HEIGHT = 20;

	/* 攻略本のメッセージ */
	public const int OFFS_IDX_TO_MSG_SWORD	    = 0		;/* メッセージ格納時の剣の配列開始インデックス */
	public const int NUMBER_OF_MSG_SWORD		= 20	;/* 剣の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_SPEAR		= 20	;/* メッセージ格納時の槍の配列開始インデックス */
	public const int NUMBER_OF_MSG_SPEAR		= 20	;/* 槍の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_AX			= 40	;/* メッセージ格納時の斧の配列開始インデックス */
	public const int NUMBER_OF_MSG_AX		    = 20	;/* 斧の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ARMOR	    = 60	;/* メッセージ格納時の防具の配列開始インデックス */
	public const int NUMBER_OF_MSG_ARMOR	    = 40	;/* 防具の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ITEM		= 100	;/* メッセージ格納時のアイテム(薬以外)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ITEM	        = 96	;/* アイテム(薬以外)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_KEYITEM	= 196	; /* メッセージ格納時のキーアイテムの配列開始インデックス */
	public const int NUMBER_OF_MSG_KEYITEM		= 164	; /* キーアイテムの概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ENCHANT_ATK		= 360;	/* メッセージ格納時のエンチャント(攻撃)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENCHANT_ATK			= 20;	/* エンチャント(攻撃)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ENCHANT_DEF		= 380	;	/* メッセージ格納時のエンチャント(防御)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENCHANT_DEF			= 20	;	/* エンチャント(防御)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ENCHANT_ATK_FOLLOW	= 400	;	/* メッセージ格納時のエンチャント(攻撃追撃)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENCHANT_ATK_FOLLOW	= 20	;	/* エンチャント(攻撃追撃)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ENCHANT_AP			= 420	;	/* メッセージ格納時のエンチャント(AP回復)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENCHANT_AP			= 20	;	/* エンチャント(AP回復)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_ENCHANT_INVINCIBLE		= 440	;	/* メッセージ格納時のエンチャント(無敵)の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENCHANT_INVINCIBLE		= 20	;	/* エンチャント(無敵)の概説テキスト数 */

	public const int OFFS_IDX_TO_MSG_WORDS	    = 460	;/* メッセージ格納時の専用単語の配列開始インデックス */
	public const int NUMBER_OF_MSG_WORDS	    = 104	;/* 専用単語のテキスト数 */

	public const int OFFS_IDX_TO_MSG_ENEMY		= 564	;/* メッセージ格納時の敵の配列開始インデックス */
	public const int NUMBER_OF_MSG_ENEMY		= 40	;/* 敵のテキスト数 */

	public const int OFFS_IDX_TO_MSG_QUEST		= 604	;/* メッセージ格納時のクエストの配列開始インデックス */
	public const int NUMBER_OF_MSG_QUEST		= 267	;/* クエストのテキスト数 */

	/// <summary>
	/// The last block ends at 871 + 194 = 1065, so the packed indices span 0..1064. Changing any
	/// count means shifting every later offset.
	/// </summary>
	public const int OFFS_IDX_TO_MSG_EVENT		= 871	;/* メッセージ格納時のイベントの配列開始インデックス */
	public const int NUMBER_OF_MSG_EVENT		= 194	;/* イベントのテキスト数 */
	
	/*==========================*/
	/*  変数					*/
	/*==========================*/
	private static	string [] m_StrArray;
	
	private static	bool	m_bTextChange;	// trueの時テキスト切り替わっている

}
