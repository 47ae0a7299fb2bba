/// <summary>
/// Defines the game's scripted events as a static table of descriptor objects and looks up an
/// event's descriptor by its ID. Each descriptor records its own ID, the ID of an event it depends
/// on, a situation, and a start and end message ID. Subclasses add a field, quest, scene name or
/// chain data, and they set m_InfoType so callers can tell them apart. eID values fall in two
/// numbered blocks, tutorial from 0 and main scenario from 1000, and GetIDtoEventInfoIdx folds both
/// into one index range 0..80. Get(eID) combines that mapping with the array read in Get(int) and
/// returns null for IDs with no descriptor, so the table's order must mirror the eID order.
/// </summary>
public static class GameEventInfo
{
	public class EventInfo
	{
		/// <summary>
		/// Tag assigned by every constructor that takes arguments. It is the only thing that
		/// separates EventChoiceAndSceneChangeInfo from its base EventSceneChangeInfo. It also
		/// separates the five-field types (base, choice review, how-to-control, force encounter),
		/// which otherwise hold identical data.
		/// </summary>
		public GameEventInfo.eEventInfoType m_InfoType;

		/// <summary>
		/// ID this descriptor stands for. Get(eID) finds entries by array position and does not
		/// read this field, so it has to agree with the position GetIDtoEventInfoIdx computes for
		/// it.
		/// </summary>
		public GameEventInfo.eID m_ThisEvID;

		/// <summary>
		/// Another event's eID, or eInvalid when the entry names none. In the table it links
		/// entries into sequences: eAcceptMission names eAchieveLv1Fl4 and eBorhterCrisys names
		/// eBootLv4Boss1Ev. Such a value can be resolved with Get(eID).
		/// </summary>
		public GameEventInfo.eID m_BootCondition;

		/// <summary>
		/// Situation the event is tied to; the two epilog entries in the table use
		/// eSituationType.eInvalid here.
		/// </summary>
		public GameEventInfo.eSituationType m_SitueType;

		/// <summary>
		/// Message ID paired with m_End. Many table entries pass the same ID for both, for example
		/// eMsgTutorialVillage for eTutorialVillage.
		/// </summary>
		public GameMessage.eID m_Start;

		/// <summary>
		/// Set to eInvalid, together with m_Start, by the chain descriptor's constructor, which
		/// takes no message parameters.
		/// </summary>
		public GameMessage.eID m_End;

		/// <summary>
		/// Leaves every field at its default. m_InfoType becomes 0, which is eBase rather than
		/// eInvalid, and the eID fields become 0, which is eTutorialVillage. Every subclass
		/// constructor runs this implicitly before assigning the fields itself.
		/// </summary>
		public EventInfo()
		{
		}

		/// <summary>
		/// Builds a plain descriptor tagged eBase. The subclasses repeat these five assignments
		/// instead of chaining to this constructor, so a new shared field has to be assigned in
		/// each of them.
		/// </summary>
		public EventInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eBase;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Descriptor tagged eQuest that adds a GameQuest.eID to the five shared fields.
	/// </summary>
	public class EventQuestInfo : GameEventInfo.EventInfo
	{
		public GameQuest.eID m_QuestID;

