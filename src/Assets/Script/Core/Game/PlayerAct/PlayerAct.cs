/*
 * Drives the player character. Each frame, Update sends work to FieldMain or BattleMain according
 * to the game mode. FieldMain runs an action state machine keyed by m_ActID. BattleMain handles
 * AP, touch input for guarding and attacking, and enchant timers. LateUpdate then poses the body,
 * neck and weapon, tints the renderers by status and counts down the disease and invincibility
 * timers. Movement goes through CharacterController.Move, whose OnControllerColliderHit callbacks
 * choose an encounter symbol, pick up items and slide input along walls, while CheckFieldTouch
 * raycasts the floor for warps, falls, poison, slip tiles, chests, doors and events. HP, AP,
 * diseases and the status timers live in the shared PlayerData, and Start must run first because
 * it resolves the joints, the sound table and the key-direction table.
 */
using UnityEngine;

public class PlayerAct :
	MonoBehaviour
{
	// 定数宣言
	public static float[] DAMAGE_LV_TBL = new float[] {
		0.2f,	// HP比率 ≧これ：ダメージ大
		0.1f,	// HP比率 ≧これ：ダメージ中
	};
	public static float[] HIT_LV_TBL = new float[] {
		1.25f,	// 攻撃力 ≧これ：ヒットエフェクトL
		0.5f,	// 攻撃力 ≧これ：ヒットエフェクトM
	};
	/// <summary>
	/// Distance per Frame.delta unit used for normal walking, for the warp approach and for the
	/// treasure and boss-event approach. Idaten walking uses m_RunSpeed instead.
	/// </summary>
	private const float m_WalkSpeed = 0.175f;					// 歩行速度
	private const float m_RunSpeed = 1f;						// 走りの速度
	private const float m_SlipSpeed = 0.25f;					// スリップ速度
	private const float m_DirAngleSpeed = 0.1f;					// 向きの回転速度
	private const float m_DirAngleLimit = 30f;					// 向き一度に変化できる回転限度
	private const float m_OrientLimit = 30f;					// しゃがみ左右振り限界
	/// <summary>
	/// Upper bound of m_BlowFrameLeft. DamageOnField scales it by the damage size, and DamageMain
	/// divides the remaining time by it to get the shrinking push.
	/// </summary>
	private const float m_BlowTime = 5f;						// 吹き飛び時間
	/// <summary>
	/// Period of m_StatusAnimationFrame. The tint flashes use sin(PI * frame / 20), so brightness
	/// goes 1 → 0.75 → 1 once every 20 frames.
	/// </summary>
	private const float m_StatusAnimationTime = 20f;			// バッドステータスアニメーション時間
	/// <summary>
	/// IsAlmostDead compares HP against (int)(HpMax * 0.2). For example, HpMax 57 gives 11.4,
	/// truncated to 11, so 11 HP or less counts as almost dead.
	/// </summary>
	private const float m_AlmostDeadThreshold = 0.2f;			// 虫の息になる限界(HP比率)
	private const float m_RecoverySpd = 0.01f;					// 回復速度：MAXHP比率
	/// <summary>
	/// Compared against Helper.GetFRandom in PoisonDamage, but only when bAddDisease is true, which
	/// is the poison-floor path and not the walking-while-poisoned path.
	/// </summary>
	private const float m_PoisonLvUpPercent = 0.1f;				// 毒レベルアップ確率
	private const int m_FadeoutBGMToDie = 60;					// 死亡時のBGMフェードアウト時間

	// 意識系
	private const float m_AwareAngle = 100f;					// 意識可能戦闘敵方向限界角
	/// <summary>
	/// When aware in battle, AP rises by ApMax/45 per Frame.delta, so an empty bar refills in 45
	/// delta units. The unaware rate divides by 90 instead.
	/// </summary>
	private const float m_ApFullRecvTime = 45.0f;				// AP全回復時間

	// 移動系
	private const float m_WarpAnimation = 10; // ワープアニメーション時間

	// 毒系
	private const int m_SpanOfFootOnPoison = 25;				// 毒レベル足にかかるフレーム数
	/// <summary>
	/// PoisonDamage computes (int)(lv * lv * HpMax * 0.001) with a minimum of 1. For example, lv 3
	/// and HpMax 500 give 4.5, which becomes 4.
	/// </summary>
	private const float m_PoisonDamage = 0.001f;				// 毒ダメージ (MaxHP * PoisonLV * PoisonLV * PoisonDamage)

	// 守備系
	private const float m_GuardReductionCoeff = 0.1f;			// 守備時のダメージ係数
	private const float m_BossGuardReductionCoeff = 0.22f;		// ボス戦守備時のダメージ係数
	private const float m_LastBossGuardReductionCoeff = 0.27f;	// ラスボス戦守備時のダメージ係数

	// エンチャント系
	private const int m_EnchantTypeNum = 5;						// エンチャント種類数
	private const float m_EnchantAtkCoeff = 1.7f;				// 攻撃力が1.7倍
	private const float m_EnchantDefCoeff = 0.3f;				// 受けるダメージが30パーセントになる
	private const float m_EnchantAtkFollowCoeff = 3f;			// AP付与
	private const float m_EnchantApCoeff = 0.3f;				// AP消費量が30パーセントになる

	// コンボ系
	private const float COMBO_TIME = 1f;

	// 定数集合
	public enum eActionID : int
	{
		/// <summary>
		/// m_ActID only changes through UpdateAction or by direct assignment there. FieldMain calls
		/// one *Main per value; UseItem and Arm have empty cases and ItemGet has no case.
		/// </summary>
		eActionIdle = 0,	// 待機
		eActionWalk,		// 移動
		eActionArm,			// 戦闘用意
		eActionUseItem,		// アイテム使用
		eActionDamage,		// ダメージ
		eActionDown,		// 行動不能
		eActionWarp,		// ワープ
		eActionFall,		// 落下
		eActionSlip,		// 滑り
		eActionItemGet,		// アイテム入手
		eActionTreasure,	// 宝箱
		eActionBossBtlEvent,	// ボス戦イベント
	};
	public enum eSE_ID : int
	{
		/// <summary>
		/// Each value is an index into both m_SeNameTbl and m_SndPlayerArray, so this order must
		/// match the name table. eMax sizes the player array.
		/// </summary>
		eVoice_Down = 0,
		eVoice_Damage,
		eWarp,
		eRecovery,
		eFoot1,
		eFoot2,
		eFoot3,
		eFoot4,
		eDmgS,
		eDmgM,
		eDmgL,
		eHitS,
		eHitM,
		eHitL,
		eGrd,
		eGrdReduc,
		eArm,
		eReleaseArm,
		eVoice_Down_Girl,
		eVoice_Damage_Girl,

		eMax,
	}
	/// <summary>
	/// InitSound matches these strings against child GameObject names. Entry i is bound to eSE_ID
	/// value i, so inserting a name shifts every later sound.
	/// </summary>
	private string[] m_SeNameTbl = new string[] {
		"voice_down",
		"voice_dmg",
		"SE_warp",
		"SE_recovery",
		"SE_foot1",
		"SE_foot2",
		"SE_foot3",
		"SE_foot4",
		"SE_dmg_s",
		"SE_dmg_m",
		"SE_dmg_l",
		"SE_hit_s",
		"SE_hit_m",
		"SE_hit_l",
		"SE_grd",
		"SE_grd_red",
		"SE_arm",
		"SE_arm_res",
		"voice_dwn_girl",
		"voice_dmg_girl",
	};
	/// <summary>
	/// Attack uses this to choose the hit SE: eBig gives eHitL, eMiddle gives eHitM, and anything
	/// else gives eHitS.
	/// </summary>
	public enum eAttackLvType // 攻撃アニメーションの種類
	{
		eBig = 0,
		eMiddle = 1,
		eLow = 2,
	}
	/// <summary>
	/// Index into DAMAGE_LV_TBL. eLarge selects the 0.2 share of HpMax and eMiddle the 0.1 share,
	/// used for damage SE choice, camera shake and knockback length.
	/// </summary>
	public enum eLvType // ダメージレベル
	{
		eLarge = 0, // 大きい
		eMiddle,	// 中ぐらい
	}

	/// <summary>
	/// Fetched in Awake and again in Start. HP, AP, diseases, weapon, and the invincible, invisible
	/// and can't-use timers are all read from and written to this object.
	/// </summary>
	private PlayerData m_PlayerData;

	/// <summary>
	/// Tick countdown while moving on a poison floor. CheckFieldTouch sets it to 0 whenever the
	/// floor has no poison, so the first moving frame back on poison ticks at once.
	/// </summary>
	private float m_NumberOfFootOnPoison;
	/// <summary>
	/// Tick countdown for the poisoned status itself. It is used while walking on the field and
	/// while guarding or attacking in battle.
	/// </summary>
	private float m_NumberOfFootWithPoison;

	/// <summary>
	/// Only y is used. It holds the yaw in degrees, is kept within [0, 360] by UpdateDirection and
	/// UpdateDirectionToDir, and the transform rotation is rebuilt from it.
	/// </summary>
	private Vector3 m_DirRot = Vector3.zero;
	/// <summary>
	/// Neck world angles captured by SetTransform. UpdateBodyOrient reapplies them, adding the yaw
	/// turned since that capture.
	/// </summary>
	private Vector3 m_BaseNeckAngles = Vector3.zero;
	/// <summary>
	/// Horizontal unit direction of the current knockback, set in DamageOnField.
	/// </summary>
	private Vector3 m_BlowDir = Vector3.zero;

	// the key info needs at every game mode of updating
	private struct KeyInfo
	{
		public Vector3 m_Forward;
		public int m_KeyStat;
		public float m_KeyOrient;
	};
	private KeyInfo m_KeyInfo;
	private eActionID m_ActID;
	/// <summary>
	/// Action restored by BackToField and ItemGetMain. StartBattle keeps Slip, Treasure and
	/// BossBtlEvent here and stores Idle for every other action.
	/// </summary>
	private eActionID m_ActIDToRebert;
	/// <summary>
	/// Facing at battle start. During eMode_BattleToField the player turns back to it.
	/// </summary>
	private Vector3 m_ForwardToRevert = Vector3.zero;
	/// <summary>
	/// Horizontal unit vector from the player to the battle symbol, captured in StartBattle.
	/// IsArmed and the FieldToBattle turn use it.
	/// </summary>
	private Vector3 m_DirToEneSym = Vector3.zero;
	/// <summary>
	/// Lean yaw in degrees added to the body root in UpdateBodyOrient. MoveAndRotate lerps it
	/// toward m_KeyInfo.m_KeyOrient.
	/// </summary>
	private float m_BodyOrient;
	private bool m_bWeaponPrepare;
	/// <summary>
	/// Position before the most recent move, written by SetTransform and MoveCharacterController.
	/// </summary>
	private Vector3 m_OldTransformPos = Vector3.zero;
	private Vector3 m_MoveDir = Vector3.zero;
	/// <summary>
	/// Set in StartBattle when the enemy is within m_AwareAngle of the player's facing. Battle
	/// touch input is read only while this is true, and unaware play turns it on once AP is nearly
	/// full.
	/// </summary>
	private bool m_bAware;
	/// <summary>
	/// Set when AP reaches zero during an attack. It blocks new attacks until AP reaches ApMax -
	/// 0.01.
	/// </summary>
	private bool m_bTired;
	/// <summary>
	/// Weapon-edge notice flags set by BackToField. FieldMain turns each one into a tutorial event,
	/// one per frame, then clears it.
	/// </summary>
	private bool m_bNotifyWF;
	private bool m_bNotifyWFless;
	/// <summary>
	/// Alpha written into every tint colour, derived in LateUpdate from the camera distance. In
	/// eMode_FieldToBattle a value of 0 or below hides the model.
	/// </summary>
	private float m_TransparentRatio = 1f;

	// warp.
	private float m_WarpAnimationFrame;

	// disease.
	private float m_StatusAnimationFrame;

	// damage.
	private float m_BlowFrameLeft = -1f;
	/// <summary>
	/// Invincibility length in frames (3 seconds' worth) written into PlayerData on each field hit.
	/// </summary>
	private float m_InvincibleTime = Frame.GAME_FPS * 3f;
	/// <summary>
	/// Item-lock length in frames (10 seconds' worth), restarted by each AddDisease(eCantUseItem).
	/// </summary>
	private float m_CantUseTime = Frame.GAME_FPS * 10f;

	// item.
	private float m_InvisibleSecondTime = 30f;
	private float m_InvisibleLongSecondTime = 120f;
	/// <summary>
	/// Zeroed in Start; FallMain only ever decreases it, adding -0.98 * deltaSec per frame.
	/// </summary>
	private float m_FallSpd;
	/// <summary>
	/// Set when CheckFieldTouch chooses a warp pad and cleared when warp-out reaches frame 0, so no
	/// second pad can be chosen mid-warp.
	/// </summary>
	private bool m_bWarpLock;
	/// <summary>
	/// True while the last CheckFieldTouch found a slip tile under the player.
	/// </summary>
	private bool m_bOnSlip;
	/// <summary>
	/// Cleared before each CharacterController.Move. The collision callback stores the first living
	/// symbol hit during that move, and a non-null value afterwards starts the battle.
	/// </summary>
	private EnemySymbol m_CurBtlEneSym;
	private Warp m_Warp;
	private Fall m_Fall;
	private SceneChanger m_SceneChanger;
	private Recovery m_RecoveryObj;
	private TreasureBox m_TreasureBox;
	/// <summary>
	/// Message window this object opened through OpenAndUseMsgWindow; null means none.
	/// UpdateByMsgWindow polls its Result each field frame.
	/// </summary>
	private MessageWindow m_UsingMsgWindow;
	/// <summary>
	/// Locked chest and locked door whose message is showing. Keeping them stops the same message
	/// from reopening every frame.
	/// </summary>
	private TreasureBox m_LockTb;
	private Door m_LockDr;
	/// <summary>
	/// Last boss-event floor touched; BossBtlEventMain walks the player to it.
	/// </summary>
	private BossBattleEventTouch m_BossBtlEvent;

	// free look.
	private float m_BaseDirAngle;
	private float m_BaseNeckAngle;
	
	// combo.
	private float m_ComboTimer;
	/// <summary>
	/// Hits landed in the current combo and in the current battle. StartBattle resets m_AttackCnt,
	/// and BackToField uses it to wear down the weapon edge.
	/// </summary>
	private int m_ComboCnt;
	private int m_AttackCnt;

	// game object.
	private GameObject m_ThisGO;

	// transform.
	private string m_RootPath;
	/// <summary>
	/// Either the hero or the heroine root, chosen in Start. Every joint and locator lookup is
	/// relative to it.
	/// </summary>
	private Transform m_ThisTransform;

	// character controller.
	private CharacterController m_ThisCharaController;
	
	// animation.
	private PlayerAnim m_ThisAnimation;

	// material.
	private Renderer[] m_mrArray;
	
	// ui.
	private UIStick m_UIStick;
	private UIBattleMode m_UIBattleMode;

	// joint.
	private Transform m_BodyRootTransform;
	private Transform m_NeckTransform;
	private Transform m_WeaponLocator;
	/// <summary>
	/// Hand locator used while arm animations play; m_WeaponLocator is the back mount chosen by
	/// weapon type in LoadWeapon.
	/// </summary>
	private Transform m_WeaponHandLocator;

	// weapon.
	private Transform m_WeaponRoot;
	private Renderer m_mrWeapon;
	/// <summary>
	/// Indexed by (int)PlayerData.eDisease in LateUpdate, so the row order must follow that enum.
	/// </summary>
	private Color[] m_DiseasedColorTbl = new Color[] {
		new Color( 178f/255f,  63f/255f, 178f/255f, 1f), // poison.
		new Color( 148f/255f, 168f/255f, 190f/255f, 1f), // blind.
		new Color( 255f/255f, 165f/255f, 199f/255f, 1f), // confusion.
		new Color( 223f/255f, 126f/255f,  58f/255f, 1f), // idaten.
		new Color( 135f/255f, 234f/255f, 135f/255f, 1f), // can't use item.
	};
	/// <summary>
	/// Filled by Helper.CheckFieldTouch with the objects under the player and then walked by
	/// CheckFieldTouch.
	/// </summary>
	private RaycastHit[] m_HitInfoArray;

	// enchant.
	private float[] m_EnchantTime = new float[m_EnchantTypeNum];

	// sound.
	private SndPlayer[] m_SndPlayerArray;

	// common object.
	private InputTouch m_ThisInputTouch;

	// destroy weapon scrap name.
	private string m_DestroyWeaponName;

	/// <summary>
	/// Registers through InstanceAtAwake so other objects can reach the player before any Start
	/// runs; OnDestroy unregisters.
	/// </summary>
	private void Awake()
	{
		GameSystem.InstanceAtAwake.SetPlayer( this);
		m_PlayerData = UserData.Instance.GetPlayerData();
	}

	private void OnDestroy()
	{
		GameSystem.Instance.SetPlayer( null);
	}

	// 初期化.
	private void Start()
	{
		// 不要オブジェクト削除.
		if( m_PlayerData.IsMale())
		{
			// Removes the model of the other gender with DestroyImmediate, so the later Find calls
			// and GetComponentsInChildren see only the kept model.
			GameObject male = GameObject.Find( "Player/heroine");
			Object.DestroyImmediate( male);
			m_RootPath = "Player/hero/root/";
		}
		else
		{
			GameObject male = GameObject.Find( "Player/hero");
			Object.DestroyImmediate( male);
			m_RootPath = "Player/heroine/root/";
		}

		// コンポーネントを取得する.
		m_ThisGO = gameObject;
		m_ThisAnimation = GetComponent<PlayerAnim>();
		m_ThisCharaController = GetComponent<CharacterController>();
		m_ThisTransform = transform;
		// Collected after the unused model is gone, so tints and visibility changes affect only
		// the remaining model. The weapon renderer is kept separately in m_mrWeapon.
		m_mrArray = GetComponentsInChildren<Renderer>();

		// UIのスティックを取得する.
		m_UIStick = GameObject.Find( "/GameCommon/FieldUI/FieldCtrl").GetComponent<UIStick>();
		// The stick UI is looked up by a fixed scene path, so Start depends on that object
		// existing.
		m_UIBattleMode = GameSystem.Instance.GetUIBattleMode();

		// ジョイントを取得する.
		m_BodyRootTransform = GameObject.Find( m_RootPath + "transform1").transform;
		// The neck must be found here before SetTransform runs below, because SetTransform reads
		// its angles into m_BaseNeckAngles.
		m_NeckTransform = GameObject.Find( m_RootPath + "transform1/A_01/A_02/A_03/A_04").transform;
		m_WeaponHandLocator = GameObject.Find( m_RootPath + "transform1/A_01/A_02/A_03/arm_R_01/arm_R_02/arm_R_03/arm_R_04/weapon_hand").transform;
		// Stays null until LoadWeapon below. UpdateWeapon does nothing until m_WeaponRoot is set,
		// so the null is never read.
		m_WeaponLocator = null;

		// カスタムアニメーションを初期化する.
		m_ThisAnimation.InitAnimComponent();
		
		// サウンドコンポーネントの初期化.
		InitSound();

		// インプットタッチを初期化する.
		m_ThisInputTouch = InputTouch.Instance;

		// マテリアル描画順を設定する.
		Helper.SetRenderOrder( m_mrArray, 1017);
		
		// 変数初期化.
		GameSystem c = GameSystem.Instance;
		// Same lookup as Awake, repeated before the state reset.
		m_PlayerData = UserData.Instance.GetPlayerData();
		m_ActID = eActionID.eActionIdle;
		m_KeyInfo.m_KeyStat = 0;
		m_NumberOfFootOnPoison = 0;
		m_NumberOfFootWithPoison = 0;
		m_bWarpLock = false;
		m_bOnSlip = false;
		m_WarpAnimationFrame = 0;
		m_StatusAnimationFrame = 0;
		m_TransparentRatio = 1f;
		m_FallSpd = 0f;
		m_Warp = null;
		m_Fall = null;
		m_SceneChanger = null;
		m_TreasureBox = null;
		m_UsingMsgWindow = null;
		m_BlowFrameLeft = -1;
		// Status durations reset to their defaults, in frames.
		m_InvincibleTime = Frame.GAME_FPS * 3;
		m_CantUseTime = Frame.GAME_FPS * 10f;
		m_bAware = false;
		m_bTired = false;
		m_bNotifyWF = false;
		m_bNotifyWFless = false;
		m_ComboCnt = 0;
		m_ComboTimer = 0f;

		// ポジション初期化.
		if( m_PlayerData.IsExistSaveDataOnField())
		{
			// A field save restores the stored position into this object and is then detached, so
			// the next scene start uses a start point instead.
			m_PlayerData.LoadToPlayerAct();
			m_PlayerData.DetachSaveDataOnField();
			SetTransform( m_ThisTransform);
		}
		else
		{
			// When no start point is named, SetTransform is given this transform itself, which
			// only flattens it and re-derives the base angles.
			string startPointName = c.GetNextStartPointName();

			// 開始ポイントが無いときは初期値を変更しない。
			if( startPointName != null )
			{
				SetTransform( GameObject.Find( startPointName).transform);
			}
			else
			{
				SetTransform( m_ThisTransform);
			}
		}

		// カメラを初期化する.
		c.GetFieldCamera().Init();
		
		// 武器をロードする.
		LoadWeapon();

		// HPバーを同期を取る.
		SetHp( GetHp());

		// ベクトル仕切タブルを正規化する.
		for( int i = 0; i < m_VectorSepTbl.Length; ++i )
		{
			// Normalises the shared static table each Start; normalising an already unit vector
			// leaves it unchanged. The diagonals (±0.5, ±0.5) become about (±0.707, ±0.707), so
			// every snapped direction copied out by CorrectDiffVector has unit length.
			MathFunc.Normalize( ref m_VectorSepTbl[ i].m_vSep);
		}
	}

	// 更新.
	private void Update()
	{	
		GameSystem c = GameSystem.Instance;

		// While the player is paused, the looping recovery SE is stopped so it does not keep
		// playing, and no state advances.
		if( c.IsPausedPlayer())
		{
			// プレイヤー停止対象の更新は行わない.
			StopSE( eSE_ID.eRecovery);
			return;
		}

		if( c.IsBattleMode())
		{
			BattleMain();
		}
		else if( c.IsFieldMode())
		{
			FieldMain();
		}
		else if( c.GetMode() == GameSystem.eMode.eMode_Event)
		{
			// Only during the defence tutorial event, and only while aware, up to two touches from
			// slots 0–2 are passed to the shield plate, the same way as BattleMain's idle branch.
			ShieldPlate plate = c.GetShieldPlate();
			if( EventManager.Instance.SpecifiedID == GameEventInfo.eID.eTutorialBattleDefence)
			{
				Vector2[] touchArray = new Vector2[ 2]{ Vector2.zero, Vector2.zero};
				int touchCnt = 0;
				if( m_bAware)
				{
					for( int i = 0; i < 3; ++i )
					{
						InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo( i);
						if( info.m_bAvailable && touchCnt < touchArray.Length)
						{
							touchArray[ touchCnt] = info.m_RawPos;
							touchCnt++;
						}
					}
				}

				if( touchCnt > 0)
				{
					if( plate.IsTouched( touchArray, touchCnt))
					{
						plate.Boot( touchArray, touchCnt);
					}
				}
			}
		}
	}

	// 更新
	private void LateUpdate()
	{
		// Runs after animation so the joint overrides below stick. Shield usability is refreshed
		// every frame in every mode: only while aware and not attacking.
		GameSystem c = GameSystem.Instance;
		ShieldPlate plate = c.GetShieldPlate();
		plate.Usable( IsAware() && !IsAttacking() );

		// Paused, or neither battle nor field mode: only the body and weapon are posed, and no
		// timer advances.
		if( c.IsPausedPlayer())
		{
			UpdateBodyOrient();
			UpdateWeapon();
			return;
		}
		
		if( !c.IsBattleMode() && !c.IsFieldMode())
		{
			UpdateBodyOrient();
			UpdateWeapon();
			return;
		}
		
		// Runs for every mode that reached this point except eMode_Battle itself, which includes
		// field mode and any mode for which IsBattleMode or IsFieldMode held.
		if( c.GetMode() != GameSystem.eMode.eMode_Battle)
		{
			UpdateBodyOrient();
			UpdateWeapon();
			UpdateByMsgWindow();

			// Wraps around to stay within (0, 20], driving the sine flash below.
			m_StatusAnimationFrame += Frame.delta;
			if( m_StatusAnimationFrame > m_StatusAnimationTime)
			{
				m_StatusAnimationFrame -= m_StatusAnimationTime;
			}
			
			FieldCamera cmr = c.GetFieldCamera();
			BattleCamera btlcmr = c.GetBattleCamera();
			
			// カメラの裏側とプレイヤーを結ぶベクトル.
			Vector3 offsVector = cmr.GetCharaOffs();
			offsVector.y = 0;
			Vector3 camVector = c.IsBattleMode() ? btlcmr.GetTransform().position : cmr.GetTransform().position;
			camVector -= m_ThisTransform.position;
			camVector.y = 0;

			// ファークリップとニアクリップの差だけ短くして比率を計算する.
			Camera currentCamera = c.IsBattleMode() ? btlcmr.GetCamera() : cmr.GetCamera();
			float camLenNearClip = Mathf.Max( camVector.magnitude - currentCamera.nearClipPlane, 0);
			float offsLenNearClip = Mathf.Max( offsVector.magnitude - currentCamera.nearClipPlane, 0);
			// Fades the model as the camera closes in. Example: offset 4, near clip 0.3, camera 2
			// away gives (2 − 0.3) / (4 − 0.3) ≈ 0.46. A positive numerator over a zero divisor
			// gives +Infinity, which Min caps at 1.
			m_TransparentRatio = Mathf.Min( camLenNearClip / offsLenNearClip, 1f);
			
			// Only the first matching state tints, in this order: invincible, item lock, poison,
			// confusion, almost dead, then plain white. Blind and idaten never tint here.
			if( IsInvincible())
			{
				// ダメージ時は黄色 >> 白色, 透明点滅.
				float lerpFactor = Mathf.Sin( Mathf.PI * m_StatusAnimationFrame / m_StatusAnimationTime);
				Color col = Color.yellow * Mathf.Lerp( 1f, 0.75f, lerpFactor);
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}
			else if( IsDiseased( PlayerData.eDisease.eCantUseItem))
			{
				// アイテム使用不能時は水色 >> 白色, 透明点滅.
				float lerpFactor = Mathf.Sin( Mathf.PI * m_StatusAnimationFrame / m_StatusAnimationTime);
				Color col = m_DiseasedColorTbl[ (int)PlayerData.eDisease.eCantUseItem] * Mathf.Lerp( 1f, 0.75f, lerpFactor);
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}
			else if( IsDiseased( PlayerData.eDisease.ePoison))
			{
				// 病気は紫 >> 白色, 透明点滅.
				float lerpFactor = Mathf.Sin( Mathf.PI * m_StatusAnimationFrame / m_StatusAnimationTime);
				Color col = m_DiseasedColorTbl[ (int)PlayerData.eDisease.ePoison] * Mathf.Lerp( 1f, 0.75f, lerpFactor);
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}
			else if( IsDiseased( PlayerData.eDisease.eConfusion))
			{
				// 混乱はピンク >> 白色, 透明点滅.
				float lerpFactor = Mathf.Sin( Mathf.PI * m_StatusAnimationFrame / m_StatusAnimationTime);
				Color col = m_DiseasedColorTbl[ (int)PlayerData.eDisease.eConfusion] * Mathf.Lerp( 1f, 0.75f, lerpFactor);
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}
			else if( IsAlmostDead())
			{
				// 虫の息(HP比 <= 0.2f)は赤 >> 白色, 透明点滅.
				float lerpFactor = Mathf.Sin( Mathf.PI * m_StatusAnimationFrame / m_StatusAnimationTime);
				Color col = Color.red * Mathf.Lerp( 1f, 0.75f, lerpFactor);
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}
			else
			{
				// 戦闘開始状態または状態のリセットは透明点滅.
				Color col = Color.white;
				col.a = m_TransparentRatio;
				Helper.SetRenderColor( m_mrArray, col);
				Helper.SetRenderColor( m_mrWeapon, col);
			}

			// 待機状態なら透明時間を減らす (無敵とは無関係)
			if( c.GetMode() == GameSystem.eMode.eMode_Field)
			{
				if( m_ActID == eActionID.eActionIdle || m_ActID == eActionID.eActionWalk)
				{
					if( IsInvisible())
					{
						float soundDown = m_PlayerData.GetInvisibleSecondLeft();
						soundDown -= Frame.deltaSec;
						if( soundDown <= 0)
						{
							ClearVisible();
						}
						else
						{
							m_PlayerData.SetInvisibleSecondLeft( soundDown);
						}
					}
				}
			}
		}   
		
		// 状態異常残り時間を減少させる.
		if( c.GetMode() == GameSystem.eMode.eMode_Battle || c.GetMode() == GameSystem.eMode.eMode_Field)
		{
			if( IsDiseased( PlayerData.eDisease.eCantUseItem))
			{
				float limit = m_PlayerData.GetCantUseFrameLeft();
				limit -= Frame.delta;
				if( limit <= 0)
				{
					RemoveDisease( PlayerData.eDisease.eCantUseItem);
				}
				else
				{
					m_PlayerData.SetCantUseFrameLeft( limit);
				}
			}

			if( IsInvincible())
			{
				// The value can go below 0; IsInvincible only checks for > 0.
				m_PlayerData.SetInvincibleFrameLeft( m_PlayerData.GetInvincibleFrameLeft() - Frame.delta);
			}
		}
	}

	// とあたり判定.
	private void OnControllerColliderHit( ControllerColliderHit hit)
	{
		GameSystem c = GameSystem.Instance;
		// Collision reactions are skipped while paused, in battle, when dead, and during warp or
		// treasure actions.
		if( c.IsPausedPlayer()
		 || c.IsBattleMode()
		 || IsDead()
		 || m_ActID == eActionID.eActionWarp
		 || m_ActID == eActionID.eActionTreasure)
		{
			return;
		}
		
		GameObject go = hit.gameObject;
		// Only the first living symbol hit during one Move is kept, because
		// MoveCharacterController clears the field before each Move. A dead symbol instead turns
		// off collision detection on the player's controller.
		if( go.CompareTag( "EnemySymbol") && IsEncountable() )
		{
			EnemySymbol es = go.GetComponent<EnemySymbol>();
			if( es.IsAlive())
			{
				// 一番最初にヒットしたシンボルを採用.
				if( m_CurBtlEneSym == null)
				{
					m_CurBtlEneSym = es;
				}
			}
			else
			{
				// 死亡シンボルなら当たらない.
				hit.controller.detectCollisions = false;
			}
		}
		else if( go.CompareTag( "ItemSymbol"))
		{
			// The item symbol is deactivated before the message opens so it cannot be collected
			// twice. The Chinese text replaces a keyword inside the message; other languages put
			// the item name before it.
			ItemSymbol ii = go.GetComponent<ItemSymbol>();
			if( ii.IsAcitive())
			{
				GameItem.eID id = ii.GetItemID();
				ii.Deactivate();
				if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
				{
					GameSystem.Instance.MessageWindowOpen( GameMessage.Get( ii.GetAdditionMsgID()).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( id)), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);
				}
				else
				{
					GameSystem.Instance.MessageWindowOpen( GameMessage.GetItemName( id) + GameMessage.Get( ii.GetAdditionMsgID()), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);
				}
				UserData.Instance.GetItemData().AddItem( id);
			}
			else
			{
				// 非アクティブ状態なら当たらない.
				hit.controller.detectCollisions = false;
			}
		}
		else
		{
			if( go.CompareTag( "Recovery"))
			{
				// If no recovery is currently usable, one supplier item is consumed when held, and
				// IsUseRecovery is checked again. The object is stored for Recovery() only while
				// HP is below the real maximum.
				if( !c.IsUseRecovery())
				{
					// 回復無しの状態からヒットした際は補助装置を消費する.
					if( UserData.Instance.GetItemData().CheckItem( GameItem.eID.eRecoveryLifeSupplyer))
					{
						UserData.Instance.GetItemData().UseItem( GameItem.eID.eRecoveryLifeSupplyer);
						UserData.Instance.GetItemData().SubItem( GameItem.eID.eRecoveryLifeSupplyer);
					}
				}
				if( c.IsUseRecovery())
				{

					// すでに回復が出ているなら生命力が回復しない.
					if( m_PlayerData.GetHp() < m_PlayerData.GetRealHpMax())
					{
						m_RecoveryObj = go.GetComponent<Recovery>();
						EffectManager.Instance.ActivateRecovery( m_ThisTransform);
					}
					// チュートリアル
					if( !UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialLifeSupplyer))
					{
						c.StartEvent( GameEventInfo.eID.eTutorialLifeSupplyer);
					}
				}
			}
			
			// 斜め方向に移動できる.

			// 特定の壁を背にして歩くと、下りられなかったり・
			// 歩行不可能になったり・挙動のおかしさを表現できるかも・
			Vector3 rejVector = -hit.normal;
			rejVector.y = 0f;
			rejVector = MathFunc.Normalize( ref rejVector);
			float dotFront = MathFunc.Dot( ref rejVector, ref m_KeyInfo.m_Forward);
			if( dotFront >= 0.99f)
			{
				m_KeyInfo.m_Forward = Vector3.zero;
				m_KeyInfo.m_KeyStat = 0;
				m_KeyInfo.m_KeyOrient = 0f;
			}
			else
			{
				m_KeyInfo.m_Forward -= rejVector * dotFront;
				m_KeyInfo.m_Forward = MathFunc.Normalize( ref m_KeyInfo.m_Forward);
				// If nothing remains after removing the wall component, the key state is cleared.
				// m_KeyStat is not rewritten when a slid direction survives.
				if( MathFunc.SqMagnitude( ref m_KeyInfo.m_Forward) == 0f)
				{
					m_KeyInfo.m_KeyStat = 0;
					m_KeyInfo.m_KeyOrient = 0f;
				}
			}
		}
	}

	/// <summary>
	/// Pairs one of eight snapping directions with the KEYSTAT bits it reports.
	/// </summary>
	private class VectorSep
	{
		public Vector2 m_vSep;
		public int m_KeyStat;
		public VectorSep( Vector2 v, int keyStat)
		{
			m_vSep = v;
			m_KeyStat = keyStat;
		}
	}

	/// <summary>
	/// Bit values: up is 1, down 2, left 4, right 8. The diagonals OR two of them together.
	/// </summary>
	private const int KEYSTAT_UP = 1 << 0;
	private const int KEYSTAT_RIGHT = 1 << 3;
	private const int KEYSTAT_LEFT = 1 << 2;
	private const int KEYSTAT_DOWN = 1 << 1;
	/// <summary>
	/// Eight directions 45° apart. CorrectDiffVector accepts one when the input lies within 22.5°
	/// of it, which tiles the full circle.
	/// </summary>
	private static VectorSep[] m_VectorSepTbl = new VectorSep[] {
		new VectorSep( new Vector2(  0f,  1f), KEYSTAT_UP),
		new VectorSep( new Vector2(  0.5f,  0.5f), KEYSTAT_UP | KEYSTAT_RIGHT),
		new VectorSep( new Vector2(  1f,  0f), KEYSTAT_RIGHT),
		new VectorSep( new Vector2(  0.5f, -0.5f), KEYSTAT_DOWN | KEYSTAT_RIGHT),
		new VectorSep( new Vector2(  0f, -1f), KEYSTAT_DOWN),
		new VectorSep( new Vector2( -0.5f, -0.5f), KEYSTAT_DOWN | KEYSTAT_LEFT),
		new VectorSep( new Vector2( -1f,  0f), KEYSTAT_LEFT),
		new VectorSep( new Vector2( -0.5f,  0.5f), KEYSTAT_UP | KEYSTAT_LEFT),
	};

	/// <summary>
	/// HPを取得する.
	/// </summary>
	/// <returns></returns>
	public int GetHp()
	{
		return m_PlayerData.GetHp();
	}

	/// <summary>
	/// HPを設定する.
	/// </summary>
	public void SetHp( int hp)
	{
		m_PlayerData.SetHp( hp);
	}

	/// <summary>
	/// HPのMAX値を取得する.
	/// </summary>
	/// <returns></returns>
	public int GetHpMax()
	{
		return m_PlayerData.GetHpMax();
	}

	public void SetHpMax( int hpMax)
	{
		m_PlayerData.SetHpMax( hpMax);
	}

	/// <summary>
	/// APを取得する.
	/// </summary>
	/// <returns></returns>
	public float GetAp()
	{
		return m_PlayerData.GetAp();
	}

	/// <summary>
	/// APを設定する.
	/// </summary>
	public void SetAp( float ap)
	{
		m_PlayerData.SetAp( ap);
	}

	/// <summary>
	/// AP最大値取得.
	/// </summary>
	/// <returns>AP</returns>
	public int GetApMax()
	{
		return m_PlayerData.GetApMax();
	}

	/// <summary>
	/// AP最大値設定.
	/// </summary>
	/// <param name="apMax">AP</param>
	public void SetApMax( int apMax)
	{
		m_PlayerData.SetApMax( apMax);
	}

	// 戦闘エンカウントできるかどうか.
	public bool IsEncountable()
	{
		// Field encounters need eMode_Field, no invincibility or invisibility, and one of the
		// actions Idle, Walk, Damage or Slip.
		if( IsInvincible() || IsInvisible() || GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_Field)
		{
			return false;
		}

		switch( m_ActID)
		{
			case eActionID.eActionArm:
			case eActionID.eActionUseItem:
			case eActionID.eActionDown:
			case eActionID.eActionWarp:
			case eActionID.eActionFall:
			case eActionID.eActionItemGet:
			case eActionID.eActionTreasure:
			case eActionID.eActionBossBtlEvent:
			return false;
		}

		return true;
	}

	// イベント中に戦闘エンカウントできるかどうか.
	public bool IsEncountableInEvent()
	{
		// Same test as IsEncountable, but requires eMode_Event.
		if( IsInvincible() || IsInvisible() || GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_Event)
		{
			return false;
		}

		switch( m_ActID)
		{
		case eActionID.eActionArm:
		case eActionID.eActionUseItem:
		case eActionID.eActionDown:
		case eActionID.eActionWarp:
		case eActionID.eActionFall:
		case eActionID.eActionItemGet:
		case eActionID.eActionTreasure:
		case eActionID.eActionBossBtlEvent:
			return false;
		}
		
		return true;
	}

	// 死亡しているかどうか.
	public bool IsDead()
	{
		// HP of 0 or less counts as dead.
		return GetHp() <= 0;
	}
	
	// 虫の息になったかどうか.
	public bool IsAlmostDead()
	{
		return GetHp() <= (int)( GetHpMax() * m_AlmostDeadThreshold);
	}

	// 状態異常を付加する.
	public void AddDisease( PlayerData.eDisease dis)
	{
		GameSystem c = GameSystem.Instance;

		// 爆弾起動中は毒を受けない.
		if( c.IsBattleMode() && c.GetBomb().IsActivate())
		{
			// With the bomb active in battle, no disease of any kind is added.
			return;
		}

		m_PlayerData.AddDisease( dis);
		
		switch( dis)
		{
			case PlayerData.eDisease.ePoison:
			// 毒は歩数に影響される為、毎回再取得.
			m_NumberOfFootWithPoison = CalcNumberOfFootOnPoison();
			break;
			case PlayerData.eDisease.eBlind:
			break;
			case PlayerData.eDisease.eConfusion:
			break;
			case PlayerData.eDisease.eIdaten:
			break;
			case PlayerData.eDisease.eCantUseItem:
			// Every new item-lock application restarts its 10-second frame timer.
			m_PlayerData.SetCantUseFrameLeft( m_CantUseTime);
			break;
		}
	}

	// 状態異常を削除する.
	public void RemoveDisease( PlayerData.eDisease dis)
	{
		switch( dis)
		{
			case PlayerData.eDisease.ePoison:
			// 毒は歩数に影響される為、毎回再取得.
			m_NumberOfFootWithPoison = CalcNumberOfFootOnPoison();
			break;
			case PlayerData.eDisease.eBlind:
			break;
			case PlayerData.eDisease.eConfusion:
			break;
			case PlayerData.eDisease.eIdaten:
			break;
			case PlayerData.eDisease.eCantUseItem:
			break;
		}
		m_PlayerData.RemoveDisease( dis);
	}

	// 状態異常をクリアする.
	public void ClearDisease()
	{
		m_PlayerData.ClearDisease();
	}

	// 状態異常を保持しているかどうか.
	public bool IsDiseased( PlayerData.eDisease dis)
	{
		return m_PlayerData.IsDiseased( dis);
	}

	// 状態異常を保持しているかどうか.
	public bool IsDiseased()
	{
		return m_PlayerData.IsDiseased();
	}

	public Vector3 GetDirRot()
	{
		return m_DirRot;
	}

	public GameObject GetGameObject()
	{
		return m_ThisGO;
	}

	// 無敵かどうか.
	public bool IsInvincible()
	{
		// Measured in frames; IsInvisible below is measured in seconds.
		return m_PlayerData.GetInvincibleFrameLeft() > 0;
	}
	
	// 透明かどうか.
	public bool IsInvisible()
	{
		return m_PlayerData.GetInvisibleSecondLeft() > 0;
	}

	// 透明開始.
	public void StartInvisible( bool bLong)
	{
		// Hides both the body and the weapon; the time left is then counted down by LateUpdate.
		Helper.EnableRender( m_mrArray, false);
		Helper.EnableRender( m_mrWeapon, false);
		m_PlayerData.SetInvisibleSecondLeft( bLong ? m_InvisibleLongSecondTime : m_InvisibleSecondTime);
	}

	// 透明解除
	public void ClearVisible()
	{
		Helper.EnableRender( m_mrArray, true);
		Helper.EnableRender( m_mrWeapon, true);
		// Set to −1 so that IsInvisible is false immediately.
		m_PlayerData.SetInvisibleSecondLeft( -1f);
	}

	
	// 吹っ飛び中かどうか.
	public bool IsBlow()
	{
		return m_BlowFrameLeft > 0f;
	}

	// Transformを取得する.
	public Transform GetTransform()
	{
		return m_ThisTransform;
	}

	public void ReetTransform( Transform trfm)
	{
	}

	// Transformを設定する.
	public void SetTransform( Transform trfm)
	{
		// Copies the pose, then flattens it: pitch and roll are zeroed, forward is made
		// horizontal, the base yaw and neck angles are captured, m_DirRot is re-seeded and the
		// lean is reset. Both m_NeckTransform and m_ThisTransform must already be set.
		m_ThisTransform.position = trfm.position;
		m_ThisTransform.eulerAngles = trfm.eulerAngles;
		m_ThisTransform.forward = trfm.forward;
		m_ThisTransform.right = trfm.right;
		
		m_OldTransformPos = m_ThisTransform.position;
		
		Vector3 euler = m_ThisTransform.eulerAngles;
		euler.x = euler.z = 0;
		m_ThisTransform.eulerAngles = euler;
		
		Vector3 dir = m_ThisTransform.forward;
		dir.y = 0;
		m_ThisTransform.forward = MathFunc.Normalize( ref dir);
		m_BaseDirAngle = m_ThisTransform.eulerAngles.y;
		m_BaseNeckAngles = m_NeckTransform.eulerAngles;
		m_DirRot = Vector3.up * m_BaseDirAngle;
		m_BodyOrient = 0f;
	}

	/// <summary>
	/// 武器のロード.
	/// </summary>
	public void LoadWeapon()
	{
		// 位置をHIERARCHYから取ってくる.
		switch( GetWeaponType())
		{
			// Sword and any unlisted weapon type share the sword back mount.
			case GameItem.eWeaponType.eSword:
			default: // ソード.
				m_WeaponLocator = GameObject.Find( m_RootPath + "transform1/A_01/A_02/A_03/sword_back").transform;
				break;
			case GameItem.eWeaponType.eSpear: // スピア.
				m_WeaponLocator = GameObject.Find( m_RootPath + "transform1/A_01/A_02/A_03/spear_back").transform;
				break;
			case GameItem.eWeaponType.eAx: // アックス.
				m_WeaponLocator = GameObject.Find( m_RootPath + "transform1/A_01/A_02/A_03/ax_back").transform;
				break;
		}

		// The old weapon is destroyed and its name remembered, so CheckPreparationWeapon skips it
		// while the new weapon scene is still loading.
		if( m_WeaponRoot != null)
		{
			m_DestroyWeaponName = m_WeaponRoot.gameObject.name;
			Helper.DestroyAll( m_WeaponRoot.gameObject);
			m_WeaponRoot = null;
		}

		// 武器をロードする.
		Application.LoadLevelAdditive( GameItem.GetWeaponInfo( m_PlayerData.GetWeapon()).m_SceneName);
	}

	/// <summary>
	/// 武器が用意できているかどうかのチェック.
	/// </summary>
	/// <returns></returns>
	public bool CheckPreparationWeapon()
	{
		// Polled until it returns true. It adopts the first object tagged "Weapon" that is not the
		// one just destroyed, and hides the new weapon if the player is currently invisible.
		if( m_WeaponRoot != null)
		{
			return true;
		}

		GameObject go = GameObject.FindGameObjectWithTag( "Weapon");

		if( go != null)
		{
			// 前に破棄した武器と同じ場合は表示しない.
			if( m_DestroyWeaponName == go.name)
			{
				return false;
			}
			m_DestroyWeaponName = string.Empty;

			m_WeaponRoot = go.transform;
			m_mrWeapon = go.GetComponentInChildren<Renderer>();
			if( IsInvisible())
			{
				Helper.EnableRender( m_mrArray, false);
				Helper.EnableRender( m_mrWeapon, false);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// 武器タイプを取得する.
	/// </summary>
	/// <returns></returns>
	public GameItem.eWeaponType GetWeaponType()
	{
		return GameItem.GetWeaponType( m_PlayerData.GetWeapon());
	}
	
	/// <summary>
	/// ワープ完了チェック.
	/// </summary>
	/// <returns>完了フラグ</returns>
	public bool IsCompletedToWarpIn()
	{
		// Warp-in is complete when the frame reaches 10; warp-out is complete when it is back at 0
		// or below.
		return m_WarpAnimationFrame >= m_WarpAnimation;
	}

	public bool IsCompletedToWarpOut()
	{
		return m_WarpAnimationFrame <= 0;
	}

	// ワープアニメーションのプログレス値.
	public float GetWarpAnimProgress()
	{
		// Gives 0 to 1 over the warp animation.
		return m_WarpAnimationFrame / m_WarpAnimation;
	}

	// ワープ情報を設定する.
	public void SetOnWarp( Warp warp)
	{
		m_Warp = warp;
	}

	// ワープ情報を取得する.
	public Warp GetOnWarp()
	{
		return m_Warp;
	}

	// 落下情報を設定する.
	public void SetOnFall( Fall fall)
	{
		m_Fall = fall;
	}

	// 落下情報を取得する.
	public Fall GetOnFall()
	{
		return m_Fall;
	}

	// シーンチェンジ情報を設定する.
	public void SetOnSceneChanger( SceneChanger sc)
	{
		m_SceneChanger = sc;
	}

	// シーンチェンジ情報を取得する.
	public SceneChanger GetOnSceneChanger()
	{
		return m_SceneChanger;
	}

	// フォーカス中の宝箱情報を設定する.
	public void SetFocusTreasureBox( TreasureBox tb)
	{
		// Only one chest is focused at a time: the previous chest is unfocused before the new one
		// is focused.
		if( m_TreasureBox != null)
		{
			m_TreasureBox.Focus( false);
		}
		
		m_TreasureBox = tb;
		
		if( m_TreasureBox != null)
		{
			m_TreasureBox.Focus( true);
		}
	}

	// フォーカス中の宝箱情報を取得する.
	public TreasureBox GetFocusTreasureBox()
	{
		return m_TreasureBox;
	}

	// フィールドモードのダメージ.
	public void DamageOnField( float damage, Vector3 blowDir)
	{
		// 無敵でなければ.
		if( !IsInvincible() && !IsDead())
		{
			// ダメージ数値分HPを減らす。0を下回るならなにが起こるかわかんない
			SetHp( GetHp() - (int)damage);
			// AutoResurrection returns true whenever a resurrection item is held, and the hit then
			// continues as a normal knockback. Without the item the player goes to Down.
			if( IsDead() && !AutoResurrection())
			{
				UpdateAction( eActionID.eActionDown);
				return;
			}

			// The knockback length set below is BlowTime * min(1, damage / (HpMax * 0.2)). For
			// example, HpMax 100 and damage 10 give 5 * 0.5 = 2.5. While slipping, the slide is
			// turned toward the blow direction instead, and warping gets no damage action.
			m_BlowDir = blowDir;
			m_BlowDir.y = 0f;
			m_BlowDir = MathFunc.Normalize( ref m_BlowDir);

			// 無敵になる.
			m_PlayerData.SetInvincibleFrameLeft( m_InvincibleTime);

			// 滑っている状態ではここで対処する
			if( m_bOnSlip)
			{
				// 向きを吹っ飛び方向にする.
				MakeKeyInfoFromDir( m_BlowDir);
			
				// ダメージアニメーション.
				m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimDamage);
			}
			else if( m_ActID != eActionID.eActionWarp)
			{
				// ダメージ時間を設定.
				m_BlowFrameLeft = m_BlowTime * Mathf.Min( 1.0f, damage / ( GetHpMax() * DAMAGE_LV_TBL[ 0]));

				// ダメージアクション.
				UpdateAction( eActionID.eActionDamage);
			}

			// The damage SE and the voice play on every non-lethal field hit, including hits taken
			// while slipping or warping.
			NoteOnDmgSE( damage);
			NoteOnVoice( m_PlayerData.IsMale() ? eSE_ID.eVoice_Damage : eSE_ID.eVoice_Damage_Girl);
		}
	}

	// バトル開始.
	public void StartBattle()
	{
		// フィールドモードでのイベント状態を無効化する。

		if( GetOnSceneChanger() != null)
		{
			// Field interactions are dropped on entering battle, each one closing the owned
			// message window. The focused chest is kept only while the treasure action is running.
			SetOnSceneChanger( null);
			CloseMsgWindow();
		}
		
		if( GetFocusTreasureBox() != null && m_ActID != eActionID.eActionTreasure)
		{
			SetFocusTreasureBox( null);
			CloseMsgWindow();
		}
		
		if( m_LockTb != null)
		{
			m_LockTb = null;
			CloseMsgWindow();
		}

		if( m_LockDr != null)
		{
			m_LockDr = null;
			CloseMsgWindow();
		}

		// エンチャントが効かなくなる
		for( int i = 0; i < m_EnchantTypeNum; ++i )
		{
			// Every enchant timer is cleared at battle start.
			m_EnchantTime[i] = 0f;
		}

		GameSystem c = GameSystem.Instance;
		EnemySymbol eSym = c.GetBattleEnemySymbol();

		// 常に意識状態にする.
		m_bAware = true;

		// 敵の方向を向いていなければ意識状態にしない.
		float angle = 0;
		if( eSym != null)
		{
			m_DirToEneSym = eSym.GetTransform().position - m_ThisTransform.position;
			m_DirToEneSym.y = 0f;
			m_DirToEneSym = MathFunc.Normalize( ref m_DirToEneSym);
			Vector3 forward = m_ThisTransform.forward;
			angle = MathFunc.AngleDegFast( ref m_DirToEneSym, ref forward);
			// The player becomes unaware when the enemy lies more than 100° from their facing.
			if( angle > m_AwareAngle)
			{
				m_bAware = false;
			}
		}

		switch( m_ActID)
		{
		case eActionID.eActionSlip:
		case eActionID.eActionTreasure:
		case eActionID.eActionBossBtlEvent:
			// The action to restore after battle; see the note on the m_ActIDToRebert field.
			m_ActIDToRebert = m_ActID;
			break;
		default:
			m_ActIDToRebert = eActionID.eActionIdle;
			break;
		}
		
		m_ForwardToRevert = m_ThisTransform.forward;
		if( m_bAware)
		{
			SetAp( GetApMax());
			UpdateAction( eActionID.eActionArm);
		}
		else
		{
			// Unaware AP scales down with the angle: 0.7 * ApMax * (1 − (angle − 100) / 80).
			// Example: ApMax 100 and angle 140 give 70 * 0.5 = 35, and 180° gives 0.
			float apCoeff = 0.7f * GetApMax();
			apCoeff *= 1 - ( angle - m_AwareAngle) / ( 180 - m_AwareAngle);
			SetAp( apCoeff);
			UpdateAction( eActionID.eActionIdle);
		}
		// Resets the hit count that BackToField turns into weapon wear, and stops the recovery
		// loop.
		m_AttackCnt = 0;
		
		StopSE( eSE_ID.eRecovery);
	}

	// 意識的に直視しているか.
	public bool IsAware()
	{
		return m_bAware;
	}

	// 疲労中.
	public bool IsTired()
	{
		return m_bTired;
	}

	public void AddEnchant( GameItem.eID enchantID)
	{
		GameItem.eEnchantType encType = GameItem.GetEnchantType( enchantID);
		if( encType == GameItem.eEnchantType.eInvalid)
		{
			return;
		}
		
		// Time stacks: the enchant's m_Time seconds times GAME_FPS is added when the timer is 0 or
		// more, and replaces the timer when it is negative.
		if( m_EnchantTime[ (int)encType] >= 0f)
		{
			m_EnchantTime[ (int)encType] += GameItem.GetEnchantInfo( enchantID).m_Time * Frame.GAME_FPS;
		}
		else
		{
			m_EnchantTime[ (int)encType] = GameItem.GetEnchantInfo( enchantID).m_Time * Frame.GAME_FPS;
		}
	}

	// エンチャントが有効かどうか.
	public bool IsEnabledEnchant( GameItem.eEnchantType encType)
	{
		return m_EnchantTime[ (int)encType] > 0f;
    }

	// 攻撃力アップ影響度.
	public float GetEnchantAtkCoeff()
	{
		return m_EnchantAtkCoeff;
	}

	// 被ダメージ減少影響度.
	public float GetEnchantDefCoeff()
	{
		return m_EnchantDefCoeff;
	}

	// 攻撃力アップエンチャントによる追撃影響.
	public float GetEnchantAtkFollowCoeff()
	{
		return m_EnchantAtkFollowCoeff;
	}

	// AP消費量影響度.
	public float GetEnchantApCoeff()
	{
		return m_EnchantApCoeff;
	}

	/// <summary>
	/// 直近の攻撃回数を取得する。
	/// </summary>
	public int GetAttackCnt()
	{
		return m_AttackCnt;
	}

	// フィールドメイン.
	private void FieldMain()
	{
		// Each pending disease tutorial and weapon notice starts its event and ends the frame, so
		// at most one starts per frame and no action runs in that frame.
		UserData d = UserData.Instance;
		EventData e = d.GetEventData();
		// イベントチェック処理.
		if( IsDiseased( PlayerData.eDisease.ePoison)
		 && !e.IsCompleted( GameEventInfo.eID.eTutorialStatusPoison))
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialStatusPoison);
			return;
		}
		if( IsDiseased( PlayerData.eDisease.eBlind)
		 && !e.IsCompleted( GameEventInfo.eID.eTutorialStatusBlind))
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialStatusBlind);
			return;
		}
		if( IsDiseased( PlayerData.eDisease.eConfusion)
		 && !e.IsCompleted( GameEventInfo.eID.eTutorialStatusConfusion))
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialStatusConfusion);
			return;
		}
		if( IsDiseased( PlayerData.eDisease.eIdaten)
		 && !e.IsCompleted( GameEventInfo.eID.eTutorialStatusIdaten))
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialStatusIdaten);
			return;
		}
		if( IsDiseased( PlayerData.eDisease.eCantUseItem)
		 && !e.IsCompleted( GameEventInfo.eID.eTutorialStatusCantUseItem))
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialStatusCantUseItem);
			return;
		}
		if( m_bNotifyWFless)
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialBattleWF);
			m_bNotifyWFless = false;
			return;
		}
		if( m_bNotifyWF)
		{
			GameSystem.Instance.StartEvent( GameEventInfo.eID.eTutorialWeaponForce);
			m_bNotifyWF = false;
			return;
		}

		switch( m_ActID)
		{
		case eActionID.eActionIdle:
			IdleMain();
			break;
		case eActionID.eActionWalk:
			WalkMain();
			break;
		case eActionID.eActionUseItem:
			break;
		case eActionID.eActionWarp:
			WarpMain();
			break;
		case eActionID.eActionDown:
			DownMain();
			break;
		case eActionID.eActionDamage:
			DamageMain();
			break;
		case eActionID.eActionSlip:
			SlipMain();
			break;
		case eActionID.eActionFall:
			FallMain();
			break;
		case eActionID.eActionArm:
			break;
		case eActionID.eActionTreasure:
			TreasureMain();
			break;
		case eActionID.eActionBossBtlEvent:
			BossBtlEventMain();
			break;
		}
	}

	// 立ち.
	private void IdleMain()
	{
		// Saving is allowed only while no warp pad is recorded.
		GameSystem.Instance.SetEnableSave( GetOnWarp() == null ? true : false);

		// Moves nothing, but steers and reads input. If the action has changed during it, the rest
		// of the frame is skipped.
		MoveAndRotate( false);

		// WalkMainに行く場合は、アクションを更新しない.
		if( m_ActID != eActionID.eActionIdle)
		{
			return;
		}
		
		if( m_KeyInfo.m_KeyStat != 0)
		{
			UpdateAction( eActionID.eActionWalk);
		}

		CheckFieldTouch();
		Recovery();
	}

	// 歩き.
	private void WalkMain()
	{
		GameSystem.Instance.SetEnableSave( GetOnWarp() == null ? true : false);
		
		MoveAndRotate( true);
		
		// IdleMainに移る場合は、行わない.
		if( m_ActID != eActionID.eActionWalk)
		{
			return;
		}

		// The poison status ticks only while movement input is held. With no input the player
		// returns to Idle.
		if( m_KeyInfo.m_KeyStat != 0)
		{
			if( IsDiseased( PlayerData.eDisease.ePoison))
			{
				PoisonDamage( ref m_NumberOfFootWithPoison, false);
			}
		}
		else
		{
			UpdateAction( eActionID.eActionIdle);
		}

		CheckFieldTouch();
		Recovery();
	}
	
	// ワープ.
	private void WarpMain()
	{
		GameSystem c = GameSystem.Instance;
		c.SetEnableSave( false);
		
		// WarpIn has three stages. First, walk to the pad while a key is set, snapping onto it
		// when within one step. Then let the lean settle to 0. Finally, once the idle animation
		// plays, advance the frame to 10. WarpOut plays the SE once, counts back to 0, returns to
		// Idle and releases m_bWarpLock.
		switch( c.GetMode())
		{
			// ワープイン完了待ち
			case GameSystem.eMode.eMode_WarpIn:
			if( m_KeyInfo.m_KeyStat != 0)
			{
				// 進行方向キー入力時にアイドルアニメーションへ.
				Transform ending = m_Warp.GetTransform();
				Vector3 diffVector = ending.position - m_ThisTransform.position;
				diffVector.y = 0;

				// 残り距離がMAX移動距離に収まる.
				float maxMove = m_WalkSpeed * Frame.delta;
				// Compares squared lengths: when the pad is within one step (0.175 * delta), the
				// player moves exactly onto it and clears the key.
				if( maxMove * maxMove >= MathFunc.SqMagnitude( ref diffVector))
				{
					MoveCharacterController( diffVector);
					m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
					EffectManager.Instance.ActivateWarp( m_Warp.GetTransform());
					m_KeyInfo.m_KeyStat = 0;
				}
				else
				{
					MoveCharacterController( m_KeyInfo.m_Forward * maxMove);
				}
			}
			else if( Mathf.Abs( m_BodyOrient) > 0.0001f)
			{
				// Eases the lean toward 0 by a factor of 0.25 per frame before the animation can
				// advance.
				m_BodyOrient = Mathf.Lerp( m_BodyOrient, 0, m_SlipSpeed);
			}
			else if( m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimIdle)
			{
				// True only on the frame that crosses the midpoint (5), so the warp SE plays once.
				if( m_WarpAnimationFrame < ( float)m_WarpAnimation / 2 &&
					m_WarpAnimationFrame + Frame.delta >= ( float)m_WarpAnimation / 2)
				{
					NoteOn( eSE_ID.eWarp);
				}

				m_WarpAnimationFrame += Frame.delta;
				m_WarpAnimationFrame = Mathf.Min( m_WarpAnimationFrame, m_WarpAnimation);
			}
			break;

			// ワープアウト完了待ち
			case GameSystem.eMode.eMode_WarpOut:
			if( m_WarpAnimationFrame >= m_WarpAnimation)
			{
				NoteOn( eSE_ID.eWarp);
			}

			m_WarpAnimationFrame -= Frame.delta;
			if( m_WarpAnimationFrame <= 0)
			{
				UpdateAction( eActionID.eActionIdle);
				m_WarpAnimationFrame = 0;
				m_bWarpLock = false;
			}
			break;
		}

		// Below frame 5 the scale is normal. Above it, ratio = (frame − 5) / 5, y stretches to 1 +
		// 0.3·ratio and x/z shrink to (1 − ratio)³. Example: frame 7.5 gives y 1.15 and x/z 0.125.
		// m_WeaponRoot must already exist here.
		if( m_WarpAnimationFrame < m_WarpAnimation / 2)
		{
			m_WeaponRoot.localScale = Vector3.one;
			m_ThisTransform.localScale = Vector3.one;
		}
		else
		{
			float ratio = ( m_WarpAnimationFrame - m_WarpAnimation / 2) / ( float)( m_WarpAnimation / 2);
			ratio = Mathf.Max( ratio, 0);
			ratio = Mathf.Min( ratio, 1f);
			Vector3 scale = Vector3.one;
			scale.y = 1f + 0.3f * ratio;
			ratio = 1f - ratio; scale.x = scale.z = ratio * ratio * ratio; // reverse ease out
			m_WeaponRoot.localScale = scale;
			m_ThisTransform.localScale = scale;
		}
	}

	// 倒れ.
	private void DownMain()
	{
		GameSystem.Instance.SetEnableSave( false);
		
		// HPが0から回復しない限り倒れたまま -> アニメーション終了でゲームオーバーやリタイヤへ.
		if( m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimDown && !m_ThisAnimation.IsDownPlaying())
		{
			// Once the down animation has finished, GameOver is requested only if the mode is not
			// already eMode_GameOver.
			if( GameSystem.Instance.GetMode() != GameSystem.eMode.eMode_GameOver)
			{
				GameSystem.Instance.GameOver();
			}
		}
	}

	// ダメージ.
	private void DamageMain()
	{
		GameSystem.Instance.SetEnableSave( false);

		// ダメージの吹っ飛び状態.
		if( IsBlow())
		{
			// 吹っ飛びアニメーションが再生中はキャラクター移動を行う。
			float move = m_BlowFrameLeft / m_BlowTime;
			// The push falls off quadratically and is not scaled by Frame.delta. Example: 2.5
			// frames left of 5 gives (0.5)² = 0.25 per frame.
			move *= move;
			MoveCharacterController( m_BlowDir * move);
			// After the push ends, Idle resumes only when the damage animation has finished.
			m_BlowFrameLeft -= Frame.delta;
		}
		else if( m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimDamage && !m_ThisAnimation.IsDamagePlaying())
		{
			// アニメーションが終了、更新枠を移す
			UpdateAction( eActionID.eActionIdle);
		}
		
		CheckFieldTouch();
		Recovery();
	}
	
	// 落下.
	private void FallMain()
	{
		GameSystem.Instance.SetEnableSave( false);

		// 落下中は立ちアニメーション.
		m_FallSpd += -0.98f * Frame.deltaSec;
		// Falling adds a constant downward acceleration to m_FallSpd, then moves by it each frame.
		m_ThisTransform.Translate( Vector3.up * m_FallSpd);
    }

	// 滑る.
	private void SlipMain()
	{
		GameSystem.Instance.SetEnableSave( false);
		
		// アクション終了.
		if( !m_bOnSlip)
		{
			// ダメージ状態を引き継ぐ.
			if( m_ThisAnimation.IsDamagePlaying())
			{
				// Leaving a slip tile keeps a damage animation that is still playing by switching
				// to the Damage action.
				UpdateAction( eActionID.eActionDamage);
			}
			else
			{
				UpdateAction( eActionID.eActionIdle);
			}
			return;
		}
		
		// ダメージが終わったら待機アニメーションに.
		if( m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimDamage && !m_ThisAnimation.IsDamagePlaying())
		{
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
		}
		
		// 移動と回転を行う。
		if( m_KeyInfo.m_KeyStat == 0)
		{
			// With no slide direction set, normal steering runs, and saving is allowed if there is
			// still no input. With a direction set, the player keeps sliding at 0.5 per delta
			// until a wall collision clears m_KeyStat.
			MoveAndRotate( true);
			if( m_KeyInfo.m_KeyStat == 0)
			{
				GameSystem.Instance.SetEnableSave( GetOnWarp() == null ? true : false);
			}
		}
		else
		{
			MoveCharacterController( m_KeyInfo.m_Forward * 0.5f * Frame.delta);
		}
		
		// If the action has become Arm during this frame's move, the field checks below are
		// skipped.
		if( m_ActID == eActionID.eActionArm)
		{
			return;
		}
		
		CheckFieldTouch();
		Recovery();
	}

	// アイテム入手.
	private void ItemGetMain()
	{
		// Resumes the world and restores the action saved when ItemGet was entered.
		GameSystem c = GameSystem.Instance;
		c.PauseOff( GameSystem.ePause.eWorld);
		UpdateAction( m_ActIDToRebert);
	}

	// 宝箱取得.
	private void TreasureMain()
	{
		GameSystem.Instance.SetEnableSave( false);

		// The player walks to the chest's opening spot and faces its opening direction. Within
		// 0.05 (a real length, despite the name sqMag) and with a dot product of 0.99 or more, the
		// chest opens; once opened it starts its battle or hands over the item.
		TreasureBox tb = GetFocusTreasureBox();
		if( tb == null)
		{
			return;
		}
		
		GameSystem c = GameSystem.Instance;
		Vector3 pos = tb.GetPositionToOpen();
		Vector3 dirToOpen = tb.GetDirToOpen();

		Vector3 diff = pos - m_ThisTransform.position;
		Vector3 forward = m_ThisTransform.forward;
		diff.y = 0;
		float sqMag = MathFunc.Magnitude( ref diff);
		float dot = MathFunc.Dot( ref forward, ref dirToOpen);
		if( sqMag <= 0.05f && dot >= 0.99f)
		{
			if( !tb.IsOpened())
			{
				m_KeyInfo.m_KeyStat = 0;
				m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
				tb.Open();
			}
			else if( tb.IsCompleteToOpen())
			{
				if( tb.IsExistEnemy())
				{
					c.StartBattle( tb);
				}
				else
				{
					UpdateAction( eActionID.eActionIdle);
					if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
					{
						c.MessageWindowOpen( GameMessage.Get( GameMessage.eID.eGetItem).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( tb.GetItem())), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);
					}
					else
					{
						c.MessageWindowOpen( GameMessage.GetItemName( tb.GetItem()) + GameMessage.Get( GameMessage.eID.eGetItem), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, false);
					}
					UserData.Instance.GetItemData().AddItem( tb.GetItem());
				}
			}
		}
		else
		{
			// Turns at most 30° × 0.1 per delta while stepping min(walk step, remaining distance),
			// so the player never overshoots the spot.
			UpdateDirectionToDir( dirToOpen, m_DirAngleLimit, m_DirAngleSpeed);
			MakeKeyInfoTo( pos);
			float maxMove = m_WalkSpeed * Frame.delta;
			MoveCharacterController( m_KeyInfo.m_Forward * Mathf.Min( maxMove, sqMag));
		}
	}
	
	// ボス戦イベント.
	private void BossBtlEventMain()
	{
		GameSystem.Instance.SetEnableSave( false);
		
		GameSystem c = GameSystem.Instance;
		// Works like TreasureMain, but the target facing is the reverse of the event object's
		// forward. Once in place, it waits for Idle, then runs the pre-fight event, the boss
		// battle, or halts the event and returns to Idle.
		Vector3 pos = m_BossBtlEvent.GetTransfomr().position;
		Vector3 dirToOpen = -m_BossBtlEvent.GetTransfomr().forward;
		
		Vector3 diff = pos - m_ThisTransform.position;
		Vector3 forward = m_ThisTransform.forward;
		diff.y = 0;
		float sqMag = MathFunc.Magnitude( ref diff);
		float dot = MathFunc.Dot( ref forward, ref dirToOpen);
		if( sqMag <= 0.05f && dot >= 0.99f)
		{
			// 位置、向きが同じならイベント開始
			c.GetFieldCamera().ExternalControl( 0f, 1f);
			if( m_ThisAnimation.GetCurrentAnimID() != PlayerAnim.eAnimID.eAnimIdle)
			{
				m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
			}
			else if( c.IsFieldMode())
			{
				if( m_BossBtlEvent.GetEventID() != GameEventInfo.eID.eInvalid
				 && EventManager.Instance.Check( m_BossBtlEvent.GetEventID()))
				{
					// ボス戦闘前イベントアクティブチェック
					c.StartEventActiveTime( m_BossBtlEvent.GetEventID());
					return;
				}
				if( m_BossBtlEvent.IsBossAlive())
				{
					// ボス戦闘スタート
					c.StartBattle( m_BossBtlEvent.GetBossSymbol());
					return;
				}
				m_BossBtlEvent.Halt();
				UpdateAction( eActionID.eActionIdle);
			}
		}
		else
		{
			// 距離に応じてカメラを制御する
			if( sqMag < 5.0f && sqMag > 2f)
			{
				// Only while 2 to 5 units away does the camera get the (180, 0) external control;
				// otherwise it gets (0, 1).
				c.GetFieldCamera().ExternalControl( 180f, 0f);
			}
			else
			{
				c.GetFieldCamera().ExternalControl( 0f, 1f);
			}
			UpdateDirectionToDir( dirToOpen, m_DirAngleLimit, m_DirAngleSpeed);
			MakeKeyInfoTo( pos);
			// During the approach the lean shrinks by 30% per frame and the speed is 70% of
			// walking.
			m_BodyOrient *= 0.7f;
			float maxMove = m_WalkSpeed * Frame.delta * 0.7f;
			MoveCharacterController( m_KeyInfo.m_Forward * Mathf.Min( maxMove, sqMag));
		}
	}
	
	// 移動と回転.
	private void MoveAndRotate( bool bMove)
	{
		// When touch 0 is over the map, item or message UI, steering and key reading are skipped,
		// so m_KeyInfo keeps the previous frame's values and any movement continues.
		GameSystem c = GameSystem.Instance;
		UIMap um = c.GetUIMap();
		UIItem ui = c.GetUIItem();
		MessageWindow mw = c.GetMessageWindow();

		bool bCanMoveCharacter = true;

		Vector2 rawTouchPos;
		rawTouchPos = new Vector2();
		bool bInputTouch = false;
		InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo( 0); // 移動操作は0番目だけ
		if( info.m_bAvailable)
		{
			rawTouchPos = info.m_RawPos;
			bInputTouch = true;
		}

		// マップ, アイテムUIがタッチ中のときは移動操作させない
		if( bInputTouch)
		{
			if( um.IsTouched( rawTouchPos)
			 || ui.IsTouched( rawTouchPos)
			 || mw.IsTouched( rawTouchPos))
			{
				bCanMoveCharacter = false;
			}
		}

		// フィールド移動ジョイスティック
		if( bCanMoveCharacter)
		{
			UpdateDirection();
			MakeKeyInfo();
		}
		
		// キーのステータスで傾きを決める。
		m_BodyOrient = Mathf.Lerp( m_BodyOrient, m_KeyInfo.m_KeyOrient, 0.3f);

		// Moves only when bMove is set and input exists. Idaten uses the run speed of 1 instead of
		// 0.175 per delta.
		if( bMove && m_KeyInfo.m_KeyStat != 0 && m_KeyInfo.m_Forward.magnitude > 0f)
		{
			Vector3 move = Vector3.zero;
			m_KeyInfo.m_Forward.y = 0;
			m_KeyInfo.m_Forward = MathFunc.Normalize( ref m_KeyInfo.m_Forward);
			move = m_KeyInfo.m_Forward * ( IsDiseased( PlayerData.eDisease.eIdaten) ? m_RunSpeed : m_WalkSpeed) * Frame.delta;
			move.y = 0;
			MoveCharacterController( move);
		}
	}

	// インジケーターで指定した分だけ、キャラを移動する
	private void MoveCharacterController( Vector3 vMove)
	{
		// Clears the encounter slot, moves so OnControllerColliderHit can run, and forces y to 0
		// on a flat plane. It then starts a battle if a living symbol was hit during the move.
		Vector3 diff = m_ThisTransform.position;
		m_MoveDir.x = vMove.x;
		m_MoveDir.y = vMove.y;
		m_MoveDir.z = vMove.z;
		m_MoveDir = MathFunc.Normalize( ref m_MoveDir);

		// 移動情報を含めるため、コントローラ移動.
		m_CurBtlEneSym = null;
		m_ThisCharaController.Move( vMove);
		Vector3 pos = m_ThisTransform.position;
		pos.y = 0;
		m_ThisTransform.position = pos;

		// 敵エンカウント処理.
		if( m_CurBtlEneSym != null)
		{
			GameSystem.Instance.StartBattle( m_CurBtlEneSym);
		}
		m_OldTransformPos = diff;
	}

	// アクションを更新する.
	private void UpdateAction( eActionID actID)
	{
		// Requests the animation for the new action and sets m_ActID. Down also unhides the model,
		// closes the message window, fades out the BGM and plays the down voice. Slip leaves a
		// damage animation running, ItemGet records the current action for restoring, and Warp
		// uses the walk animation.
		switch( actID)
		{
		case eActionID.eActionIdle:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
			m_ActID = actID;
			break;
		case eActionID.eActionWalk:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimWalk_F);
			m_ActID = actID;
			break;
		case eActionID.eActionUseItem:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimUseItem);
			m_ActID = actID;
			break;
		case eActionID.eActionArm:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimArm);
			m_ActID = actID;
			break;
		case eActionID.eActionDamage:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimDamage);
			m_ActID = actID;
			break;
		case eActionID.eActionDown:
			ClearVisible();
			CloseMsgWindow();
			GameSound.Instance.StopFieldBGM( m_FadeoutBGMToDie);
			NoteOnVoice( m_PlayerData.IsMale() ? eSE_ID.eVoice_Down : eSE_ID.eVoice_Down_Girl);
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimDown);
			m_ActID = actID;
			break;
		case eActionID.eActionWarp:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimWalk_F);
			m_ActID = actID;
			break;
		case eActionID.eActionFall:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
			m_ActID = actID;
			break;
		case eActionID.eActionSlip:
			if( m_ActID != eActionID.eActionDamage)
			{
				m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimIdle);
			}
			m_ActID = actID;
			break;
		case eActionID.eActionItemGet:
			m_ActIDToRebert = m_ActID;
			m_ActID = actID;
			break;
		case eActionID.eActionTreasure:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimWalk_F);
			m_ActID = actID;
			break;
		case eActionID.eActionBossBtlEvent:
			m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimWalk_F);
			m_ActID = actID;
			break;
		}
	}

	// 武器を更新する.
	private void UpdateWeapon()
	{
		// 武器の準備ができていない場合は何もしない.
		if( m_WeaponRoot == null)
		{
			return;
		}

		// During the arm animations the weapon follows the hand locator; otherwise it sits on the
		// back mount. MultiplyPoint(Vector3.zero) gives the locator's world position.
		switch( m_ThisAnimation.GetCurrentAnimID())
		{
			case PlayerAnim.eAnimID.eAnimArmWithWeapon:
			case PlayerAnim.eAnimID.eAnimArmLoop:
			case PlayerAnim.eAnimID.eAnimArmEnd:
				m_WeaponRoot.position = m_WeaponHandLocator.localToWorldMatrix.MultiplyPoint( Vector3.zero);
				m_WeaponRoot.rotation = m_WeaponHandLocator.rotation;
				break;
			default:
				m_WeaponRoot.position = m_WeaponLocator.localToWorldMatrix.MultiplyPoint( Vector3.zero);
				m_WeaponRoot.rotation = m_WeaponLocator.rotation;
				break;
		}
	}

	// 体を更新する.
	private void UpdateBodyOrient()
	{
		// HIERARCHY上が変ですが、このチェックは腰と首に角度を反映する前に行わないといけないです。
		if( m_ActID == eActionID.eActionDown)
		{
			// Skipped while downed, so the death animation is not overwritten by the body and neck
			// overrides.
			return;
		}
		
		// 奇妙な呼出順序...
		// NOTE: m_ThisTransform, thats parent is "transform1" pose joint.
		// Solution: through "transform1" joint to effect rotations.
		m_BodyRootTransform.eulerAngles = m_ThisTransform.eulerAngles;
		// The body root copies the player's yaw plus the lean, and the neck gets its base angles
		// plus the yaw turned since SetTransform.
		m_BodyRootTransform.Rotate( Vector3.up * m_BodyOrient, Space.Self);
		Vector3 eulerAngleNeckAngles = m_BaseNeckAngles;
		eulerAngleNeckAngles.y += m_ThisTransform.eulerAngles.y - m_BaseDirAngle;
		m_NeckTransform.eulerAngles = eulerAngleNeckAngles;
	}

	// 向きを更新する.
	private void UpdateDirection()
	{
		float diff = 0;
		if( m_ThisInputTouch.IsAvailable( InputTouch.eHandID.eRight))
		{
			InputTouch.TOUCH_INFO info = m_ThisInputTouch.GetInfo( InputTouch.eHandID.eRight);
			if( info.m_DiffFromStart.x != 0)
			{
				// The turn amount is the touch's z component minus THRESHOLD_SAMETOUCH_PIX, with
				// its sign opposite to the x drag. Confusion and the m_CameraH setting each flip
				// it, it is clamped to ±30, then scaled by 0.1 (0.4 with idaten) per delta.
				// Example: 50 after the threshold clamps to 30, giving 3° per delta.
				diff = ( info.m_DiffFromStart.x < 0) ? ( info.m_DiffFromStart.z - InputTouch.Instance.THRESHOLD_SAMETOUCH_PIX)
				                                    : -( info.m_DiffFromStart.z - InputTouch.Instance.THRESHOLD_SAMETOUCH_PIX);
			}

			if( IsDiseased( PlayerData.eDisease.eConfusion))
			{
				diff = -diff;
			}

			// スティック表示.
			m_UIStick.stickMove( InputTouch.eHandID.eRight, new Vector2( info.m_StartPos.x / Screen.width, info.m_StartPos.y / Screen.height), new Vector2( info.m_CurrentPos.x / Screen.width, info.m_CurrentPos.y / Screen.height));

			SystemData sd = UserData.Instance.GetSystemData();
			if( sd.m_CameraH)
			{
				diff = -diff;
			}
			if( diff < -m_DirAngleLimit)
			{
				diff = -m_DirAngleLimit;
			}
			else if( diff > m_DirAngleLimit)
			{
				diff = m_DirAngleLimit;
			}
			
			float dirAngleSpeed = IsDiseased( PlayerData.eDisease.eIdaten) ? 0.4f : m_DirAngleSpeed;
			m_DirRot.y += diff * dirAngleSpeed * Frame.delta;
			if( m_DirRot.y > 360)
			{
				m_DirRot.y -= 360;
			}
			if( m_DirRot.y < 0 )
			{
				m_DirRot.y += 360;
			}
		}

		// The transform is rebuilt from the stored yaw every call, even without a right-hand
		// touch.
		m_ThisTransform.eulerAngles = Vector3.zero;
		m_ThisTransform.Rotate( Vector3.up * m_DirRot.y);
		Vector3 forward = m_ThisTransform.forward;
		forward.y = 0;
		m_ThisTransform.forward = MathFunc.Normalize( ref forward);
    }

	// 向きを更新する.
	private void UpdateDirectionToDir( Vector3 tgtForward, float angleLimit, float angleSpeed)
	{
		float angle;
		Vector3 forward = m_ThisTransform.forward;
		tgtForward.y = 0;
		forward.y = 0;
		
		Vector3 right = m_ThisTransform.right;
		
		angle = MathFunc.AngleDeg( ref forward, ref tgtForward);
		// Signed angle: it is positive when the target lies on the right. Example: 90° right with
		// limit 30 and speed 0.1 turns 3° per delta; the battle calls use limit 180 and speed
		// 0.25, turning 22.5° per delta.
		angle = ( MathFunc.Dot( ref tgtForward, ref right) > 0 ) ? angle : -angle;
		
		// 角度制限.
		if( angle < -angleLimit)
		{
			angle = -angleLimit;
		}
		else if( angle > angleLimit)
		{
			angle = angleLimit;
		}
		
		m_DirRot.y += angle * angleSpeed * Frame.delta;
		if( m_DirRot.y > 360)
		{
			m_DirRot.y -= 360;
		}
		if( m_DirRot.y < 0 )
		{
			m_DirRot.y += 360;
		}
		
		m_ThisTransform.eulerAngles = Vector3.zero;
		m_ThisTransform.Rotate( Vector3.up * m_DirRot.y);
		forward = m_ThisTransform.forward;
		forward.y = 0;
		m_ThisTransform.forward = MathFunc.Normalize( ref forward);
	}

	// 離散的な差分ベクトルを出力する.
	private int CorrectDiffVector( ref Vector3 diffVector)
	{
		// Snaps the x/y of the input and leaves z untouched. It returns the first table entry
		// within 22.5°, or else the closest one. Example: (0.9, 0.3) is about 18.4° from right, so
		// it becomes (1, 0) with KEYSTAT_RIGHT.
		Vector2 tgtVector = Vector2.zero;
		tgtVector.x = diffVector.x;
		tgtVector.y = diffVector.y;
		
		float minAngle = 360;
		int minIdx = 0;
		for( int i = 0; i < m_VectorSepTbl.Length; ++i)
		{
			float angle = MathFunc.AngleDeg( ref m_VectorSepTbl[ i].m_vSep, ref tgtVector);
			if( angle <= 22.5f)
			{
				// 見つかったら即座に返す。
				diffVector.x = m_VectorSepTbl[ i].m_vSep.x;
				diffVector.y = m_VectorSepTbl[ i].m_vSep.y;
				return m_VectorSepTbl[ i].m_KeyStat;
			}
			
			// 最小角度を更新するたびに当該Idxを更新。
			if( minAngle > angle)
			{
				minAngle = angle;
				minIdx = i;
			}
		}

		// 見つからない場合。保険処理。
		diffVector.x = m_VectorSepTbl[ minIdx].m_vSep.x;
		diffVector.y = m_VectorSepTbl[ minIdx].m_vSep.y;
		return m_VectorSepTbl[ minIdx].m_KeyStat;
	}

	// キーの値によって進行方向と傾きを決める.
	// 先にUpdateDirection()を行っておくとよい.
	// ジョイスティックによる理想方向から離散的な操作方向へ.
	private void MakeKeyInfo()
	{
		// 常にリセットしてからこの関数をコールする.
		m_KeyInfo.m_Forward = Vector3.zero;
		m_KeyInfo.m_KeyStat = 0;
		m_KeyInfo.m_KeyOrient = 0;
		
		if( m_ThisInputTouch.IsAvailable( InputTouch.eHandID.eLeft))
		{
			InputTouch.TOUCH_INFO info = m_ThisInputTouch.GetInfo( InputTouch.eHandID.eLeft);
			Vector2 cur = Vector2.zero;
			cur.x = info.m_CurrentPos.x;
			cur.y = info.m_CurrentPos.y;
			
			// Input exists only when z is positive. The snapped x/y becomes a world direction
			// along the player's right and forward axes, and confusion reverses the whole vector
			// first.
			if( info.m_DiffFromStart.z > 0)
			{
				Vector3 stat = Vector3.zero;
				if( IsDiseased( PlayerData.eDisease.eConfusion))
				{
					stat = -info.m_DiffFromStart;
				}
				else
				{
					stat = info.m_DiffFromStart;
				}
				m_KeyInfo.m_KeyStat = CorrectDiffVector( ref stat);
				m_KeyInfo.m_Forward  = m_ThisTransform.forward * stat.y;
				m_KeyInfo.m_Forward += m_ThisTransform.right   * stat.x;
				
				// Left or right adds a ±15° lean, with left checked first. Any backward input
				// raises the lean to ±30°: straight back keeps the sign of the current body lean,
				// diagonal back keeps the sign of the ±15° just chosen.
				if( ( m_KeyInfo.m_KeyStat & KEYSTAT_LEFT) != 0)
				{
					// 左に滑っている感じ
					m_KeyInfo.m_KeyOrient -= m_OrientLimit / 2;
				}
				else if( ( m_KeyInfo.m_KeyStat & KEYSTAT_RIGHT) != 0)
				{
					// 右に滑っている感じ
					m_KeyInfo.m_KeyOrient += m_OrientLimit / 2;
				}
				
				// 後ろに進む方向が入力した時の動作
				if( ( m_KeyInfo.m_KeyStat & KEYSTAT_DOWN) != 0)
				{
					// 後ろ方向に直進中は、進行方向だけ逆方向を向いておくことで、方向だけマイナス向くようにしてある
					if( m_KeyInfo.m_KeyStat == KEYSTAT_DOWN)
					{
						// 最後に傾きを残しておくことで直進中も後方が移動中も傾き続ける。
						m_KeyInfo.m_KeyOrient = m_BodyOrient > 0 ? m_OrientLimit : -m_OrientLimit;
					}
					else
					{
						m_KeyInfo.m_KeyOrient = m_KeyInfo.m_KeyOrient > 0 ? m_OrientLimit : -m_OrientLimit;
					}
				}
				
				// 差分を考慮して、ジョイスティックの表示位置を決めていくと
				// うまく見える。（考えると奥が深い）
				cur.x = info.m_CurrentPos.x + stat.x * stat.z;
				// The displayed stick knob sits at the touch position plus the snapped unit
				// direction times z.
				cur.y = info.m_CurrentPos.y + stat.y * stat.z;
			}

			// Positions are passed as fractions of the screen size.
			m_UIStick.stickMove( InputTouch.eHandID.eLeft, new Vector2( info.m_StartPos.x / Screen.width, info.m_StartPos.y / Screen.height), new Vector2( cur.x / Screen.width, cur.y / Screen.height));
		}
	}
	
	// キーの値によって進行方向と傾きを決める.
	// 想定した相手の方向から離散的な入力方向へ.
	private void MakeKeyInfoTo( Vector3 toPos)
	{
		// Sets the key toward a world point. The result always carries one UP/DOWN bit and one
		// LEFT/RIGHT bit, so m_KeyStat is nonzero whenever the point is not exactly at the player.
		Vector3 cameraToPlayerVector = toPos - m_ThisTransform.position;
		Vector3 front = m_ThisTransform.forward;
		Vector3 right = m_ThisTransform.right;
		cameraToPlayerVector.y = 0;
		front.y = 0;
		
		float mag = MathFunc.Magnitude( ref cameraToPlayerVector);
		if( mag <= 0f)
		{
			m_KeyInfo.m_KeyStat = 0;
			m_KeyInfo.m_KeyOrient = 0;
			m_KeyInfo.m_Forward = Vector3.zero;
			return;
		}
		
		m_KeyInfo.m_Forward = MathFunc.Normalize( ref cameraToPlayerVector);
		float dotF = MathFunc.Dot( ref m_KeyInfo.m_Forward, ref front);
		float dotR = MathFunc.Dot( ref m_KeyInfo.m_Forward, ref right);
		
		m_KeyInfo.m_KeyStat = ( dotF < 0) ? KEYSTAT_DOWN : KEYSTAT_UP;
		m_KeyInfo.m_KeyStat |= ( dotR < 0) ? KEYSTAT_LEFT : KEYSTAT_RIGHT;

		// Only a point exactly behind the player takes the ±30 lean by the current lean's sign;
		// otherwise the lean is the AngleDegFast result times 30, signed by side.
		if( dotF == -1f)
		{
			m_KeyInfo.m_KeyOrient = m_BodyOrient > 0 ? m_OrientLimit : -m_OrientLimit;
		}
		else
		{
			float angle = MathFunc.AngleDegFast( ref cameraToPlayerVector,  ref front);
			m_KeyInfo.m_KeyOrient = dotR > 0 ? angle * m_OrientLimit : -angle * m_OrientLimit;
		}
	}
	
	// キーの値によって進行方向と傾きを決める.
	// 想定した相手の方向から離散的な入力方向へ.
	private void MakeKeyInfoFromDir( Vector3 xzNormalizedDir)
	{
		// Same derivation as MakeKeyInfoTo from a ready direction. The caller must pass a
		// horizontal unit vector, as DamageOnField and CheckFieldTouch do with m_BlowDir.
		Vector3 front = m_ThisTransform.forward;
		Vector3 right = m_ThisTransform.right;
		front.y = 0;
		m_KeyInfo.m_Forward = xzNormalizedDir;
		
		float dotF = MathFunc.Dot( ref m_KeyInfo.m_Forward, ref front);
		float dotR = MathFunc.Dot( ref m_KeyInfo.m_Forward, ref right);
		
		m_KeyInfo.m_KeyStat = ( dotF < 0) ? KEYSTAT_DOWN : KEYSTAT_UP;
		m_KeyInfo.m_KeyStat |= ( dotR < 0) ? KEYSTAT_LEFT : KEYSTAT_RIGHT;
		
		if( dotF == -1f)
		{
			m_KeyInfo.m_KeyOrient = m_BodyOrient > 0 ? m_OrientLimit : -m_OrientLimit;
		}
		else
		{
			float angle = MathFunc.AngleDegFast( ref xzNormalizedDir,  ref front);
			m_KeyInfo.m_KeyOrient = dotR > 0 ? angle * m_OrientLimit : -angle * m_OrientLimit;
		}
	}
	// 毒ダメージ.
	private void PoisonDamage( ref float numberOfPoisonFoot, bool bAddDisease)
	{
		// A tick fires when the counter reaches 0. A level below 1 counts as 1 and is then
		// squared, a red fade plays, and damage is at least 1 but never takes HP below 1. Then, by
		// chance on a poison floor, or always while the poison tutorial is not yet done, the level
		// rises, and the counter restarts.
		if( numberOfPoisonFoot <= 0)
		{
			GameSystem c = GameSystem.Instance;
			int lv = m_PlayerData.GetDiseaseLv( PlayerData.eDisease.ePoison);
			if( lv <= 0)
			{
				lv = 1;
			}
			lv *= lv;
			Color col = Color.red;
			col.a = m_SlipSpeed;
			c.GetFader().FadeIn( 5, col);
			int minus = ( int)( lv * GetHpMax() * m_PoisonDamage);
			if( minus < 1)
			{
				minus = 1;
			}
			if( GetHp() > minus)
			{
				SetHp( GetHp() - minus);
			}
			else
			{
				SetHp( 1);
			}
			
			if( IsDead() && !AutoResurrection())
			{
				UpdateAction( eActionID.eActionDown);
				return;
			}

			EventData d = UserData.Instance.GetEventData();
			if( ( Helper.GetFRandom() <= m_PoisonLvUpPercent && bAddDisease)
			 || !d.IsCompleted( GameEventInfo.eID.eTutorialStatusPoison))
			{
				AddDisease( PlayerData.eDisease.ePoison);
			}

			numberOfPoisonFoot = CalcNumberOfFootOnPoison();
		}
		else
		{
			numberOfPoisonFoot -= Frame.delta;
		}
	}
	
	// 地上での回復.
	private void Recovery()
	{
		// Heals while touching the stored recovery object within the controller radius + 0.1,
		// recovery is usable and HP is below the real max. The gain is (int)(HpMax * 0.01 *
		// delta), at least 1; HpMax 200 and delta 1 give 2. Otherwise the effect stops and the SE
		// fades out over 5 frames.
		if( IsDead())
		{
			return;
		}
		if( m_RecoveryObj != null)
		{
			GameSystem c = GameSystem.Instance;
			if( m_RecoveryObj.IsTouch( m_ThisTransform.position, m_ThisCharaController.radius + 0.1f)
			 && c.IsUseRecovery()
			 && m_PlayerData.GetHp() < m_PlayerData.GetRealHpMax())
			{
				NoteOnLoop( eSE_ID.eRecovery);

				int add = ( int)( GetHpMax() * m_RecoverySpd * Frame.delta);
				if( add <= 0)
				{
					add = 1;
				}
				
				SetHp( GetHp() + add);

				// 回復帯が回復したならライフ減らして行く.
				c.ReduceRecovryLife();

				// 回復帯が回復しなくなったら、補助装置を消費する。
				if( !c.IsUseRecovery())
				{
					if( UserData.Instance.GetItemData().CheckItem( GameItem.eID.eRecoveryLifeSupplyer))
					{
						UserData.Instance.GetItemData().UseItem( GameItem.eID.eRecoveryLifeSupplyer);
						UserData.Instance.GetItemData().SubItem( GameItem.eID.eRecoveryLifeSupplyer);
					}
				}
			}
			else
			{
				EffectManager.Instance.DeactivateRecovery();
				m_RecoveryObj = null;
				StopSE( eSE_ID.eRecovery, 5);
			}
		}
	}
	
	// フィールドのタッチ情報を確認する.
	private void CheckFieldTouch()
	{
		GameSystem c = GameSystem.Instance;
		if( IsDead() || !c.IsFieldMode())
		{
			return;
		}
		
		// With nothing under the player, every floor-driven state is reset and any related message
		// is closed.
		if( !Helper.CheckFieldTouch( out m_HitInfoArray, m_ThisTransform.position, GameLayer.GetMask( GameLayer.eLayerID.eUserLayerStart)))
		{
			// 対象がない場合
			m_NumberOfFootOnPoison = 0;
			m_bOnSlip = false;
			SetOnWarp( null);
			SetOnFall( null);

			// イベント情報を初期化する。
			if( GetFocusTreasureBox())
			{
				CloseMsgWindow();
				SetFocusTreasureBox( null);
			}
			if( GetOnSceneChanger())
			{
				CloseMsgWindow();
				SetOnSceneChanger( null);
			}
			if( m_LockTb != null)
			{
				CloseMsgWindow();
				m_LockTb = null;
			}
			if( m_LockDr != null)
			{
				CloseMsgWindow();
				m_LockDr = null;
			}
			
			return;
		}

		ItemData info = UserData.Instance.GetItemData();
		TreasureBox lockTb = null;
		Door lockDr = null;
		TreasureBox newTb = null;
		SceneChanger newSc = null;
		Warp newWp = null;
		Fall newFa = null;
		bool bWarpExist = false;
		bool existsPoison = false;
		bool existsSlip = false;

		// The first object of each kind wins. Unlocked doors open at once and switch tiles
		// activate at once, while an event touch or a boss-event touch ends the method on the
		// spot.
		foreach( RaycastHit rtTmp in m_HitInfoArray)
		{
			GameObject goActive = rtTmp.collider.gameObject;
			FieldObject fObj = goActive.GetComponent<FieldObject>();
			
			switch( fObj.GetID())
			{
			case FieldObject.eID.eSceneChanger:
				if( newSc == null)
				{
					newSc = ( SceneChanger)fObj;
				}
				break;
			case FieldObject.eID.eDoor:
				Door door = ( Door)fObj;
				if( door.IsUnlocked())
				{
					door.Req( Door.eState.eOpen);
				}
				else if( lockDr == null)
				{
					lockDr = door;
				}
				break;
			case FieldObject.eID.eFall:
				if( newFa == null)
				{
					newFa = ( Fall)fObj;
				}
				break;
			case FieldObject.eID.eWarp:
				// A pad is chosen only when no warp is locked and the pad differs from the one
				// stored by SetOnWarp.
				if( newWp == null && !m_bWarpLock && !((Warp)fObj).Equals( GetOnWarp()))
				{
					newWp = ( Warp)fObj;
					m_bWarpLock = true;
				}
				bWarpExist = true;
				break;
			case FieldObject.eID.ePoison:
				existsPoison = true;
				break;
			case FieldObject.eID.eSlip:
				existsSlip = true;
				break;
			case FieldObject.eID.eTreasureBox:
				// Opened chests are ignored. A chest needing no key, or whose key is held, becomes
				// newTb; otherwise it becomes lockTb.
				if( lockTb == null && newTb == null)
				{
					newTb = ( TreasureBox)fObj;
					if( newTb.IsOpened())
					{
						newTb = null;
					}
					else if( newTb.GetKey() == GameItem.eID.eInvalid || info.CheckItem( newTb.GetKey()))
					{
						// 鍵不要または鍵所持なら開けられる.
					}
					else if( lockTb == null)
					{
						lockTb = ( TreasureBox)fObj;
						newTb = null;
					}
				}
				break;
			case FieldObject.eID.eSwitchTile:
				Switch_Tile oSw = ( Switch_Tile)fObj;
				oSw.Activate();
				break;
			case FieldObject.eID.eEventTouch:
				EventTouch et = ( EventTouch)fObj;
				if( EventManager.Instance.Check( et.GetEventID()))
				{
					c.StartEvent( et.GetEventID());
					return;
				}
				break;
			case FieldObject.eID.eBossBtlEventTouch:
				m_BossBtlEvent = ( BossBattleEventTouch)fObj;
				if( EventManager.Instance.Check( m_BossBtlEvent.GetEventID()))
				{
					m_BossBtlEvent.Boot();
					UpdateAction( eActionID.eActionBossBtlEvent);
					return;
				}
				break;
			}
		}
		
		// Priority: a new warp, then standing on any warp pad (which keeps the stored pad and
		// skips everything else), then a fall, then poison and slip, then messages.
		if( newWp != null)
		{
			SetOnWarp( newWp);
			UpdateAction( eActionID.eActionWarp);
			MakeKeyInfoTo( m_Warp.GetTransform().position);
			m_NumberOfFootOnPoison = 0;
			m_bOnSlip = false;
			if( m_UsingMsgWindow != null)
			{
				m_UsingMsgWindow.Close();
			}
			c.Warp();
			return;
		}

		if( bWarpExist)
		{
			return;
		}

		SetOnWarp( null);
		
		if( newFa != null)
		{
			SetOnFall( newFa);
			UpdateAction( eActionID.eActionFall);
			m_NumberOfFootOnPoison = 0;
			m_bOnSlip = false;
			CloseMsgWindow();
			c.Fall();
			return;
		}

		SetOnFall( null);
		
		if( existsPoison)
		{
			// The poison floor ticks only while input is held, and on this path the poison level
			// may rise.
			if( m_KeyInfo.m_KeyStat != 0)
			{
				PoisonDamage( ref m_NumberOfFootOnPoison, true);
			}
		}
		else
		{
			m_NumberOfFootOnPoison = 0;
		}
		
		if( existsSlip)
		{
			if( m_ActID != eActionID.eActionSlip)
			{
				// Entering slip during a knockback turns the slide toward the blow direction and
				// ends the push, so the two movements do not stack.
				if( IsBlow()){
					// 物理移動の力に、滑りの移動量で上書きしないように、
					// ダメージの吹っ飛び力を消しておく.
					MakeKeyInfoFromDir( m_BlowDir);
					m_BlowFrameLeft = 0;
				}
				UpdateAction( eActionID.eActionSlip);
			}
			m_bOnSlip = true;
		}
		else
		{
			m_bOnSlip = false;
		}
		
		// At most one message opens per frame, and only when the shared window is closed.
		// Priority: an openable chest, a scene changer, a locked chest, then a locked door; chest
		// and door messages are suppressed while slipping.
		if( CheckToUseMsgWindow())
		{
			if( GetFocusTreasureBox() == null && newTb != null && !m_bOnSlip)
			{
				if( newTb.GetKey() != GameItem.eID.eInvalid)
				{
					string msg;
					if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
					{
						msg = GameMessage.Get( GameMessage.eID.eUnlockTreasureBox).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( newTb.GetKey()) + "\n");
					}
					else
					{
						msg = GameMessage.GetItemName(newTb.GetKey())+"\n"+GameMessage.Get(GameMessage.eID.eUnlockTreasureBox);
					}
					OpenAndUseMsgWindow( msg, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
				}
				else
				{
					OpenAndUseMsgWindow( GameMessage.Get( GameMessage.eID.eOpenTreasureBox), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
				}
				SetFocusTreasureBox( newTb);
			}
			else if( GetOnSceneChanger() == null && newSc != null)
			{
				if( newSc.GetMessageID() == GameMessage.eID.eStairDownOrExit)
				{
					OpenAndUseMsgWindow( GameMessage.Get( newSc.GetMessageID()), TextAnchor.UpperCenter, MessageWindow.eButton.eSelect3, false);
				} else if( newSc.GetMessageID() == GameMessage.eID.eExit) {
					OpenAndUseMsgWindow( GameMessage.Get( newSc.GetMessageID()), TextAnchor.UpperCenter, MessageWindow.eButton.eSelect2, false);
				} else {
					OpenAndUseMsgWindow( GameMessage.Get( newSc.GetMessageID()), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
				}
				SetOnSceneChanger( newSc);
			}
			else if( m_LockTb == null && lockTb != null && !m_bOnSlip)
			{
				string msg = GameMessage.Get( GameMessage.eID.eUnlockConditionTreasureBox);
				if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
				{
					msg += GameMessage.Get( GameMessage.eID.eRequire).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( lockTb.GetKey()));
				}
				else
				{
					msg += GameMessage.GetItemName( lockTb.GetKey()) + GameMessage.Get( GameMessage.eID.eRequire);
				}
				// Lock notices use the overload that calls SetCloseFrames with 600 before
				// returning.
				OpenAndUseMsgWindow( msg, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false, 600);
				m_LockTb = lockTb;
			}
			else if( m_LockDr == null && lockDr != null && !m_bOnSlip)
			{
				// With the door's key in hand, a Yes/No prompt is offered, and UpdateByMsgWindow
				// removes the key on Yes. Without it, a closing notice names the key.
				if( info.CheckItem(lockDr.GetKey())){
					string msg;
					if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
					{
						msg = GameMessage.Get( GameMessage.eID.eUnlockUsingItem).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( lockDr.GetKey()) + "\n");
					}
					else
					{
						msg = GameMessage.GetItemName( lockDr.GetKey())+"\n"+GameMessage.Get(GameMessage.eID.eUnlockUsingItem);
					}
					OpenAndUseMsgWindow( msg, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
				}else{
					string msg = GameMessage.Get( GameMessage.eID.eUnlockConditionDoor);
					if( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
					{
						msg += GameMessage.Get( GameMessage.eID.eRequire).Replace( GameMessage.GetReplaceKeywordForChinese(), GameMessage.GetItemName( lockDr.GetKey()));
					}
					else
					{
						msg += GameMessage.GetItemName( lockDr.GetKey()) + GameMessage.Get( GameMessage.eID.eRequire);
					}
					OpenAndUseMsgWindow( msg, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false, 600);
				}

				m_LockDr = lockDr;
			}
			
			// ロードゾーンでイベントをキャンセルした時のフォーカス解除処理.
			if( GetOnSceneChanger() && newSc == null)
			{
				CloseMsgWindow();
				SetOnSceneChanger( null);
			}
		}
		else
		{
			// 宝箱でイベントをキャンセルした時のフォーカス解除処理.
			if( GetFocusTreasureBox() && newTb == null)
			{
				// While the window is open, stepping off a chest, scene changer, locked chest or
				// locked door closes the window and drops that focus.
				CloseMsgWindow();
				SetFocusTreasureBox( null);
			}
			
			// ロードゾーンでイベントをキャンセルした時のフォーカス解除処理.
			if( GetOnSceneChanger() && newSc == null)
			{
				CloseMsgWindow();
				SetOnSceneChanger( null);
			}
			
			if( m_LockTb != null && lockTb == null)
			{
				CloseMsgWindow();
				m_LockTb = null;
			}

			if( m_LockDr != null && lockDr == null)
			{
				CloseMsgWindow();
				m_LockDr = null;
			}
		}
	}

	// プレイヤの更新に由来するメッセージウィンドウの更新を行う。
	private void UpdateByMsgWindow()
	{
		if( m_UsingMsgWindow != null)
		{
			GameSystem c = GameSystem.Instance;
			ItemData d = UserData.Instance.GetItemData();
		
			// On Yes the first match acts: scene changer, chest (pauses the world except the
			// player and starts the treasure walk), or locked door (removes the key item and
			// unlocks). Only Yes drops the reference; LowerLevel and Village change the scene and
			// keep it.
			if( m_UsingMsgWindow.Result == MessageWindow.eSelect.eYes)
			{
				// イベントタイプ：SceneChanger.
				if( GetOnSceneChanger() != null)
				{
					c.SceneChange( false);
				}
				// イベントタイプ：宝箱.
				else if( GetFocusTreasureBox() != null)
				{
					c.PauseOn( GameSystem.ePause.eWorldExceptPlayer);
					UpdateAction( eActionID.eActionTreasure);
				}
				else if( m_LockDr != null)
				{
					d.SubItem(m_LockDr.GetKey());
					m_LockDr.Unlock();
				}
				
				m_UsingMsgWindow = null;
			}
			else if( m_UsingMsgWindow.Result == MessageWindow.eSelect.eLowerLevel)
			{
				c.SceneChange( false);
			}
			else if( m_UsingMsgWindow.Result == MessageWindow.eSelect.eVillage)
			{
				c.SceneChange( true);
			}
		}
	}

	// メッセージウィンドウを使えるかどうか.
	private bool CheckToUseMsgWindow()
	{
		// True only when the shared window is not open.
		return !GameSystem.Instance.GetMessageWindow().IsOpen;
	}

	// メッセージウィンドウを開いて使用中にする。
	public void OpenAndUseMsgWindow( string msg, TextAnchor anchor, MessageWindow.eButton btn, bool bTyping)
	{
		// Ignored while this object already owns a window, so repeated calls in later frames do
		// not reopen it.
		if( m_UsingMsgWindow == null)
		{
			m_UsingMsgWindow = GameSystem.Instance.GetMessageWindow();
			m_UsingMsgWindow.Open( msg, anchor, btn, bTyping);
		}
	}
	
	// メッセージウィンドウを開いて使用中にする。
	public void OpenAndUseMsgWindow( string msg, TextAnchor anchor, MessageWindow.eButton btn, bool bTyping, float frame)
	{
		if( m_UsingMsgWindow == null)
		{
			m_UsingMsgWindow = GameSystem.Instance.GetMessageWindow();
			m_UsingMsgWindow.Open( msg, anchor, btn, bTyping);
			m_UsingMsgWindow.SetCloseFrames( frame);
		}
	}

	// メッセージウィンドウが開いているなら閉める.
	public void CloseMsgWindow()
	{
		// Closes only if the window is still open, and always drops the reference.
		if( m_UsingMsgWindow != null)
		{
			if( m_UsingMsgWindow.IsOpen)
			{
				m_UsingMsgWindow.Close();
			}
			
			m_UsingMsgWindow = null;
		}
	}

	/// <summary>
	/// Returns true whenever at least one resurrection item is held, whether or not UseItem
	/// succeeds; HP is not changed here. One item is removed only when UseItem returns true.
	/// </summary>
	private bool AutoResurrection()
	{
		ItemData item = UserData.Instance.GetItemData();
		if( item.GetItemCount( GameItem.eID.eResurrection) > 0)
		{
			GameSystem.Instance.GetUIStatusBar().StatusLife( GetHpMax(), GetHp());
			if( item.UseItem( GameItem.eID.eResurrection))
			{
				item.SubItem( GameItem.eID.eResurrection);
			}
			
			return true;
		}
		
		return false;
	}

	// 毒レベルにかかる歩数を算出する.
	private float CalcNumberOfFootOnPoison()
	{
		// Integer division: 25 / 4 gives 6.
		if( m_PlayerData.GetDiseaseLv( PlayerData.eDisease.ePoison) > 1)
		{
			return m_SpanOfFootOnPoison / 4;
		}
		
		return m_SpanOfFootOnPoison;
	}


	private void BattleMain()
	{
		GameSystem c = GameSystem.Instance;
		
		// 各モードごとの更新内容
		switch( c.GetMode())
		{
		case GameSystem.eMode.eMode_FieldToBattle:
			// In eMode_FieldToBattle, once armed and fully transparent, the model is hidden and
			// its animation stops. Before that, the player turns toward the enemy with limit 180
			// and speed 0.25.
			if( IsArmed())
			{
				if( m_TransparentRatio <= 0)
				{
					Helper.EnableRender( m_mrArray, false);
					Helper.EnableRender( m_mrWeapon, false);
					m_ThisAnimation.Enable( false);
				}
			}
			else
			{
				EnemySymbol eSym = GameSystem.Instance.GetBattleEnemySymbol();
				if( eSym != null)
				{
					UpdateDirectionToDir( m_DirToEneSym, 180f, 0.25f);
				}
			}
			break;
		case GameSystem.eMode.eMode_Battle:
			// Nothing else in battle runs while dead. GameOver is requested once the down voice is
			// no longer playing.
			if( IsDead() && !AutoResurrection())
			{
				// 虫の息にすると情けがあるように見えるし、
				// アニメーションの刺激が小さそうなのでここに移動。
				if( !IsSePlay( m_PlayerData.IsMale() ? eSE_ID.eVoice_Down : eSE_ID.eVoice_Down_Girl))
				{
					c.GameOver();
				}
				return;
			}
			
			// 各状態ごとの挙動はこの中に記入.
			ShieldPlate plate = c.GetShieldPlate();
			AttackTrace attack = c.GetAttackTrace();
			UIBattleItem btlItemUI = c.GetBattleItem();
			UIItem fldItemUI = c.GetUIItem();
			UIBomb btlBombUI = c.GetUIBomb();

			// APを消費するのは攻撃時だけ。それ以外は回復処理を行う.
			bool bNotConsumeAp = true;
			
			// コンボのタイマー処理
			if( m_ComboTimer > 0f)
			{
				// Combo time counts down in seconds; at 0 or below the combo count resets.
				m_ComboTimer -= Frame.deltaSec;
				
				// コンボのタイマー処理
				if( m_ComboTimer <= 0f)
				{
					m_ComboCnt = 0;
				}
			}
			
			// Guarding and attacking both tick the poisoned status. Attacking with 0 AP or less
			// halts the attack and marks the player tired, and attacking is the only state that
			// spends AP.
			if( plate.IsGuarding()) // 防御中.
			{
				if( IsDiseased( PlayerData.eDisease.ePoison))
				{
					PoisonDamage( ref m_NumberOfFootWithPoison, false);
				}
			}
			else if( attack.IsAttacking()) // 攻撃中.
			{
				if( GetAp() <= 0)
				{
					attack.Halt();
					m_bTired = true;
				}
				if( IsDiseased( PlayerData.eDisease.ePoison))
				{
					PoisonDamage( ref m_NumberOfFootWithPoison, false);
				}
				bNotConsumeAp = false;
			}
			else // 非行動中.
			{
				// When idle and aware, up to two touches are read from slots 0–2. The shield plate
				// takes precedence. A lone touch that is not on the battle item, field item or
				// bomb UI starts an attack if AP is left and the player is not tired.
				Vector2[] touchList = new Vector2[ 2]{ Vector2.zero, Vector2.zero};
				int touchCnt = 0;
				if( m_bAware)
				{
					for( int i = 0; i < 3; ++i )
					{
						InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo( i);
						if( info.m_bAvailable && touchCnt < touchList.Length)
						{
							touchList[ touchCnt] = info.m_RawPos;
							touchCnt++;
						}
					}
				}
				
				if( touchCnt > 0)
				{
					if( plate.IsTouched( touchList, touchCnt))
					{
						plate.Boot( touchList, touchCnt);
					}
					else if( touchCnt == 1)
					{
						// UIがタッチされていれば攻撃しない。
						if( btlItemUI.IsTouched( touchList[0])) 
						{
						} 
						else if( fldItemUI.IsTouched( touchList[0]))
						{
						}
						else if( btlBombUI.IsTouched( touchList[0]))
						{
						}
						else if( GetAp() > 0 && !m_bTired)
						{
							attack.Boot( touchList[ 0]);
						}
					}
				}
			}
			
			if( !bNotConsumeAp)
			{
				// AP drain is per frame and not scaled by delta. It equals the weapon's m_UseAct,
				// times 0.3 with the AP enchant; for example, 2 becomes 0.6.
				GameItem.WeaponInfo info = GameItem.GetWeaponInfo( m_PlayerData.GetWeapon());
				float apUse = info.m_UseAct;
				if( IsEnabledEnchant( GameItem.eEnchantType.eAp))
				{
					apUse *= GetEnchantApCoeff();
				}
				SetAp( GetAp() - apUse);
			}
			else
			{
				// 意識状態の時はすみやかに回復する.
				if( m_bAware)
				{
					SetAp( GetAp() + GetApMax() / m_ApFullRecvTime * Frame.delta);
				}
				else
				{
					SetAp( GetAp() + GetApMax() / 90f * Frame.delta);
				}
				
				// APが回復しきったら意識状態に戻る
				if( !m_bAware || m_bTired)
				{
					// An unaware or tired player returns to aware and rested once AP reaches ApMax
					// − 0.01.
					if( GetAp() >= GetApMax() - m_RecoverySpd)
					{
						m_bAware = true;
						m_bTired = false;
					}
				}
			}

			// エンチャント時間を減少.
			for( int i = 0; i < m_EnchantTypeNum; ++i )
			{
				// Enchants count down only in eMode_Battle frames; the result screen clears them.
				if( m_EnchantTime[i] > 0f)
				{
					m_EnchantTime[i] -= Frame.delta;
				}
			}
			break;

		case GameSystem.eMode.eMode_BattleResult:

			// エンチャント効果なし.
			for( int i = 0; i < m_EnchantTypeNum; ++i )
			{
				m_EnchantTime[ i] = 0f;
			}
			break;
		case GameSystem.eMode.eMode_BattleToField:
			EnemySymbol btlSym = GameSystem.Instance.GetBattleEnemySymbol();
			if( btlSym != null)
			{
				// After the fight the player turns back toward the saved facing, and the model
				// reappears unless invisible.
				UpdateDirectionToDir( m_ForwardToRevert, 180f, 0.25f);
			}

			if( !IsInvisible())
			{
				Helper.EnableRender( m_mrArray, true);
				Helper.EnableRender( m_mrWeapon, true);
			}
			break;
		}
	}

	public bool IsArmed() {
		GameSystem c = GameSystem.Instance;
		EnemySymbol set = c.GetBattleEnemySymbol();
		float angle = 0f;
		// With a battle symbol, the player is armed only when facing within 0.1° of it; an aware
		// player must also have reached ArmLoop. With no symbol, reaching ArmLoop is enough.
		if( set != null)
		{
			Vector3 strait = m_ThisTransform.forward;
			angle = MathFunc.AngleDeg( ref m_DirToEneSym, ref strait);
			const float sanp = 0.1f;
			if( angle <= sanp)
			{
				// 意識状態なら構えアニメーションを待つ
				if( m_bAware)
				{
					return m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimArmLoop;
				}
				return true;
			}
			return false;
		}
		return m_ThisAnimation.GetCurrentAnimID() == PlayerAnim.eAnimID.eAnimArmLoop;
	}

	public bool IsAttacking()
	{
		return GameSystem.Instance.GetAttackTrace().IsAttacking();
	}

	private float CalcAttackPower( out float calcCoeff, float coeff)
	{
		ItemData item = UserData.Instance.GetItemData();
		GameItem.eID wep = m_PlayerData.GetWeapon();
		// A weapon edge of 0 or below cuts only the weapon's share of attack to one tenth.
		// Example: player atk 10, weapon atk 20, coeff 1, edge 0 gives 10 + 2 = 12; the attack
		// enchant multiplies coeff by 1.7.
		float sharp = ( ( float)item.GetWeaponEdge( wep)) / ( ( float)GameItem.GetWeaponEdgeMax( wep));
		
		// 切れ味0は攻撃力1/10.
		float shp = ( sharp <= 0) ? 0.1f : 1;

		
		// 攻撃力＝プレイヤーの攻撃力+切れ味補正武器の攻撃力.
		float calcAtk = m_PlayerData.GetAtk() + shp * GameItem.GetWeaponInfo( wep).m_Atk;
		
		// 計算式: 攻撃係数 * 攻撃力 = 攻撃威力
		calcCoeff = coeff;
		
		// エンチャント補正
		if( IsEnabledEnchant( GameItem.eEnchantType.eAtk))
		{
			calcCoeff *= GetEnchantAtkCoeff();
		}
		
		calcAtk *= calcCoeff;
		
		return calcAtk;
	}

	public bool Attack( out int acceptedDamage, float coeff, eAttackLvType lvType)
	{
		float coefficient;
		float atkPower = CalcAttackPower( out coefficient, coeff);
		
		// 続けて攻撃を受けていないならコンボ初期化
		if( m_ComboTimer <= 0f)
		{
			m_ComboCnt = 0;
		}
		
		// On a landed hit, the SE is chosen by lvType, the combo and attack counts rise, and the
		// combo timer restarts. acceptedDamage is whatever the enemy reports.
		if( GameSystem.Instance.GetBattleEnemy().Damage( out acceptedDamage, ( int)atkPower))
		{
			if( lvType == eAttackLvType.eBig)
			{
				NoteOn( eSE_ID.eHitL);
			}
			else if( lvType == eAttackLvType.eMiddle)
			{
				NoteOn( eSE_ID.eHitM);
			}
			else
			{
				NoteOn( eSE_ID.eHitS);
			}
			m_ComboCnt++;
			m_ComboTimer = COMBO_TIME;
			m_AttackCnt++;
			return true;
		}
		
		return false;
	}

	private float CalcDamage( int atkPower, bool bGuard)
	{
		GameSystem c = GameSystem.Instance;
		// Defence is the player's plus the armour's. The base damage is max(atk − def, 1), plus a
		// random bonus up to min(0.15, 0.1 * atk/def). Example: atk 30, def 20 gives 10 plus up to
		// 1.5. Guarding multiplies by the field's coefficient, the defence enchant by 0.3, and the
		// result is at least 1.
		float def = m_PlayerData.GetDef() + GameItem.GetArmorInfo( m_PlayerData.GetArmor()).m_Def;
		float subAtkDef = atkPower - def;

		// (攻撃-守備)、最低でも、ダメージを1与える
		float calcDam = Mathf.Max( subAtkDef, 1);
		
		// 防御力に対して攻撃力が大きい場合は10-15％ダメージアップ
		float random = Mathf.Min( 0.15f, 0.10f * ( atkPower / def));
		calcDam += ( float)( calcDam * random * Helper.GetFRandom());
		
		// 守備の時ダメージを減少
		if( bGuard)
		{
			switch( c.GetFieldID())
			{
			case GameFieldInfo.eFieldID.eField_00_lv1bsrm0:
				calcDam *= m_BossGuardReductionCoeff;
				break;
			case GameFieldInfo.eFieldID.eField_00_lv2bsrm0:
				calcDam *= m_BossGuardReductionCoeff;
				break;
			case GameFieldInfo.eFieldID.eField_00_lv3bsrm0:
				calcDam *= m_BossGuardReductionCoeff;
				break;
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm1:
				calcDam *= m_BossGuardReductionCoeff;
				break;
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm2:
				calcDam *= m_LastBossGuardReductionCoeff;
				break;
			default:
				calcDam *= m_GuardReductionCoeff;
				break;
			}
		}
		
		// エンチャント補正
		if( IsEnabledEnchant( GameItem.eEnchantType.eDef))
		{
			calcDam *= GetEnchantDefCoeff();
		}
		
		// 最低でも1は攻撃が当たることを保証.
		return Mathf.Max( calcDam, 1);
	}

	public void Guard( int atkPower, float dmgRatio)
	{
		// Dead players and the invincible enchant skip guarding. Against a boss, reduced damage
		// still lands and the plate breaks by 0.15. Against other enemies, no damage lands and the
		// plate breaks by 0.01, the value of m_RecoverySpd.
		if( IsDead())
		{
			return;
		}
		
		if( IsEnabledEnchant( GameItem.eEnchantType.eInvincible))
		{
			return;
		}

		GameSystem c = GameSystem.Instance;
		ShieldPlate plate = c.GetShieldPlate();
		plate.Receive( );
		GameEnemyInfo.EnemyDescriptor eDesc = c.GetBtlEnemyDesc();

		if( GameEnemyInfo.CheckEnemyIDType( eDesc.GetEnemyType()) == GameEnemyInfo.eEnemyID.eTypeBoss)
		{
			int received;
			ForceDamage( out received, atkPower, dmgRatio, true);
			m_UIBattleMode.PlayerDamageDisp( received);
			NoteOn( eSE_ID.eGrdReduc);
			plate.Break( 0.15f);
		}
		else
		{
			NoteOn( eSE_ID.eGrd);
			plate.Break( m_RecoverySpd);
		}
	}

	public bool Damage( int atkPower, float dmgRatio)
	{
		// Rejected when dead, invincible by enchant, while a bomb is active, during the tutorial
		// battle, or with an atkPower of 0 or less. Returns true only after damage has been
		// applied.
		if( IsDead())
		{
			return false;
		}
		
		if( IsEnabledEnchant( GameItem.eEnchantType.eInvincible))
		{
			return false;
		}

		// 爆発中は受けない.
		GameSystem c = GameSystem.Instance;
		Bomb b = c.GetBomb();
		if( b != null && b.IsActivate()){
			return false;
		}

		// チュートリアル中は受けない.
		if( GameSystem.Instance.TutorialBattle){
			return false;
		}

		if( atkPower > 0)
		{
			int received;
			ForceDamage( out received, atkPower, dmgRatio, false);
			m_UIBattleMode.PlayerDamageDisp( received);
		}
		else
		{
			return false;
		}
		return true;
	}

	private void ForceDamage( int atkPower, float dmgRatio, bool bGuard)
	{
		// Overload for callers that do not need the damage dealt.
		int tmp;
		ForceDamage( out tmp, atkPower, dmgRatio, bGuard);
	}
	
	private void ForceDamage( out int acceptedDamage, int atkPower, float dmgRatio, bool bGuard)
	{
		GameSystem c = GameSystem.Instance;
		
		// 計算式: (攻撃-守備)、最低でも、ダメージ 1 を受けるように要調整.
		float calcDam = CalcDamage( atkPower, bGuard);
		
		// ダメージの減衰.
		calcDam *= dmgRatio;

		// 振動.
		if( !bGuard)
		{
			BattleCamera camera = c.GetBattleCamera();
			// Unguarded hits shake the camera in proportion to damage over 20% of HpMax, capped at
			// 1.
			float shakeRate = calcDam / ( m_PlayerData.GetHpMax() * DAMAGE_LV_TBL[ ( int)eLvType.eLarge]);
			camera.Shake( -Mathf.PI / 2, Mathf.Min( shakeRate, 1));
		}
		
		// HPを減らす。0を下回るならなにが起こるかわかんない.
		acceptedDamage = (int)calcDam;
		SetHp( GetHp() - acceptedDamage);
		
		// A lethal hit without resurrection fades the BGM and plays the down voice and the damage
		// SE; BattleMain then handles game over.
		if( IsDead() && !AutoResurrection())
		{
			GameSound.Instance.StopFieldBGM( m_FadeoutBGMToDie);
			NoteOnVoice( m_PlayerData.IsMale() ? eSE_ID.eVoice_Down : eSE_ID.eVoice_Down_Girl);
			NoteOnDmgSE( calcDam);
			return;
		}
		
		if( !bGuard)
		{
			NoteOnDmgSE( calcDam);
			NoteOnVoice( m_PlayerData.IsMale() ? eSE_ID.eVoice_Damage : eSE_ID.eVoice_Damage_Girl);
		}
	}

	public int GetComboCnt()
	{
		return m_ComboCnt;
	}

	public void ReleaseArm()
	{
		// Re-enables the animation component, which eMode_FieldToBattle may have disabled, before
		// requesting the arm-end animation.
		m_ThisAnimation.Enable( true);
		m_ThisAnimation.ReqAnim( PlayerAnim.eAnimID.eAnimArmEnd);
	}

	public bool IsDoneToReleaseArm()
	{
		// Returns false while ArmEndWithoutWeapon plays; otherwise it returns the negation of
		// IsFinishArmPlaying.
		PlayerAnim.eAnimID aID = m_ThisAnimation.GetCurrentAnimID();
		if( aID == PlayerAnim.eAnimID.eAnimArmEndWithoutWeapon)
		{
			return false;
		}

		return !m_ThisAnimation.IsFinishArmPlaying();
	}

	public void BackToField()
	{
		// Restores the saved action and clears the battle flags. It then wears the edge by attacks
		// / maxDef: sword 7, spear 5, ax 3.5. Example: 14 sword hits remove 2. Reaching 0 from
		// above sets the weapon-force notice; otherwise newly entering IsLittleEdge sets the other
		// notice.
		UpdateAction( m_ActIDToRebert);
		m_TransparentRatio = 1f;
		m_ComboCnt = 0;
		m_bTired = m_bAware = false;
		ItemData item = UserData.Instance.GetItemData();

		float maxDef = 7f;
		switch( GetWeaponType())
		{
			case GameItem.eWeaponType.eSpear:
			maxDef = 5f;
			break;
			case GameItem.eWeaponType.eAx:
			maxDef = 3.5f;
			break;
		}
		float eID = item.GetWeaponEdge( m_PlayerData.GetWeapon());
		float eDef = ( GetAttackCnt() / maxDef);
		float nEID = eID - eDef;
		bool bLittle = item.IsLittleEdge();
		item.SetWeaponEdge( m_PlayerData.GetWeapon(), nEID);
		if( nEID <= 0 && eID > 0)
		{
			m_bNotifyWF = true;
		}else{
			// 武器の切れ味無しになり始めたら通知
			if(!bLittle && item.IsLittleEdge()){
				m_bNotifyWFless = true;
			}
		}
		
		UserData.Instance.m_KillCount++;
	}

	// SEのリスト初期化.
	private void InitSound()
	{
		// Each child SndPlayer claims the first empty slot whose name matches; later duplicates
		// are ignored and unmatched slots stay null.
		m_SndPlayerArray = new SndPlayer[ (int)eSE_ID.eMax];
		for( int i = 0; i < (int)eSE_ID.eMax; ++i )
		{
			m_SndPlayerArray[ i] = null;
		}
		SndPlayer[] sounds = GetComponentsInChildren<SndPlayer>();
		foreach( SndPlayer snd in sounds)
		{
			for( int i = 0; i < (int)eSE_ID.eMax; ++i )
			{
				if( snd.gameObject.name.Equals( m_SeNameTbl[ i]) && m_SndPlayerArray[ i] == null)
				{
					m_SndPlayerArray[ i] = snd;
					break;
				}
			}
		}
	}

	// 足音を鳴らす.
	public void NoteOnFootSE()
	{
		// 歩行中の足音のバリエーション.
		int footIdx = ( int)eSE_ID.eFoot1 + ( Helper.GetIRandom() & 0x3);
		
		// NoteOn( ( eSE_ID)footIdx)と等価.
		m_SndPlayerArray[ footIdx].ReqPlayFromScratch();
	}

	// コマンドから呼出す.
	public void NoteOn( eSE_ID id)
	{
		// Restarts the sound from its beginning each call, unlike NoteOnVoice and NoteOnLoop,
		// which use ReqPlay.
		m_SndPlayerArray[ (int)id].ReqPlayFromScratch();
	}

	// ダメージ量によってSEを鳴らす.
	public void NoteOnDmgSE( float dmg)
	{
		// Thresholds scale with HpMax. Example: HpMax 200 gives the large SE at 40 or more, medium
		// at 20 or more, and small below that.
		if( dmg >= GetHpMax() * DAMAGE_LV_TBL[ (int)eLvType.eLarge])
		{
			NoteOn( eSE_ID.eDmgL);
		}
		else if( dmg >= GetHpMax() * DAMAGE_LV_TBL[ (int)eLvType.eMiddle])
		{
			NoteOn( eSE_ID.eDmgM);
		}
		else
		{
			NoteOn( eSE_ID.eDmgS);
		}
	}

	// ボイスを鳴らす。
	public void NoteOnVoice( eSE_ID id)
	{
		m_SndPlayerArray[ (int)id].ReqPlay();
	}

	// ループする.
	public void NoteOnLoop( eSE_ID id)
	{
		m_SndPlayerArray[ (int)id].ReqPlay();
	}

	// SE停止.
	public void StopSE( eSE_ID id)
	{
		m_SndPlayerArray[ (int)id].ReqStop();
	}
	
	// SE停止、指定フレーム数で.
	public void StopSE( eSE_ID id, int frame)
	{
		// Fades the stop out over the given number of frames; Recovery uses 5.
		m_SndPlayerArray[ (int)id].ReqStop( frame);
	}

	// 指定したSEが再生中かどうか.
	public bool IsSePlay( eSE_ID id)
	{
		return m_SndPlayerArray[ (int)id].IsPlaying();
	}
}
