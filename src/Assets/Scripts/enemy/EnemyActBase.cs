/*
 * Drives one battle enemy as a Unity component. Awake loads its stats, drops and distance limits
 * from the battle enemy descriptor. Start places and turns it relative to the player, then hands
 * over to the subclass's Init. Update runs a fade-in, main and fade-out state machine; in the main
 * state BattleMainCommon runs each frame before the subclass's BattleMain, handling death, flinch
 * timers, per-phase attack timing and movement, then applying at most one queued interrupt and one
 * queued request. Callers queue behaviour through Action and InterruptAction, the animation
 * component reports phase starts back through evtStart, and player hits come in through Damage.
 */
using UnityEngine;
public abstract class EnemyActBase : MonoBehaviour, AnimEvent
{
	/// <summary>
	/// Actions the enemy can be asked to perform. Code builds values by arithmetic such as
	/// eAct.Atk1 + index and eAct.Combo1 + index, so Atk1..Atk8 and Combo1..Combo8 must stay
	/// consecutive and in order.
	/// </summary>
	public enum eAct
	{
		None,
		Idle,
		Atk1,
		Atk2,
		Atk3,
		Atk4,
		Atk5,
		Atk6,
		Atk7,
		Atk8,
		Combo1,
		Combo2,
		Combo3,
		Combo4,
		Combo5,
		Combo6,
		Combo7,
		Combo8,
		Sp1,
		Sp2,
		Approach,
		Leave,
		RndMove,
		Counter,
		ReturnToFixedPos,
		DamageS,
		DamageL,
		Down,

		/// <summary>
		/// AtkMax and ComboMax are only ever cast to int and used as table sizes and loop bounds
		/// for the eight attacks and eight combos. They are not real actions even though their
		/// values equal earlier members.
		/// </summary>
		AtkMax = 8,
		ComboMax = 8,
	};

	/// <summary>
	/// Index (0-7) of the attack whose animation phase is playing, set by evtStart; -1 when a
	/// non-attack animation started.
	/// </summary>
	public int atkIdx => m_AtkIdx;
	public enum eMoveType
	{
		Normal,
		Move,
		KnockBack,
	};
	public EnemyParam enemyParam => m_EneParam;

	public int GetLv()
	{
		return (int)m_EneLv;
	}
	public enum eMoveDir
	{
		Left,
		Right,
		Front,
		Back,
	};
	/// <summary>
	/// Follows the animation (m_AtkIdx), whereas IsAttaking follows the logical action m_Act; the
	/// two can differ for a frame while a request is pending.
	/// </summary>
	public bool isAttacking => (m_AtkIdx >= 0) ? true : false;
	/// <summary>
	/// Length of the fade-in and fade-out, in the same units that Frame.delta adds to m_InOutFrame
	/// each frame.
	/// </summary>
	private const float m_InOutAnim = 30f;

	protected enum eSceneState
	{
		ePrepareToAppear,
		eAppeare,
		eMain,
		eDisappear,
		eExtinct,
	};

	public int GetHp()
	{
		return m_EneParam.m_HP;
	}
	public int GetHpMax()
	{
		return m_EneParam.m_HP_MAX;
	}
	public int GetAtk()
	{
		return m_EneParam.m_ATK;
	}
	public void SetEnemySize(float size)
	{
		m_EneSize = size;
		m_ThisTransform.localScale = new Vector3(size, size, size);
	}

	public GameEnemyInfo.eEneMdlType GetMdlType()
	{
		return m_EneMdlType;
	}

	/// <summary>
	/// Walks the drop table adding up each item's percent until the sum reaches the rolled dice.
	/// For example, with entries of 30 and 50 percent, a roll of 1-30 gives the first item, 31-80
	/// the second, and anything higher gives eInvalid.
	/// </summary>
	public GameItem.eID GetDropItem()
	{
		GameItem.eID ret = GameItem.eID.eInvalid;
		int dice = Helper.GetIRandom(1, 100);
		int percent = 0;
		foreach (var dropItem in m_DropItems)
		{
			percent += dropItem.m_Percent;
			if (percent >= dice)
			{
				ret = dropItem.m_Item;
				break;
			}
		}
		return ret;
	}
	public int GetExp()
	{
		float exp = CalcExp(GetLv());
		exp *= GameEnemyInfo.GetExpCorrect(m_EneID);
		return (int)exp;
	}
	/// <summary>
	/// Level raised to 1.7, truncated, plus ten per level; level 10 gives 50 + 100 = 150 before
	/// GetExp applies the per-enemy correction.
	/// </summary>
	public static int CalcExp(int lv)
	{
		return (int)Mathf.Pow(lv, 1.7f) + lv * 10;
	}
	/// <summary>
	/// Base gold is 100 per level, so level 5 gives 500, then it is scaled by the per-enemy
	/// correction and truncated.
	/// </summary>
	public int GetGold()
	{
		float gold = GetLv() * 100;
		gold *= GameEnemyInfo.GetGoldCorrect(m_EneID);
		return (int)gold;
	}
	public bool IsDead()
	{
		return m_EneParam.m_HP <= 0;
	}

	public virtual void Reset()
	{
		InterruptAction(eAct.Idle, 0);
	}

	/// <summary>
	/// True once the enemy has moved more than 0.01 from where Start placed it.
	/// </summary>
	public bool IsAway()
	{
		Vector3 thisPos = m_ThisTransform.position;
		float distance = MathFunc.Distance(ref m_GeneratePos, ref thisPos);
		return (distance > 0.01f ? true : false);
	}

	/// <summary>
	/// Maps the distance to the last stored player position onto the near..far range, giving 1 at
	/// the near limit and 0 at the far limit. For example, near 2, far 6 and distance 4 give 1 -
	/// 2/4 = 0.5; distances outside the range give values above 1 or below 0, and a range of zero
	/// or less returns 0.
	/// </summary>
	public float GetNearRate()
	{
		Vector3 thisPos = m_ThisTransform.position;
		float near = GameEnemyInfo.GetNearLimit(m_EneID);
		float far = GameEnemyInfo.GetFarLimit(m_EneID);
		float dist = MathFunc.Distance(ref m_PlayerPos, ref thisPos);
		far -= near;
		dist -= near;
		if (far <= 0.0f)
		{
			return 0.0f;
		}

		return (1.0f - (dist / far));
	}

	public string GetName()
	{
		return m_Name;
	}
	/// <summary>
	/// Writing alpha recolours every renderer and the blob shadow, and switches the renderers off
	/// entirely only when the value is exactly zero.
	/// </summary>
	public float alpha
	{
		get
		{
			return m_MatColor.a;
		}
		set
		{
			m_MatColor.a = value;
			Helper.SetRenderColor(m_mrArray, m_MatColor);
			m_Shadow.alpha = value;
			Helper.EnableRender(m_mrArray, value == 0.0f ? false : true);
		}
	}
	/// <summary>
	/// Position of the current attack within the combo's attack list; -1 when no combo is running.
	/// </summary>
	protected int m_AtkIdx = -1;
	protected int m_ComboIdx = -1;
	protected int m_ComboAtkIdx = -1;
	/// <summary>
	/// Fade progress from 0 to m_InOutAnim; counted up while appearing and down while disappearing.
	/// </summary>
	private float m_InOutFrame;

	protected EnemyParam m_EneParam;
	protected GameEnemyInfo.DropItem[] m_DropItems;
	protected GameEnemyInfo.eEnemyID m_EneID;
	protected GameEnemyInfo.eEneMdlType m_EneMdlType;
	protected uint m_EneLv;
	protected float m_EneSize;

	protected eSceneState m_SceneState;
	/// <summary>
	/// Marks a finished fade: set when the fade-in completes, and cleared by Dissapear so that it
	/// marks the fade-out completing.
	/// </summary>
	protected bool m_bPrepared;

	protected GameObject m_ThisGO;
	protected Renderer[] m_mrArray;
	protected Color m_MatColor;
	protected EnemyAnimBase m_EnemyAnimBase;
	protected BlobShadow m_Shadow;
	protected EnemyAIBase m_AI;
	protected Transform m_ThisTransform;
	protected Transform m_LookAtTransform;
	protected Transform m_ShadowTransform;
	protected Transform m_StgRingTransform;
	/// <summary>
	/// m_Act is the current logical action; during a combo it stays ComboN while m_ActSub holds the
	/// attack currently playing inside it.
	/// </summary>
	protected eAct m_Act;
	protected eAct m_ActSub;
	/// <summary>
	/// Pending actions consumed by BattleMainCommon: the interrupt is applied first and always
	/// cleared the same frame, the request after it.
	/// </summary>
	protected eAct m_actRequest;
	protected eAct m_actInterrupt;
	/// <summary>
	/// Start time for an interrupted attack animation, in frames; converted to seconds when the
	/// interrupt is applied.
	/// </summary>
	protected float m_InterruptFrame;
	protected int m_ComboMax;

