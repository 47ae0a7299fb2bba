/*
 * Drives an enemy symbol on the field map. It picks its enemy data by difficulty and decides in
 * Start whether it should exist at all. Each Update it then wanders inside a box-shaped area or
 * chases a player it can see, and starts a battle when its movement sweeps into the player. Awake
 * caches components and registers with FieldObjectManager, and Start must follow it because Start
 * reads the cached transform, the chosen Info and any saved state written by SaveFromObject.
 * Fading, aura colour and the core's wobble run on every frame outside battle, while Extinct,
 * Done, Revive and CheckRevive let other code remove the symbol and bring it back.
 */
using UnityEngine;
using System;

//***********************************************************
//エネミーアイコン
//***********************************************************
public class EnemySymbol : FieldObject
{
    public enum ePopType
    {
        /// <summary>
        /// Only this pop type lets CheckRevive return true.
        /// </summary>
        eOutOfArea,	//エリア外に配置する
        eOutOfFloor,
        /// <summary>
        /// Start removes a symbol of this type once the tutorial forced-encounter event is
        /// completed.
        /// </summary>
        eEventForceBattleOnce, //チュートリアルの強制エンカウント用のタイプ
    }

    public ePopType m_PopType;

    //エリアの真ん中、フィールドのy
    const float	m_PosY					= 1.5f;
    
    //移動速度
    const float	m_AwareSpeed			= 0.22f;	//追跡時の速度
    /// <summary>
    /// Angle speeds are fractions of the current angle to the target, applied per Update, not
    /// degrees. With the target 90 degrees off, a chasing symbol yaws 18 degrees this frame and a
    /// wandering one 2.7 degrees.
    /// </summary>
    const float	m_AwareAngleSpd			= 0.2f;		//回転に時間を使う
    const float	m_WanderSpeed			= 0.05f;	//うろうろするときの速度
    const float	m_WanderAngleSpd		= 0.03f;	//回転に時間を使う
    
    //光り方の速度
    const float	m_EmissiveCycle			= 3.1415927f/60.0f;
    
    //フェードイン、アウト速度
    const float	m_InOutSpd				= 2.0f/60.0f;
    
    //視覚の広さと長さ
    const float m_EyeWide				= 60.0f;
    /// <summary>
    /// Sight reaches 30 units and 60 degrees from the forward axis. CalcAwareness also uses
    /// m_EyeWide as its threshold.
    /// </summary>
    const float m_EyeDist				= 30.0f;
    
	//復活距離
    const float m_ReviveDist			= 40.0f;
    
    
    //***********************************************************
    //敵情報
    //***********************************************************

    [Serializable]
    public class Info
    {
        /// <summary>
        /// Start and Revive both call Make on this descriptor.
        /// </summary>
        public GameEnemyInfo.EnemyDescriptor	m_EneDesc;
        /// <summary>
        /// eInvalid makes a quest-type symbol remove itself in Start and skips the permanent-flag
        /// registration in Awake.
        /// </summary>
        public GameQuest.eID					m_GameQuestID = GameQuest.eID.eInvalid;
        
        public GameQuest.eID GetQuestID() { return m_GameQuestID; }
    };

    public enum eType
    {
        eNormal,
        eQuest,
        eBoss,
    };
    public eType			m_Type;
    
    /// <summary>
    /// Holds one entry per difficulty. Awake indexes it with GameSystem's difficulty cast to int,
    /// so that value must stay within 0 to 2.
    /// </summary>
    public Info[]			m_InfoArray = new Info[3];
    
    //***********************************************************
    //内部変数
    //***********************************************************
    
    private bool							m_bAlive;
    private bool							m_bAppear;
    private bool							m_bAware;
    /// <summary>
    /// Set by Extinct so the fade-out keeps running after m_bAlive is cleared. Every battle-mode
    /// Update clears it again.
    /// </summary>
    private bool							m_bThisTimeExtinct;
    /// <summary>
    /// Mirrors whether the sphere collider is enabled, so Update only toggles the collider when the
    /// player's encountable state changes.
    /// </summary>
    private bool							m_bCollidable;
    /// <summary>
    /// Fade value from 0 to 1. An alpha of 0 on a dead symbol counts as extinct.
    /// </summary>
    private float							m_Alpha;
    private float							m_Emissive;
    private float							m_Awareness;
    /// <summary>
    /// Sphere collider radius, used as the capsule radius when the move is swept for the player.
    /// </summary>
    private float							m_Radius;
    /// <summary>
    /// Seconds left before a wandering symbol picks a new target, even if it has not reached the
    /// old one.
    /// </summary>
    private float							m_TimeToWanderTgt;
    private Info							m_CurrentInfo;
    
