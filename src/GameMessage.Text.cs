/*
 * Gives the game its text for each message ID in the device's language. An eID is mapped to a row
 * through ranges of ID values, one per category. On first use, or after the system language
 * changes, LoadText fills m_StrArray: each row starts as its ID name, and each line of
 * GameMessage.txt then replaces it with the text in that language's column, falling back to the
 * English column. LoadText also sets m_bTextChange, and RequestChangeFont calls LoadText first so
 * that it reads a current value before swapping fonts.
 */
using UnityEngine;
using System;
using System.IO;

/******************************************************************************
メッセージ本体（テキストの読込と取得）

テキストは GameMessage.txt（このファイルの横に置き、ビルドで出力先へコピーされる）から読む。
	・1行1メッセージ、GetMsgIDToIndex() のインデックス順
	・各行はタブ区切りで「ID名	日本語	英語	中国語」（eLanguage の順）
	・空欄の言語は英語で、英語も空なら ID名 で表示する
	・改行は \n と書く
	・中国語の文章は GetReplaceKeywordForChinese() の文字列を名前などに置き換えて使う
******************************************************************************/
public static partial class GameMessage
{
	/*==========================*/
	/*  定数					*/
	/*==========================*/
	public const string MSG_FILE_NAME = "GameMessage.txt";			/* メッセージデータのファイル名 */
	private const string REPLACE_KEYWORD_FOR_CHINESE = "%s";		/* 中国語の置き換え文字 */
	/// <summary>
	/// The name of the current eLanguage value is appended to this path, for example
	/// "/GameCommon/LanguageFont/eEnglish".
	/// </summary>
	private const string FONT_OBJECT_PATH = "/GameCommon/LanguageFont/";	/* 言語ごとのフォント(GUIText)の置き場所 */

	/*==========================*/
	/*  変数					*/
	/*==========================*/
	private static eLanguage m_LoadLanguage = eLanguage.eInvalid;	// 読み込んである言語

	/*==========================*/
	/*  取得					*/
	/*==========================*/

	// IDのメッセージを取得
	public static string Get(eID id)
	{
		int idx = GetMsgIDToIndex(id);
		// An ID that falls in no range gets its enum name instead of an empty string.
		if (idx < 0)
		{
			return id.ToString();
		}
		return GetMsg(idx);
	}

	// インデックスのメッセージを取得
	public static string GetMsg(int index)
	{
		// Each call checks the cache, so the text reloads by itself when the system language
		// changes.
		LoadText();
		if (index < 0 || index >= m_StrArray.Length)
		{
			return string.Empty;
		}
		return m_StrArray[index];
	}

	// メッセージ数
	public static int GetCnt()
	{
		// Taken as the end of the event block, which is the last range GetMsgIDToIndex maps.
		return OFFS_IDX_TO_MSG_EVENT + NUMBER_OF_MSG_EVENT;
	}