	/// <summary>
	/// Index of the hit entry being processed; set inside the hit loops so evtAtk and the evt
	/// overrides know which m_Hit entry fired.
	/// </summary>
	protected int m_HitIdx;

	// プレイヤー情報
	protected UIBattleMode m_UIBattleMode = null;
	protected BattleEffect m_BattleEffect = null;
	protected Vector3 m_GeneratePos;
	protected Vector3 m_GenerateAngle;
	protected Vector3 m_PlayerPos;
	protected Vector3 m_AttackStartPos;
	protected float m_NearLimit;
	protected float m_FarLimit;
	protected float m_MoveAngle;
	protected float m_MoveSpeed;
	protected bool m_RandomMove;
	protected float m_MoveTimeLen;
	protected float m_MoveTime;
	protected Vector3 m_MoveStartPos;
	protected Vector3 m_MoveEndPos;
	protected eMoveType m_MoveType = eMoveType.Normal;
	protected eMoveDir m_MoveDir = eMoveDir.Left;
	/// <summary>
	/// Damage taken since the last small flinch; it decays every frame and triggers a flinch once
	/// it passes FLINCH_RATE of max HP.
	/// </summary>
	protected int m_AccumuDamage;
	protected int m_DamageSCnt;
	/// <summary>
	/// Seconds left in a large flinch; IsFlinch is simply this being above zero.
	/// </summary>
	protected float m_DamageLTime;
	/// <summary>
	/// Seconds left before Damage accepts another hit.
	/// </summary>
	protected float m_DamageSpanCnt;
	protected float m_AccumuRate = 1.0f;
	/// <summary>
	/// Multiplier on incoming attack power; reset to 1 when a large flinch ends.
	/// </summary>
	protected float m_DamageRate = 1.0f;
	/// <summary>
	/// Set when an attack was started as a counter; a hit landing (evtAtk) or a return to Idle
	/// clears it, and while set, damage does not cause flinches.
	/// </summary>
	protected bool m_Counter = false;
	/// <summary>
	/// Seconds left of the counter tint, which starts at COUNTER_SIGNAL.
	/// </summary>
	protected float m_CounterSignalCnt;

	protected Collider[] m_HitColls;

	protected string m_Name;
	/// <summary>
	/// Starts fully transparent (Color.clear) so the fade-in in Update controls when the model
	/// becomes visible. SetEnemySize must run before m_NearLimit is scaled, because the scaling
	/// reads m_EneSize.
	/// </summary>
	private void Awake()
	{
		m_SceneState = eSceneState.ePrepareToAppear;
		m_bPrepared = false;

		m_EnemyAnimBase = GetComponent<EnemyAnimBase>();
		m_Shadow = GetComponentInChildren<BlobShadow>();
		m_ThisGO = gameObject;
		m_ThisTransform = transform;
		m_mrArray = GetComponentsInChildren<Renderer>();
		m_MatColor = Color.clear;
		Helper.SetRenderOrder(m_mrArray, 1010);
		Helper.SetRenderColor(m_mrArray, m_MatColor);
		foreach (var r in m_mrArray)
		{
			if (r is SkinnedMeshRenderer)
			{
				var smr = (SkinnedMeshRenderer)r;
				smr.updateWhenOffscreen = true;
			}
		}

		// 敵データのアタッチ
		var enemyDesc = GameSystem.Instance.GetBtlEnemyDesc();
		m_EneID = enemyDesc.GetEnemyType();
		m_EneMdlType = enemyDesc.GetEnemyModelType();
		m_EneLv = enemyDesc.GetEnemyLv();
		SetEnemySize(enemyDesc.GetEnemySize());
		m_DropItems = GameEnemyInfo.GetDropItems(m_EneID, m_EneMdlType);
		m_Name = GameMessage.GetEnemyName(m_EneID, m_EneMdlType);
		m_LookAtTransform = m_ThisTransform.Find(GameEnemyInfo.GetLookAtBone(enemyDesc.GetEnemyType()));
		m_ShadowTransform = m_ThisTransform.Find(GameEnemyInfo.GetShadowBaseBone(enemyDesc.GetEnemyType()));
		m_StgRingTransform = m_ThisTransform.Find(GameEnemyInfo.GetStaggerTransformName(enemyDesc.GetEnemyType()));
		m_EneParam = new EnemyParam(GameEnemyInfo.GetEnemyParam(enemyDesc.GetEnemyType(), enemyDesc.GetEnemyModelType(), enemyDesc.GetEnemyLv()));
		m_FarLimit = GameEnemyInfo.GetFarLimit(enemyDesc.GetEnemyType());
		m_NearLimit = GameEnemyInfo.GetNearLimit(enemyDesc.GetEnemyType());
		m_NearLimit *= m_EneSize;
		m_MoveAngle = GameEnemyInfo.GetMoveAngle(enemyDesc.GetEnemyType());
		m_MoveSpeed = GameEnemyInfo.GetMoveSpeed(enemyDesc.GetEnemyType());
		m_RandomMove = GameEnemyInfo.IsRandomMoveEnable(enemyDesc.GetEnemyType());
		m_HitColls = m_ThisGO.GetComponentsInChildren<Collider>();
		m_AI = GetComponent<EnemyAIBase>();

		// デバッグ用
		switch (GameSystem.Instance.GetFieldID())
		{
		case GameFieldInfo.eFieldID.eField_00_lv3bsrm0:
		case GameFieldInfo.eFieldID.eField_00_lv4bsrm0:
		case GameFieldInfo.eFieldID.eField_00_lv4bsrm1:
		case GameFieldInfo.eFieldID.eField_00_lv4bsrm2:
		case GameFieldInfo.eFieldID.eField_00_lv1bsrm0:
		case GameFieldInfo.eFieldID.eField_00_lv2bsrm0:
			if (GameEnemyInfo.IsBoss(m_EneID) == false)
			{
				m_EneParam.m_HP *= 5;
				m_EneParam.m_HP_MAX *= 5;
			}
			break;
		default:
			if (GameEnemyInfo.IsBoss(m_EneID) == true)
			{
				m_EneParam.m_HP /= 2;
				m_EneParam.m_HP_MAX /= 2;
			}
			break;
		}
	}

	/// <summary>
	/// Runs after Awake, so the descriptor data and components are already in place when the enemy
	/// is registered with GameSystem and subscribed to its own animation events.
	/// </summary>
	private void Start()
	{
		GameSystem gameSys = GameSystem.Instance;
		gameSys.SetBattleEnemy(this);

		m_EnemyAnimBase.AddEvent(this);
		m_UIBattleMode = GameSystem.Instance.GetUIBattleMode();
		m_BattleEffect = GameObject.Find("/GameCommon/BattleUI/BattleCtrl").GetComponent<BattleEffect>();

		PlayerAct playerAct = gameSys.GetPlayer();
		GameEnemyInfo.EnemyDescriptor enemyDesc = gameSys.GetBtlEnemyDesc();
		// The default facing is the reverse of the player's forward. When a field symbol exists,
		// the flattened, normalised direction from the symbol to the player is used instead.
		Vector3 playerForward = -playerAct.GetTransform().forward;
		EnemySymbol eneSymbol = gameSys.GetBattleEnemySymbol();
		if (eneSymbol != null)
		{
			playerForward = playerAct.GetTransform().position - eneSymbol.GetTransform().position;
			playerForward.y = 0.0f;
			playerForward = MathFunc.Normalize(ref playerForward);
		}
		Vector3 enemyForward = m_ThisTransform.forward;
		Vector3 enemyRight = m_ThisTransform.right;
		// AngleDeg is unsigned, so its sign is taken from whether the player direction lies to the
		// enemy's right; the model is then reset to zero rotation and turned by that yaw.
		float eneFwdAngle = MathFunc.AngleDeg(ref enemyForward, ref playerForward);
		eneFwdAngle = MathFunc.Dot(ref playerForward, ref enemyRight) > 0.0f ? eneFwdAngle : -eneFwdAngle;
		m_ThisTransform.eulerAngles = Vector3.zero;
		m_ThisTransform.Rotate(Vector3.up * eneFwdAngle);

		Vector3 generatePos = GameEnemyInfo.CalculateEnemyPosition(playerAct.GetTransform(), playerForward, enemyDesc.GetEnemyType());
		m_ThisTransform.position = generatePos;
		// The spawn point and spawn yaw recorded here are the anchors for ReturnToFixedPos,
		// IsAway, Walk and RandomMove; m_PlayerPos is likewise the player position captured at
		// this moment.
		m_GeneratePos = generatePos;
		m_PlayerPos = playerAct.GetTransform().position;
		m_GenerateAngle = m_ThisTransform.eulerAngles;

		m_InOutFrame = 0.0f;
		m_Act = m_actRequest = eAct.None;

		// When the symbol was not aware, the enemy opens staggered: BattleMainCommon is run at
		// once so the DamageL interrupt takes effect now, and the flinch timer is set afterwards.
		if ((eneSymbol != null) && (eneSymbol.IsAware() == false))
		{
			// とりあえず「ぷるっ」ってひるませておく
			this.InterruptAction(eAct.DamageL, 0.0f);
			this.BattleMainCommon();
			m_DamageLTime = EnemyActBase.LARGE_DAMAGE_TIME;
		}

		Init();
	}