    private Transform						m_ThisTransform;
    private Transform						m_AuraTransform;
    private Transform						m_CoreTransform;
    private MeshRenderer					m_mrAura;
    private MeshRenderer					m_mrCore;
    private SphereCollider					m_SC;
    
    private Vector3							m_OldTransformPos;
    /// <summary>
    /// Minimum and maximum corners of the area the symbol may move in, built in Start from the
    /// BoxCollider. Only x and z are used as limits.
    /// </summary>
    private Vector3[]						m_MoveArea		= new Vector3[2];
    private Vector3							m_NextTarget	= Vector3.zero;
    
    private Rigidbody						m_ThisRB;
    /// <summary>
    /// Cached copy of the rigidbody's collision mode, so the property is only written when it
    /// changes.
    /// </summary>
    private CollisionDetectionMode			m_CollisionDetectionMode;
    
    /// <summary>
    /// Captured in Start before any saved state is loaded; the move area is built from these.
    /// </summary>
    private Vector3							m_InitPos;
    private Quaternion						m_InitRotation;
    
    /// <summary>
    /// Restores the state written by SaveFromObject. Float params 0 to 2 are the position, 3 to 5
    /// the Euler angles, and byte param 0 the alive flag. A saved 0 disables the symbol through
    /// Done.
    /// </summary>
    public override void            LoadToObject()
    {
        FieldObjectManager.FieldOjectSaveData fieldObjectSaveData = FieldObjectManager.Instance.GetFieldObjectSaveData( m_RegistIdx);

        Vector3 angle	= Vector3.zero;
        angle.x			= fieldObjectSaveData.m_fParam[3];
        angle.y			= fieldObjectSaveData.m_fParam[4];
        angle.z			= fieldObjectSaveData.m_fParam[5];
        m_ThisTransform.eulerAngles = angle;
				
        Vector3 pos	= Vector3.zero;
        pos.x = fieldObjectSaveData.m_fParam[0];
        pos.y = fieldObjectSaveData.m_fParam[1];
        pos.z = fieldObjectSaveData.m_fParam[2];
        // The saved y replaces the fixed height that Awake set.
        m_ThisTransform.position = pos;
                
        if(fieldObjectSaveData.m_bParam[0] == 0)
        {
            this.Done();
        }
    }
    
    public override void            SaveFromObject(ref FieldObjectManager.FieldOjectSaveData foSvData, int idx)
    {
        foSvData.m_ID = GetID();
        foSvData.m_fParam[0]	= m_ThisTransform.position.x;
        foSvData.m_fParam[1]	= m_ThisTransform.position.y;
        foSvData.m_fParam[2]	= m_ThisTransform.position.z;
        foSvData.m_fParam[3]	= m_ThisTransform.eulerAngles.x;
        foSvData.m_fParam[4]	= m_ThisTransform.eulerAngles.y;
        foSvData.m_fParam[5]	= m_ThisTransform.eulerAngles.z;
        // Stored as 1 or 0 and read back by LoadToObject, so a dead symbol stays disabled after
        // loading.
        foSvData.m_bParam[0]	= (byte)(m_bAlive ? 1 : 0);
    }
    
