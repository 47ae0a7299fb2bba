/*
 * Turns a one-finger swipe into a weapon trail and hit detection in battle. Boot starts a stroke
 * at the touch point. Each Update follows the finger and moves a five-slot ring buffer of screen
 * points toward it at a weapon-dependent rate. It then casts rays between the two newest points
 * against the enemy collision layer and, on a hit, rates damage by how long the stroke has run
 * straight. LateUpdate projects the buffered points onto a plane just in front of the battle
 * camera for the LineRenderer and shrinks the trail once attacking stops. Activate and Deactivate
 * gate all of this; Halt ends a stroke.
 */
using UnityEngine;

public class AttackTrace : MonoBehaviour
{
	/// <summary>
	/// Size of the ring buffers m_2DTraceArray and m_RayArray, and the fixed LineRenderer vertex
	/// count set in Awake.
	/// </summary>
	private const int	TRACE_NUM	= 5;	// 軌跡頂点の数
	
	//================================================================
	private float		m_TraceSpd;				// 軌跡描画速度

	private bool	m_bActive	= false;	// 軌跡描画が有効かどうか
	private bool	m_bTouched	= false;	// タッチ状態か
	private bool	m_bAttacking= false;	// 攻撃中か
	/// <summary>
	/// Set as soon as the touch count differs from one; from then on m_LastTouchPos stops following
	/// the finger until Boot clears it.
	/// </summary>
	private bool	m_bLock		= false;	// 軌跡を固定するか
	/// <summary>
	/// Write counter that keeps growing; the slot written is m_TraceIndex % TRACE_NUM, so a value
	/// of 7 writes slot 2 and the previous point is slot 1.
	/// </summary>
	private int 	m_TraceIndex= 0;		// インデックス
	/// <summary>
	/// Number of valid points, kept between 0 and TRACE_NUM.
	/// </summary>
	private int		m_TraceCnt	= 0;		// 頂点の数
	private int		m_AttackTime= 0;		// 攻撃判定が出続ける時間
	private int		m_BlurFrame = 0;		// ボタンを放してから軌跡が消えるまでの時間

	private LineRenderer m_ThisLineRenderer;				// 自身が貼り付いているオブジェクトのLineRenderer
	
	private BattleEffect	m_BattleEffect;		// 斬撃効果オブジェクト
	private UIBattleMode	m_UIBattleMode;	// ダメージ表示

	//================================================================
	private Vector2[] 	m_2DTraceArray	= new Vector2[TRACE_NUM]; // スクリーン上での軌跡
	private Ray[]		m_RayArray		= new Ray[TRACE_NUM];	// 空間上の軌跡

	//================================================================
	private float[] SWORD_DIST_LV_TBL	 = new float[]{0.95f, 0.57f, 0.25f, 0.02f}; // SwordのDistanceごとの攻撃レベルテーブル
	private float[] SPEAR_DIST_LV_TBL	 = new float[]{0.50f, 0.40f, 0.25f, 0.02f}; // SpearのDistanceごとの攻撃レベルテーブル
	private float[] AX_DIST_LV_TBL		 = new float[]{0.30f, 0.25f, 0.22f, 0.02f}; // AxのDistanceごとの攻撃レベルテーブル
	/// <summary>
	/// Direction of the last segment that landed a hit; a new hit is only tried when the current
	/// segment is not in the same direction, so one straight swipe lands once. The zero value has a
	/// dot product of 0 with anything, so the first segment always qualifies.
	/// </summary>
	private Vector2	m_OldAttackDir		= Vector2.zero;	// 直前の攻撃項のDistance

	//================================================================
	private Vector2	m_LastTouchPos		= Vector2.zero;	// 直前の入力座標

