// A game saved with changed gold, level and options loads back into a fresh UserData; a save made
// on another device (auth id) loads nothing.
using UnityEngine;
using Xunit;

public class SaveTests
{
	static void Fresh()
	{
		World.Fresh();
		GameSystem.Create();
	}

	static void SaveChangedGame()
	{
		UserData ud = UserData.Instance;
		ud.NewGame();
		ud.GetPlayerData().SetMoney(4321);
		ud.GetPlayerData().SetLevel(7);
		ud.GetSystemData().SetVolume_BGM(0.25f);
		ud.GameDataSave();
		// a fresh UserData, as at the next start
		Host.Reset();
		GameSystem.Create();
	}

	[Fact]
	public void SavedGameLoadsIntoFreshUserData()
	{
		Fresh();
		SaveChangedGame();
		UserData ud = UserData.Instance;
		Assert.True(ud.IsContinue());
		Assert.Equal(0.25f, ud.GetSystemData().GetVolume_BGM());
		// The slot's level is read from the system data before GameDataLoad, so a slot's summary
		// is there without loading the game.
		Assert.Equal(7, ud.GetSystemData().m_SaveSlot[0].m_Level);
		Assert.True(ud.GameDataLoad());
		// Money is unsigned, hence 4321u.
		Assert.Equal(4321u, ud.GetPlayerData().GetMoney());
		Assert.Equal(7, ud.GetPlayerData().GetLevel());
	}

	[Fact]
	public void SaveFromAnotherDeviceLoadsNothing()
	{
		Fresh();
		// The device id is changed only for the save and restored in the finally block, so a
		// failing assert cannot leave it changed for later tests.
		string own = SystemInfo.deviceUniqueIdentifier;
		try
		{
			SystemInfo.deviceUniqueIdentifier = "other-device";
			SaveChangedGame();
			// The own id is put back before UserData.Instance is read, so the check and the load
			// run as this device would run them.
			SystemInfo.deviceUniqueIdentifier = own;
			UserData ud = UserData.Instance;
			Assert.False(ud.IsContinue());
			Assert.False(ud.GameDataLoad());
			// The failed load leaves money other than the 4321 that was saved.
			Assert.NotEqual(4321u, ud.GetPlayerData().GetMoney());
		}
		finally { SystemInfo.deviceUniqueIdentifier = own; }
	}
}