	private void Update()
	{
		GameSystem gameSys = GameSystem.Instance;
		switch (m_SceneState)
		{
		case eSceneState.ePrepareToAppear:
			// Waits for the battle camera before showing the shadow and starting the fade.
			if (gameSys.GetBattleCamera().IsCompletedToBeIn() == true)
			{
				m_SceneState = eSceneState.eAppeare;
				if (m_Shadow != null)
				{
					m_Shadow.Appeare(m_ShadowTransform);
				}
			}
			break;

		case eSceneState.eAppeare:
			// The first third of the fade raises alpha on a black model, and the remaining two
			// thirds raise RGB to white. With m_InOutAnim at 30, frame 5 gives alpha 5/10 = 0.5,
			// and frame 20 gives RGB (20-10)/20 = 0.5.
			m_InOutFrame += Frame.delta;
			m_InOutFrame = m_InOutFrame > m_InOutAnim ? m_InOutAnim : m_InOutFrame;
			if (m_bPrepared == false)
			{
				if (m_InOutFrame < m_InOutAnim / 3.0f)
				{
					m_MatColor.a = Mathf.Lerp(0.0f, 1.0f, m_InOutFrame / (m_InOutAnim / 3.0f));
				}
				else
				{
					m_MatColor.r = m_MatColor.g = m_MatColor.b = Mathf.Lerp(0.0f, 1.0f, (m_InOutFrame - m_InOutAnim / 3.0f) / (m_InOutAnim * 2.0f / 3.0f));
					m_MatColor.a = 1.0f;
				}
				Helper.SetRenderColor(m_mrArray, m_MatColor);
				// Exact equality works because m_InOutFrame was clamped to m_InOutAnim just above.
				if (m_InOutFrame.Equals(m_InOutAnim) == true)
				{
					m_bPrepared = true;
				}
			}
			else if (gameSys.GetMode() == GameSystem.eMode.eMode_Battle)
			{
				m_SceneState = eSceneState.eMain;
			}
			break;

		case eSceneState.eMain:
			this.BattleMainCommon();
			this.BattleMain();
			break;

		case eSceneState.eDisappear:
			// Runs the appear fade in reverse, clamping at 0 and setting m_bPrepared when it
			// reaches zero. If Dissapear found alpha already at zero, m_bPrepared is left as it
			// was and can skip this step.
			if (m_bPrepared == false)
			{
				m_InOutFrame -= Frame.delta;
				m_InOutFrame = m_InOutFrame < 0.0f ? 0.0f : m_InOutFrame;
				if (m_InOutFrame < m_InOutAnim / 3.0f)
				{
					m_MatColor.a = Mathf.Lerp(0.0f, 1.0f, m_InOutFrame / (m_InOutAnim / 3.0f));
				}
				else
				{
					m_MatColor.r = m_MatColor.g = m_MatColor.b = Mathf.Lerp(0.0f, 1.0f, (m_InOutFrame - m_InOutAnim / 3.0f) / (m_InOutAnim * 2.0f / 3.0f));
					m_MatColor.a = 1.0f;
				}
				Helper.SetRenderColor(m_mrArray, m_MatColor);
				if (m_InOutFrame.Equals(0.0f) == true)
				{
					m_bPrepared = true;
				}
			}
			else
			{
				m_SceneState = eSceneState.eExtinct;
			}
			break;

		case eSceneState.eExtinct:
			{
				// The whole parent object is destroyed only once the game is moving from battle
				// back to the field.
				if (gameSys.GetMode() == GameSystem.eMode.eMode_BattleToField)
				{
					Helper.DestroyAll(m_ThisGO.transform.parent.gameObject);
				}
			}
			break;
		}
	}

