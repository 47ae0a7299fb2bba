/*
 * Base for enemy animation that plays legacy Animation clips by ID through the subclass's AnimStr
 * table. It fires frame-timed sound effects from GetSndEvtList and reports every switch to
 * registered AnimEvent listeners as the end of the previous clip and the start of the new one.
 * Each Update checks which SE frames were crossed since the previous frame, then moves a finished
 * non-looping clip to the clip NextAnim picks. Every switch goes through Play, which stops looping
 * sounds, sets wrap mode, speed and start time, and resets the crossing window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 敵のアニメーション基底.
/// アニメーションは名前(AnimStr)で再生し、開始・終了を AnimEvent に通知する.
/// SE はアニメーションのフレーム(30fps)で鳴らす.
/// </summary>
public abstract class EnemyAnimBase : MonoBehaviour
{
	/// <summary>アニメーションID(派生クラスの AnimStr のテーブル順).</summary>
	public enum eAnimID
	{
		/// <summary>
		/// Each attack group holds eight consecutive values in Atk1..Atk8 order, which IsLoop and
		/// NextAnim rely on: Atk1_loop + (Atk3 - Atk1) is Atk3_loop.
		/// </summary>
		Idle,			// 待機.
		Down,			// ダウン.

		// 攻撃開始.
		Atk1, Atk2, Atk3, Atk4, Atk5, Atk6, Atk7, Atk8,
		// 攻撃溜め(ループ).
		Atk1_loop, Atk2_loop, Atk3_loop, Atk4_loop, Atk5_loop, Atk6_loop, Atk7_loop, Atk8_loop,
		// 攻撃.
		Atk1_act, Atk2_act, Atk3_act, Atk4_act, Atk5_act, Atk6_act, Atk7_act, Atk8_act,
		// 攻撃中(ループ).
		Atk1_act_loop, Atk2_act_loop, Atk3_act_loop, Atk4_act_loop, Atk5_act_loop, Atk6_act_loop, Atk7_act_loop, Atk8_act_loop,
		// 攻撃終了.
		Atk1_end, Atk2_end, Atk3_end, Atk4_end, Atk5_end, Atk6_end, Atk7_end, Atk8_end,

		DamageS,		// 被ダメージ(小).
		DamageL,		// 被ダメージ(大)開始.
		DamageL_loop,	// 被ダメージ(大)ループ.
		DamageL_end,	// 被ダメージ(大)終了.

		MoveF,			// 前移動.
		MoveL,			// 左移動.
		MoveR,			// 右移動.
		MoveB,			// 後移動.
	};

	/// <summary>SE の ID.</summary>
	public enum eSE_ID
	{
		/// <summary>
		/// Order matches m_SeNameTbl entry for entry, and Max sizes the player arrays.
		/// </summary>
		Act,
		Act2,
		Atk,
		Dead,
		Dead2,
		Move,
		Roll,
		STAGGER,
		Lnch,
		Lnch_bld,
		Lnch_lsr,
		Lnch_e,
		E_Chg,
		E_Fill,

		Max,
	};

	// SE のオブジェクト名(子の SndPlayer).
	private static readonly string[] m_SeNameTbl = {
		"SE_act",
		"SE_act2",
		"SE_atk",
		"SE_dead",
		"SE_dead2",
		"SE_move",
		"SE_roll",
		"SE_stagger",
		"SE_lnch",
		"SE_lnch_bld",
		"SE_lnch_lsr",
		"SE_lnch_e",
		"SE_e_chg",
		"SE_e_fill",
	};

	/// <summary>アニメーションの指定フレームで鳴らす SE.</summary>
	public class SndEvent
	{
		public eSE_ID m_ID;
		public float m_Frame;		// 鳴らすフレーム.
		public bool m_Loop;			// ループ再生(アニメーションが変わると止める).
		public int m_FadeIn;		// フェードインのフレーム数.

		public SndEvent(eSE_ID id, float frame)
		{
			m_ID = id;
			m_Frame = frame;
		}

		public SndEvent(eSE_ID id, float frame, bool loop)
		{
			m_ID = id;
			m_Frame = frame;
			m_Loop = loop;
		}

		public SndEvent(eSE_ID id, float frame, int fadeIn)
		{
			m_ID = id;
			m_Frame = frame;
			m_FadeIn = fadeIn;
		}
	}

	// 前フレームからの再生時間の区間.
	private class TimeRange
	{
		/// <summary>
		/// A frame count of -1 and negative infinity mean no sample has been taken, so anything at
		/// or before the first sample counts as crossed.
		/// </summary>
		public int m_FrameCount = -1;
		public float m_Prev = float.NegativeInfinity;
		public float m_Now = float.NegativeInfinity;
	}

	private const float BLEND_FRAME = 5.0f;	// Request 時のブレンドフレーム.

	private Animation m_Animation;
	private eAnimID m_AnimID = eAnimID.Idle;
	private bool m_bPlayed = false;
	private List<AnimEvent> m_Events = new List<AnimEvent>();
	/// <summary>
	/// Indexed by eSE_ID; a slot stays null when no child has the matching name, and sounds for
	/// that slot are skipped.
	/// </summary>
	private SndPlayer[] m_SndPlayer = new SndPlayer[(int)eSE_ID.Max];
	/// <summary>
	/// Marks which looping sounds were started, so StopLoopSound stops only those.
	/// </summary>
	private bool[] m_SndLoop = new bool[(int)eSE_ID.Max];
	/// <summary>
	/// One window per AnimationState, so CheckTime calls for different clips in the same frame do
	/// not disturb each other.
	/// </summary>
	private Dictionary<AnimationState, TimeRange> m_TimeSpan = new Dictionary<AnimationState, TimeRange>();

	/// <summary>アニメーション名.</summary>
	public abstract string AnimStr(eAnimID id);

	/// <summary>アニメーションの SE リスト.</summary>
	public abstract SndEvent[] GetSndEvtList(eAnimID id);

	/// <summary>更新前処理.</summary>
	protected virtual void UpdateBefore()
	{
	}

	/// <summary>更新後処理.</summary>
	protected virtual void UpdateAfter()
	{
	}

	/// <summary>アニメーションの状態.</summary>
	public AnimationState this[eAnimID id]
	{
		get
		{
			string name = AnimStr(id);
			// Null when the subclass gives no clip name for this ID or no Animation component is
			// found; callers must handle null.
			if (string.IsNullOrEmpty(name) || GetAnimation() == null)
			{
				return null;
			}
			return m_Animation[name];
		}
	}

	void Awake()
	{
		GetAnimation();
		foreach (SndPlayer snd in GetComponentsInChildren<SndPlayer>())
		{
			for (int i = 0; i < m_SeNameTbl.Length; i++)
			{
				// The first child with a matching name wins; later children with the same name are
				// ignored.
				if (snd.gameObject.name.Equals(m_SeNameTbl[i]) && m_SndPlayer[i] == null)
				{
					m_SndPlayer[i] = snd;
					break;
				}
			}
		}
	}

	void Start()
	{
		// Idle is looped here only when nothing was played before Start.
		if (m_bPlayed == false)
		{
			PlayLoop(eAnimID.Idle);
		}
	}

	void Update()
	{
		UpdateBefore();

		if (m_bPlayed == true)
		{
			AnimationState anim = GetCurrentAnim();

			// SE
			SndEvent[] sndList = GetSndEvtList(m_AnimID);
			if (sndList != null)
			{
				foreach (SndEvent snd in sndList)
				{
					if (CheckFrame(anim, snd.m_Frame) == true)
					{
						PlaySound(snd);
					}
				}
			}

			// 再生し終えたら次のアニメーションへ.
			if (IsEnd(anim) == true)
			{
				eAnimID next = NextAnim(m_AnimID);
				// Idle, Down and the looping IDs map to themselves, so they are not restarted
				// here.
				if (next != m_AnimID)
				{
					Play(next, Frame.FrameToSecond(BLEND_FRAME), 0.0f);
				}
			}
		}

		UpdateAfter();
	}

	/// <summary>イベントの通知先を登録.</summary>
	public void AddEvent(AnimEvent evt)
	{
		if (m_Events.Contains(evt) == false)
		{
			m_Events.Add(evt);
		}
	}

	/// <summary>再生要求(ブレンドして再生、同じアニメーションの再生中は何もしない).</summary>
	public void Request(eAnimID id)
	{
		// Interrupt, by contrast, restarts even the current ID.
		if ((m_bPlayed == true) && (m_AnimID == id))
		{
			return;
		}
		Play(id, Frame.FrameToSecond(BLEND_FRAME), 0.0f);
	}

	/// <summary>ループ再生(すぐに切り替える).</summary>
	public void PlayLoop(eAnimID id)
	{
		Play(id, 0.0f, 0.0f);
		AnimationState anim = this[id];
		if (anim != null)
		{
			// Overrides the wrap mode Play set from IsLoop, so any ID can be forced to loop.
			anim.wrapMode = WrapMode.Loop;
		}
	}

	/// <summary>割込み再生(すぐに最初から再生する).</summary>
	public void Interrupt(eAnimID id)
	{
		Interrupt(id, 0.0f);
	}

	/// <summary>割込み再生(time[秒]の位置から再生する).</summary>
	public void Interrupt(eAnimID id, float time)
	{
		Play(id, 0.0f, time);
	}

	public eAnimID GetID()
	{
		return m_AnimID;
	}

	public AnimationState GetCurrentAnim()
	{
		if (m_bPlayed == false)
		{
			return null;
		}
		return this[m_AnimID];
	}

	/// <summary>このフレームで time[秒] を通過したか.</summary>
	public bool CheckTime(AnimationState anim, float time)
	{
		if (anim == null)
		{
			return false;
		}
		TimeRange span = GetTimeSpan(anim);
		int frameCount = Time.frameCount;
		// The first call in a new frame moves the old sample to m_Prev; later calls in the same
		// frame only update m_Now, so several events in one frame share the same window.
		if (span.m_FrameCount != frameCount)
		{
			span.m_Prev = span.m_Now;
			span.m_FrameCount = frameCount;
		}
		span.m_Now = anim.time;
		// Half-open window (prev, now]: with prev 0.10 and now 0.15, a time of 0.13 counts once
		// and not again in the next frame.
		return (span.m_Prev < time) && (time <= span.m_Now);
	}

	public bool CheckTime(eAnimID id, float time)
	{
		return CheckTime(this[id], time);
	}

	/// <summary>このフレームで frame(30fps) を通過したか.</summary>
	public bool CheckFrame(AnimationState anim, float frame)
	{
		// Frames are in the 30 fps the summary gives, so frame 4 is checked as about 0.133 s.
		return CheckTime(anim, Frame.FrameToSecond(frame));
	}

	public void ChangeAnimSpeed(eAnimID id, float speed)
	{
		AnimationState anim = this[id];
		if (anim != null)
		{
			anim.speed = speed;
		}
	}

	/// <summary>ダウンのアニメーションを再生し終えたか.</summary>
	public bool IsCompleteToDown()
	{
		// Down does not loop and NextAnim keeps it, so it holds its last frame and this stays true
		// once reached.
		return (m_bPlayed == true) && (m_AnimID == eAnimID.Down) && IsEnd(GetCurrentAnim());
	}

	public void PlaySound(eSE_ID id)
	{
		SndPlayer snd = m_SndPlayer[(int)id];
		if (snd != null)
		{
			// Restarts from the start without loop bookkeeping, so StopLoopSound does not stop it.
			snd.ReqPlayFromScratch();
		}
	}

	private void PlaySound(SndEvent evt)
	{
		SndPlayer snd = m_SndPlayer[(int)evt.m_ID];
		if (snd == null)
		{
			return;
		}
		// Set on every play so a source looped earlier does not keep looping.
		snd.GetSource().loop = evt.m_Loop;
		if (evt.m_Loop == true)
		{
			snd.ReqPlay();
			m_SndLoop[(int)evt.m_ID] = true;
		}
		else
		{
			snd.ReqPlayFromScratch(evt.m_FadeIn);
		}
	}

	private void StopLoopSound()
	{
		for (int i = 0; i < m_SndLoop.Length; i++)
		{
			if (m_SndLoop[i] == true)
			{
				// A flag is only set after PlaySound found a player in that slot, so the entry
				// here is not null.
				m_SndPlayer[i].ReqStop();
				m_SndLoop[i] = false;
			}
		}
	}

	private Animation GetAnimation()
	{
		if (m_Animation == null)
		{
			m_Animation = GetComponentInChildren<Animation>();
		}
		return m_Animation;
	}

	private TimeRange GetTimeSpan(AnimationState anim)
	{
		TimeRange span;
		if (m_TimeSpan.TryGetValue(anim, out span) == false)
		{
			span = new TimeRange();
			m_TimeSpan.Add(anim, span);
		}
		return span;
	}

	// 再生する(fade>0ならブレンド、timeの位置から).
	private void Play(eAnimID id, float fade, float time)
	{
		// The previous state and ID are taken before m_AnimID changes, so listeners get the clip
		// that is ending.
		AnimationState prevAnim = GetCurrentAnim();
		eAnimID prevID = m_AnimID;
		bool played = m_bPlayed;

		// Every switch, even to the same ID, stops looping sounds.
		StopLoopSound();
		m_AnimID = id;
		m_bPlayed = true;

		string name = AnimStr(id);
		AnimationState anim = null;
		if ((string.IsNullOrEmpty(name) == false) && (GetAnimation() != null))
		{
			// Cross-fading needs a clip to fade from; otherwise the new clip starts at once.
			if ((fade > 0.0f) && (prevAnim != null))
			{
				m_Animation.CrossFade(name, fade);
			}
			else
			{
				m_Animation.Play(name);
			}
			anim = m_Animation[name];
		}
		if (anim != null)
		{
			anim.wrapMode = IsLoop(id) ? WrapMode.Loop : WrapMode.ClampForever;
			// Speed returns to 1 on each play, so ChangeAnimSpeed must be called again after a
			// switch.
			anim.speed = 1.0f;
			anim.time = time;

			// 開始位置より前のイベントは済んだものとする(開始位置のものは通知する).
			TimeRange span = GetTimeSpan(anim);
			span.m_FrameCount = Time.frameCount;
			// A start at 0 uses negative infinity so an event at time 0 fires; a later start puts
			// the window just below the start time, so an event exactly there fires and earlier
			// ones do not.
			span.m_Prev = span.m_Now = (time > 0.0f) ? time - 0.0001f : float.NegativeInfinity;
		}

		// evtEnd is skipped for the first play, when there is no previous clip.
		if (played == true)
		{
			// Iterating a copy lets a listener call AddEvent without breaking the loop.
			foreach (AnimEvent evt in m_Events.ToArray())
			{
				evt.evtEnd(prevAnim, prevID);
			}
		}
		// evtStart receives a null state when the ID has no clip.
		foreach (AnimEvent evt in m_Events.ToArray())
		{
			evt.evtStart(anim, id);
		}
	}

	// 再生し終えたか(ループは終わらない).
	private bool IsEnd(AnimationState anim)
	{
		if (anim == null)
		{
			return true;
		}
		// Looping clips never end, so Idle, move and loop IDs stay until another call switches
		// them.
		if (anim.wrapMode == WrapMode.Loop)
		{
			return false;
		}
		return anim.time >= anim.length;
	}

	private static bool IsLoop(eAnimID id)
	{
		switch (id)
		{
		case eAnimID.Idle:
		case eAnimID.DamageL_loop:
		case eAnimID.MoveF:
		case eAnimID.MoveL:
		case eAnimID.MoveR:
		case eAnimID.MoveB:
			return true;
		}
		return ((eAnimID.Atk1_loop <= id) && (id <= eAnimID.Atk8_loop))
			|| ((eAnimID.Atk1_act_loop <= id) && (id <= eAnimID.Atk8_act_loop));
	}

	// 再生し終えた後のアニメーション.
	private eAnimID NextAnim(eAnimID id)
	{
		if ((eAnimID.Atk1 <= id) && (id <= eAnimID.Atk8))
		{
			// 開始 → 溜め(無ければ攻撃).
			eAnimID loop = eAnimID.Atk1_loop + (id - eAnimID.Atk1);
			// Atk3 goes to Atk3_loop when the subclass names that clip, otherwise straight to
			// Atk3_act.
			return string.IsNullOrEmpty(AnimStr(loop)) ? (eAnimID.Atk1_act + (id - eAnimID.Atk1)) : loop;
		}
		if ((eAnimID.Atk1_act <= id) && (id <= eAnimID.Atk8_act))
		{
			// 攻撃 → 攻撃中ループ(無ければ待機).
			eAnimID loop = eAnimID.Atk1_act_loop + (id - eAnimID.Atk1_act);
			// Atk_act_loop IDs loop, so leaving them takes a Request, PlayLoop or Interrupt.
			return string.IsNullOrEmpty(AnimStr(loop)) ? eAnimID.Idle : loop;
		}
		if ((eAnimID.Atk1_end <= id) && (id <= eAnimID.Atk8_end))
		{
			return eAnimID.Idle;
		}
		switch (id)
		{
		case eAnimID.DamageS:
		case eAnimID.DamageL_end:
			return eAnimID.Idle;
		case eAnimID.DamageL:
			return eAnimID.DamageL_loop;
		}
		// 待機・ループ・ダウンはそのまま.
		return id;
	}
}
