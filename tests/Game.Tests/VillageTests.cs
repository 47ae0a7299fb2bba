// In the village, the shop buys and sells for gold (not beyond the gold held; nothing by its hidden buttons on the inn's screen), the quest board
// takes a request and its report, and the player sets out for the labyrinth's first floor; the menu's coin shop
// (paid items, repair) gives nothing while the GREE billing answers unpaid; the enchant shop, with no photos on the
// device, says so and enchants nothing; the bar lists the GREE friends and lends a friend's bomb, and its info ends.
// The board posts a quest only once its floor or tower is reached; battles won count for a quest to beat
// that enemy; timed quests: one at a time, their time runs in the labyrinth and, run out, drops them.
// A find-quest's item is picked up on its floor; a quest symbol comes back until its wins are done.
using System;
using UnityEngine;
using Xunit;
using static World;

public class VillageTests
{
	static void CloseMessage()
	{
		WaitFor(() => Message.IsOpen);
		// (-120, 60) is where Yes taps first, and here it advances the window. At most 20 taps, so
		// a stuck window fails at WaitFor instead of looping on.
		for (int i = 0; i < 20 && Message.IsOpen; i++) Tap(-120, 60);
		WaitFor(() => !Message.IsOpen);
	}

	// where a shown text is, in the UI's coordinates (null when not shown)
	static Vector2? TextAt(string text)
	{
		GUIText g = Shown(t => t.text == text);
		return g != null ? At(g) : (Vector2?)null;
	}

	// the village's story on the first visit, told to its end
	static void Prologue()
	{
		WaitFor(() => Message.IsOpen);
		// The loop is bounded at 40 taps and ends as soon as the mode is the village.
		for (int i = 0; i < 40 && GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_Village; i++) Tap(-120, 60);
		World.Player.Frames(10);
	}

	// signed in to GREE through the title's sign-in object
	static void SignIn()
	{
		Scenes.NewObject(null, "BBGreeObject", typeof(BBGreeObject));
		// A frame runs on the new object before Login is called on BBGreeObject.Instance.
		World.Player.Frames(1);
		BBGreeObject.Instance.Login();
	}

	// one more of an item on the shop's list: its "+" beside the name, then the buy (sell) button
	static void Trade(GameItem.eID id)
	{
		WaitFor(() => TextAt(ItemName(id)) != null);
		Vector2 name = TextAt(ItemName(id)).Value;
		// The "+" sits 235 right of and 14 below the item's name. (175, -87) is the list's buy or
		// sell button.
		Tap(name.x + 235, name.y - 14);
		Tap(175, -87);
	}

	// a request's plate on the quest board, scrolled to and touched
	static void Plate(GameQuest.QuestInfo q)
	{
		for (int i = 0; i < 20 && TextAt(q.GetName()) == null; i++)
		{
			// Each drag of 200 upward in 10 steps scrolls the board. After 20 tries a
			// still-missing plate makes .Value throw.
			World.Player.Drag(240, 60, 240, 260, 10);
			World.Player.Frames(5);
		}
		Vector2 plate = TextAt(q.GetName()).Value;
		// The plate is touched 20 below its name.
		Tap(plate.x, plate.y - 20);
	}

