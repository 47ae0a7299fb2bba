// The host's hands: steps frames and feeds touches to the engine stand-in's Input, as a player would.
using System;
using System.Reflection;
using UnityEngine;

public class Player
{
	static readonly FieldInfo s_MessageText = typeof(MessageWindow).GetField("m_Message", BindingFlags.Instance | BindingFlags.NonPublic);
	string m_LastMessage;

	// each text the message window opens with (or changes to), once; null: not printed
	public Action<string> OnMessage = s => Console.WriteLine("[message] " + s.TrimEnd().Replace("\n", "\n          "));

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Host.QuitRequested; i++) Step();
	}

	// the open message window's text, when it changes
	public string Message
	{
		get
		{
			GameObject go = GameObject.Find("MessageWindow");
			MessageWindow w = go != null ? go.GetComponent<MessageWindow>() : null;
			return w != null && w.IsOpen ? (string)s_MessageText.GetValue(w) : null;
		}
	}

	void WatchMessage()
	{
		string text = Message;
		if (text != null && text != m_LastMessage && OnMessage != null) OnMessage(text);
		m_LastMessage = text;
	}

	static Touch At(float x, float y, TouchPhase phase, Vector2 delta)
	{
		Touch t = new Touch();
		t.fingerId = 0; t.position = new Vector2(x, y); t.deltaPosition = delta; t.phase = phase; t.tapCount = 1; t.deltaTime = Time.deltaTime;
		return t;
	}

	// a touch down for two frames and up on the third, then a few frames for what follows
	public void Tap(float x, float y)
	{
		Step(At(x, y, TouchPhase.Began, Vector2.zero));
		Step(At(x, y, TouchPhase.Stationary, Vector2.zero));
		Step(At(x, y, TouchPhase.Ended, Vector2.zero));
		Frames(2);
	}

	public void Drag(float x1, float y1, float x2, float y2, int n)
	{
		n = Math.Max(1, n);
		Vector2 prev = new Vector2(x1, y1);
		Step(At(x1, y1, TouchPhase.Began, Vector2.zero));
		for (int i = 1; i <= n; i++)
		{
			Vector2 p = Vector2.Lerp(new Vector2(x1, y1), new Vector2(x2, y2), (float)i / n);
			Step(At(p.x, p.y, TouchPhase.Moved, p - prev));
			prev = p;
		}
		Step(At(x2, y2, TouchPhase.Ended, Vector2.zero));
		Frames(2);
	}

	// one frame with these touches down (none: no touch)
	void Step(params Touch[] touches)
	{
		if (Host.QuitRequested) return;
		Input.SetTouches(touches);
		Host.Step();
		WatchMessage();
	}

	public void Report()
	{
		string mode = GameSystem.Instance != null ? GameSystem.Instance.GetMode().ToString() : "-";
		Console.WriteLine("[scene " + Application.loadedLevelName + "] [mode " + mode + "]");
	}
}
