//------------------------------------------------------------
/*! @brief	クエストデータ（受注・達成フラグと進行中の依頼）
 */
//------------------------------------------------------------
public sealed class QuestData {
	// 定数
	public const int ACTIVE_QUEST_MAX = 8;		//!< @brief	同時に受注できる依頼数

	//!< @brief	受注・達成ビットフラグ（GameQuest.eID 順）
	public class QuestFlag {
		/// <summary>
		/// (QUEST_MAX + 31) / 32 rounds up to whole ints; for example, 40 quests need 2 ints.
		/// </summary>
		public int[] m_AcceptArray = new int[(GameQuest.QUEST_MAX + 31) / 32];
		public int[] m_CompArray = new int[(GameQuest.QUEST_MAX + 31) / 32];

		public void Init() {
			for (int i = 0; i < m_AcceptArray.Length; i++) {
				m_AcceptArray[i] = 0;
			}
			for (int i = 0; i < m_CompArray.Length; i++) {
				m_CompArray[i] = 0;
			}
		}
	}

	//!< @brief	進行中の依頼
	public class ActiveQuestWork {
		public const int NUMBER_OF_I_PARAM = 2;
		public const int NUMBER_OF_F_PARAM = 1;

		/// <summary>
		/// eInvalid marks a free slot, which is what IsActive and Accept's search for a free slot
		/// test.
		/// </summary>
		public GameQuest.eID m_QuestID = GameQuest.eID.eInvalid;
		//!< @brief	[0] 対象アイテムID（アイテム依頼）、[1] 残り数（討伐依頼）／必要数（アイテム依頼）
		public int[] m_IParam = new int[NUMBER_OF_I_PARAM];
		//!< @brief	[0] 制限時間（秒、負なら無制限）
		public float[] m_FParam = new float[NUMBER_OF_F_PARAM];

		public void Clear() {
			m_QuestID = GameQuest.eID.eInvalid;
			for (int i = 0; i < m_IParam.Length; i++) {
				m_IParam[i] = 0;
			}
			for (int i = 0; i < m_FParam.Length; i++) {
				m_FParam[i] = 0.0f;
			}
		}

		public bool IsActive() {
			return (m_QuestID != GameQuest.eID.eInvalid);
		}
	}

	// データ
	public QuestFlag m_Quest = new QuestFlag();
	/// <summary>
	/// All eight slots are created in the constructor and never replaced, so Get never returns
	/// null.
	/// </summary>
	private ActiveQuestWork[] m_Work = new ActiveQuestWork[ACTIVE_QUEST_MAX];

	public QuestData() {
		for (int i = 0; i < m_Work.Length; i++) {
			m_Work[i] = new ActiveQuestWork();
		}
	}

	public void Init() {
		m_Quest.Init();
		foreach (ActiveQuestWork work in m_Work) {
			work.Clear();
		}
	}

	//!< @brief	受注しているか
	public bool GetAccept(GameQuest.eID id) {
		return GetFlag(m_Quest.m_AcceptArray, id);
	}
	public void SetAccept(GameQuest.eID id, bool flag) {
		SetFlag(m_Quest.m_AcceptArray, id, flag);
	}

	//!< @brief	達成しているか
	public bool GetComplete(GameQuest.eID id) {
		return GetFlag(m_Quest.m_CompArray, id);
	}
	public void SetComplete(GameQuest.eID id, bool flag) {
		SetFlag(m_Quest.m_CompArray, id, flag);
	}

