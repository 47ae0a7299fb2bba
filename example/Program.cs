// The host's part: what Unity itself would do. Loads the first scene, steps frames and feeds touches from
// standard input: `frames N`, `tap X Y`, `drag X1 Y1 X2 Y2 N`, `quit`.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR")
			?? Path.Combine(Path.GetTempPath(), "game-data");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		// --server: the game's server stand-in on 127.0.0.1, serving the return items (ID.dat) of this folder
		if (Array.IndexOf(args, "--server") >= 0)
		{
			int port = GameServer.Start(Directory.GetCurrentDirectory(), 0);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
			Console.WriteLine("server: http://127.0.0.1:" + port);
		}
		// always the program's start, the title with its licence check
		Host.Load(Scenes.FIRST);
		Player player = new Player();
		player.Frames(1);
		player.Report();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				switch (w[0])
				{
					case "frames": player.Frames(int.Parse(w[1])); break;
					case "tap": player.Tap(float.Parse(w[1]), float.Parse(w[2])); break;
					case "drag": player.Drag(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]), w.Length > 5 ? int.Parse(w[5]) : 10); break;
					case "quit": Application.Quit(); break;
					default: Console.WriteLine("unknown command: " + w[0]); continue;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("usage: frames N | tap X Y | drag X1 Y1 X2 Y2 N | quit"); continue; }
			player.Report();
		}
		return 0;
	}
}
