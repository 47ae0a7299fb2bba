// Stand-in for the Unity engine: Application, Time, Screen, Input, Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum ThreadPriority { Low, BelowNormal, Normal, High = 4 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static partial class Application
	{
		internal static string s_LoadedLevelName = "";
		internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();

		// the stand-in cannot vouch that the build is unaltered
		public static bool genuine { get { return false; } }
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		// a folder the host sets
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");

		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		public static void LoadLevel(string name) { Host.RequestLoad(name, null); }
		public static void LoadLevelAdditive(string name) { Host.RequestLoad(name, new AsyncOperation(true)); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Async(name, true); }
		static AsyncOperation Async(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation(additive);
			s_Operations.Add(op);
			Host.RequestLoad(name, op);
			return op;
		}
		public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static partial class SystemInfo
	{
		// the device the game runs on: an id the host sets
		public static string deviceUniqueIdentifier = "local-device";
	}

	public partial class AsyncOperation
	{
		internal bool m_Additive, m_Started, m_IsDone;
		internal AsyncOperation(bool additive) { m_Additive = additive; }
		public bool isDone { get { return m_IsDone; } }
	}

	public static partial class Time
	{
		internal static float s_Time;
		static int s_FrameCount;
		public const float FRAME = 1f / 30f;
		/// <summary>
		/// deltaTime is a fixed 1/30 s on every frame, unlike Unity, where it is the measured
		/// length of the last frame; time moves on by that step only when Advance is called.
		/// </summary>
		public static float deltaTime { get { return FRAME; } }
		public static float time { get { return s_Time; } }
		public static int frameCount { get { return s_FrameCount; } }
		internal static void Advance() { s_FrameCount++; s_Time += deltaTime; }
		internal static void Reset() { s_Time = 0; s_FrameCount = 0; }
	}

	public static partial class Screen
	{
		/// <summary>
		/// Plain settable fields that start at 480 by 320, unlike Unity, whose read-only properties
		/// report the real display.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
	}

	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static partial class Input
	{
		static readonly List<Touch> s_Touches = new List<Touch>();
		static Vector3 s_MousePosition;
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch GetTouch(int i) { return s_Touches[i]; }
		public static Vector3 mousePosition { get { return s_MousePosition; } }

		// set by the host each frame: the touches of this frame (the mouse follows the first one)
		public static void SetTouches(params Touch[] t)
		{
			s_Touches.Clear(); s_Touches.AddRange(t);
			if (t.Length > 0)
				s_MousePosition = new Vector3(t[0].position.x, t[0].position.y, 0);
		}
		internal static void Reset() { s_Touches.Clear(); s_MousePosition = Vector3.zero; }
	}

	public static partial class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Host.Log("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Host.Log("Exception: " + e); }
		public static void Break() { }
	}
}
