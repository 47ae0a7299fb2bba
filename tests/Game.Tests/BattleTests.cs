using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class BattleTests
{
	readonly ITestOutputHelper m_Out;
	public BattleTests(ITestOutputHelper o) { m_Out = o; }

	[Fact]
	public void Scratch()
	{
		Host.Log = s => m_Out.WriteLine(s);
		World.StartAt("lv1fl1");
		GameSystem gs = GameSystem.Instance;
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		for (int i = 0; i < 200 && gs.GetMode() != GameSystem.eMode.eMode_Field; i++) World.Player.Frames(1);
		m_Out.WriteLine("mode " + gs.GetMode() + " scene " + Application.loadedLevelName);
		PlayerAct pl = gs.GetPlayer();
		m_Out.WriteLine("player " + pl.GetTransform().position + " fwd " + pl.GetTransform().forward);
		foreach (EnemySymbol es in UnityEngine.Object.FindObjectsOfType(typeof(EnemySymbol))) m_Out.WriteLine("sym " + es.name + " " + es.transform.position);
		Transform sym = GameObject.Find("EnemySymbol1").transform;
		for (int k = 0; k < 40 && gs.IsFieldMode(); k++)
		{
			Transform t = pl.GetTransform();
			Vector3 rel = sym.position - t.position;
			Vector2 dir = new Vector2(Vector3.Dot(rel, t.right), Vector3.Dot(rel, t.forward)).normalized * 60f;
			World.Player.Drag(120, 160, 120 + dir.x, 160 + dir.y, 10);
			m_Out.WriteLine("player " + pl.GetTransform().position + " mode " + gs.GetMode());
			foreach (EnemySymbol es in UnityEngine.Object.FindObjectsOfType(typeof(EnemySymbol))) m_Out.WriteLine("sym " + es.name + " " + es.transform.position);
		}
		for (int i = 0; i < 300 && !gs.IsFieldMode() && gs.GetMode() != GameSystem.eMode.eMode_Battle; i++) { GameSystem.eMode m = gs.GetMode(); World.Player.Frames(1); if (m != gs.GetMode()) m_Out.WriteLine("-> " + gs.GetMode() + " at " + Time.frameCount); }
		m_Out.WriteLine("mode " + gs.GetMode() + " frame " + Time.frameCount);
		EnemyActBase ene = gs.GetBattleEnemy();
		for (int k = 0; k < 30 && gs.GetMode() == GameSystem.eMode.eMode_Battle; k++)
		{
			Vector3 sp = gs.GetBattleCamera().GetCamera().WorldToScreenPoint(ene.GetLookAtPos());
			World.Player.Drag(sp.x - 100, sp.y + 20, sp.x + 100, sp.y - 20, 6);
			m_Out.WriteLine("enemy " + sp + " hp " + ene.GetHp() + "/" + ene.GetHpMax() + " player hp " + pl.GetHp() + " ap " + pl.GetAp() + " mode " + gs.GetMode() + " combo " + pl.GetComboCnt());
		}
		for (int i = 0; i < 100 && gs.GetMode() == GameSystem.eMode.eMode_Battle; i++) World.Player.Frames(1);
		m_Out.WriteLine("mode " + gs.GetMode() + " frame " + Time.frameCount + " exp " + UserData.Instance.GetPlayerData().GetExp() + " gold " + UserData.Instance.GetPlayerData().GetMoney());
	}
}