	//================================================================
	private float	m_OffsFromCam		= 0.01248402f;	// カメラからの距離
	private float	m_RayScatterPrecision = 5f;			// レイキャストの判定を飛ばす間隔
	/// <summary>
	/// Plane in normal/distance form: xyz is the camera forward and w is chosen so that points p
	/// with dot(xyz, p) == w lie on it.
	/// </summary>
	private Vector4	m_DrawPlate			= new Vector4();	// 描画平面

	// カラー
	private Color	m_StartCol	= new Color(1, 1, 1, 1);
	private Color	m_EndCol	= new Color(1, 1, 1, 1);
	private Color	m_EnchColor = new Color(1, 0.5f, 1, 1);

	//================================================================
	
	void Awake()
	{
		GameSystem gameSystem = GameSystem.InstanceAtAwake;
		// Registers with GameSystem during Awake so others can reach it; OnDestroy clears the
		// registration.
		gameSystem.SetAttackTrace(this);

		m_ThisLineRenderer = GetComponent<LineRenderer>();
		// The vertex count stays at TRACE_NUM, so LateUpdate must fill all five positions even
		// when fewer points exist.
		m_ThisLineRenderer.SetVertexCount(TRACE_NUM);
		m_ThisLineRenderer.SetColors(m_StartCol, m_EndCol);
		m_ThisLineRenderer.SetWidth(GetWidth(), GetWidth());
		m_ThisLineRenderer.enabled = false;
		Helper.SetRenderOrder(m_ThisLineRenderer, 1014);
	}

	void OnDestroy()
	{
		GameSystem.Instance.SetAttackTrace(null);
	}

	void Start()
	{
		m_bActive		= false;
		
		// Found by absolute hierarchy path; the lookup fails if that object is absent.
		m_BattleEffect	= GameObject.Find("/GameCommon/BattleUI/BattleCtrl").GetComponent<BattleEffect>();
		
		m_UIBattleMode	= GameSystem.Instance.GetUIBattleMode();
		
		Halt();
	}
	
