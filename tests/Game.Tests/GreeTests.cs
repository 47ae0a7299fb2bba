// The title's continue signs in through BBGreeObject and gets, from the game's server, the return items
// that the debug console (MakeReturnItem) wrote for that user into the loaded item data, once, or none for a user
// without a file; a GREE payment comes back unpaid.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class GreeTests
{
	// Title with a saved game (a new game's), signed in as that user: Continue, then steps until the check has
	// answered (the auto-save note follows it) and, the note closed, the save is loaded in the village
	static ItemData ContinueAs(string userId)
	{
		// The sign-in takes its user from GREE_USER_ID, so it is set before the title starts.
		Environment.SetEnvironmentVariable("GREE_USER_ID", userId);
		World.Start("Title", 0);
		GameSystem.GENUINE_APPLY = 1;	// the test's own: behind the licence check, before the title's Start
		World.Player.Frames(330);	// the logos
		// A saved new game gives the title a Continue to tap.
		UserData.Instance.NewGame();
		UserData.Instance.GameDataSave();
		World.Player.Tap(240, 160);	// skips the opening
		World.Player.Tap(240, 94);	// Continue
		string note = GameMessage.Get(GameMessage.eID.eExpAutoSave_Event);
		// Up to 3000 frames with a 2 ms sleep each, at least 6 s in all, so the server can answer
		// on its own thread.
		for (int i = 0; i < 3000 && !Noted(note); i++) { World.Player.Frames(1); Thread.Sleep(2); }
		Assert.True(Noted(note));
		Assert.Equal(userId, BBGreeObject.Instance.GetUserID());
		for (int i = 0; i < 10 && World.Message.IsOpen; i++) World.Player.Tap(240, 160);
		World.WaitFor(() => Application.loadedLevelName == "Village");
		return UserData.Instance.GetItemData();
	}

	/// <summary>
	/// Trailing spaces and line ends are ignored on both sides. No message counts as an empty one.
	/// </summary>
	static bool Noted(string note) { return (World.Player.Message ?? "").TrimEnd() == note.TrimEnd(); }

	[Fact]
	public void ContinueGetsReturnItemsOfSignedInUserAndPaymentIsUnpaid()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string cwd = Directory.GetCurrentDirectory();
		// The port that Start returns goes into the URL that the title's check reads.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + GameServer.Start(dir, 0));
		try
		{
			// the debug console writes 10001.dat into the working folder: the server's data folder here
			World.Start("Title");
			MakeReturnItem make = new GameObject("MakeReturnItem").AddComponent<MakeReturnItem>();
			make.m_UserID = "10001";
			make.m_OutputData = new[] {
				new MakeReturnItem.DatElement { m_ItemID = GameItem.eID.eRepairKit, m_Num = 3 },
				new MakeReturnItem.DatElement { m_ItemID = GameItem.eID.eGoldenMass, m_Num = 1 } };
			// The console writes its file on its first frame into the working folder. The folder
			// is switched for that one frame only.
			Directory.SetCurrentDirectory(dir);
			World.Player.Frames(1);
			Directory.SetCurrentDirectory(cwd);

			// The base counts come from a new game, which is what Continue loads.
			UserData.Instance.NewGame();
			int kits = UserData.Instance.GetItemData().GetItemCount(GameItem.eID.eRepairKit);
			int masses = UserData.Instance.GetItemData().GetItemCount(GameItem.eID.eGoldenMass);
			ItemData items = ContinueAs("10001");
			Assert.Equal(kits + 3, items.GetItemCount(GameItem.eID.eRepairKit));
			Assert.Equal(masses + 1, items.GetItemCount(GameItem.eID.eGoldenMass));
			GameSystem.Instance.FadeOutToLoad();	// loaded again (the village saved them): not given twice
			World.WaitFor(() => GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Village);
			Assert.Equal(kits + 3, UserData.Instance.GetItemData().GetItemCount(GameItem.eID.eRepairKit));
			Assert.NotNull(GameSystem.Instance.GetNicknameTexture());

			BBGreeObject.Instance.Payment("item3", "Potion", 100, 1, "", "", "Shop");
			Assert.Equal(BBGreeObject.ePayment.eError, BBGreeObject.Instance.PaymentStatus());
			Assert.Equal(BBGreeObject.eDialog.eClose, BBGreeObject.Instance.GetDialogStatus());

			// 10002 has no file, so the new game's counts stay.
			Assert.Equal(kits, ContinueAs("10002").GetItemCount(GameItem.eID.eRepairKit));
		}
		finally
		{
			// Restored even when an assert fails, so that later tests see the same working folder
			// and no server or user variables.
			Directory.SetCurrentDirectory(cwd);
			GameServer.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			Environment.SetEnvironmentVariable("GREE_USER_ID", null);
			Directory.Delete(dir, true);
		}
	}
}
