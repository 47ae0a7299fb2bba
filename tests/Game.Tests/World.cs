// Test helper: a fresh world per test, started at a scene through the example's builders.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	public static readonly Player Player = new Player();

	public static void Start(string scene)
	{
		Host.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Host.Load(scene);
		Player.Frames(1);
	}
}
