// Stand-in for the Unity engine: Application, Time, Screen, Input, Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Spanish = 34, Unknown = 42 }
	public enum ThreadPriority { Low, BelowNormal, Normal, High = 4 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static partial class Application
	{
		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;
		internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
		static readonly List<string> s_Levels = new List<string>();

		// the stand-in cannot vouch that the build is unaltered
		public static bool genuine { get { return false; } }
		public static bool genuineCheckAvailable { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string unityVersion { get { return "4.3.4f1"; } }
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		// a folder the host sets
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string temporaryCachePath { get { return System.IO.Path.GetTempPath(); } }

		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static int loadedLevel { get { return s_LoadedLevel; } }
		public static bool isLoadingLevel { get { return s_Operations.Count > 0; } }
		internal static int LevelIndex(string name) { int i = s_Levels.IndexOf(name); if (i < 0) { s_Levels.Add(name); i = s_Levels.Count - 1; } return i; }

		public static void LoadLevel(string name) { Host.RequestLoad(name, null); }
		public static void LoadLevel(int index) { LoadLevel(s_Levels[index]); }
		public static void LoadLevelAdditive(string name) { Host.RequestLoad(name, new AsyncOperation(true)); }
		public static AsyncOperation LoadLevelAsync(string name) { return Async(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Async(name, true); }
		static AsyncOperation Async(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation(additive);
			s_Operations.Add(op);
			Host.RequestLoad(name, op);
			return op;
		}
		public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void CaptureScreenshot(string file) { }
	}

	public static partial class SystemInfo
	{
		// the device the game runs on: an id the host sets
		public static string deviceUniqueIdentifier = "local-device";
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal bool m_Additive, m_Started, m_IsDone;
		internal AsyncOperation(bool additive) { m_Additive = additive; }
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
		public int priority;
	}

	public static partial class Time
	{
		internal static float s_Time, s_LevelLoadTime;
		static int s_FrameCount;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public const float FRAME = 1f / 30f;
		public static float deltaTime { get { return FRAME * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get { return FRAME; } }
		public static float time { get { return s_Time; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static float realtimeSinceStartup { get { return s_FrameCount * FRAME; } }
		public static int frameCount { get { return s_FrameCount; } }
		internal static void Advance() { s_FrameCount++; s_Time += deltaTime; }
		internal static void Reset() { s_Time = 0; s_LevelLoadTime = 0; s_FrameCount = 0; timeScale = 1f; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static partial class Screen
	{
		public static int width = 480;
		public static int height = 320;
		public static float dpi = 160f;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static int sleepTimeout;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }

	public static partial class Input
	{
		static readonly List<Touch> s_Touches = new List<Touch>();
		static Vector3 s_MousePosition;
		static bool s_Mouse, s_MouseDown, s_MouseUp;
		static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		public static bool multiTouchEnabled = true;
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch GetTouch(int i) { return s_Touches[i]; }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static bool GetMouseButton(int b) { return b == 0 && s_Mouse; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && s_MouseDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && s_MouseUp; }
		public static bool GetKeyDown(KeyCode k) { return s_KeysDown.Contains(k); }
		public static bool GetKey(KeyCode k) { return s_KeysDown.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return false; }
		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_MouseDown; } }

		// set by the host each frame: the touches of this frame (the mouse follows the first one)
		public static void SetTouches(params Touch[] t)
		{
			s_Touches.Clear(); s_Touches.AddRange(t);
			s_MouseDown = s_MouseUp = false;
			if (t.Length > 0)
			{
				s_MousePosition = new Vector3(t[0].position.x, t[0].position.y, 0);
				s_MouseDown = t[0].phase == TouchPhase.Began;
				s_MouseUp = t[0].phase == TouchPhase.Ended || t[0].phase == TouchPhase.Canceled;
				s_Mouse = !s_MouseUp;
			}
			else s_Mouse = false;
		}
		public static void SetKeyDown(KeyCode k, bool down) { if (down) s_KeysDown.Add(k); else s_KeysDown.Remove(k); }
		internal static void Reset() { s_Touches.Clear(); s_Mouse = s_MouseDown = s_MouseUp = false; s_MousePosition = Vector3.zero; s_KeysDown.Clear(); }
	}

	public static partial class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Host.Log("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Host.Log("Exception: " + e); }
		public static void Break() { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
	}
}
