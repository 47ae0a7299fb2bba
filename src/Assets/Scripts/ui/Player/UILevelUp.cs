/*
 * Shows a two-line level-up banner that fades in, waits, and fades out, timed in game frames from
 * Frame.delta in LateUpdate. LevelUpStart applies the level gain to the player data and restarts
 * the sequence, and IsLevelUp reports whether the banner is still running.
 */
using UnityEngine;

/// <summary>
/// レベルアップUI
/// </summary>
public class UILevelUp : MonoBehaviour {
	/// <summary>
	/// 状態
	/// </summary>
	public enum ePhase {
		eIn,		// in
		eWait,		// 表示中
		eOut,		// out
		none		// 存在しない
	};
	private ePhase							m_Phase = ePhase.none;
	private float							m_FrameCount;
	private DrawText						m_Title;				// レベルアップ
	private DrawText						m_Param;				// 上がったパラメータ

	// define extend
	private const float IN_FRAMES = 5.0f;
	/// <summary>
	/// 1.5 seconds at GAME_FPS is 45 game frames; IN_FRAMES and OUT_FRAMES are counted in game
	/// frames too.
	/// </summary>
	private static readonly float WAIT_FRAMES = 1.5f*Frame.GAME_FPS;
	private const float OUT_FRAMES = 10.0f;

	/// <summary>
	/// 初期化
	/// </summary>
	void Start() {
		GameSystem.Instance.SetLevelUp(this);
	}
	/// <summary>
	/// 更新（メニューのポーズ中も進める）
	/// </summary>
	void LateUpdate() {
		if (m_Phase == ePhase.none) {
			return;
		}
		m_FrameCount+=Frame.delta;
		switch (m_Phase) {
		case ePhase.eIn:
			SetAlpha(Mathf.Min(m_FrameCount/IN_FRAMES, 1.0f));
			if ( m_FrameCount>=IN_FRAMES ) {
				// The counter restarts at each phase change and drops any overshoot; e.g. at 60
				// fps delta is 0.5, so the fade-in takes 10 rendered frames.
				m_FrameCount = 0;
				m_Phase = ePhase.eWait;
			}
			break;
		case ePhase.eWait:
			// タッチで送る
			if ( m_FrameCount>=WAIT_FRAMES || UITouch.m_TouchStart ) {
				m_FrameCount = 0;
				m_Phase = ePhase.eOut;
			}
			break;
		case ePhase.eOut:
			SetAlpha(1.0f-Mathf.Min(m_FrameCount/OUT_FRAMES, 1.0f));
			if ( m_FrameCount>=OUT_FRAMES ) {
				Remove();
				m_Phase = ePhase.none;
			}
			break;
		}
	}
	/// <summary>
	/// レベルアップ開始（１レベル上げて演出する）
	/// </summary>
	public void LevelUpStart() {
		PlayerData pd = UserData.Instance.GetPlayerData();
		int addHp, addAp, addAtk, addDef;
		pd.LevelUp(out addHp, out addAp, out addAtk, out addDef);

		// Calling again mid-animation removes the old texts before making new ones, so only one
		// banner exists at a time.
		Remove();
		m_Title = new DrawText(new Vector3(0.0f, 40.0f, 0.0f), "LEVEL UP!  Lv " + pd.GetLevel());
		m_Title.SetAnchor(TextAnchor.MiddleCenter);
		m_Param = new DrawText(new Vector3(0.0f, 16.0f, 0.0f),
			"HP +" + addHp + "  AP +" + addAp + "  ATK +" + addAtk + "  DEF +" + addDef);
		m_Param.SetAnchor(TextAnchor.MiddleCenter);
		// SetAlpha needs both texts to exist; it is only reached once the phase leaves none, which
		// happens only here.
		SetAlpha(0.0f);

		m_FrameCount = 0;
		m_Phase = ePhase.eIn;
	}
	/// <summary>
	/// レベルアップ演出中か
	/// </summary>
	public bool IsLevelUp() {
		return m_Phase != ePhase.none;
	}
	void SetAlpha(float alpha) {
		m_Title.alpha = alpha;
		m_Param.alpha = alpha;
	}
	void Remove() {
		if (m_Title != null) {
			m_Title.Remove();
			m_Param.Remove();
			m_Title = null;
			m_Param = null;
		}
	}
}
