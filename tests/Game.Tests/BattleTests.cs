// On a field the player walks into an enemy symbol; the battle is fought with drags across the
// enemy until it is down (the field's fog hidden meanwhile), and the result adds experience (levels when due) and gold; or the enemy wins and
// the game over screen leads back to the title. In a battle the player also guards with the shield plate (two
// fingers), drinks a potion, throws the bomb and runs away with a run-away ball, each through its icon. A new game's
// first battle is the tutorial: the guard, then the spark, then it is won as a normal one.
using System;
using UnityEngine;
using Xunit;
using static World;

public class BattleTests
{
	static GameSystem Gs { get { return GameSystem.Instance; } }

	// a new game on the first floor (the battle tutorial done unless told), the stick pushed toward an enemy symbol
	static EnemyActBase Encounter(bool tutorialDone = true)
	{
		World.OnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl1, tutorialDone
			? new[] { GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eTutorialBattleSpark } : new GameEventInfo.eID[0]);
		Transform symbol = GameObject.Find("EnemySymbol1").transform;
		Walk(symbol, Vector3.zero, () => !Gs.IsFieldMode());
		// The symbol walked into must be the one the battle is fought against.
		Assert.Same(symbol.GetComponent<EnemySymbol>(), Gs.GetBattleEnemySymbol());
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_Battle || Gs.GetMode() == GameSystem.eMode.eMode_Event, 600);	// or its tutorial
		return Gs.GetBattleEnemy();
	}

	// a long stroke across the enemy, to and fro by turns
	static void Swipe(EnemyActBase enemy, int i)
	{
		// Screen height of the enemy's look-at point, so every stroke crosses it.
		float y = Gs.GetBattleCamera().GetCamera().WorldToScreenPoint(enemy.GetLookAtPos()).y;
		float dir = i % 2 == 0 ? 1f : -1f;
		// On the 480-pixel-wide screen an even i strokes from (20, y+10) to (460, y-10), an odd
		// one back the other way.
		World.Player.Drag(240 - 220 * dir, y + 10, 240 + 220 * dir, y - 10, 8);
	}

	// on a field, the stick pushed toward a point beside a symbol (moving as it moves) until done
	internal static void Walk(Transform symbol, Vector3 offset, Func<bool> done)
	{
		// At most 20 pushes, so a symbol that is never reached fails the test instead of hanging
		// it.
		for (int i = 0; i < 20 && !done(); i++)
		{
			Transform t = Gs.GetPlayer().GetTransform();
			Vector3 rel = symbol.position + offset - t.position;
			// The target in the player's frame: the stick's x is the right component and its y the
			// forward one, pushed 100 pixels from the stick's centre at (120, 160).
			Vector2 stick = new Vector2(Vector3.Dot(rel, t.right), Vector3.Dot(rel, t.forward)).normalized * 100f;
			World.Player.Drag(120, 160, 120 + stick.x, 160 + stick.y, 30);
		}
	}

	// long strokes across the enemy, to and fro, until it is down
	internal static void Strike(EnemyActBase enemy)
	{
		// At most 80 strokes; the assert then reports a fight that never ends.
		for (int i = 0; i < 80 && !enemy.IsDead(); i++) Swipe(enemy, i);
		Assert.True(enemy.IsDead());
	}

	// the fight shortened: the enemy's own Damage with its whole life until it is down
	internal static void Down(EnemyActBase enemy)
	{
		int accepted;
		for (int i = 0; i < 20 && !enemy.IsDead(); i++) { enemy.Damage(out accepted, enemy.GetHpMax()); World.Player.Frames(5); }
	}

	// the result touched through until the field is back
	internal static void ResultToField()
	{
		for (int i = 0; i < 30 && !Gs.IsFieldMode(); i++) { World.Player.Frames(15); World.Player.Tap(240, 160); }
	}

	[Fact]
	public void WinAddsExperienceGoldAndLevels()
	{
		EnemyActBase enemy = Encounter();
		EnemySymbol symbol = Gs.GetBattleEnemySymbol();
		Sprite fog = ((UIFog)UnityEngine.Object.FindObjectOfType(typeof(UIFog))).m_FogSprite;
		Assert.True(fog.hidden);	// the field's fog is hidden in battle
		PlayerData pd = UserData.Instance.GetPlayerData();
		uint exp = pd.GetExp(), gold = pd.GetMoney();
		int level = pd.GetLevel();

		Strike(enemy);
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_BattleResult, 600);
		// Experience and gold are already added when the result screen opens, before it counts up.
		Assert.Equal(exp + (uint)enemy.GetExp(), pd.GetExp());
		Assert.Equal(gold + (uint)enemy.GetGold(), pd.GetMoney());

		// the result counts up (levelling up on the way) and a touch closes it
		ResultToField();
		Assert.True(Gs.IsFieldMode());
		Assert.False(fog.hidden);
		// A new game's first enemy gives enough experience for at least one level.
		Assert.True(pd.GetLevel() > level);
		Assert.False(symbol.IsAlive());
		WaitFor(() => GameObject.Find("/Enemy") == null, 600);	// the beaten enemy fades out
	}

	[Fact]
	public void EnemyWinsGameOverBackToTitle()
	{
		Encounter();
		ItemData items = UserData.Instance.GetItemData();
		while (items.GetItemCount(GameItem.eID.eResurrection) > 0) items.SubItem(GameItem.eID.eResurrection);	// no revival
		// No input is given, so the enemy hits until the player falls: 1500 frames are 50 s at
		// 1/30 s each.
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_GameOver, 1500);
		Assert.True(Gs.GetPlayer().IsDead());

		// the game over screen's "back to title" button
		World.Player.Frames(20);
		World.Player.Tap(240, 50);
		WaitFor(() => Application.loadedLevelName == GameSystem.SCENE_TITLE, 600);
	}

	// no tutorial done: the windows told through, the guard tutorial answered with a guard, the spark's shown; then won
	[Fact]
	public void TutorialBattleGuardThenSparkThenWon()
	{
		EnemyActBase enemy = Encounter(false);
		EventData ev = UserData.Instance.GetEventData();
		for (int i = 0; i < 150 && !enemy.IsDead(); i++)
		{
			// The guard tutorial waits for a real guard, so tapping would never complete it.
			if (EventManager.Instance.SpecifiedID == GameEventInfo.eID.eTutorialBattleDefence && Message.IsOpen)
				Hold(470, () => ev.IsCompleted(GameEventInfo.eID.eTutorialBattleDefence));
			else if (Message.IsOpen) World.Player.Tap(240, 160);
			else Swipe(enemy, i);
		}
		Assert.True(ev.IsCompleted(GameEventInfo.eID.eTutorialBattleSpark));
		Assert.True(enemy.IsDead());
		WaitFor(() => Gs.GetMode() == GameSystem.eMode.eMode_BattleResult, 600);
	}

	// two fingers held down at x (the shield follows the rightmost) until done, then lifted
	static void Hold(float x, Func<bool> done)
	{
		Touch a = new Touch(), b = new Touch();
		// Both fingers start as Began on the first frame and stay Stationary after; b lies 30
		// pixels left of a, so a is the rightmost.
		a.fingerId = 0; a.position = new Vector2(x, 200); a.phase = TouchPhase.Began;
		b.fingerId = 1; b.position = new Vector2(x - 30, 120); b.phase = TouchPhase.Began;
		// At most 600 frames, 20 s at 1/30 s each.
		for (int i = 0; i < 600 && !done(); i++)
		{
			Input.SetTouches(a, b);
			Host.Step();
			a.phase = b.phase = TouchPhase.Stationary;
		}
		World.Player.Frames(2);
		Assert.True(done());
	}

	[Fact]
	public void GuardPotionBombAndRunAway()
	{
		EnemyActBase enemy = Encounter();
		EnemySymbol symbol = Gs.GetBattleEnemySymbol();
		PlayerAct player = Gs.GetPlayer();
		ItemData items = UserData.Instance.GetItemData();
		AudioSource guardSe = GameObject.Find("Player/SE/SE_grd").GetComponent<AudioSource>();

		// an unguarded hit hurts
		int hp = player.GetHp();
		// Up to 900 frames, 30 s, for the enemy's first hit.
		WaitFor(() => player.GetHp() < hp, 900);
		hp = player.GetHp();

		// the shield slid to the right end guards the next hit: it costs nothing
		Hold(470, () => guardSe.isPlaying);
		Assert.Equal(hp, player.GetHp());

		// the potion icon (top left) heals
		int potions = items.GetItemCount(GameItem.eID.ePortionS);
		World.Player.Tap(56, 272);
		Assert.True(player.GetHp() > hp);
		Assert.Equal(potions - 1, items.GetItemCount(GameItem.eID.ePortionS));

		// the bomb icon (bottom right) blasts the enemy
		int enemyHp = enemy.GetHp();
		World.Player.Tap(432, 24);
		WaitFor(() => !Gs.GetBomb().IsActivate(), 600);
		Assert.True(enemy.GetHp() < enemyHp);

		// the battle item (bottom left): its arrow to the run-away ball, then its icon until the ball works
		World.Player.Tap(100, 26);
		// Up to three taps on the icon, stopping as soon as the battle ends.
		for (int i = 0; i < 3 && Gs.IsBattleMode(); i++) World.Player.Tap(56, 32);
		WaitFor(() => Gs.IsFieldMode(), 600);
		Assert.True(items.GetItemCount(GameItem.eID.eRunAwayBall) < 3);
		Assert.True(symbol.IsAlive());	// escaped, not beaten
	}
}