	void Update()
	{
		if (!m_bActive)	{ return; }
		if (!m_bTouched){ return; }
		
		GameSystem gameSys = GameSystem.Instance;

		Vector2 curTouchPos		= Vector2.zero;
		int		touchNum		= 0;

		// タッチ座標取得
		if (!gameSys.GetPlayer().IsDead())
		{
			// Scans the first three touch slots: curTouchPos ends as the last available one and
			// touchNum counts them. While the player is dead touchNum stays 0, which locks the
			// stroke below.
			for (int i = 0; i < 3; ++i)
			{
				InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo(i);
				if (info.m_bAvailable)
				{
					curTouchPos	= info.m_RawPos;
					touchNum++;
				}
			}
		}
		
		//==========================================
		
		int curIndex		= (m_TraceIndex % TRACE_NUM);
		// Previous ring slot, wrapping from 0 to TRACE_NUM - 1.
		int preIndex		= (curIndex == 0) ? TRACE_NUM - 1 : curIndex - 1;
		bool attackFlag		= true;
		Vector2 v_TempVector= Vector2.zero;
		float f_TempFloat	= 0f;
		
		//----------------------------------------
		
		
		if (1 == touchNum && !m_bLock)
		{
			v_TempVector = curTouchPos - m_LastTouchPos;
			f_TempFloat = MathFunc.Magnitude(ref v_TempVector);
			
			// Movement under THRESHOLD_SAMETOUCH_PIX is treated as jitter, so the target does not
			// change.
			if (f_TempFloat > InputTouch.Instance.THRESHOLD_SAMETOUCH_PIX)
			{
				m_LastTouchPos	= curTouchPos;
			}
		}
		else
		{
			// A second finger or a release locks the stroke; the trail keeps moving toward the
			// frozen m_LastTouchPos.
			m_bLock = true;
		}
		
		//----------------------------------------
		
		v_TempVector = m_LastTouchPos - m_2DTraceArray[preIndex];
		f_TempFloat = MathFunc.Magnitude(ref v_TempVector);
		// When the newest trace point is within one pixel of the target, no segment is added this
		// frame and the attack window starts counting down.
		if (f_TempFloat < 1.0f)
		{
			attackFlag = false;
		}
		
		//----------------------------------------
		
		if (attackFlag)
		{
			m_bAttacking	= true;
			m_AttackTime	= 3;	// ３フレームの間は攻撃判定を出し続ける
		}
		else
		{
			if (m_AttackTime > 0)	{ m_AttackTime--; }
			// Three idle frames in a row end the attacking state.
			if (m_AttackTime == 0)	{ m_bAttacking = false;}
			
		}
		
		//----------------------------------------
		
		if (!m_bAttacking)
		{
			// The stroke is halted only when it is locked or no longer a single touch; a finger
			// held still just stops attacking.
			if (1 != touchNum || m_bLock)
			{
				Halt();
			}
		}
		
		if (!m_bAttacking) { return; }

		// 攻撃判定
		BattleCamera battleCamera = gameSys.GetBattleCamera();

		// 敵が死ぬアニメーション中なら攻撃させない
		if (gameSys.GetBattleEnemy().IsCompleteToDown())
		{
			// No trace points are added while the enemy's down animation plays.
			return;
		}
		
		//----------------------------------------
		
		if (attackFlag && gameSys.GameSpeed > 0.0F)
		{
			// A new point is added only when the trail moved and the game is not paused; its ray
			// is cached for hit tests and for drawing.
			m_2DTraceArray[curIndex] = CalcTrace2DPosition(preIndex);
			m_RayArray[curIndex] = ScreenPointToRay(ref m_2DTraceArray[curIndex]);

			Vector2 nowAttackDir = m_2DTraceArray[curIndex] - m_2DTraceArray[preIndex];
			
			// レイ当たり判定
			if (m_TraceCnt >= 1 &&
			    !gameSys.GetPlayer().IsDead() &&
			    !IsSameAttack(ref m_OldAttackDir, ref nowAttackDir))
			{
				// The hit test needs an earlier point, a living player and a direction change
				// since the last landed hit.
				Vector3 vec = Vector3.zero;
				int layerMask = GameLayer.GetMask(GameLayer.eLayerID.eLayer_BattleEnemyCollision);

				// Tests the swept area between the previous and current rays against the enemy
				// collision layer; the hit world point is turned into screen coordinates for
				// effects and damage display.
				if (Helper.CollisionDetectionByScreenRayScattering(
				         out vec, 
				         battleCamera.GetTransform().position,
				         m_RayArray[preIndex],
				         m_RayArray[curIndex],
				         m_RayScatterPrecision,
				         layerMask)
				    )
				{
					Vector3 attackPos	= battleCamera.GetCamera().WorldToScreenPoint(vec);

					if (Attack(curIndex, preIndex, nowAttackDir, attackPos ))
					{
						// The direction is kept only when damage was dealt, so after a miss the
						// next segment in the same direction can still try.
						m_OldAttackDir = nowAttackDir;
					}
				}
				
				m_ThisLineRenderer.enabled = true;
			}
			
			// ３フレームの間は攻撃できるようにしたいので
			// ここでTouchInfoをクリアしてはならない

			m_TraceIndex++;
			// m_TraceCnt saturates at TRACE_NUM while m_TraceIndex keeps growing.
			m_TraceCnt	= (m_TraceCnt < TRACE_NUM) ? m_TraceCnt + 1 : TRACE_NUM;
		}
	}

