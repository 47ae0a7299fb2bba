// The labyrinth floors (lv1fl1 .. lv4bsrm2, named as GameSystem loads them) and their map scenes (MapLv1fl1 ..,
// loaded additively by UIMap). A floor holds what its scripts look up: the Field with its floor mesh, the
// FieldLight (two field and two battle lights), the FieldCamera, the field effects, the field UI on
// /GameCommon/FieldUI/FieldCtrl (UIStick, UIMap, fog), the player (Scenes.AddPlayer) and one room of field
// objects the player reaches from the start point (0,0,0) facing +z:
//   door across z=6 (opened by the switch tile at x=3 beside it), treasure box at z=12 (opened from z=11),
//   poison area at x=4 and recovery crystal at x=8 on z=11, slip strip x 4.5..6.5 / z 13..20, warp at
//   (5.5, 23) to the next floor's StartPoint, stairs at (-6, 3), enemy symbols wandering in far corners (one
//   for the tutorial's forced encounter), the controls tutorial window.
// Behind the start, what the game's tables place on that floor: in a boss room the boss symbol at z=-16 and the
// touches that start its battle at z=-8 (x 0, -5, -10: normal, hard, super hard); the event touches in a row at
// z=-3 from x=6, 3 apart; the quests' enemy and item symbols in a column at x=-30 from z=10, 8 apart. Each
// touch and quest symbol is named after its event or quest.
using System;
using UnityEngine;
using EV = GameEventInfo.eID;
using FL = GameFieldInfo.eFieldID;

public static partial class Scenes
{
	public const string START_POINT = "StartPoint";

	static void RegisterFieldScenes()
	{
		foreach (GameFieldInfo.eFieldID id in Enum.GetValues(typeof(GameFieldInfo.eFieldID)))
		{
			if (!GameFieldInfo.IsLabyrinth(id)) continue;
			GameFieldInfo.eFieldID floor = id;
			Host.AddScene(GameSystem.GetFieldSceneName(floor), () => Floor(floor));
			string map = MapData.GetSceneName(floor);
			if (map != string.Empty && !Host.HasScene(map)) Host.AddScene(map, () => FloorMap(map));
		}
	}

