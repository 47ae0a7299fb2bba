/*
 * Runs one game event at a time from the GameEventInfo table and records its completion in the
 * user's EventData. An event is chosen by situation (Check, then Boot) or by ID. Boot resets the
 * per-event state and then chains to another event, opens the how-to-control screen, or shows
 * messages m_Start through m_End. Main, called every frame, steps through those messages and calls
 * End once the window closes. End marks the event complete and applies its type's effect: a scene
 * name that callers read through GetSceneNameToChange, an accepted quest, a forced battle or the
 * tower answer. All state sits in one lazily made instance, so booting a new event overwrites the
 * one in progress.
 */
using UnityEngine;

// イベントの進行管理
// GameEventInfo の表にあるイベントを、その状況（村・フィールド・戦闘開始・戦闘終了・タッチ）で起動し、
// メッセージ（m_Start～m_End）を順に表示して、終わったら EventData に完了を記録する
public sealed class EventManager
{
	/// <summary>
	/// eWaitCompleted is entered only from End, for the defence tutorial. Main has no case for it,
	/// so only Completed brings the phase back to eNone, and IsBusy stays true until then.
	/// </summary>
	private enum ePhase
	{
		eNone,
		eMessage,			// メッセージ表示中
		eHowToControl,		// 操作説明表示中
		eWaitCompleted,		// 外部からの完了待ち（チュートリアル戦闘の防御など）
	}

	private static EventManager m_Instance = null;

	public static EventManager Instance
	{
		get
		{
			if (EventManager.m_Instance == null)
			{
				EventManager.m_Instance = new EventManager();
			}
			return EventManager.m_Instance;
		}
	}

	private ePhase m_Phase = ePhase.eNone;

	/// <summary>
	/// End reads the event from here. Nothing clears it afterwards, so it still holds the last
	/// event once the phase is eNone.
	/// </summary>
	private GameEventInfo.EventInfo m_Info;

	private GameEventInfo.eID m_SpecifiedID = GameEventInfo.eID.eInvalid;

	/// <summary>
	/// Counts up one ID at a time from m_Start to m_End, so an event's messages must be consecutive
	/// IDs. For example, with m_Start = N and m_End = N+2 three pages are shown: the first two get
	/// Next, and the last gets the type's closing button.
	/// </summary>
	private GameMessage.eID m_MsgID = GameMessage.eID.eInvalid;

	/// <summary>
	/// Reset by every Boot and filled only when the message window closes in Main, so it is eNone
	/// for events ended any other way.
	/// </summary>
	private MessageWindow.eSelect m_Result = MessageWindow.eSelect.eNone;

	private string m_SceneName;

	private EventManager()
	{
	}

	// 実行中（または最後に実行した）イベント
	public GameEventInfo.eID SpecifiedID
	{
		get { return this.m_SpecifiedID; }
	}

	// 選択肢のあるイベントで選ばれた答え
	public MessageWindow.eSelect Result
	{
		get { return this.m_Result; }
	}

	// イベント終了後に移動するシーン（なければ null）
	public string GetSceneNameToChange()
	{
		return this.m_SceneName;
	}

	public bool IsBusy()
	{
		return this.m_Phase != ePhase.eNone;
	}

	private static EventData GetEventData()
	{
		return UserData.Instance.GetEventData();
	}

	// 起動条件を満たしているか
	private bool CanBoot(GameEventInfo.EventInfo info)
	{
		if (info == null)
		{
			return false;
		}
		EventData eventData = EventManager.GetEventData();
		if (eventData.IsCompleted(info.m_ThisEvID))
		{
			return false;
		}
		// eInvalid as the boot condition means the event has no prerequisite.
		if (info.m_BootCondition != GameEventInfo.eID.eInvalid && !eventData.IsCompleted(info.m_BootCondition))
		{
			return false;
		}
		// The cast relies on eField events always being EventFieldInfo objects. Such events boot
		// only on their own field.
		if (info.m_InfoType == GameEventInfo.eEventInfoType.eField && ((GameEventInfo.EventFieldInfo)info).m_FieldId != GameSystem.Instance.GetFieldID())
		{
			return false;
		}
		return true;
	}

	// 指定のイベントを起動できるか
	public bool Check(GameEventInfo.eID id)
	{
		return this.CanBoot(GameEventInfo.Get(id));
	}

	// 指定の状況で起動するイベントがあるか
	public bool Check(GameEventInfo.eSituationType type)
	{
		// Revert runs first so that a chain event it resets can be found by the same call. Check
		// therefore writes to EventData, and Boot(type) does not revert, so a reverted event boots
		// only after a Check for that situation.
		this.Revert(type);
		return this.Find(type) != null;
	}

