/*
 * Player's guard shield, steered by touch. Two or more touches boot it, the rightmost touch drags
 * its screen position between 10% and 90% of the screen width, and releasing lets it slide back
 * left and halt. Update advances the screen position in battle modes; LateUpdate then turns it
 * into a world position in front of the battle camera and moves the DamagePlate along the same
 * span. GetGuardPercent and GetGuardArea turn the screen position into a fraction and a damage
 * area, and Break adds a brief random jitter.
 */
using UnityEngine;



public class ShieldPlate : MonoBehaviour {

	//-------------------
	//-- 定数.
	//-------------------
	private Vector2 m_ScrStartPos = new Vector2();
	private Vector2 m_ScrEndPos = new Vector2();
	private float	m_ScrCurrentPosition;
	private Vector2 m_OldScrPos = new Vector2();

	private float	m_BreakFrame;
	private float	m_BreakStrength;

	/// <summary>
	/// The touch radius is an eighth of the screen width, measured around the shield's current
	/// screen position.
	/// </summary>
	private float m_TouchRadius = Screen.width / 8f;
	
	//-------------------
	//-- 変数.
	//-------------------
	private BoxCollider m_BoxCollider;
	private Vector3 m_StartPos = new Vector3();
	private Vector3 m_EndPos = new Vector3();
	private float m_MoveSpd;
	private bool m_bTouched;
	private Renderer m_Renderer;
	private bool m_bGuarding;
	private bool m_Usable;
	private Transform m_ThisTransform;
	private Animation m_ThisAnimation;
	private float m_CamOffs = 0.5f;

	private UIBattleMode m_UIBattleMode;
	private Sprite m_GuardIconSprite;
	

	//==========================
	// ﾒﾝﾊﾞ関数.
	//==========================
	private void Awake()
	{
		GameSystem.InstanceAtAwake.SetShieldPlate( this );
	}

	private void OnDestroy()
	{
		GameSystem.Instance.SetShieldPlate( null );
	}

	private void Start()
	{
		GameObject handObject = null;
		PlayerData playerData = UserData.Instance.GetPlayerData();
		// Enumerates the direct children of the first Transform found, which is this object's own;
		// the hand model that does not match the player's character is destroyed.
		foreach ( Transform child in GetComponentInChildren< Transform >() ){
			if ( playerData.IsMale() ){
				if ( child.gameObject.name.Equals( "heroine_hand" ) ){
					handObject = child.gameObject;
					break;
				}
			} else {
				if ( child.gameObject.name.Equals( "hero_hand" ) ){
					handObject = child.gameObject;
					break;
				}
			}
		}
		if ( handObject != null ){
			DestroyImmediate( handObject );
		}

		m_BoxCollider = GetComponent< BoxCollider >();
		m_Renderer = GetComponentInChildren< Renderer >();
		m_ThisTransform = transform;
		m_ThisAnimation = GetComponentInChildren< Animation >();
		m_ThisAnimation.wrapMode = WrapMode.Once;
		m_ThisAnimation.Stop();

		// The screen track runs from 10% to 90% of the width at mid-height; on a screen 1000 px
		// wide it runs from 100 to 900.
		m_ScrStartPos.x = Screen.width / 10f;
		m_ScrStartPos.y = Screen.height / 2f;
		m_ScrEndPos.x = Screen.width - ( Screen.width / 10f );
		m_ScrEndPos.y = Screen.height / 2f;
		m_ScrCurrentPosition = m_ScrStartPos.x;

		m_Renderer.enabled = false;

		m_bTouched = false;

		m_UIBattleMode = GameSystem.Instance.GetUIBattleMode();
		m_UIBattleMode.SetPosition( m_ScrStartPos.x );

		Helper.SetRenderOrder( m_Renderer, (int)GameRenderOrder.eID.eShield );

		Deactivate();
	}