	//!< @brief	依頼を受注して、進行中の依頼に登録する（空きがなければ false）
	public bool Accept(GameQuest.eID id) {
		ActiveQuestWork work = null;
		// Re-accepting a quest that is already in progress reuses its slot and restarts it.
		// Otherwise the second loop takes the first free slot, since it stops once work is set.
		for (int i = Begin(); !IsEnded(i); i = Next(i)) {
			if (m_Work[i].m_QuestID == id) {
				work = m_Work[i];
			}
		}
		for (int i = 0; work == null && i < m_Work.Length; i++) {
			if (!m_Work[i].IsActive()) {
				work = m_Work[i];
			}
		}
		if (work == null) {
			// When every slot is busy with other quests, nothing changes and the accept flag stays
			// unset.
			return false;
		}
		work.Clear();
		work.m_QuestID = id;
		// -1 means no time limit. Only a beat-enemy quest overwrites it with its own timer.
		work.m_FParam[0] = -1.0f;
		GameQuest.QuestInfo info = GameQuest.GetQuestInfo(id);
		GameQuest.QuestInfo_BeatEnemy beat = info as GameQuest.QuestInfo_BeatEnemy;
		GameQuest.QuestInfo_GetItem get = info as GameQuest.QuestInfo_GetItem;
		// A quest of neither subtype keeps both integer parameters at zero.
		if (beat != null) {
			work.m_IParam[0] = (int)beat.m_EnemyID;
			work.m_IParam[1] = beat.m_BeatNum;
			work.m_FParam[0] = beat.m_TimerSec;
		} else if (get != null) {
			work.m_IParam[0] = (int)get.m_Item;
			work.m_IParam[1] = get.m_Num;
		}
		SetAccept(id, true);
		return true;
	}

	//!< @brief	依頼を達成して、進行中の依頼から外す
	public void Complete(GameQuest.eID id) {
		// Frees every slot holding the ID. The complete flag is set even when no slot held it.
		for (int i = Begin(); !IsEnded(i); i = Next(i)) {
			if (m_Work[i].m_QuestID == id) {
				m_Work[i].Clear();
			}
		}
		SetComplete(id, true);
	}

	//!< @brief	制限時間を進める（討伐し終えた依頼は止まる）：時間切れの依頼は外れ、受注し直せる
	public void UpdateTimer(float sec) {
		for (int i = Begin(); !IsEnded(i); i = Next(i)) {
			// Thanks to short-circuiting, the timer only drops for limited quests with enemies
			// left. For example, 3.0 s minus 5 s gives -2: the accept flag is cleared and the slot
			// freed, but the complete flag is untouched.
			if (m_Work[i].m_FParam[0] >= 0.0f && m_Work[i].m_IParam[1] > 0 && (m_Work[i].m_FParam[0] -= sec) <= 0.0f) {
				SetAccept(m_Work[i].m_QuestID, false);
				m_Work[i].Clear();
			}
		}
	}

	//!< @brief	進行中の依頼を取得
	public ActiveQuestWork Get(int idx) {
		return m_Work[idx];
	}

	//!< @brief	進行中の依頼の列挙（for (i = Begin(); !IsEnded(i); i = Next(i))）
	public int Begin() {
		return Next(-1);
	}
	public int Next(int idx) {
		// Starts at idx + 1 and returns m_Work.Length when no active slot follows, which IsEnded
		// detects. Clearing the current slot during a loop is therefore harmless.
		for (idx++; idx < m_Work.Length; idx++) {
			if (m_Work[idx].IsActive()) {
				break;
			}
		}
		return idx;
	}
	public bool IsEnded(int idx) {
		return (idx >= m_Work.Length);
	}

	private static bool GetFlag(int[] array, GameQuest.eID id) {
		int idx = (int)id;
		// Out-of-range IDs read as false, and SetFlag ignores them.
		if (idx < 0 || idx >= array.Length * 32) {
			return false;
		}
		return (array[idx >> 5] & (1 << (idx & 0x1F))) != 0;
	}
	private static void SetFlag(int[] array, GameQuest.eID id, bool flag) {
		int idx = (int)id;
		if (idx < 0 || idx >= array.Length * 32) {
			return;
		}
		if (flag) {
			array[idx >> 5] |= (1 << (idx & 0x1F));
		} else {
			array[idx >> 5] &= ~(1 << (idx & 0x1F));
		}
	}
};
