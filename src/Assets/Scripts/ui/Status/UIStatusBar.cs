/*
 * Draws and animates the player's heads-up status panel: a life bar, an action bar, a vertical
 * weapon-edge gauge with the weapon icon, status-ailment icons and flashing overlays for active
 * enchants. Start builds every sprite through the shared SpriteManager, anchors them to the
 * top-left corner and registers the component with GameSystem, so it must run before any public
 * method is called. Each LateUpdate reads HP, AP and edge from UserData and passes them to
 * StatusLife, StatusAction and WeaponEdge, which store target widths (m_Life, m_Action, m_Edge)
 * and resize the bars. Update then moves the displayed widths (m_OldLife, m_OldAction, m_OldEdge)
 * toward those targets after a short wait, and drives the blink effects. Appear and Disappear flip
 * the m_IsAppear flag that both update methods check first.
 */
using UnityEngine;

/// <summary>
/// ステータスバー処理
/// </summary>
public class UIStatusBar : MonoBehaviour
{
	/// <summary>
	/// Full bar lengths in screen units; gauge methods scale the current/max ratio onto these, e.g.
	/// HP 50 of 100 gives a life bar 67 long.
	/// </summary>
	private const float BAR_LIFE = 134.0f;					// ライフバーサイズ
	private const float BAR_ACTION = 114.0f;				// アクションバーサイズ
	private const float BAR_EDGE = 22.0f;					// 武器エッジバーサイズ
	private const int NUM_W = 10;							// 数値の幅
	private const int NUM_H = 12;							// 数値の高さ

	//================================================================
	// プロパティ
	//================================================================
	private Sprite m_EdgeFrame = null;						// 武器エッジ背景
	/// <summary>
	/// The frame sprites are created once in Start and never destroyed; only their alpha and hidden
	/// flags change afterwards.
	/// </summary>
	private Sprite m_LifeFrame = null;						// ライフステータス背景
	private Sprite m_ActionFrame = null;					// アクションステータス背景
	private Sprite m_LifeBar = null;						// ライフバー
	private Sprite m_ActionBar = null;						// アクションバー
	/// <summary>
	/// Drawn m_OldLife long, so after damage the stretch between m_Life and m_OldLife shows the
	/// lost amount until Update shrinks m_OldLife.
	/// </summary>
	private Sprite m_LifeBarDiff = null;					// ライフバー
	private Sprite m_LifeBarBack = null;					// ライフゲージ背景
	/// <summary>
	/// Covers the stretch from m_OldLife to m_Life after a rise and blinks; created hidden and
	/// shown by LifeUp.
	/// </summary>
	private Sprite m_LifeBarUp = null;						// ライフゲージ上昇
	/// <summary>
	/// Covers the right end of the life bar for the part of maximum HP above the real maximum;
	/// sized in StatusLife.
	/// </summary>
	private Sprite m_LifeBarRestrict = null;				// ライフゲージ制約
	private Sprite m_ActionBarBack = null;					// アクションゲージ背景
	private Sprite m_ActionBarDisable = null;				// アクション制限
	private Sprite m_ActionBarUp = null;					// アクションゲージ上昇
	private Sprite m_EdgeBar = null;						// 武器エッジバー
	private Sprite m_Weapon = null;							// 武器アイコン
	private Sprite m_WeaponLight = null;					// 武器光アイコン

	/// <summary>
	/// One icon per PlayerData.eDisease value; m_DiseaseLv has the same length but only the Poison
	/// and Blind slots hold a sprite, the rest stay null.
	/// </summary>
	private Sprite[] m_Disease = null;						// ステータス異常アイコン
	private Sprite[] m_DiseaseLv = null;					// ステータス異常レベル

	/// <summary>
	/// m_Defense, m_Ap and m_Invincible are enchant overlays, created hidden and shown only in
	/// battle mode by the Enchant methods.
	/// </summary>
	private Sprite m_Defense = null;						// 防御補正ゲージ
	private Sprite m_Ap = null;								// AP補正ゲージ
	private Sprite m_Invincible = null;						// 無敵
	private SpriteManager spriteManager = null;				// スプライトマネージャ

	/// <summary>
	/// Top-left anchor of the panel; every POS_ offset below is added to it, with Y negated so
	/// offsets grow downward.
	/// </summary>
	private Vector3 m_StatusPos;							// ステータス左上位置
	private Vector2 POS_LIFE = new Vector2(67, 4);			// ライフ左上座標オフセット
	private Vector2 POS_ACTION = new Vector2(67, 17);		// アクション左上座標オフセット
	private Vector2 POS_EDGE = new Vector2(7, 7);			// 武器エッジ左上座標オフセット