	// ID からメッセージ格納時のインデックスへ（該当なしは -1）
	public static int GetMsgIDToIndex(eID id)
	{
		int n = (int)id;

		// Each branch tests the start of the next category, so the FIXED_MSG_*_START values must
		// rise in this order. An n that lies in a category but past its NUMBER_ count gives -1
		// through ToIndex.
		if (n < FIXED_MSG_SWORD_START)
		{
			return -1;
		}
		else if (n < FIXED_MSG_SPEAR_START)
		{
			return ToIndex(n, FIXED_MSG_SWORD_START, OFFS_IDX_TO_MSG_SWORD, NUMBER_OF_MSG_SWORD);
		}
		else if (n < FIXED_MSG_AX_START)
		{
			return ToIndex(n, FIXED_MSG_SPEAR_START, OFFS_IDX_TO_MSG_SPEAR, NUMBER_OF_MSG_SPEAR);
		}
		else if (n < FIXED_MSG_ARMOR_START)
		{
			return ToIndex(n, FIXED_MSG_AX_START, OFFS_IDX_TO_MSG_AX, NUMBER_OF_MSG_AX);
		}
		else if (n < FIXED_MSG_ITEM_START)
		{
			return ToIndex(n, FIXED_MSG_ARMOR_START, OFFS_IDX_TO_MSG_ARMOR, NUMBER_OF_MSG_ARMOR);
		}
		else if (n < FIXED_MSG_KEYITEM_START)
		{
			return ToIndex(n, FIXED_MSG_ITEM_START, OFFS_IDX_TO_MSG_ITEM, NUMBER_OF_MSG_ITEM);
		}
		else if (n < FIXED_MSG_ENCHANT_START)
		{
			return ToIndex(n, FIXED_MSG_KEYITEM_START, OFFS_IDX_TO_MSG_KEYITEM, NUMBER_OF_MSG_KEYITEM);
		}
		else if (n < FIXED_MSG_ENCHANT_DEF_START)
		{
			return ToIndex(n, FIXED_MSG_ENCHANT_ATK_START, OFFS_IDX_TO_MSG_ENCHANT_ATK, NUMBER_OF_MSG_ENCHANT_ATK);
		}
		else if (n < FIXED_MSG_ENCHANT_ATK_FOLLOW_START)
		{
			return ToIndex(n, FIXED_MSG_ENCHANT_DEF_START, OFFS_IDX_TO_MSG_ENCHANT_DEF, NUMBER_OF_MSG_ENCHANT_DEF);
		}
		else if (n < FIXED_MSG_ENCHANT_AP_START)
		{
			return ToIndex(n, FIXED_MSG_ENCHANT_ATK_FOLLOW_START, OFFS_IDX_TO_MSG_ENCHANT_ATK_FOLLOW, NUMBER_OF_MSG_ENCHANT_ATK_FOLLOW);
		}
		else if (n < FIXED_MSG_ENCHANT_INVINCIBLE_START)
		{
			return ToIndex(n, FIXED_MSG_ENCHANT_AP_START, OFFS_IDX_TO_MSG_ENCHANT_AP, NUMBER_OF_MSG_ENCHANT_AP);
		}
		else if (n < FIXED_MSG_WORDS_START)
		{
			return ToIndex(n, FIXED_MSG_ENCHANT_INVINCIBLE_START, OFFS_IDX_TO_MSG_ENCHANT_INVINCIBLE, NUMBER_OF_MSG_ENCHANT_INVINCIBLE);
		}
		else if (n < FIXED_MSG_ENEMY_START)
		{
			return ToIndex(n, FIXED_MSG_WORDS_START, OFFS_IDX_TO_MSG_WORDS, NUMBER_OF_MSG_WORDS);
		}
		else if (n < FIXED_MSG_QUEST_START)
		{
			return ToIndex(n, FIXED_MSG_ENEMY_START, OFFS_IDX_TO_MSG_ENEMY, NUMBER_OF_MSG_ENEMY);
		}
		else if (n < FIXED_MSG_EVENT_START)
		{
			return ToIndex(n, FIXED_MSG_QUEST_START, OFFS_IDX_TO_MSG_QUEST, NUMBER_OF_MSG_QUEST);
		}
		return ToIndex(n, FIXED_MSG_EVENT_START, OFFS_IDX_TO_MSG_EVENT, NUMBER_OF_MSG_EVENT);
	}

	private static int ToIndex(int id, int start, int offs, int num)
	{
		// Checks only the upper bound, because the preceding branch already keeps id at or above
		// start. For example, with start 100, offs 40 and num 10, id 105 gives 45 and id 112 gives
		// -1.
		return (id - start < num) ? offs + id - start : -1;
	}

	// アイテム名
	public static string GetItemName(GameItem.eID id)
	{
		GameItem.ItemInfo info = GameItem.GetItemInfo(id);
		if (info == null)
		{
			return id.ToString();
		}
		return Get(info.m_NameID);
	}

	// 敵の名前（敵 01〜05、ボス 01〜03 それぞれランク 01〜05）
	public static string GetEnemyName(GameEnemyInfo.eEnemyID id, GameEnemyInfo.eEneMdlType type)
	{
		// An ID is accepted if it lies in either the enemy range or the boss range. A model type
		// outside its range falls back to eType1 rather than failing.
		if ((id < GameEnemyInfo.eEnemyID.eEnemy1 || id >= GameEnemyInfo.eEnemyID.eEnemyIDMax)
		 && (id < GameEnemyInfo.eEnemyID.eBoss1 || id >= GameEnemyInfo.eEnemyID.eBossIDMax))
		{
			return id.ToString();
		}
		if (type < GameEnemyInfo.eEneMdlType.eType1 || type >= GameEnemyInfo.eEneMdlType.eTypeMax)
		{
			type = GameEnemyInfo.eEneMdlType.eType1;
		}
		return GameEnemyInfo.GetName(id, type);
	}

	/*==========================*/
	/*  言語					*/
	/*==========================*/