	[Fact]
	public void ShopQuestBoardAndSettingOut()
	{
		World.StartAt("Village");
		PlayerData pd = UserData.Instance.GetPlayerData();
		ItemData it = UserData.Instance.GetItemData();
		GameItem.eID weapon = GameItem.m_ShopWeaponArray[0];
		GameItem.eID potion = GameItem.eID.ePortionS;
		// The gold is exactly one weapon plus one potion, so after both buys none is left for a
		// second potion.
		int gold = it.GetItemPrice(weapon) + it.GetItemPrice(potion);
		pd.SetMoney(gold);
		// Six pieces: one sold at the shop leaves 5, the inn sells none (still 5), and the food
		// request takes 5, leaving 0.
		it.AddItem(GameItem.eID.eBadMeat, 6);	// brought back from the labyrinth
		Prologue();

		// the shop: a weapon, then an item; then no gold is left for another
		Tap(-60, -140);
		CloseMessage();
		Trade(weapon);
		Assert.True(it.CheckItem(weapon));
		Tap(-40, -140);
		Trade(potion);
		Assert.Equal(1, it.GetItemCount(potion));
		Assert.Equal(0u, pd.GetMoney());
		// With 0 gold a second buy changes neither the count nor the gold.
		Trade(potion);
		Assert.Equal(1, it.GetItemCount(potion));
		Assert.Equal(0u, pd.GetMoney());
		// selling a piece of meat
		Tap(40, -140);
		Trade(GameItem.eID.eBadMeat);
		Assert.Equal(5, it.GetItemCount(GameItem.eID.eBadMeat));
		// Gold was 0 before, so it now equals one piece's selling price.
		Assert.Equal((uint)it.GetSelling(GameItem.eID.eBadMeat), pd.GetMoney());
		// the inn, with another piece marked for sale: a night's stay, and the hidden sell button sells nothing
		Vector2 meat = TextAt(ItemName(GameItem.eID.eBadMeat)).Value;
		Tap(meat.x + 235, meat.y - 14);
		Tap(120, -140);
		Yes();
		CloseMessage();
		// This is the same spot as the shop's sell button, hidden on the inn's screen; the count
		// stays 5.
		Tap(175, -87);
		Assert.Equal(5, it.GetItemCount(GameItem.eID.eBadMeat));
		// (198, 90) is Back. The facility has been left once /VillageController is gone.
		Tap(198, 90);
		WaitFor(() => GameObject.Find("/VillageController") == null);

		// the quest board: take the request for five pieces of meat, then report it
		World.Player.Frames(5);
		Tap(60, -140);
		CloseMessage();
		GameQuest.QuestInfo food = GameQuest.GetQuestInfo(GameQuest.eID.eQuest_FoodStuff);
		Plate(food);
		Yes();
		Assert.True(UserData.Instance.GetQuestData().GetAccept(GameQuest.eID.eQuest_FoodStuff));
		// not posted on a new game: a quest of a later floor, one of the Hard tower
		foreach (GameQuest.eID later in new[] { GameQuest.eID.eQuest_Boss1Type2_2, GameQuest.eID.eQuest_AlrauneRoot })
			Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType(typeof(GUIText)), g => ((GUIText)g).text == GameQuest.GetQuestInfo(later).GetName());
		CloseMessage();
		// The board shows the plate again before the report.
		WaitFor(() => TextAt(food.GetName()) != null);
		Plate(food);
		CloseMessage();
		Assert.True(UserData.Instance.GetQuestData().GetComplete(GameQuest.eID.eQuest_FoodStuff));
		Assert.Equal(0, it.GetItemCount(GameItem.eID.eBadMeat));
		// m_Garantee0 is the reward's item id and m_Garantee1 its count.
		Assert.Equal(food.m_Garantee1, it.GetItemCount((GameItem.eID)food.m_Garantee0));
		Tap(198, 90);
		WaitFor(() => GameObject.Find("/VillageController") == null);