	void LateUpdate()
	{
		if (!m_bActive)	{ return; }

		GameSystem gameSys = GameSystem.Instance;

		// 色
		if (gameSys.GetPlayer().IsEnabledEnchant(GameItem.eEnchantType.eAtkFollow))
		{
			m_ThisLineRenderer.material.SetColor("_Color", m_EnchColor);
		}
		else
		{
			m_ThisLineRenderer.material.SetColor("_Color", Color.white);
		}

		// ボタンを放したあと
		if (!m_bAttacking)
		{
			int preTraceCnt = m_TraceCnt;
			
			// 軌跡がだんだん減っていく
			m_BlurFrame++;
			// After attacking stops, one point is dropped each time m_BlurFrame exceeds 5, i.e.
			// every sixth frame, so the trail shortens gradually.
			if (m_BlurFrame > 5)
			{
				if (m_TraceCnt > 0)
				{
					m_TraceCnt--;
				}
				
				m_BlurFrame = 0;
			}
			
			// 軌跡が消えていく処理
			if (2 <= preTraceCnt && m_TraceCnt < 2)
			{
				// Hidden only on the transition to fewer than two points.
				m_ThisLineRenderer.enabled = false;
			}
		}

		// 2点以上存在するなら、線を描く
		if (2 <= m_TraceCnt)
		{
			MakeDrawPlate();
			
			// The newest slot; the loops walk backward, so vertex 0 is the newest point.
			int i, curPointNo = ((m_TraceIndex - 1) % TRACE_NUM);

			// 頂点が一周していたら順番に出す
			// 頂点が減っていく場合、引き延ばす挙動にしたいので
			// end頂点を任意の座標で置かなければならない
			if (m_TraceCnt >= TRACE_NUM)
			{
				for (i = 0; i < TRACE_NUM; ++i)
				{
					// Rays are rebuilt from the stored screen points every frame so the projection
					// follows the current camera.
					m_RayArray[curPointNo] = ScreenPointToRay(ref m_2DTraceArray[curPointNo]);

					Vector3 dpos = CalcDrawPosition(m_RayArray[curPointNo]);
					m_ThisLineRenderer.SetPosition(i, dpos);
					
					curPointNo--;
					curPointNo = (curPointNo < 0) ? TRACE_NUM - 1 : curPointNo;
				}
			}
			else
			{
				// With fewer than five points, the newest m_TraceCnt - 2 points fill the first
				// vertices. The last two points go to vertex i and vertex 4, and the vertices
				// between are interpolated. Example: m_TraceCnt 3 writes vertex 0, dpos1 at vertex
				// 1, dpos2 at vertex 4, and vertices 2 and 3 at t = 1/3 and 2/3.
				for (i = 0; i < m_TraceCnt - 2; ++i)
				{
					m_RayArray[curPointNo] = ScreenPointToRay(ref m_2DTraceArray[curPointNo]);

					Vector3 dpos = CalcDrawPosition(m_RayArray[curPointNo]);
					m_ThisLineRenderer.SetPosition(i, dpos);
					
					curPointNo--;
					curPointNo = (curPointNo < 0) ? TRACE_NUM - 1 : curPointNo;
				}
				
				// ここから、引き延ばす挙動
				m_RayArray[curPointNo] = ScreenPointToRay(ref m_2DTraceArray[curPointNo]);
				Vector3 dpos1 = CalcDrawPosition(m_RayArray[curPointNo]);
				
				curPointNo--;
				curPointNo = (curPointNo < 0) ? TRACE_NUM - 1 : curPointNo;
				
				m_RayArray[curPointNo] = ScreenPointToRay(ref m_2DTraceArray[curPointNo]);
				Vector3 dpos2 = CalcDrawPosition(m_RayArray[curPointNo]);

				m_ThisLineRenderer.SetPosition(i, dpos1);
				m_ThisLineRenderer.SetPosition(TRACE_NUM - 1, dpos2);
				
				int from = i;
				int to = TRACE_NUM - i - 1;
				i++;
				for (; i < TRACE_NUM - 1; ++i)
				{
					Vector3 dpos = MathFunc.Lerp(ref dpos1, ref dpos2, (float)(i - from) / (float)to);

					m_ThisLineRenderer.SetPosition(i, dpos);
				}
			}
		}
	}
	