	static void Floor(GameFieldInfo.eFieldID id)
	{
		string name = GameSystem.GetFieldSceneName(id);
		GameFieldInfo.eFieldID nextId = id < GameFieldInfo.eFieldID.eLastFieldID ? id + 1 : GameFieldInfo.eFieldID.eField_00_lv1fl1;
		string next = GameSystem.GetFieldSceneName(nextId);

		// field model, lights, camera, effects
		GameObject field = Make(name);
		GameObject floor = Make(name + "/floor", typeof(MeshRenderer));
		floor.tag = "FieldFloor";
		field.AddComponent<Field>();
		foreach (string light in new[] { "light0", "light1", "battle_light0", "battle_light1" }) Make("FieldLight/" + light, typeof(Light));
		Make("FieldLight", typeof(FieldLight)).GetComponent<FieldLight>().m_MatColorForUnlight = Color.white;
		Make("FieldCamera", typeof(Camera), typeof(FieldCamera));
		Make("WarpEffect/mesh", typeof(MeshRenderer));
		Make("WarpEffect", typeof(WarpEffect));
		Make("RecoveryEffect", typeof(ParticleEmitter), typeof(RecoveryEffect));
		Make("EnemyExplosionEffect/particle", typeof(ParticleEmitter));
		Make("EnemyExplosionEffect", typeof(EnemyExplosionEffect));
		Make(START_POINT);

		// field UI
		Common();
		Make("/GameCommon/FieldUI/FieldCtrl", typeof(UIStick), typeof(UIMap));
		Make("/GameCommon/FieldUI/Fog", typeof(UIFog));
		Make("/GameCommon/FieldUI/HowToControl", typeof(HowToControl));
		AddBattleUI();
		AddPlayer(Vector3.zero);

		// door and its switch
		GameObject door = Touch("Door", new Vector3(0f, 0f, 6f), new Vector3(4f, 0.2f, 2f));
		Solid("Door/upper", new Vector3(0f, 4f, 0f), new Vector3(4f, 2f, 0.4f)).tag = "DoorUpperSide";
		Solid("Door/under", new Vector3(0f, 1.5f, 0f), new Vector3(4f, 3f, 0.4f)).tag = "DoorUnderSide";
		Sound("Door/SE", 0.5f);
		door.AddComponent<Door>().m_SwitchObjectName = "Switch";
		Touch("Switch", new Vector3(3f, 0f, 4.5f), new Vector3(2f, 0.2f, 3f));
		Sound("Switch/SE", 0.3f);
		Make("Switch", typeof(Switch_Tile));

		// treasure box facing the player
		GameObject box = Touch("TreasureBox", new Vector3(0f, 0f, 12f), new Vector3(3f, 0.2f, 3f));
		box.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		Solid("TreasureBox/body", new Vector3(0f, 0.4f, 0f), new Vector3(1.2f, 0.8f, 0.8f)).AddComponent<MeshRenderer>();
		Make("TreasureBox/Lid", typeof(MeshRenderer)).transform.localPosition = new Vector3(0f, 0.8f, 0.4f);
		Sound("TreasureBox/SE", 0.5f);
		box.AddComponent<TreasureBox>().m_Item = GameItem.eID.ePortionS;

		// poison, recovery, slip, warp, stairs
		Touch("PoisonArea", new Vector3(4f, 0f, 11f), new Vector3(2f, 0.2f, 2f)).AddComponent<PoisonArea>();
		Make("PoisonArea/mesh", typeof(MeshRenderer));
		GameObject recovery = Make("Recovery");
		recovery.tag = "Recovery";
		recovery.transform.position = new Vector3(8f, 0f, 11f);
		CapsuleCollider crystal = recovery.AddComponent<CapsuleCollider>();
		crystal.center = new Vector3(0f, 1f, 0f);
		Make("Recovery/pedestal", typeof(MeshRenderer));
		Make("Recovery/Heal_01", typeof(MeshRenderer)).transform.localPosition = new Vector3(0f, 1.2f, 0f);
		Make("Recovery/CrystalAura", typeof(MeshRenderer)).GetComponent<MeshRenderer>().material = new Material((Shader)null);
		recovery.AddComponent<Recovery>();
		Touch("SlipArea", new Vector3(5.5f, 0f, 16.5f), new Vector3(2f, 0.2f, 7f)).AddComponent<SlipArea>();
		Make("SlipArea/mesh", typeof(MeshRenderer));
		Warp warp = Touch("Warp", new Vector3(5.5f, 0f, 23f), new Vector3(2f, 0.2f, 2f)).AddComponent<Warp>();
		warp.m_NextSceneName = next;
		warp.m_NextStartPointName = START_POINT;
		SceneChanger stairs = Touch("Stairs", new Vector3(-6f, 0f, 3f), new Vector3(2f, 0.2f, 2f)).AddComponent<SceneChanger>();
		stairs.m_NextSceneName = next;
		stairs.m_NextStartPointName = START_POINT;
		stairs.m_MsgID = GameMessage.eID.eStairDownOrExit;

		// enemy symbols wandering in their areas, far from the room
		for (int i = 0; i < 2; i++) EnemySym("EnemySymbol" + i, new Vector3(-30f + i * 8f, 0f, -30f), GameEnemyInfo.eEnemyID.eEnemy1 + i);
		// the tutorial's forced encounter (EventManager starts its battle)
		EnemySym("EnemySymbolForce", new Vector3(30f, 0f, -30f), GameEnemyInfo.eEnemyID.eEnemy1).m_PopType = EnemySymbol.ePopType.eEventForceBattleOnce;

		// a boss room: its boss, and the touch of the tower being played that leads the player before it, runs the
		// event, starts the battle
		foreach (var room in BOSS_ROOMS)
		{
			if (room.floor != id) continue;
			EnemySymbol boss = EnemySym("BossSymbol", new Vector3(0f, 0f, -16f), room.boss, room.type);
			boss.m_Type = EnemySymbol.eType.eBoss;
			EV ev = room.events[(int)GameSystem.Instance.GetDifficulty()];
			BossBattleEventTouch touch = Touch(ev.ToString(), new Vector3(0f, 0f, -8f), new Vector3(2f, 0.2f, 2f)).AddComponent<BossBattleEventTouch>();
			touch.m_EvID = ev;
			touch.m_BossSymbol = boss;
		}
		// the events started by a touch
		foreach (var touches in EVENT_TOUCHES)
			if (touches.floor == id)
				for (int i = 0; i < touches.events.Length; i++)
					Touch(touches.events[i].ToString(), new Vector3(6f + 3f * i, 0f, -3f), new Vector3(2f, 0.2f, 2f)).AddComponent<EventTouch>().m_EvID = touches.events[i];
		// the quests' own symbols (GameQuest): an enemy to beat on its floors, an item to find on its floor
		int n = 0;
		for (int q = 0; q < GameQuest.QUEST_MAX; q++)
		{
			GameQuest.QuestInfo quest = GameQuest.GetQuestInfo((GameQuest.eID)q);
			GameQuest.QuestInfo_BeatEnemy beat = quest as GameQuest.QuestInfo_BeatEnemy;
			GameQuest.QuestInfo_GetItem find = quest as GameQuest.QuestInfo_GetItem;
			Vector3 at = new Vector3(-30f, 0f, 10f + 8f * n);
			if (beat != null && beat.m_bQuestSymbol && beat.m_MinFldID <= id && id <= beat.m_MaxFldID)
				EnemySym(quest.m_ID.ToString(), at, beat.m_EnemyID, beat.m_EnemyMdlID, quest.m_ID).m_Type = EnemySymbol.eType.eQuest;
			else if (find != null && find.m_FldID == id)
				ItemSym(quest.m_ID.ToString(), at, find.m_Item, quest.m_ID);
			else continue;
			n++;
		}
	}

