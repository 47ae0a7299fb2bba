/*
 * A single persistent GameSystem object runs a frame-by-frame mode machine in Update that drives
 * village, field, warp, battle, menu, event, game-over and scene transitions. Requests such as
 * ChangeScene, BackTitleScreen or FadeOutToLoad only record the next scene and start a fade-out.
 * Update waits for the fader, then LoadNextScene clears scene-bound references, picks the new mode
 * from the scene name and loads the scene. A battle moves through FieldToBattle, Battle,
 * BattleResult and BattleToField and then back to Field. Scene parts are handed in through the
 * setters, the pause flags are shared with every caller, and SaveData copies the persistent fields
 * to and from the singleton.
 */
using UnityEngine;

/**
 * GameSystem は、ゲーム全体のモード（村・フィールド・戦闘・メニュー・イベント等）、
 * ポーズ、シーン内の各パーツ（Awake 時に登録される）を管理する
 * GameStart.cs から生成し、シーンをまたいで残る
 */
public class GameSystem : MonoBehaviour
{
	// 正規版チェック（Application.genuine）: 1 = 正規, 0 = 非正規
	public static int GENUINE_APPLY = 0;

	public enum eMode
	{
		eMode_None,
		eMode_Title,
		eMode_Village,
		eMode_VillageOut,
		eMode_Field,
		eMode_FieldIn,
		eMode_FieldOut,
		eMode_WarpIn,
		eMode_WarpOut,
		eMode_FieldToBattle,
		eMode_Battle,
		eMode_BattleToField,
		eMode_BattleResult,
		eMode_MenuOpen,
		eMode_MenuBack,
		eMode_MenuOver,
		eMode_Event,
		eMode_GameOver,
		eMode_Ending,
		eMode_FadeOutToLoad,
		eMode_BackTitle,
		eMode_Max,
	};

	/// <summary>
	/// Each value indexes m_Pause. IsPausedPlayer and IsPausedGimmick each combine eWorld with one
	/// narrower flag, so eWorldExceptPlayer stops gimmicks and enemies while the player keeps
	/// running.
	/// </summary>
	public enum ePause
	{
		eUI,					//!< UI
		eWorld,					//!< ワールド（プレイヤー・ギミック・敵）
		eWorldExceptPlayer,		//!< プレイヤー以外のワールド
		ePlayer,				//!< プレイヤー
		eVillage,				//!< 村
		eMax,
	};

	// 難易度（GameLabyrinthInfo.eDifficulty と同じ並び）
	public enum eDifficulty
	{
		eEASY,
		eNORMAL,
		eHARD,
		eMax,
	};

	//! セーブデータ（ArkDataSerialization.cs で読み書き）
	public class SaveData
	{
		/// <summary>
		/// The layout is m_iParam[0] mode, [1] field ID, [2] labyrinth ID and [3] the
		/// tutorial-battle flag as 1 or 0; m_fParam[0] is the recovery life from 0 to 1. The
		/// constructor and both copy methods must keep these indices in step.
		/// </summary>
		public int[]	m_iParam = new int[4];
		public float[]	m_fParam = new float[1];

		/// <summary>
		/// These defaults describe a fresh game: village mode and village field, the first
		/// labyrinth ID, no tutorial flag and full recovery life.
		/// </summary>
		public SaveData()
		{
			m_iParam[0] = (int)eMode.eMode_Village;
			m_iParam[1] = (int)GameFieldInfo.eFieldID.eVillage;
			m_iParam[2] = (int)GameLabyrinthInfo.eID.eSolientesVolume;
			m_iParam[3] = 0;
			m_fParam[0] = 1f;
		}

		public eMode GetGSMode()
		{
			return (eMode)m_iParam[0];
		}

		/// <summary>
		/// Nothing happens when no GameSystem exists. The mode comes from GetSaveMode, so only
		/// Field or Village is ever stored: field and warp modes, or a menu opened over the field,
		/// save as Field, while battle, event and every other mode save as Village.
		/// </summary>
		public void SaveFromGameSystem()
		{
			GameSystem gs = GameSystem.Instance;
			if( gs == null ) return;
			m_iParam[0] = (int)gs.GetSaveMode();
			m_iParam[1] = (int)gs.m_FieldID;
			m_iParam[2] = (int)gs.m_LabyrinthID;
			m_iParam[3] = gs.m_TutorialBattle ? 1 : 0;
			m_fParam[0] = gs.m_RecoveryLife;
		}

		public void LoadToGameSystem()
		{
			GameSystem gs = GameSystem.Instance;
			if( gs == null ) return;
			// The saved mode goes to m_LoadedMode, not m_Mode. LoadNextScene reads it after the
			// load to choose between the saved field scene and the village.
			gs.m_LoadedMode = GetGSMode();
			gs.m_FieldID = (GameFieldInfo.eFieldID)m_iParam[1];
			gs.m_LabyrinthID = (GameLabyrinthInfo.eID)m_iParam[2];
			gs.m_RecoveryLife = m_fParam[0];
			gs.m_TutorialBattle = ( m_iParam[3] != 0 );
		}
	}

	#region シングルトン
	private static GameSystem m_Instance = null;

	public static GameSystem Instance
	{
		get { return m_Instance; }
	}

	//! Awake から呼ばれる（まだ生成されていなければ生成する）
	public static GameSystem InstanceAtAwake
	{
		get {
			if( m_Instance == null ) {
				Create();
			}
			return m_Instance;
		}
	}

	//! GameStart.cs から呼び出し，生成する
	public static GameSystem Create()
	{
		// AddComponent runs Awake on the new object at once, and Awake sets m_Instance, so the
		// return gives the new component. Once an instance exists, calls only return it.
		if( m_Instance == null ) {
			GameObject go = new GameObject( "GameSystem" );
			go.AddComponent<GameSystem>();
		}
		return m_Instance;
	}
	#endregion

	//================================================================
	// 状態
	//================================================================
	private eMode		m_Mode = eMode.eMode_None;
	private eMode		m_ModeBack = eMode.eMode_None;
	/// <summary>
	/// Holds the mode written by SaveData.LoadToGameSystem; only the resume path in LoadNextScene
	/// reads it.
	/// </summary>
	private eMode		m_LoadedMode = eMode.eMode_None;
	/// <summary>
	/// Sub-step counter for eMode_FieldIn, where 0 means the fade-in has not started yet.
	/// LoadNextScene and Warp reset it to 0.
	/// </summary>
	private int			m_Step;
	/// <summary>
	/// One flag per ePause value. All flags are cleared on every scene load, at the title and on
	/// entering the village.
	/// </summary>
	private bool[]		m_Pause = new bool[(int)ePause.eMax];