	// 軌跡更新関数
	private Vector2 CalcTrace2DPosition(int preIndex)
	{
		PlayerAct player = GameSystem.Instance.GetPlayer();

		// The sword keeps a rate of 1 and jumps straight to the touch unless the enchant
		// coefficient scales it; spear and axe rates are scaled by Frame.delta.
		float weapRate = 1f;
		switch (player.GetWeaponType())
		{
		case GameItem.eWeaponType.eSpear:
			weapRate = 0.4f * Frame.delta;
			break;
		case GameItem.eWeaponType.eAx:
			weapRate = 0.02f * Frame.delta;
			break;
		}
		
		if (player.IsEnabledEnchant(GameItem.eEnchantType.eAtkFollow))
		{
			weapRate *= player.GetEnchantAtkFollowCoeff();
		}

		// The clamp keeps the Lerp from overshooting the touch position.
		weapRate = Mathf.Min(weapRate, 1f);
		
		switch (player.GetWeaponType())
		{
		case GameItem.eWeaponType.eSword:
		case GameItem.eWeaponType.eSpear:

			// Moves a fixed fraction of the remaining distance: with the previous point at (0,0),
			// the touch at (100,0) and a rate of 0.4, the new point is (40,0).
			return MathFunc.Lerp(ref m_2DTraceArray[preIndex], ref m_LastTouchPos, weapRate);

		default:
			// 斧はカクカク軌跡
			
			// 残りの移動距離を出す
			Vector2 distVec = m_LastTouchPos - m_2DTraceArray[preIndex];
			float distMag	= MathFunc.Magnitude(ref distVec);
			
			// 今フレームの移動量 = 残りの距離 * 小数（移動速度）
			float moveMag	= distMag * weapRate;
			
			// 正規化
			distVec			= distVec / distMag;

			// Two earlier points are needed to form the previous segment; otherwise the speed
			// restarts.
			if (m_TraceCnt >= 2)
			{
				int preIndex2 = (preIndex == 0) ? TRACE_NUM - 1 : preIndex - 1;
				Vector2 oldDistVec = m_2DTraceArray[preIndex] - m_2DTraceArray[preIndex2];
				
				if (IsSameAttack(ref distVec, ref oldDistVec))
				{
					m_TraceSpd += moveMag;
				}
				else
				{
					m_TraceSpd = moveMag;
				}
			}
			else
			{
				m_TraceSpd = moveMag;
			}
			
			// Snaps to the touch once the accumulated speed reaches the remaining distance.
			if (distMag <= m_TraceSpd)
			{
				return m_LastTouchPos;
			}
			else
			{
				return m_2DTraceArray[preIndex] + distVec * m_TraceSpd;
			}
		}
	}