	public bool IsBattlePrepare()
	{
		return m_bPrepared;
	}
	public bool IsExtincted()
	{
		return m_SceneState == eSceneState.eExtinct;
	}
	public GameObject GetAttachedGameObjet()
	{
		return this.gameObject;
	}
	public Transform GetTransform()
	{
		return m_ThisTransform;
	}
	/// <summary>
	/// Only clears m_bPrepared while the model is visible, so the Update fade-out runs only from a
	/// visible state.
	/// </summary>
	public void Dissapear()
	{
		if (alpha > 0.0f)
		{
			m_bPrepared = false;
		}
		m_SceneState = eSceneState.eDisappear;
		if (m_Shadow != null)
		{
			m_Shadow.Disappear();
		}
	}
	/// <summary>
	/// Applies this enemy's attack to the player, only in battle mode. An unguarded hit deals
	/// damage and may roll the hit's disease unless the player has the invincible enchant; a
	/// guarded hit goes through Guard instead. The damage effect is shown only when the player's
	/// Damage returns true.
	/// </summary>
	protected virtual void DamageTo(EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo, bool guarded)
	{
		GameSystem gameSys = GameSystem.Instance;
		if (gameSys.GetMode() != GameSystem.eMode.eMode_Battle)
		{
			return;
		}

		PlayerAct playerAct = GameSystem.Instance.GetPlayer();
		int reAtk = m_EneParam.m_ATK;
		bool receive = false;
		if (guarded == false)
		{
			// ダメージ
			if (!playerAct.IsEnabledEnchant(GameItem.eEnchantType.eInvincible))
			{
				receive = playerAct.Damage(reAtk, hitInfo.m_DamageRate);
				if (hitInfo.m_Disease != PlayerData.eDisease.eInvalid)
				{
					float r = Helper.GetFRandom();
					if (r < hitInfo.m_DiseaseRate)
					{
						playerAct.AddDisease(hitInfo.m_Disease);
					}
				}
			}
		}
		else
		{
			// ガード
			playerAct.Guard(reAtk, hitInfo.m_DamageRate);
		}
		if (receive == true)
		{
			// The damage area picks a horizontal screen position: area value 3 gives (6-1)/10 =
			// 0.5, the centre, and 1 gives 0.1 of the width. A random offset of up to 50 pixels
			// each way is then added.
			float scale = (((int)hitInfo.m_Area * 2) - 1f) / 10.0f;
			Vector3 screenPos = new Vector3(Screen.width * scale, Screen.height / 2);
			Vector2 randPos = screenPos;
			Vector2 ran = new Vector2(100f * Helper.GetFRandom() - 50.0f, 100f * Helper.GetFRandom() - 50.0f);
			randPos += ran;
			const float cDamageScale = 3.0f;
			m_BattleEffect.SetEffect(BattleEffect.Effect_ID.DAMAGE, randPos, new Vector2(cDamageScale, cDamageScale), 0f);
		}
	}
	protected void BattleMainCommon()
	{
		EnemyAnimBase ac = m_EnemyAnimBase;
		// Once HP is zero, the Down animation is requested (and the queues cleared) each frame
		// until evtStart sets m_Act to Down; the rest of the update is skipped.
		if (m_EneParam.m_HP <= 0)
		{
			if (m_Act != eAct.Down)
			{
				StaggerRing stgRing = GameSystem.Instance.GetStaggerRing();
				stgRing.Deactivate();
				ClearRequest();
				ac.Request(EnemyAnimBase.eAnimID.Down);
				Debug.Log("Down");
			}
			return;
		}

		if (m_AccumuDamage > 0)
		{
			// Decay per frame is max HP × 0.1 × 0.0005 truncated to int. Max HP 40000 removes 2
			// per frame, and any max HP under 20000 truncates to 0.
			m_AccumuDamage -= (int)(GetHpMax() * FLINCH_RATE * 0.0005f);
			if (m_AccumuDamage < 0)
			{
				m_AccumuDamage = 0;
			}
		}

		m_DamageSpanCnt -= Frame.deltaSec;

		// While the large flinch timer runs, the stagger ring is shown. When it expires, the ring
		// is removed, the damage multiplier resets, and a living enemy is sent straight to
		// DamageL_end.
		if (IsFlinch() == true)
		{
			// 大きくひるんでいる
			m_DamageLTime -= Frame.deltaSec;
			StaggerRing stgRing = GameSystem.Instance.GetStaggerRing();
			if (m_DamageLTime <= 0.0f)
			{
				// 解除
				stgRing.Deactivate();
				m_DamageRate = 1.0f;

				// ひるみが終わったところでHP0になっていないかどうか
				if (m_EneParam.m_HP > 0)
				{
					ClearRequest();
					ac.Request(EnemyAnimBase.eAnimID.DamageL_end);
				}
			}
			else if (stgRing.IsActive() == false)
			{
				stgRing.Activate(m_StgRingTransform, GameEnemyInfo.GetStaggerRingOffs(m_EneID));
			}
		}
		// Tints the model by lowering blue and green, fading back as the count falls. At the start
		// lr is 1 so both channels are 0.5; halfway, sin(π/4) ≈ 0.707 gives lr ≈ 0.293 and a
		// channel value of about 0.854.
		if (m_CounterSignalCnt > 0.0f)
		{
			m_CounterSignalCnt -= Frame.deltaSec;
			if (m_CounterSignalCnt < 0.0f)
			{
				m_CounterSignalCnt = 0.0f;
			}
			float rate = 1.0f - m_CounterSignalCnt / COUNTER_SIGNAL;
			float lr = 1.0f - Mathf.Sin(Mathf.PI / 2.0f * rate);
			m_MatColor.b = 1.0f - lr * 0.5f;
			m_MatColor.g = 1.0f - lr * 0.5f;
			Helper.SetRenderColor(m_mrArray, m_MatColor);
		}

		// 攻撃判定チェック
		switch (ac.GetID())
		{
		// タイプ1：単体ヒット型
		case EnemyAnimBase.eAnimID.Atk1:
		case EnemyAnimBase.eAnimID.Atk2:
		case EnemyAnimBase.eAnimID.Atk3:
		case EnemyAnimBase.eAnimID.Atk4:
		case EnemyAnimBase.eAnimID.Atk5:
		case EnemyAnimBase.eAnimID.Atk6:
		case EnemyAnimBase.eAnimID.Atk7:
		case EnemyAnimBase.eAnimID.Atk8:
		{
			AnimationState anim = ac.GetCurrentAnim();
			var atkInfo = GetAtkInfo(this.atkIdx);
			float hitTime = 0.0f;
			m_HitIdx = 0;
			foreach (var hitInfo in atkInfo.m_Hit)
			{
				// Only projectile attacks have a prepare step; evtPrepare is called for each hit
				// whose prepare frame ac.CheckTime matches.
				if (atkInfo.m_UseProjectile == true)
				{
					// 発射前発動（溜め攻撃）
					hitTime = Frame.FrameToSecond(hitInfo.m_PrepareFrame);
					if ((hitTime >= 0.0f) && (ac.CheckTime(anim, hitTime) == true))
					{
						this.evtPrepare(anim, ac.GetID(), hitInfo);
					}
				}
				++m_HitIdx;
			}
		}
			break;

		case EnemyAnimBase.eAnimID.Atk1_loop:
		case EnemyAnimBase.eAnimID.Atk2_loop:
		case EnemyAnimBase.eAnimID.Atk3_loop:
		case EnemyAnimBase.eAnimID.Atk4_loop:
		case EnemyAnimBase.eAnimID.Atk5_loop:
		case EnemyAnimBase.eAnimID.Atk6_loop:
		case EnemyAnimBase.eAnimID.Atk7_loop:
		case EnemyAnimBase.eAnimID.Atk8_loop:
		{
			var atkInfo = GetAtkInfo(this.atkIdx);
			AnimationState loopAnim = ac.GetCurrentAnim();
			if (loopAnim != null)
			{
				// This is the Atk phase of the same attack, whose length is subtracted so prepare
				// frames past the first phase land on this loop's timeline. For example, a prepare
				// time of 1.5 s with a 1.0 s first phase fires 0.5 s into the loop.
				var actAnimID = (EnemyAnimBase.eAnimID)(EnemyAnimBase.eAnimID.Atk1 + this.atkIdx);
				AnimationState actAnim = ac[actAnimID];
				float hitTime = 0.0f;
				float waitTime = 0.0f;
				m_HitIdx = 0;
				foreach (var hitInfo in atkInfo.m_Hit)
				{
					if (atkInfo.m_UseProjectile == true)
					{
						hitTime = Frame.FrameToSecond(hitInfo.m_PrepareFrame) - actAnim.length;
						if (hitTime >= 0.0f)
						{
							if (ac.CheckTime(loopAnim, hitTime) == true)
							{
								this.evtPrepare(loopAnim, ac.GetID(), hitInfo);
							}
							hitTime += Frame.FrameToSecond(hitInfo.m_PrepareTime);
							if (hitTime > waitTime)
							{
								waitTime = hitTime;
							}
						}
					}
					++m_HitIdx;
				}

				// The loop lasts at least the parameter wait × the attack's wait factor, stretched
				// to cover the latest prepare end. Any combo step after the first skips the wait
				// and goes straight to the act phase.
				float atkWait = m_EneParam.m_AtkWait * atkInfo.m_AttackWait;
				if (atkWait < waitTime)
				{
					atkWait = waitTime;
				}

				if ((loopAnim.time > atkWait) || (m_ComboAtkIdx > 0))
				{
					var anmId = (EnemyAnimBase.eAnimID)(EnemyAnimBase.eAnimID.Atk1_act + this.atkIdx);
					ac.Interrupt(anmId);
				}
			}
		}
			break;

		case EnemyAnimBase.eAnimID.Atk1_act:
		case EnemyAnimBase.eAnimID.Atk2_act:
		case EnemyAnimBase.eAnimID.Atk3_act:
		case EnemyAnimBase.eAnimID.Atk4_act:
		case EnemyAnimBase.eAnimID.Atk5_act:
		case EnemyAnimBase.eAnimID.Atk6_act:
		case EnemyAnimBase.eAnimID.Atk7_act:
		case EnemyAnimBase.eAnimID.Atk8_act:
		{
			AnimationState anim = ac.GetCurrentAnim();
			var atkInfo = GetAtkInfo(this.atkIdx);
			DamagePlate dp = GameSystem.Instance.GetDamagePlate();
			// At the move start frame, the enemy closes in on the damage plate (height zeroed),
			// stopping short by the first hit's reach × size + 0.1. For example, distance 5, reach
			// 1 and size 2 give t = (5 - 2.1)/5 = 0.58, leaving 2.1 to go. The move lasts from the
			// move start frame to the move end frame.
			float frame = Frame.FrameToSecond(atkInfo.m_MoveStartFrame);
			if (ac.CheckTime(anim, frame) == true)
			{
				Vector3 thisPos = m_ThisTransform.position;
				Vector3 eneLookAtPos = dp.GetTransform().position;
				eneLookAtPos.y = 0.0f;
				Vector3 eneOffScale = new Vector3(0.0f, 0.0f, atkInfo.m_Hit[0].m_Dist);
				eneOffScale *= m_EneSize;
				float eneRange = 0.1f;
				float dist = MathFunc.Distance(ref thisPos, ref eneLookAtPos);
				eneLookAtPos = MathFunc.Lerp(ref thisPos, ref eneLookAtPos, (dist - eneOffScale.z - eneRange) / dist);
				float moveFrame = Frame.FrameToSecond(atkInfo.m_MoveEndFrame) - frame;
				this.Move(eneLookAtPos, moveFrame);
			}

			m_HitIdx = 0;
			foreach (var hitInfo in atkInfo.m_Hit)
			{
				float hitTime = 0.0f;
				// Projectile hits get ready, fire and return events; hits marked m_2ndHit skip
				// them. Every hit, projectile or not, calls evtAtk at its own frame.
				if ((atkInfo.m_UseProjectile == true) && (hitInfo.m_2ndHit == false))
				{
					// 飛び道具使用時
					hitTime = Frame.FrameToSecond(hitInfo.m_ReadyFrame);
					if (ac.CheckTime(anim, hitTime) == true)
					{
						this.evtReady(anim, ac.GetID(), hitInfo);
					}

					hitTime = Frame.FrameToSecond(hitInfo.m_FireFrame);
					if (ac.CheckTime(anim, hitTime) == true)
					{
						this.evtFire(anim, ac.GetID(), hitInfo);
					}

					hitTime = Frame.FrameToSecond(hitInfo.m_ReturnFrame);
					if (ac.CheckTime(anim, hitTime) == true)
					{
						this.evtReturnEnd(anim, ac.GetID(), hitInfo);
					}
				}
				hitTime = Frame.FrameToSecond(hitInfo.m_Frame);
				if (ac.CheckTime(anim, hitTime) == true)
				{
					this.evtAtk(anim, ac.GetID());
				}
				++m_HitIdx;
			}
			// 戻り開始を確認
			float returnFrame = Frame.FrameToSecond(atkInfo.m_ReturnStartFrame);
			// Walks back to m_AttackStartPos over the return start..end span.
			if (ac.CheckTime(anim, returnFrame) == true)
			{
				// 歩いて戻る
				this.Leave(Frame.FrameToSecond(atkInfo.m_ReturnEndFrame - atkInfo.m_ReturnStartFrame), 0.0f);
			}

			// 攻撃Actの場合のみ進めてよいかの判定
			if ((m_ComboIdx >= 0) && (0 <= m_ComboAtkIdx) && ((m_ComboAtkIdx + 1) < m_ComboMax))
			{
				var comboInfo = GetComboInfo(m_ComboIdx);
				if (comboInfo.m_atkID.Length > m_ComboAtkIdx)
				{
					int nextAtkIdx = (int)comboInfo.m_atkID[m_ComboAtkIdx];
					var nextAtkInfo = GetAtkInfo(nextAtkIdx);
					if (ac.CheckFrame(anim, nextAtkInfo.m_CancelFrame) == true)
					{
						m_ComboAtkIdx++;
						while (comboInfo.m_atkID.Length > m_ComboAtkIdx)
						{
							nextAtkIdx = (int)comboInfo.m_atkID[m_ComboAtkIdx];
							var nextAtk = EnemyActBase.eAct.Atk1 + nextAtkIdx;
							if ((m_ActSub == nextAtk) || (this.IsActEnable(nextAtk) == false))
							{
								m_ComboAtkIdx++;
							}
							else
							{
								nextAtkInfo = GetAtkInfo(nextAtkIdx);
								this.InterruptAction(nextAtk, nextAtkInfo.m_ConnectFrame);
								break;
							}
						}
					}
				}
			}
		}
			break;

		case EnemyAnimBase.eAnimID.Atk1_act_loop:
		case EnemyAnimBase.eAnimID.Atk2_act_loop:
		case EnemyAnimBase.eAnimID.Atk3_act_loop:
		case EnemyAnimBase.eAnimID.Atk4_act_loop:
		case EnemyAnimBase.eAnimID.Atk5_act_loop:
		case EnemyAnimBase.eAnimID.Atk6_act_loop:
		case EnemyAnimBase.eAnimID.Atk7_act_loop:
		case EnemyAnimBase.eAnimID.Atk8_act_loop:
		{
			// The act-phase length is subtracted here, the same way the loop phase subtracts the
			// Atk length, and negative times are ignored.
			var loopAnimID = (EnemyAnimBase.eAnimID)(EnemyAnimBase.eAnimID.Atk1_act + this.atkIdx);
			AnimationState loopAnim = ac[loopAnimID];
			AnimationState anim = ac.GetCurrentAnim();
			var atkInfo = GetAtkInfo(this.atkIdx);
			float hitTime = 0.0f;

			m_HitIdx = 0;
			foreach (var hitInfo in atkInfo.m_Hit)
			{
				if ((atkInfo.m_UseProjectile == true) && (hitInfo.m_2ndHit == false))
				{
					hitTime = Frame.FrameToSecond(hitInfo.m_ReadyFrame) - loopAnim.length;
					if ((hitTime >= 0.0f) && (ac.CheckTime(anim, hitTime) == true))
					{
						this.evtReady(anim, ac.GetID(), hitInfo);
					}
					hitTime = Frame.FrameToSecond(hitInfo.m_FireFrame) - loopAnim.length;
					if ((hitTime >= 0.0f) && (ac.CheckTime(anim, hitTime) == true))
					{
						this.evtFire(anim, ac.GetID(), hitInfo);
					}
					hitTime = Frame.FrameToSecond(hitInfo.m_ReturnFrame) - loopAnim.length;
					if ((hitTime >= 0.0f) && (ac.CheckTime(anim, hitTime) == true))
					{
						this.evtReturnEnd(anim, ac.GetID(), hitInfo);
					}
				}
				hitTime = Frame.FrameToSecond(hitInfo.m_Frame) - loopAnim.length;
				if ((hitTime >= 0.0f) && (ac.CheckTime(anim, hitTime) == true))
				{
					this.evtAtk(anim, ac.GetID());
				}
				m_HitIdx++;
			}

			// Projectile attacks leave this loop for the Atk_end phase at the return end frame.
			if (atkInfo.m_UseProjectile == true)
			{
				// CloseAnimへの移行タイミングを決定
				hitTime = Frame.FrameToSecond(atkInfo.m_ReturnEndFrame) - loopAnim.length;
				if (ac.CheckTime(anim, hitTime) == true)
				{
					EnemyAnimBase.eAnimID closeAnim = (EnemyAnimBase.eAnimID.Atk1_end + this.atkIdx);
					ac.Interrupt(closeAnim);
				}
			}
		}
			break;
		}

		// 移動チェック
		if (m_MoveTimeLen > 0.0f)
		{
			LerpMove();
		}

		// アクション
		// 割込み命令を優先して実行
		switch (m_actInterrupt)
		{
		case eAct.Atk1:
		case eAct.Atk2:
		case eAct.Atk3:
		case eAct.Atk4:
		case eAct.Atk5:
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:

			ac.Interrupt((EnemyAnimBase.eAnimID.Atk1_act + ((int)m_actInterrupt - (int)eAct.Atk1)), Frame.FrameToSecond(m_InterruptFrame));
			// Inside a combo only the sub-action changes, so m_Act keeps the ComboN value and
			// IsAttaking stays true across steps.
			switch (m_Act)
			{
			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
				{
					m_ActSub = m_actInterrupt;
				}
				break;
			default:
				m_Act = m_actInterrupt;
				m_ActSub = eAct.None;
				break;
			}
			m_actRequest = eAct.None;
			break;

		case eAct.DamageS:
			ac.Interrupt(EnemyAnimBase.eAnimID.DamageS);
			m_Act = m_actInterrupt;
			break;

		case eAct.DamageL:
			ac.Interrupt(EnemyAnimBase.eAnimID.DamageL);
			m_Act = m_actInterrupt;
			break;

		case eAct.None:
			break;

		case eAct.Idle:
			ac.PlayLoop(EnemyAnimBase.eAnimID.Idle);
			m_Act = m_actInterrupt;
			break;
		}
		// Interrupts last one frame: any interrupt not handled above is discarded here.
		m_actInterrupt = eAct.None;

		switch (m_actRequest)
		{
		case eAct.Atk1:
		case eAct.Atk2:
		case eAct.Atk3:
		case eAct.Atk4:
		case eAct.Atk5:
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:

			// Requested attacks start from the wind-up phase, and the current position is saved so
			// Leave can return to it.
			ac.Request((EnemyAnimBase.eAnimID.Atk1 + ((int)m_actRequest - (int)eAct.Atk1)));
			switch (m_Act)
			{
			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
				{
					m_ActSub = m_actRequest;
				}
				break;
			default:
				m_Act = m_actRequest;
				m_ActSub = eAct.None;
				break;
			}
			m_actRequest = eAct.None;
			m_AttackStartPos = m_ThisTransform.position;
			break;

		case eAct.Combo1:
		case eAct.Combo2:
		case eAct.Combo3:
		case eAct.Combo4:
		case eAct.Combo5:
		case eAct.Combo6:
		case eAct.Combo7:
		case eAct.Combo8:
			{
				// Sets up the combo and turns the request into its first enabled attack, which the
				// attack branch above starts on the next frame. m_ComboMax is a random step limit
				// from 2 up to the list length.
				int comboIdx = m_actRequest - eAct.Combo1;
				EnemyAtkInfoBase.ComboInfo comboInfo = GetComboInfo(comboIdx);
				m_Act = m_actRequest;
				m_ComboIdx = (m_Act - eAct.Combo1);
				m_ComboAtkIdx = 0;
				m_ComboMax = Helper.GetIRandom(2, comboInfo.m_atkID.Length);
				while (true)
				{
					m_actRequest = eAct.Atk1 + (int)comboInfo.m_atkID[m_ComboAtkIdx];
					if (this.IsActEnable(m_actRequest) == false)
					{
						m_ComboAtkIdx++;
					}
					else
					{
						break;
					}
				}
			}
			break;

		case eAct.RndMove:
			// Random move requests are dropped for enemies with random movement disabled.
			if (m_RandomMove == false)
			{
				m_actRequest = eAct.None;
			}
			else
			{
				m_Act = m_actRequest;
				m_actRequest = eAct.None;
				RandomMove();
			}
			break;

		case eAct.ReturnToFixedPos:
			m_Act = m_actRequest;
			m_actRequest = eAct.None;
			{
				Vector3 curPos = m_ThisTransform.position;
				// Duration is distance over move speed; 3 units at speed 1.5 takes 2 seconds.
				float time = MathFunc.Distance(ref m_GeneratePos, ref curPos) / m_MoveSpeed;
				Walk(m_GeneratePos, time);
			}
			break;

		case eAct.Idle:
			ac.Request(EnemyAnimBase.eAnimID.Idle);
			m_Act = m_actRequest;
			m_actRequest = eAct.None;
			break;

		// Any other request, such as Approach, Leave, Sp1 or Counter, is discarded by this base
		// class.
		default:
			m_actRequest = eAct.None;
			break;
		}
		// Guarantees an Idle request whenever no action is current, such as right after Start set
		// m_Act to None.
		if (m_Act == eAct.None)
		{
			this.Action(eAct.Idle);
		}
	}