    void Awake()
    {
        m_ThisGO = this.gameObject;
        
        m_SC = GetComponent<SphereCollider>();
        
        m_ThisRB = m_ThisGO.rigidbody;

        m_bAlive = true;
        m_bAppear = true;
        m_bCollidable = true;
        m_Alpha = 1.0f;
        
        m_ID = eID.eEnemySymbol;
        
        // Chosen once here, so later changes to the difficulty do not affect this symbol.
        m_CurrentInfo = m_InfoArray[(int)GameSystem.Instance.GetDifficulty()];
        
        m_ThisTransform = transform;
        
        // Starts in Discrete mode. Update switches to Continuous only while the player is inside
        // the move area.
        m_ThisRB.collisionDetectionMode = CollisionDetectionMode.Discrete;
        m_CollisionDetectionMode = CollisionDetectionMode.Discrete;
        
        //初期位置はy1.5f
        Vector3 pos = m_ThisTransform.position;
        // Every symbol is snapped to the fixed field height, which GetPosY also returns.
        pos.y = m_PosY;
        m_ThisTransform.position = pos;
        
        RegistToFieldObjectManger();
        
        // Only quest symbols with a valid quest ID get a permanent flag slot. Start and
        // BeatedQuestEnemy use that slot to keep a beaten quest enemy from returning.
        if ( m_Type == eType.eQuest )
        {
            if ( m_CurrentInfo.GetQuestID() != GameQuest.eID.eInvalid )
            {
                RegistFOWithPermFlagToFieldObjectManager();
            }
        }
        
        //内部のメッシュをすべて描画優先度順にする
        MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
        foreach ( MeshRenderer mr in mrs )
        {
            // Renderers are told apart by material name: the aura gets queue 3001 so it draws
            // after the body at 3000. Any other renderer becomes the core, and if there are
            // several, the last one found is kept.
            if(mr.material.ToString().Contains("EneSymAuraMat"))
            {
                //レンダリング優先度 3000:敵アイコン本体、3001：オーラ部分
                Helper.SetRenderOrder( mr, 3001);
                m_mrAura = mr;
                m_AuraTransform = m_mrAura.transform;
            }else{
                Helper.SetRenderOrder( mr, 3000);
                m_mrCore = mr;
                m_CoreTransform = m_mrCore.transform;
            }
        }

    }