	// 攻撃処理
	private bool Attack(int curIndex, int preIndex, Vector2 attackDir, Vector3 attackPos)
	{
		GameSystem gameSys = GameSystem.Instance;
		
		float[]	weapDistLvTbl = GetDistanceLvTable();
		Vector2	dist		= m_2DTraceArray[curIndex] - m_2DTraceArray[preIndex];
		// Length of the straight run, clamped into [width*tbl[3], width*tbl[0]]. Example: a sword
		// at width 1000 is clamped to 20..950, with the middle level from 250 and the big level
		// from 570.
		float	distMag		= CalcAttackLength(curIndex, preIndex, attackDir);

		distMag = Mathf.Min(Screen.width * weapDistLvTbl[0]	, distMag);
		distMag = Mathf.Max(Screen.width * weapDistLvTbl[3]	, distMag);
		
		float		damagePer		= 0;						// ダメージ％
		PlayerAct.eAttackLvType	dispLv	= PlayerAct.eAttackLvType.eLow;		// エフェクトの大きさ
		
		PlayerData		playerData			= UserData.Instance.GetPlayerData();
		ItemData		itemData			= UserData.Instance.GetItemData();
		float			curWidth			= Screen.width;
		
		if (itemData.GetWeaponEdge(playerData.GetWeapon()) > 0.0F)
		{
			// The big level needs a weapon edge above zero and either a flinching enemy or enough
			// length; it adds a random bonus of up to 10%.
			if (gameSys.GetBattleEnemy().IsFlinch() || distMag >= curWidth * weapDistLvTbl[1])
			{
				dispLv = PlayerAct.eAttackLvType.eBig;
				switch (GameSystem.Instance.GetPlayer().GetWeaponType())
				{
				case GameItem.eWeaponType.eAx:
					damagePer = 1.43f;
					break;
				case GameItem.eWeaponType.eSpear:
					damagePer = 0.86f;
					break;
				case GameItem.eWeaponType.eSword:
					damagePer = 0.70f;
					break;
				}
				damagePer *= 1.0F + 0.1F * Helper.GetFRandom(0.0F, 1.0F);
			}
		}
		
		// The middle level varies randomly by ±5%; the low level loses up to 10%.
		if (dispLv != PlayerAct.eAttackLvType.eBig)
		{
			if (distMag >= curWidth * weapDistLvTbl[2])
			{
				switch (GameSystem.Instance.GetPlayer().GetWeaponType())
				{
				case GameItem.eWeaponType.eAx:
					damagePer = 0.40f;
					break;
				case GameItem.eWeaponType.eSpear:
					damagePer = 0.70f;
					break;
				case GameItem.eWeaponType.eSword:
					damagePer = 0.50f;
					break;
				}
				damagePer *= 1.0F + 0.05F * Helper.GetFRandom(-1.0F, 1.0F);
				dispLv = PlayerAct.eAttackLvType.eMiddle;
			}
			else
			{
				switch (GameSystem.Instance.GetPlayer().GetWeaponType())
				{
				case GameItem.eWeaponType.eAx:
					damagePer = 0.10f;
					break;
				case GameItem.eWeaponType.eSpear:
					damagePer = 0.20f;
					break;
				case GameItem.eWeaponType.eSword:
					damagePer = 0.15f;
					break;
				}
				damagePer *= 1.0F - 0.1F * Helper.GetFRandom(0.0F, 1.0F);
				dispLv = PlayerAct.eAttackLvType.eLow;
			}
		}
		
		int dispDamage;
		// PlayerAct.Attack decides whether the hit counts and returns the damage to display;
		// effects appear only on success.
		if (gameSys.GetPlayer().Attack(out dispDamage, damagePer, dispLv))
		{
			Vector2 disp = new Vector2(attackPos.x, attackPos.y);
			
			// エフェクトの傾き
			Vector2 rel = Vector2.right;
			float effRot = MathFunc.AngleDeg(ref rel, ref dist);
			
			// Downward strokes use 360 - angle so the effect tilts below the horizontal.
			if (dist.y < 0)
			{
				effRot = 360 - effRot;
			}
			
			if (gameSys.GetPlayer().IsDiseased(PlayerData.eDisease.eConfusion))
			{
				// Negated because ScreenPointToRay mirrors input horizontally under confusion.
				effRot *= -1f;
			}
			
			
			switch (dispLv)
			{
			case PlayerAct.eAttackLvType.eLow:
			default:
				m_BattleEffect.SetEffect(BattleEffect.Effect_ID.SMALL, disp, new Vector2(0.75F, 0.5F), effRot);
				break;
			case PlayerAct.eAttackLvType.eMiddle:
				m_BattleEffect.SetEffect(BattleEffect.Effect_ID.MIDDLE, disp, new Vector2(2.5F, 1.0F), effRot);
				break;
			case PlayerAct.eAttackLvType.eBig:
				m_BattleEffect.SetEffect(BattleEffect.Effect_ID.BIG, disp, new Vector2(4.0F, 1.5F), effRot);
				break;
			}
			
			m_UIBattleMode.DamageDisp(dispDamage, disp);

			return true;
		}
		
		return false;
	}

