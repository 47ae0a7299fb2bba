// Scene builders: for each scene that the game loads, the GameObjects that its scripts look up, with the
// game's components and the fields Unity's inspector would have set. The game's logic stays in src/.
using UnityEngine;

public static partial class Scenes
{
	public const string FIRST = "Title";

	public static void Register()
	{
	}
}
