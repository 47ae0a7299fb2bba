using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class EnemyTests
{
	readonly ITestOutputHelper m_Out;
	public EnemyTests(ITestOutputHelper o) { m_Out = o; }

	[Fact]
	public void Scratch()
	{
		Host.Log = s => m_Out.WriteLine(s);
		World.StartAt("lv1fl1");
		GameSystem gs = GameSystem.Instance;
		UserData.Instance.NewGame();
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		for (int i = 0; i < 200 && gs.GetMode() != GameSystem.eMode.eMode_Field; i++) World.Player.Frames(1);
		m_Out.WriteLine("mode " + gs.GetMode() + " scene " + Application.loadedLevelName);
		EventData ev = UserData.Instance.GetEventData();
		ev.SetCompleted(GameEventInfo.eID.eTutorialBattleSpark, true);
		ev.SetCompleted(GameEventInfo.eID.eTutorialBattleDefence, true);
		EnemySymbol sym = GameObject.Find("EnemySymbol0").GetComponent<EnemySymbol>();
		sym.GetEnemyDesc().Make(GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType1, 1, 0, 1f);
		gs.StartBattle(sym);
		for (int i = 0; i < 300 && gs.GetMode() != GameSystem.eMode.eMode_Battle; i++) { World.Player.Frames(1); m_Out.WriteLine(Time.frameCount + " " + gs.GetMode() + " hp " + UserData.Instance.GetPlayerData().GetHp() + " ene " + (gs.GetBattleEnemy() != null ? gs.GetBattleEnemy().GetNow().ToString() : "-")); }
		m_Out.WriteLine("mode " + gs.GetMode() + " frame " + Time.frameCount);
		EnemyActBase ene = gs.GetBattleEnemy();
		EnemyAnimBase anim = ene.GetComponent<EnemyAnimBase>();
		string last = "";
		for (int i = 0; i < 600; i++)
		{
			World.Player.Frames(1);
			string s = ene.GetNow() + " " + anim.GetID() + " hp " + gs.GetPlayer().IsDead();
			if (s != last) m_Out.WriteLine(Time.frameCount + ": " + s + " " + ene.GetTransform().position);
			last = s;
		}
	}
}
