/*
 * Tracks up to three fingers from UnityEngine.Input each frame. Each finger keeps a fixed slot
 * keyed by its finger ID, and callers can read a slot by index or by hand. Update works in three
 * passes: it frees the slots whose touch ended last frame, matches or assigns every current touch,
 * and then marks slots whose finger vanished as Ended. A slot's hand is chosen once, from the
 * screen half where the touch began. GetInfo returns copies of the slot struct.
 */
using UnityEngine;

/**
 * タッチ入力
 * 毎フレーム UnityEngine.Input のタッチを取り込み、指ごとに TOUCH_MAX 個のスロットへ割り当てる。
 * 画面の左半分で始まったタッチを左手（移動）、右半分で始まったタッチを右手（向き）として覚える。
 * タッチが終わったフレーム（Ended / Canceled）までは有効、次のフレームでスロットが空く。
 * ブートオブジェクト（GameStart）が生成する。
 */
public class InputTouch : MonoBehaviour
{
	public enum eHandID
	{
		eLeft = 0,
		eRight,
	}

	public struct TOUCH_INFO
	{
		public bool			m_bAvailable;		// 有効なタッチか
		public int			m_FingerID;
		public TouchPhase	m_TouchPhase;
		public Vector2		m_StartPos;			// タッチ開始位置（スクリーン座標）
		public Vector2		m_CurrentPos;		// 現在位置（画面内に収めたもの）
		public Vector2		m_RawPos;			// 現在位置（Input のまま）
		public Vector3		m_DiffFromStart;	// 開始位置からのずれ（x,y: 向き, z: 距離）。同じ位置とみなす範囲内なら 0
	}

	public const int TOUCH_MAX = 3;

	// この距離（ピクセル）未満の動きは同じ位置のタッチとみなす
	public float THRESHOLD_SAMETOUCH_PIX = 10f;

	private static InputTouch m_Instance = null;

	private TOUCH_INFO[]	m_Info = new TOUCH_INFO[TOUCH_MAX];
	/// <summary>
	/// Set during Update for each slot matched to a current touch; a slot left false had its finger
	/// disappear without reporting Ended.
	/// </summary>
	private bool[]			m_Seen = new bool[TOUCH_MAX];
	/// <summary>
	/// Slot index per hand, indexed by eHandID, with -1 when that hand has no touch; only the first
	/// touch starting on a side claims it.
	/// </summary>
	private int[]			m_HandSlot = new int[] { -1, -1 };

	public static InputTouch Instance
	{
		get { return m_Instance; }
	}

	void Awake()
	{
		m_Instance = this;
		// 基準の画面（横 GameScreen.BASE_WIDTH）での 10 ピクセル
		THRESHOLD_SAMETOUCH_PIX = 10f * Mathf.Max( Screen.width, Screen.height ) / GameScreen.BASE_WIDTH;
	}

	void OnDestroy()
	{
		if( m_Instance == this ) {
			m_Instance = null;
		}
	}

	void Update()
	{
		// 前フレームで終わったタッチのスロットを空ける
		for( int i = 0; i < TOUCH_MAX; i++ ) {
			// Freeing here, rather than when Ended is first seen, leaves an ended touch readable
			// with m_bAvailable true for exactly one frame.
			if( m_Info[i].m_bAvailable &&
			    ( m_Info[i].m_TouchPhase == TouchPhase.Ended || m_Info[i].m_TouchPhase == TouchPhase.Canceled ) ) {
				Release( i );
			}
			m_Seen[i] = false;
		}

		// Touches beyond the three slots get no slot from Begin and are skipped until a slot
		// frees, after which they start as Began.
		for( int t = 0; t < Input.touchCount; t++ ) {
			Touch touch = Input.GetTouch( t );
			int slot = FindSlot( touch.fingerId );
			if( slot < 0 ) {
				slot = Begin( touch );
				if( slot < 0 ) {
					continue;
				}
			} else {
				m_Info[slot].m_TouchPhase = touch.phase;
			}
			m_Seen[slot] = true;
			SetPosition( slot, touch.position );
		}

		// Ended を受けないまま消えた指は、このフレームで終わったことにする
		for( int i = 0; i < TOUCH_MAX; i++ ) {
			if( m_Info[i].m_bAvailable && !m_Seen[i] ) {
				m_Info[i].m_TouchPhase = TouchPhase.Ended;
			}
		}
	}

