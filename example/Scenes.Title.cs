// The Title scene: the boot object, the logos, the title's desk and book, its sprite managers, the option screen
// (/MenuCtrl) and the title BGM.
using UnityEngine;

public static partial class Scenes
{
	static void Title()
	{
		Boot();
		Common();
		NewObject(null, "BBGreeObject", typeof(BBGreeObject));	// GREE sign-in: the title's; its Start keeps it

		GameObject cam = NewObject(null, "MainCamera", typeof(Camera));
		cam.tag = "MainCamera";

		foreach (string name in new[] { "SpriteManagerBBLogo", "SpriteManagerPubLogo", "SpriteManagerEnglishTelop" })
			AddSpriteManager(NewObject(null, name), 1024, 1024);
		AddSpriteManager(NewObject(null, "SpriteManagerTitle"), 1024, 2048);
		AddSpriteManager(NewObject(null, "SpriteManagerTitle2"), 512, 512);

		GameObject menu = NewObject(null, "MenuCtrl", typeof(OptionScreen));
		AddSpriteManager(NewObject(menu.transform, "SpriteManagerMenu"), 512, 512);

		GameObject bgm = NewObject(null, "BGM");
		bgm.tag = "BGM";
		Sound(bgm, 60f, true);

		// Title with its parts: the game-start SE, the desk and the book (its animation "Take 001")
		GameObject title = NewObject(null, "Title", typeof(Title));
		Sound(NewObject(title.transform, "SEGameStart"), 1f, false);
		DeskAndBook(title.transform);
	}

	// the title's desk and book (its animation "Take 001"), under parent (a root when null)
	static GameObject[] DeskAndBook(Transform parent)
	{
		GameObject desk = NewObject(parent, "TitleDesk", typeof(TitleDesk));
		NewObject(desk.transform, "Desk", typeof(MeshRenderer));
		GameObject book = NewObject(parent, "TitleBook", typeof(TitleBook));
		NewObject(book.transform, "Book", typeof(MeshRenderer), typeof(Animation)).GetComponent<Animation>().AddClip(new AnimationClip("Take 001", 1f), "Take 001");
		return new[] { desk, book };
	}
}