		public EventQuestInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end, GameQuest.eID questID)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eQuest;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_Start = start;
			this.m_End = end;
			this.m_QuestID = questID;
		}
	}

	/// <summary>
	/// Descriptor tagged eField that adds a field ID. In the table, every instance of this type
	/// uses eBattleEnd except eFinalBout, which uses eBattleStart.
	/// </summary>
	public class EventFieldInfo : GameEventInfo.EventInfo
	{
		/// <summary>
		/// Several entries share one field. eLevel1BossBattleEnd, eHardLv1BossEnd and
		/// eSuperHardLv1BossEnd all use eField_00_lv1bsrm0, and eFinalBout and eFinalBoutEnd both
		/// use eField_00_lv4bsrm2.
		/// </summary>
		public GameFieldInfo.eFieldID m_FieldId;

		/// <summary>
		/// Private, so code outside EventFieldInfo can build one only through the six-argument
		/// constructor.
		/// </summary>
		private EventFieldInfo()
		{
		}

		public EventFieldInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end, GameFieldInfo.eFieldID field)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eField;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_FieldId = field;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Descriptor tagged eSceneChange that carries a scene name. Its table instances all use
	/// "Village".
	/// </summary>
	public class EventSceneChangeInfo : GameEventInfo.EventInfo
	{
		/// <summary>
		/// Also inherited by EventChoiceAndSceneChangeInfo, whose single table entry uses "Ending".
		/// </summary>
		public string m_SceneName;

		/// <summary>
		/// EventChoiceAndSceneChangeInfo's constructor chains to this implicitly. Used alone, it
		/// leaves m_SceneName null and m_InfoType at eBase.
		/// </summary>
		public EventSceneChangeInfo()
		{
		}

		public EventSceneChangeInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end, string scene_name)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eSceneChange;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_SceneName = scene_name;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Holds the same data as its base and differs only in its eChoiceAndSceneChange tag. Because
	/// it derives from EventSceneChangeInfo, an is or as test against that base also matches it, so
	/// code that must separate the two has to read m_InfoType.
	/// </summary>
	public class EventChoiceAndSceneChangeInfo : GameEventInfo.EventSceneChangeInfo
	{
		public EventChoiceAndSceneChangeInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end, string scene_name)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eChoiceAndSceneChange;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_SceneName = scene_name;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Descriptor tagged eChainWithRevertCondition that points at another event and at a revert
	/// condition instead of carrying messages. In the table, each instance names the entry right
	/// after it as its chain target, and that target names this entry as its boot condition. For
	/// example, eBootLv4Boss1Ev chains to eBorhterCrisys, whose m_BootCondition is eBootLv4Boss1Ev.
	/// </summary>
	public class EventChainInfoWithRevetCondition : GameEventInfo.EventInfo
	{
		/// <summary>
		/// Event this entry leads to; in the table it is always the next array entry.
		/// </summary>
		public GameEventInfo.eID m_ChainEvID;

		/// <summary>
		/// Event ID paired with m_SitueToRevert. The table uses eFinalBoutEnd for the three normal
		/// chains, eHardLv4Boss3End for the three hard ones and eSuperHardLv4Boss3End for the three
		/// super-hard ones.
		/// </summary>
		public GameEventInfo.eID m_RevertCondID;

		/// <summary>
		/// Every table entry of this type sets this to eVillage.
		/// </summary>
		public GameEventInfo.eSituationType m_SitueToRevert;

		public EventChainInfoWithRevetCondition(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameEventInfo.eID chainID, GameEventInfo.eID revertCondID, GameEventInfo.eSituationType situeTypeToRevert)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eChainWithRevertCondition;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_ChainEvID = chainID;
			this.m_Start = GameMessage.eID.eInvalid;
			this.m_End = GameMessage.eID.eInvalid;
			this.m_RevertCondID = revertCondID;
			this.m_SitueToRevert = situeTypeToRevert;
		}
	}

	/// <summary>
	/// Five-field descriptor tagged eChoiceReview. Its one table instance, eReviewLv1Fl2, uses
	/// eMsgImpNoPurchaseEnd for both messages.
	/// </summary>
	public class EventChoiceReviewInfo : GameEventInfo.EventInfo
	{
		public EventChoiceReviewInfo(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eChoiceReview;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Five-field descriptor tagged eHowToControl. Its one table instance is eTutorialField, which
	/// has no boot condition and which eTutorialImp names as its own boot condition.
	/// </summary>
	public class EventHowToControl : GameEventInfo.EventInfo
	{
		public EventHowToControl(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eHowToControl;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// Five-field descriptor tagged eForceEncount. Its one table instance, eTutorialForceEncount,
	/// reuses eMsgTutorialEncount, the same message eTutorialEncount uses.
	/// </summary>
	public class EventForceEncount : GameEventInfo.EventInfo
	{
		public EventForceEncount(GameEventInfo.eID thisEvID, GameEventInfo.eID bootCondID, GameEventInfo.eSituationType situeType, GameMessage.eID start, GameMessage.eID end)
		{
			this.m_InfoType = GameEventInfo.eEventInfoType.eForceEncount;
			this.m_ThisEvID = thisEvID;
			this.m_BootCondition = bootCondID;
			this.m_SitueType = situeType;
			this.m_Start = start;
			this.m_End = end;
		}
	}

	/// <summary>
	/// One value per descriptor class, plus eInvalid and eMax; eBase is 0.
	/// </summary>
	public enum eEventInfoType
	{
		eInvalid = -1,
		eBase,
		eField,
		eQuest,
		eSceneChange,
		eChoiceAndSceneChange,
		eChainWithRevertCondition,
		eChoiceReview,
		eHowToControl,
		eForceEncount,
		eMax
	}

	/// <summary>
	/// The numeric values encode table position. 0..21 are tutorial entries and 1000..1058 are main
	/// scenario entries, each in the same order as m_EventInfoArray. Inserting or reordering names
	/// shifts indices, so the table and the NUMBER_OF_ constants must change together.
	/// </summary>
	public enum eID
	{
		eInvalid = -1,
		eTutorialVillage,
		eTutorialField,
		eTutorialImp,
		eTutorialBattle,
		eImpSalesInSolientesTower,
		eImpSalesInSolientesTowerHard,
		eImpSalesInSolientesTowerSuperHard,
		eTutorialStatus,
		eTutorialEncount,
		eTutorialLifeSupplyer,
		eTutorialWeaponForce,
		eReviewLv1Fl2,
		eTutorialStatusPoison,
		eTutorialStatusBlind,
		eTutorialStatusConfusion,
		eTutorialStatusIdaten,
		eTutorialStatusCantUseItem,
		eTutorialBattleDefence,
		eTutorialBattleSpark,
		eTutorialBattleWF,
		eTutorialForceEncount,
		eTutorialBar,
		/// <summary>
		/// Value 22, one past the last tutorial entry, and it has no descriptor.
		/// GetIDtoEventInfoIdx returns -1 for it, because it reaches the second branch and 22 -
		/// 1000 + 22 = -956.
		/// </summary>
		eTutorialEnd,
		/// <summary>
		/// The explicit 1000 restarts numbering at FIX_START_MAIN_SCENARIO, leaving 23..999
		/// unnamed.
		/// </summary>
		eProlog = 1000,
		eAchieveLv1Fl4,
		eAcceptMission,
		eLevel1BossBattle,
		eLevel1BossBattleEnd,
		eLevel1ReturnToVillage,
		eEnergySpot,
		eLevel2BossBattle,
		eLevel2BossBattleEnd,
		eLevel2ReturnToVillage,
		eSealOfTower,
		eLevel3BossBattle,
		eLevel3BossBattleEnd,
		eLevel3ReturnToVillage,
		eArmyPurpose,
		eBootLv4Boss1Ev,
		eBorhterCrisys,
		eDescendant,
		eBootLv4Boss2Ev,
		eSoryentes,
		ePowerOfSoryentes,
		eBootLv4Boss3Ev,
		eNeroAppear,
		eFinalBout,
		eFinalBoutEnd,
		eControlSymtem,
		eFinalAnswerInSolyentTower,
		eEpilog_Halt,
		eEpilog_Work,
		eHardLv1Boss,
		eHardLv1BossEnd,
		eHardLv2Boss,
		eHardLv2BossEnd,
		eHardLv3Boss,
		eHardLv3BossEnd,
		eHardBootLv4Boss1,
		eHardLv4Boss1,
		eHardLv4Boss1End,
		eHardBootLv4Boss2,
		eHardLv4Boss2,
		eHardLv4Boss2End,
		eHardBootLv4Boss3,
		eHardLv4Boss3,
		eHardLv4Boss3End,
		eSuperHardLv1Boss,
		eSuperHardLv1BossEnd,
		eSuperHardLv2Boss,
		eSuperHardLv2BossEnd,
		eSuperHardLv3Boss,
		eSuperHardLv3BossEnd,
		eSuperHardBootLv4Boss1,
		eSuperHardLv4Boss1,
		eSuperHardLv4Boss1End,
		eSuperHardBootLv4Boss2,
		eSuperHardLv4Boss2,
		eSuperHardLv4Boss2End,
		eSuperHardBootLv4Boss3,
		eSuperHardLv4Boss3,
		eSuperHardLv4Boss3End,
		/// <summary>
		/// Value 1059, which equals FIX_START_MAIN_SCENARIO + NUMBER_OF_MAINSCENARIO. It therefore
		/// passes neither branch in GetIDtoEventInfoIdx and has no descriptor.
		/// </summary>
		eMainScenarioEnd,
		e_Max
	}

	/// <summary>
	/// Stored in m_SitueType and, for chain descriptors, in m_SitueToRevert.
	/// </summary>
	public enum eSituationType
	{
		eInvalid = -1,
		eVillage,
		eField,
		eBattleStart,
		eBattleEnd,
		eFieldTouch,
		eMax
	}

	/// <summary>
	/// Lowest eID value in the tutorial block.
	/// </summary>
	public const int FIX_START_TUTRIAL = 0;

	/// <summary>
	/// Lowest eID value in the main scenario block, equal to eProlog.
	/// </summary>
	public const int FIX_START_MAIN_SCENARIO = 1000;

	/// <summary>
	/// Array index of the first tutorial descriptor.
	/// </summary>
	public const int OFFS_IDX_TO_TUTORIAL = 0;

	/// <summary>
	/// Count of tutorial descriptors, eTutorialVillage through eTutorialBar; eTutorialEnd is not
	/// counted.
	/// </summary>
	public const int NUMBER_OF_TUTORIAL = 22;

	/// <summary>
	/// Index of the first main scenario descriptor. It equals OFFS_IDX_TO_TUTORIAL +
	/// NUMBER_OF_TUTORIAL, so the two blocks sit back to back in the array.
	/// </summary>
	public const int OFFS_IDX_TO_MAINSCENARIO = 22;

	/// <summary>
	/// Count of main scenario descriptors, eProlog (1000) through eSuperHardLv4Boss3End (1058).
	/// </summary>
	public const int NUMBER_OF_MAINSCENARIO = 59;

	/// <summary>
	/// NUMBER_OF_TUTORIAL + NUMBER_OF_MAINSCENARIO, which matches the length of m_EventInfoArray.
	/// </summary>
	public const int NUMBER_OF_ALL_EVENT = 81;

	/// <summary>
	/// Position n must hold the entry whose m_ThisEvID maps to n: the first 22 follow eID 0..21 and
	/// the next 59 follow 1000..1058. For example, eProlog sits at index 22 and
	/// eSuperHardLv4Boss3End at 80. Adding an event means adding its eID, placing its entry at the
	/// matching position and updating the counts.
	/// </summary>
	private static GameEventInfo.EventInfo[] m_EventInfoArray = new GameEventInfo.EventInfo[]
	{
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialVillage, GameEventInfo.eID.eProlog, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgTutorialVillage, GameMessage.eID.eMsgTutorialVillage),
		new GameEventInfo.EventHowToControl(GameEventInfo.eID.eTutorialField, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialField0, GameMessage.eID.eMsgTutorialField0),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialImp, GameEventInfo.eID.eTutorialField, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialImp0, GameMessage.eID.eMsgTutorialImp4),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialBattle, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eBattleStart, GameMessage.eID.eMsgTutorialBattle0_Event, GameMessage.eID.eMsgTutorialBattle0_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eImpSalesInSolientesTower, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgImpSalesInSolientes0, GameMessage.eID.eMsgImpSalesInSolientes4),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eImpSalesInSolientesTowerHard, GameEventInfo.eID.eFinalBoutEnd, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgImpSalesInSolientesHard0, GameMessage.eID.eMsgImpSalesInSolientesHard4),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eImpSalesInSolientesTowerSuperHard, GameEventInfo.eID.eHardLv4Boss3End, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgImpSalesInSolientesSuperHard0, GameMessage.eID.eMsgImpSalesInSolientesSuperHard4),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatus, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatus0, GameMessage.eID.eMsgTutorialStatus3),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialEncount, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialEncount, GameMessage.eID.eMsgTutorialEncount),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialLifeSupplyer, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialSupplyer0_Event, GameMessage.eID.eMsgTutorialSupplyer1_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialWeaponForce, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialWeaponForce_Event, GameMessage.eID.eMsgTutorialWeaponForce_Event),
		new GameEventInfo.EventChoiceReviewInfo(GameEventInfo.eID.eReviewLv1Fl2, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgImpNoPurchaseEnd, GameMessage.eID.eMsgImpNoPurchaseEnd),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatusPoison, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatusPoison_Event, GameMessage.eID.eMsgTutorialStatusPoison_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatusBlind, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatusBlind_Event, GameMessage.eID.eMsgTutorialStatusBlind_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatusConfusion, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatusConfusion_Event, GameMessage.eID.eMsgTutorialStatusConfusion_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatusIdaten, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatusIdaten_Event, GameMessage.eID.eMsgTutorialStatusIdaten_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialStatusCantUseItem, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialStatusCantUseItem_Event, GameMessage.eID.eMsgTutorialStatusCantUseItem_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialBattleDefence, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialBattle1_Event, GameMessage.eID.eMsgTutorialBattle1_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialBattleSpark, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialBattle2_Event, GameMessage.eID.eMsgTutorialBattle2_Event),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialBattleWF, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialBattle3_Event, GameMessage.eID.eMsgTutorialBattle3_Event),
		new GameEventInfo.EventForceEncount(GameEventInfo.eID.eTutorialForceEncount, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgTutorialEncount, GameMessage.eID.eMsgTutorialEncount),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eTutorialBar, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eBarInfo, GameMessage.eID.eBarInfo2),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eProlog, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgScenarioProlog0, GameMessage.eID.eMsgScenarioProlog3),
		new GameEventInfo.EventSceneChangeInfo(GameEventInfo.eID.eAchieveLv1Fl4, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLv1Fl4ReturnToViallge0, GameMessage.eID.eMsgScenarioLv1Fl4ReturnToViallge1, "Village"),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eAcceptMission, GameEventInfo.eID.eAchieveLv1Fl4, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgScenarioAcceptMission0, GameMessage.eID.eMsgScenarioAcceptMission4),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eLevel1BossBattle, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLevel1BossBattle0, GameMessage.eID.eMsgScenarioLevel1BossBattle2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eLevel1BossBattleEnd, GameEventInfo.eID.eLevel1BossBattle, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioLevel1BossBattleEnd0, GameMessage.eID.eMsgScenarioLevel1BossBattleEnd1, GameFieldInfo.eFieldID.eField_00_lv1bsrm0),
		new GameEventInfo.EventSceneChangeInfo(GameEventInfo.eID.eLevel1ReturnToVillage, GameEventInfo.eID.eLevel1BossBattleEnd, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLevel1ReturnToVillage0, GameMessage.eID.eMsgScenarioLevel1ReturnToVillage1, "Village"),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eEnergySpot, GameEventInfo.eID.eLevel1ReturnToVillage, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgScenarioEnergySpot0, GameMessage.eID.eMsgScenarioEnergySpot2),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eLevel2BossBattle, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLevel2BossBattle0, GameMessage.eID.eMsgScenarioLevel2BossBattle2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eLevel2BossBattleEnd, GameEventInfo.eID.eLevel2BossBattle, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioLevel2BossBattleEnd0, GameMessage.eID.eMsgScenarioLevel2BossBattleEnd2, GameFieldInfo.eFieldID.eField_00_lv2bsrm0),
		new GameEventInfo.EventSceneChangeInfo(GameEventInfo.eID.eLevel2ReturnToVillage, GameEventInfo.eID.eLevel2BossBattleEnd, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLv2ReturnToViallge0, GameMessage.eID.eMsgScenarioLv2ReturnToViallge0, "Village"),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSealOfTower, GameEventInfo.eID.eLevel2ReturnToVillage, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgScenarioSealOfTower0, GameMessage.eID.eMsgScenarioSealOfTower3),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eLevel3BossBattle, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioLevel3BossBattle0, GameMessage.eID.eMsgScenarioLevel3BossBattle2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eLevel3BossBattleEnd, GameEventInfo.eID.eLevel3BossBattle, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioLevel3BossBattleEnd0, GameMessage.eID.eMsgScenarioLevel3BossBattleEnd1, GameFieldInfo.eFieldID.eField_00_lv3bsrm0),
		new GameEventInfo.EventSceneChangeInfo(GameEventInfo.eID.eLevel3ReturnToVillage, GameEventInfo.eID.eLevel3BossBattleEnd, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgLevel3ReturnToVillage0, GameMessage.eID.eMsgLevel3ReturnToVillage2, "Village"),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eArmyPurpose, GameEventInfo.eID.eLevel3ReturnToVillage, GameEventInfo.eSituationType.eVillage, GameMessage.eID.eMsgScenarioArmyPurpose0, GameMessage.eID.eMsgScenarioArmyPurpose3),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eBootLv4Boss1Ev, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eBorhterCrisys, GameEventInfo.eID.eFinalBoutEnd, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eBorhterCrisys, GameEventInfo.eID.eBootLv4Boss1Ev, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioBorhterCrisys0, GameMessage.eID.eMsgScenarioBorhterCrisys1),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eDescendant, GameEventInfo.eID.eBorhterCrisys, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioDescendant0, GameMessage.eID.eMsgScenarioDescendant5, GameFieldInfo.eFieldID.eField_00_lv4bsrm0),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eBootLv4Boss2Ev, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eSoryentes, GameEventInfo.eID.eFinalBoutEnd, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSoryentes, GameEventInfo.eID.eBootLv4Boss2Ev, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSoryentes0, GameMessage.eID.eMsgScenarioSoryentes5),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.ePowerOfSoryentes, GameEventInfo.eID.eSoryentes, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioPowerOfSoryentes0, GameMessage.eID.eMsgScenarioPowerOfSoryentes2, GameFieldInfo.eFieldID.eField_00_lv4bsrm1),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eBootLv4Boss3Ev, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eNeroAppear, GameEventInfo.eID.eFinalBoutEnd, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eNeroAppear, GameEventInfo.eID.eBootLv4Boss3Ev, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioNeroAppar0, GameMessage.eID.eMsgScenarioNeroAppar1),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eFinalBout, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eBattleStart, GameMessage.eID.eMsgScenarioFinalBout0, GameMessage.eID.eMsgScenarioFinalBout4, GameFieldInfo.eFieldID.eField_00_lv4bsrm2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eFinalBoutEnd, GameEventInfo.eID.eFinalBout, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioFinalBoutEnd0, GameMessage.eID.eMsgScenarioFinalBoutEnd4, GameFieldInfo.eFieldID.eField_00_lv4bsrm2),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eControlSymtem, GameEventInfo.eID.eFinalBout, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioControlSymtem0, GameMessage.eID.eMsgScenarioControlSymtem6),
		new GameEventInfo.EventChoiceAndSceneChangeInfo(GameEventInfo.eID.eFinalAnswerInSolyentTower, GameEventInfo.eID.eControlSymtem, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioFinalAnswerInSolyentTower, GameMessage.eID.eMsgScenarioFinalAnswerInSolyentTower, "Ending"),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eEpilog_Halt, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eInvalid, GameMessage.eID.eMsgScenarioEpilog_Halt0, GameMessage.eID.eMsgScenarioEpilog_Halt7),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eEpilog_Work, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eInvalid, GameMessage.eID.eMsgScenarioEpilog_Work0, GameMessage.eID.eMsgScenarioEpilog_Work7),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv1Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv1Boss, GameMessage.eID.eMsgScenarioHardLv1Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv1BossEnd, GameEventInfo.eID.eHardLv1Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv1BossEnd, GameMessage.eID.eMsgScenarioHardLv1BossEnd, GameFieldInfo.eFieldID.eField_00_lv1bsrm0),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv2Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv2Boss, GameMessage.eID.eMsgScenarioHardLv2Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv2BossEnd, GameEventInfo.eID.eHardLv2Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv2BossEnd, GameMessage.eID.eMsgScenarioHardLv2BossEnd, GameFieldInfo.eFieldID.eField_00_lv2bsrm0),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv3Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv3Boss, GameMessage.eID.eMsgScenarioHardLv3Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv3BossEnd, GameEventInfo.eID.eHardLv3Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv3BossEnd, GameMessage.eID.eMsgScenarioHardLv3BossEnd, GameFieldInfo.eFieldID.eField_00_lv3bsrm0),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eHardBootLv4Boss1, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eHardLv4Boss1, GameEventInfo.eID.eHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv4Boss1, GameEventInfo.eID.eHardBootLv4Boss1, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv4Boss1, GameMessage.eID.eMsgScenarioHardLv4Boss1),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv4Boss1End, GameEventInfo.eID.eHardLv4Boss1, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv4Boss1End, GameMessage.eID.eMsgScenarioHardLv4Boss1End, GameFieldInfo.eFieldID.eField_00_lv4bsrm0),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eHardBootLv4Boss2, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eHardLv4Boss2, GameEventInfo.eID.eHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv4Boss2, GameEventInfo.eID.eHardBootLv4Boss2, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv4Boss2, GameMessage.eID.eMsgScenarioHardLv4Boss2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv4Boss2End, GameEventInfo.eID.eHardLv4Boss2, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv4Boss2End, GameMessage.eID.eMsgScenarioHardLv4Boss2End, GameFieldInfo.eFieldID.eField_00_lv4bsrm1),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eHardBootLv4Boss3, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eHardLv4Boss3, GameEventInfo.eID.eHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eHardLv4Boss3, GameEventInfo.eID.eHardBootLv4Boss3, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioHardLv4Boss3, GameMessage.eID.eMsgScenarioHardLv4Boss3),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eHardLv4Boss3End, GameEventInfo.eID.eHardLv4Boss3, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioHardLv4Boss3End0, GameMessage.eID.eMsgScenarioHardLv4Boss3End1, GameFieldInfo.eFieldID.eField_00_lv4bsrm2),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv1Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv1Boss, GameMessage.eID.eMsgScenarioSuperHardLv1Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv1BossEnd, GameEventInfo.eID.eSuperHardLv1Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv1BossEnd, GameMessage.eID.eMsgScenarioSuperHardLv1BossEnd, GameFieldInfo.eFieldID.eField_00_lv1bsrm0),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv2Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv2Boss, GameMessage.eID.eMsgScenarioSuperHardLv2Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv2BossEnd, GameEventInfo.eID.eSuperHardLv2Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv2BossEnd, GameMessage.eID.eMsgScenarioSuperHardLv2BossEnd, GameFieldInfo.eFieldID.eField_00_lv2bsrm0),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv3Boss, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv3Boss, GameMessage.eID.eMsgScenarioSuperHardLv3Boss),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv3BossEnd, GameEventInfo.eID.eSuperHardLv3Boss, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv3BossEnd, GameMessage.eID.eMsgScenarioSuperHardLv3BossEnd, GameFieldInfo.eFieldID.eField_00_lv3bsrm0),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eSuperHardBootLv4Boss1, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eSuperHardLv4Boss1, GameEventInfo.eID.eSuperHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv4Boss1, GameEventInfo.eID.eSuperHardBootLv4Boss1, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv4Boss1, GameMessage.eID.eMsgScenarioSuperHardLv4Boss1),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv4Boss1End, GameEventInfo.eID.eSuperHardLv4Boss1, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv4Boss1End, GameMessage.eID.eMsgScenarioSuperHardLv4Boss1End, GameFieldInfo.eFieldID.eField_00_lv4bsrm0),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eSuperHardBootLv4Boss2, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eSuperHardLv4Boss2, GameEventInfo.eID.eSuperHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv4Boss2, GameEventInfo.eID.eSuperHardBootLv4Boss2, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv4Boss2, GameMessage.eID.eMsgScenarioSuperHardLv4Boss2),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv4Boss2End, GameEventInfo.eID.eSuperHardLv4Boss2, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv4Boss2End, GameMessage.eID.eMsgScenarioSuperHardLv4Boss2End, GameFieldInfo.eFieldID.eField_00_lv4bsrm1),
		new GameEventInfo.EventChainInfoWithRevetCondition(GameEventInfo.eID.eSuperHardBootLv4Boss3, GameEventInfo.eID.eInvalid, GameEventInfo.eSituationType.eFieldTouch, GameEventInfo.eID.eSuperHardLv4Boss3, GameEventInfo.eID.eSuperHardLv4Boss3End, GameEventInfo.eSituationType.eVillage),
		new GameEventInfo.EventInfo(GameEventInfo.eID.eSuperHardLv4Boss3, GameEventInfo.eID.eSuperHardBootLv4Boss3, GameEventInfo.eSituationType.eFieldTouch, GameMessage.eID.eMsgScenarioSuperHardLv4Boss3, GameMessage.eID.eMsgScenarioSuperHardLv4Boss3),
		new GameEventInfo.EventFieldInfo(GameEventInfo.eID.eSuperHardLv4Boss3End, GameEventInfo.eID.eSuperHardLv4Boss3, GameEventInfo.eSituationType.eBattleEnd, GameMessage.eID.eMsgScenarioSuperHardLv4Boss3End, GameMessage.eID.eMsgScenarioSuperHardLv4Boss3End, GameFieldInfo.eFieldID.eField_00_lv4bsrm2)
	};

	/// <summary>
	/// Maps an eID to an array index, or to -1 when it has none. Tutorial IDs keep their value, and
	/// main scenario IDs are shifted down by 1000 and then up by 22.
	/// </summary>
	public static int GetIDtoEventInfoIdx(GameEventInfo.eID id)
	{
		// Starts at -1, so IDs at or past 1059 (eMainScenarioEnd, e_Max) match neither branch and
		// fall through to the -1 return.
		int idx = -1;
		// True for 0..21, and also for eInvalid, which passes through as -1 and is rejected below.
		if ((int)id < FIX_START_TUTRIAL + NUMBER_OF_TUTORIAL)
		{
			idx = (int)id;
			idx += OFFS_IDX_TO_TUTORIAL;
		}
		else if ((int)id < FIX_START_MAIN_SCENARIO + NUMBER_OF_MAINSCENARIO)
		{
			// Example: eLevel1BossBattle (1003) gives 3 + 22 = 25. IDs from 22 to 977 also land
			// here and produce negative values.
			idx = (int)id - FIX_START_MAIN_SCENARIO;
			idx += OFFS_IDX_TO_MAINSCENARIO;
		}
		// Rejects eInvalid and gap values such as eTutorialEnd. The upper limit comes only from
		// the branch conditions above.
		if (idx < 0)
		{
			return -1;
		}
		return idx;
	}

	/// <summary>
	/// Reads the array with no range check: idx must be 0..80, or the runtime throws
	/// IndexOutOfRangeException. It returns the table's own object, so writes to its public fields
	/// are seen by every later lookup.
	/// </summary>
	public static GameEventInfo.EventInfo Get(int idx)
	{
		return GameEventInfo.m_EventInfoArray[idx];
	}

	/// <summary>
	/// Looks up by eID and returns null instead of throwing for IDs without a descriptor, such as
	/// eInvalid, eTutorialEnd or eMainScenarioEnd. Callers must check for null.
	/// </summary>
	public static GameEventInfo.EventInfo Get(GameEventInfo.eID id)
	{
		int iDtoEventInfoIdx = GameEventInfo.GetIDtoEventInfoIdx(id);
		if (iDtoEventInfoIdx < 0)
		{
			return null;
		}
		return GameEventInfo.Get(iDtoEventInfoIdx);
	}
}