	/// <summary>
	/// The HP bar is fed only after the fade-in has completed.
	/// </summary>
	private void LateUpdate()
	{
		if (this.IsBattlePrepare() == true)
		{
			m_UIBattleMode.EneStatusLife(m_EneParam.m_HP_MAX, m_EneParam.m_HP);
		}
	}

	/// <summary>
	/// Times are in seconds, consumed with Frame.deltaSec. L_FLINCH_CNT means the fourth small
	/// flinch becomes a large one.
	/// </summary>
	const float DAMAGE_SPAN = 0.13f;
	const float KNOCKBACK_DIST_S = 0.3f;
	const float KNOCKBACK_DIST_L = 1.0f;
	const float KNOCKBACK_TIME = 0.3f;
	const float LARGE_DAMAGE_TIME = 1.5f;
	const float BACK_ATTAK_TIME = 1.5f;
	const float COUNTER_SIGNAL = 1.0f;
	const float FLINCH_RATE = 0.1f;
	const int L_FLINCH_CNT = 3;

	public virtual void evtPrepare(AnimationState anim, EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo)
	{
	}
	public virtual void evtReady(AnimationState anim, EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo)
	{
	}
	public virtual void evtFire(AnimationState anim, EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo)
	{
	}

	public virtual void evtReturnEnd(AnimationState anim, EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo)
	{
	}
	/// <summary>
	/// The hit is guarded when CheckHit is false, meaning the shield's guard area reaches the hit's
	/// area. Any landed hit ends counter mode.
	/// </summary>
	public virtual void evtAtk(AnimationState anim, EnemyAnimBase.eAnimID animID)
	{
		var atkInfo = GetAtkInfo(this.atkIdx);
		var hitInfo = atkInfo.m_Hit[m_HitIdx];
		DamageTo(hitInfo, !CheckHit(hitInfo.m_Area));
		m_Counter = false;
	}
	/// <summary>
	/// Called by the animation component when a clip starts. It derives m_AtkIdx from the offset
	/// within whichever attack phase started, leaving -1 for any other clip. It syncs m_Act for
	/// idle, down and damage clips, and plays attack phases at the attack speed and everything else
	/// at normal speed.
	/// </summary>
	public virtual void evtStart(AnimationState anim, EnemyAnimBase.eAnimID animID)
	{
		EnemyAnimBase ac = m_EnemyAnimBase;
		m_AtkIdx = -1;
		switch (animID)
		{
		case EnemyAnimBase.eAnimID.Atk1:
		case EnemyAnimBase.eAnimID.Atk2:
		case EnemyAnimBase.eAnimID.Atk3:
		case EnemyAnimBase.eAnimID.Atk4:
		case EnemyAnimBase.eAnimID.Atk5:
		case EnemyAnimBase.eAnimID.Atk6:
		case EnemyAnimBase.eAnimID.Atk7:
		case EnemyAnimBase.eAnimID.Atk8:
			m_AtkIdx = animID - EnemyAnimBase.eAnimID.Atk1;
			break;

		case EnemyAnimBase.eAnimID.Atk1_loop:
		case EnemyAnimBase.eAnimID.Atk2_loop:
		case EnemyAnimBase.eAnimID.Atk3_loop:
		case EnemyAnimBase.eAnimID.Atk4_loop:
		case EnemyAnimBase.eAnimID.Atk5_loop:
		case EnemyAnimBase.eAnimID.Atk6_loop:
		case EnemyAnimBase.eAnimID.Atk7_loop:
		case EnemyAnimBase.eAnimID.Atk8_loop:
			m_AtkIdx = animID - EnemyAnimBase.eAnimID.Atk1_loop;
			break;

		case EnemyAnimBase.eAnimID.Atk1_act:
		case EnemyAnimBase.eAnimID.Atk2_act:
		case EnemyAnimBase.eAnimID.Atk3_act:
		case EnemyAnimBase.eAnimID.Atk4_act:
		case EnemyAnimBase.eAnimID.Atk5_act:
		case EnemyAnimBase.eAnimID.Atk6_act:
		case EnemyAnimBase.eAnimID.Atk7_act:
		case EnemyAnimBase.eAnimID.Atk8_act:
			m_AtkIdx = animID - EnemyAnimBase.eAnimID.Atk1_act;
			break;

		case EnemyAnimBase.eAnimID.Atk1_act_loop:
		case EnemyAnimBase.eAnimID.Atk2_act_loop:
		case EnemyAnimBase.eAnimID.Atk3_act_loop:
		case EnemyAnimBase.eAnimID.Atk4_act_loop:
		case EnemyAnimBase.eAnimID.Atk5_act_loop:
		case EnemyAnimBase.eAnimID.Atk6_act_loop:
		case EnemyAnimBase.eAnimID.Atk7_act_loop:
		case EnemyAnimBase.eAnimID.Atk8_act_loop:
			m_AtkIdx = animID - EnemyAnimBase.eAnimID.Atk1_act_loop;
			break;
		case EnemyAnimBase.eAnimID.Atk1_end:
		case EnemyAnimBase.eAnimID.Atk2_end:
		case EnemyAnimBase.eAnimID.Atk3_end:
		case EnemyAnimBase.eAnimID.Atk4_end:
		case EnemyAnimBase.eAnimID.Atk5_end:
		case EnemyAnimBase.eAnimID.Atk6_end:
		case EnemyAnimBase.eAnimID.Atk7_end:
		case EnemyAnimBase.eAnimID.Atk8_end:
			m_AtkIdx = animID - EnemyAnimBase.eAnimID.Atk1_end;
			break;
		}

		switch (animID)
		{
		case EnemyAnimBase.eAnimID.Idle:
			m_Act = eAct.Idle;
			m_ActSub = eAct.None;
			// Returning to idle ends any combo and counter state.
			m_ComboIdx = -1;
			m_ComboAtkIdx = -1;
			m_Counter = false;
			break;

		case EnemyAnimBase.eAnimID.Down:
			m_Act = eAct.Down;
			m_ActSub = eAct.None;
			break;

		case EnemyAnimBase.eAnimID.DamageS:
			m_Act = eAct.DamageS;
			m_ActSub = eAct.None;
			break;

		case EnemyAnimBase.eAnimID.DamageL:
		case EnemyAnimBase.eAnimID.DamageL_loop:
		case EnemyAnimBase.eAnimID.DamageL_end:
			m_Act = eAct.DamageL;
			m_ActSub = eAct.None;
			break;
		}
		switch (animID)
		{
		case EnemyAnimBase.eAnimID.Atk1:
		case EnemyAnimBase.eAnimID.Atk2:
		case EnemyAnimBase.eAnimID.Atk3:
		case EnemyAnimBase.eAnimID.Atk4:
		case EnemyAnimBase.eAnimID.Atk5:
		case EnemyAnimBase.eAnimID.Atk6:
		case EnemyAnimBase.eAnimID.Atk7:
		case EnemyAnimBase.eAnimID.Atk8:
			ac.ChangeAnimSpeed(animID, m_EneParam.m_AtkSpeed);
			m_HitIdx = 0;
			break;

		case EnemyAnimBase.eAnimID.Atk1_loop:
		case EnemyAnimBase.eAnimID.Atk2_loop:
		case EnemyAnimBase.eAnimID.Atk3_loop:
		case EnemyAnimBase.eAnimID.Atk4_loop:
		case EnemyAnimBase.eAnimID.Atk5_loop:
		case EnemyAnimBase.eAnimID.Atk6_loop:
		case EnemyAnimBase.eAnimID.Atk7_loop:
		case EnemyAnimBase.eAnimID.Atk8_loop:
			ac.ChangeAnimSpeed(animID, m_EneParam.m_AtkSpeed);
			break;

		case EnemyAnimBase.eAnimID.Atk1_act:
		case EnemyAnimBase.eAnimID.Atk2_act:
		case EnemyAnimBase.eAnimID.Atk3_act:
		case EnemyAnimBase.eAnimID.Atk4_act:
		case EnemyAnimBase.eAnimID.Atk5_act:
		case EnemyAnimBase.eAnimID.Atk6_act:
		case EnemyAnimBase.eAnimID.Atk7_act:
		case EnemyAnimBase.eAnimID.Atk8_act:
			ac.ChangeAnimSpeed(animID, m_EneParam.m_AtkSpeed);
			break;

		case EnemyAnimBase.eAnimID.Atk1_act_loop:
		case EnemyAnimBase.eAnimID.Atk2_act_loop:
		case EnemyAnimBase.eAnimID.Atk3_act_loop:
		case EnemyAnimBase.eAnimID.Atk4_act_loop:
		case EnemyAnimBase.eAnimID.Atk5_act_loop:
		case EnemyAnimBase.eAnimID.Atk6_act_loop:
		case EnemyAnimBase.eAnimID.Atk7_act_loop:
		case EnemyAnimBase.eAnimID.Atk8_act_loop:
			ac.ChangeAnimSpeed(animID, m_EneParam.m_AtkSpeed);
			break;

		case EnemyAnimBase.eAnimID.Atk1_end:
		case EnemyAnimBase.eAnimID.Atk2_end:
		case EnemyAnimBase.eAnimID.Atk3_end:
		case EnemyAnimBase.eAnimID.Atk4_end:
		case EnemyAnimBase.eAnimID.Atk5_end:
		case EnemyAnimBase.eAnimID.Atk6_end:
		case EnemyAnimBase.eAnimID.Atk7_end:
		case EnemyAnimBase.eAnimID.Atk8_end:
			ac.ChangeAnimSpeed(animID, m_EneParam.m_AtkSpeed);
			break;

		default:
			ac.ChangeAnimSpeed(animID, 1.0f);
			break;
		}
	}
	/// <summary>
	/// Does nothing for any clip in this class; it is virtual so subclasses can react to clip ends.
	/// </summary>
	public virtual void evtEnd(AnimationState anim, EnemyAnimBase.eAnimID animID)
	{
		switch (animID)
		{
		case EnemyAnimBase.eAnimID.Atk1_act:
		case EnemyAnimBase.eAnimID.Atk2_act:
		case EnemyAnimBase.eAnimID.Atk3_act:
		case EnemyAnimBase.eAnimID.Atk4_act:
		case EnemyAnimBase.eAnimID.Atk5_act:
		case EnemyAnimBase.eAnimID.Atk6_act:
		case EnemyAnimBase.eAnimID.Atk7_act:
		case EnemyAnimBase.eAnimID.Atk8_act:
			break;
		}
	}