	void UpdateSub()
	{
		GameSystem gameSys = GameSystem.Instance;
		if ( IsGuarding() ){

			// タッチ有効なら入力座標取得
			Vector2 newScrPos;
			if ( GetTouchPosition( out newScrPos ) ) {

				if ( gameSys.GetMode() == GameSystem.eMode.eMode_Battle ||
					 gameSys.GetMode() == GameSystem.eMode.eMode_Event )
				{
					if ( gameSys.GetPlayer().IsDead() == false ) {
						// The first touched frame only latches m_bTouched. After that the speed
						// heads toward the finger, capped at Screen.width / 6 × Frame.delta per
						// frame; 1200 px wide gives at most 200 × delta.
						if ( m_bTouched ) {
							// 移動処理
							if ( newScrPos.x >= m_ScrCurrentPosition ) {
								m_MoveSpd = Mathf.Min( newScrPos.x - m_ScrCurrentPosition, (Frame.delta * ( Screen.width / 6f )) );
							} else {
								m_MoveSpd = Mathf.Max( newScrPos.x - m_ScrCurrentPosition, (Frame.delta * -( Screen.width / 6f )) );
							}
						}
						m_bTouched = true;
						m_OldScrPos = newScrPos;

					} else {
						// Without a valid touch the speed keeps dropping by Screen.width / 30 ×
						// Frame.delta each frame, so the shield slides left ever faster.
						m_MoveSpd -= Frame.delta * ( Screen.width / 30f );
						m_bTouched = false;
					}
				} else {
					m_MoveSpd -= Frame.delta * ( Screen.width / 30f );
					m_bTouched = false;
				}
			} else {
				// 押されていない
				m_MoveSpd -= Frame.delta * ( Screen.width / 30f );
				m_bTouched = false;
			}
			m_ScrCurrentPosition += m_MoveSpd;
			
			// Reaching the left end clamps the position there, and with no touch it also halts the
			// guard.
			if ( m_ScrCurrentPosition-m_ScrStartPos.x <= 0.0001f ) {
				// スタート位置在これ以上左に行けない
				m_ScrCurrentPosition = m_ScrStartPos.x;
				
				if ( m_bTouched == false ) {
					Halt();
				}
				
			} else if ( m_ScrCurrentPosition > m_ScrEndPos.x ) {
				// 終端
				m_ScrCurrentPosition = m_ScrEndPos.x;
				// At the right end the speed is zeroed so it does not build up against the clamp.
				m_MoveSpd = 0;
			}
		}

		// The UI marker follows the screen position every frame, whether or not the shield is
		// guarding.
		m_UIBattleMode.SetPosition( m_ScrCurrentPosition );
	}

