// The Ending scene (loaded by the last event, eFinalAnswerInSolyentTower): the title's book and desk that the
// epilogue closes, the village and ending BGM, the status bar and battle result (the final result), the save.
using UnityEngine;

public static partial class Scenes
{
	static void Ending()
	{
		Common();
		AddBattleUI();
		NewObject(null, "MainCamera", typeof(Camera)).tag = "MainCamera";
		Sound(NewObject(null, "BGM_Village"), 60f, true);
		Sound(NewObject(null, "BGM_Ending"), 135f, false);
		NewObject(null, "GameSave", typeof(GameSave));

		// the desk and the book (its animation "Take 001") are made first: their Start comes before Ending's
		GameObject desk = NewObject(null, "TitleDesk", typeof(TitleDesk));
		NewObject(desk.transform, "Desk", typeof(MeshRenderer));
		GameObject book = NewObject(null, "TitleBook", typeof(TitleBook));
		NewObject(book.transform, "Book", typeof(MeshRenderer), typeof(Animation)).GetComponent<Animation>().AddClip(new AnimationClip("Take 001", 1f), "Take 001");
		GameObject ending = NewObject(null, "Ending");
		desk.transform.SetParent(ending.transform, false);
		book.transform.SetParent(ending.transform, false);
		ending.AddComponent<global::Ending>();
	}
}