	protected abstract void Init();
	protected abstract void BattleMain();

	public virtual bool IsCompleteToDown() { return m_EnemyAnimBase.IsCompleteToDown(); }

	/// <summary>
	/// Large: DamageL, a 1.5 s stagger and a 1.0 knockback. Small: DamageS with a 0.3 knockback and
	/// no timer.
	/// </summary>
	public void Flinch(bool large)
	{
		if (large == true)
		{
			// 足が止まるうめきダメージ
			InterruptAction(eAct.DamageL, 0.0f);
			m_DamageLTime = LARGE_DAMAGE_TIME;
			KnockBack(KNOCKBACK_DIST_L);
		}
		else
		{
			// ビクッとくるモーション
			InterruptAction(eAct.DamageS, 0.0f);
			KnockBack(KNOCKBACK_DIST_S);
		}
	}
	public bool IsFlinch()
	{
		return (m_DamageLTime > 0.0f);
	}
	/// <summary>
	/// Damage is attack power × m_DamageRate minus DEF, with a minimum of 1; 100 power at rate 1
	/// against 30 DEF takes 70 HP, and HP is clamped at 0. It always returns true. Damage
	/// accumulates only outside a large flinch, and a hit during a large flinch restarts the
	/// DamageL clip without extending the timer.
	/// </summary>
	public virtual bool ForceDamage(out int acceptedDamage, int atkPower)
	{
		int dmg = (int)(atkPower * m_DamageRate);
		int acceptableDmg = dmg - m_EneParam.m_DEF;
		if (acceptableDmg <= 0)
		{
			acceptableDmg = 1;
		}
		m_EneParam.m_HP -= acceptableDmg;
		acceptedDamage = acceptableDmg;

		if (m_EneParam.m_HP < 0)
		{
			m_EneParam.m_HP = 0;
		}
		if (m_DamageLTime <= 0.0f)
		{
			m_AccumuDamage += acceptableDmg;
		}
		if (IsFlinch() == true)
		{
			// キャンセル
			this.InterruptAction(EnemyActBase.eAct.DamageL, 0.0f);
			return true;
		}

		// 必ずひるむモーション
		if ((m_Act == eAct.DamageS) || (m_Act == eAct.DamageL) || (m_Counter == true) || (this.IsAttaking() == true))
		{
			return true;
		}

		// 溜まってたらちび~っとひるむ（大ぶりだとひるまなかったり）
		if ((float)m_AccumuDamage / (float)m_EneParam.m_HP_MAX > FLINCH_RATE)
		{
			m_DamageSCnt++;
			m_AccumuDamage = 0;

			if (m_DamageSCnt > L_FLINCH_CNT)
			{
				m_DamageSCnt = 0;
				// 大ダメージ
				Flinch(true);
			}
			else
			{
				// 小ダメージ
				Flinch(false);
			}
		}

		return true;
	}
	/// <summary>
	/// Returns false with no damage when the tutorial rules, or the 0.13 s hit cooldown (halved
	/// during DamageL), reject the hit. In a tutorial battle, the event starts and the hit is
	/// refused if the event is marked completed while in battle mode; otherwise hits are refused
	/// once HP is below max.
	/// </summary>
	public virtual bool Damage(out int acceptedDamage, int atkPower)
	{
		acceptedDamage = 0;

		if (GameSystem.Instance.TutorialBattle)
		{
			if (UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBattleSpark) && GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Battle)
			{
				GameSystem.Instance.StartEvent(GameEventInfo.eID.eTutorialBattleSpark);
				return false;
			}
			else if (m_EneParam.m_HP < m_EneParam.m_HP_MAX)
			{
				return false;
			}
		}