	private void Update()
	{
		GameSystem gameSys = GameSystem.Instance;

		switch( gameSys.GetMode() ){
		case GameSystem.eMode.eMode_Battle:		//	バトル
		case GameSystem.eMode.eMode_BattleResult:
		case GameSystem.eMode.eMode_GameOver:
			UpdateSub();
			break;
		case GameSystem.eMode.eMode_Event:
			if ( gameSys.TutorialBattle ){
				UpdateSub();
			}
			break;
		}

		// The tutorial defence step completes once the guard area compares greater than Left in
		// eDamageArea's order.
		if( gameSys.TutorialBattle && !UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialBattleDefence ) ){
			if( GetGuardArea() > eDamageArea.Left ){
				EventManager.Instance.Completed( GameEventInfo.eID.eTutorialBattleDefence );
			}
		}
	}

	private void LateUpdate()
	{
		GameSystem gameSys = GameSystem.Instance;
		switch( gameSys.GetMode() ){
		case GameSystem.eMode.eMode_Battle:		//	バトル
		case GameSystem.eMode.eMode_BattleResult:
		case GameSystem.eMode.eMode_GameOver:
			UpdatePosRot();
			break;
		case GameSystem.eMode.eMode_Event:
			if ( gameSys.TutorialBattle ){
				UpdatePosRot();
			}
			break;
		}
	}

	/// <summary>
	/// Returns true when at least two touches are available, giving the rightmost (largest x) of
	/// the first three touch slots.
	/// </summary>
	private bool GetTouchPosition( out Vector2 touchPos )
	{
		bool input = false;
		touchPos = Vector2.zero;
		if ( InputTouch.Instance.GetAvailableTouchCnt() >= 2 ) {
			Vector2 newScrPos = Vector2.zero;
			newScrPos.x = -10000000f;
			int cnt = 0;
			
			for ( int i=0; i<3; i++ ) {
				InputTouch.TOUCH_INFO info = InputTouch.Instance.GetInfo( i );
				if ( info.m_bAvailable ) {
					if ( newScrPos.x < info.m_RawPos.x ) {
						newScrPos = info.m_RawPos;
					}
					cnt ++;
				}
			}
			if ( cnt > 0 ) {
				touchPos = newScrPos;
				input = true;
			}
		}
		return input;
	}

	private bool IsTouched( Vector2 touchPos )
	{
		Vector2 diff = Vector2.zero;
		diff.x = touchPos.x - m_ScrCurrentPosition;
		diff.y = touchPos.y - m_ScrStartPos.y;
		return diff.sqrMagnitude <= m_TouchRadius*m_TouchRadius;
	}

	/// <summary>
	/// Ignores the positions; any two or more touches count.
	/// </summary>
	public bool IsTouched( Vector2[] touchPosArray, int touchCnt )
	{
		if( touchCnt >= 2 ){
			return true;
		}
		return false;
	}

	public Transform GetTransform(){ return m_ThisTransform; }
	
	//==========================
	// 描画.
	//==========================
	public void Activate()
	{
		m_ScrCurrentPosition = m_ScrStartPos.x;
		m_bGuarding = false;
		m_Renderer.enabled = true;
	}
	
	private void UpdatePosRot()
	{
		GameSystem gameSys = GameSystem.Instance;
		BattleCamera btlCam = gameSys.GetBattleCamera();
		Transform btlCamTrfm = btlCam.GetTransform();

		Vector3 posBase;
		float width, height;
		// Helper supplies a world base point and width for the battle camera at offset m_CamOffs.
		// StartPos lies width units to the camera's left of posBase, so EndPos works out to
		// posBase.
		Helper.CalculateWorldPosOfScreen( out posBase, out width, out height, btlCam.GetCamera(), btlCamTrfm, m_CamOffs );

		
		Vector3 dir = -btlCamTrfm.right;
		float spriteWidth = width / m_BoxCollider.size.x;
		m_StartPos = posBase + (dir*width);
		m_EndPos = m_StartPos + ( btlCam.GetTransform().right*width );
		
		// Scales x and y so the collider's width maps onto the computed world width, keeping z at
		// 1.
		m_ThisTransform.localScale = ( Vector3.right * spriteWidth ) + ( Vector3.up * spriteWidth ) + Vector3.forward;
		m_ThisTransform.eulerAngles = btlCamTrfm.eulerAngles;
		m_ThisTransform.position = MathFunc.Lerp( ref m_StartPos, ref m_EndPos, GetGuardPercent() );

		// Runs after m_StartPos and m_EndPos are updated, so the damage plate uses this frame's
		// span.
		gameSys.GetDamagePlate().UpdatePosRot( this, btlCam );

		// Break jitter adds random offsets along up and right, scaled by m_BreakStrength, until
		// the 5 units of Frame.delta set by Break run out.
		if ( m_BreakFrame > 0f ) {
			Vector3 breakOffs = Vector3.zero;
			breakOffs = m_ThisTransform.up * ( Helper.GetFRandom() * m_BreakStrength );
			breakOffs += m_ThisTransform.right * ( Helper.GetFRandom() * m_BreakStrength );

			m_ThisTransform.position += breakOffs;

			m_BreakFrame -= Frame.delta;
		}
	}
	
	public void Deactivate()
	{
		m_ThisTransform.position = Vector3.up * -500f;
		m_bGuarding = false;
		m_Renderer.enabled = false;
		m_Usable = false;
	}
	
	public void Boot( Vector2[] touchPosArray, int touchCnt )
	{
		// touchPosArray needs at least two entries; the right-hand one of the first two becomes
		// the previous position.
		m_OldScrPos = touchPosArray[0].x > touchPosArray[1].x ? touchPosArray[0]:touchPosArray[1];
		m_bGuarding = true;
		m_bTouched = true;

		Helper.EnableRender( m_Renderer, true );
	}
	
	public void Halt()
	{
		m_MoveSpd = 0;
		m_bGuarding = false;

		Helper.EnableRender( m_Renderer, false );
	}

	public bool IsGuarding()
	{
		return m_bGuarding;
	}

	public void Usable( bool flg )
	{
		if ( flg ){
			m_Usable = true;
			m_UIBattleMode.UsableSheild();

		} else {
			m_Usable = false;
			m_UIBattleMode.UnusableShield();
		}
	}

	public bool IsUsable() { return m_Usable; }

	public float GetGuardPercent()
	{

		float scrGuardPos = m_ScrCurrentPosition - m_ScrStartPos.x;
		float scrWidth = m_ScrEndPos.x - m_ScrStartPos.x;
		// For example, start 100, end 900 and current 500 give 0.5; the result is capped at 1 but
		// not floored.
		float percent = scrGuardPos / scrWidth;
		return Mathf.Min( percent, 1f );
	}

	public eDamageArea GetGuardArea() {
		// The fraction is scaled to 0..5: above 4.7 is RightEnd, above 3.9 Right, above 3.0
		// Center, above 2.0 Left and above 1 LeftEnd, else None. For example, 0.7 becomes 3.5,
		// which is Center; the leftmost fifth guards nothing.
		float percent = GetGuardPercent() * 5f;
		if ( percent > 4.7f ) return eDamageArea.RightEnd;
		if ( percent > 3.9f ) return eDamageArea.Right;
		if ( percent > 3.0f ) return eDamageArea.Center;
		if ( percent > 2.0f ) return eDamageArea.Left;
		if ( percent > 1f )   return eDamageArea.LeftEnd;
		return eDamageArea.None;
	}

	public void Receive() {
		m_ThisAnimation.Play();
	}

	public void Break( float breakCoeff ) {
		m_BreakStrength = breakCoeff;
		// The jitter lasts 5 units of Frame.delta, counted down in UpdatePosRot.
		m_BreakFrame = 5f;
	}

	public Vector3 GetStartPos() { return m_StartPos; }
	public Vector3 GetEndPos() { return m_EndPos; }

	public BoxCollider GetBoxCollider() { return m_BoxCollider; }
}