	// 攻撃分の移動距離を計算する
	private float CalcAttackLength(int curIndex, int preIndex, Vector2 attackDir)
	{
		// Starts from the current segment and walks back over up to m_TraceCnt - 1 older segments,
		// adding each while it points the same way as attackDir and stopping at the first turn.
		// Example: segments of 30, 40 and 20 pixels in one direction give 90.
		float length	= MathFunc.Magnitude(ref attackDir);
		
		Vector2 dist	= Vector2.zero;
		
		for (int i = m_TraceCnt-1; i > 0; --i)
		{
			curIndex	= preIndex;
			preIndex	= (curIndex == 0) ? TRACE_NUM - 1 : curIndex - 1;
			
			dist		= m_2DTraceArray[curIndex] - m_2DTraceArray[preIndex];
			
			if (!IsSameAttack(ref dist, ref attackDir))
			{
				break;
			}
			length += MathFunc.Magnitude(ref dist);
		}
		
		return length;
	}
	
	//=============================================
	
	// 軌跡描画を有効に
	public void Activate()
	{
		// Resets the stroke, rebuilds the draw plate, and sets width and color from the weapon
		// equipped now.
		m_ThisLineRenderer.enabled = false;
		Halt();
		MakeDrawPlate();
		m_ThisLineRenderer.SetWidth(GetWidth(), GetWidth());
		m_ThisLineRenderer.SetColors(GetColor(), GetColor());
		m_bActive = true;
	}
	
	public void Deactivate()
	{
		Halt();
		m_bActive = false;
	}
	
	// タッチ開始
	// 攻撃中は起動しない
	public void Boot( Vector2 position )
	{
		// A new stroke starts only when none is active; further calls while touching just hide the
		// renderer. Slot 0 is seeded and the index set to 1, so the next point goes to slot 1.
		if (!m_bTouched)
		{
			m_bTouched		= true;
			m_AttackTime	= 0;
			m_bAttacking	= false;
			m_bLock			= false;
			
			m_TraceSpd		= 0.0F;
			
			m_LastTouchPos	= position;
			
			Vector2 pos2D	= position;
			m_2DTraceArray[0]	= pos2D;
			m_RayArray[0]		= ScreenPointToRay(ref m_2DTraceArray[0]);
			
			m_TraceCnt		= 1;
			m_TraceIndex	= 1;
			
			m_OldAttackDir = Vector2.zero;
		}
		
		m_ThisLineRenderer.enabled = false;
	}
	
	// タッチ終了
	public void Halt()
	{
		m_bAttacking	= false;
		m_bTouched		= false;
		m_bLock			= false;
		m_ThisLineRenderer.enabled = false;
		m_OldAttackDir	= Vector2.zero;
	}
	
	// 攻撃中か
	public bool IsAttacking()
	{
		// Also needs at least two points so a fresh stroke does not count.
		return (m_bAttacking && m_TraceCnt > 1);
	}
	
	// 平面を作る
	private void MakeDrawPlate()
	{
		BattleCamera	battleCamera	= GameSystem.Instance.GetBattleCamera();
		Transform		cameraTransform	= battleCamera.GetTransform();
		
		m_DrawPlate.x	= cameraTransform.forward.x;
		m_DrawPlate.y	= cameraTransform.forward.y;
		m_DrawPlate.z	= cameraTransform.forward.z;
		
		Vector3 camPos	= new Vector3();
		camPos	= (cameraTransform.forward * m_OffsFromCam) + cameraTransform.position;
		// w is the dot product of the forward vector with the point m_OffsFromCam ahead of the
		// camera, putting the plane perpendicular to the view just in front of it.
		m_DrawPlate.w	= camPos.x * m_DrawPlate.x + camPos.y * m_DrawPlate.y + camPos.z * m_DrawPlate.z;
	}
	
