// The events of GameEventInfo run through EventManager where the game starts them (GameSystem.StartEvent,
// as the event touches, the village and the battles call it), page their messages by touch, take their answers
// on the window's buttons and are marked in EventData; the last answer leads to the ending's staff roll and the title.
// By play on a floor: a boss room's touch runs its event and starts the battle with its boss; on the last
// floor the final bout, then the control system's and the last answer's touches lead to the ending.
// A boss room holds only the touch of the tower being played.
using UnityEngine;
using Xunit;
using static World;

public class EventTests
{
	static GameSystem Gs { get { return GameSystem.Instance; } }
	static EventData Events { get { return UserData.Instance.GetEventData(); } }

	// taps the window (the typing, then next / close) until the event is over or shows the given text with its buttons
	static void Page(string until = null)
	{
		// At most 40 steps of 6 frames each, ending as soon as the game leaves the event mode.
		for (int i = 0; i < 40 && Gs.GetMode() == GameSystem.eMode.eMode_Event; i++)
		{
			World.Player.Frames(6);
			if (until != null && World.Player.Message == until) { World.Player.Tap(240, 220); return; }	// the typing done: the buttons
			World.Player.Tap(240, 220);
		}
		// Reached with a text only when it never showed before the event ended or the steps ran
		// out. Without a text, the loop running out passes quietly.
		Assert.Null(until);
	}

