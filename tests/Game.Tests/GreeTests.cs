// Issue 7: the title's continue signs in through BBGreeObject and gets, from the game's server, the return items
// that the debug console (MakeReturnItem) wrote for that user, or none for a user without a file; a GREE payment
// comes back unpaid.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class GreeTests
{
	// Title with a saved game, signed in as that user: Continue, then steps until the check has answered (the
	// auto-save note follows it)
	static MakeReturnItem.DatElement[] ContinueAs(string userId)
	{
		Environment.SetEnvironmentVariable("GREE_USER_ID", userId);
		World.Start("Title", 0);
		GameSystem.GENUINE_APPLY = 1;	// the test's own: behind the licence check, before the title's Start
		World.Player.Frames(330);	// the logos
		UserData.Instance.NewGame();
		UserData.Instance.GameDataSave();
		World.Player.Tap(240, 160);	// skips the opening
		World.Player.Tap(240, 94);	// Continue
		string note = GameMessage.Get(GameMessage.eID.eExpAutoSave_Event);
		for (int i = 0; i < 3000 && !Noted(note); i++) { World.Player.Frames(1); Thread.Sleep(2); }
		Assert.True(Noted(note));
		Assert.Equal(userId, BBGreeObject.Instance.GetUserID());
		return GameSystem.Instance.GetReturnItem();
	}

	static bool Noted(string note) { return (World.Player.Message ?? "").TrimEnd() == note.TrimEnd(); }

	[Fact]
	public void ContinueGetsReturnItemsOfSignedInUserAndPaymentIsUnpaid()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string cwd = Directory.GetCurrentDirectory();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + GameServer.Start(dir, 0));
		try
		{
			// the debug console writes 10001.dat into the working folder: the server's data folder here
			World.Start("Title");
			MakeReturnItem make = new GameObject("MakeReturnItem").AddComponent<MakeReturnItem>();
			make.m_UserID = "10001";
			make.m_OutputData = new[] {
				new MakeReturnItem.DatElement { m_ItemID = (GameItem.eID)3, m_Num = 2 },
				new MakeReturnItem.DatElement { m_ItemID = (GameItem.eID)5, m_Num = 1 } };
			Directory.SetCurrentDirectory(dir);
			World.Player.Frames(1);
			Directory.SetCurrentDirectory(cwd);

			MakeReturnItem.DatElement[] items = ContinueAs("10001");
			Assert.Equal(2, items.Length);
			Assert.Equal((GameItem.eID)3, items[0].m_ItemID);
			Assert.Equal(2, items[0].m_Num);
			Assert.NotNull(GameSystem.Instance.GetNicknameTexture());

			BBGreeObject.Instance.Payment("item3", "Potion", 100, 1, "", "", "Shop");
			Assert.Equal(BBGreeObject.ePayment.eError, BBGreeObject.Instance.PaymentStatus());
			Assert.Equal(BBGreeObject.eDialog.eClose, BBGreeObject.Instance.GetDialogStatus());

			Assert.Null(ContinueAs("10002"));
		}
		finally
		{
			Directory.SetCurrentDirectory(cwd);
			GameServer.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			Environment.SetEnvironmentVariable("GREE_USER_ID", null);
			Directory.Delete(dir, true);
		}
	}
}