	/// <summary>
	/// Stays eInvalid until a village or field is entered. Update runs the quest timer from it and
	/// SaveFromGameSystem stores it, so it must be current before a save.
	/// </summary>
	private GameFieldInfo.eFieldID		m_FieldID = GameFieldInfo.eFieldID.eInvalid;
	/// <summary>
	/// Passed to the next scene through GetNextStartPointName. It is null for village departures,
	/// title returns and scene changes that give no point.
	/// </summary>
	private string						m_NextStartPointName = null;
	private GameLabyrinthInfo.eID		m_LabyrinthID = GameLabyrinthInfo.eID.eSolientesVolume;

	private bool		m_TutorialBattle;
	/// <summary>
	/// Remaining recovery-zone life, from 1 (full) to 0 (used up). It is reset to 1 at the title
	/// and on entering the village.
	/// </summary>
	private float		m_RecoveryLife = 1f;
	/// <summary>
	/// Set true on entering the village. ChangeScene and BeginBattle clear it, so saving stays off
	/// through transitions and battles until something sets it again.
	/// </summary>
	private bool		m_EnableSave;
	private bool		m_FinalAnswer;
	private GameItem.eID	m_FinalBoutItem = GameItem.eID.eInvalid;
	/// <summary>
	/// Items given by SetReturnItem. They are added to the item data once, on the next resume from
	/// save, and then dropped.
	/// </summary>
	private MakeReturnItem.DatElement[]	m_ReturnItemArray;

	//================================================================
	// 登録パーツ
	//================================================================
	private PlayerAct		m_Player;
	private Field			m_Field;
	private FieldCamera		m_FieldCamera;
	private BattleCamera	m_BattleCamera;
	private DamagePlate		m_DamagePlate;
	private ShieldPlate		m_ShieldPlate;
	private StaggerRing		m_StaggerRing;
	private FieldLight		m_FieldLight;
	private UIMap			m_UIMap;
	private UIStatusBar		m_UIStatusBar;
	private UIBattleMode	m_UIBattleMode;
	private UIBattleResult	m_UIBattleResult;
	private UIBomb			m_UIBomb;
	private UIItem			m_UIItem;
	private UIFog			m_Fog;
	private GameSave		m_GameSave;
	private GameOver		m_GameOver;
	private HowToControl	m_HowToControl;
	private AttackTrace		m_AttackTrace;
	private Bomb			m_Bomb;
	private UIFade			m_Fade;
	private UIFader			m_Fader;
	private UIFader			m_FaderBG;
	private MessageWindow	m_MessageWindow;
	private NicknameTexture	m_NicknameTexture;
	private UILevelUp		m_LevelUp;
	private UIBattleItem	m_BattleItem;

	// 戦闘
	private EnemySymbol		m_BattleEnemySymbol;
	private TreasureBox		m_BattleTreasureBox;
	private EnemyActBase	m_BattleEnemy;
	private GameEnemyInfo.EnemyDescriptor	m_BtlEnemyDesc;

	// フィールド上のオブジェクト
	private EnemySymbol[]	m_EnemySymbolArray;
	private ItemSymbol[]	m_ItemSymbolArray;
	private TreasureBox[]	m_TreasureBoxArray;

	// シーン名
	public const string SCENE_TITLE		= "Title";
	public const string SCENE_VILLAGE	= "Village";
	public const string SCENE_MENU		= "Menu";
	public const string SCENE_ENDING	= "Ending";
	// フィールドのシーン名は eFieldID の名前から "eField_00_" を除いたもの（例: "lv1fl1"）
	private const string FIELD_SCENE_PREFIX = "eField_00_";

	/// <summary>
	/// Fade lengths are frame counts passed to the faders: 6 for the menu backdrop against 30 for
	/// scene changes.
	/// </summary>
	private const int	FADE_FRAME			= 30;
	private const int	MENU_FADE_FRAME		= 6;
	/// <summary>
	/// 300 frames in all. ReduceRecovryLife subtracts Frame.delta / 300, so a summed delta of 300
	/// drains a full life.
	/// </summary>
	private const float	RECOVERY_LIFE_FRAME	= 30f * 10f;	// 回復帯の寿命（回復している時間）

	/// <summary>
	/// The mode to return to after an event. BeginEvent sets it only when not already in an event,
	/// so a chained event still returns to the mode before the first one.
	/// </summary>
	private eMode		m_EventModeBack = eMode.eMode_None;	// イベント前のモード
	/// <summary>
	/// A null value in eMode_FadeOutToLoad tells LoadNextScene to read the save data and pick the
	/// scene itself.
	/// </summary>
	private string		m_NextSceneName = null;
	private bool		m_bMsgPause;
	/// <summary>
	/// Set by ImpKankoLimo and consumed when the menu finishes closing, which then sends the player
	/// to the village.
	/// </summary>
	private bool		m_bImpKankoLimo;
	private GameEventInfo.eID	m_EventID = GameEventInfo.eID.eInvalid;

	void Awake()
	{
		// A second GameSystem destroys its own object, so the first instance and its state stay in
		// use.
		if( m_Instance != null && m_Instance != this ) {
			Destroy( gameObject );
			return;
		}
		m_Instance = this;
		GENUINE_APPLY = Application.genuine ? 1 : 0;
		DontDestroyOnLoad( gameObject );
	}

	void OnDestroy()
	{
		// Only the registered instance clears the static field, so a destroyed duplicate leaves
		// the live one in place.
		if( m_Instance == this ) {
			m_Instance = null;
		}
	}

