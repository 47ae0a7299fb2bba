// The message window answers a yes/no by touch; each debug scene runs once.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static World;

public class MessageTests
{
	/// <summary>
	/// Each line the host logs after this call is added to the returned list; call it once the
	/// scene has started, since a later call points the log at a new list.
	/// </summary>
	static List<string> CaptureLog() { List<string> log = new List<string>(); Host.Log = log.Add; return log; }

	// the shop's question (MenuShop: Open(text, UpperCenter, eYesNo, false)); a one-line text puts Yes at
	// the UI's (-40, -14) and No at (40, -14): the screen's (200, 146) and (280, 146)
	[Theory]
	[InlineData(200f, MessageWindow.eSelect.eYes)]
	[InlineData(280f, MessageWindow.eSelect.eNo)]
	public void YesNoIsAnsweredByTouch(float x, MessageWindow.eSelect answer)
	{
		World.StartAt("additive_load_test");
		Host.Build(Scenes.Common);
		// One frame lets the built objects start before the window is opened.
		World.Player.Frames(1);
		Message.Open(GameMessage.Get(GameMessage.eID.eWarnIncorrectData), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
		World.Player.Frames(5);
		Assert.Equal(MessageWindow.eSelect.eNone, Message.Result);
		// Both buttons share screen row 146; x alone picks Yes or No.
		World.Player.Tap(x, 146);
		World.Player.Frames(3);
		Assert.False(Message.IsOpen);
		Assert.Equal(answer, Message.Result);
	}

	[Fact]
	public void MessageCheckPagesTheMessages()
	{
		World.StartAt("MessageCheck");
		List<string> log = CaptureLog();
		// The scene pages from its own start message. The loop stops at the logged finish line, or
		// after GetCnt() - first + 1 taps at most, so a scene that never finishes cannot spin
		// forever.
		int first = GameMessage.GetMsgIDToIndex(Object.FindObjectOfType<MessageCheck>().m_StartMsgID);
		int pages = 0;
		string last = null;
		while (first + pages <= GameMessage.GetCnt())
		{
			World.Player.Frames(6);
			// This check comes before the read, so last keeps the text of the final page and not
			// the text shown after the finish.
			if (log.Contains("Finish. Thanks to check message !!")) break;
			last = World.Player.Message;
			World.Player.Tap(240, 160);
			pages++;
		}
		// With first 10 and GetCnt() 15, the pages at 10 to 14 give five taps, and the last page
		// read starts with message 14.
		Assert.Equal(GameMessage.GetCnt() - first, pages);
		Assert.StartsWith(GameMessage.GetMsg(GameMessage.GetCnt() - 1), last);
	}

	[Fact]
	public void MakeReturnItemWritesTheEncryptedFile()
	{
		// The old file is deleted first, so the read can only see what this scene writes.
		File.Delete("10001.dat");
		World.StartAt("MakeReturnItem");
		string dat = File.ReadAllText("10001.dat");
		File.Delete("10001.dat");
		// The decrypted text is a list of "id:count," pairs.
		Assert.Equal((int)GameItem.eID.eRepairKit + ":3," + (int)GameItem.eID.eGoldenMass + ":1,", Helper.Decrypt(dat));
	}

	[Fact]
	public void RayCastTestHitsTheRobot()
	{
		World.StartAt("RayCastTest");
		List<string> log = CaptureLog();
		World.Player.Frames(2);
		// Before any drag the hit line must not be logged yet.
		Assert.Contains("2 0.5 0 1 0", log);
		Assert.DoesNotContain("Hit Hit Hit Hit", log);
		// The drag sweeps across the middle row in four steps, over the robot.
		World.Player.Drag(100, 160, 380, 160, 4);
		Assert.Contains("Hit Hit Hit Hit", log);
	}

	[Fact]
	public void CharaTestPlaysTheQueuedAnimations()
	{
		World.StartAt("chara_test");
		Animation anim = GameObject.Find("chara").animation;
		List<string> played = new List<string>();
		// Over 120 frames, an enabled state is recorded only when it differs from the last one
		// recorded. A clip held for many frames is therefore listed once, in the order the clips
		// began.
		for (int i = 0; i < 120; i++)
		{
			foreach (AnimationState s in anim)
				if (s.enabled && (played.Count == 0 || played[played.Count - 1] != s.name)) played.Add(s.name);
			World.Player.Frames(1);
		}
		Assert.Equal(new[] { "ready01_start01", "ready01_start02", "ready01_loop", "ready01_end01", "ready01_end02" }, played);
		Assert.False(anim.isPlaying);
	}

	[Fact]
	public void FailToLoadWarnsAndReturnsToTitle()
	{
		World.StartAt("FailToLoad");
		World.Player.Frames(30);
		Assert.True(Message.IsOpen);
		Assert.Equal("FailToLoad", Application.loadedLevelName);
		// The first tap completes the typing and the next closes the window; the loop stops early
		// once the window is shut.
		for (int i = 0; i < 3 && Message.IsOpen; i++) World.Player.Tap(240, 160);	// the typing, then the window
		World.Player.Frames(3);
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
