// Issue 12: the field menu.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Tap(float x, float y) { World.Player.Tap(x + 240, y + 160); }

	static void WaitFor(Func<bool> done, int frames = 300)
	{
		for (int i = 0; i < frames && !done(); i++) World.Player.Frames(1);
		Assert.True(done());
	}

	static void Dump(string what)
	{
		Console.WriteLine("== " + what + " mode " + GameSystem.Instance.GetMode());
		foreach (GUIText g in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			if (g.enabled && !string.IsNullOrEmpty(g.text))
				Console.WriteLine("  " + g.gameObject.name + " @" + (g.transform.position.x * 480 - 240) + "," + (g.transform.position.y * 320 - 160) + ": " + g.text.Replace("\n", "|"));
	}

	[Fact]
	public void Probe()
	{
		World.StartAt("Village");
		GameSystem gs = GameSystem.Instance;
		UserData.Instance.NewGame();
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Event);
		for (int i = 0; i < 60 && gs.GetMode() != GameSystem.eMode.eMode_Village; i++) World.Player.Tap(240, 160);
		Console.WriteLine("mode " + gs.GetMode());
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		for (int i = 0; i < 300 && gs.GetMode() != GameSystem.eMode.eMode_Field; i++) World.Player.Frames(1);
		Console.WriteLine("mode " + gs.GetMode() + Application.loadedLevelName);
		World.Player.Frames(10);
		Tap(198, 144);
		World.Player.Frames(20);
		Dump("menu");
	}
}
