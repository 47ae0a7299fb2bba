using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FieldTests
{
	readonly ITestOutputHelper m_Out;
	public FieldTests(ITestOutputHelper o) { m_Out = o; }
	List<string> log = new List<string>();

	void State(string what)
	{
		PlayerAct p = GameSystem.Instance.GetPlayer();
		log.Add(what + ": " + Application.loadedLevelName + " " + GameSystem.Instance.GetMode() + " " + (p != null ? p.transform.position.ToString() + " hp " + UserData.Instance.GetPlayerData().GetHp() + "/" + UserData.Instance.GetPlayerData().GetRealHpMax() : "no player"));
	}

	[Fact]
	public void Explore()
	{
		try {
		Host.Log = s => log.Add(s);
		World.StartAt("lv1fl1");
		Host.Log = s => log.Add(s);
		World.Player.OnMessage = s => log.Add("[msg] " + s);
		UserData.Instance.NewGame();
		GameSystem.Instance.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		World.Player.Frames(80);
		State("start");
		World.Player.Drag(120, 100, 120, 200, 40);
		State("fwd");
		GameObject under = GameObject.Find("Door/under");
		log.Add("door under y " + under.transform.position.y);
		World.Player.Drag(120, 100, 220, 100, 25);
		State("right");
		log.Add("switch on " + GameObject.Find("Switch").GetComponent<Switch_Tile>().IsOn());
		RaycastHit[] hh; Helper.CheckFieldTouch(out hh, GameSystem.Instance.GetPlayer().transform.position, GameLayer.GetMask(GameLayer.eLayerID.eUserLayerStart));
		foreach (var h in hh) log.Add("hit " + h.collider.gameObject.name);
		log.Add("door under y " + under.transform.position.y);
		World.Player.Drag(120, 100, 20, 100, 25);
		State("left");
		World.Player.Drag(120, 100, 120, 200, 40);
		State("fwd2");
		int potions = UserData.Instance.GetItemData().GetItemCount(GameItem.eID.ePortionS);
		World.Player.Tap(200, 146);
		World.Player.Frames(40);
		State("opened");
		log.Add("potions " + potions + " -> " + UserData.Instance.GetItemData().GetItemCount(GameItem.eID.ePortionS));
		World.Player.Tap(240, 160);
		World.Player.Frames(5);
		State("closed");
		World.Player.Drag(120, 100, 220, 100, 30);
		State("right2");
		for (int i = 0; i < 10 && GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Event; i++) World.Player.Tap(240, 160);
		State("closed2");
		World.Player.Drag(120, 100, 220, 100, 30);
		State("right3");
		for (int i = 0; i < 10 && GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Event; i++) World.Player.Tap(240, 160);
		State("closed3");
		World.Player.Frames(30);
		State("healed");
		World.Player.Drag(120, 100, 20, 100, 10);
		State("left3");
		World.Player.Drag(120, 100, 120, 200, 20);
		State("fwd3");
		World.Player.Frames(30);
		State("slid");
		World.Player.Drag(120, 100, 120, 200, 20);
		State("fwd4");
		World.Player.Frames(90);
		State("warped");
		} finally {
		foreach (string s in log) m_Out.WriteLine(s);
		}
	}
}
