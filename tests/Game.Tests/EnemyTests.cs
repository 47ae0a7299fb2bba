// Enemies in battle: GameSystem.StartBattle from a field's enemy symbol loads the enemy's scene
// (example/Scenes.Battle.cs); its AI picks attacks from its own tables and plays them through, its hits reach
// the player, and under the player's damage call it goes down and the battle ends in the result.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Theory]
	[InlineData(GameEnemyInfo.eEnemyID.eEnemy1, GameEnemyInfo.eEneMdlType.eType2, typeof(Ene1Act))]
	[InlineData(GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType1, typeof(Boss1Act))]
	public void Enemy_AttacksFromItsTables_ThenGoesDownAtZeroHp(GameEnemyInfo.eEnemyID id, GameEnemyInfo.eEneMdlType type, System.Type act)
	{
		GameSystem gs = Battle(id, type);
		EnemyActBase ene = gs.GetBattleEnemy();
		Assert.IsType(act, ene);
		EnemyAnimBase anim = ene.GetComponent<EnemyAnimBase>();
		Animation clips = ene.GetComponentInChildren<Animation>();
		PlayerData player = UserData.Instance.GetPlayerData();
		int playerHp = player.GetHp();

		// the AI's attacks: each one its Act allows, played by the clip its Anim names, through to idle again
		List<int> finished = new List<int>();
		int acting = -1;
		// At most 30 * 15 = 450 frames, and the loop stops at the first attack seen through to
		// idle. An AI that never attacks fails on Assert.NotEmpty instead of hanging.
		for (int f = 0; f < 30 * 15 && finished.Count == 0; f++)
		{
			World.Player.Frames(1);
			EnemyAnimBase.eAnimID a = anim.GetID();
			if (a >= EnemyAnimBase.eAnimID.Atk1_act && a <= EnemyAnimBase.eAnimID.Atk8_act)
			{
				// The offset from Atk1_act picks the act, so Atk3_act gives 2 and eAct.Atk1 + 2.
				// The attacks of eAnimID and eAct must stay in the same order, without gaps.
				acting = a - EnemyAnimBase.eAnimID.Atk1_act;
				Assert.True(ene.IsActEnable(EnemyActBase.eAct.Atk1 + acting));
				Assert.True(clips[anim.AnimStr(a)].enabled);
			}
			else if (a == EnemyAnimBase.eAnimID.Idle && acting >= 0)
			{
				finished.Add(acting);
				acting = -1;
			}
		}
		Assert.NotEmpty(finished);
		Assert.True(player.GetHp() < playerHp);

		// the player's damage call until its HP runs out: down, and the battle goes on to its result
		int power = ene.GetHpMax() / 3 + 1;
		for (int i = 0; i < 20 && !ene.IsDead(); i++)
		{
			int before = ene.GetHp(), accepted;
			// A refused hit (false) checks nothing. Otherwise the HP drops by what was accepted
			// and stops at 0: 50 before and 101 accepted leaves 0.
			if (ene.Damage(out accepted, power)) Assert.Equal(System.Math.Max(0, before - accepted), ene.GetHp());
			World.Player.Frames(5);
		}
		Assert.True(ene.IsDead());
		for (int f = 0; f < 30 * 10 && gs.GetMode() == GameSystem.eMode.eMode_Battle; f++) World.Player.Frames(1);
		Assert.Equal(EnemyAnimBase.eAnimID.Down, anim.GetID());
		Assert.True(ene.IsCompleteToDown());
		Assert.Equal(GameSystem.eMode.eMode_BattleResult, gs.GetMode());
	}

	// a new game on the first floor, past the battle tutorials, in battle with the first symbol made that enemy
	static GameSystem Battle(GameEnemyInfo.eEnemyID id, GameEnemyInfo.eEneMdlType type)
	{
		World.OnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl1, GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eTutorialBattleSpark);
		GameSystem gs = GameSystem.Instance;
		EnemySymbol sym = GameObject.Find("EnemySymbol0").GetComponent<EnemySymbol>();
		sym.GetEnemyDesc().Make(id, type, 1, 0, 1f);
		gs.StartBattle(sym);
		// At most 300 frames to get into the battle. The assert below reports the timeout rather
		// than letting the test run on in the field.
		for (int i = 0; i < 300 && gs.GetMode() != GameSystem.eMode.eMode_Battle; i++) World.Player.Frames(1);
		Assert.Equal(GameSystem.eMode.eMode_Battle, gs.GetMode());
		return gs;
	}
}