	private int m_BarSize = 8;								// バーの縦幅
	/// <summary>
	/// Displayed widths in bar units; Update moves each toward its target (m_Life, m_Action,
	/// m_Edge) so changes appear gradually.
	/// </summary>
	private float m_OldLife = 0;							// 表示ライフ
	private float m_OldAction = 0;							// 表示アクション
	private float m_OldEdge = 0;							// 表示武器エッジ
	private float m_OldHPMax;								// HP上限
	/// <summary>
	/// Target widths; -1 marks "not yet set", so the first gauge call copies the value straight
	/// into both target and displayed width instead of animating from zero.
	/// </summary>
	private float m_Life = -1;								// ライフ
	private float m_Action = -1;							// アクション
	private float m_Edge = -1;								// 武器エッジ
	/// <summary>
	/// Counts down from 15 after each life change; while above zero the displayed life stays put.
	/// </summary>
	private float m_LifeWait = 0;							// ライフ変動ウエイト
	private float m_ActionWait = 0;							// アクション変動ウエイト
	private float m_EdgeBlink = 0;							// 武器エッジ点滅カウンタ
	private bool m_IsAppear = true;							// 表示されているかどうか
	private Vector2 NUM_UV = new Vector2(418, 69);			// 数字のUV位置
	/// <summary>
	/// When true, an AP rise animates upward with the blinking overlay; otherwise Update snaps the
	/// displayed AP to the target.
	/// </summary>
	private bool m_ApLevelUp = false;						// アクションレベルアップフラグ
	/// <summary>
	/// True while the action bar is shown as unusable; EnableActionBar acts only when this flag
	/// differs from the requested state.
	/// </summary>
	private bool m_ActBarDisable = false;					// 行動バー使用不可フラグ
	/// <summary>
	/// Position of a ailment level number relative to its ailment icon.
	/// </summary>
	private Vector3 DISEASE_LV_POS_OFFS = new Vector3(7, -7, 0);
	/// <summary>
	/// Phase counters indexed by eBlink, one per blinking effect.
	/// </summary>
	private global::System.Single[] m_Blink;				// 点滅カウンタ

	// 要素
	private enum eBlink
	{
		/// <summary>
		/// Indices into m_Blink; eMax is the array length.
		/// </summary>
		eAtk = 0,
		eDef,
		eAfl,
		eAp,
		eInv,
		eLife,
		eAction,
		eMax,
	}