		// setting out: the first floor of the labyrinth is loaded
		World.Player.Frames(5);
		Tap(-180, -140);
		World.Player.Frames(20);
		Tap(54, -90);
		Yes();
		// The loaded scene is the one named for the first go-out field.
		WaitFor(() => Application.loadedLevelName == GameSystem.GetFieldSceneName(GameFieldInfo.GetGoOutFieldID(0)));
	}

	// the board's request to beat kobolds (Enemy1), taken on the board: each battle won against a kobold on the first floor
	// counts, and back in the village the board pays its reward
	[Fact]
	public void BeatQuestCountsBattlesWon()
	{
		World.StartAt("Village");
		UserData.Instance.NewGame();
		Prologue();
		// The battle tutorials are marked done, so the battles on the floor are fought without
		// them.
		UserData.Instance.GetEventData().SetCompleted(GameEventInfo.eID.eTutorialBattle, true);
		UserData.Instance.GetEventData().SetCompleted(GameEventInfo.eID.eTutorialBattleSpark, true);
		ItemData it = UserData.Instance.GetItemData();
		GameQuest.QuestInfo_BeatEnemy kobolds = (GameQuest.QuestInfo_BeatEnemy)GameQuest.GetQuestInfo(GameQuest.eID.eQuest_Ene1Type1_2);
		GameItem.eID reward = (GameItem.eID)kobolds.m_Garantee0;
		int held = it.GetItemCount(reward);
		Tap(60, -140);
		CloseMessage();
		Plate(kobolds);
		Yes();
		CloseMessage();
		Tap(198, 90);
		WaitFor(() => GameObject.Find("/VillageController") == null);

		GameSystem gs = GameSystem.Instance;
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Field);
		// toward the kobold's symbol (far off, until it is back, after each win); each battle met is won, a kobold's counts
		QuestData.ActiveQuestWork work = UserData.Instance.GetQuestData().Get(0);
		EnemySymbol symbol = GameObject.Find("EnemySymbol0").GetComponent<EnemySymbol>();
		// At most 8 battles. Only a battle against the quest's enemy type lowers the count; others
		// leave it.
		for (int n = 0, left = kobolds.m_BeatNum; n < 8 && left > 0; n++)
		{
			// The first walk stops once the symbol is alive again after a win. The second walks
			// into it until the field mode ends.
			BattleTests.Walk(symbol.transform, new Vector3(0f, 0f, -50f), symbol.IsAlive);
			BattleTests.Walk(symbol.transform, Vector3.zero, () => !gs.IsFieldMode());
			WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Battle, 600);
			left -= gs.GetBtlEnemyDesc().GetEnemyType() == kobolds.m_EnemyID ? 1 : 0;
			BattleTests.Strike(gs.GetBattleEnemy());
			BattleTests.ResultToField();
			Assert.Equal(left, work.m_IParam[1]);
		}
		// SceneChange(true) takes the player back to the village.
		gs.SceneChange(true);
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Village);
		World.Player.Frames(60);	// the village fades in
		Tap(60, -140);
		CloseMessage();
		Plate(kobolds);
		CloseMessage();
		Assert.True(UserData.Instance.GetQuestData().GetComplete(kobolds.m_ID));
		Assert.Equal(held + kobolds.m_Garantee1, it.GetItemCount(reward));
	}

	// timed requests (slimes and kobolds hunted before): the board shows the limit and takes one at a time; the time runs
	// in the labyrinth, not in the village, and when it has run out the request is dropped
	[Fact]
	public void OneTimedQuestAtATimeAndItsTimeRunsOut()
	{
		World.StartAt("Village");
		UserData.Instance.NewGame();
		QuestData qd = UserData.Instance.GetQuestData();
		// The earlier hunts are marked done so the timed ones are on the board.
		qd.SetComplete(GameQuest.eID.eQuest_Ene5Type1_2, true);
		qd.SetComplete(GameQuest.eID.eQuest_Ene1Type1_2, true);
		Prologue();
		GameQuest.QuestInfo_BeatEnemy slimes = (GameQuest.QuestInfo_BeatEnemy)GameQuest.GetQuestInfo(GameQuest.eID.eQuest_Ene5Type1_5);
		Tap(60, -140);
		CloseMessage();
		Plate(slimes);
		WaitFor(() => Message.IsOpen);
		// The question ends with the time-limit text followed by "2:00".
		Assert.EndsWith(GameMessage.Get(GameMessage.eID.eMsgTimeLimit) + "2:00", World.Player.Message);
		Yes();
		CloseMessage();
		Plate(GameQuest.GetQuestInfo(GameQuest.eID.eQuest_Ene1Type1_5));
		Yes();
		WaitFor(() => Message.IsOpen);
		// A second timed request is refused with this warning and is not taken.
		Assert.Equal(GameMessage.Get(GameMessage.eID.eWarnCantAcceptTimeLimitQuest), World.Player.Message);
		Assert.False(qd.GetAccept(GameQuest.eID.eQuest_Ene1Type1_5));
		CloseMessage();
		World.Player.Frames(60);
		// After 60 frames in the village the timer still holds its full m_TimerSec: time does not
		// run there.
		Assert.Equal(slimes.m_TimerSec, qd.Get(qd.Begin()).m_FParam[0]);

		GameSystem gs = GameSystem.Instance;
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl1);
		// The wait is the limit plus 5 seconds in frames; for example, a 120 s limit at 30 frames
		// a second gives 3750 frames.
		WaitFor(() => !qd.GetAccept(slimes.m_ID), (slimes.m_TimerSec + 5) * Frame.GAME_FPS);
		// The dropped request stays in the list, marked ended.
		Assert.True(qd.IsEnded(qd.Begin()));
	}

	// a new game with the given requests taken (the battle tutorials done), out to their floor
	static void TakenOnFloor(GameFieldInfo.eFieldID floor, params GameQuest.eID[] quests)
	{
		OnFloor(floor, GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eTutorialBattleSpark);
		// Each Accept must succeed, or the test stops here.
		foreach (GameQuest.eID q in quests) Assert.True(UserData.Instance.GetQuestData().Accept(q));
		GameSystem.Instance.OutVillage(floor);
		WaitFor(() => GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Field);
	}

	// on a field, the stick pushed from the start by (-10, -2) (clear of the stairs), then into a quest's symbol until done
	static void WalkInto(GameQuest.eID quest, Func<bool> done)
	{
		Transform symbol = GameObject.Find(quest.ToString()).transform;
		Transform player = GameSystem.Instance.GetPlayer().GetTransform();
		// The first leg stops within 1.5 of (-10, 0, -2), clear of the stairs.
		BattleTests.Walk(symbol, new Vector3(-10f, 0f, -2f) - symbol.position, () => (player.position - new Vector3(-10f, 0f, -2f)).magnitude < 1.5f);
		BattleTests.Walk(symbol, Vector3.zero, done);
		// Walk may stop without reaching done, so done is checked here.
		Assert.True(done());
	}

	// the request to find a keepsake: walked into on its floor, the item is picked up and counted
	[Fact]
	public void FindQuestItemPickedUpOnItsFloor()
	{
		TakenOnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl1, GameQuest.eID.eQuest_KeepSake);
		// The pickup is signalled by the message window opening.
		WalkInto(GameQuest.eID.eQuest_KeepSake, () => Message.IsOpen);
		Assert.Equal(1, UserData.Instance.GetItemData().GetItemCount(GameItem.eID.eKeepSake));
	}

	// the kobold warrior's symbol beaten for its first request; the follow-up's symbol (three wins) beaten once: back on
	// the floor the first is gone for good, the follow-up's stands with two wins to go
	[Fact]
	public void QuestSymbolComesBackUntilItsWinsAreDone()
	{
		GameQuest.eID first = GameQuest.eID.eQuest_Symbol_Ene1Type3_1, again = GameQuest.eID.eQuest_Symbol_Ene1Type3_2;
		TakenOnFloor(GameFieldInfo.eFieldID.eField_00_lv1fl5, first, again);
		GameSystem gs = GameSystem.Instance;
		foreach (GameQuest.eID q in new[] { first, again })
		{
			WalkInto(q, () => !gs.IsFieldMode());
			WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Battle, 600);
			BattleTests.Down(gs.GetBattleEnemy());
			BattleTests.ResultToField();
		}
		// Going out to the same floor again rebuilds it, so the symbols show their kept state.
		gs.OutVillage(GameFieldInfo.eFieldID.eField_00_lv1fl5);
		WaitFor(() => gs.GetMode() == GameSystem.eMode.eMode_Field);
		Assert.Null(GameObject.Find(first.ToString()));
		Assert.True(GameObject.Find(again.ToString()).GetComponent<EnemySymbol>().IsAlive());
		QuestData qd = UserData.Instance.GetQuestData();
		// The follow-up is the second entry taken. Three wins less the one done leaves 2.
		Assert.Equal(2, qd.Get(qd.Next(qd.Begin())).m_IParam[1]);
	}

	// the field menu's coin shop, signed in to GREE: the billing answers unpaid, so neither the item nor the repair is given
	[Fact]
	public void CoinShopUnpaidGivesNothing()
	{
		World.StartAt("Village");
		SignIn();
		UserData.Instance.NewGame();
		// The imp is marked met so the field does not start its event.
		UserData.Instance.GetEventData().SetCompleted(GameEventInfo.eID.eTutorialImp, true);	// the imp has been met
		OutOfVillage();
		ItemData it = UserData.Instance.GetItemData();
		GameItem.eID weapon = UserData.Instance.GetPlayerData().GetWeapon();
		// The weapon is worn by 10, so a repair would change the edge the last assert compares.
		it.ConsumeWeaponEdge(weapon, 10);	// worn in the labyrinth
		float edge = it.GetWeaponEdge(weapon);

		OpenMenu();
		World.Player.Frames(30);
		Tap(210, -140);						// its shop (the last tab)
		string ticket = ItemName(GameItem.eID.eImpKankoLimoTicket);
		WaitFor(() => TextAt(ticket) != null);
		Vector2 p = TextAt(ticket).Value;
		// The entry is touched 16 below its name.
		Tap(p.x, p.y - 16);
		Yes();
		CloseMessage();
		Assert.Equal(0, it.GetItemCount(GameItem.eID.eImpKankoLimoTicket));

		Tap(200, 80);						// the repair tab
		string name = ItemName(weapon);
		WaitFor(() => TextAt(name) != null);
		p = TextAt(name).Value;
		Tap(p.x, p.y - 16);
		Yes();
		CloseMessage();
		Assert.Equal(edge, it.GetWeaponEdge(weapon));
	}

	// the shop's enchant tab, signed in to GREE: the device has no photos, so the player is told so and nothing is bought or paid
	[Fact]
	public void EnchantShopWithoutPhotos()
	{
		World.StartAt("Village");
		SignIn();
		PlayerData pd = UserData.Instance.GetPlayerData();
		pd.SetMoney(500);
		Prologue();
		ItemData it = UserData.Instance.GetItemData();
		// This sums the counts over all five enchant arrays; any enchant bought would raise it.
		Func<int> enchants = () => { int n = 0; foreach (ItemData.Enchant[] a in new[] { it.m_EnchantAtk, it.m_EnchantDef, it.m_EnchantAtkFollow, it.m_EnchantAp, it.m_EnchantInvincible }) foreach (ItemData.Enchant e in a) n += e.m_Count; return n; };
		int held = enchants();

		Tap(-60, -140);		// the shop
		CloseMessage();
		Tap(200, -140);		// its enchant tab
		WaitFor(() => Message.IsOpen);
		Assert.Equal(GameMessage.Get(GameMessage.eID.eNoPhoto), World.Player.Message.TrimEnd());
		CloseMessage();
		Assert.Equal(500u, pd.GetMoney());
		Assert.Equal(held, enchants());
		Assert.NotEqual(BBGreeObject.ePayment.eDone, BBGreeObject.Instance.PaymentStatus());
	}

	// the bar, signed in to GREE with two friends: after its tutorial the friends are listed, and a bomb borrowed from the second is held
	[Fact]
	public void BarBorrowsBombFromFriend()
	{
		string friends = Environment.GetEnvironmentVariable("GREE_FRIENDS");
		// The format is id:name, comma separated. The old value is restored in the finally block.
		Environment.SetEnvironmentVariable("GREE_FRIENDS", "20001:Alice,20002:Bob");
		try
		{
			World.StartAt("Village");
			SignIn();
			Prologue();
			BombData bombs = UserData.Instance.GetBombData();
			Assert.False(UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBar));

			Tap(180, -140);		// the bar: its welcome, then its tutorial, told to its end
			WaitFor(() => Message.IsOpen);
			// At most 60 taps, going on while a message is open or the mode is not yet the
			// village.
			for (int i = 0; i < 60 && (Message.IsOpen || GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_Village); i++) Tap(-120, 60);
			Assert.True(UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBar));
			WaitFor(() => BBGreeObject.Instance.GetFriendsTotal() == 2);
			World.Player.Frames(30);	// the friends' pictures and names fade in
			// The second friend's picture is picked, yet the bomb lands in slot eFriend0.
			Tap(0, 8);			// the second friend's picture
			World.Player.Frames(5);
			Assert.Equal("20002", bombs.GetUserID(BombData.eBombSlot.eFriend0));
			Assert.Equal("Bob", bombs.GetUserName(BombData.eBombSlot.eFriend0));

			Tap(0, 80);			// the bar's info: its pages told to the end, then Back leaves the bar
			CloseMessage();
			World.Player.Frames(5);
			Tap(198, 90);
			WaitFor(() => GameObject.Find("/VillageController") == null);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GREE_FRIENDS", friends);
		}
	}
}