	// the stick pushed toward a named object (an event touch) until the game leaves the field
	static void WalkTo(string name)
	{
		// A zero offset walks onto the object itself. The stick is held until the touch takes the
		// game out of the field, and then the event's mode is awaited.
		BattleTests.Walk(GameObject.Find(name).transform, Vector3.zero, () => !Gs.IsFieldMode());
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Event);
	}

	[Fact]
	public void FieldEvents_TutorialReviewChainForceEncountAndReturnToVillage()
	{
		OnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl1);

		// the controls tutorial: its window, closed by a touch
		Gs.StartEvent(GameEventInfo.eID.eTutorialField);
		World.Player.Frames(40);
		Assert.True(Gs.GetHowToControl().IsOpen);
		World.Player.Tap(240, 160);
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Field);
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eTutorialField));

		// the review question: "later" leaves it to come again, "review" ends it
		string review = GameMessage.Get(GameMessage.eID.eMsgImpNoPurchaseEnd);
		// 303 is "later" and 177 is "review". "Later" must come first: the first pass expects the
		// event still open and the second expects it completed.
		foreach (float x in new[] { 303f, 177f })
		{
			Gs.StartEvent(GameEventInfo.eID.eReviewLv1Fl2);
			Page(review);
			World.Player.Tap(x, 143);
			WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Field);
			Assert.Equal(x < 240f, Events.IsCompleted(GameEventInfo.eID.eReviewLv1Fl2));
		}

		// a chained event runs the one it leads to
		Gs.StartEvent(GameEventInfo.eID.eBootLv4Boss1Ev);
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eBootLv4Boss1Ev));
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eBorhterCrisys));

		// the forced encounter ends in a battle with the tutorial's symbol
		Gs.StartEvent(GameEventInfo.eID.eTutorialForceEncount);
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eTutorialForceEncount));
		// The symbol is set but the battle is not yet loaded, so only the mode on the way there is
		// checked.
		Assert.Equal(EnemySymbol.ePopType.eEventForceBattleOnce, Gs.GetBattleEnemySymbol().m_PopType);
		Assert.Equal(GameSystem.eMode.eMode_FieldToBattle, Gs.GetMode());
	}

	[Fact]
	public void SceneChangeToVillage_VillageEventRunsAndRevertsTheChain()
	{
		OnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl4);
		foreach (GameEventInfo.eID id in new[] { GameEventInfo.eID.eBootLv4Boss1Ev, GameEventInfo.eID.eBorhterCrisys, GameEventInfo.eID.eFinalBoutEnd })
			Events.SetCompleted(id, true);		// the level 4 chain seen, the last boss beaten: the chain can be replayed

		WalkTo(GameEventInfo.eID.eAchieveLv1Fl4.ToString());	// its touch on the floor
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eAchieveLv1Fl4));
		// Its end changes the scene to the village, whose own event starts. The level 4 chain is
		// unmarked by then.
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Event && Application.loadedLevelName == "Village");
		Assert.False(Events.IsCompleted(GameEventInfo.eID.eBootLv4Boss1Ev));
		Assert.False(Events.IsCompleted(GameEventInfo.eID.eBorhterCrisys));

		// the village's own event: the prologue of a new game
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eProlog));
		Assert.Equal(GameSystem.eMode.eMode_Village, Gs.GetMode());
	}

	[Fact]
	public void BossRoomTouch_EventThenBattleWithItsBoss()
	{
		OnFloor(GameFieldInfo.eFieldID.eField_00_lv1bsrm0, GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eTutorialBattleSpark);
		Assert.Null(GameObject.Find(GameEventInfo.eID.eHardLv1Boss.ToString()));	// the normal tower's room: not the other towers' touches
		Assert.Null(GameObject.Find(GameEventInfo.eID.eSuperHardLv1Boss.ToString()));
		WalkTo(GameEventInfo.eID.eLevel1BossBattle.ToString());
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eLevel1BossBattle));
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Battle);
		// The room's boss symbol, found by its object's name.
		Assert.Equal("BossSymbol", Gs.GetBattleEnemySymbol().name);
		Assert.IsType<Boss1Act>(Gs.GetBattleEnemy());
	}

	[Fact]
	public void LastBossToEnding_StaffRollThenTitle()
	{
		OnFloor(GameFieldInfo.eFieldID.eField_00_lv4bsrm2, GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eTutorialBattleSpark);

		// the boss room's touch: Nero appears, the battle begins with the final bout's event
		WalkTo(GameEventInfo.eID.eBootLv4Boss3Ev.ToString());
		Page();
		// The final bout is a second event after the boss room's touch, so the window is paged
		// twice.
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Event);
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eFinalBout));

		// the fight shortened (the boss's HP taken at once), the result closed, the battle's end in its room
		EnemyActBase boss = Gs.GetBattleEnemy();
		BattleTests.Down(boss);
		// Up to 40 steps of 15 frames, each with a tap to close the result, until the battle's end
		// starts its event in the room.
		for (int i = 0; i < 40 && Gs.GetMode() != GameSystem.eMode.eMode_Event; i++) { World.Player.Frames(15); World.Player.Tap(240, 160); }
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eFinalBoutEnd));

		// the control system's touch, then the last question's: yes
		WalkTo(GameEventInfo.eID.eControlSymtem.ToString());
		Page();
		WalkTo(GameEventInfo.eID.eFinalAnswerInSolyentTower.ToString());
		Page(GameMessage.Get(GameMessage.eID.eMsgScenarioFinalAnswerInSolyentTower));
		// Yes, the left button.
		World.Player.Tap(200, 146);
		WaitFor(() => Application.loadedLevelName == "Ending");
		Assert.True(Gs.GetFinalAnswerInSolyentTower());

		// the epilogue (halt), then the staff roll to its end, the result, the save and the title
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Event, 60);
		Page();
		Assert.True(Events.IsCompleted(GameEventInfo.eID.eEpilog_Halt));
		PlayerData pd = UserData.Instance.GetPlayerData();
		uint exp = pd.GetExp();
		int frames = 0;
		// Frames counted until the experience changes. The cap is 30 * 160 = 4800, so a result
		// that never comes leaves frames at 4800.
		for (; frames < 30 * 160 && pd.GetExp() == exp; frames++) World.Player.Frames(1);	// the result gives the last battle's experience
		// The staff roll must end between 4050 and 4500 frames. A shortened roll fails below, a
		// missing result fails above.
		Assert.InRange(frames, 30 * 135, 30 * 150);
		// A tap every 15 frames, at most 20, until the result is complete and the game saves and
		// goes to the title.
		for (int i = 0; i < 20 && !Gs.GetUIBattleResult().IsComlete; i++) { World.Player.Frames(15); World.Player.Tap(240, 160); }
		WaitFor(() => Application.loadedLevelName == "Title");
		Assert.True(UserData.Instance.IsContinue());
	}
}
