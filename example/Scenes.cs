// Scene builders: for each scene that the game loads, the GameObjects that its scripts look up, with the
// game's components and the fields Unity's inspector would have set. The game's logic stays in src/.
// Each scene's builder is in its own file (Scenes.<Name>.cs) and is registered here.
using System;
using UnityEngine;

public static partial class Scenes
{
	public const string FIRST = "Title";

	public static void Register()
	{
		Host.AddScene("Title", Title);
		RegisterEnemyScenes();
		RegisterDebugScenes();
		RegisterWeaponScenes();
		RegisterFieldScenes();
		Host.AddScene("Village", Village);
		Host.AddScene("VillageShop", VillageShop);
		Host.AddScene("VillageBar", VillageBar);
		Host.AddScene("VillageQuest", VillageQuest);
		Host.AddScene("VillageOut", VillageOut);
		Host.AddScene("BGM_field", BGM_field);
		Host.AddScene("Menu", Menu);
		Host.AddScene("Ending", Ending);
	}

	// an object at a path ("A/B/C"): the missing ones on the way are made
	public static GameObject Make(string path, params Type[] components)
	{
		GameObject go = Child(null, path);
		foreach (Type c in components) go.AddComponent(c);
		return go;
	}

	// the object at a path under parent (a root's path when parent is null): the missing ones on the way are made
	static GameObject Child(Transform parent, string path)
	{
		foreach (string name in path.Trim('/').Split('/'))
		{
			Transform t = parent != null ? parent.Find(name) : Root(name);
			if (t == null)
			{
				t = new GameObject(name).transform;
				t.SetParent(parent, false);
			}
			parent = t;
		}
		return parent.gameObject;
	}

	static Transform Root(string name)
	{
		GameObject go = GameObject.Find("/" + name);
		return go != null ? go.transform : null;
	}
}