	// the boss rooms: GameEnemyInfo's bosses (no table names a room's: Boss1 and Boss2 in turn, rising in type, Boss3 for
	// the final bout) and the events before each battle (GameEventInfo: normal, hard, super hard)
	static readonly (FL floor, GameEnemyInfo.eEnemyID boss, GameEnemyInfo.eEneMdlType type, EV[] events)[] BOSS_ROOMS = {
		(FL.eField_00_lv1bsrm0, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType1, new[] { EV.eLevel1BossBattle, EV.eHardLv1Boss, EV.eSuperHardLv1Boss }),
		(FL.eField_00_lv2bsrm0, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType1, new[] { EV.eLevel2BossBattle, EV.eHardLv2Boss, EV.eSuperHardLv2Boss }),
		(FL.eField_00_lv3bsrm0, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType2, new[] { EV.eLevel3BossBattle, EV.eHardLv3Boss, EV.eSuperHardLv3Boss }),
		(FL.eField_00_lv4bsrm0, GameEnemyInfo.eEnemyID.eBoss2, GameEnemyInfo.eEneMdlType.eType2, new[] { EV.eBootLv4Boss1Ev, EV.eHardBootLv4Boss1, EV.eSuperHardBootLv4Boss1 }),
		(FL.eField_00_lv4bsrm1, GameEnemyInfo.eEnemyID.eBoss1, GameEnemyInfo.eEneMdlType.eType3, new[] { EV.eBootLv4Boss2Ev, EV.eHardBootLv4Boss2, EV.eSuperHardBootLv4Boss2 }),
		(FL.eField_00_lv4bsrm2, GameEnemyInfo.eEnemyID.eBoss3, GameEnemyInfo.eEneMdlType.eType1, new[] { EV.eBootLv4Boss3Ev, EV.eHardBootLv4Boss3, EV.eSuperHardBootLv4Boss3 }),
	};