	void Update()
	{
		// メッセージでワールドを止めていたなら、閉じたら再開
		if( m_bMsgPause ) {
			MessageWindow msg = GetMessageWindow();
			// A missing window counts as closed, so the world cannot stay frozen after the window
			// is gone.
			if( msg == null || !msg.IsOpen ) {
				m_bMsgPause = false;
				PauseOff( ePause.eWorld );
				PauseOff( ePause.eWorldExceptPlayer );
			}
		}

		// 時間制限のある依頼: 迷宮にいる間、時間が進む
		if( GameFieldInfo.IsLabyrinth( m_FieldID ) ) {
			// IsLabyrinth excludes the village and eInvalid. Inside the labyrinth the timer
			// advances in every mode, including battle, menus and events, and nowhere else.
			UserData.Instance.GetQuestData().UpdateTimer( Time.deltaTime );
		}

		switch( m_Mode ) {
		case eMode.eMode_Field:
			// Field objects are stepped only in plain eMode_Field, and only after a player has
			// been registered.
			if( FieldObjectManager.Instance != null && m_Player != null ) {
				FieldObjectManager.Instance.Main();
			}
			break;

		case eMode.eMode_FieldIn:
			// フィールドのシーンを読み込んだ直後
			if( m_Step == 0 ) {
				// The first frame after the load starts the fade-in. Later frames wait for it to
				// finish and, when a player exists, for its weapon to be ready, then switch to
				// Field and auto-save.
				GetFader().FadeIn( FADE_FRAME );
				m_Step = 1;
			} else if( GetFader().IsComplete && ( m_Player == null || m_Player.CheckPreparationWeapon() ) ) {
				// 武器のシーンが読み込まれるまで待つ（MenuCtrl と同じ）
				m_Mode = eMode.eMode_Field;
				AutoSave();
			}
			break;

		case eMode.eMode_WarpIn:
			// Waits for the player's warp-in animation; without a player the scene changes at
			// once. A warp with no target scene reloads the current field's scene, and
			// eMode_FieldOut lets the branch below load it after the fade.
			if( m_Player == null || m_Player.IsCompletedToWarpIn() ) {
				Warp warp = ( m_Player != null ) ? m_Player.GetOnWarp() : null;
				string scene = ( warp != null ) ? warp.GetNextSceneName() : null;
				string point = ( warp != null ) ? warp.GetNextStartPointName() : null;
				ChangeScene( string.IsNullOrEmpty( scene ) ? GetFieldSceneName( m_FieldID ) : scene, point, eMode.eMode_FieldOut );
			}
			break;

		case eMode.eMode_WarpOut:
			if( m_Player == null || m_Player.IsCompletedToWarpOut() ) {
				m_Mode = eMode.eMode_Field;
			}
			break;

		case eMode.eMode_FieldOut:
		case eMode.eMode_VillageOut:
		case eMode.eMode_FadeOutToLoad:
		case eMode.eMode_BackTitle:
			// 暗転を待ってシーン切り替え
			if( GetFader().IsComplete ) {
				// Each of these modes is entered together with a fader FadeOut call, so completion
				// means the screen is dark when the scene is swapped.
				LoadNextScene();
			}
			break;

		case eMode.eMode_FieldToBattle:
			// m_BattleEnemy stays null until the additively loaded enemy registers itself. This
			// waits for that, for the enemy's preparation and for the camera move-in before
			// turning the input parts on.
			if( m_BattleEnemy != null && m_BattleEnemy.IsBattlePrepare()
			 && ( m_BattleCamera == null || m_BattleCamera.IsCompletedToBeIn() ) ) {
				m_Mode = eMode.eMode_Battle;
				SetBattleParts( true );
				if( EventManager.Instance.Check( GameEventInfo.eSituationType.eBattleStart ) ) {
					StartEvent( GameEventInfo.eSituationType.eBattleStart );	// 戦闘開始のイベント（チュートリアル・最終戦）
				}
			}
			break;

		case eMode.eMode_Battle:
			// A win is taken only when the enemy is dead and its down animation has finished. Gold
			// is added once because the mode changes in the same step; e.g. 120 money plus 30 gold
			// stores 150.
			if( m_BattleEnemy != null && m_BattleEnemy.IsDead() && m_BattleEnemy.IsCompleteToDown() ) {
				m_Mode = eMode.eMode_BattleResult;
				PlayerData pd = UserData.Instance.GetPlayerData();
				pd.SetMoney( (int)pd.GetMoney() + m_BattleEnemy.GetGold() );
				if( m_UIBattleResult != null ) {
					m_UIBattleResult.DrawResult();
				}
			}
			break;

		case eMode.eMode_BattleResult:
			if( m_UIBattleResult == null || m_UIBattleResult.IsComlete ) {
				// The beaten symbol is removed, or the treasure box is told its enemy is beaten.
				// The matching StartBattle left at most one of the two non-null.
				if( m_BattleEnemySymbol != null ) {
					m_BattleEnemySymbol.Extinct();
				}
				if( m_BattleTreasureBox != null ) {
					m_BattleTreasureBox.BeatedEnemy();
				}
				EndBattle();
			}
			break;

		case eMode.eMode_BattleToField:
			// カメラが戻り、敵が消えたら（EnemyActBase が自分のシーンを破棄する）フィールドへ
			if( ( m_BattleCamera == null || m_BattleCamera.IsCompletedToBeOut() ) && m_BattleEnemy == null ) {
				// Once the camera is back, the battle references and tutorial flag are cleared and
				// the fog is shown again, before any after-battle event starts.
				if( m_BattleCamera != null ) {
					m_BattleCamera.Deactivate();
				}
				if( m_Player != null ) {
					m_Player.BackToField();
				}
				m_BattleEnemySymbol = null;
				m_BattleTreasureBox = null;
				m_BtlEnemyDesc = null;
				m_TutorialBattle = false;
				m_Mode = eMode.eMode_Field;
				if( m_Fog != null ) {
					m_Fog.Show();
				}
				if( EventManager.Instance.Check( GameEventInfo.eSituationType.eBattleEnd ) ) {
					StartEvent( GameEventInfo.eSituationType.eBattleEnd );		// ボス戦後のイベント
				}
			}
			break;

		case eMode.eMode_MenuBack:
			// When the backdrop fade-in completes, the mode saved by MenuOpen returns. The world
			// and village pause flags are both cleared, whichever one MenuOpen set.
			if( GetFaderBG().IsComplete ) {
				m_Mode = m_ModeBack;
				PauseOff( ePause.eWorld );
				PauseOff( ePause.eVillage );
				if( m_bImpKankoLimo ) {
					// 観光リムジン: 村へ帰る
					m_bImpKankoLimo = false;
					m_FieldID = GameFieldInfo.eFieldID.eVillage;
					ChangeScene( SCENE_VILLAGE, null, eMode.eMode_FieldOut );
				}
			}
			break;

		case eMode.eMode_Event:
			// The event manager is stepped every frame. Once it is idle, the event ID is taken and
			// cleared, and then its requested scene change, the ending, or a return to the
			// pre-event mode follows.
			EventManager.Instance.Main();
			if( !EventManager.Instance.IsBusy() ) {
				GameEventInfo.eID id = m_EventID;
				m_EventID = GameEventInfo.eID.eInvalid;
				string scene = EventManager.Instance.GetSceneNameToChange();
				if( scene != null ) {
					// シーンを移るイベント（村へ・エンディングへ）
					if( scene == SCENE_VILLAGE ) {
						// Setting the village ID here keeps it right during the fade;
						// LoadNextScene sets it again when the village scene loads.
						m_FieldID = GameFieldInfo.eFieldID.eVillage;
					}
					ChangeScene( scene, null, eMode.eMode_FieldOut );
				} else if( m_Mode == eMode.eMode_Event ) {
					// 戦闘になるイベントは StartBattle 済み
					if( id == GameEventInfo.eID.eEpilog_Halt || id == GameEventInfo.eID.eEpilog_Work ) {
						// Only the two epilogue events lead into eMode_Ending. Events started by
						// situation type carry eInvalid and never match.
						m_Mode = eMode.eMode_Ending;
					} else {
						// Restores the mode saved by BeginEvent and lifts the village pause that
						// BeginEvent may have set.
						m_Mode = m_EventModeBack;
						PauseOff( ePause.eVillage );
					}
				}
			}
			break;
		}
	}

