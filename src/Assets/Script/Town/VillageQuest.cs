/*
 * The quest board screen, driven as a phase machine in Update. It fades in, greets the player and
 * lists quests. It then waits on MessageWindow for accept confirmations, reports or remaining
 * counts. On the back button it fades out and sets VillageController.m_Comp. SetList builds plates
 * from the GameQuest table, keeping those IsOpened allows and reusing QuestPlate slots made from
 * m_Prefab. SetItemPosition places the plates in a scrolling band. Each message phase rebuilds the
 * list once the window closes, so the plates reflect what Accept or Report changed in QuestData,
 * items and money.
 */
using UnityEngine;

//------------------------------------------------------------------------------
/*!
@brief		依頼所（クエストボード）：依頼の受注と達成報告
*/
//------------------------------------------------------------------------------
public class VillageQuest : MonoBehaviour
{
	/// <summary>
	/// After the fade-out the phase becomes none, and Update does nothing more.
	/// </summary>
	public enum ePhase{
		eIn = 0,			// 入場
		eWellcome,			//「依頼を受けますか？」
		eMain,				// 通常時
		eAccept,			// 受注確認
		eMessage,			// メッセージ待ち
		eOut,				// 退場
		none,				// 処理なし
	}

	ePhase m_Phase = ePhase.none;

	public Transform m_Prefab;					// プレートのテキスト

	/// <summary>
	/// Plates sit LIST_SIZE apart. A plate is shown only while its y lies within
	/// LIST_TOP..LIST_BOTTOM, plus 10 on each side.
	/// </summary>
	const int LIST_SIZE = 64;					// 一覧のサイズ[dot]
	const float LIST_TOP = 40f;					// リスト表示TOPエリア
	const float LIST_BOTTOM = -90f;				// リスト表示BOTTOMエリア

	Sprite m_Image;								// 背景
	UIButton m_BackButton;						// 戻るボタン
	QuestPlate[] m_Quest;						// 依頼
	int m_ListMax = 0;							// 表示数
	/// <summary>
	/// The y of the first plate. Scrolling moves it, and SetItemPosition clamps it.
	/// </summary>
	float m_ListY = LIST_TOP;					// 一覧の位置
	/// <summary>
	/// An index into m_Quest, not a quest ID.
	/// </summary>
	int m_Select = -1;							// 選択中の依頼

	SpriteManager spriteManager = null;
	MessageWindow m_Message = null;
	VillageController m_Vctrl = null;
	QuestData m_Qd;

	/// <summary>
	/// Length in frames of both the fade-in and the fade-out, which share m_FrameCount.
	/// </summary>
	float m_Frame = 15f;
	float m_FrameCount = 0f;

	void Start()
	{
		GameMessage.RequestChangeFont();
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		spriteManager = GameObject.Find("/VillageController/SpriteManagerIn").GetComponent<SpriteManager>();
		m_Vctrl = GameObject.Find("/VillageController").GetComponent<VillageController>();
		m_Qd = UserData.Instance.GetQuestData();

		float iScale = GameScreen.ImageScale(480, 320);
		m_Image = spriteManager.AddSpriteBB(gameObject, 480 * iScale, 320 * iScale, 0, 190, 480, 320);
		m_Image.clientTransform.position = Vector3.zero;
		m_Image.Transform();
		spriteManager.MoveToBack(m_Image);

		m_BackButton = new UIButton(spriteManager, gameObject, 72, 32, 160, 56);
		m_BackButton.AddText(48, 24, 112, 32);
		// Places the button near the top-right corner: x = Width/2 - 42, y = Height/2 - 70.
		m_BackButton.position = new Vector3(GameScreen.Width/2 - 36 - 6, GameScreen.Height/2 - 16 - 54, 0);
		m_BackButton.ActiveUV(232, 56);

		// One slot per quest in the table. SetList fills the slots on demand.
		m_Quest = new QuestPlate[GameQuest.QUEST_MAX];
		SetAlpha(0f);
		m_Phase = ePhase.eIn;
	}

