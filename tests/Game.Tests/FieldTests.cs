// The labyrinth: a floor entered from the village exit, walked with the stick (left half of the screen) to
// each kind of field object of example/Scenes.Field.cs's room, each seen reacting.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FieldTests
{
	static Vector3 Pos { get { return GameSystem.Instance.GetPlayer().transform.position; } }
	static int Hp { get { return UserData.Instance.GetPlayerData().GetHp(); } }

	// the stick: a drag in the left half, held for the given frames (forward = up, right = right)
	static void Walk(float right, float forward, int frames)
	{
		// The drag starts at (120, 100) and moves 100 per unit. Walk(1, 0, n) drags to (220, 100),
		// and Walk(0, 1, n) drags to (120, 200).
		World.Player.Drag(120, 100, 120 + right * 100, 100 + forward * 100, frames);
	}

	// taps the message window (anywhere: next / close) until the event is over
	static void CloseEvent()
	{
		for (int i = 0; i < 10 && GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Event; i++) World.Player.Tap(240, 160);
		Assert.Equal(GameSystem.eMode.eMode_Field, GameSystem.Instance.GetMode());
	}

	static Vector2 MapClip()
	{
		UIMap map = GameSystem.Instance.GetUIMap();
		// The sprite is private, so it is read by reflection. A rename of m_MapSprite breaks this
		// test only when it runs.
		Sprite sprite = (Sprite)typeof(UIMap).GetField("m_MapSprite", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
		Assert.False(sprite.hidden);
		// The clip's lower left moves when the map shows another part of the floor.
		return sprite.lowerLeftUV;
	}

	[Fact]
	public void Floor_WalkedWithTheStick_EachFieldObjectReacts()
	{
		List<string> shown = new List<string>();
		World.StartAt("lv1fl1");
		World.Player.OnMessage = shown.Add;
		List<string> errors = new List<string>();
		// Only lines starting "Exception" are kept. Any one during the walk fails the Assert.Empty
		// at the end.
		Host.Log = l => { if (l.StartsWith("Exception")) errors.Add(l); };
		UserData.Instance.NewGame();
		GameSystem.Instance.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);		// as the village exit does
		World.Player.Frames(80);
		Assert.Equal(GameSystem.eMode.eMode_Field, GameSystem.Instance.GetMode());
		Assert.NotNull(GameSystem.Instance.GetUIMap().GetMapSpm());					// the floor's map scene is in
		Vector2 clipAtStart = MapClip();

		// the door stops the player until the switch beside it is stepped on
		Transform door = GameObject.Find("Door/under").transform;
		Walk(0f, 1f, 40);
		// The closed door holds the player between z 4 and 6.
		Assert.InRange(Pos.z, 4f, 6f);
		Assert.Equal(1.5f, door.position.y);
		// Right onto the switch. The walk left after it lines the player up with the door again.
		Walk(1f, 0f, 25);
		Assert.True(door.position.y < 0f);
		Walk(-1f, 0f, 25);
		Walk(0f, 1f, 40);
		Assert.True(Pos.z > 6f);

		// the treasure box: "open it?" - yes - its item enters ItemData
		Assert.Equal(GameMessage.Get(GameMessage.eID.eOpenTreasureBox), shown[shown.Count - 1]);
		ItemData items = UserData.Instance.GetItemData();
		int potions = items.GetItemCount(GameItem.eID.ePortionS);
		World.Player.Tap(200, 146);					// Yes
		World.Player.Frames(40);
		Assert.Equal(potions + 1, items.GetItemCount(GameItem.eID.ePortionS));
		World.Player.Tap(240, 160);

		// poison takes HP, the recovery crystal gives it back
		int full = Hp;
		Walk(1f, 0f, 30);
		Assert.True(Hp < full);
		Assert.True(UserData.Instance.GetPlayerData().IsDiseased(PlayerData.eDisease.ePoison));
		// Each of these events must be closed before the stick moves the player again. CloseEvent
		// checks the field mode.
		CloseEvent();
		Walk(1f, 0f, 30);
		CloseEvent();
		World.Player.Frames(30);
		Assert.Equal(full, Hp);

		// the slip area carries the player on after the stick is let go
		Walk(-1f, 0f, 10);
		Walk(0f, 1f, 20);
		float released = Pos.z;
		World.Player.Frames(30);
		// More than 2 units in 30 frames with no stick at all.
		Assert.True(Pos.z > released + 2f);
		Assert.NotEqual(clipAtStart, MapClip());		// the map shows the part where the player is

		// the warp takes the player to the next floor
		Walk(0f, 1f, 20);
		World.Player.Frames(90);
		Assert.Equal("lv1fl2", Application.loadedLevelName);
		Assert.Equal(GameFieldInfo.eFieldID.eField_00_lv1fl2, GameSystem.Instance.GetFieldID());
		Assert.Equal(GameSystem.eMode.eMode_Field, GameSystem.Instance.GetMode());
		Assert.Empty(errors);
	}
}
