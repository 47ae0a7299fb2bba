/*
 * Draws a full-screen fog sprite and fades its alpha toward a target each frame. Start sets the
 * base depth from the field ID and registers the component with GameSystem. Update picks a target
 * from the phase, the player's blind level and whether a difficulty-specific item is held.
 * FogDepth records that target and a fade direction, and the second switch in Update steps toward
 * it.
 */
using UnityEngine;

public class UIFog : MonoBehaviour {

	enum ePhase{
		eField,		//探索中
		eBattle,	//戦闘中
		eMenu,		//メニュー中
	}

	enum eFade{
		eIn,
		eWait,
		eOut,
	}

	ePhase	m_Phase;
	eFade	m_Fade;

	public Sprite	m_FogSprite;	//霧用のスプライト
	/// <summary>
	/// 0 below field ID 3, otherwise between 0.2 and 0.4.
	/// </summary>
	float	m_BaseAlpha;		// 霧の深さ
	float	m_TargetAlpha;		// 目標値

	// 部品
	SpriteManager	spriteManager;

	GameItem.eID	m_UnfogItem;

	/// <summary>
	/// Alpha change per unit of Frame.delta; at a delta of 1, fading from 0 to 0.4 takes 8 updates.
	/// </summary>
	float	m_DefSpeed = 0.05f;

	//暗闇値の記録用
	int	m_BlindLv;

	public float debug_coeff = 1.0f;

	void OnDestroy(){
		GameSystem.Instance.SetFog( null );
	}

	// Use this for initialization
	void Start () {
		GameLabyrinthInfo.eDifficulty	diff = GameSystem.Instance.GetDifficulty();
		ItemData	it = UserData.Instance.GetItemData();
	
		// A fixed item ID offset by the difficulty's ordinal, so each difficulty has its own unfog
		// item.
		m_UnfogItem = (GameItem.eID)(700079 + (int)diff);
		Debug.Log( m_UnfogItem );

		spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		//素材のサイズを記録
		m_FogSprite = spriteManager.AddSpriteBB( gameObject, GameScreen.Width+2, GameScreen.Height , 388, 469, 120, 40 );
		m_FogSprite.clientTransform.position = Vector3.zero;
		m_FogSprite.Transform();
		spriteManager.MoveToBack( m_FogSprite );
		//霧の表示はフェードで入ってくる
		m_FogSprite.alpha = 0f;

		//霧の濃さの変化
		GameFieldInfo.eFieldID	id = GameSystem.Instance.GetFieldID();
		// Each field from 3 up adds 1/21 to coeff, clamped to 0..1, so ID 3 gives 0.2, ID 13 about
		// 0.295, and ID 24 or higher 0.4.
		if( 3 <= (int)id ){
			//最終階層で1.0になるよう、0.2～0.4の間で変化
			float	coeff = ((int)id - 3) / 21f;
			if( coeff < 0.0f ){
				coeff = 0.0f;
			}
			if( 1.0f < coeff ){
				coeff = 1.0f;
			}
			m_BaseAlpha = coeff * 0.2f + 0.2f;
		}else{
			m_BaseAlpha = 0f;
		}
		FogDepth( m_BaseAlpha );

		//霧データの登録
		GameSystem.Instance.SetFog( this );
		m_BlindLv = 0;
	}
	