    // Use this for initialization
    void Start()
    {
        // Random start phase; both the aura pulse and the core's bobbing follow this value.
        m_Emissive = Helper.GetFRandom() * 3.1415927f;
        
        // Captured before LoadToObject runs, so the move area stays centred on the placed position
        // rather than the saved one.
        m_InitPos			= m_ThisTransform.position;
        m_InitRotation		= m_ThisTransform.rotation;
        
        m_bAware			= false;
       
        m_bThisTimeExtinct	= false;
        
        m_Radius			= this.GetComponent<SphereCollider>().radius;
        
        if (FieldObjectManager.Instance.IsExistFieldObjectSaveData())
        {
            LoadToObject();
        }
        else
        {
            // Without saved data, only the yaw of the placed rotation is kept, so the symbol
            // stands upright.
            Vector3 angle = m_ThisTransform.eulerAngles;
            angle.x = angle.z = 0.0f;
            m_ThisTransform.eulerAngles = angle;
        }
        
        m_CurrentInfo.m_EneDesc.Make();
        
        // エリアの中心とエリアの大きさを設定
        BoxCollider area = GetComponent<BoxCollider>();
        Matrix4x4 monoRotMat = Matrix4x4.identity;
        monoRotMat.SetTRS( Vector3.zero, m_InitRotation, Vector3.one);
        // Only y survives from this product; x and z are overwritten just below.
        Vector3 size = monoRotMat.MultiplyPoint( area.size);
        // Summing absolute matrix terms gives the axis-aligned extent of the rotated box. For
        // example, a box of size (4, 2, 10) turned 90 degrees about y gives an x extent of 10 and
        // a z extent of 4.
        size.x = Mathf.Abs( monoRotMat.m00) * area.size.x + Mathf.Abs( monoRotMat.m01) * area.size.y + Mathf.Abs( monoRotMat.m02) * area.size.z;
        size.z = Mathf.Abs( monoRotMat.m20) * area.size.x + Mathf.Abs( monoRotMat.m21) * area.size.y + Mathf.Abs( monoRotMat.m22) * area.size.z;
        //中心から最小と最大
        m_MoveArea[0] = m_InitPos - size / 2.0f;
        // Both corners are centred on the initial position, half the extent away on each side.
        m_MoveArea[1] = m_InitPos + size / 2.0f;
        
        //エネミータイプごとに初期設定
        switch(m_Type)
        {
        // Normal symbols need a first wander target before Update moves them.
        case eType.eNormal:
            MakeNextTarget();
            break;
        // A quest symbol stays only when its quest is a beat-enemy quest for this labyrinth that
        // is accepted, not completed and not yet beaten. Otherwise Done hides it.
        case eType.eQuest:
            m_bAware = true;
            //クエストIDが無効なら削除
            if ( m_CurrentInfo.GetQuestID() == GameQuest.eID.eInvalid )
            {
                this.Done();
                break;
            }
            
            GameQuest.QuestInfo questInfo = GameQuest.GetQuestInfo( m_CurrentInfo.GetQuestID());
            //討伐対象のクエストでなければ削除
            if ( questInfo.m_Type != GameQuest.eType.eBeatEnemy__Item && questInfo.m_Type != GameQuest.eType.eBeatEnemy__Money )
            {
                this.Done();
                break;
            }
            
            GameQuest.QuestInfo_BeatEnemy enemyInfo = (GameQuest.QuestInfo_BeatEnemy)questInfo;

            // ラビリンスの番号が異なっている
            if ( enemyInfo.m_LabyrinthID != GameSystem.Instance.GetLabyrinthID( ))
            {
                this.Done();
                break;
            }
            
            LabyrinthData labData = UserData.Instance.GetLabyrinthData();
            QuestData questData = UserData.Instance.GetQuestData();
            //クリア済、未受注、または討伐済フラグが立っていれば削除
            if(   questData.GetComplete(m_CurrentInfo.GetQuestID()) 
               || !questData.GetAccept(m_CurrentInfo.GetQuestID())
               || labData.IsFlagOn(m_RegistFOWithPermFlagIdx) 
            )
            {
                this.Done();
            }
            break;
        // Boss symbols are marked aware but never move, because Update only moves normal types.
        case eType.eBoss:
            m_bAware = true;
            break;
        }

        if ( m_PopType == ePopType.eEventForceBattleOnce )
        { //チュートリアルの強制エンカウント用アイコン。起動時に表示されてしまうので、エンカウント済だと表示させない
            if ( UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialForceEncount ) )
            {
                this.Done();
            }
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        //戦闘中は更新しない
	    GameSystem.eMode mode = GameSystem.Instance.GetMode();
	    // Battle mode freezes the symbol completely, including fading and the aura, and clears the
	    // this-time-extinct flag.
	    if (mode == GameSystem.eMode.eMode_Battle)
	    {
	    	m_bThisTimeExtinct = false;
            return;
	    }
        
        GameSystem	gs = GameSystem.Instance;
        PlayerAct	pl = gs.GetPlayer();
        
        // The sphere trigger is only enabled while the player can be encountered.
        bool bCollidable = pl.IsEncountable();
        
        if (m_bCollidable != bCollidable)
        {
        	m_SC.enabled = bCollidable;
        	m_bCollidable = bCollidable;
        }

    	//汎用ギミック・ポーズ中であれば動作無し。
    	if (GameSystem.Instance.IsPausedGimmick())
    	{
    		return;
    	}
        
        //絶滅していれば処理しない
        if ( this.IsExtinct() ){
        	// Returning here also skips the aura billboard and colour updates below.
        	return;
        }
        
        //フィールドか、ゾーンイベント中にポーズ中でなおかつ生きていて探索する奴なら
        if ((gs.IsFieldMode() && IsNormalType() && IsAlive())||
        	(gs.GetMode() == GameSystem.eMode.eMode_Event && gs.IsPaused( GameSystem.ePause.ePlayer) && IsNormalType() && IsAlive() )
        )
        {
            // Movement runs only for alive normal symbols, either in field mode or in event mode
            // while the player is paused.
            Vector3 enemyForward = m_ThisTransform.forward;
            Vector3 enemyRight = m_ThisTransform.right;
            
            // Distances are measured on the ground plane only.
            Vector3 distEP = pl.GetTransform().position - m_ThisTransform.position;
            distEP.y = 0.0f;
            float distance = MathFunc.Magnitude(ref distEP);
            
            bool bAware = false;
            float theta = 0.0f;
            //プレイヤーが無敵、透明ではない
            //エネミーの移動エリア内にいる場合
            //その2つの条件を満たしていない時は、探知しない
            if (!pl.IsInvincible() && !pl.IsInvisible())
            {
            	// Detection needs the player inside the move area, and continuous collision is on
            	// only while that holds. An invincible or invisible player leaves the collision
            	// mode unchanged.
            	if (m_MoveArea[0].x <= pl.GetTransform().position.x && pl.GetTransform().position.x <= m_MoveArea[1].x &&
            	    m_MoveArea[0].z <= pl.GetTransform().position.z && pl.GetTransform().position.z <= m_MoveArea[1].z )
            	{
		            // distEP becomes a unit vector for the angle test and the ray.
		            distEP /= distance;
            	
		            theta = MathFunc.AngleDegFast(ref enemyForward, ref distEP);
		            // The player is seen only when within 30 units and within 60 degrees of
		            // forward, and when the first thing the ray hits is tagged Player, so walls
		            // block sight.
		            if (distance <= m_EyeDist && theta <= m_EyeWide * 1.0f)
		            {
		                RaycastHit rh;
		                if (Physics.Raycast(m_ThisTransform.position, distEP, out rh, m_EyeDist))
		                {
		                    if(rh.collider.gameObject.CompareTag("Player"))
		                    {
		                        bAware = true;
		                    }
		                }
		            }
		            if (m_CollisionDetectionMode != CollisionDetectionMode.Continuous)
		            {
		                m_ThisRB.collisionDetectionMode = CollisionDetectionMode.Continuous;
		                m_CollisionDetectionMode = CollisionDetectionMode.Continuous;
		            }
            	}
            	else
            	{
		            if (m_CollisionDetectionMode != CollisionDetectionMode.Discrete)
		            {
		                m_ThisRB.collisionDetectionMode = CollisionDetectionMode.Discrete;
		                m_CollisionDetectionMode = CollisionDetectionMode.Discrete;
		            }
            	}
            }

            Vector3 pos = m_ThisTransform.position;

			//プレイヤーを見つけると追跡
			//以外はうろうろする
            m_bAware = bAware;
            
            // Awareness is recomputed every frame with no memory. Losing sight sends the symbol
            // straight back to wandering at the slower speeds.
            float angSpd	= m_AwareAngleSpd;
            float speed		= m_AwareSpeed;
            if (!m_bAware)
            {
                m_TimeToWanderTgt -= Frame.deltaSec;
                
                distEP = m_NextTarget - m_ThisTransform.position;
                distEP.y = 0.0f;
                distance = MathFunc.Magnitude(ref distEP);
                
                // A new target is chosen on arrival within 0.2 units, the value of
                // m_AwareAngleSpd, or when the wander timer runs out.
                if (distance < m_AwareAngleSpd || m_TimeToWanderTgt < 0.0f)
                {
                    MakeNextTarget();
                    distEP = m_NextTarget - m_ThisTransform.position;
                    distEP.y = 0.0f;
                    distance = MathFunc.Magnitude(ref distEP);
                }
                
                distEP /= distance;
                theta = MathFunc.AngleDegFast(ref enemyForward, ref distEP);
                
                angSpd	= m_WanderAngleSpd;
                speed	= m_WanderSpeed;
            }
            
            // The sign of the dot product with the right axis picks the turning direction: a
            // positive value means the target is to the right, so the yaw grows.
            float sgn	= MathFunc.Dot(ref enemyRight, ref distEP);
            float angle	= (sgn > 0.0f ? theta : -theta) * angSpd;
            m_ThisTransform.eulerAngles += Vector3.up * angle;
            
            // The step always follows the freshly turned forward, so the symbol curves toward its
            // target rather than moving straight at it.
            pos += (m_ThisTransform.forward * Frame.delta * speed);
            
            //移動制限
            if (pos.x < m_MoveArea[0].x) pos.x = m_MoveArea[0].x;
            // The step is clamped to the area on x and z only.
            if (pos.z < m_MoveArea[0].z) pos.z = m_MoveArea[0].z;
            if (pos.x > m_MoveArea[1].x) pos.x = m_MoveArea[1].x;
            if (pos.z > m_MoveArea[1].z) pos.z = m_MoveArea[1].z;
            
            //移動経路上でプレイヤーとの当たりを判定する
            Vector3 prevPos = m_ThisTransform.position;
            Vector3 nextPos = pos;
            Vector3 moveVec = nextPos - prevPos;
            moveVec.y = 0.0f;
			// The player sweep is done only when the symbol actually moves.
			float moveVecMag = MathFunc.Magnitude(ref moveVec);
			
			bool colliding = false;
			//プレイヤーの無敵時間はエンカウントしない
			if (moveVecMag > 0.0f && pl.IsEncountable() ||
				(moveVecMag > 0.0f && pl.IsEncountableInEvent() && gs.IsPaused( GameSystem.ePause.ePlayer)) //ゾーンイベント中でプレイヤーがポーズしている場合
				) 
			{
				moveVec /= moveVecMag;
                RaycastHit hit;
				// The first cast sweeps from the old position to the new one and stops the symbol
				// at the hit. The second sweeps back from the new position, so a player the first
				// cast does not report still stops the symbol, placed hit.distance back from the
				// destination.
				if (Physics.CapsuleCast(prevPos, nextPos, m_Radius, moveVec, out hit, moveVecMag,
										GameLayer.GetMask(GameLayer.eLayerID.eLayer_Player)))
				{
					pos = prevPos + moveVec * hit.distance;
					colliding = true;
				}
				else if (Physics.CapsuleCast(nextPos, prevPos, m_Radius,-moveVec, out hit, moveVecMag,
										GameLayer.GetMask(GameLayer.eLayerID.eLayer_Player)))
				{
					pos = nextPos - moveVec * hit.distance;
					colliding = true;
				}
			}
			
			m_ThisTransform.position = pos;
			
			if(colliding)
			{
				gs.StartBattle(this);
			}
        }
        
        // Fading runs while the symbol is alive, and after Extinct until the flag is cleared. In
        // field mode, alpha moves toward 0 or 1 by m_InOutSpd times Frame.delta; elsewhere it
        // copies the field colour's alpha.
        if (m_bAlive || m_bThisTimeExtinct)
        {
            bool bAppear	= m_bAppear;
            float alpha	= m_Alpha;
            if(GameSystem.Instance.IsFieldMode())
            {
            	if (!bAppear)
            	{
	            	m_Alpha = Mathf.Max(m_Alpha - m_InOutSpd * Frame.delta, 0.0f);
            	}
            	else
            	{
	            	m_Alpha = Mathf.Min(m_Alpha + m_InOutSpd * Frame.delta, 1.0f);
            	}
    	    }
    	    else
    	    {
    	    	m_Alpha = gs.GetField().GetFieldColor().a;
    	    }
    	    
            // Renderers are switched only when alpha crosses zero, compared with its value before
            // this frame's step.
            if (m_Alpha == 0.0f && alpha > 0.0f)
            {
            	Helper.EnableRender( m_mrAura, false);
            	Helper.EnableRender( m_mrCore, false);
            }
            else if (m_Alpha > 0.0f && alpha == 0.0f)
            {
 				Helper.EnableRender(m_mrAura, true);
           		Helper.EnableRender(m_mrCore, true);
            }
        }
        
        // LookAt aims the aura's forward at the camera, and the 90 degree turn about its right
        // axis then brings its local up onto that direction.
        m_AuraTransform.LookAt(gs.GetFieldCamera().GetTransform().position);
        m_AuraTransform.Rotate(Vector3.right*90.0f);
        
        //オーラ点滅動作
        m_Emissive = Mathf.Repeat(m_Emissive + m_EmissiveCycle, 3.1415927f);
        // m_Emissive wraps within 0 to pi, so the sine stays within 0 to 1 and cl pulses between
        // 0.5 and 1.0.
        float cl = Mathf.Min(Mathf.Sin(m_Emissive) * 0.5f, 1.0f) + 0.5f;
        
        // Colour starts white, and boss-type symbols keep it. Quest symbols scale blue to a
        // quarter of cl, and an aware symbol scales green and blue that way. A symbol whose enemy
        // is a boss takes red 0 with green and blue near cl, and any other symbol scales red and
        // green to a quarter of cl.
        Color col = Color.white;
        //ボスタイプの場合
        if(IsBossType())
        {
        }else if ( IsQuestType() )
        {
            col.b = cl * 0.25f;
        } else if (m_bAware)
        {
            col.g = cl * 0.25f;
            col.b = cl * 0.25f;
        }

        else if (GameEnemyInfo.IsBoss(m_CurrentInfo.m_EneDesc.m_EneID))
        {
            col.r = cl * 0.00f;
            col.g = cl * 0.94f;
            col.b = cl * 1.00f;
        }
        else
        {
            col.r = cl * 0.25f;
            col.g = cl * 0.25f;
        }

        // Alpha comes only from the fade, so the pulse never changes transparency.
        col.a = m_Alpha;
        
        //=============================================================
        //オーラ風キャラを発光させ点滅させる
        //=============================================================
        m_mrAura.material.SetColor("_Color",col);
        m_mrCore.material.SetColor("_Color",col);
        
        //=============================================================
        //キャラにブレ感を付加する
        //=============================================================
        m_CoreTransform.Rotate(Vector3.up * 2.0f + Vector3.right * 2.0f);
        // The core bobs along the symbol's up axis around the symbol's own position. Its offset is
        // the cosine of twice the pulse phase times 0.05, the value of m_WanderSpeed.
        m_CoreTransform.position = 
            m_ThisTransform.TransformPoint(
                Vector3.up * Mathf.Cos(m_Emissive*2.0f) * m_WanderSpeed);
    }
    
