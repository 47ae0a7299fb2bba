/*
 * Reduces touch 0 to static per-frame flags and positions, recomputed in Update, that other UI
 * code reads without an instance. Check turns them into press, release or release-outside results
 * for one rectangle. Start and end positions are converted to UI space at the end of every Update.
 */
using UnityEngine;

public class UITouch : MonoBehaviour
{
	//----------------------------------------------------
	//----------------------------------------------------
	public enum Status
	{
		none,
		eDown,
		eUp,
		eOut,
	}
	//----------------------------------------------------
	public static bool m_TouchStart;
	public static bool m_TouchEnd;
	public static bool m_TouchMove;
	public static bool m_MoveStart;
	public static bool m_TouchSub;
	public static Vector2 m_StartPos;
	public static Vector2 m_EndPos;
	public static Vector2 m_DeltaPos;
	public static Vector2 m_StartScrPos;
	public static Vector2 m_EndScrPos;
	public static Vector2 m_NowPos;
	//----------------------------------------------------
	void Start()
	{
		m_TouchSub = false;
		m_MoveStart = false;
		m_StartPos = Vector2.zero;
		m_EndPos = Vector2.zero;
		m_NowPos = Vector2.zero;
	}
	//----------------------------------------------------
	void Update()
	{
		// These flags last one frame: each Update clears them before reading the touch.
		m_TouchStart = false;
		m_TouchEnd = false;
		m_TouchMove = false;
	
		if (InputTouch.Instance.IsAvailable(0))
		{
			InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo(0);

			// On the first frame of a touch m_NowPos snaps to it, so no delta carries over from an
			// earlier touch.
			if (m_TouchSub==false)
				m_NowPos = info.m_CurrentPos;

			m_DeltaPos = info.m_CurrentPos - m_NowPos;

			float magnitude = MathFunc.Magnitude( ref m_DeltaPos);
			// Movement under the threshold gives a zero delta and leaves m_NowPos in place, so
			// small drifts add up until they pass it; m_TouchMove still becomes true for any
			// movement.
			if (magnitude >= InputTouch.Instance.THRESHOLD_SAMETOUCH_PIX)
			{
				m_NowPos = info.m_CurrentPos;
				m_MoveStart = true;
			}
			else
			{
				m_DeltaPos = Vector2.zero;
			}

			if (info.m_TouchPhase == TouchPhase.Began)
			{
				m_StartPos = info.m_CurrentPos;
				m_TouchStart = true;
			}
			else
			if (info.m_TouchPhase == TouchPhase.Ended)
			{
				m_EndPos = info.m_CurrentPos;
				m_TouchEnd = true;
				m_MoveStart = false;
			}
			else
			if (info.m_TouchPhase == TouchPhase.Canceled)
			{
				// A cancelled touch ends far off-screen, so Check reports eOut and no button
				// fires.
				m_EndPos = new Vector2(-9999.0f,-9999.0f);
				m_TouchEnd = true;
				m_TouchMove = false;
				m_MoveStart = false;
			}

			if (magnitude > 0.0f)
			{
				m_TouchMove = true;
			}
			else
			{
				m_TouchMove = false;
			}
			
			m_TouchSub = true;
		}
		else
		{
			// With no touch, m_TouchEnd is set every frame at the last position, so Check keeps
			// returning eUp or eOut; callers act only if their button is pressed.
			m_DeltaPos = Vector2.zero;
			m_EndPos = m_NowPos;
			m_TouchEnd = true;
			m_TouchMove = false;
			m_TouchSub = false;
			m_MoveStart = false;
		}

		m_StartScrPos = GameScreen.ScreenToUI(m_StartPos);
		m_EndScrPos = GameScreen.ScreenToUI(m_EndPos);
	}
	//----------------------------------------------------
	public static Status Check(Rect rect)
	{
		// A start in the same frame takes precedence over an end; a start outside the rect gives
		// none.
		if (m_TouchStart)
		{
			if (rect.Contains(m_StartScrPos))
			{
				return Status.eDown;
			}
		}
		else
		if (m_TouchEnd)
		{
			if (rect.Contains(m_EndScrPos))
			{
				return Status.eUp;
			}
			else
			{
				return Status.eOut;
			}
		}

		return Status.none;
	}
	//----------------------------------------------------
}
