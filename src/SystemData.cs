/*
 * Holds the option settings and the summaries of the save slots. The constructor creates the slots
 * before calling Init, because Init calls Init on each slot; the defaults are sound on, both
 * volumes at 1, message speed 2, camera not flipped, autosave on and empty slots. The volumes are
 * private and change only through setters that clamp them.
 */
using System;

//------------------------------------------------------------
/*! @brief	システムデータ（オプション設定・セーブスロット情報）
 */
//------------------------------------------------------------
public sealed class SystemData {
	// 定数
	public const int SAVE_SLOT_NUM = 1;				//!< @brief	セーブスロット数
	public const float INIT_VOLUME_BGM = 1.0f;		//!< @brief	初期BGM音量
	public const float INIT_VOLUME_SE = 1.0f;		//!< @brief	初期SE音量
	public const int INIT_MESS_SPEED = 2;			//!< @brief	初期メッセージスピード

	//!< @brief	セーブスロットの情報（メニューのセーブ画面に表示）
	public class SaveSlot {
		public DateTime	m_Date;			//!< @brief	セーブ日時
		public float	m_GemeTime;		//!< @brief	プレイ時間（秒）
		public int		m_Level;		//!< @brief	レベル（0 ならデータなし）
		public string	m_Location;		//!< @brief	場所

		public void Init() {
			// DateTime.MinValue, together with level 0, marks a slot that holds no save.
			m_Date = DateTime.MinValue;
			m_GemeTime = 0.0f;
			m_Level = 0;
			m_Location = string.Empty;
		}
	}

	// データ
	private bool	m_EnableSound;		//!< @brief	サウンドON/OFF
	private float	m_VolumeBGM;		//!< @brief	BGM音量（0～1）
	private float	m_VolumeSE;			//!< @brief	SE音量（0～1）
	public bool		m_CameraH;			//!< @brief	カメラ左右反転
	public int		m_MessSpeed;		//!< @brief	メッセージスピード（0 で一括表示）
	public bool		m_AutoSave;			//!< @brief	オートセーブ
	public SaveSlot[] m_SaveSlot = new SaveSlot[SAVE_SLOT_NUM];

	public SystemData() {
		for (int i = 0; i < m_SaveSlot.Length; i++) {
			m_SaveSlot[i] = new SaveSlot();
		}
		Init();
	}

	public void Init() {
		m_EnableSound = true;
		m_VolumeBGM = INIT_VOLUME_BGM;
		m_VolumeSE = INIT_VOLUME_SE;
		m_CameraH = false;
		m_MessSpeed = INIT_MESS_SPEED;
		m_AutoSave = true;
		foreach (SaveSlot slot in m_SaveSlot) {
			slot.Init();
		}
	}

	public void EnableSound(bool enable) {
		m_EnableSound = enable;
	}
	public bool IsEnableSound() {
		return m_EnableSound;
	}

	public void SetVolume_BGM(float volume) {
		// Clamp01 keeps the volume within 0 to 1; for example, 1.5 becomes 1 and -0.2 becomes 0.
		m_VolumeBGM = UnityEngine.Mathf.Clamp01(volume);
	}
	public float GetVolume_BGM() {
		return m_VolumeBGM;
	}

	public void SetVolume_SE(float volume) {
		m_VolumeSE = UnityEngine.Mathf.Clamp01(volume);
	}
	public float GetVolume_SE() {
		return m_VolumeSE;
	}
};