    //***********************************************************
    //函数
    //***********************************************************
    
    
    //次の目的地を設定する
    void MakeNextTarget()
    {
        //方向優先ランダム
        Vector3 targetCenter = (m_MoveArea[0] + m_MoveArea[1]) * 0.5f;
        // The target lies along the direction to the area centre, scaled per axis by a random
        // factor and the area width, then clamped into the area. For example, in an area from x 0
        // to 20, at x 5 with the direction along +x and a factor of 0.5, the target x is 5 + 0.5 ×
        // 20 = 15.
        Vector3 distEC = targetCenter - m_ThisTransform.position;
        
        distEC = MathFunc.Normalize(ref distEC);
        
        float mag = MathFunc.SqMagnitude(ref distEC);
        // At the centre the direction cannot be normalized, so the symbol's forward is used
        // instead.
        if (mag <= 0.0001f || float.IsNaN(mag))
        {
            distEC = m_ThisTransform.forward;
        }
        
        m_NextTarget.x = m_ThisTransform.position.x + distEC.x * Helper.GetFRandom() * Mathf.Abs(m_MoveArea[0].x - m_MoveArea[1].x);
        m_NextTarget.z = m_ThisTransform.position.z + distEC.z * Helper.GetFRandom() * Mathf.Abs(m_MoveArea[0].z - m_MoveArea[1].z);
        
        //移動制限
        if (m_NextTarget.x < m_MoveArea[0].x) m_NextTarget.x = m_MoveArea[0].x;
        if (m_NextTarget.z < m_MoveArea[0].z) m_NextTarget.z = m_MoveArea[0].z;
        if (m_NextTarget.x > m_MoveArea[1].x) m_NextTarget.x = m_MoveArea[1].x;
        if (m_NextTarget.z > m_MoveArea[1].z) m_NextTarget.z = m_MoveArea[1].z;
		
		// 生存時間はとりあえず10秒で決め打ち
        m_TimeToWanderTgt = 10.0f;
      }