	// 端末の言語（日本語、中国語、それ以外は英語）
	public static eLanguage GetLanguage()
	{
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Japanese:	return eLanguage.eJapanese;
			case SystemLanguage.Chinese:	return eLanguage.eChinese;
			// All three Chinese variants share one language, and so one column of the file.
			case SystemLanguage.ChineseSimplified:	return eLanguage.eChinese;
			case SystemLanguage.ChineseTraditional:	return eLanguage.eChinese;
			default:						return eLanguage.eEnglish;
		}
	}

	// 中国語の文章で名前などに置き換える文字
	public static string GetReplaceKeywordForChinese()
	{
		return REPLACE_KEYWORD_FOR_CHINESE;
	}

	// 使用中の言語のフォント（シーンに無ければ null：標準のフォントのまま）
	public static GUIText GetActiveLanguageFont()
	{
		GameObject obj = GameObject.Find(FONT_OBJECT_PATH + GetLanguage().ToString());
		if (obj == null)
		{
			return null;
		}
		GUIText font = obj.GetComponent<GUIText>();
		// Returns null both when the object has no GUIText and when that GUIText has no font, so
		// callers keep the default font.
		if (font == null || font.font == null)
		{
			return null;
		}
		return font;
	}

	// シーン中のテキストを使用中の言語のフォントに切り替える
	public static void RequestChangeFont()
	{
		LoadText();
		// m_bTextChange is set only when a non-Japanese language has been loaded.
		if (!m_bTextChange)
		{
			return;
		}
		GUIText font = GetActiveLanguageFont();
		if (font == null)
		{
			return;
		}
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
		{
			if (text == font)
			{
				// Skips the GUIText that holds the font, so it does not copy onto itself.
				continue;
			}
			text.font = font.font;
			// Each text gets its own copy of the font's material rather than sharing one instance.
			text.material = new Material(font.font.material);
		}
	}

	/*==========================*/
	/*  読込					*/
	/*==========================*/

	// 言語のテキストを読み込む（読み込み済みなら何もしない）
	private static void LoadText()
	{
		eLanguage lang = GetLanguage();
		if (m_StrArray != null && m_LoadLanguage == lang)
		{
			return;
		}

		// 初めは ID名
		string[] strArray = new string[GetCnt()];
		// If two IDs map to the same row, the first one enumerated keeps its name. Rows that no ID
		// maps to become empty just below.
		foreach (eID id in Enum.GetValues(typeof(eID)))
		{
			int idx = GetMsgIDToIndex(id);
			if (idx >= 0 && strArray[idx] == null)
			{
				strArray[idx] = id.ToString();
			}
		}
		for (int i = 0; i < strArray.Length; i++)
		{
			if (strArray[i] == null) strArray[i] = string.Empty;
		}

		string path = FindMsgFile();
		if (path == null)
		{
			// Without the file, every row keeps its ID name or stays empty, and only a warning is
			// logged.
			Debug.LogWarning("GameMessage: " + MSG_FILE_NAME + " not found");
		}
		else
		{
			string[] lines = File.ReadAllLines(path, System.Text.Encoding.UTF8);
			// Column 0 holds the ID name, so language value n reads column n + 1.
			int column = 1 + (int)lang;
			int english = 1 + (int)eLanguage.eEnglish;
			// Lines beyond the row count are ignored; if the file is shorter, the later rows keep
			// their placeholders.
			for (int i = 0; i < lines.Length && i < strArray.Length; i++)
			{
				string[] cols = lines[i].Split('\t');
				eID id;
				// A line whose ID doesn't match its row is only warned about; it is still applied
				// to row i, going by its position.
				if (!Enum.TryParse(cols[0], out id) || GetMsgIDToIndex(id) != i)
				{
					Debug.LogWarning("GameMessage: line " + (i + 1) + " is " + cols[0] + ", expected " + strArray[i]);
				}
				string text = (cols.Length > column) ? cols[column] : string.Empty;
				// An empty cell falls back to the English column, and if that is empty too, the ID
				// name stays.
				if (text.Length == 0 && cols.Length > english)
				{
					text = cols[english];
				}
				if (text.Length > 0)
				{
					// The file writes a line break as the two characters backslash and n; they are
					// turned into a real newline here.
					strArray[i] = text.Replace("\\n", "\n");
				}
			}
		}

		m_StrArray = strArray;
		m_LoadLanguage = lang;
		// 元の日本語から切り替わっている時はフォントも切り替える
		m_bTextChange = (lang != eLanguage.eJapanese);
	}

	// メッセージデータの場所（実行ファイルの横、アセンブリの横、作業フォルダ）
	private static string FindMsgFile()
	{
		string[] dirs = {
			AppContext.BaseDirectory,
			Path.GetDirectoryName(typeof(GameMessage).Assembly.Location),
			Directory.GetCurrentDirectory(),
		};
		foreach (string dir in dirs)
		{
			// An empty directory, such as an empty Assembly.Location, is skipped. The first
			// directory holding the file wins.
			if (string.IsNullOrEmpty(dir)) continue;
			string path = Path.Combine(dir, MSG_FILE_NAME);
			if (File.Exists(path)) return path;
		}
		return null;
	}
}
