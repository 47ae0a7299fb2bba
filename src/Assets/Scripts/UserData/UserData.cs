/*
 * Persistent singleton that owns all save data and reads and writes it with BinaryFormatter under
 * Application.persistentDataPath. Awake builds empty data and at once loads system data, which
 * also checks whether a continuable game file exists. Each load clears its authorization flag
 * before Read and again after, so only an AuthorizeGameData or AuthorizeSystemData call made
 * during that read, with an ID equal to this device's identifier, makes the load count as
 * successful. Read discards the deserialized object itself.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

//------------------------------------------------------------
/*! @brief	ユーザデータ（プレイヤー・アイテム・クエスト・イベント等とシステムデータ）
 *	シーンをまたいで残り、セーブ・ロードを行う
 */
//------------------------------------------------------------
public sealed class UserData : MonoBehaviour {
	// 定数
	private const int VERSION = 1;							//!< @brief	システムデータのバージョン
	private const string GAME_DATA_FILE = "GameData.dat";	//!< @brief	ゲームデータのファイル名
	private const string SYSTEM_DATA_FILE = "SystemData.dat";	//!< @brief	システムデータのファイル名

	// インスタンス
	private static UserData m_Instance = null;

	// データ
	public PlayerData		m_PlayerData;
	public ItemData			m_ItemData;
	public BombData			m_BombData;
	public QuestData		m_QuestData;
	public EventData		m_EventData;
	public LabyrinthData	m_LabyrinthData;
	private SystemData		m_SystemData;
	public float			m_GemeTime;			//!< @brief	プレイ時間（秒）
	public int				m_KillCount;		//!< @brief	討伐数
	public int				m_ImpCancel;		//!< @brief	インプの販売を断った回数
	public int				m_ImpComment;		//!< @brief	インプのコメント番号

	private bool m_IsContinue = false;			//!< @brief	続きから遊べるセーブデータがあるか
	private bool m_IsSaving = false;			//!< @brief	セーブ表示中
	private bool m_AuthorizedGameData = false;	//!< @brief	ゲームデータの認証が済んだか
	private bool m_AuthorizedSystemData = false;	//!< @brief	システムデータの認証が済んだか
	private bool m_CheckSequence = false;		//!< @brief	認証の確認だけを行い、ロードはしない

	//------------------------------------------------------------
	// アクセサ
	//------------------------------------------------------------
	public static UserData Instance {
		get {
			// Adding the component runs Awake at once, which stores m_Instance, so the value
			// returned below is the new component.
			if (m_Instance == null) {
				GameObject go = new GameObject("UserData");
				go.AddComponent<UserData>();
			}
			return m_Instance;
		}
	}

	public static bool IsExistInstance {
		get { return (m_Instance != null); }
	}

	void Awake() {
		// A second UserData, for example one placed in a scene, destroys itself so the first
		// instance and its data stay in use.
		if (m_Instance != null && m_Instance != this) {
			Destroy(gameObject);
			return;
		}
		m_Instance = this;
		DontDestroyOnLoad(gameObject);

		m_PlayerData = new PlayerData();
		m_ItemData = new ItemData();
		m_ItemData.Init();
		m_BombData = new BombData();
		m_QuestData = new QuestData();
		m_EventData = new EventData();
		m_LabyrinthData = new LabyrinthData();
		m_SystemData = new SystemData();

		// オプションと、続きから遊べるかを読み込む
		SystemDataLoad();
	}

	void OnDestroy() {
		// Only the registered instance clears the static, so destroying a duplicate does not drop
		// the live one.
		if (m_Instance == this) {
			m_Instance = null;
		}
	}

	void Update() {
		// プレイ時間（タイトル以外）
		GameSystem gs = GameSystem.Instance;
		// Play time grows only while a GameSystem exists and its mode is neither None nor Title.
		if (gs != null && gs.GetMode() != GameSystem.eMode.eMode_None && gs.GetMode() != GameSystem.eMode.eMode_Title) {
			m_GemeTime += Time.deltaTime;
		}
	}

	//!< @brief	はじめから
	public void NewGame() {
		// Unlike Awake, this also calls PlayerData.Init and resets the counters; m_SystemData is
		// kept, so options survive a new game.
		m_ItemData = new ItemData();
		m_ItemData.Init();
		m_PlayerData = new PlayerData();
		m_PlayerData.Init();
		m_BombData = new BombData();
		m_QuestData = new QuestData();
		m_EventData = new EventData();
		m_LabyrinthData = new LabyrinthData();
		m_GemeTime = 0.0f;
		m_KillCount = 0;
		m_ImpCancel = 0;
		m_ImpComment = 0;
	}

