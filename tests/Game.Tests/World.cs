// Test helper: a fresh world per test, started at a scene through the example's builders.
using System;
using System.IO;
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

	static void Fresh()
	{
		Host.Reset();
		Player.OnMessage = null;	// a test that wants the window's texts sets it after the start
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
	}
}
