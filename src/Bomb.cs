/*
 * A full-view bomb effect in battle. Activate picks a bomb slot and reads its level and duration
 * from BombData. Each LateUpdate, while frames remain, the enemy lives and the mine has enough HP,
 * it lights child meshes through gather, fade-in and looping explosion phases, places the effect
 * in front of the battle camera, and at each whole frame step damages the enemy and, for the mine
 * slot, costs player HP. Once every child has faded, it deactivates and makes the enemy flinch.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

	/// <summary>
	/// Indexed by bomb level; each entry is multiplied by the child's alpha ratio before use.
	/// </summary>
	public Color[] m_ColorTbl = new Color[]{
		new Color ( 1.0F, 1.0897436F, 1.0F, 1.0F ),
		new Color ( 1.0F, 0.63247865F, ( 227.0F / 255.0F ), 1.0F ),
		new Color ( 1.0F, 1.0F, ( 107.0F / 255.0F ), 1.0F )
	};

	/// <summary>
	/// Fractional counter advanced by Frame.delta; crossing an integer triggers one damage tick.
	/// </summary>
	private float m_Frame = 0;

	private Transform m_ThisTransform = null;
	
	private MeshRenderer[] m_mrArray;
	
	private float	m_TouchSize = 0;
	
	private float[] m_AlphaArray;
	private int		m_ArrayNum;

	/// <summary>
	/// Value a lit child starts from; it decays by Frame.delta, is also the divisor for color, and
	/// sets the mine HP requirement.
	/// </summary>
	private int	m_Life = 3;
	private int	m_ActiveBombLevel = 0;
	private int	m_ActiveBombTime = 0;

	private BombData.eBombSlot m_ActiveBombSlot = BombData.eBombSlot.eInvalid;
	
	private SndPlayer	m_SEBom;
	private SndPlayer	m_SEBoming;

	private BombData m_BombData = null;

	void Awake ()
	{
		GameSystem gameSystem = GameSystem.InstanceAtAwake;
		gameSystem.SetBomb( this );
	}

	void OnDestroy()
	{
		GameSystem.Instance.SetBomb(null);
	}

	// Use this for initialization
	void Start () {
		m_mrArray = GetComponentsInChildren<MeshRenderer>();

		m_ThisTransform = transform;
		m_Frame = 0.0F;

		m_ArrayNum = m_mrArray.Length;
		m_AlphaArray = new float[m_ArrayNum];
		
		m_TouchSize = Screen.width * 0.05F;

		m_ActiveBombSlot = BombData.eBombSlot.eInvalid;
		m_BombData = UserData.Instance.GetBombData();


		SndPlayer[] s = GetComponentsInChildren<SndPlayer>( );
		// A child sound whose name contains "SE_boming" becomes the explosion sound; any other
		// becomes the start sound, the last one found winning.
		foreach( SndPlayer _o in s )
		{
			if(_o.ToString().Contains("SE_boming"))
			{
				m_SEBoming = _o;
			}
			else
			{
				m_SEBom = _o;
			}
		}
		Helper.SetRenderOrder( m_mrArray, 1015 );
		Helper.EnableRender( m_mrArray, false );
	}
	
	void LateUpdate () {

		GameSystem gameSystem = GameSystem.Instance;

		if ( IsActivate() == false )
		{
			// Both sounds are stopped on every inactive frame.
			m_SEBom.ReqStop();
			m_SEBoming.ReqStop();
			return;
		}

		/** カウンタループ */
		int exeCount = 0;
		int preFrame = (int)m_Frame;
		float scaleRate = 1.0F;

		// ボム爆発中
		if ( m_Frame < m_ActiveBombTime && 
		     gameSystem.GetMode() == GameSystem.eMode.eMode_Battle &&
		     IsAbleToDropBomb( m_ActiveBombSlot ) == true )
		{
			// 中心部が収集
			if ( preFrame < m_BombData.GetStartAnim() )
			{
				// Before GetStartAnim: for GetGatherAnim frames child 0 is fully lit while the
				// scale shrinks from 3 to 0, then child 1 fades in over GetExplodAnim.
				if( preFrame < m_BombData.GetGatherAnim() )
				{
					m_AlphaArray[0] = 1.0F;
					scaleRate = Mathf.Lerp( 3.0F, 0.0F, m_Frame / (float)m_BombData.GetGatherAnim());
				}
				else
				{
					m_AlphaArray[0] = 0.0F;
					m_AlphaArray[1] = Mathf.Lerp( 0.0F, 1.0F, (m_Frame - (float)m_BombData.GetGatherAnim()) / (float)m_BombData.GetExplodAnim() );
				}
			}
			// 爆発
			else
			{
				m_SEBoming.ReqPlay();
				bool isLoop = ( preFrame >= m_BombData.GetStartAnim() + m_BombData.GetLoopAnim() );
				// After the start, the child index is the frame offset; past start plus loop
				// length it wraps into 2.. Example: start 10, loop 4 gives index 3 at frame 13, 2
				// at frame 14 and 5 at frame 17.
				int index = ( isLoop )? ( preFrame - m_BombData.GetStartAnim() ) % m_BombData.GetLoopAnim() + 2 : preFrame - m_BombData.GetStartAnim();
				m_AlphaArray[index] = m_Life - (m_Frame - preFrame);
			}
		}
		
		Color col = Color.white;
		for (int i = 0; i < m_ArrayNum; i++)
		{
			if (m_AlphaArray[i] > 0.0F)
			{
				// A child at m_Life gives full color; it fades as the value decays.
				float alp = m_AlphaArray[i] / (float)(m_Life);

				m_mrArray[i].enabled = true;
				col.r = alp * m_ColorTbl[ m_ActiveBombLevel ].r;
				col.g = alp * m_ColorTbl[ m_ActiveBombLevel ].g;
				col.b = alp * m_ColorTbl[ m_ActiveBombLevel ].b;
				Helper.SetRenderColor( m_mrArray[i], col );
				m_AlphaArray[i] -= Frame.delta;
				exeCount++;
			}
			else
			{
				m_mrArray[i].enabled = false;
			}
		}
		
		// Ending also happens after the active condition fails and the lit children decay.
		if (exeCount <= 0)
		{
			Deactivate();
			gameSystem.GetBattleEnemy().Flinch( true );
		}
		else
		{
			BattleCamera battleCamera = gameSystem.GetBattleCamera();
			Transform cameraTransform = battleCamera.GetTransform();
			Camera cam = battleCamera.GetCamera();
			
			Vector3 pos;
			Vector3 scale = Vector3.forward;
			Helper.CalculateWorldPosOfScreen( out pos, out scale.x, out scale.y, cam,
			                                 cameraTransform, (cam.nearClipPlane + 1.0F) );
			// The gather phase shrinks the screen-sized quad toward its center.
			scale.x *= scaleRate;
			scale.y *= scaleRate;

			Vector3 rotate = Vector3.zero;
			rotate = cameraTransform.eulerAngles;
			m_ThisTransform.eulerAngles = rotate;
			m_ThisTransform.position = pos;
			m_ThisTransform.localScale = scale;

			m_Frame += Frame.delta;

			int afterFrame = (int)m_Frame;
			// Damage is dealt once per change of the integer frame, even if one large delta skips
			// several integers.
			if ( afterFrame != preFrame )
			{
				int tmp;
				// Damage is the level's share of the player's max HP times the level's attack
				// coefficient.
				gameSystem.GetBattleEnemy().ForceDamage( out tmp,(int)( GetNeedHp( m_ActiveBombLevel ) * GetAttackCoeff() ) );
				if( gameSystem.GetBattleEnemy().IsFlinching() == false )
				{
					gameSystem.GetBattleEnemy().Flinch( false );
				}
				if( m_ActiveBombSlot == BombData.eBombSlot.eMine )
				{
					// The mine slot costs the player that same HP amount on each tick.
					gameSystem.GetPlayer().SetHp( gameSystem.GetPlayer().GetHp() - (int)GetNeedHp( m_ActiveBombLevel ) );
				}
			}
		}
	}
	
	//==========================================
	// アクセスファンクション
	//==========================================
	
	public BombData.BombSlot GetActivateBomb()
	{
		return m_BombData.GetBombArray( m_ActiveBombSlot );
	}
	
	public void Activate( BombData.eBombSlot slotID )
	{
		m_ActiveBombSlot = slotID;
		m_ActiveBombLevel = m_BombData.GetLevel( slotID );
		m_ActiveBombTime = m_BombData.GetTime( slotID );
		
		m_Frame = 0.0F;

		m_SEBom.ReqPlay( );
		
		// 魔法爆弾
		if( slotID != BombData.eBombSlot.eMine )
		{
			PlayerData playerData = UserData.Instance.GetPlayerData( );
			// Non-mine slots heal 12% of the real max HP on activation: 1000 max HP gives +120.
			playerData.SetHp( (int)(playerData.GetHp() + playerData.GetRealHpMax() * 0.12f) );
		}
	}
	
	public void Deactivate()
	{
		m_ActiveBombSlot = BombData.eBombSlot.eInvalid;
	}

	public bool IsActivate()
	{
		return ( m_ActiveBombSlot != BombData.eBombSlot.eInvalid);
	}

	public bool IsAbleToDropBomb( BombData.eBombSlot slotID)
	{
		GameSystem gameSystem = GameSystem.Instance;
		if ( gameSystem.GetBattleEnemy().IsDead() == true )
		{
			return false;
		}

		if ( slotID == BombData.eBombSlot.eMine )
		{
			PlayerAct player = gameSystem.GetPlayer();
			// The mine needs HP for m_Life * 2 ticks, i.e. six times the per-tick cost.
			if( player.GetHp() < (int)(GetNeedHp( m_BombData.GetLevel( slotID ) ) * ( m_Life * 2 )) )
			{
				return false;
			}
		}

		return true;
	}

	private float GetNeedHp( int level )
	{
		return GameSystem.Instance.GetPlayer().GetHpMax() * m_BombData.GetNeedHp( level );
	}
	
	private float GetAttackCoeff()
	{
		return m_BombData.GetAttackCoeff( m_ActiveBombLevel );
	}
}