	//================================================================
	// メソッド
	//================================================================
	/// <summary>
	/// 開始処理
	/// </summary>
	void Start ()
	{
		// スプライトマネージャ
		spriteManager = GameObject.Find ("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();

		// ステータス表示フレームのスプライト
		m_LifeBarBack = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 91, 41, 2, 14);
		// Sprites are added in this order, starting with the gauge backgrounds and then the bars
		// drawn on them.
		m_ActionBarBack = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 91, 41, 2, 14);
		m_LifeBarDiff = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 75, 41, 2, 14);
		m_LifeBar = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 67, 41, 2, 14);
		m_ActionBar = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 71, 41, 2, 14);
		m_ActionBarDisable = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 79, 55, 2,-14);
		m_EdgeBar = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 83, 41, 2, 14);
		m_LifeBarUp = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 34, 34, 2, 2);
		// The rise, restriction and enchant sprites start hidden and are shown only when their
		// state applies.
		m_LifeBarUp.hidden = true;
		m_LifeBarRestrict = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 79, 55, 2,-14);
		m_LifeBarRestrict.hidden = true;
		m_ActionBarUp = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 34, 34, 2, 2);
		m_ActionBarUp.hidden = true;
		m_Defense = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 83, 41, 2, 14);
		m_Defense.hidden = true;
		m_Ap = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 83, 41, 2, 14);
		m_Ap.hidden = true;
		m_Invincible = spriteManager.AddSpriteBB (this.gameObject, m_BarSize, m_BarSize, 83, 41, 2, 14);
		m_Invincible.hidden = true;

		// ステータス左上
		m_StatusPos = new Vector3(-GameScreen.Width / 2, GameScreen.Height / 2 - GameScreen.Header, 0);

		// ライフバーの位置
		m_LifeBarBack.SetSizeXY(BAR_LIFE, -m_BarSize);
		// The backgrounds are centred half a bar length past the bar's left offset: 67 + 67 = 134
		// for life (BAR_LIFE 134) and 67 + 57 for action (BAR_ACTION 114), so each spans exactly
		// the bar's full length.
		m_LifeBarBack.clientTransform.position = m_StatusPos + new Vector3(POS_LIFE.x + 67, -(POS_LIFE.y + m_BarSize / 2), 0);
		m_LifeBarBack.Transform();
		m_LifeBarBack.alpha = 0.6f;

		// アクションバーの位置
		m_ActionBarBack.SetSizeXY(BAR_ACTION, -m_BarSize);
		m_ActionBarBack.clientTransform.position = m_StatusPos + new Vector3(POS_ACTION.x + 57, -(POS_ACTION.y + m_BarSize / 2), 0);
		m_ActionBarBack.Transform();
		m_ActionBarBack.alpha = 0.6f;

		// 背景
		m_EdgeFrame = spriteManager.AddSpriteBB (this.gameObject, 32, 40, 0, 0, 32, 40);
		m_EdgeFrame.clientTransform.position = m_StatusPos + new Vector3(16, -20, 0);
		m_EdgeFrame.Transform();

		// 背景
		m_LifeFrame = spriteManager.AddSpriteBB (this.gameObject, 184, 15, 32, 0, 184, 15);
		m_LifeFrame.clientTransform.position = m_StatusPos + new Vector3(124, -7, 0);
		m_LifeFrame.Transform();

		// 背景
		m_ActionFrame = spriteManager.AddSpriteBB (this.gameObject, 184, 15, 32, 15, 184, 15);
		m_ActionFrame.clientTransform.position = m_StatusPos + new Vector3(124, -22, 0);
		m_ActionFrame.Transform();

		// 武器
		m_Weapon = spriteManager.AddSpriteBB (this.gameObject, 48, 48, 0, 256, 48, 48);
		m_Weapon.clientTransform.position = m_StatusPos + new Vector3(16, -20, 0);
		m_Weapon.Transform();

		// 武器
		m_WeaponLight = spriteManager.AddSpriteBB (this.gameObject, 48, 48, 0, 256, 48, 48);
		// The light copy of the weapon icon starts invisible and hidden; EnchantAttack fades it in
		// and out over the weapon icon.
		m_WeaponLight.alpha = 0;
		m_WeaponLight.hidden = true;
		// Called only after both weapon sprites exist, because it writes the UVs of each.
		ChangeWeaponIcon(UserData.Instance.GetPlayerData().GetWeapon());

		// ステータス
		m_Disease = new Sprite[ (int)PlayerData.eDisease.eMax ];
		m_DiseaseLv = new Sprite[ (int)PlayerData.eDisease.eMax ];
		for( int i=0; i<(int)PlayerData.eDisease.eMax; ++i )
		{
			m_Disease[ i ] = spriteManager.AddSpriteBB(gameObject, 24, 24, 96 + i * 24, 32, 24, 24);
			m_Disease[ i ].alpha = 0;
			// Only Poison and Blind get a level number sprite; other slots stay null and later
			// code checks for null or the same two indices before touching them.
			if( i == (int)PlayerData.eDisease.ePoison || i == (int)PlayerData.eDisease.eBlind )
			{
				m_DiseaseLv[ i ] = spriteManager.AddSpriteBB(gameObject, 10, 12, (int)NUM_UV.x, (int)NUM_UV.y, NUM_W, NUM_H);
				m_DiseaseLv[ i ].alpha = 0;
			}
		}

		// 点滅カウンタ
		m_Blink = new float[(int)eBlink.eMax];

		// ゲームシステムに登録する
		GameSystem.Instance.SetUIStatusBar( this );
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update ()
	{
		GameSystem gsys = GameSystem.Instance;

		// ポーズ中は処理しない
		if( gsys.IsPaused( GameSystem.ePause.eUI ) )
		{
			// While the UI pause is active no displayed value moves and no blink advances.
			return;
		}

		// 表示されていない場合は処理しない
		if( m_IsAppear == false ) {
			return;
		}

		// ライフのツッコミ処理
		if( m_LifeWait > 0 ) {
			// During the wait only the rise overlay keeps blinking; the displayed life does not
			// move.
			m_LifeWait -= Frame.deltaOrg;

			// ライフ上昇表示
			if( m_LifeBarUp.hidden == false ) {
				LifeUp();
			}
		}
		else if( m_OldLife < m_Life ) {
			// Rises move twice as fast as falls; clamping stops the displayed value at the target
			// so it never overshoots.
			m_OldLife += Frame.deltaOrg * 2;
			m_OldLife = (m_OldLife > m_Life) ? m_Life : m_OldLife;

			// ライフ上昇表示
			LifeUp();
		}
		else if( m_OldLife > m_Life ) {
			// After damage the displayed life shrinks toward the target, and StatusLife_red
			// resizes the damage strip to follow it, e.g. from 100 down to 67 units.
			m_OldLife -= Frame.deltaOrg;
			m_OldLife = (m_OldLife < m_Life) ? m_Life : m_OldLife;
			StatusLife_red();
		}

		// アクションのツッコミ処理
		if( m_ActionWait > 0 ) {
			m_ActionWait -= Frame.deltaOrg;

			// アクション上昇表示
			if( m_ActionBarUp.hidden == false ) {
				ActionUp();
			}
		}
		else if( m_OldAction < m_Action ) {
			// レベルアップ
			if( m_ApLevelUp == true ) {
				// Only an AP rise flagged as a level-up animates; any other rise is copied over at
				// once.
				m_OldAction += Frame.deltaOrg * 2;
				m_OldAction = (m_OldAction > m_Action) ? m_Action : m_OldAction;

				// アクション上昇表示
				ActionUp();
			}
			else {
				m_OldAction = m_Action;
			}
		}
		else if( m_OldAction > m_Action ) {
			m_OldAction -= Frame.deltaOrg;
			m_OldAction = (m_OldAction < m_Action) ? m_Action : m_OldAction;
			StatusAction_red();
		}

		// The edge gauge has no wait and no overlay; WeaponEdge redraws the sprite from m_OldEdge
		// each LateUpdate while it differs from the target.
		if( m_OldEdge < m_Edge ) {
			m_OldEdge += Frame.deltaOrg * 2;
			m_OldEdge = (m_OldEdge > m_Edge) ? m_Edge : m_OldEdge;
		}
		else if( m_OldEdge > m_Edge ) {
			m_OldEdge -= Frame.deltaOrg;
			m_OldEdge = (m_OldEdge < m_Edge) ? m_Edge : m_OldEdge;
		}

		// 行動バーは戦闘モード時、インベントリ中のみ表示する
		bool fInvisibleAct = false;
		// fInvisibleAct is true when the action parts should be shown: in battle other than the
		// battle-to-field transition, or while the menu is open.
		if (((gsys.IsBattleMode() == true) && (gsys.GetMode() != GameSystem.eMode.eMode_BattleToField)) ||
			(gsys.GetMode() == GameSystem.eMode.eMode_MenuOpen )) {
			fInvisibleAct = true;
		}
		if( fInvisibleAct == true ) {
			// Runs only when one of these parts is still hidden, so ResetActionBarPosition fires
			// once at the moment the bar reappears; the hidden flags are cleared first because
			// StatusAction inside the reset returns early while the frame is hidden.
			if( m_ActionFrame.hidden == true ||
				m_ActionBarBack.hidden == true ||
				m_ActionBarDisable.hidden == true ) {
				m_ActionFrame.hidden
				= m_ActionBarBack.hidden
				= m_ActionBarDisable.hidden = false;
				ResetActionBarPosition();
			}
		}
		else {
			// Outside those modes every action part, including the bar and its rise overlay, is
			// hidden; the check avoids rewriting the flags each frame.
			if( m_ActionFrame.hidden == false ||
				m_ActionBar.hidden == false ||
				m_ActionBarBack.hidden == false ||
				m_ActionBarDisable.hidden == false ||
				m_ActionBarUp.hidden == false ) {
				m_ActionFrame.hidden
				= m_ActionBarUp.hidden
				= m_ActionBarBack.hidden
				= m_ActionBarDisable.hidden
				= m_ActionBar.hidden = true;
			}
		}

		// エッジが少ないとき武器のアイコンを点滅する
		int nSpeed;
		float min;
		float max;
		bool fBlink;
		// Low edge blinks fast and tints the weapon red; otherwise the weapon stays white and the
		// edge bar pulses slowly.
		if( UserData.Instance.GetItemData().IsLittleEdge() == true ) {
			nSpeed = 12;
			min = 0.5f;
			max = 0.3f;
			fBlink = true;
		}
		else {
			nSpeed = 4;
			min = 0.3f;
			max = 0.5f;
			fBlink = false;
		}

		m_EdgeBlink += Frame.deltaOrg * nSpeed;
		// Keeps the phase in 0..180 so the sine below runs over one half-wave, 0 up to 1 and back.
		m_EdgeBlink = (m_EdgeBlink > 180) ? m_EdgeBlink - 180 : m_EdgeBlink;

		// Low edge gives 0.3 + 0.5 * sin, ranging 0.3 to 0.8; otherwise 0.5 + 0.3 * sin, ranging
		// 0.5 to 0.8.
		float add = Mathf.Sin( m_EdgeBlink / 180.0f * Mathf.PI ) * min + max;
		float cg = (fBlink == true) ? add : 1;

		// Setting green and blue to the pulse while red stays at 1 makes the icon flash red only
		// when edge is low.
		m_Weapon.SetColor( new Color( 1, cg, cg, 1 ) );
		m_EdgeBar.alpha = add;
	}

	/// <summary>
	/// 後更新処理
	/// </summary>
	void LateUpdate ()
	{
		// Gauges are updated here, after Update has advanced the displayed values for this frame.
		PlayerData player = UserData.Instance.GetPlayerData();
		ItemData item = UserData.Instance.GetItemData();

		if( m_IsAppear == false ) {
			return;
		}

		// ステータスの更新
		if (player != null)
        {
			StatusLife(player.GetHpMax(), player.GetHp());
			StatusAction((float)player.GetApMax(), player.GetAp());
			WeaponEdge(GameItem.GetWeaponEdgeMax(player.GetWeapon()), item.GetWeaponEdge(player.GetWeapon()));
		}

		// アクションバーの使用不可判定
		PlayerAct playerAct = GameSystem.Instance.GetPlayer();
		if ( playerAct != null ) {
			// The action bar is shown as unusable whenever the player is tired, not aware, or
			// absent.
			EnableActionBar( !playerAct.IsTired() && playerAct.IsAware() );
		}
		else {
			EnableActionBar( false );
		}

        // 武器補正の更新
        PlayerAct enchantAct = GameSystem.Instance.GetPlayer();
        // Enchant overlays are drawn only in eMode_Battle; every other mode falls to the branch
        // below that hides them all.
        if ( enchantAct != null && GameSystem.Instance.GetMode() == GameSystem.eMode.eMode_Battle)
        {
			// 攻撃補正中
            if( enchantAct.IsEnabledEnchant(GameItem.eEnchantType.eAtk) == true)
            {
                EnchantAttack();
            }
			// 光らした瞬間が映らないように0.05下回るまでstopしない
			else if( m_WeaponLight.hidden == false ) {
				if( m_WeaponLight.alpha > 0.05f ) {
                	EnchantAttack();
				}
				else {
					m_WeaponLight.hidden = true;
				}
            }

			// 守備補正中
            if ( enchantAct.IsEnabledEnchant(GameItem.eEnchantType.eDef) == true)
            {
                // Defense and AP overlays are hidden at once when their enchant ends, without a
                // fade.
                EnchantDefense();
            }
			else if( m_Defense.hidden == false ) {
				m_Defense.hidden = true;
			}

			// AP補正中
            if ( enchantAct.IsEnabledEnchant(GameItem.eEnchantType.eAp) == true)
            {
                EnchantAp();
            }
			else if( m_Ap.hidden == false ) {
				m_Ap.hidden = true;
			}

			// 無敵化
			if( enchantAct.IsEnabledEnchant(GameItem.eEnchantType.eInvincible ) == true ) {
				EnchantInvincible();
			}
			// 光らした瞬間が映らないように0.05下回るまでstopしない
			else if( m_Invincible.hidden == false ) {
				if( m_Invincible.alpha > 0.05f ) {
					EnchantInvincible();
				}
				else {
					m_Invincible.hidden = true;
				}
			}
		}
		// 戦闘中以外は補正表示を消す
		else {
			// Each overlay is hidden only if visible, so leaving battle needs no per-enchant
			// bookkeeping.
			if( m_WeaponLight.hidden == false ) {
				m_WeaponLight.hidden = true;
			}
			if( m_Defense.hidden == false ) {
				m_Defense.hidden = true;
			}
			if( m_Ap.hidden == false ) {
				m_Ap.hidden = true;
			}
			if( m_Invincible.hidden == false ) {
				m_Invincible.hidden = true;
			}
		}

		// ステータス異常の更新
		SetDiseaseIcon();
	}

	/// <summary>
	/// 武器アイコンを変更する
	/// </summary>
	/// <param name="itemID">アイテムID</param>
	public void ChangeWeaponIcon(GameItem.eID itemID)
	{
		// The weapon icon and its light copy take their UVs from the item icon table; the light
		// icon uses the weapon's icon ID shifted by a fixed amount.
		GameItem.WeaponInfo weaponInfo = GameItem.GetWeaponInfo(itemID);

		Vector2 uv;
		uv = UserData.Instance.GetItemData().GetIconUV( weaponInfo.m_IconID );
		m_Weapon.lowerLeftUV = spriteManager.PixelCoordToUVCoord((int)uv.x, (int)uv.y);

		int nLightID = weaponInfo.m_IconID + 27;		// 27 はテクスチャ上のオフセット
		uv = UserData.Instance.GetItemData().GetIconUV( nLightID );
		m_WeaponLight.lowerLeftUV = spriteManager.PixelCoordToUVCoord((int)uv.x, (int)uv.y);
	}

	/// <summary>
	/// ライフゲージの設定
	/// </summary>
	/// <param name="num">値</param>
	public void StatusLife(float maxnum, float num)
	{
		PlayerData player = UserData.Instance.GetPlayerData();
		// Maps HP onto the bar length, e.g. 50 of 100 gives 0.5 * 134 = 67.
		float val = num / maxnum * BAR_LIFE;
		// Nothing is redrawn unless the width or the real maximum HP changed, so the 15-frame wait
		// is not restarted every frame.
		if ( m_OldHPMax == player.GetRealHpMax() && val == m_Life ) {
			return;
		}
		m_OldHPMax = player.GetRealHpMax();

		// 最初は入れる
		if( m_Life < 0 ) {
			m_OldLife = val;
			m_Life = val;
		}

		// 下がった場合はすぐには下げない
		if( val < m_Life )
		{
			// ツッコミ処理中は値をとっておく
			if( m_LifeWait <= 0 ) {
				m_OldLife = m_Life;
			}
			m_Life = val;
			StatusLife_red();
		}
		// 上がった場合
		else if( val > m_Life )
		{
			// A rise starts the overlay from the old width so LifeUp can cover the gained stretch.
			m_OldLife = m_Life;
			m_Life = val;

			// ライフ上昇表示
			LifeUp();
		}
		// Placing the sprite at the offset plus half its width keeps its left end at POS_LIFE.x as
		// it grows or shrinks: width 67 sits at 67 + 33.5 = 100.5.
		float x = POS_LIFE.x + m_Life / 2;

		StatusLife_red();

		m_LifeBar.SetSizeXY( m_Life, -m_BarSize);
		m_LifeBar.clientTransform.position = m_StatusPos + new Vector3(
		                                     x, -(POS_LIFE.y + m_BarSize/2), 0);
		m_LifeBar.Transform();

		// The restriction strip covers the share of HP max above the real max, pinned to the bar's
		// right end; e.g. max 100, real 80 gives 20 / 100 * 134 = 26.8 long, centred at 67 + 134 -
		// 13.4 = 187.6.
		val = (float)(player.GetHpMax() - player.GetRealHpMax()) / (float)player.GetHpMax() * BAR_LIFE;
		x = POS_LIFE.x + BAR_LIFE - val / 2;

		m_LifeBarRestrict.SetSizeXY(val, -m_BarSize);
		m_LifeBarRestrict.clientTransform.position = m_StatusPos + new Vector3(
		                                     x, -(POS_LIFE.y + m_BarSize/2), 0);
		m_LifeBarRestrict.Transform();

		// Each change restarts the wait, so Update holds the displayed value for 15 more units of
		// Frame.deltaOrg.
		m_LifeWait = 15.0f;
	}

	/// <summary>
	/// アクションゲージの設定
	/// </summary>
	/// <param name="num">値</param>
	/// <param name="val">レベルアップの時に溜まっていくかどうかのフラグ</param>
	public void StatusAction(float maxnum, float num, bool val)
	{
		// Sets the level-up flag before the change so a rise in the call below animates.
		m_ApLevelUp = val;
		StatusAction( maxnum, num );
	}

	/// <summary>
	/// アクションゲージの設定
	/// </summary>
	/// <param name="num">値</param>
	public void StatusAction(float maxnum, float num)
	{
		// Does nothing while the action frame is hidden; m_Action then keeps its old value until
		// ResetActionBarPosition reseeds it.
		if (m_ActionFrame.hidden) return;
		float val = num / maxnum * BAR_ACTION;
		if ( val == m_Action ) {
			return;
		}

		// 最初は入れる
		if( m_Action < 0 ) {
			m_OldAction = val;
			m_Action = val;
		}

		if (m_ActionBar.hidden) m_ActionBar.hidden = false;

		// 下がった場合はすぐには下げない
		if( val < m_Action )
		{
			// ツッコミ処理中は値をとっておく
			if( m_ActionWait <= 0 ) {
				m_OldAction = m_Action;
			}
			m_Action = val;
			// A drop cancels any pending level-up animation.
			m_ApLevelUp = false;
			StatusAction_red();
		}
		// 上がった場合
		else if( val > m_Action )
		{
			m_OldAction = m_Action;
			m_Action = val;

			// レベルアップなら上昇表示
			if ( m_ApLevelUp == true ) {
				ActionUp();
			}
		}
		float x = POS_ACTION.x + m_Action / 2;

		StatusAction_red();

		if (!m_ActionFrame.hidden)
		{
			m_ActionBar.SetSizeXY(m_Action, -m_BarSize);
			m_ActionBar.clientTransform.position = m_StatusPos + new Vector3(x, -(POS_ACTION.y + m_BarSize / 2), 0);
			m_ActionBar.Transform();

			// The unusable overlay follows the bar width only while the bar is marked unusable.
			if (m_ActBarDisable)
			{
				m_ActionBarDisable.SetSizeXY(m_Action, -m_BarSize);
				m_ActionBarDisable.clientTransform.position = m_StatusPos + new Vector3(x, -(POS_ACTION.y + m_BarSize / 2), 0);
				m_ActionBarDisable.Transform();
			}
		}

		// Restarts the wait that holds m_OldAction before Update moves it.
		m_ActionWait = 15.0f;
	}

	/// <summary>
	/// 減少したライフ用の赤い幅の設定
	/// </summary>
	private void StatusLife_red()
	{
			// Sized from the displayed life, not the target, so after damage it is longer than
			// m_LifeBar by the amount lost.
			float x = POS_LIFE.x + m_OldLife / 2;
			m_LifeBarDiff.SetSizeXY( m_OldLife, -m_BarSize);
			m_LifeBarDiff.clientTransform.position = m_StatusPos + new Vector3(
			                                                     x, -(POS_LIFE.y + m_BarSize/2), 0);
			m_LifeBarDiff.Transform();
	}

	/// <summary>
	/// 減少した行動値用の赤い幅の設定
	/// </summary>
	private void StatusAction_red()
	{
	}

	/// <summary>
	/// ウエポンエッジゲージの設定
	/// </summary>
	/// <param name="num">値</param>
	public void WeaponEdge(float maxnum, float num)
	{
		// Maps edge onto a 22-unit gauge; the early return compares against the displayed width,
		// so the sprite keeps being redrawn while Update moves m_OldEdge toward m_Edge.
		float val = num / maxnum * BAR_EDGE;
		if ( val == m_OldEdge ) {
			return;
		}

		// 最初は入れる
		if( m_Edge < 0 ) {
			m_OldEdge = val;
			m_Edge = val;
		}

		// 現在のエッジ数
		m_Edge = val;
		// The gauge is vertical: its bottom stays at -(7 + 22) = -29 and its centre rises by half
		// the displayed height, e.g. full 22 centres at -18.
		float x = -POS_EDGE.y - BAR_EDGE + (m_OldEdge / 2);	// 武器エッジ

		// 表示エッジ
		m_EdgeBar.SetSizeXY( BAR_EDGE, -m_OldEdge);
		m_EdgeBar.clientTransform.position = m_StatusPos + new Vector3(POS_EDGE.x + 11, x, 0);
		m_EdgeBar.Transform();
	}

	/// <summary>
	/// アクションバーの使用可／不可を切り替える
	/// </summary>
	public void EnableActionBar( bool flg )
	{
		// 使用不可
		if( flg == false && m_ActBarDisable == false ) {
			// Entering the unusable state shows the overlay at the current action width using the
			// same centring as the action bar.
			m_ActBarDisable = true;
			spriteManager.ShowSprite( m_ActionBarDisable );
			m_ActionBarDisable.SetSizeXY( m_Action, -m_BarSize);
			float x = POS_ACTION.x + m_Action / 2f;
			m_ActionBarDisable.clientTransform.position = m_StatusPos + new Vector3(
				x, -(POS_ACTION.y + m_BarSize/2), 0);
			m_ActionBarDisable.Transform();
		}
		// 行動可
		else if( flg == true && m_ActBarDisable == true ) {
			// Leaving it hides the overlay; repeated calls with the same value do nothing.
			m_ActBarDisable = false;
			spriteManager.HideSprite(m_ActionBarDisable);
		}
	}

	/// <summary>
	/// ステータス異常の表示
	/// </summary>
	public void SetDiseaseIcon()
	{
		PlayerData player = UserData.Instance.GetPlayerData();

		// アイコンの位置
		float x = 0;

		// 状態アイコンの表示
		for( int i=0; i<(int)PlayerData.eDisease.eMax; ++i )
		{
			// 状態アイコンを表示
			if( player.IsDiseased( (PlayerData.eDisease)i ) == true )
			{
				// Active ailments are packed left to right from X 218, 24 apart, so removing one
				// shifts the icons after it left.
				m_Disease[ i ].clientTransform.position = m_StatusPos + new Vector3(218+x, -16, 0);
				m_Disease[ i ].Transform();
				m_Disease[ i ].alpha = 1.0f;
				int lv = player.GetDiseaseLv( (PlayerData.eDisease)i );
				// The level number shows only above level 1 and only for slots that have a number
				// sprite.
				if( lv > 1 && m_DiseaseLv[ i ] != null )
				{
					m_DiseaseLv[ i ].clientTransform.position = m_Disease[ i ].clientTransform.position + DISEASE_LV_POS_OFFS;
					m_DiseaseLv[ i ].Transform();
					m_DiseaseLv[ i ].alpha = 1.0f;
				}
				else if( m_DiseaseLv[ i ] != null )
				{
					m_DiseaseLv[ i ].alpha = 0.0f;
				}
				x += 24;
			}
			// 状態アイコンを非表示
			else
			{
				m_Disease[ i ].alpha = 0.0f;
				if( m_DiseaseLv[ i ] != null )
				{
					m_DiseaseLv[ i ].alpha = 0.0f;
				}
			}
		}

	}

	/// <summary>
	/// ライフゲージ上昇表示
	/// </summary>
	private void LifeUp()
	{
		// 非表示の場合
		if( m_LifeBarUp.hidden == true ) {
			// The first call after hiding brings the overlay in front of the life bar and restarts
			// its blink.
			m_LifeBarUp.hidden = false;
			spriteManager.MoveInfrontOf( m_LifeBarUp, m_LifeBar );
			m_Blink[ (int)eBlink.eLife ] = 0;
		}

		// Covers the gained stretch from m_OldLife to m_Life; once the displayed value catches up
		// the length is zero and the overlay hides itself.
		float len = m_Life - m_OldLife;
		if( len <= 0 ) {
			m_LifeBarUp.hidden = true;
			return;
		}

		m_LifeBarUp.SetSizeXY( len, -m_BarSize );
		// Centres the overlay on that stretch, e.g. old 60, new 80: length 20, centre 67 + 80 - 10
		// = 137, spanning 127 to 147.
		float x = POS_LIFE.x + m_Life - len / 2;
		m_LifeBarUp.clientTransform.position = m_StatusPos + new Vector3(
			x, -(POS_LIFE.y + m_BarSize/2), 0);
		m_LifeBarUp.clientTransform.rotation = Quaternion.identity;
		m_LifeBarUp.Transform();

		// 点滅アニメ	1回表示、1回消す
		m_Blink[ (int)eBlink.eLife ] += Frame.deltaOrg;
		// The integer part of the counter flips parity each time it crosses a whole number, so the
		// overlay alternates fully on and fully off.
		m_LifeBarUp.alpha = ((int)m_Blink[ (int)eBlink.eLife ] % 2) < 1 ? 1 : 0;
	}

	/// <summary>
	/// アクションゲージ上昇表示
	/// </summary>
	private void ActionUp()
	{
		// アクションバー非表示中は処理しない
		if( m_ActionFrame.hidden == true ) {
			// Skipped while the action bar is hidden, leaving the overlay hidden.
			return;
		}

		// 非表示の場合
		if( m_ActionBarUp.hidden == true ) {

			m_ActionBarUp.hidden = false;
			spriteManager.MoveInfrontOf( m_ActionBarUp, m_ActionBar );
			m_Blink[ (int)eBlink.eAction ] = 0;
		}

		// Same stretch and auto-hide rule as LifeUp, measured on the action bar.
		float len = m_Action - m_OldAction;
		if( len <= 0 ) {
			m_ActionBarUp.hidden = true;
			return;
		}

		// ゲージの設定
		m_ActionBarUp.SetSizeXY( len, -m_BarSize );
		float x = POS_ACTION.x + m_Action - len / 2;
		m_ActionBarUp.clientTransform.position = m_StatusPos + new Vector3(
			x, -(POS_ACTION.y + m_BarSize/2), 0);
		m_ActionBarUp.clientTransform.rotation = Quaternion.identity;
		m_ActionBarUp.Transform();

		// 点滅アニメ	1回表示、1回消す
		m_Blink[ (int)eBlink.eAction ] += Frame.deltaOrg;
		m_ActionBarUp.alpha = ((int)m_Blink[ (int)eBlink.eAction ] % 2) < 1 ? 1 : 0;
	}

	/// <summary>
	/// 攻撃補正の表示
	/// </summary>
	private void EnchantAttack()
	{
		// On first show the light is placed over the weapon icon, moved in front of it and its
		// pulse restarted from 0.
		if( m_WeaponLight.hidden == true ) {
			m_WeaponLight.hidden = false;
			m_WeaponLight.clientTransform.position = m_StatusPos + new Vector3(16, -20, 0);
			m_WeaponLight.clientTransform.rotation = Quaternion.identity;
			m_WeaponLight.Transform();
			spriteManager.MoveInfrontOf( m_WeaponLight, m_Weapon );
			m_Blink[ (int)eBlink.eAtk ] = 0;
		}

		// Phase advances 10 per Frame.deltaOrg and wraps at 180, so alpha rises from 0 to 1 and
		// back each cycle.
		m_Blink[ (int)eBlink.eAtk ] += Frame.deltaOrg * 10;
		m_Blink[ (int)eBlink.eAtk ] = (m_Blink[ (int)eBlink.eAtk ] > 180) ? m_Blink[ (int)eBlink.eAtk ] - 180 : m_Blink[ (int)eBlink.eAtk ];
		m_WeaponLight.alpha = Mathf.Sin(m_Blink[ (int)eBlink.eAtk ] / 180.0f * Mathf.PI);
	}

	/// <summary>
	/// 防御補正の表示
	/// </summary>
	private void EnchantDefense()
	{
		// The defense overlay tracks the current target life width each call, so it stays matched
		// to the life bar while active.
		if( m_Defense.hidden == true ) {
			m_Defense.hidden = false;
			spriteManager.MoveInfrontOf( m_Defense, m_LifeBar );
			m_Blink[ (int)eBlink.eDef ] = 0;
		}

		// ゲージの設定
		m_Defense.SetSizeXY( m_Life, -m_BarSize );
		float x = POS_LIFE.x + m_Life / 2;
		m_Defense.clientTransform.position = m_StatusPos + new Vector3(
			x, -(POS_LIFE.y + m_BarSize/2), 0);
		m_Defense.clientTransform.rotation = Quaternion.identity;
		m_Defense.Transform();

		m_Blink[ (int)eBlink.eDef ] += Frame.deltaOrg * 10;
		m_Blink[ (int)eBlink.eDef ] = (m_Blink[ (int)eBlink.eDef ] > 180) ? m_Blink[ (int)eBlink.eDef ] - 180 : m_Blink[ (int)eBlink.eDef ];
		m_Defense.alpha = Mathf.Sin(m_Blink[ (int)eBlink.eDef ] / 180.0f * Mathf.PI);
	}

	/// <summary>
	/// AP補正の表示
	/// </summary>
	private void EnchantAp()
	{
		// With the action bar hidden the AP overlay is kept hidden as well.
		if( m_ActionFrame.hidden == true ) {
			m_Ap.hidden = true;
			return;
		}

		if( m_Ap.hidden == true ) {
			m_Ap.hidden = false;
			spriteManager.MoveInfrontOf( m_Ap, m_ActionBar );
			m_Blink[ (int)eBlink.eAp ] = 0;
		}

		// ゲージの設定
		m_Ap.SetSizeXY( m_Action, -m_BarSize );
		float x = POS_ACTION.x + m_Action / 2;
		m_Ap.clientTransform.position = m_StatusPos + new Vector3(
			x, -(POS_ACTION.y + m_BarSize/2), 0);
		m_Ap.clientTransform.rotation = Quaternion.identity;
		m_Ap.Transform();

		m_Blink[ (int)eBlink.eAp ] += Frame.deltaOrg * 10;
		m_Blink[ (int)eBlink.eAp ] = (m_Blink[ (int)eBlink.eAp ] > 180) ? m_Blink[ (int)eBlink.eAp ] - 180 : m_Blink[ (int)eBlink.eAp ];
		m_Ap.alpha = Mathf.Sin(m_Blink[ (int)eBlink.eAp ] / 180.0f * Mathf.PI);
	}

	/// <summary>
	/// 無敵の表示
	/// </summary>
	private void EnchantInvincible()
	{
		if( m_Invincible.hidden == true ) {
			m_Invincible.hidden = false;
			// Covers the whole screen at the origin and is sent to the back, with alpha peaking at
			// 0.3 so it only tints.
			m_Invincible.SetSizeXY( GameScreen.Width, GameScreen.Height );
			m_Invincible.clientTransform.position = Vector3.zero;
			m_Invincible.clientTransform.rotation = Quaternion.identity;
			m_Invincible.Transform();
			spriteManager.MoveToBack( m_Invincible );
			m_Blink[ (int)eBlink.eInv ] = 0;
		}

		m_Blink[ (int)eBlink.eInv ] += Frame.deltaOrg * 6;

		m_Blink[ (int)eBlink.eInv ] = (m_Blink[ (int)eBlink.eInv ] > 180) ? m_Blink[ (int)eBlink.eInv ] - 180 : m_Blink[ (int)eBlink.eInv ];
		m_Invincible.alpha = Mathf.Sin(m_Blink[ (int)eBlink.eInv ] / 180.0f * Mathf.PI)*0.3f;
	}

	/// <summary>
	/// 行動値位置始点のリセット
	/// ※フィールドから戦闘へモードが変わる瞬間に行う
	/// </summary>
	private void ResetActionBarPosition()
	{
		PlayerData player = UserData.Instance.GetPlayerData();

		// 行動値の初期化
		m_Action = -1;
		m_ActBarDisable = false;
		m_ActionBarDisable.SetSizeXY(0, -m_BarSize);
		StatusAction((float)player.GetApMax(), player.GetAp());

		// ステータスフレームの位置リセット
		m_ActionFrame.clientTransform.position = m_StatusPos + new Vector3(124, -22, 0);
		m_ActionFrame.Transform();

		// ゲージ背景の位置リセット
		m_ActionBarBack.clientTransform.position = m_StatusPos + new Vector3(
			POS_ACTION.x + 57, -(POS_ACTION.y + m_BarSize/2), 0);
		m_ActionBarBack.Transform();
	}

	/// <summary>
	/// アピアされた時に呼ばれる
	/// </summary>
	public void Appear()
	{
		// Restores bars, frames, weapon icon and AP overlay; m_WeaponLight, m_Defense and
		// m_Invincible stay at 0 here and get alpha back from their Enchant methods while active.
		m_LifeBarBack.alpha
		= m_ActionBarBack.alpha
		= m_LifeBarDiff.alpha
		= m_LifeBar.alpha
		= m_ActionBar.alpha
		= m_ActionBarDisable.alpha
		= m_EdgeBar.alpha
		= m_LifeBarUp.alpha
		= m_LifeBarRestrict.alpha
		= m_ActionBarUp.alpha
		= m_Weapon.alpha
		= m_Ap.alpha
		= 1.0f;

		// ゲージ背景は半透明
		m_LifeBarBack.alpha = 0.6f;
		m_ActionBarBack.alpha = 0.6f;

		m_EdgeFrame.alpha
		= m_LifeFrame.alpha
		= m_ActionFrame.alpha
		= 1;

		// ステータス異常更新
		SetDiseaseIcon();

		// 表示する
		m_IsAppear = true;
	}

	/// <summary>
	/// 消えた時に呼ばれる
	/// </summary>
	public void Disappear()
	{
		// Zeroes every panel sprite's alpha without hiding them, so Appear can bring them back by
		// alpha alone.
		m_WeaponLight.alpha
		= m_Weapon.alpha
		= m_ActionFrame.alpha
		= m_LifeFrame.alpha
		= m_EdgeFrame.alpha
		= m_ActionBarBack.alpha
		= m_LifeBarBack.alpha
		= m_Invincible.alpha
		= m_Ap.alpha
		= m_Defense.alpha
		= m_ActionBarUp.alpha
		= m_LifeBarRestrict.alpha
		= m_LifeBarUp.alpha
		= m_ActionBarDisable.alpha
		= m_EdgeBar.alpha
		= m_ActionBar.alpha
		= m_ActionBarBack.alpha
		= m_LifeBar.alpha
		= m_LifeBarDiff.alpha
		= m_LifeBarBack.alpha
		=m_ActionBarDisable.alpha = 0;

		// ステータス異常
		for( int i=0; i<(int)PlayerData.eDisease.eMax; ++i )
		{
			// Only the Poison and Blind slots have a level number sprite, matching the slots
			// created in Start.
			m_Disease[ i ].alpha = 0;
			if( i == (int)PlayerData.eDisease.ePoison || i == (int)PlayerData.eDisease.eBlind )
			{
				m_DiseaseLv[ i ].alpha = 0;
			}
		}

		// 消す
		m_IsAppear = false;

	}
}