	void Update()
	{
		GameSystem gameSystem = GameSystem.Instance;
		if( gameSystem.IsPaused(GameSystem.ePause.eUI) || gameSystem.IsPaused(GameSystem.ePause.eVillage) ){
			return;
		}

		switch(m_Phase){
		case ePhase.eIn:
			m_FrameCount += Frame.delta;
			// After 15 frames the greeting opens, and the counter is pinned to 15, so the alpha
			// ends at exactly 1.
			if(m_FrameCount >= m_Frame){
				m_FrameCount = m_Frame;
				m_Message.Open(GameMessage.Get(GameMessage.eID.eQuest), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
				m_Message.SetCloseFrames(5*Frame.GAME_FPS);
				m_Phase = ePhase.eWellcome;
			}
			SetAlpha(m_FrameCount / m_Frame);
			break;
		case ePhase.eWellcome:
		// When the window closes, the greeting and every result message both lead back to a
		// rebuilt list with the menu enabled again.
		case ePhase.eMessage:
			if(m_Message.IsOpen == false){
				SetList();
				gameSystem.GetUIMap().SetMenuEnabled(true);
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eMain:
			if(gameSystem.GetMode() == GameSystem.eMode.eMode_Village && m_Message.IsOpen == false){
				Controller();
			}
			break;
		case ePhase.eAccept:
			if(m_Message.IsOpen == false){
				// Yes goes to Accept, which opens a further message and sets eMessage. No relists
				// at once.
				if(m_Message.Result == MessageWindow.eSelect.eYes){
					Accept(m_Quest[m_Select].m_ID);
				}
				else{
					SetList();
					m_Phase = ePhase.eMain;
				}
			}
			break;
		case ePhase.eOut:
			m_FrameCount += Frame.delta;
			if(m_FrameCount >= m_Frame){
				m_Vctrl.m_Comp = true;
				m_Phase = ePhase.none;
			}
			// The alpha falls from 1 to 0 over 15 frames. m_Comp is set on the frame the count
			// reaches 15.
			SetAlpha(1f - m_FrameCount / m_Frame);
			break;
		}
	}

	void Controller()
	{
		GameSound gameSound = GameSound.Instance;
		// Only the first m_ListMax plates are checked. A press starts only on a visible plate, and
		// releasing on the same plate selects it.
		for(int i = 0; i < m_ListMax; i++){
			UITouch.Status status = UITouch.Check(m_Quest[i].rect);
			if(m_Quest[i].hidden == false && status == UITouch.Status.eDown){
				m_Quest[i].Down();
			}
			else if(m_Quest[i].push && status == UITouch.Status.eUp){
				m_Quest[i].Up();
				m_Select = i;
				gameSound.NoteOnDecide();
				QuestPush(m_Quest[i].m_ID);
				// Returns so that this frame skips scrolling and the back button.
				return;
			}
			else if(m_Quest[i].push && status == UITouch.Status.eOut){
				m_Quest[i].Up();
			}
		}

		// スクロール
		if(UITouch.m_TouchMove == true){
			// The drag is added in UI units. Every press is then released so a swipe never
			// selects, and SetItemPosition clamps and lays out again.
			m_ListY += GameScreen.VecScreenToUI(UITouch.m_DeltaPos).y;
			for(int i = 0; i < m_ListMax; i++){
				m_Quest[i].Up();	// なぞった時は選ばない
			}
			SetItemPosition();
		}

		// 戻る
		UITouch.Status status2 = UITouch.Check(m_BackButton.rect);
		if(status2 == UITouch.Status.eDown){
			m_BackButton.Down();
		}
		else if(m_BackButton.push && status2 == UITouch.Status.eUp){
			m_BackButton.push = false;
			// Removes every plate and disables the menu before the fade-out begins.
			PageClear();
			m_FrameCount = 0;
			m_Phase = ePhase.eOut;
			gameSound.NoteOnCancel();
		}
		else if(m_BackButton.push && status2 == UITouch.Status.eOut){
			m_BackButton.Up();
		}
	}

	//---------------
	/*
	@brief	依頼を押した：未受注なら受注確認、達成していれば報告
	*/
	//---------------
	void QuestPush(GameQuest.eID id)
	{
		GameQuest.QuestInfo info = GameQuest.GetQuestInfo(id);
		ListHide();
		if(m_Qd.GetAccept(id) == false){
			GameQuest.QuestInfo_BeatEnemy beat = info as GameQuest.QuestInfo_BeatEnemy;
			// A negative m_TimerSec means no limit. With a limit, 125 seconds is shown as "2:05".
			string limit = (beat != null && beat.m_TimerSec >= 0) ? "\n" + GameMessage.Get(GameMessage.eID.eMsgTimeLimit) + beat.m_TimerSec / 60 + ":" + (beat.m_TimerSec % 60).ToString("00") : "";
			m_Message.Open(info.GetName() + "\n" + info.GetExplanation() + "\n" + m_Quest[m_Select].m_Garantee + limit, TextAnchor.UpperLeft, MessageWindow.eButton.eYesNo);
			m_Phase = ePhase.eAccept;
		}
		else if(IsAchieved(id) == true){
			Report(info);
		}
		else{
			// Accepted but not yet achieved: shows the quest name with the count still needed.
			m_Message.Open(info.GetName() + "\n" + GameMessage.Get(GameMessage.eID.eMsgTheRest) + GetRest(id), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
			m_Phase = ePhase.eMessage;
		}
	}

	void Accept(GameQuest.eID id)
	{
		// 時間制限のある依頼は一度にひとつ
		GameQuest.QuestInfo_BeatEnemy beat = GameQuest.GetQuestInfo(id) as GameQuest.QuestInfo_BeatEnemy;
		bool timed = false;
		// Any active quest whose m_FParam[0] is 0 or more counts as timed. A timed quest is
		// refused while one is active, and quests without a limit skip this check.
		for(int i = m_Qd.Begin(); !m_Qd.IsEnded(i); i = m_Qd.Next(i)){
			timed |= m_Qd.Get(i).m_FParam[0] >= 0f;
		}
		if(beat != null && beat.m_TimerSec >= 0 && timed){
			m_Message.Open(GameMessage.Get(GameMessage.eID.eWarnCantAcceptTimeLimitQuest), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
		}
		else if(m_Qd.Accept(id) == true){
			m_Message.Open(GameMessage.Get(GameMessage.eID.eQuestReceipt), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
		}
		else{
			m_Message.Open(GameMessage.Get(GameMessage.eID.eWarnCantAcceptQuest), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
		}
		// All three outcomes wait in eMessage, which relists once the window closes.
		m_Phase = ePhase.eMessage;
	}

	//---------------
	/*
	@brief	達成報告：集めた品を納め、報酬を受け取る
	*/
	//---------------
	void Report(GameQuest.QuestInfo info)
	{
		ItemData it = UserData.Instance.GetItemData();
		PlayerData player = UserData.Instance.GetPlayerData();
		GameQuest.QuestInfo_GetItem get = info as GameQuest.QuestInfo_GetItem;
		// Item quests hand in the needed items before the reward is given.
		if(get != null){
			it.SubItem(get.m_Item, get.m_Num);
		}
		// Money quests add m_Garantee0 to the player's money, for example +500. The other types
		// give m_Garantee1 of item m_Garantee0.
		if(info.m_Type == GameQuest.eType.eBeatEnemy__Money || info.m_Type == GameQuest.eType.eGetItem__Mony){
			player.SetMoney((int)(player.GetMoney() + info.m_Garantee0));
		}
		else{
			it.AddItem((GameItem.eID)info.m_Garantee0, info.m_Garantee1);
		}
		// Completed before saving, so the save includes the finished quest.
		m_Qd.Complete(info.m_ID);

		GameSave gameSave = GameSystem.Instance.GetGameSave();
		if(gameSave != null){
			gameSave.Save();
		}
		m_Message.Open(GameMessage.Get(GameMessage.eID.eQuestAchive) + "\n" + GameMessage.Get(GameMessage.eID.eQuestGetGarantee), TextAnchor.UpperLeft, MessageWindow.eButton.eClose);
		m_Phase = ePhase.eMessage;
	}

	// 残り数（討伐数・集める数）
	int GetRest(GameQuest.eID id)
	{
		for(int i = m_Qd.Begin(); !m_Qd.IsEnded(i); i = m_Qd.Next(i)){
			QuestData.ActiveQuestWork work = m_Qd.Get(i);
			if(work.m_QuestID != id){
				continue;
			}
			if(GameQuest.GetQuestInfo(id) is GameQuest.QuestInfo_GetItem){
				// Item quests: the needed count minus the held count, floored at 0. For example, 5
				// needed with 3 held gives 2. Other quests use the stored count directly.
				return Mathf.Max(0, work.m_IParam[1] - UserData.Instance.GetItemData().GetItemCount((GameItem.eID)work.m_IParam[0]));
			}
			return Mathf.Max(0, work.m_IParam[1]);
		}
		// A quest that is not active gives 0. IsAchieved guards this case with GetAccept.
		return 0;
	}

	bool IsAchieved(GameQuest.eID id)
	{
		return m_Qd.GetAccept(id) && !m_Qd.GetComplete(id) && GetRest(id) == 0;
	}

	// 掲示する依頼：未達成で、受注中か、前の依頼を達成済みで迷宮が開き（難易度の選択と同じイベント）その階まで踏破済み
	bool IsOpened(GameQuest.QuestInfo info)
	{
		// Completed quests are never listed.
		if(m_Qd.GetComplete(info.m_ID) == true){
			return false;
		}
		EventData ev = UserData.Instance.GetEventData();
		GameLabyrinthInfo.eID laby = info.m_CompletedLabyID;
		// The floor reached in the tower entry for laby (index 0 when laby is negative) must be at
		// least the required floor. Hard also needs eFinalBoutEnd, and SuperHard needs
		// eHardLv4Boss3End.
		bool reached = UserData.Instance.GetLabyrinthData().GetSolientesTowerData()[Mathf.Max(0, (int)laby)].m_AchieveFldID >= info.m_CompletedFloorID
			&& (laby != GameLabyrinthInfo.eID.eSolientesTower_Hard || ev.IsCompleted(GameEventInfo.eID.eFinalBoutEnd))
			&& (laby != GameLabyrinthInfo.eID.eSolientesTower_SuperHard || ev.IsCompleted(GameEventInfo.eID.eHardLv4Boss3End));
		// && binds tighter than ||. An accepted quest always shows. Any other quest needs the
		// floor reached and either no prerequisite quest or a completed one.
		return m_Qd.GetAccept(info.m_ID) || reached && (info.m_CompletedID == GameQuest.eID.eInvalid || m_Qd.GetComplete(info.m_CompletedID));
	}

	//---------------
	/*
	@brief	依頼一覧
	*/
	//---------------
	void SetList()
	{
		int count = 0;
		for(int i = 0; i < GameQuest.QUEST_MAX; i++){
			GameQuest.QuestInfo info = GameQuest.GetQuestInfo((GameQuest.eID)i);
			if(info == null || IsOpened(info) == false){
				continue;
			}
			if(m_Quest[count] == null){
				// A slot's plate is made once from m_Prefab under VillageController and reused on
				// every later rebuild.
				Transform trans = Instantiate(m_Prefab, Vector3.zero, Quaternion.identity) as Transform;
				trans.parent = m_Vctrl.transform;
				m_Quest[count] = new QuestPlate(spriteManager, gameObject, trans);
			}
			string garantee = GameMessage.Get(GameMessage.eID.eNameOfGarantee) + " : ";
			if(info.m_Type == GameQuest.eType.eBeatEnemy__Money || info.m_Type == GameQuest.eType.eGetItem__Mony){
				garantee += info.m_Garantee0 + GameMessage.Get(GameMessage.eID.eNameOfCurrency);
			}
			else{
				garantee += GameMessage.Get(GameItem.GetItemInfo((GameItem.eID)info.m_Garantee0).m_NameID) + " x " + info.m_Garantee1;
			}
			string desc = info.GetExplanation();
			if(IsAchieved(info.m_ID) == true){
				desc = GameMessage.Get(GameMessage.eID.eQuestAchive);
			}
			m_Quest[count].SetGUIText(info.m_ID, info.GetName(), desc, garantee, true);
			// Marks the quests already accepted.
			m_Quest[count].selecter = m_Qd.GetAccept(info.m_ID);
			count++;
		}
		m_ListMax = count;
		// Slots beyond the new count stay hidden. The loop stops at the first empty slot, since
		// slots fill from 0.
		for(int i = m_ListMax; i < m_Quest.Length && m_Quest[i] != null; i++){
			m_Quest[i].hidden = true;
		}
		SetItemPosition();
	}

	void SetItemPosition()
	{
		// The scroll range is LIST_TOP to LIST_TOP + (n-3) × 64. With 5 quests that is 40..168. At
		// 40 the plates sit at 40, -24 and -88, and the fourth, at -152, is hidden.
		m_ListY = Mathf.Clamp(m_ListY, LIST_TOP, LIST_TOP + Mathf.Max(0, m_ListMax - 3) * LIST_SIZE);
		for(int i = 0; i < m_ListMax; i++){
			float y = m_ListY - i * LIST_SIZE;
			m_Quest[i].hidden = (y > LIST_TOP + 10f || y < LIST_BOTTOM - 10f);
			if(m_Quest[i].hidden == false){
				m_Quest[i].position = new Vector3(-40f, y, 0f);
				m_Quest[i].alpha = 1f;
			}
		}
	}

	void ListHide()
	{
		for(int i = 0; i < m_ListMax; i++){
			m_Quest[i].hidden = true;
		}
	}

	void PageClear()
	{
		for(int i = 0; i < m_Quest.Length; i++){
			if(m_Quest[i] != null){
				// Slots are emptied, so a later SetList would build new plates.
				m_Quest[i].Remove();
				m_Quest[i] = null;
			}
		}
		m_ListMax = 0;
		GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
	}

	void SetAlpha(float alpha)
	{
		// Only the background and the back button fade. The plates are not faded.
		m_Image.alpha = alpha;
		m_BackButton.alpha = alpha;
	}
}
