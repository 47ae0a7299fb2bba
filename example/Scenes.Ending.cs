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

		// the desk and the book are made first: their Start comes before Ending's
		GameObject[] deskAndBook = DeskAndBook(null);
		GameObject ending = NewObject(null, "Ending");
		foreach (GameObject go in deskAndBook) go.transform.SetParent(ending.transform, false);
		ending.AddComponent<global::Ending>();
	}
}
