// Stand-in for the Unity engine: Animation with named clips and states advanced by the loop. A clip played
// that nobody added gets a 1 s length.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Named animation states are advanced by FrameUpdate each host frame: playing one stops the
	/// others on its layer, a state that neither loops, ping-pongs nor clamps forever switches off
	/// at its length, and a queued clone plays once no state is enabled.
	/// </summary>
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public partial class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public partial class AnimationState
	{
		internal Animation m_Owner;
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f, weight, length;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;
		internal WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : (m_Owner.wrapMode != WrapMode.Default ? m_Owner.wrapMode : clip.wrapMode); } }
	}

	public partial class Animation : Behaviour, IEnumerable, IFrameUpdate
	{
		internal List<AnimationState> m_States = new List<AnimationState>();
		readonly List<AnimationState> m_Queue = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode = WrapMode.Default;

		public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip c, string name)
		{
			AnimationState s = this[name];
			if (s == null) { s = new AnimationState(); s.m_Owner = this; s.name = name; m_States.Add(s); }
			s.clip = c; s.length = c.length;
			if (clip == null) clip = c;
		}
		AnimationState State(string name)
		{
			AnimationState s = this[name];
			if (s == null) { AddClip(new AnimationClip(name, 1f), name); s = this[name]; }
			return s;
		}

		public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return (s != null && s.enabled) || m_Queue.Exists(q => q.name == name + " - Queued Clone"); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = State(name);
			foreach (AnimationState o in m_States) if (o != s && o.layer == s.layer) { o.enabled = false; o.time = 0f; o.weight = 0f; }
			s.enabled = true; s.weight = 1f;
			if (s.time >= s.length && s.Wrap != WrapMode.Loop) s.time = 0f;
			return true;
		}
		/// <summary>
		/// The fade time is ignored here, and the state switches at once to full weight, whereas
		/// Unity blends the weights over fade seconds.
		/// </summary>
		public void CrossFade(string name, float fade) { AnimationState s = State(name); if (!s.enabled) s.time = 0f; Play(name); }
		public AnimationState PlayQueued(string name)
		{
			AnimationState src = State(name);
			if (!isPlaying) { src.time = 0f; Play(name); return src; }
			AnimationState s = new AnimationState();
			s.m_Owner = this; s.name = name + " - Queued Clone"; s.clip = src.clip; s.length = src.length; s.wrapMode = src.wrapMode; s.speed = src.speed;
			m_Queue.Add(s);
			return s;
		}
		public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } m_Queue.Clear(); }

		void IFrameUpdate.FrameUpdate(float dt)
		{
			if (!m_Enabled) return;
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.Wrap;
				if (w == WrapMode.Loop || w == WrapMode.PingPong) continue;
				if (w == WrapMode.ClampForever) { if (s.time > s.length) s.time = s.length; continue; }
				if (s.time >= s.length) { s.enabled = false; s.time = 0f; s.weight = 0f; }
			}
			if (m_Queue.Count > 0 && !m_States.Exists(s => s.enabled))
			{
				AnimationState q = m_Queue[0];
				m_Queue.RemoveAt(0);
				AnimationState s = State(q.name.Replace(" - Queued Clone", ""));
				s.time = 0f; s.speed = q.speed;
				Play(s.name);
			}
		}
		internal override void CopyFieldsTo(Object dst, Dictionary<Object, Object> map)
		{
			Animation a = (Animation)dst;
			a.clip = clip; a.wrapMode = wrapMode; a.m_Enabled = m_Enabled;
			foreach (AnimationState s in m_States) { a.AddClip(s.clip, s.name); a[s.name].wrapMode = s.wrapMode; a[s.name].speed = s.speed; a[s.name].layer = s.layer; }
		}
	}
}