	private GameEventInfo.EventInfo Find(GameEventInfo.eSituationType type)
	{
		if (type == GameEventInfo.eSituationType.eInvalid)
		{
			return null;
		}
		// Table order is the priority: the first bootable event with this situation, by index,
		// wins.
		for (int i = 0; i < GameEventInfo.NUMBER_OF_ALL_EVENT; i++)
		{
			GameEventInfo.EventInfo info = GameEventInfo.Get(i);
			if (info.m_SitueType == type && this.CanBoot(info))
			{
				return info;
			}
		}
		return null;
	}

	// 連鎖イベントを、戻し条件が整ったら未完了に戻す（レベル４のボス戦を再び行えるように）
	private void Revert(GameEventInfo.eSituationType type)
	{
		EventData eventData = EventManager.GetEventData();
		for (int i = 0; i < GameEventInfo.NUMBER_OF_ALL_EVENT; i++)
		{
			GameEventInfo.EventChainInfoWithRevetCondition info = GameEventInfo.Get(i) as GameEventInfo.EventChainInfoWithRevetCondition;
			// Both the revert condition and the chain event itself must be complete. Then the
			// event and its chain target are both cleared, so the chain can run again.
			if (info != null && info.m_SitueToRevert == type && eventData.IsCompleted(info.m_RevertCondID) && eventData.IsCompleted(info.m_ThisEvID))
			{
				eventData.SetCompleted(info.m_ThisEvID, false);
				eventData.SetCompleted(info.m_ChainEvID, false);
			}
		}
	}

	// 状況に合うイベントを起動する
	public void Boot(GameEventInfo.eSituationType type)
	{
		GameEventInfo.EventInfo info = this.Find(type);
		if (info != null)
		{
			this.Boot(info);
		}
	}

	// 指定のイベントを起動する（完了済みなら何もしない）
	public void Boot(GameEventInfo.eID id)
	{
		GameEventInfo.EventInfo info = GameEventInfo.Get(id);
		// Only null and completion are checked here. Boot condition and field are not, unlike
		// Check(id).
		if (info == null || EventManager.GetEventData().IsCompleted(id))
		{
			return;
		}
		this.Boot(info);
	}

	private void Boot(GameEventInfo.EventInfo info)
	{
		this.m_Info = info;
		this.m_SpecifiedID = info.m_ThisEvID;
		this.m_Result = MessageWindow.eSelect.eNone;
		this.m_SceneName = null;

		// A chain event completes itself and boots its target by ID. If the target is already
		// complete nothing runs, and the phase stays eNone.
		switch (info.m_InfoType)
		{
		case GameEventInfo.eEventInfoType.eChainWithRevertCondition:
			// 自身は完了にして、連鎖先のイベントを起動する
			EventManager.GetEventData().SetCompleted(info.m_ThisEvID, true);
			this.m_Phase = ePhase.eNone;
			this.Boot(((GameEventInfo.EventChainInfoWithRevetCondition)info).m_ChainEvID);
			return;
		case GameEventInfo.eEventInfoType.eHowToControl:
		{
			HowToControl howToControl = GameSystem.Instance.GetHowToControl();
			if (howToControl != null)
			{
				howToControl.Open();
				this.m_Phase = ePhase.eHowToControl;
				return;
			}
			// With no HowToControl object, the event falls through to the message path below.
			break;
		}
		}
		this.m_MsgID = info.m_Start;
		this.m_Phase = ePhase.eMessage;
		this.OpenMessage(true);
	}

	private MessageWindow.eButton GetButton()
	{
		// Every page before m_End gets Next. Only the last page gets a type-specific button.
		if (this.m_MsgID < this.m_Info.m_End)
		{
			return MessageWindow.eButton.eNext;
		}
		switch (this.m_Info.m_InfoType)
		{
		case GameEventInfo.eEventInfoType.eChoiceAndSceneChange:
			return MessageWindow.eButton.eYesNo;
		case GameEventInfo.eEventInfoType.eChoiceReview:
			return MessageWindow.eButton.eSelectReview;
		}
		if (this.m_Info.m_ThisEvID == GameEventInfo.eID.eTutorialBattleDefence)
		{
			// 防御できるまで閉じない
			return MessageWindow.eButton.eNone;
		}
		return MessageWindow.eButton.eClose;
	}

