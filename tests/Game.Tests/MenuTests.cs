// On a field floor the menu opens: the status page shows the player's data, the equip page equips
// another weapon, the item page uses a potion, the help pages through a tutorial, the key items page lists a key
// item, the option page raises the message speed, the menu closes to the field and opens again, the system page saves into
// the slot (which then shows date, play time, level and place), loads it back onto the floor and goes back to the title.
// In the village the menu opens on its status page too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static World;

public class MenuTests
{
	// a shown text (the first that starts so)
	static GUIText Shown(string text) { return World.Shown(g => g.text != null && g.text.StartsWith(text)); }

	// the text of a shown GUIText by its object's name (a row of the status)
	static string Row(string name) { GUIText g = World.Shown(t => t.name == name); return g != null ? g.text : null; }

	// where a shown text is, in the UI's coordinates
	static Vector2 At(string text)
	{
		GUIText g = Shown(text);
		Assert.NotNull(g);
		return World.At(g);
	}

	// the menu's tabs along the bottom, the help button at the top
	static void Page(MenuCtrl.eMenu page)
	{
		if (page == MenuCtrl.eMenu.eHelp) Tap(126, 142 - GameScreen.Header);
		else Tap(-210 + 60 * (page == MenuCtrl.eMenu.eSystem ? 6 : page == MenuCtrl.eMenu.eOption ? 5 : (int)page), -140);	// option 6th, system 7th
		World.Player.Frames(5);
	}

	[Fact]
	public void MenuOnAField()
	{
		List<string> shown = new List<string>();
		World.StartAt("Village");
		World.Player.OnMessage = s => shown.Add(s);
		GameSystem gs = GameSystem.Instance;
		UserData.Instance.NewGame();
		UserData.Instance.GetSystemData().m_AutoSave = false;	// the slot holds only what the menu saves
		World.OutOfVillage();
		PlayerData pd = UserData.Instance.GetPlayerData();
		ItemData it = UserData.Instance.GetItemData();
		it.AddItem(GameItem.eID.eSword02);	// found on the way
		it.AddItem(GameItem.eID.eResearchGroupDiary);
		pd.SetHp(100);						// and hurt

		// the menu button beside the map: the status page
		World.OpenMenu();
		// Waits for the row to show the hurt HP, so the page is known to be filled before its rows
		// are read.
		WaitFor(() => Row("Param1") == "100 / " + pd.GetHpMax());
		Assert.Equal(pd.GetLevel().ToString(), Row("Param0"));
		Assert.NotNull(Shown(MapData.GetLocationName(GameFieldInfo.eFieldID.eField_00_lv1fl1)));

		// equip: the long sword in place of the short one
		Page(MenuCtrl.eMenu.eEquip);
		Vector2 p = At(ItemName(GameItem.eID.eSword02));
		Tap(p.x, p.y - 16);
		Assert.Equal(GameItem.eID.eSword02, pd.GetWeapon());
		Assert.Equal(ItemName(GameItem.eID.eSword02), Row("Param5"));
		// The shown attack adds the new weapon's attack to the player's own.
		Assert.Equal((pd.GetAtk() + GameItem.GetWeaponInfo(GameItem.eID.eSword02).m_Atk).ToString(), Row("Param3"));

		// items: a potion
		Page(MenuCtrl.eMenu.eItem);
		p = At(ItemName(GameItem.eID.ePortionS));
		Tap(p.x, p.y - 16);
		Yes();
		Assert.Equal(2, it.GetItemCount(GameItem.eID.ePortionS));
		Assert.True(pd.GetHp() > 100);

		// help: the field's tutorial, page by page
		Page(MenuCtrl.eMenu.eHelp);
		p = At(GameMessage.Get(GameMessage.eID.eNameTutorialField));
		// Cleared just before the tutorial, so only its pages are compared, in order and with
		// nothing else.
		shown.Clear();
		Tap(p.x, p.y - 6);
		// At most 8 taps, 10 frames apart, while the window stays open.
		for (int i = 0; i < 8 && Message.IsOpen; i++) { World.Player.Frames(10); Tap(-120, 60); }
		Assert.Equal(new[] { GameMessage.eID.eMsgTutorialField0, GameMessage.eID.eMsgTutorialField1, GameMessage.eID.eMsgTutorialField2,
			GameMessage.eID.eMsgTutorialField3 }.Select(id => GameMessage.Get(id)), shown);

		// key items: the diary; option: the message speed one up (the row's + button)
		Page(MenuCtrl.eMenu.eKeyItem);
		Assert.NotNull(Shown(ItemName(GameItem.eID.eResearchGroupDiary)));
		Page(MenuCtrl.eMenu.eOption);
		int speed = UserData.Instance.GetSystemData().m_MessSpeed;
		Tap(OptionSetting.PLUS_X, OptionSetting.GetRowY(OptionSetting.eRow.eMessSpeed));
		Assert.Equal(speed + 1, UserData.Instance.GetSystemData().m_MessSpeed);

		// back to the field, and the menu again
		Tap(198, 142 - GameScreen.Header);
		// The menu object must be gone as well, or the next OpenMenu could find the old one.
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Field && GameObject.Find("/MenuUI") == null);
		World.OpenMenu();
		WaitFor(() => Row("Param0") != null);

		// system: save into the slot, then back to the title
		Page(MenuCtrl.eMenu.eSystem);
		// Empty before the save, as auto-save is off.
		Assert.Null(Shown("LV: "));
		Tap(-150, 36);
		Yes();
		WaitFor(() => Shown("LV: " + pd.GetLevel()) != null);
		Assert.NotNull(Shown("DATE: " + DateTime.Now.ToString("yyyy/MM/dd")));
		// The play time is under ten minutes.
		Assert.NotNull(Shown("GAMETIME: 00:0"));
		Assert.NotNull(Shown(MapData.GetLocationName(GameFieldInfo.eFieldID.eField_00_lv1fl1)));
		Assert.True(UserData.Instance.IsContinue());
		// The system page's rows: save at y 36, load at -4, title at -44.
		Tap(-150, -4);		// load: back on the floor where it was saved
		Yes();
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Field);
		Assert.Equal(GameSystem.GetFieldSceneName(GameFieldInfo.eFieldID.eField_00_lv1fl1), Application.loadedLevelName);
		World.OpenMenu();
		WaitFor(() => Row("Param0") != null);
		Page(MenuCtrl.eMenu.eSystem);
		Tap(-150, -44);
		Yes();
		WaitFor(() => Application.loadedLevelName == GameSystem.SCENE_TITLE && gs.GetMode() == GameSystem.eMode.eMode_Title);
	}

	[Fact]
	public void MenuInTheVillage_StatusPage()
	{
		World.StartAt("Village");
		UserData.Instance.NewGame();
		GameSystem gs = GameSystem.Instance;
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Event);
		// A tap a frame, at most 60, until the village's event is over.
		for (int i = 0; i < 60 && gs.GetMode() != GameSystem.eMode.eMode_Village; i++) World.Player.Tap(240, 160);	// the village's event
		World.OpenMenu();
		WaitFor(() => Row("Param8") == UserData.Instance.GetPlayerData().GetMoney().ToString());	// the page's rows down to the money
	}
}