	// the other events of GameEventInfo started by a touch on the field (eFieldTouch; not those a chain starts or the
	// scripts start themselves), on the floor of the EventFieldInfo they follow, else the one their name gives; the
	// field tutorials and the imp's sales (named by neither) on the first floor
	static readonly (FL floor, EV[] events)[] EVENT_TOUCHES = {
		(FL.eField_00_lv1fl1, new[] { EV.eTutorialField, EV.eTutorialImp, EV.eTutorialStatus, EV.eTutorialEncount, EV.eTutorialForceEncount,
			EV.eImpSalesInSolientesTower, EV.eImpSalesInSolientesTowerHard, EV.eImpSalesInSolientesTowerSuperHard }),
		(FL.eField_00_lv1fl2, new[] { EV.eReviewLv1Fl2 }),
		(FL.eField_00_lv1fl4, new[] { EV.eAchieveLv1Fl4 }),
		(FL.eField_00_lv1bsrm0, new[] { EV.eLevel1ReturnToVillage }),
		(FL.eField_00_lv2bsrm0, new[] { EV.eLevel2ReturnToVillage }),
		(FL.eField_00_lv3bsrm0, new[] { EV.eLevel3ReturnToVillage }),
		(FL.eField_00_lv4bsrm2, new[] { EV.eControlSymtem, EV.eFinalAnswerInSolyentTower }),
	};

	// a field object's touch area: a trigger on the FieldTouch layer that PlayerAct finds under its feet
	static GameObject Touch(string path, Vector3 position, Vector3 size)
	{
		GameObject go = Make(path);
		go.transform.position = position;
		go.layer = (int)GameLayer.eLayerID.eLayer_FieldTouch;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return go;
	}

	// a solid box (a unit cube scaled to size) at a local position
	static GameObject Solid(string path, Vector3 localPosition, Vector3 size)
	{
		GameObject go = Make(path);
		go.transform.localPosition = localPosition;
		go.transform.localScale = size;
		go.AddComponent<BoxCollider>();
		return go;
	}

	static EnemySymbol EnemySym(string name, Vector3 position, GameEnemyInfo.eEnemyID enemy,
		GameEnemyInfo.eEneMdlType type = GameEnemyInfo.eEneMdlType.eType1, GameQuest.eID quest = GameQuest.eID.eInvalid)
	{
		GameObject go = Make(name);
		go.tag = "EnemySymbol";
		go.layer = (int)GameLayer.eLayerID.eLayer_EnemySymbol;
		go.transform.position = position;
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<SphereCollider>();
		BoxCollider area = go.AddComponent<BoxCollider>();
		area.size = new Vector3(6f, 1f, 6f);
		area.isTrigger = true;
		AuraAndCore(go.transform);
		EnemySymbol sym = go.AddComponent<EnemySymbol>();
		for (int i = 0; i < sym.m_InfoArray.Length; i++)
		{
			GameEnemyInfo.EnemyDescriptor desc = (GameEnemyInfo.EnemyDescriptor)Activator.CreateInstance(typeof(GameEnemyInfo.EnemyDescriptor), true);
			desc.m_EneID = enemy;
			desc.m_EneMdlType = type;
			sym.m_InfoArray[i] = new EnemySymbol.Info { m_EneDesc = desc, m_GameQuestID = quest };
		}
		return sym;
	}

	// a quest's item on the floor: the two rolls its script turns
	static void ItemSym(string name, Vector3 position, GameItem.eID item, GameQuest.eID quest)
	{
		GameObject go = Make(name);
		go.tag = "ItemSymbol";
		go.transform.position = position;
		go.AddComponent<SphereCollider>();
		Make(name + "/itemLRoll", typeof(MeshRenderer));
		Make(name + "/itemRRoll", typeof(MeshRenderer));
		ItemSymbol sym = go.AddComponent<ItemSymbol>();
		sym.m_ItemID = item;
		sym.m_GameQuestID = quest;
	}

	// an enemy symbol's look (also boss 3's energy ball): the aura (its material named as the scripts look for it) and the core
	static void AuraAndCore(Transform parent)
	{
		Child(parent, "Aura").AddComponent<MeshRenderer>().material = new Material((Shader)null) { name = "EneSymAuraMat" };
		Child(parent, "Core").AddComponent<MeshRenderer>();
	}

	// a floor's map (additive): its texture in a SpriteManager that UIMapLoad hands to UIMap
	static void FloorMap(string name)
	{
		AddSpriteManager(Make(name), 128, 128);
		Make(name, typeof(UIMapLoad));
	}
}
