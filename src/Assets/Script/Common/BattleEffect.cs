/*
 * Plays short 2D battle-effect sprites from a ring of 12 slots. SetEffect fills the slot at index
 * and replaces any sprite still there, then advances index with wraparound, so the 13th effect
 * reuses the first slot. In Update each slot moves through eDelay, ePlay, eOut and back to none.
 * Delay counts down first, then wait counts down, then alpha falls by fadeOutSpeed until the
 * sprite is hidden. Nothing advances while the UI pause is set.
 */
using UnityEngine;

// バトルエフェクト管理
public class BattleEffect : MonoBehaviour {
	public	enum	Effect_ID {
		BIG,	// 大斬り
		MIDDLE,	// 中斬り
		SMALL,	// 軽攻撃
		HIT_SWORD,	// ヒットエフェクト・剣
		HIT_SPEAR,	// ヒットエフェクト・槍
		HIT_AX,		// ヒットエフェクト・斧
		DAMAGE,		// ダメージ
		NULL,		// なし
	};

	public enum ePhase {
		none,
		eDelay,
		ePlay,
		eOut,
	};

	const int EFFECT_MAX = 12;

	SpriteManager	spriteManager;
	int index;
	protected UVAnimation anim;

	/// <summary>
	/// Per-slot state. size, scale and scaleSpeed are set only for DAMAGE, which Update grows over
	/// time.
	/// </summary>
	public struct Eff {
		public Sprite sprite;
		public UVAnimation anim;
		public int index;
		public ePhase phase;
		public float delay;
		public float wait;
		public float fadeOutSpeed;
		public float scaleSpeed;
		public float scale;
		public Vector2 size;
		public Vector2 pos;
	};
	Eff[] eff = new Eff[EFFECT_MAX];

	void Start( ) {
		spriteManager = GameObject.Find("/GameCommon/BattleUI/SpriteManagerEffect").GetComponent<SpriteManager>();
		spriteManager.SetRenderOrder ( 2999 );
		for ( int i = 0 ; i < EFFECT_MAX ; i++ ) {
			eff[i] = new Eff();
			eff[i].phase = ePhase.none;
		}
		index = 0;
	}

	void Update( ) {
		GameSystem gameSyatem;
		gameSyatem = GameSystem.Instance;
		if ( gameSyatem.IsPaused( GameSystem.ePause.eUI ) ) {
			return;
		}
		for ( int i = 0 ; i < EFFECT_MAX ; i++ ) {
			switch ( eff[i].phase ) {
			case ePhase.eDelay:
				eff[i].delay -= Frame.delta;
				if ( eff[i].delay <= 0 ) {
					eff[i].phase = ePhase.ePlay;
					eff[i].sprite.alpha = 1f;
					eff[i].sprite.PlayAnim( eff[i].anim.name );
				}
				break;
			case ePhase.ePlay:
				eff[i].wait -= Frame.delta;
				if ( eff[i].wait <= 0 ) {
					eff[i].phase = ePhase.eOut;
				}
				break;
			case ePhase.eOut:
				// With fadeOutSpeed 0.2, alpha reaches 0 after a total delta of 5; with 0.1 it
				// takes 10.
				eff[i].sprite.alpha -= Frame.delta * eff[i].fadeOutSpeed;
				if ( eff[i].sprite.alpha <= 0 ) {
					// Hiding keeps the sprite allocated; it is removed only when SetEffect reuses
					// this slot.
					spriteManager.HideSprite( eff[i].sprite );
					eff[i].phase = ePhase.none;
				}
				break;
			}
			// Only DAMAGE sets scaleSpeed, so only it grows, including during a delay. With 0.1,
			// scale goes from 1 to 1.3 after a delta of 3. The size comes from the stored base
			// size, and the sprite is re-placed at the stored UI position.
			if ( eff[i].phase != ePhase.none && eff[i].scaleSpeed > 0 ) {
				eff[i].scale += eff[i].scaleSpeed * Frame.delta;
				eff[i].sprite.SetSizeXY( eff[i].scale * eff[i].size.x, eff[i].scale * eff[i].size.y );
				eff[i].sprite.clientTransform.position = eff[i].pos;
				eff[i].sprite.Transform();
			}
		}
	}


	/// <summary>
	/// エフェクトのセットを行う.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="pos">Position.</param>
	/// <param name="scale">Scale.</param>
	/// <param name="angle">Angle.</param>
	public void SetEffect( Effect_ID id, Vector2 pos, Vector2 scale, float angle ) {
		SetEffect( id, pos, scale, angle, 0 );
	}

