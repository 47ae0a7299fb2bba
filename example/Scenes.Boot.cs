// The objects every scene of the game has or keeps. Boot(): SystemObject, the boot object of the first scene
// (GameStart keeps it across loads; GameSound looks up its SystemSE children). Common(): the GameCommon tree
// that each scene holds (nothing keeps it): the UI sprite managers, the message window, the fades, the texts.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Boot()
	{
		// a new one each time, as the first scene has it: a second GameStart destroys its own object
		GameObject sys = NewObject(null, "SystemObject", typeof(GameScreen), typeof(GameStart),
			typeof(RealTimeClock), typeof(BBwww));
		Transform se = NewObject(sys.transform, "SystemSE").transform;
		foreach (string name in new[] { "Cancel", "Decide", "Error", "Next" }) Sound(NewObject(se, name), 0.5f, false);
	}

	// GameCommon as a scene holds it; a builder calls it once, then adds its own parts (Make("GameCommon/...")).
	public static void Common()
	{
		// UITouch here, after the kept SystemObject: its InputTouch has read this frame's touches before UITouch looks
		GameObject common = NewObject(null, "GameCommon", typeof(UITouch));
		GameObject ui = NewObject(common.transform, "FieldUI");
		AddSpriteManager(NewObject(ui.transform, "SpriteManager"), 512, 512);
		AddSpriteManager(NewObject(ui.transform, "SpriteManager2"), 512, 512);

		NewObject(ui.transform, "MessageWindow", typeof(MessageWindow)).GetComponent<MessageWindow>().m_GUITextPrefab = GuiTextPrefab("MessageText");
		NewObject(common.transform, "DrawText", typeof(DrawTextControll)).GetComponent<DrawTextControll>().m_Prefab = GuiTextPrefab("Text");
		NewObject(common.transform, "GameSave", typeof(GameSave));	// every save (menu, autosave, shops) goes through it

		GameObject fader = Host.NewPrefab("Fader");
		AddSpriteManager(fader, 2, 2);
		NewObject(common.transform, "Fade", typeof(UIFade)).GetComponent<UIFade>().m_Pre = fader;
	}

	// a plain child (or root, when parent is null) that is always new, with components
	public static GameObject NewObject(Transform parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		foreach (Type c in components) go.AddComponent(c);
		return go;
	}

	// a SndPlayer with its AudioSource and a clip of that length
	public static SndPlayer Sound(GameObject go, float length, bool loop)
	{
		AudioSource src = go.AddComponent<AudioSource>();
		src.clip = new AudioClip { name = go.name, length = length };
		src.loop = loop;
		return go.AddComponent<SndPlayer>();
	}

	// a SpriteManager drawing from a blank texture of that size (its UVs come from the texture's size)
	public static SpriteManager AddSpriteManager(GameObject go, int width, int height)
	{
		Material m = new Material((Shader)null);
		m.mainTexture = new Texture2D(width, height);
		go.AddComponent<SpriteManager>().material = m;
		return go.GetComponent<SpriteManager>();
	}

	static Transform GuiTextPrefab(string name)
	{
		GameObject go = Host.NewPrefab(name);
		go.AddComponent<GUIText>();
		return go.transform;
	}
}