		if (m_DamageSpanCnt > 0.0f)
		{
			return false;
		}
		m_DamageSpanCnt = DAMAGE_SPAN;
		if (m_Act == eAct.DamageL)
		{
			m_DamageSpanCnt = m_DamageSpanCnt / 2.0f;
		}

		bool r = ForceDamage(out acceptedDamage, atkPower);

		// カウンター
		if ((m_Act == eAct.Idle) && (m_DamageLTime <= 0.0f))
		{
			bool counter = false;
			if (Helper.CalcProbability(m_EneParam.m_CounterFreq) == true)
			{
				counter = true;
			}
			if (counter == true)
			{
				var act = RandomAttackSelect();
				if (act != EnemyActBase.eAct.None)
				{
					var atkInf = GetAtkInfo((int)act-(int)eAct.Atk1);
					this.InterruptAction(act, 0.0f);
					m_Counter = true;
					m_CounterSignalCnt = COUNTER_SIGNAL;
					m_AttackStartPos = m_ThisTransform.position;
				}
			}
		}
		return r;
	}

	/// <summary>
	/// Chooses a combo with the parameter's combo chance and otherwise a single attack; a combo
	/// choice with no enabled combos returns None rather than falling back.
	/// </summary>
	public virtual eAct RandomAttackComboSelect()
	{
		if (Helper.CalcProbability(m_EneParam.m_ComboFreq))
		{
			return RandomComboSelect();
		}
		return RandomAttackSelect();
	}

	/// <summary>
	/// Gathers the enabled attacks into a table and picks one at random; returns None when the
	/// subclass enables none.
	/// </summary>
	public virtual eAct RandomAttackSelect()
	{
		int[] atkTbl = new int[(int)eAct.AtkMax];
		int actCnt = 0;
		for (int atkIdx = 0; atkIdx < (int)eAct.AtkMax; atkIdx++)
		{
			eAct act = eAct.Atk1 + atkIdx;
			if (this.IsActEnable(act) == true)
			{
				atkTbl[actCnt] = (int)act;
				++actCnt;
			}
		}

		if (actCnt == 0)
		{
			return eAct.None;
		}

		eAct ret;
		int selectIdx = Helper.GetIRandom(0 , actCnt - 1);
		ret = (eAct)atkTbl[selectIdx];
		Helper.Break(IsActEnable(ret), "Error action " + selectIdx);
		return ret;
	}

	public virtual eAct RandomComboSelect()
	{
		int[] atkTbl = new int[(int)eAct.ComboMax];
		int actCnt = 0;
		for (int atkIdx = 0; atkIdx < (int)eAct.ComboMax; atkIdx++)
		{
			eAct act = eAct.Combo1 + atkIdx;
			if (this.IsActEnable(act) == true)
			{
				atkTbl[actCnt] = (int)act;
				++actCnt;
			}
		}

		if (actCnt == 0)
		{
			return eAct.None;
		}

		eAct ret;
		int selectIdx = Helper.GetIRandom(0, actCnt - 1);
		ret = (eAct)atkTbl[selectIdx];
		Helper.Break(IsActEnable(ret), "Error action " + selectIdx);
		return ret;
	}
	protected abstract EnemyAtkInfoBase.AtkInfo GetAtkInfo(int i);
	protected abstract EnemyAtkInfoBase.ComboInfo GetComboInfo(int i);
	public abstract bool IsActEnable(eAct act);
	/// <summary>
	/// Requests are processed in the next BattleMainCommon and lose to any interrupt queued for the
	/// same frame.
	/// </summary>
	public virtual void Action(eAct act)
	{
		m_actRequest = act;
		m_ActSub = eAct.None;
	}

	/// <summary>
	/// Also cancels any move in progress so the interrupting action starts in place.
	/// </summary>
	public virtual void InterruptAction(eAct act, float interruptTime)
	{
		m_actInterrupt = act;
		m_InterruptFrame = interruptTime;
		this.StopMove();
	}

	public void ClearRequest()
	{
		m_actInterrupt = m_actRequest = eAct.None;
	}

	public eAct GetNow()
	{
		return m_Act;
	}

	/// <summary>
	/// Targets the point on the line to the player that lies m_NearLimit from the player; at
	/// distance 5 with limit 2 the enemy moves 3 units.
	/// </summary>
	protected void Approach(float fLen, float fStop)
	{
		// プレイヤーとの差分ベクトル
		Vector3 thisPos = m_ThisTransform.position;
		float distance = MathFunc.Distance(ref thisPos, ref m_PlayerPos);
		Vector3 moveDir = MathFunc.Lerp(ref thisPos, ref m_PlayerPos, (distance - m_NearLimit) / distance);
		this.Move(moveDir, fLen, fStop);
	}

	protected void Leave(float time, float stopTime)
	{
		this.Move(m_AttackStartPos, time, stopTime);
	}

	protected void Move(Vector3 toPos, float time)
	{
		this.Move(toPos, time, 0.0f);
	}

	/// <summary>
	/// m_MoveTime starts at -stopTime, which LerpMove clamps to 0, so the enemy waits stopTime
	/// seconds before moving. With m_MoveSpeed at zero no target is stored and only the move type
	/// changes.
	/// </summary>
	protected void Move(Vector3 toPos, float time, float stopTime)
	{
		if (m_MoveSpeed > 0.0f)
		{
			m_MoveTimeLen = time;
			m_MoveTime = -stopTime;
			m_MoveEndPos = toPos;
			m_MoveStartPos = m_ThisTransform.position;
		}
		m_MoveType = eMoveType.Move;
	}
	protected virtual void Walk(Vector3 toPos, float time)
	{
		Move(toPos, time);
		EnemyAnimBase ac = m_EnemyAnimBase;
		Vector3 d = toPos - m_ThisTransform.position;
		// The travel direction's yaw is compared with the spawn yaw: within ±45° plays the forward
		// walk, 135° or more either way plays the backward walk, +45° to +135° plays the left
		// walk, and the remaining range plays the right walk.
		float r = MathFunc.AngleDegY(ref d) - m_GenerateAngle.y;
		if ((-45.0f <= r) && (r < 45.0f))
		{
			ac.Request(EnemyAnimBase.eAnimID.MoveF);
			m_MoveDir = eMoveDir.Front;
		}
		else if ((-135.0f >= r) || (r >= 135.0f))
		{
			ac.Request(EnemyAnimBase.eAnimID.MoveB);
			m_MoveDir = eMoveDir.Back;
		}
		else if ((45.0f <= r) && (r < 135.0f))
		{
			ac.Request(EnemyAnimBase.eAnimID.MoveL);
			m_MoveDir = eMoveDir.Left;
		}
		else
		{
			ac.Request(EnemyAnimBase.eAnimID.MoveR);
			m_MoveDir = eMoveDir.Right;
		}
	}

	protected void KnockBack(float dist)
	{
		Vector3 thisPos = m_ThisTransform.position;
		float lastPlayerDist = MathFunc.Distance(ref thisPos, ref m_PlayerPos);

		// プレイヤーが詰めてきて空間が圧迫されても行けるとこまで大丈夫です
		if ((lastPlayerDist + dist) > m_FarLimit)
		{
			dist = m_FarLimit - lastPlayerDist;
		}

		// 後退
		Vector3 dir = m_ThisTransform.position - m_PlayerPos;
		dir.Normalize();
		dir *= dist;

		// 指定時間の間に到達するように歩かせる
		m_MoveTimeLen = KNOCKBACK_TIME;
		m_MoveTime = 0;
		m_MoveEndPos = m_ThisTransform.position + dir;
		m_MoveStartPos = m_ThisTransform.position;
		m_MoveType = eMoveType.KnockBack;
	}

	/// <summary>
	/// Picks a point behind the player relative to the spawn facing, within ±m_MoveAngle/2 and at a
	/// random distance between the near and far limits. It retries up to five times while the point
	/// is under 1 unit from the enemy's current position.
	/// </summary>
	protected virtual void RandomMove()
	{
		if (m_RandomMove == false)
		{
			return;
		}
		// プレイヤーの周囲を一定角度ランダムで走り回ります
		Vector3 toNextPos;
		float nextPlayerDist;

		int moveLoopAvoid = 0;
		do
		{
			// Playerから指定角度の±ランダムでほんの少し（1～5m）だけ離れる
			float angle = Helper.GetFRandom(-m_MoveAngle / 2.0f, m_MoveAngle / 2.0f) + m_GenerateAngle.y - 180.0f;
			var rot = Quaternion.AngleAxis(angle, Vector3.up);
			Vector3 moveDir = new Vector3(0, 0, 0);
			moveDir.z = Helper.GetFRandom(m_NearLimit, m_FarLimit);
			moveDir = rot * moveDir;

			// プレイヤーが奥にいる場合、一定距離を保つために逆に近づいていく
			toNextPos = m_PlayerPos + moveDir;
			var thisPos = m_ThisTransform.position;
			nextPlayerDist = MathFunc.Distance(ref toNextPos, ref thisPos);
			moveLoopAvoid++;
		} while ((nextPlayerDist < 1.0f) && (moveLoopAvoid < 5));

		float time = nextPlayerDist / m_MoveSpeed;

		Walk(toNextPos, time);
	}

	protected void StopMove()
	{
		// Besides ending the move, each hit collider is switched off and back on.
		m_MoveTime = m_MoveTimeLen = 0.0f;
		foreach (var c in m_HitColls)
		{
			c.enabled = false;
			c.enabled = true;
		}
	}
	protected virtual void LerpMove()
	{
		m_MoveTime += Frame.deltaSec;
		// Progress is clamped to 0..1. Move is linear, KnockBack eases out along a sine, and
		// Normal leaves the enemy at the start point. The enemy turns to face the stored player
		// position each step.
		float rate = Mathf.Min(Mathf.Max(m_MoveTime, 0.0f) / m_MoveTimeLen, 1.0f);
		float lerp = 0.0f;
		if (m_MoveType == eMoveType.Move)
		{
			lerp = rate;
		}
		else if (m_MoveType == eMoveType.KnockBack)
		{
			lerp = Mathf.Sin(Mathf.PI / 2.0f * rate);
		}
		m_ThisTransform.position = MathFunc.Lerp(ref m_MoveStartPos, ref m_MoveEndPos, lerp);
		// 向き替える
		Vector3 toPlayerPos = m_PlayerPos - m_ThisTransform.position;
		float angle = Mathf.Atan2(toPlayerPos.x, toPlayerPos.z);
		m_ThisTransform.eulerAngles = new Vector3(0, Mathf.Rad2Deg * angle, 0);

		if (rate >= 1.0f)
		{
			this.StopMove();
			// At the end of a move, attacks, combos and damage states keep running; anything else
			// queues Idle.
			switch (m_Act)
			{
			case eAct.Atk1:
			case eAct.Atk2:
			case eAct.Atk3:
			case eAct.Atk4:
			case eAct.Atk5:
			case eAct.Atk6:
			case eAct.Atk7:
			case eAct.Atk8:
			case eAct.Combo1:
			case eAct.Combo2:
			case eAct.Combo3:
			case eAct.Combo4:
			case eAct.Combo5:
			case eAct.Combo6:
			case eAct.Combo7:
			case eAct.Combo8:
			case eAct.DamageS:
			case eAct.DamageL:
				break;
			default:
				this.Action(eAct.Idle);
				break;
			}
		}
	}

	public Transform GetLookAt()
	{
		return m_LookAtTransform;
	}
	public Vector3 GetLookAtPos()
	{
		return m_LookAtTransform.position;
	}

	protected bool CheckHit(eDamageArea hitArea)
	{
		bool ret = false;
		ShieldPlate sp = GameSystem.Instance.GetShieldPlate();
		eDamageArea protectArea = sp.GetGuardArea();
		// Relies on the order of eDamageArea: the hit counts as landing only when its area is
		// above the shield's guard area.
		if (protectArea < hitArea)
		{
			ret = true;
		}
		return ret;
	}

	public bool IsAttaking()
	{
		switch (m_Act)
		{
		case eAct.Atk1:
		case eAct.Atk2:
		case eAct.Atk3:
		case eAct.Atk4:
		case eAct.Atk5:
		case eAct.Atk6:
		case eAct.Atk7:
		case eAct.Atk8:
		case eAct.Combo1:
		case eAct.Combo2:
		case eAct.Combo3:
		case eAct.Combo4:
		case eAct.Combo5:
		case eAct.Combo6:
		case eAct.Combo7:
		case eAct.Combo8:
			return true;
		}

		return false;
	}
	/// <summary>
	/// Based on the current action, unlike IsFlinch, which only tracks the large-flinch timer.
	/// </summary>
	public bool IsFlinching()
	{
		switch (m_Act)
		{
		case eAct.DamageS:
		case eAct.DamageL:
			return true;
		}

		return false;
	}
}