	/// <summary>
	/// エフェクトのセットを行う.(遅延付き)
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="pos">Position.</param>
	/// <param name="scale">Scale.</param>
	/// <param name="angle">Angle.</param>
	/// <param name="delay">Delay.</param>
	public void SetEffect( Effect_ID id, Vector2 pos, Vector2 scale, float angle, int delay) {
		// The slot still holds an earlier effect, so that sprite is removed from the manager
		// first, even if it is still playing.
		if ( eff[index].sprite != null ) {
			Remove( index );
		}
		switch( id ) {
		case Effect_ID.BIG:
		case Effect_ID.MIDDLE:
		case Effect_ID.SMALL:
			eff[index] = new Eff();
			// BIG, MIDDLE and SMALL are 0, 1 and 2 and index these arrays; MIDDLE, for example,
			// takes a 144-by-32 strip at y 448.
			int[] Y = {	400, 400+48, 400+48+32	};
			int[] S = {	48,	32,	16	};
			eff[index].sprite = spriteManager.AddSpriteBB ( this.gameObject, 48 * 3 * scale.x, S[(int)id] * scale.y, 0, Y[(int)id], 48 * 3, S[(int)id], false );
			eff[index].anim = new UVAnimation();
			Vector2 start = spriteManager.PixelCoordToUVCoord ( 0, 0 );
			Vector2 UV = spriteManager.PixelSpaceToUVSpace( 256, 32 );
			eff[index].anim.name = "sword";
			eff[index].anim.loopCycles = 0;
			eff[index].sprite.AddAnimation( eff[index].anim );
			eff[index].wait = 5f;
			eff[index].fadeOutSpeed = 0.2f;
			break;
		case Effect_ID.HIT_SWORD:
		case Effect_ID.HIT_SPEAR:
		case Effect_ID.HIT_AX:
			eff[index] = new Eff();
			int[] X = {	0, 48, 96 };
			// Subtracting HIT_SWORD maps sword, spear and axe to x 0, 48 and 96 on the row at y
			// 400.
			eff[index].sprite = spriteManager.AddSpriteBB ( this.gameObject, 48 * scale.x, 48 * scale.y, X[(int)id-(int)Effect_ID.HIT_SWORD], 400, 48, 48, false );
			eff[index].anim = new UVAnimation();
			eff[index].wait = 10f;
			eff[index].fadeOutSpeed = 0.1f;
			break;
		case Effect_ID.DAMAGE:
			eff[index] = new Eff();
			eff[index].sprite = spriteManager.AddSpriteBB ( this.gameObject, 48 * scale.x, 48 * scale.y, 48*3, 400, 48, 48, false );
			eff[index].anim = new UVAnimation();
			eff[index].wait = 3f;
			eff[index].fadeOutSpeed = 0.2f;
			eff[index].scaleSpeed = 0.1f;
			eff[index].scale = 1;
			eff[index].size = new Vector2( 48 * scale.x, 48 * scale.y );
			// Clamps x so that the 48*scale.x-wide sprite stays on screen horizontally; with
			// scale.x 2 and pos.x 10, x becomes 48.
			if ( 48 * scale.x / 2 > pos.x ) {
				pos.x = 48 * scale.x / 2;
			}
			if ( pos.x > Screen.width - 48 * scale.x / 2 ) {
				pos.x = Screen.width - 48 * scale.x / 2;
			}
			break;
		}
		// Conversion happens after clamping. The stored UI position is what Update reuses while
		// scaling.
		pos = GameScreen.ScreenToUI( pos );
		eff[index].pos = pos;
		eff[index].sprite.clientTransform.position = pos;
		eff[index].sprite.clientTransform.rotation = Quaternion.AngleAxis( angle, Vector3.forward );
		eff[index].sprite.Transform();
		eff[index].index = eff[index].sprite.index = index;
		spriteManager.ShowSprite( eff[index].sprite );
		// A positive delay starts the sprite invisible; Update later sets alpha to 1 and starts
		// the animation once the delay reaches zero.
		if ( delay > 0 ) {
			eff[index].sprite.alpha = 0f;
			eff[index].delay = delay;
			eff[index].phase = ePhase.eDelay;
		} else {
			eff[index].sprite.alpha = 1f;
			eff[index].sprite.PlayAnim( eff[index].anim.name );
			eff[index].phase = ePhase.ePlay;
		}
		index = ( index + 1 < EFFECT_MAX )? index + 1 : 0;
	}

	private void Remove( int n ) {
		spriteManager.RemoveSprite( eff[n].sprite );
		eff[n].sprite = null;
		eff[n].phase = ePhase.none;
	}
}