    //***********************************************************
    //メンバ関数
    //***********************************************************
    
    //ノーマルタイプ？？
    public bool IsNormalType()		{ return m_Type == eType.eNormal; 	}
    public bool IsBossType()		{ return m_Type == eType.eBoss; 	}
    public bool IsQuestType()		{ return m_Type == eType.eQuest; 	}
    //見えるかな？
    public bool IsVisible()			{ return m_Alpha > 0.0f; }
    //生きているかな？
    public bool IsAlive()			{ return m_bAlive; 	}
    //発見しているかな？
    public bool IsAware()			{ return m_bAware; 	}
    //絶滅したかな？
    public bool IsExtinct()			{ return !IsAlive() && !IsVisible();	}
    //探索タイプのボスをやっつけたら
    public void BeatedQuestEnemy()
    {
        // Sets the permanent flag slot that Start checks, so this quest symbol is removed on later
        // loads.
        LabyrinthData labData = UserData.Instance.GetLabyrinthData();
        labData.FlagOn( m_RegistFOWithPermFlagIdx);
    }
    //プレイヤーとの向きの差から気付き度を計算する
    public float CalcAwareness()
    {
        Vector3 playerForward	= GameSystem.Instance.GetPlayer().GetTransform().forward;
        Vector3 enemyForward	= GetTransform().forward;
        playerForward.y			= 0.0f;
        enemyForward.y			= 0.0f;
        // Only the horizontal facings are compared. Up to 60 degrees apart gives 0; beyond that
        // the result is the excess over 120, capped at 1. For example, a difference of 120 degrees
        // gives (120 - 60) / 120 = 0.5.
        float angle = MathFunc.AngleDeg(ref playerForward, ref enemyForward);
        if (angle <= m_EyeWide)
        {
            return 0.0f;
        }
        angle -= m_EyeWide;
        return Mathf.Min(angle / 120.0f, 1.0f);
    }
    //絶滅させる
    public void Extinct()
    {
        // Hides through Disappear and sets m_bThisTimeExtinct, so Update keeps fading the symbol
        // out even though it is no longer alive.
        Disappear();
        EffectManager.Instance.ActivateEnemyExpolosion(this);
        m_bAlive = false;
        m_bThisTimeExtinct = true;
    }
    //復活させる
    public void Revive()
    {
        m_bAlive		= true;
        // Reactivates the game object that Done deactivates. Appear only takes effect once
        // m_bAlive is true, so it must come after that assignment.
        m_ThisGO.active		= true;
        Appear();
        m_CurrentInfo.m_EneDesc.Make();
    }
    //出現
    public void Appear()
    {
        // Appear does nothing for a dead symbol.
        if (!m_bAppear)
        {
            if(m_bAlive)
                m_bAppear = true;
        }
    }
    //たいさーん
    public void Disappear()
    {
        if (m_bAppear)
        {
            m_bAppear = false;
        }
    }
    //変形、判定
    public Transform GetTransform() { return m_ThisTransform; }
    //敵情報
    public GameEnemyInfo.EnemyDescriptor GetEnemyDesc()    { return m_CurrentInfo.m_EneDesc; }
    //クエストID
    public GameQuest.eID GetQuestID()
    {
        return m_CurrentInfo.m_GameQuestID;
    }
    //***********************************************************
    //衝突検知
    //***********************************************************
    void OnTriggerEnter(Collider col)
    {
        // A second way into battle besides the capsule sweep in Update: a live symbol whose
        // trigger touches the player's game object starts a battle if the player is encountable.
        if (!IsAlive()) return;
        
        GameSystem	gs = GameSystem.Instance;
        PlayerAct pl = gs.GetPlayer();
        
        //衝突対象がプレイヤーなら
        if (col.gameObject.Equals(pl.GetGameObject()))
        {
            //無敵じゃないときに戦闘ジャーンプ
        	if (pl.IsEncountable())
	            gs.StartBattle(this);
        }
    }

