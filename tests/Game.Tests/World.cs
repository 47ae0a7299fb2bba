// Test helper: a fresh world per test, started at a scene through the example's builders, and the ways the
// tests wait for, touch and read the game's UI.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	public static readonly Player Player = new Player();

	// the program's start: the scene alone (Title holds the boot object); frames: 0 leaves every Start to come
	public static void Start(string scene, int frames = 1)
	{
		Fresh();
		Host.Load(scene);
		// With 0 frames, no Start has run when this returns.
		Player.Frames(frames);
	}

	// a start elsewhere: the objects the game keeps across scenes first (Scenes.Boot), then the scene
	public static void StartAt(string scene)
	{
		Fresh();
		Host.Build(Scenes.Boot);
		Host.Load(scene);
		Player.Frames(1);
	}

	// no objects, a new data folder, the example's scenes; no field objects' save data kept from another test (the
	// game holds them in a static FieldObjectManager for the program's life)
	public static void Fresh()
	{
		Host.Reset();
		// The field is private, so it is cleared by reflection; the next use builds a new manager.
		typeof(FieldObjectManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Player.OnMessage = null;	// a test that wants the window's texts sets it after the start
		// Each test gets its own temporary folder, so no save carries over between tests.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
	}

	// a new game on a floor, as the village exit leads there (after the given events)
	public static void OnFloor(GameFieldInfo.eFieldID id, params GameEventInfo.eID[] seen)
	{
		StartAt(GameSystem.GetFieldSceneName(id));
		UserData.Instance.NewGame();
		foreach (GameEventInfo.eID e in seen) UserData.Instance.GetEventData().SetCompleted(e, true);
		GameSystem.Instance.OutVillage(id);
		WaitFor(() => GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Field);
	}

	// in the village (a new game begun): its event touched through, then out to the labyrinth's first floor
	public static void OutOfVillage()
	{
		GameSystem gs = GameSystem.Instance;
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Event);
		// At most 60 taps at the screen's centre, UI (0, 0).
		for (int i = 0; i < 60 && gs.GetMode() != GameSystem.eMode.eMode_Village; i++) Player.Tap(240, 160);
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Field);
	}

	// on a field: the menu button beside the map
	public static void OpenMenu()
	{
		Player.Frames(10);
		// The button's y is 144 less the header's height.
		Tap(198, 144 - GameScreen.Header);
	}

	public static void WaitFor(Func<bool> done, int frames = 300)
	{
		// Up to frames frames, 300 by default. The assert after the loop fails the test instead of
		// letting it go on.
		for (int i = 0; i < frames && !done(); i++) Player.Frames(1);
		Assert.True(done());
	}

	public static MessageWindow Message { get { return GameSystem.Instance.GetMessageWindow(); } }

	// a tap at the UI's coordinates (origin at the screen's centre)
	public static void Tap(float x, float y) { Player.Tap(x + 240, y + 160); }

	// Yes (the window's first button) on the open question, its whole text shown at once first
	public static void Yes()
	{
		WaitFor(() => Message.IsOpen);
		// Five frames let the window's buttons take their places.
		Player.Frames(5);
		// This tap, at the same point CloseMessage uses, only shows the whole text; Yes is tapped
		// after it.
		Tap(-120, 60);
		// m_button is private. Its first rect's centre goes to Tap, which offsets it from the UI's
		// origin.
		object[] buttons = (object[])typeof(MessageWindow).GetField("m_button", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Message);
		Vector2 yes = ((Rect)buttons[0].GetType().GetProperty("rect").GetValue(buttons[0])).center;
		Tap(yes.x, yes.y);
	}

	// the first shown GUIText that matches (null: none)
	public static GUIText Shown(Func<GUIText, bool> match)
	{
		foreach (GUIText g in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (g.enabled && match(g)) return g;
		return null;
	}

	// where a GUIText is, in the UI's coordinates
	public static Vector2 At(GUIText g) { return new Vector2(g.transform.position.x * 480 - 240, g.transform.position.y * 320 - 160); }

	public static string ItemName(GameItem.eID id) { return GameMessage.Get(GameItem.GetItemInfo(id).m_NameID); }
}
