//------------------------------------------------------------
/*! @brief	イベントデータ（イベント終了フラグ）
 */
//------------------------------------------------------------
public sealed class EventData {
	// 定数
	public const int NUMBER_OF_I_PARAM = 4;		//!< @brief	32bit × 4 = 128 イベント分

	// データ
	//!< @brief	イベント終了ビットフラグ（GameEventInfo の index 順）
	public int[] m_IParam = new int[NUMBER_OF_I_PARAM];

	/// <summary>
	/// C# zero-fills the new array, so a new instance already has every event uncompleted; Init
	/// restores that state on an instance that is reused.
	/// </summary>
	public EventData() {
	}

	public void Init() {
		for (int i = 0; i < m_IParam.Length; i++) {
			m_IParam[i] = 0;
		}
	}

	//!< @brief	イベントが終了しているか
	public bool IsCompleted(GameEventInfo.eID id) {
		int idx = GameEventInfo.GetIDtoEventInfoIdx(id);
		if (idx < 0) {
			return false;
		}
		// idx >> 5 picks the int and idx & 0x1F picks the bit in it; for example, index 37 is bit
		// 5 of m_IParam[1]. Four ints hold indexes 0 to 127.
		return (m_IParam[idx >> 5] & (1 << (idx & 0x1F))) != 0;
	}

	//!< @brief	イベント終了フラグを設定
	public void SetCompleted(GameEventInfo.eID id, bool completed) {
		int idx = GameEventInfo.GetIDtoEventInfoIdx(id);
		// An ID with no event index is ignored, so nothing is stored for it.
		if (idx < 0) {
			return;
		}
		if (completed) {
			m_IParam[idx >> 5] |= (1 << (idx & 0x1F));
		} else {
			m_IParam[idx >> 5] &= ~(1 << (idx & 0x1F));
		}
	}
};