    //***********************************************************
    //無効化
    //***********************************************************
    
    public void Done()
    {
        // Removes the symbol at once with no fade: renderers off and the game object deactivated.
        // LoadToObject, Start and the quest checks all rely on this.
        m_bAlive = false;        
        m_bAppear = false;
        m_ThisGO.active = false;
        Helper.EnableRender( m_mrAura, false);
        Helper.EnableRender( m_mrCore, false);
    }
    
	//復活できるかチェックする
    public bool CheckRevive(){
        //エリア外配置タイプ以外は除外
        if ( m_PopType != ePopType.eOutOfArea ){
            return false;
        }
        //ノーマルタイプではない場合
        if ( !IsNormalType() ){
        	return false;
        }
        //「生存中」である場合
        if ( IsAlive() ){
        	return false;
        }
        //プレイヤーとの距離が復活距離未満の場合抜ける。
        Vector3	enemyForward	= m_ThisTransform.forward;
        Vector3	enemyRight		= m_ThisTransform.right;
        GameSystem	gs				= GameSystem.Instance;
        PlayerAct	pl				= gs.GetPlayer();
        // Revival needs a dead normal symbol of pop type eOutOfArea whose horizontal distance to
        // the player is at least 40. A distance of 39.9 returns false, while 40 returns true.
        Vector3 distEP				= pl.GetTransform().position - m_ThisTransform.position;
        distEP.y					= 0.0f;
        float       distance		= MathFunc.Magnitude(ref distEP);
        if ( distance < m_ReviveDist ){
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns the fixed field height that Awake snaps every symbol to.
    /// </summary>
    public static float GetPosY()       { return m_PosY; }
};
