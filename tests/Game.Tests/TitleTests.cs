// The program's start: the Title scene behind the licence check, and the way from the title into a new game.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void NotGenuine_ShowsTheMessageAndQuitsOnATap()
	{
		// Zero frames: no Start has run yet. This test sets nothing, so the check fails.
		World.Start("Title", 0);
		List<string> shown = new List<string>();
		World.Player.OnMessage = shown.Add;
		World.Player.Frames(30);

		Assert.Contains(shown, s => s.StartsWith("This application is not a valid version."));
		// Showing the message does not quit; only the tap afterwards does.
		Assert.False(Host.QuitRequested);
		World.Player.Tap(240, 160);
		World.Player.Frames(5);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void Genuine_OptionsThenNewGame_ReachesTheVillage()
	{
		World.Start("Title", 0);
		GameSystem.GENUINE_APPLY = 1;		// the test's own: behind the check, before the title's Start
		List<string> shown = new List<string>();
		World.Player.OnMessage = s => shown.Add(s.TrimEnd());	// signed in, the window ends each line with a break
		World.Player.Frames(640);			// untouched: logos, the desk, the book, the sword, to the title menu
		object title = UnityEngine.Object.FindObjectOfType(typeof(Title));
		// m_Mode is private, so it is read by reflection and compared by its enum name.
		Assert.Equal("eTitle", typeof(Title).GetField("m_Mode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(title).ToString());
		Assert.Equal(GameSystem.eMode.eMode_Title, GameSystem.Instance.GetMode());

		SystemData sd = UserData.Instance.GetSystemData();
		World.Player.Tap(240, 58);			// Option
		World.Player.Frames(20);
		World.Player.Tap(280, 190);			// BGM -
		// The value is compared to 3 decimal places, since a float after one step need not be
		// exactly 0.9.
		Assert.Equal(0.9f, sd.GetVolume_BGM(), 3);
		World.Player.Tap(438, 290);			// back
		World.Player.Frames(20);

		World.Player.Tap(240, 94);			// New game: the auto-save note
		World.Player.Frames(200);
		Assert.Contains(GameMessage.Get(GameMessage.eID.eExpAutoSave_Event), shown);
		World.Player.Tap(240, 160);			// closes it: the gender choice
		World.Player.Frames(60);
		// The last text shown is the question; earlier texts stay in the list.
		Assert.Equal(GameMessage.Get(GameMessage.eID.eQuestionAboutYourGender), shown[shown.Count - 1]);
		World.Player.Tap(185, 146);			// male
		World.Player.Frames(40);			// fade out, then the opening telop
		World.Player.Tap(240, 160);			// skips it
		World.Player.Frames(60);

		Assert.Equal("Village", Application.loadedLevelName);
		Assert.True(UserData.Instance.GetPlayerData().IsMale());
	}
}