	public PlayerData GetPlayerData() { return m_PlayerData; }
	public ItemData GetItemData() { return m_ItemData; }
	public BombData GetBombData() { return m_BombData; }
	public QuestData GetQuestData() { return m_QuestData; }
	public EventData GetEventData() { return m_EventData; }
	public LabyrinthData GetLabyrinthData() { return m_LabyrinthData; }
	public SystemData GetSystemData() { return m_SystemData; }

	public bool IsContinue() { return m_IsContinue; }
	public void SetIsContinue(bool flag) { m_IsContinue = flag; }
	public bool IsSaving() { return m_IsSaving; }
	public void SetIsSaving(bool flag) { m_IsSaving = flag; }
	public int GetVersion() { return VERSION; }

	//------------------------------------------------------------
	// 認証（セーブデータはこの端末のもの）
	//------------------------------------------------------------
	public string GetAuthID() { return SystemInfo.deviceUniqueIdentifier; }
	public bool IsAuthorizedGameData() { return m_AuthorizedGameData; }
	public void AuthorizeGameData(string authid) { m_AuthorizedGameData = (authid == GetAuthID()); }
	public bool IsAuthorizedSystemData() { return m_AuthorizedSystemData; }
	public void AuthorizeSystemData(string authid) { m_AuthorizedSystemData = (authid == GetAuthID()); }
	public bool IsCheckSequence() { return m_CheckSequence; }

	//------------------------------------------------------------
	// セーブ・ロード
	//------------------------------------------------------------
	//!< @brief	ゲームデータをセーブ（セーブスロットの情報とシステムデータも）
	public void GameDataSave() {
		// Only the first save slot is filled.
		SystemData.SaveSlot slot = m_SystemData.m_SaveSlot[0];
		GameSystem gs = GameSystem.Instance;
		slot.m_Date = DateTime.Now;
		slot.m_GemeTime = m_GemeTime;
		slot.m_Level = m_PlayerData.GetLevel();
		slot.m_Location = (gs != null) ? MapData.GetLocationName(gs.GetFieldID()) : string.Empty;

		// m_IsContinue becomes true only when the write succeeds, but system data is written in
		// either case.
		if (Write(GAME_DATA_FILE, new SaveData())) {
			m_IsContinue = true;
		}
		SystemDataSave();
	}

	//!< @brief	ゲームデータをロード（認証できなければなにもロードしない）
	public bool GameDataLoad() {
		m_PlayerData.DetachSaveDataOnField();
		m_AuthorizedGameData = false;
		// Clearing the flag first means a true left from an earlier read cannot make this load
		// succeed.
		bool ret = Read(GAME_DATA_FILE) && m_AuthorizedGameData;
		m_AuthorizedGameData = false;
		return ret;
	}

	//!< @brief	システムデータをセーブ
	public void SystemDataSave() {
		Write(SYSTEM_DATA_FILE, new SystemDataSerialize());
	}

	//!< @brief	システムデータをロードし、続きから遊べるゲームデータがあるか確かめる
	public bool SystemDataLoad() {
		m_AuthorizedSystemData = false;
		// m_IsContinue is cleared first, so the system data read is what must set it; if it ends
		// up true, the game file is read once more to confirm it.
		m_IsContinue = false;
		bool ret = Read(SYSTEM_DATA_FILE) && m_AuthorizedSystemData;
		m_AuthorizedSystemData = false;

		if (m_IsContinue) {
			// With m_CheckSequence true, code run during this read can tell through
			// IsCheckSequence that it is only a check; m_IsContinue stays true only if the game
			// file reads and authorizes.
			m_CheckSequence = true;
			m_AuthorizedGameData = false;
			m_IsContinue = Read(GAME_DATA_FILE) && m_AuthorizedGameData;
			m_AuthorizedGameData = false;
			m_CheckSequence = false;
		}
		return ret;
	}

#pragma warning disable SYSLIB0011
	private bool Write(string file, object data) {
		try {
			// CreateDirectory does nothing when the directory exists, and FileMode.Create replaces
			// an older file.
			Directory.CreateDirectory(Application.persistentDataPath);
			using (FileStream fs = new FileStream(Path.Combine(Application.persistentDataPath, file), FileMode.Create)) {
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(fs, data);
			}
			return true;
		} catch (Exception e) {
			Debug.LogWarning("UserData: " + file + " was not saved: " + e.Message);
			return false;
		}
	}

	private bool Read(string file) {
		string path = Path.Combine(Application.persistentDataPath, file);
		// A missing file returns false without a log message.
		if (!File.Exists(path)) {
			return false;
		}
		try {
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new VersionDeserializationBinder();
				// The returned object is not kept, so any loading has to happen inside
				// deserialization.
				bf.Deserialize(fs);
			}
			return true;
		} catch (Exception e) {
			Debug.LogWarning("UserData: " + file + " was not loaded: " + e.Message);
			return false;
		}
	}
#pragma warning restore SYSLIB0011
};