	private int FindSlot( int fingerId )
	{
		for( int i = 0; i < TOUCH_MAX; i++ ) {
			if( m_Info[i].m_bAvailable && m_Info[i].m_FingerID == fingerId ) {
				return i;
			}
		}
		return -1;
	}

	// 新しいタッチを空きスロットに割り当てる
	private int Begin( Touch touch )
	{
		for( int i = 0; i < TOUCH_MAX; i++ ) {
			if( m_Info[i].m_bAvailable ) {
				continue;
			}
			m_Info[i] = new TOUCH_INFO();
			m_Info[i].m_bAvailable = true;
			m_Info[i].m_FingerID = touch.fingerId;
			// 途中から見えたタッチも開始として扱う
			m_Info[i].m_TouchPhase = ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) ? touch.phase : TouchPhase.Began;
			m_Info[i].m_StartPos = touch.position;

			// The side comes only from the start position; e.g. on a 1000-pixel-wide screen x=499
			// goes left and x=500 right. If that hand is already claimed, the touch is still
			// tracked but reachable only by index.
			int hand = ( touch.position.x < Screen.width / 2f ) ? (int)eHandID.eLeft : (int)eHandID.eRight;
			if( m_HandSlot[hand] < 0 ) {
				m_HandSlot[hand] = i;
			}
			return i;
		}
		return -1;
	}

	private void Release( int slot )
	{
		m_Info[slot] = new TOUCH_INFO();
		for( int h = 0; h < m_HandSlot.Length; h++ ) {
			if( m_HandSlot[h] == slot ) {
				m_HandSlot[h] = -1;
			}
		}
	}

	private void SetPosition( int slot, Vector2 pos )
	{
		m_Info[slot].m_RawPos = pos;
		// The offset uses the clamped current position against the unclamped start, so dragging
		// off-screen stops growing it at the edge.
		m_Info[slot].m_CurrentPos = new Vector2( Mathf.Clamp( pos.x, 0f, Screen.width ), Mathf.Clamp( pos.y, 0f, Screen.height ) );

		Vector2 diff = m_Info[slot].m_CurrentPos - m_Info[slot].m_StartPos;
		float dist = MathFunc.Magnitude( ref diff );
		// Below the threshold the offset is zero; otherwise x,y hold the unit direction and z the
		// length, e.g. a move of (30,40) gives (0.6, 0.8, 50).
		if( dist < THRESHOLD_SAMETOUCH_PIX ) {
			m_Info[slot].m_DiffFromStart = Vector3.zero;
		} else {
			m_Info[slot].m_DiffFromStart = new Vector3( diff.x / dist, diff.y / dist, dist );
		}
	}

	public TOUCH_INFO GetInfo( int index )
	{
		if( index < 0 || index >= TOUCH_MAX ) {
			// An out-of-range index gets a default struct with m_bAvailable false instead of
			// throwing.
			return new TOUCH_INFO();
		}
		return m_Info[index];
	}

	public TOUCH_INFO GetInfo( eHandID hand )
	{
		int slot = m_HandSlot[(int)hand];
		return ( slot < 0 ) ? new TOUCH_INFO() : m_Info[slot];
	}

	public bool IsAvailable( int index )
	{
		return GetInfo( index ).m_bAvailable;
	}

	public bool IsAvailable( eHandID hand )
	{
		return GetInfo( hand ).m_bAvailable;
	}

	// 有効なタッチの数
	public int GetAvailableTouchCnt()
	{
		int cnt = 0;
		for( int i = 0; i < TOUCH_MAX; i++ ) {
			if( m_Info[i].m_bAvailable ) {
				cnt++;
			}
		}
		return cnt;
	}
}