	//================================================================
	// モード
	//================================================================
	public eMode GetMode() { return m_Mode; }
	public eMode GetModeBack() { return m_ModeBack; }

	// ワープ中もフィールド（PlayerAct はフィールドの処理の中でワープを進める）
	public bool IsFieldMode()
	{
		return m_Mode == eMode.eMode_Field || m_Mode == eMode.eMode_WarpIn || m_Mode == eMode.eMode_WarpOut;
	}

	public bool IsBattleMode()
	{
		// All four battle phases count, so RunAway accepts a call from any of them, including
		// while the camera is still moving in or out.
		return m_Mode == eMode.eMode_FieldToBattle || m_Mode == eMode.eMode_Battle
			|| m_Mode == eMode.eMode_BattleToField || m_Mode == eMode.eMode_BattleResult;
	}

	// チュートリアルの最後（スパーク）を終えたら、普通の戦闘として続く
	public bool TutorialBattle { get { return m_TutorialBattle && !UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialBattleSpark ); } }

	// ワールドが止まっているときは 0
	public float GameSpeed { get { return IsPaused( ePause.eWorld ) ? 0f : 1f; } }

	//! タイトル開始（Title.cs から）
	public void StartTitle()
	{
		// Clears every pause flag along with the field, battle, message-pause and limousine state
		// kept from the previous session.
		PauseOff();
		m_Mode = eMode.eMode_Title;
		m_ModeBack = eMode.eMode_Title;
		m_FieldID = GameFieldInfo.eFieldID.eInvalid;
		m_LabyrinthID = GameLabyrinthInfo.eID.eSolientesVolume;
		m_NextStartPointName = null;
		m_BattleEnemy = null;
		m_BattleEnemySymbol = null;
		m_BtlEnemyDesc = null;
		m_TutorialBattle = false;
		m_bMsgPause = false;
		m_bImpKankoLimo = false;
		ResetRecoveryLife();
	}

	//! はじめから: 村へ（画面は暗転済み）
	public void StartVillage()
	{
		// Loads directly through LoadNextScene without a fade. Because the mode is not
		// eMode_FadeOutToLoad, the save data is not read.
		m_FieldID = GameFieldInfo.eFieldID.eVillage;
		m_NextSceneName = SCENE_VILLAGE;
		m_NextStartPointName = null;
		LoadNextScene();
	}

	//! 村のシーンが始まった（VillageMain.cs から）
	public void EnterVillage()
	{
		// Arriving in the village unpauses everything, refills recovery life, fades in and
		// auto-saves when that option is on.
		PauseOff();
		m_FieldID = GameFieldInfo.eFieldID.eVillage;
		m_Mode = eMode.eMode_Village;
		m_ModeBack = eMode.eMode_Village;
		m_EnableSave = true;	// 村ではメニュー（セーブ）可
		ResetRecoveryLife();
		GetFader().FadeIn( FADE_FRAME );
		AutoSave();
	}

	//! 村から迷宮へ出発（VillageMain.cs から）
	public void OutVillage( GameFieldInfo.eFieldID fieldID )
	{
		// The field ID is recorded before the fade, so the quest timer and saves already see the
		// destination; LoadNextScene resolves it again from the scene name.
		m_FieldID = fieldID;
		ChangeScene( GetFieldSceneName( fieldID ), null, eMode.eMode_VillageOut );
	}

	//! 階段・出口（PlayerAct.cs から）: bVillage なら村へ
	public void SceneChange( bool bVillage )
	{
		// m_FieldID is not changed here; LoadNextScene sets it to eVillage when the village scene
		// loads.
		if( bVillage ) {
			ChangeScene( SCENE_VILLAGE, null, eMode.eMode_FieldOut );
			return;
		}
		// Without a player, or with no scene changer under it, nothing happens and the mode stays
		// as it was.
		SceneChanger sc = ( m_Player != null ) ? m_Player.GetOnSceneChanger() : null;
		if( sc == null ) {
			return;
		}
		ChangeScene( sc.GetNextSceneName(), sc.GetNextStartPointName(), eMode.eMode_FieldOut );
	}

	//! ワープに乗った（PlayerAct.cs から）
	public void Warp()
	{
		// Only the mode changes here; Update finishes the warp once the player's warp-in
		// completes.
		m_Mode = eMode.eMode_WarpIn;
		m_Step = 0;
	}

	//! 落とし穴に落ちた（PlayerAct.cs から）
	public void Fall()
	{
		// As in SceneChange, a missing player or pit leaves everything unchanged.
		Fall fall = ( m_Player != null ) ? m_Player.GetOnFall() : null;
		if( fall == null ) {
			return;
		}
		ChangeScene( fall.GetNextSceneName(), fall.GetNextStartPointName(), eMode.eMode_FieldOut );
	}

	public string GetNextStartPointName() { return m_NextStartPointName; }

	//! 戦闘開始（敵シンボル・ボス）
	public void StartBattle( EnemySymbol symbol )
	{
		// Symbol battles may also start from an event, so events can lead into a fight;
		// treasure-box battles start only from field modes. A null argument or any other mode is
		// ignored.
		if( symbol == null || !( IsFieldMode() || m_Mode == eMode.eMode_Event ) ) {
			return;
		}
		m_BattleEnemySymbol = symbol;
		m_BattleTreasureBox = null;
		BeginBattle( symbol.GetEnemyDesc() );
	}

	//! 戦闘開始（敵入りの宝箱）
	public void StartBattle( TreasureBox tb )
	{
		if( tb == null || !IsFieldMode() ) {
			return;
		}
		m_BattleEnemySymbol = null;
		m_BattleTreasureBox = tb;
		BeginBattle( tb.GetEnemyDesc() );
	}

	private void BeginBattle( GameEnemyInfo.EnemyDescriptor desc )
	{
		// A null descriptor returns before any state changes, apart from the symbol or box the
		// caller already stored.
		if( desc == null ) {
			return;
		}
		m_BtlEnemyDesc = desc;
		m_BattleEnemy = null;
		// The battle always returns to Field, whatever mode it started from, an event included.
		m_ModeBack = eMode.eMode_Field;
		m_Mode = eMode.eMode_FieldToBattle;
		// Tutorial mode holds until the spark tutorial event is completed; the TutorialBattle
		// property checks the same event again on each read.
		m_TutorialBattle = !UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialBattleSpark );
		m_EnableSave = false;
		if( m_Player != null ) {
			m_Player.StartBattle();
		}

		if( m_Fog != null ) {
			m_Fog.Hide();
		}
		if( m_BattleCamera != null ) {
			// The enemy is then loaded as an additive scene named from its type and model type.
			// The battle moves on only when that scene's enemy calls SetBattleEnemy.
			m_BattleCamera.Activate();
			m_BattleCamera.StartIn();
		}
		// 敵をシーンごと読み込む（EnemyActBase.Start で SetBattleEnemy される）
		Application.LoadLevelAdditiveAsync( GameEnemyInfo.GetSceneName( desc.GetEnemyType(), desc.GetEnemyModelType() ) );
	}

	//! 戦闘終了: フィールドへ戻る
	private void EndBattle()
	{
		// Input parts go off first, then the enemy disappears, the player lets go of the arm and
		// the camera starts moving out. Update then waits in BattleToField for the camera and for
		// m_BattleEnemy to read as null.
		SetBattleParts( false );
		if( m_BattleEnemy != null ) {
			m_BattleEnemy.Dissapear();
		}
		if( m_Player != null ) {
			m_Player.ReleaseArm();
		}
		if( m_BattleCamera != null ) {
			m_BattleCamera.StartOut();
		}
		m_Mode = eMode.eMode_BattleToField;
	}

	// 戦闘の入力パーツ（攻撃の軌跡・盾・被ダメージ板）を有効／無効に
	private void SetBattleParts( bool bActive )
	{
		// Each part is optional, and unregistered parts are skipped.
		if( m_AttackTrace != null ) { if( bActive ) m_AttackTrace.Activate(); else m_AttackTrace.Deactivate(); }
		if( m_ShieldPlate != null ) { if( bActive ) m_ShieldPlate.Activate(); else m_ShieldPlate.Deactivate(); }
		if( m_DamagePlate != null ) { if( bActive ) m_DamagePlate.Activate(); else m_DamagePlate.Deactivate(); }
	}

	//! 逃走（ItemData.cs から）
	public void RunAway( bool bSuccess )
	{
		// A failed escape, or a call outside battle, is ignored. A success ends the battle through
		// the same EndBattle as a win, but without the result screen, gold or symbol removal.
		if( !bSuccess || !IsBattleMode() ) {
			return;
		}
		EndBattle();
	}

	//! ゲームオーバー（PlayerAct.cs から）
	public void GameOver()
	{
		// Repeat calls are ignored. The player keeps running while the rest of the world stops,
		// and the previous mode is kept in m_ModeBack.
		if( m_Mode == eMode.eMode_GameOver ) {
			return;
		}
		m_ModeBack = m_Mode;
		m_Mode = eMode.eMode_GameOver;
		PauseOn( ePause.eWorldExceptPlayer );
		if( m_GameOver != null ) {
			m_GameOver.GameOverScreen();
		}
	}

	//! ゲームオーバー画面から「タイトルへ」（GameOver.cs から）
	public void GameOverFadeOut()
	{
		if( m_GameOver != null ) {
			m_GameOver.Out();
		}
		BackTitleScreen();
	}

	//! タイトルへ戻る
	public void BackTitleScreen()
	{
		// The game-over screen is cleared only when leaving from game over. The fade-out then lets
		// Update load the title through eMode_BackTitle.
		if( m_GameOver != null && m_Mode == eMode.eMode_GameOver ) {
			m_GameOver.Clear();
		}
		m_NextSceneName = SCENE_TITLE;
		m_NextStartPointName = null;
		m_Mode = eMode.eMode_BackTitle;
		GetFader().FadeOut( FADE_FRAME );
	}

	//! セーブデータから再開（Title, Menu, GameOver から）
	public void FadeOutToLoad()
	{
		// As in BackTitleScreen, the game-over screen is cleared only when the call comes from
		// game over.
		if( m_GameOver != null && m_Mode == eMode.eMode_GameOver ) {
			m_GameOver.Clear();
		}
		m_NextSceneName = null;		// ロード後に決める
		m_Mode = eMode.eMode_FadeOutToLoad;
		GetFader().FadeOut( FADE_FRAME );
	}

	//! メニューを開く（UIMap.cs から）
	public void MenuOpen()
	{
		// Menus open only from plain village or field mode, not during warps, battles or events.
		// The village or world pause is chosen from the mode, the backdrop darkens to 80% black
		// and the menu scene loads on top.
		if( m_Mode != eMode.eMode_Village && m_Mode != eMode.eMode_Field ) {
			return;
		}
		m_ModeBack = m_Mode;
		m_Mode = eMode.eMode_MenuOpen;
		PauseOn( m_ModeBack == eMode.eMode_Village ? ePause.eVillage : ePause.eWorld );
		GetFaderBG().FadeOut( MENU_FADE_FRAME, new Color( 0, 0, 0, 0.8f ) );
		Application.LoadLevelAdditiveAsync( SCENE_MENU );
	}

	//! メニューを閉じる（MenuCtrl.cs から）
	public void MenuBack()
	{
		// Update finishes the close in eMode_MenuBack once the backdrop fade completes.
		m_Mode = eMode.eMode_MenuBack;
		GetFaderBG().FadeIn( MENU_FADE_FRAME, new Color( 0, 0, 0, 0.8f ) );
	}

	//! 観光リムジンのチケット（MenuItems.cs から）: メニューを閉じたら村へ
	public void ImpKankoLimo()
	{
		// Outside the open menu only the flag is set, and it takes effect at the next menu close.
		// While the menu is open, it is closed and the MenuUI object is destroyed at once.
		m_bImpKankoLimo = true;
		if( m_Mode == eMode.eMode_MenuOpen ) {
			MenuBack();
			GameObject menu = GameObject.Find( "/MenuUI" );
			if( menu != null ) {
				Helper.DestroyAll( menu );
			}
		}
	}

	//! イベント開始
	public void StartEvent( GameEventInfo.eID id )
	{
		// The mode switches to eMode_Event before the manager boots, so Update steps the event
		// from then on.
		BeginEvent( id );
		EventManager.Instance.Boot( id );
	}

	public void StartEvent( GameEventInfo.eSituationType type )
	{
		// Events started by situation type keep eInvalid as their ID, so the end-of-event check
		// never treats them as epilogues.
		BeginEvent( GameEventInfo.eID.eInvalid );
		EventManager.Instance.Boot( type );
	}

	//! ボス戦前など、ワールドを止めないイベント
	public void StartEventActiveTime( GameEventInfo.eID id )
	{
		// Forwards to StartEvent(id) with no further step, so the same pauses apply.
		StartEvent( id );
	}

	private void BeginEvent( GameEventInfo.eID id )
	{
		// The village screen is paused here; the world is not, so field-side systems keep their
		// own pause state during the event.
		if( m_Mode != eMode.eMode_Event ) {
			m_EventModeBack = m_Mode;
		}
		if( m_Mode == eMode.eMode_Village ) {
			PauseOn( ePause.eVillage );		// 村の画面はイベントが終わるまで止める
		}
		m_EventID = id;
		m_Mode = eMode.eMode_Event;
	}

	//================================================================
	// シーン切り替え
	//================================================================
	//! 暗転してから scene へ（startPoint はプレイヤーの開始位置のオブジェクト名）
	private void ChangeScene( string scene, string startPoint, eMode modeDuring )
	{
		// Every scene change passes through here. It records the target and start point, sets the
		// waiting mode, turns saving off and starts the fade, and Update calls LoadNextScene when
		// the fade completes.
		m_NextSceneName = scene;
		m_NextStartPointName = startPoint;
		m_Mode = modeDuring;
		m_EnableSave = false;
		GetFader().FadeOut( FADE_FRAME );
	}

	private void LoadNextScene()
	{
		// On the resume path, m_LoadedMode is preset to Village, so the village is chosen unless
		// the load writes another mode, as LoadToGameSystem does.
		if( m_Mode == eMode.eMode_FadeOutToLoad && m_NextSceneName == null ) {
			// セーブデータを読み込み、保存したモードの場所から再開
			m_LoadedMode = eMode.eMode_Village;
			UserData.Instance.GameDataLoad();
			// サーバーからの返却アイテム（タイトルのコンティニューで受け取ったもの）を一度だけ渡す
			if( m_ReturnItemArray != null ) {
				foreach( MakeReturnItem.DatElement e in m_ReturnItemArray ) {
					UserData.Instance.GetItemData().AddItem( e.m_ItemID, e.m_Num );
				}
				// Nulling the array means each SetReturnItem grants its items only once.
				m_ReturnItemArray = null;
			}
			// Only a saved Field mode with a labyrinth field ID resumes in that field. E.g. Field
			// with eField_00_lv2fl3 loads lv2fl3, while Village mode, or a village field ID, loads
			// the village.
			if( m_LoadedMode == eMode.eMode_Field && GameFieldInfo.IsLabyrinth( m_FieldID ) ) {
				m_NextSceneName = GetFieldSceneName( m_FieldID );
			} else {
				m_FieldID = GameFieldInfo.eFieldID.eVillage;
				m_NextSceneName = SCENE_VILLAGE;
			}
		}

		string scene = m_NextSceneName;
		// Cleared before loading so that a later FadeOutToLoad sees null and takes the resume
		// path.
		m_NextSceneName = null;
		PauseOff();
		m_bMsgPause = false;
		m_Step = 0;

		// シーン内の登録パーツは読み込みで消える
		m_EnemySymbolArray = null;
		m_ItemSymbolArray = null;
		m_TreasureBoxArray = null;
		m_BattleEnemy = null;
		m_BattleEnemySymbol = null;

		// The mode is chosen from the scene name; anything other than the title, ending or village
		// is treated as a field.
		if( scene == SCENE_TITLE ) {
			m_Mode = eMode.eMode_Title;
		} else if( scene == SCENE_ENDING ) {
			m_Mode = eMode.eMode_Ending;
		} else if( scene == SCENE_VILLAGE ) {
			m_FieldID = GameFieldInfo.eFieldID.eVillage;
			m_Mode = eMode.eMode_Village;
		} else {
			GameFieldInfo.eFieldID id = GetFieldIDFromScene( scene );
			// An unrecognised scene name keeps the previous field ID but still enters
			// eMode_FieldIn.
			if( id != GameFieldInfo.eFieldID.eInvalid ) {
				m_FieldID = id;
			}
			m_Mode = eMode.eMode_FieldIn;
			m_ModeBack = eMode.eMode_Field;
			// The field object manager is created and the furthest-reached floor is updated before
			// the scene loads.
			FieldObjectManager.Create();
			UpdateAchieveField();
		}
		// Application.LoadLevel replaces the current scene; this object survives because Awake
		// called DontDestroyOnLoad.
		Application.LoadLevel( scene );
	}

	/// <summary>
	/// The village maps to its own scene. A labyrinth ID maps to its prefixed member name with the
	/// prefix removed, e.g. eField_00_lv2fl4 gives lv2fl4, and any other value falls back to its
	/// enum name.
	/// </summary>
	public static string GetFieldSceneName( GameFieldInfo.eFieldID id )
	{
		if( id == GameFieldInfo.eFieldID.eVillage ) {
			return SCENE_VILLAGE;
		}
		// 同じ値の別名（eStartProtection 等）ではなく eField_00_ の名前から
		foreach( string name in System.Enum.GetNames( typeof( GameFieldInfo.eFieldID ) ) ) {
			// Enum.Parse gives each member's value. Aliases with the same value lack the prefix,
			// so the name test skips them.
			if( name.StartsWith( FIELD_SCENE_PREFIX ) && System.Enum.Parse( typeof( GameFieldInfo.eFieldID ), name ).Equals( id ) ) {
				return name.Replace( FIELD_SCENE_PREFIX, string.Empty );
			}
		}
		return id.ToString();
	}

	/// <summary>
	/// Reverses GetFieldSceneName over labyrinth IDs only. E.g. lv1fl4 gives the value 3, while
	/// Village, Title or unknown names give eInvalid.
	/// </summary>
	public static GameFieldInfo.eFieldID GetFieldIDFromScene( string scene )
	{
		foreach( GameFieldInfo.eFieldID id in System.Enum.GetValues( typeof( GameFieldInfo.eFieldID ) ) ) {
			if( GameFieldInfo.IsLabyrinth( id ) && GetFieldSceneName( id ) == scene ) {
				return id;
			}
		}
		return GameFieldInfo.eFieldID.eInvalid;
	}

	// 最終踏破フロアを更新
	private void UpdateAchieveField()
	{
		// Progress is kept per difficulty and only moves forward in enum order. E.g. with lv1fl4
		// (3) recorded, entering lv1fl2 (1) keeps 3; an out-of-range difficulty or a non-labyrinth
		// field changes nothing.
		int diff = (int)GetDifficulty();
		LabyrinthData.SolientesTowerData[] towerData = UserData.Instance.GetLabyrinthData().GetSolientesTowerData();
		if( diff >= 0 && diff < towerData.Length && GameFieldInfo.IsLabyrinth( m_FieldID ) && towerData[diff].m_AchieveFldID < m_FieldID ) {
			towerData[diff].m_AchieveFldID = m_FieldID;
		}
	}

	// オートセーブ（オプションで有効なとき）
	private void AutoSave()
	{
		// Saves only when the option is on and a GameSave part is registered.
		if( UserData.Instance.GetSystemData().m_AutoSave && m_GameSave != null ) {
			m_GameSave.Save();
		}
	}

	//================================================================
	// ポーズ
	//================================================================
	public bool IsPaused( ePause pause ) { return m_Pause[(int)pause]; }
	public bool IsPausedPlayer() { return m_Pause[(int)ePause.eWorld] || m_Pause[(int)ePause.ePlayer]; }
	public bool IsPausedGimmick() { return m_Pause[(int)ePause.eWorld] || m_Pause[(int)ePause.eWorldExceptPlayer]; }
	public void PauseOn( ePause pause ) { m_Pause[(int)pause] = true; }
	public void PauseOff( ePause pause ) { m_Pause[(int)pause] = false; }
	/// <summary>
	/// Clears every pause category at once.
	/// </summary>
	public void PauseOff()
	{
		for( int i = 0; i < m_Pause.Length; i++ ) m_Pause[i] = false;
	}

	//================================================================
	// 登録
	//================================================================
	public void SetPlayer( PlayerAct player ) { m_Player = player; }
	public PlayerAct GetPlayer() { return m_Player; }
	public void SetField( Field field ) { m_Field = field; }
	public Field GetField() { return m_Field; }
	public void SetFieldCamera( FieldCamera cam ) { m_FieldCamera = cam; }
	public FieldCamera GetFieldCamera() { return m_FieldCamera; }
	public void SetBattleCamera( BattleCamera cam ) { m_BattleCamera = cam; }
	public BattleCamera GetBattleCamera() { return m_BattleCamera; }
	public void SetDamagePlate( DamagePlate plate ) { m_DamagePlate = plate; }
	public DamagePlate GetDamagePlate() { return m_DamagePlate; }
	public void SetShieldPlate( ShieldPlate plate ) { m_ShieldPlate = plate; }
	public ShieldPlate GetShieldPlate() { return m_ShieldPlate; }
	public void SetStaggerRing( StaggerRing ring ) { m_StaggerRing = ring; }
	public StaggerRing GetStaggerRing() { return m_StaggerRing; }
	public void SetFieldLight( FieldLight light ) { m_FieldLight = light; }
	public FieldLight GetFieldLight() { return m_FieldLight; }
	public void SetUIMap( UIMap map ) { m_UIMap = map; }
	public UIMap GetUIMap() { return m_UIMap; }
	public void SetUIStatusBar( UIStatusBar bar ) { m_UIStatusBar = bar; }
	public UIStatusBar GetUIStatusBar() { return m_UIStatusBar; }
	public void SetUIBattleMode( UIBattleMode ui ) { m_UIBattleMode = ui; }
	public UIBattleMode GetUIBattleMode() { return m_UIBattleMode; }
	public void SetUIBattleResult( UIBattleResult ui ) { m_UIBattleResult = ui; }
	public UIBattleResult GetUIBattleResult() { return m_UIBattleResult; }
	public void SetUIBomb( UIBomb ui ) { m_UIBomb = ui; }
	public UIBomb GetUIBomb() { return m_UIBomb; }
	public void SetUIItem( UIItem ui ) { m_UIItem = ui; }
	public UIItem GetUIItem() { return m_UIItem; }
	public void SetFog( UIFog fog ) { m_Fog = fog; }
	public void SetGameSave( GameSave save ) { m_GameSave = save; }
	public GameSave GetGameSave() { return m_GameSave; }
	public void SetGameOver( GameOver over ) { m_GameOver = over; }
	public void SetHowToControl( HowToControl htc ) { m_HowToControl = htc; }
	public HowToControl GetHowToControl() { return m_HowToControl; }
	public void SetAttackTrace( AttackTrace trace ) { m_AttackTrace = trace; }
	public AttackTrace GetAttackTrace() { return m_AttackTrace; }
	public void SetBomb( Bomb bomb ) { m_Bomb = bomb; }
	public Bomb GetBomb() { return m_Bomb; }
	//! フェード（UIFade.cs の Start から）: 画面全体のフェードと、背景の暗幕を作る
	public void SetFader( UIFade fade )
	{
		// A null or already-linked fade is ignored. The backdrop fader is added first and cleared
		// at once, then the screen fader; both come from the same UIFade.
		if( fade == null || fade == m_Fade ) {
			return;
		}
		m_Fade = fade;
		m_FaderBG = fade.AddFader( 0.1f );
		m_FaderBG.Clear();
		m_Fader = fade.AddFader( 0.0f );
	}

	public UIFader GetFader()
	{
		// Both fader getters first re-link to the current scene's UIFade if the previous one was
		// destroyed. They return null when the scene has none.
		FindFade();
		return m_Fader;
	}

	public UIFader GetFaderBG()
	{
		FindFade();
		return m_FaderBG;
	}

	// シーンが変わってフェードが消えていたら、新しいシーンのものを使う
	private void FindFade()
	{
		// Unity reports a destroyed UIFade as null, so the first call after a scene change looks
		// up the new one.
		if( m_Fade == null ) {
			UIFade fade = (UIFade)Object.FindObjectOfType( typeof( UIFade ) );
			if( fade != null ) {
				SetFader( fade );
			}
		}
	}

	public MessageWindow GetMessageWindow()
	{
		// The window is cached after a lookup by object name. A destroyed window reads as null, so
		// it is searched for again in the next scene.
		if( m_MessageWindow == null ) {
			GameObject go = GameObject.Find( "MessageWindow" );
			m_MessageWindow = ( go != null ) ? go.GetComponent<MessageWindow>() : null;
		}
		return m_MessageWindow;
	}

	//! メッセージを開き、閉じるまでワールドを止める
	public void MessageWindowOpen( string message, TextAnchor anchor, MessageWindow.eButton button, bool bTyping )
	{
		// Update lifts the world pause once the window closes, through m_bMsgPause.
		GetMessageWindow().Open( message, anchor, button, bTyping );
		PauseOn( ePause.eWorld );
		m_bMsgPause = true;
	}
	//! ニックネーム画像（GREE にログインしているときだけ）
	public NicknameTexture GetNicknameTexture()
	{
		// Returns null unless the GREE object exists and reports a login. The component is added
		// to this persistent object once and then reused.
		if( BBGreeObject.Instance == null || !BBGreeObject.Instance.IsLogin() ) {
			return null;
		}
		if( m_NicknameTexture == null ) {
			m_NicknameTexture = gameObject.AddComponent<NicknameTexture>();
		}
		return m_NicknameTexture;
	}
	public void SetLevelUp( UILevelUp levelUp ) { m_LevelUp = levelUp; }
	public UILevelUp GetLevelUp() { return m_LevelUp; }
	public void SetBattleItem( UIBattleItem ui ) { m_BattleItem = ui; }
	public UIBattleItem GetBattleItem() { return m_BattleItem; }

	//================================================================
	// フィールド・戦闘の状態
	//================================================================
	public GameFieldInfo.eFieldID GetFieldID() { return m_FieldID; }
	public void SetLabyrinthID( GameLabyrinthInfo.eID id ) { m_LabyrinthID = id; }
	public GameLabyrinthInfo.eID GetLabyrinthID() { return m_LabyrinthID; }
	public GameLabyrinthInfo.eDifficulty GetDifficulty() { return GameLabyrinthInfo.GetDifficulty( m_LabyrinthID ); }
	public void SetBattleEnemy( EnemyActBase enemy ) { m_BattleEnemy = enemy; }
	public EnemyActBase GetBattleEnemy() { return m_BattleEnemy; }
	public EnemySymbol GetBattleEnemySymbol() { return m_BattleEnemySymbol; }
	public GameEnemyInfo.EnemyDescriptor GetBtlEnemyDesc() { return m_BtlEnemyDesc; }
	// フィールド上のオブジェクト（フィールドのシーンにいる間）
	public EnemySymbol[] GetEnemySymbolArrayOnField()
	{
		// Built on the first request per scene, and only once a Field is registered. Only
		// LoadNextScene clears it, so objects created after the first call are not in the array.
		if( m_EnemySymbolArray == null && m_Field != null ) {
			m_EnemySymbolArray = FindAll<EnemySymbol>();
		}
		return m_EnemySymbolArray;
	}

	public ItemSymbol[] GetItemSymbolArrayOnField()
	{
		if( m_ItemSymbolArray == null && m_Field != null ) {
			m_ItemSymbolArray = FindAll<ItemSymbol>();
		}
		return m_ItemSymbolArray;
	}

	public TreasureBox[] GetTreasureBoxOnField()
	{
		if( m_TreasureBoxArray == null && m_Field != null ) {
			m_TreasureBoxArray = FindAll<TreasureBox>();
		}
		return m_TreasureBoxArray;
	}

	private static T[] FindAll<T>() where T : Component
	{
		// Copies the result of Object.FindObjectsOfType into a typed array, in whatever order
		// Unity returns.
		Object[] objs = Object.FindObjectsOfType( typeof( T ) );
		T[] array = new T[objs.Length];
		for( int i = 0; i < objs.Length; i++ ) {
			array[i] = (T)objs[i];
		}
		return array;
	}
	/// <summary>
	/// Consumed on the next resume from save in LoadNextScene.
	/// </summary>
	public void SetReturnItem( MakeReturnItem.DatElement[] array ) { m_ReturnItemArray = array; }
	public void SetEnableSave( bool bEnable ) { m_EnableSave = bEnable; }
	public bool IsEnableSave() { return m_EnableSave; }
	public void SetFinalBoutItem( GameItem.eID id ) { m_FinalBoutItem = id; }
	public GameItem.eID GetFinalBoutItem() { return m_FinalBoutItem; }
	// 最終戦の経験値: 次のレベルまで
	public int GetFinalBoutExp() { return (int)UserData.Instance.GetPlayerData().GetNextLevelExp(); }

	// ソリエンテスの塔の最後の答え（EventManager の「はい/いいえ」の選択）: はいならエピローグ「停止」
	public void SetFinalAnswerInSolyentTower( bool bYes ) { m_FinalAnswer = bYes; }
	public bool GetFinalAnswerInSolyentTower() { return m_FinalAnswer; }

	// 回復帯: 回復するほど寿命が減り、0 で使えなくなる
	public bool IsUseRecovery() { return m_RecoveryLife > 0f; }
	public float RecoveryRatio() { return m_RecoveryLife; }
	/// <summary>
	/// Each call subtracts Frame.delta / 300 and clamps at 0; e.g. from 1, a delta of 30 leaves
	/// 0.9.
	/// </summary>
	public void ReduceRecovryLife() { m_RecoveryLife = Mathf.Max( 0f, m_RecoveryLife - Frame.delta / RECOVERY_LIFE_FRAME ); }
	public void ResetRecoveryLife() { m_RecoveryLife = 1f; }

	//! 戦闘結果のクエスト更新（UIBattleResult.cs から）: 探索対象の敵を倒した
	public void UpdateQuest( GameItem.eID itemID )
	{
		// 討伐依頼: 倒した敵（迷宮・階の範囲内。依頼シンボルの依頼はそのシンボル）を数える
		QuestData qd = UserData.Instance.GetQuestData();
		// Walks the active quests. A beat-enemy quest counts only while m_IParam[1] is above 0: a
		// quest-symbol quest matches by the symbol's quest ID, otherwise by enemy type, model,
		// labyrinth and field range. E.g. with a range of eField_00_lv1fl1 to eField_00_lv1bsrm0,
		// a win on lv1fl3 counts but a win on lv2fl1 does not.
		for( int i = qd.Begin(); !qd.IsEnded( i ); i = qd.Next( i ) ) {
			QuestData.ActiveQuestWork work = qd.Get( i );
			GameQuest.QuestInfo_BeatEnemy beat = GameQuest.GetQuestInfo( work.m_QuestID ) as GameQuest.QuestInfo_BeatEnemy;
			if( beat != null && work.m_IParam[1] > 0 && ( beat.m_bQuestSymbol
				? m_BattleEnemySymbol != null && m_BattleEnemySymbol.IsQuestType() && m_BattleEnemySymbol.GetQuestID() == beat.m_ID
				: m_BtlEnemyDesc.GetEnemyType() == beat.m_EnemyID && m_BtlEnemyDesc.GetEnemyModelType() == beat.m_EnemyMdlID
				  && m_LabyrinthID == beat.m_LabyrinthID && m_FieldID >= beat.m_MinFldID && m_FieldID <= beat.m_MaxFldID ) ) {
				// E.g. a count of 3 becomes 2. At 0 the quest stops matching in later battles.
				work.m_IParam[1]--;
				// 依頼シンボルは残りがなくなってから倒したことにする（それまでは復活する）
				if( beat.m_bQuestSymbol && work.m_IParam[1] == 0 ) m_BattleEnemySymbol.BeatedQuestEnemy();
			}
		}
	}
	/// <summary>
	/// These sound helpers only forward to GameSound.Instance.
	/// </summary>
	public void NoteOnDecide() { GameSound.Instance.NoteOnDecide(); }
	public void NoteOnCancel() { GameSound.Instance.NoteOnCancel(); }
	public void NoteOnNext() { GameSound.Instance.NoteOnNext(); }

	// メニューを開いているときは、開いたときのモードで
	eMode GetSaveMode() { return ( IsFieldMode() || ( m_Mode == eMode.eMode_MenuOpen && m_ModeBack == eMode.eMode_Field ) ) ? eMode.eMode_Field : eMode.eMode_Village; }
}