	// Update is called once per frame
	void Update () {
		GameSystem		gs = GameSystem.Instance;
		if (gs.IsPaused(GameSystem.ePause.eUI))
		{
			//UIポーズチェック
			return ;
		}

		UserData	ud = UserData.Instance;
		PlayerData	pd = ud.GetPlayerData();
		ItemData	it = UserData.Instance.GetItemData();

		switch( m_Phase ){
		case ePhase.eField:	//探索中
			//暗闇状態
			if( pd.IsDiseased( PlayerData.eDisease.eBlind ) ){
				// Acts only when the level changes, so a steady level does not restart the fade
				// every frame.
				if( m_BlindLv != ud.GetPlayerData().GetDiseaseLv( PlayerData.eDisease.eBlind ) ){
					//霧状でしかない場合は、表示状態に戻してからセット
					FogShow();
					m_BlindLv = ud.GetPlayerData().GetDiseaseLv( PlayerData.eDisease.eBlind );
					m_FogSprite.SetColor( new Color(0f, 0f, 0f) );
					m_FogSprite.lowerLeftUV = spriteManager.PixelCoordToUVCoord( new Vector2( 388, 429 ) );
					FogDepth( CalcBlindFogDepth() );
				}
			//暗闇状態からの回復
			}else{
				//アイテム所持チェック
				if( it.CheckItem(m_UnfogItem) ){
					//所持しているなら霧を消す
					FogDepth( 0f );
				}else{
					if( 0 < m_BlindLv ||
						m_FogSprite.alpha <= 0 ){
						m_FogSprite.SetColor( new Color(1f, 1f, 1f) );
						m_FogSprite.lowerLeftUV = spriteManager.PixelCoordToUVCoord( new Vector2( 388, 469 ) );
						FogDepth( m_BaseAlpha );
					}
				}
				m_BlindLv = 0;
			}
			//探索中のポーズ(マップオープン)
			if( gs.GetMode() == GameSystem.eMode.eMode_MenuOpen ){
				// The eMenu branch brings the fog back with FogShow once the mode changes again.
				FogDepth( 0f );
				m_Phase = ePhase.eMenu;
			}
		break;
		case ePhase.eBattle:	//戦闘中
			//暗闇状態
			if( pd.IsDiseased( PlayerData.eDisease.eBlind ) ){
				if( m_BlindLv != ud.GetPlayerData().GetDiseaseLv( PlayerData.eDisease.eBlind ) ){
					//霧状でしかない場合は、表示状態に戻してからセット
					FogShow();
					m_BlindLv = ud.GetPlayerData().GetDiseaseLv( PlayerData.eDisease.eBlind );
					m_FogSprite.SetColor( new Color(0f, 0f, 0f) );
					m_FogSprite.lowerLeftUV = spriteManager.PixelCoordToUVCoord( new Vector2( 388, 429 ) );
					FogDepth( CalcBlindFogDepth() );
				}
			//暗闇状態からの回復
			}else{
				//アイテム所持チェック
				if( it.CheckItem(m_UnfogItem) ){
					//所持しているなら霧を消す
					FogDepth( 0f );
				}else{
					if( 0 < m_BlindLv ||
						m_FogSprite.alpha <= 0 ){
						m_FogSprite.SetColor( new Color(1f, 1f, 1f) );
						m_FogSprite.lowerLeftUV = spriteManager.PixelCoordToUVCoord( new Vector2( 388, 469 ) );
						FogDepth( m_BaseAlpha );
					}
				}
				m_BlindLv = 0;
			}
		break;
		case ePhase.eMenu:
			//探索中のポーズ(マップオープン)
			if( gs.GetMode() != GameSystem.eMode.eMode_MenuOpen ){
				FogShow();
				m_Phase = ePhase.eField;
			}
		break;
		}
	
		// Clamps at the target and rests in eWait, which hides the sprite only if alpha settled at
		// exactly 0.
		switch( m_Fade ){
		case eFade.eOut:
			m_FogSprite.alpha -= Frame.delta * m_DefSpeed;
			if( m_FogSprite.alpha <= m_TargetAlpha ){
				m_FogSprite.alpha = m_TargetAlpha;
				m_Fade = eFade.eWait;
			}
		break;
		case eFade.eWait:
			if( !m_FogSprite.hidden &&
				m_FogSprite.alpha == 0f ){
				m_FogSprite.hidden = true;
			}
		break;
		case eFade.eIn:
			m_FogSprite.alpha += Frame.delta * m_DefSpeed;
			if( m_TargetAlpha <= m_FogSprite.alpha ){
				m_FogSprite.alpha = m_TargetAlpha;
				m_Fade = eFade.eWait;
			}
		break;
		}
	}

	/// <summary>
	/// Level 0 gives 0, level 1 gives 0.5, any other value gives 1.
	/// </summary>
	float CalcBlindFogDepth()
	{
		//暗闇度の計算
		switch( m_BlindLv ){
		case 0:
			return 0f;
		case 1:
			return 0.5f;
		default:
			break;
		}

		return 1f;
	}

	/// <summary>
	/// Only records target and direction; a target equal to the current alpha picks eOut, which the
	/// next Update clamps into eWait.
	/// </summary>
	public void FogDepth( float alp ){
		m_TargetAlpha = alp;
		if( m_TargetAlpha <= m_FogSprite.alpha ){
			m_Fade = eFade.eOut;
		}else if( m_FogSprite.alpha <= m_TargetAlpha ){
			m_Fade = eFade.eIn;
		}else{
			m_Fade = eFade.eWait;
		}
	}

	/// <summary>
	/// When not blind the sprite is hidden at once, without a fade.
	/// </summary>
	public void Hide(){
		m_Phase = ePhase.eBattle;
		//暗闇時は霧表示継続
		if( m_BlindLv <= 0 ){
			m_FogSprite.hidden = true;
		}
	}

	public void Show(){
		m_Phase = ePhase.eField;
		FogShow();
	}

	/// <summary>
	/// Resets position, draw order and alpha to 0, then fades in to the blind depth or m_BaseAlpha.
	/// </summary>
	public void FogShow(){
		m_FogSprite.hidden = false;
		spriteManager.MoveToBack( m_FogSprite );
		//フェードインさせるのでアルファは0
		m_FogSprite.clientTransform.position = Vector3.zero;
		m_FogSprite.Transform();
		m_FogSprite.alpha = 0;
		if( 0 < m_BlindLv ){
			FogDepth( CalcBlindFogDepth() );
		}else{
			FogDepth( m_BaseAlpha );
		}
	}
}