	// 軌跡平面上の座標を出す
	private Vector3 CalcDrawPosition(Ray ray)
	{
		Vector3 rayDir		= ray.direction;
		Vector3 rayOrigin	= ray.origin;
		Vector4 plate		= m_DrawPlate;
		
		Vector3 res		= new Vector3();
		// Ray/plane intersection: each component expands origin + dir * (w - n·origin) / (n·dir).
		// dou is n·dir and is zero for a ray parallel to the plane.
		float dou		= plate.x * rayDir.x + plate.y * rayDir.y + plate.z * rayDir.z;

		res.x = (rayDir.x * plate.w + (rayDir.y * rayOrigin.x - rayDir.x * rayOrigin.y) * plate.y + (rayDir.z * rayOrigin.x - rayDir.x * rayOrigin.z) * plate.z) / dou;
		res.y = (rayDir.y * plate.w + (rayDir.x * rayOrigin.y - rayDir.y * rayOrigin.x) * plate.x + (rayDir.z * rayOrigin.y - rayDir.y * rayOrigin.z) * plate.z) / dou;
		res.z = (rayDir.z * plate.w + (rayDir.x * rayOrigin.z - rayDir.z * rayOrigin.x) * plate.x + (rayDir.y * rayOrigin.z - rayDir.z * rayOrigin.y) * plate.y) / dou;

		return res;
	}
	
	//--------------------------------------------------------------
	// ウェポンごとのデータを取得
	//--------------------------------------------------------------
	
	// ウェポンごとに幅を変える
	private float GetWidth()
	{
		PlayerAct player = GameSystem.Instance.GetPlayer();
		switch (player.GetWeaponType())
		{
		default:
			// The axe and any other type use the widest line; the spear is half as wide and the
			// sword a quarter.
			return 0.001f;
		case GameItem.eWeaponType.eSpear:
			return 0.0005f;
		case GameItem.eWeaponType.eSword:
			return 0.00025f;
		}
	}

	private Color GetColor()
	{
		PlayerAct player = GameSystem.Instance.GetPlayer();
		switch (player.GetWeaponType())
		{
		default:
			return Color.white;
		case GameItem.eWeaponType.eSpear:
			return Color.cyan;
		case GameItem.eWeaponType.eAx:
			return Color.magenta;
		}
	}

	private float[] GetDistanceLvTable()
	{
		PlayerAct player = GameSystem.Instance.GetPlayer();
		switch (player.GetWeaponType())
		{
		default:
			return SWORD_DIST_LV_TBL;
		case GameItem.eWeaponType.eSpear:
			return SPEAR_DIST_LV_TBL;
		case GameItem.eWeaponType.eAx:
			return AX_DIST_LV_TBL;
		}
	}
	
	// 2D座標からRayを出す
	private Ray ScreenPointToRay(ref Vector2 pos2D)
	{
		GameSystem gameSys			= GameSystem.Instance;
		BattleCamera	battleCamera	= gameSys.GetBattleCamera();
		Camera			camera			= battleCamera.GetCamera();
		Vector3 screenPos = Vector3.zero;
		screenPos.x = pos2D.x;
		screenPos.y = pos2D.y;

		if (gameSys.GetPlayer().IsDiseased(PlayerData.eDisease.eConfusion))
		{
			// Mirrors x around the screen center: at width 1000, x 300 becomes 700. Screen.width /
			// 2 is integer division.
			screenPos.x = Screen.width / 2 - (screenPos.x - Screen.width / 2);
		}

		return camera.ScreenPointToRay(screenPos);
	}
	
	// 指定２方向が同じ方向かどうか
	private bool IsSameAttack(ref Vector2 oldAtkDir, ref Vector2 curAtkDir)
	{
		// A positive dot product means less than 90 degrees apart; perpendicular or zero vectors
		// count as different.
		return (MathFunc.Dot(ref oldAtkDir, ref curAtkDir) > 0);
	}
}