	private void OpenMessage(bool bFirst)
	{
		MessageWindow messageWindow = GameSystem.Instance.GetMessageWindow();
		// A missing window or an eInvalid message ends the event at once, so End's completion and
		// effects still apply without any text shown.
		if (messageWindow == null || this.m_MsgID == GameMessage.eID.eInvalid)
		{
			this.End();
			return;
		}
		string text = GameMessage.Get(this.m_MsgID);
		if (bFirst)
		{
			// The first page opens the window. Later pages replace its text through Next.
			messageWindow.Open(text, TextAnchor.UpperLeft, this.GetButton(), true);
		}
		else
		{
			messageWindow.Next(text, TextAnchor.UpperLeft, this.GetButton(), true);
		}
	}

	// 毎フレームの進行（イベントモード中に GameSystem から呼ぶ）
	public void Main()
	{
		switch (this.m_Phase)
		{
		case ePhase.eMessage:
		{
			MessageWindow messageWindow = GameSystem.Instance.GetMessageWindow();
			if (messageWindow == null)
			{
				this.End();
			}
			else if (messageWindow.IsNext)
			{
				// The player pressed Next: move to the next message ID and show it in the same
				// window.
				this.m_MsgID++;
				this.OpenMessage(false);
			}
			else if (!messageWindow.IsOpen)
			{
				// The result is copied before End, because End reads it for choice events.
				this.m_Result = messageWindow.Result;
				this.End();
			}
			break;
		}
		case ePhase.eHowToControl:
			if (!GameSystem.Instance.GetHowToControl().IsOpen)
			{
				this.End();
			}
			break;
		}
	}

	// 外部から完了を知らせる
	public void Completed(GameEventInfo.eID id)
	{
		// The ID is marked complete even when it is not the running event. For the running event,
		// Completed closes the window and clears the phase without calling End, so End's type
		// effects are skipped.
		EventManager.GetEventData().SetCompleted(id, true);
		if (this.m_Phase != ePhase.eNone && this.m_SpecifiedID == id)
		{
			MessageWindow messageWindow = GameSystem.Instance.GetMessageWindow();
			if (messageWindow != null && messageWindow.IsOpen)
			{
				messageWindow.Close();
			}
			this.m_Phase = ePhase.eNone;
		}
	}

	private void End()
	{
		GameEventInfo.EventInfo info = this.m_Info;
		// The phase is cleared first. The defence-tutorial branch below then sets it to
		// eWaitCompleted.
		this.m_Phase = ePhase.eNone;
		if (info == null)
		{
			return;
		}
		if (info.m_ThisEvID == GameEventInfo.eID.eTutorialBattleDefence && !EventManager.GetEventData().IsCompleted(info.m_ThisEvID))
		{
			// 防御するまで完了しない
			this.m_Phase = ePhase.eWaitCompleted;
			return;
		}
		// An eChoiceReview event answered "later" stays incomplete, so Find can select it again.
		if (info.m_InfoType == GameEventInfo.eEventInfoType.eChoiceReview && this.m_Result == MessageWindow.eSelect.eLater)
		{
			// 「あとで」は未完了のまま
			return;
		}
		// Completion is recorded before the type effects. A forced encounter that finds no enemy
		// still counts as done.
		EventManager.GetEventData().SetCompleted(info.m_ThisEvID, true);

		switch (info.m_InfoType)
		{
		case GameEventInfo.eEventInfoType.eSceneChange:
			this.m_SceneName = ((GameEventInfo.EventSceneChangeInfo)info).m_SceneName;
			break;
		case GameEventInfo.eEventInfoType.eChoiceAndSceneChange:
			// Only a Yes answer is stored as true.
			GameSystem.Instance.SetFinalAnswerInSolyentTower(this.m_Result == MessageWindow.eSelect.eYes);
			this.m_SceneName = ((GameEventInfo.EventSceneChangeInfo)info).m_SceneName;
			break;
		case GameEventInfo.eEventInfoType.eQuest:
			UserData.Instance.GetQuestData().Accept(((GameEventInfo.EventQuestInfo)info).m_QuestID);
			break;
		case GameEventInfo.eEventInfoType.eForceEncount:
			this.ForceEncount();
			break;
		}
	}

	// 強制エンカウント用の敵シンボルと戦闘する
	private void ForceEncount()
	{
		// Battles the first enemy symbol that is alive and has the eEventForceBattleOnce pop type.
		// If there is none, or no array, no battle starts.
		GameSystem gs = GameSystem.Instance;
		EnemySymbol[] enemySymArray = gs.GetEnemySymbolArrayOnField();
		if (enemySymArray == null)
		{
			return;
		}
		foreach (EnemySymbol enemySym in enemySymArray)
		{
			if (enemySym != null && enemySym.IsAlive() && enemySym.m_PopType == EnemySymbol.ePopType.eEventForceBattleOnce)
			{
				gs.StartBattle(enemySym);
				return;
			}
		}
	}
}
