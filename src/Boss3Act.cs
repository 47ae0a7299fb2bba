/*
 * Drives a boss fight that launches up to three kinds of projectile: blades that detach from the
 * body and fly at the player, lasers drawn as line renderers, and a single electric ball.
 * Animation events move each projectile slot through its states: evtPrepare sets Appear, evtReady
 * sets Ready, evtFire sets Fire, and evtAtk or damage sets Return. Each event fills per-slot start
 * and end poses and an interpolation speed. BattleMain advances each slot's weight every frame and
 * applies the result. BattleMain also steps a timed death sequence of particles and white fades,
 * and that sequence gates IsCompleteToDown.
 */
using UnityEngine;
using System.Collections;

//========================================
// スメラギ戦
//========================================
public class Boss3Act : EnemyActBase
{
	//============================
	// Define
	//============================
	private const int ProjMax = 8;   // 誘導弾最大数
	private const int BladeMax = 8;  // ブレード数
	private const int LaserMax = 8;  // レーザー数
	/// <summary>
	/// Full scale of the muzzle light quad, reached when the Ready weight hits 1.
	/// </summary>
	private const float m_LaserLightSize = 20.0f;
	/// <summary>
	/// Beam width used in Init and evtReady; the Return state shrinks it to zero.
	/// </summary>
	private const float m_LaserBeamSize = 0.4f;
	private const float m_E_BallSizeMax = 4.0f;

	// デスイベントフェーズ
	private enum eDeathEvPhase
	{
		None = 0,
		Start = 1,
		Particle = 2,
		FadeOut = 3,
		FadeIn = 4,
		End = 5,
	}

	// 誘導弾状態
	private enum eProjState
	{
		Idle = 0,
		Appear = 1,
		Ready = 2,
		WaitFire = 3,
		Fire = 4,
		Return = 5,
	}

	// 誘導弾種類
	private enum eProjType
	{
		Blade = 0,
		Laser = 1,
		E_Ball = 2,
		Max = 3,
	}

	// ディフェンスブレード.
	                                                                  private static string[] m_BladeName = 
	{
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_01/blade_01_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_02/blade_02_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_03/blade_03_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_04/blade_04_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_05/blade_05_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_06/blade_06_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_07/blade_07_L",  
		"boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_08/blade_08_L",  
	};

	//  レーザー.
	                                                                  private static string m_LaserObjName = "Enemy/Laser";
	private static string m_LaserLightObjName = "LaserEmitLight";

	// エイキューブ.
	                                                                  private static Vector3 m_BallAppearPos = new Vector3(0.0f, 2.55f, 1.2f);
	private static string m_E_BallObjeName = "Enemy/E-Ball";

	/// <summary>
	/// Outer index is the eProjType value and each inner length sets the slot count for that type:
	/// 8 blade, 8 laser, 1 ball. An empty path means no transform is looked up for that slot.
	/// </summary>
	private static string[][] m_ProjName = new string[][]
	{
		m_BladeName,
		m_BladeName,
		new string[]{ string.Empty },
	};

	private static Vector3 m_PhotonPos = new Vector3(0.0f,0.0f,2.0f);
	private static string m_PhotonName = "Enemy/photon";

	//============================

	private GameObject m_E_BallObject;
	private E_Ball m_E_Ball;
	private GameObject m_Photon;
	private Renderer m_PhotonRenderer;
	private ParticleEmitter m_PhotonEmitter;
	private eDeathEvPhase m_DeathEvPhase;

	private float m_DeathEvPhaseTimer;

	/// <summary>
	/// Each of these jagged arrays is indexed [type][id], and Init allocates each inner array to
	/// the length of m_ProjName[type].
	/// </summary>
	private eProjState[][] m_ProjState = new eProjState[(int)eProjType.Max][];	//誘導弾状態
	private Vector3[][] m_ProjStartPos = new Vector3[(int)eProjType.Max][];	//始点位置
	private Vector3[][] m_ProjEndPos = new Vector3[(int)eProjType.Max][];		//終点位置
	private Quaternion[][] m_ProjStartRot = new Quaternion[(int)eProjType.Max][];	//始点回転
	private Quaternion[][] m_ProjEndRot = new Quaternion[(int)eProjType.Max][];	//終点回転
	private float[][] m_ProjStartScale = new float[(int)eProjType.Max][];		//始点サイズ
	private float[][] m_ProjEndScale = new float[(int)eProjType.Max][];		//終点サイズ
	private float[][] m_ProjIntpW = new float[(int)eProjType.Max][];		//補間ウェイト
	private float[][] m_ProjIntpSpd = new float[(int)eProjType.Max][];		//補間ウェイトの増分値
	private Transform[][] m_ProjParentTransform = new Transform[(int)eProjType.Max][];	//親トランスフォーム
	private Transform[][] m_ProjTransform = new Transform[(int)eProjType.Max][];	//トランスフォーム

	private EnemyAtkInfoBase.AtkInfo m_atkInfo2;
	private EnemyAtkInfoBase.AtkInfo m_atkInfo3;
	GameObject[] m_LaserObject = new GameObject[LaserMax];
	LineRenderer[] m_LineRenderer = new LineRenderer[LaserMax];
	GameObject[] m_LaserLightObject = new GameObject[LaserMax];	//レーザーサーチライト光源ポイントライトオブジェクト
	Renderer[] m_LaserLightRenderer = new Renderer[LaserMax];		//レーザーサーチライト光源ポイントライトレンダー
	/// <summary>
	/// Indexed by laser id, so RestructAtkInfo gives each randomly chosen laser the damage area
	/// that belongs to its slot.
	/// </summary>
	eDamageArea[] m_LaserDmgArea = new eDamageArea[]
										{
										eDamageArea.Center,
										eDamageArea.Left,
										eDamageArea.LeftEnd,
										eDamageArea.LeftEnd,
										eDamageArea.RightEnd,
										eDamageArea.RightEnd,
										eDamageArea.Right,
										eDamageArea.Center
										};

	//============================
	// Public Functions
	//============================
	//============================
	// Private Functions
	//============================
	//--------------------------------------
	// 初期化
	//--------------------------------------
	protected override void Init()
	{
		// 誘導弾関連配列初期化
		for( int j = 0 ; j < m_ProjName.Length ; j++ )
		{
			// The outer arrays exist from construction, but inner arrays only exist after this
			// loop, so every event handler depends on Init having run.
			int num = m_ProjName[j].Length;

			m_ProjState[j] = new eProjState[num];
			m_ProjStartPos[j] = new Vector3[num];
			m_ProjEndPos[j]=new Vector3[num];
			m_ProjStartRot[j]=new Quaternion[num];
			m_ProjEndRot[j]=new Quaternion[num];
			m_ProjStartScale[j]=new float[num];
			m_ProjEndScale[j]=new float[num];
		
			m_ProjIntpW[j]=new float[num];		//補間ウェイト
			m_ProjIntpSpd[j]=new float[num];		//補間ウェイトの増分値
		
			m_ProjParentTransform[j]=new Transform[num];	//親
			m_ProjTransform[j]=new Transform[num];	//誘導弾

			for( int i = 0 ; i < m_ProjName[j].Length ; i++ )
			{
				// トランスフォーム
				if( m_ProjName[j][i] != string.Empty )
				{
					m_ProjTransform[j][i] = m_ThisTransform.Find( m_ProjName[j][i] );	//誘導弾ポインタ
					// The original parent is kept so that return and reset can fly back to it and
					// re-attach.
					m_ProjParentTransform[j][i] = m_ProjTransform[j][i].parent;			//親取得
				}

				m_ProjState[j][i] = eProjState.Idle;	//状態
			}
		}

		// レーザー
		for( int i = 0 ; i < LaserMax ; i++ )
		{
			// レーザーオブジェクト
			if( i == 0 )
			{
				// Only the first laser comes from the scene; the other seven are Instantiate
				// copies of it, so any setup done on it before this loop is carried into the
				// copies.
				m_LaserObject[i] = GameObject.Find( m_LaserObjName );					//レーザーオブジェクト
			}
			else
			{
				m_LaserObject[i] = (GameObject)Instantiate( m_LaserObject[0] );	//インスタンス
			}
			m_LaserObject[i].transform.parent = m_ThisTransform;						//親子付け
			m_LineRenderer[i] = m_LaserObject[i].GetComponentInChildren<LineRenderer>();	//レーザーラインコンポーネント
			m_LineRenderer[i].SetColors( Color.red, Color.green );						//色設定
			m_LineRenderer[i].enabled = false;											//見えなくする
			m_LineRenderer[i].SetWidth(m_LaserBeamSize, m_LaserBeamSize);					//太さ設定
			m_LineRenderer[i].SetVertexCount(2);										//始点と終点２点
			m_LineRenderer[i].castShadows = false;
			m_LineRenderer[i].receiveShadows = false;
			Helper.SetRenderOrder( m_LineRenderer[i], 1011 );							//描画優先度設定

			// レーザー光源ポイントライト
			m_LaserLightObject[i] = m_LaserObject[i].transform.Find( m_LaserLightObjName ).gameObject;	//光源ポイントライトオブジェクト
			m_LaserLightRenderer[i] = m_LaserLightObject[i].GetComponentInChildren<MeshRenderer>();		//光源ポイントライトメッシュレンダー
			// A zero scale hides the light until the Ready state grows it toward m_LaserLightSize.
			m_LaserLightObject[i].transform.localScale = new Vector3 (0f, 0f, 0f);						//最初は透明
			Helper.SetRenderOrder( m_LaserLightRenderer[i], 1011 );										//描画優先度
		}
		Helper.EnableRender( m_LaserLightRenderer, false );		//全部見えなくする

		// Eボール
		m_E_BallObject = GameObject.Find( m_E_BallObjeName );	//Eボールオブジェクト
		m_E_Ball = m_E_BallObject.GetComponent<E_Ball>();			//Eボールスクリプト

		// フォトンソード
		m_Photon = GameObject.Find( m_PhotonName );	//オブジェクトポインタ
		m_PhotonRenderer = m_Photon.GetComponent<ParticleRenderer>();	//光線レンダーパーティクル
		m_PhotonRenderer.enabled = false;	//描画しない
		Helper.SetRenderOrder( m_PhotonRenderer, 1013 );	//描画設定
		m_PhotonEmitter = m_Photon.GetComponent<ParticleEmitter>();	//光線レンダーパーティクルエミッター
		// The photon effect sits 2 units along world Z from the boss's position at Init time and
		// is not moved afterwards in this class.
		m_Photon.transform.position = m_ThisTransform.position + m_PhotonPos;	//位置設定

		// 影
		m_Shadow.SetBaseHeight( 3.0f * m_EneSize );

		// 攻撃情報コピー
		CopyAtkInfo();
	}

	//--------------------------------------
	// 戦闘メイン
	//--------------------------------------
	protected override void BattleMain()
	{
		// 誘導弾
		for( int j = 0 ; j < m_ProjName.Length ; j++ )
		{
			for( int i = 0 ; i < m_ProjName[j].Length ; i++ )
			{
				// Each of the flags below decides whether its interpolated position, rotation or
				// scale is written to the slot's transform after the switch. A state that leaves a
				// flag false leaves that property untouched this frame.
				float Intp = 0; //補間補間 0:第一引数のベクトルを参照する 1:第二引数のベクトルを参照する
				float IntpPos = 0; //補間補間 0:第一引数のベクトルを参照する 1:第二引数のベクトルを参照する
				float IntpRot = 0; //補間補間 0:第一引数のベクトルを参照する 1:第二引数のベクトルを参照する
				float IntpScale = 0; //補間補間 0:第一引数のベクトルを参照する 1:第二引数のベクトルを参照する
				bool IsRot = false, IsPos = false, IsScale = false;
				// Local copies are used because the Return states replace end with the parent's
				// current position, so the projectile follows a boss that moves while it is
				// returning.
				Vector3 start = m_ProjStartPos[j][i], end = m_ProjEndPos[j][i];
				Quaternion startrot = m_ProjStartRot[j][i], endrot = m_ProjEndRot[j][i];
				float startscale = m_ProjStartScale[j][i], endscale = m_ProjEndScale[j][i];

				switch( (eProjType)j )
				{
					//-----ブレード-----//
					case eProjType.Blade:
						if( m_ProjState[j][i] == eProjState.Ready )	//準備
						{
							// The weight grows by speed times frame time; with a speed of 2 per
							// second, it reaches 1 after half a second and then the Min holds it
							// there.
							IntpRot = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;	//加算
							IntpRot = Mathf.Min( IntpRot, 1.0f );									//Min
							IsRot = true;
						}
						else if( m_ProjState[j][i] == eProjState.Fire )	//発射中
						{
							Intp = IntpPos = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;	//加算
							IntpRot = IntpPos = Intp = Mathf.Min( Intp, 1.0f );								//Min
							IsPos = true;
							IsRot = true;
						}
						else if( m_ProjState[j][i] == eProjState.Return )	//帰還中
						{
							Intp = IntpPos = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;		//加算
							IntpPos = Intp = Mathf.Min( Intp, 1.0f );										//Min
							// In the first half of the return, rotation stays at the start: t=0.4
							// gives max(0,-0.2)=0. In the second half it is remapped to 0..1.
							IntpRot = Mathf.Max( 0.0f, Intp * 2.0f - 1.0f );						//前半は変化なしSin
							// 1 - sin(x*pi/2 + pi/2) equals 1 - cos(x*pi/2), an ease-in. For
							// example, t=0.75 gives x=0.5 and 1-0.707=0.293, and t=1 gives 1.
							IntpRot = 1.0f - Mathf.Sin((Mathf.PI * 0.5f) * (IntpRot) + (Mathf.PI * 0.5f) );		//後半変化イーズ
							IntpScale = Intp;
							end = m_ProjParentTransform[j][i].position;

							// When the weight is done, the slot is reset and re-parented instead
							// of being interpolated, because the flags stay false.
							if( Intp >= 1.0f )
							{
								resetProjctile( j, i );
							}
							else
							{
								IsScale = true;
								IsPos = true;
								IsRot = true;
							}
						}
						break;

					//-----レーザー-----//
					case eProjType.Laser:
						// The Appear state has no per-frame work for lasers.
						if( m_ProjState[j][i] == eProjState.Appear )	//出現
						{
						}
						else if( m_ProjState[j][i] == eProjState.Ready )	//準備
						{
							IntpRot = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;	//加算
							IntpRot = Mathf.Min( IntpRot, 1.0f );
							IsRot = true;

							IntpScale = IntpRot;	//発射口ライト

							// The muzzle light grows from 0 to 20 along with the aim rotation, and
							// it is pinned to the parent every frame because the laser object does
							// not follow it.
							float scale = Mathf.Lerp(0.0f, m_LaserLightSize, IntpScale);	//発射口ライトサイズ設定
							m_LaserLightObject[i].transform.localScale = new Vector3(scale, scale, 1.0f);	//サイズ設定
							m_LaserLightObject[i].transform.rotation = m_ProjParentTransform[j][i].transform.rotation;
							m_LaserLightObject[i].transform.position = m_ProjParentTransform[j][i].transform.position;
						}
						else if( m_ProjState[j][i] == eProjState.Fire )	//発射中
						{
							// This weight is not clamped, so the beam tip moves along the
							// start-to-end line at the rate set in fireProjctile.
							Intp = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;				//加算

							Vector3 pos = MathFunc.Lerp( ref start, ref end, Intp );

							m_LineRenderer[i].SetPosition(0, start);		//レーザーモード始点
							m_LineRenderer[i].SetPosition(1, pos);			//レーザーモード終点
						}
						else if( m_ProjState[j][i] == eProjState.Return )	//帰還中
						{
							IntpRot = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;		//加算
							IntpRot = Mathf.Min( IntpRot, 1.0f );										//Min
							Intp = IntpPos = IntpRot;

							// The light reaches zero size at half the return time: at t=0.25 the
							// factor is 0.5 and the scale is 10.
							IntpScale = Mathf.Min( IntpRot * 2.0f, 1.0f );

							end = m_ProjParentTransform[j][i].position;	//帰還位置

							float scale = Mathf.Lerp(m_LaserLightSize, 0.0f, IntpScale);
							m_LaserLightObject[i].transform.localScale = new Vector3(scale, scale, 1.0f);	//サイズ設定
							m_LaserLightObject[i].transform.rotation = m_ProjParentTransform[j][i].transform.rotation;
							m_LaserLightObject[i].transform.position = m_ProjParentTransform[j][i].transform.position;

							// The beam narrows four times faster: at t=0.125 the factor is 0.5 and
							// the width is 0.2. It is gone by a quarter of the return.
							IntpScale = Mathf.Min( IntpRot * 4.0f, 1.0f );
							scale = Mathf.Lerp(m_LaserBeamSize, 0.0f, IntpScale);
							m_LineRenderer[i].SetWidth(scale, scale);					//サイズ設定

							if( Intp >= 1.0f )
							{
								resetProjctile( j, i );
							}
							else
							{
								IsScale = true;
								IsPos = true;
								IsRot = true;
							}
						}
						break;

					//-----Eボール-----//
					case eProjType.E_Ball:
						if( m_ProjState[j][i] == eProjState.Appear )	//出現
						{
							// The ball grows from size 0 to 4 while the weight goes from 0 to 1,
							// at the speed set in evtPrepare.
							Intp = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;		//加算
							Intp = Mathf.Min( Intp, 1.0f );									//Min
							float scale = Mathf.Lerp(0.0f, m_E_BallSizeMax, Intp);

							m_E_Ball.SetSize(scale);
						}
						else if( m_ProjState[j][i] == eProjState.Fire )	//発射中
						{
							IntpPos = m_ProjIntpW[j][i] += m_ProjIntpSpd[j][i] * Frame.deltaSec;		//加算
							IntpPos = Mathf.Min( IntpPos, 1.0f );									//Min
							
							// The ball is moved through its own transform because its slot has no
							// entry in m_ProjTransform.
							m_E_Ball.GetTransform().position = MathFunc.Lerp( ref start, ref end, IntpPos );
						}
						break;
				}

				// 位置
				if( IsPos )
					m_ProjTransform[j][i].position = MathFunc.Lerp( ref start, ref end, IntpPos );

				// 角度
				if( IsRot )
					m_ProjTransform[j][i].rotation = Quaternion.Slerp( startrot, endrot, IntpRot );

				// サイズ
				if( IsScale )
				{
					// A uniform scale is taken from the x components stored by returnProjctile.
					float scale =  Mathf.Lerp(startscale, endscale, IntpScale);
					m_ProjTransform[j][i].localScale = new Vector3(scale, scale, scale);		
				}
			}
		}

		// デスイベント
		switch( m_DeathEvPhase )
		{
			// Entered from evtStart on Down with a 1.5 second timer. When the timer runs out, the
			// photon particles are shown and start emitting.
			case eDeathEvPhase.Start:
			{
				m_DeathEvPhaseTimer -= Frame.deltaSec;
				if( m_DeathEvPhaseTimer < 0.0f )
				{
					Helper.EnableRender( m_PhotonRenderer, true );	//描画をON
					m_PhotonEmitter.emit = true;	//エミットON
					m_DeathEvPhaseTimer = 2.0f;	//タイマー設定(フェードアウトに)
					m_DeathEvPhase = eDeathEvPhase.Particle;
				}
				break;
			}

			case eDeathEvPhase.Particle:	//パーティクル
			{
				m_DeathEvPhaseTimer -= Frame.deltaSec;	//タイマー
				if( m_DeathEvPhaseTimer < 0.0f )
				{
					// This sets a 2.5 second timer against a 2 second white fade-out, which leaves
					// a 0.5 second margin that the UI alpha formula uses.
					m_DeathEvPhaseTimer = 2.5f;	//タイマー設定
					m_DeathEvPhase = eDeathEvPhase.FadeOut;	//フェードアウト

					// フェードアウト
					GameSystem.Instance.GetFader().FadeOut( Frame.SecondToFrame(2.0f), Color.white );
				}
				break;
			}

			case eDeathEvPhase.FadeOut:	//フェードアウト
			{
				m_DeathEvPhaseTimer -= Frame.deltaSec;	//タイマー
				// Text alpha is (timer-0.5)/2: it is 1 at 2.5s, 0.5 at 1.5s and 0 at 0.5s, and
				// below zero after that.
				m_UIBattleMode.textAlpha = (m_DeathEvPhaseTimer - 0.5f) / 2.0f;	//バトルUI透明
				// Emission stops once the fader finishes, but the phase advances only when both
				// the fader is done and the timer has passed zero.
				if( GameSystem.Instance.GetFader().IsComplete )
				{
					m_PhotonEmitter.emit = false;	//エミットOFF
					if( m_DeathEvPhaseTimer < 0.0f )
					{
						m_DeathEvPhase = eDeathEvPhase.FadeIn;

						GameSystem.Instance.GetFader().FadeIn( Frame.SecondToFrame(2.0f), Color.white );	//フェードイン
						alpha = 0.0f;	//透明になる
						m_UIBattleMode.BattleHide();	//バトルUI退避
						m_Shadow.Deactivate();	//影を無効
						m_DeathEvPhaseTimer = 1.0f;
					}
				}
				break;
			}

			case eDeathEvPhase.FadeIn:	//フェードイン
			{
				if( GameSystem.Instance.GetFader().IsComplete )
				{
					m_DeathEvPhaseTimer -= Frame.deltaSec;

					// Tint alpha is 0.5 times the remaining timer, so the particles fade from 0.5
					// to 0 over one second after the fade-in completes.
					m_PhotonRenderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f * m_DeathEvPhaseTimer ));	//透明
					if( m_DeathEvPhaseTimer < 0.0f )
					{
						Helper.EnableRender( m_PhotonRenderer, false );	//描画をOFF
						m_DeathEvPhase = eDeathEvPhase.End;
					}
				}
				break;
			}
		}
	}

	//--------------------------------------
	// モーションイベント：攻撃開始
	//--------------------------------------
	public override void evtStart( AnimationState anim, EnemyAnimBase.eAnimID animID )
	{
		base.evtStart( anim, animID );
		// Outside the main scene state, the base handler still runs, but no attack is rebuilt and
		// no projectile is recalled.
		if( m_SceneState != eSceneState.eMain )	//メインではなかったら
		{
			return;
		}

		switch( animID )
		{
			case EnemyAnimBase.eAnimID.Atk2:
				// コンボレーザー
				RestructAtkInfo(1);
				break;
			case EnemyAnimBase.eAnimID.Atk3:
				// 一斉レーザー
				RestructAtkInfo(2);
				break;
			case EnemyAnimBase.eAnimID.Down:
			//-----被ダメ-----//
			case EnemyAnimBase.eAnimID.DamageS:
			case EnemyAnimBase.eAnimID.DamageL:
				// 誘導弾を帰還させる
				for( int j = 0 ; j < m_ProjName.Length ; j++ )
				{
					for( int i = 0 ; i < m_ProjName[j].Length ; i++ )
					{
						// The value 2.0 is a frame count that returnProjctile converts through
						// Frame.FrameToSecond. Idle slots and slots still attached to their parent
						// are skipped there.
						returnProjctile( j, i, 2.0f );	//2秒で帰る
					}
				}

				// デスイベント
				if( animID == EnemyAnimBase.eAnimID.Down )
				{
					m_DeathEvPhase = eDeathEvPhase.Start;
					// The death sequence runs only for Down. The damage animations share the
					// recall above but leave the death phase alone.
					m_DeathEvPhaseTimer = 1.5f;	//爆発しなくする
				}
				break;
		}
	}

	//--------------------------------------
	// モーションイベント：発射準備
	//--------------------------------------
	public override void evtPrepare(
		AnimationState anim,
		EnemyAnimBase.eAnimID animID,
		EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo
		)
	{
		int id = hitInfo.m_PrjID;	//ID
		int type = hitInfo.m_PrjType;	//種類

		Helper.Break( id >= 0, "[evtAppear] id error" );	//出現不可
		
		// Only the ball needs setup at this point. Every type, including blade and laser, is still
		// marked Appear below.
		switch( (eProjType)type )
		{
			// エレクトエッジ.
			case eProjType.E_Ball:
				if( m_E_BallObject == null )	//完全に代入されてなかったら
				{
					m_E_BallObject = GameObject.Find( m_E_BallObjeName );	//オブジェクト
					m_E_Ball = m_E_BallObject.GetComponent<E_Ball>();	//Eボールスクリプト
				}
				Vector3 EdgePos= m_BallAppearPos;	//出現位置
				// The appear offset is rotated by the boss's yaw only, so the ball always spawns
				// in front of and above the boss whatever way it faces.
				Quaternion q = Quaternion.AngleAxis( m_ThisTransform.eulerAngles.y, Vector3.up );	//回転クオータニオン
				EdgePos = q * EdgePos;	//回転
				m_E_Ball.GetTransform().position = m_ThisTransform.position + EdgePos;	//挿入
				m_E_Ball.Appear();	//登場
				m_E_Ball.SetSize( 0.0f );	//サイズ設定
				
				m_ProjIntpW[type][id] = 0.0f;	//補間ウェイト
				// The speed is set so that the weight reaches 1 after the prepare time divided by
				// the attack speed.
				m_ProjIntpSpd[type][id] = (1.0f / Frame.FrameToSecond(hitInfo.m_PrepareTime)) * m_EneParam.m_AtkSpeed;	//補間ウェイトの増分値;
				break;
		}

		m_ProjState[type][id] = eProjState.Appear;	//状態を出現
	}

	//--------------------------------------
	// モーションイベント：発射前
	//--------------------------------------
	public override void evtReady(
		AnimationState anim,
		EnemyAnimBase.eAnimID animID,
		EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo
		)
	{
		int id = hitInfo.m_PrjID;	//自分ID
		int type = hitInfo.m_PrjType;	//種類

		Helper.Break( id >= 0, "[evtPreFire] id error" );	//発射準備ミス

		switch( (eProjType)type )
		{
			//---- ブレード系 ----//
			case eProjType.Blade:
			case eProjType.Laser:
				// Attachを解除
				m_ProjTransform[type][id].parent = null;

				m_ProjStartPos[type][id] = m_ProjParentTransform[type][id].position;
				m_ProjStartRot[type][id] = m_ProjParentTransform[type][id].rotation;
				m_ProjEndPos[type][id]=GameSystem.Instance.GetDamagePlate().GetDamagePos(hitInfo.m_Area);

				// The end rotation faces from the parent toward the damage position; Ready slerps
				// to it so the projectile aims before firing.
				m_ProjEndRot[type][id] = Quaternion.LookRotation(m_ProjEndPos[type][id] - m_ProjStartPos[type][id]);
				m_ProjIntpW[type][id] = 0.0f;
				m_ProjIntpSpd[type][id] = (1.0f / Frame.FrameToSecond(hitInfo.m_ReadyTime)) * m_EneParam.m_AtkSpeed;

				//  ターゲットに向けるためのオフセット
				float dist2 = MathFunc.Distance (ref m_ProjStartPos [type][id], ref m_ProjEndPos [type][id]);
				// Pulling the end back along the line by m_ZOffset: a distance of 10 with an
				// offset of 2 gives a factor of 0.8, so the end lands 2 units short of the damage
				// position.
				m_ProjEndPos[type][id] = MathFunc.Lerp( ref m_ProjStartPos[type][id], ref m_ProjEndPos[type][id], ((dist2 - hitInfo.m_ZOffset) / dist2));

				switch( (eProjType)type )
				{
					case eProjType.Blade:	//-----ブレード-----//
						Quaternion add = Quaternion.AngleAxis(90.0f, Vector3.right);
						// Blades get an extra 90 degrees about local X on top of the aim rotation,
						// and fireProjctile then adds 90 degrees about Y.
						m_ProjEndRot[type][id] *= add;
						break;
					case eProjType.Laser:	//-----レーザー-----//
						m_LineRenderer[id].SetWidth(m_LaserBeamSize, m_LaserBeamSize);
						m_LaserLightRenderer[id].enabled = true;
						break;
				}

				break;

			//---- エレクトエッジ ----//
			case eProjType.E_Ball:
				m_ProjEndPos[type][id]=GameSystem.Instance.GetDamagePlate().GetDamagePos(hitInfo.m_Area);

				float dist = MathFunc.Distance (ref m_ProjStartPos [type][id], ref m_ProjEndPos [type][id]);
				// The same pull-back as above, measured from the ball's stored start position.
				m_ProjEndPos[type][id] = MathFunc.Lerp( ref m_ProjStartPos[type][id], ref m_ProjEndPos[type][id], ((dist - hitInfo.m_ZOffset) / dist));
				break;
		}

		m_ProjState[type][id] = eProjState.Ready;	//準備
	}

	//--------------------------------------
	// モーションイベント：発射
	//--------------------------------------
	public override void evtFire(
		AnimationState anim,
		EnemyAnimBase.eAnimID animID,
		EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo
		)
	{
		int id = hitInfo.m_PrjID;	//自分ID
		int type = hitInfo.m_PrjType;	//種類

		Helper.Break( id >= 0, "[evtFire] id error" );	//発射ミス

		// The travel time is the gap between the hit frame and the fire frame, converted to
		// seconds inside fireProjctile.
		fireProjctile( type, id, (hitInfo.m_Frame - hitInfo.m_FireFrame) );	//発射
	}

	//--------------------------------------
	// モーションイベント：帰還
	//--------------------------------------
	public override void evtReturnEnd( AnimationState anim, EnemyAnimBase.eAnimID animID, EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo )
	{
		int id = hitInfo.m_PrjID;	//自分ID
		int type = hitInfo.m_PrjType;	//種類

		Helper.Break( id >= 0, "[evtReturn] id error" );	//帰還ミス

		resetProjctile( type, id );
	}

	//--------------------------------------
	// モーションイベント：行動開始
	//--------------------------------------
	public override void evtAtk( AnimationState anim, EnemyAnimBase.eAnimID animID )
	{
		// 誘導弾の設定
		EnemyAtkInfoBase.AtkInfo atkInfo = GetAtkInfo( atkIdx );
		// The current hit is read before base.evtAtk is called, so its projectile is recalled
		// using the frame gap from that hit to its return frame.
		EnemyAtkInfoBase.AtkInfo.HitInfo hitInfo = atkInfo.m_Hit[m_HitIdx];
		
		int id = hitInfo.m_PrjID;
		int type = hitInfo.m_PrjType;
		// A negative id marks a hit with no projectile.
		if( id >= 0 )
		{
			returnProjctile( type, id, (hitInfo.m_ReturnFrame - hitInfo.m_Frame) );
		}

		base.evtAtk( anim, animID );
	}

	//--------------------------------------
	// 誘導弾発射
	//--------------------------------------
	protected void fireProjctile( int type, int id, float frame )
	{
		switch( (eProjType)type )
		{
			//---- ブレード系 ----//
			case eProjType.Blade:
			case eProjType.Laser:
				m_ProjState[type][id] = eProjState.Fire;

				// Fire starts from the parent's position but keeps the current aimed rotation. For
				// lasers, start and end rotations are equal, so the rotation does not change in
				// flight.
				m_ProjStartPos[type][id] = m_ProjParentTransform[type][id].position;
				m_ProjStartRot[type][id] = m_ProjTransform[type][id].rotation;
				m_ProjEndRot[type][id] = m_ProjTransform[type][id].rotation;
				m_ProjIntpW[type][id] = 0.0f;
				// The speed is derived the same way as in the other states: the weight reaches 1
				// after frame-to-seconds divided by the attack speed.
				m_ProjIntpSpd[type][id] = (1.0f / Frame.FrameToSecond(frame)) * m_EneParam.m_AtkSpeed;
				
				switch( (eProjType)type )
				{
					case eProjType.Blade:
						Quaternion add = Quaternion.AngleAxis(90.0f, Vector3.up);
						m_ProjEndRot[type][id] *= add;
						m_EnemyAnimBase.PlaySound( EnemyAnimBase.eSE_ID.Lnch_bld );	//発射音
						break;
					case eProjType.Laser:
						m_LineRenderer[id].enabled = true;	//見えるようにする
						m_EnemyAnimBase.PlaySound( EnemyAnimBase.eSE_ID.Lnch_lsr );	//発射音
						break;
				}

				break;

			//---- エレクトエッジ ----//
			case eProjType.E_Ball:
				m_ProjStartPos[type][id] = m_E_Ball.GetTransform().position;
				m_ProjIntpW[type][id] = 0.0f;
				m_ProjIntpSpd[type][id] = (1.0f / Frame.FrameToSecond(frame)) * m_EneParam.m_AtkSpeed;
				break;
		}

		m_ProjState[type][id] = eProjState.Fire;	//発射
	}

	//--------------------------------------
	// 誘導弾リセット
	//--------------------------------------
	protected void resetProjctile( int type, int id )
	{
		switch( (eProjType)type )
		{
			case eProjType.Blade:	//---- ブレード ----//
			case eProjType.Laser:	//---- レーザー ----//
				// The pose is restored before re-parenting, so the local transform matches the
				// parent. Scale returns to 1 after the Return state shrank it.
				m_ProjTransform[type][id].position = m_ProjParentTransform[type][id].position;
				m_ProjTransform[type][id].rotation = m_ProjParentTransform[type][id].rotation;
				m_ProjTransform[type][id].parent = m_ProjParentTransform[type][id];	//親子付け
				m_ProjTransform[type][id].localScale = Vector3.one;

				break;
		}

		switch( (eProjType)type )
		{
			//---- レーザー ----//
			case eProjType.Laser:
				m_LineRenderer[id].enabled = false;
				m_LaserLightRenderer[id].enabled = false;	//ライト消す

				break;

			//---- エレクトエッジ ----//
			case eProjType.E_Ball:
				// The ball disappears at once with a duration of 0, unlike the timed disappear in
				// returnProjctile.
				m_E_Ball.Disappear( 0.0f );
				break;
		}

		// Reset can run on slots that are already idle, as Reset does for every slot; each branch
		// only rewrites fixed values.
		m_ProjState[type][id] = eProjState.Idle;	//状態
	}

	//--------------------------------------
	// 誘導弾の帰還
	//--------------------------------------
	protected void returnProjctile( int type, int id, float frame )
	{
		if( m_ProjState[type][id] == eProjState.Idle )	//アイドルなら帰らない
		{
			return;
		}

		// A blade or laser still under its parent never launched, so there is nothing to fly back.
		// The ball has a null transform, so it passes this check.
		if( (m_ProjTransform[type][id] != null) && (m_ProjTransform[type][id].parent != null) )	//まだ子供なら
		{
			return;
		}

		switch( (eProjType)type )
		{
			case eProjType.Blade:	//---- ブレード ----//
			case eProjType.Laser:	//---- レーザー ----//
				m_ProjStartPos[type][id] = m_ProjTransform[type][id].position;					//現在位置
				m_ProjEndPos[type][id] = m_ProjParentTransform[type][id].position;				//終着位置
				m_ProjStartRot[type][id] = m_ProjTransform[type][id].rotation;					//現在角度
				m_ProjEndRot[type][id] = m_ProjParentTransform[type][id].rotation;				//終着角度
				m_ProjStartScale[type][id] = m_ProjTransform[type][id].localScale.x;			//現在大きさ
				// The end scale is multiplied by m_EneSize, so the returning projectile resizes
				// toward the parent's scaled size.
				m_ProjEndScale[type][id] = m_ProjParentTransform[type][id].localScale.x * m_EneSize;	//終着大きさ
				m_ProjIntpW[type][id] = 0.0f;													//補間ウェイト
				m_ProjIntpSpd[type][id] = (1.0f / Frame.FrameToSecond(frame)) * m_EneParam.m_AtkSpeed;	//補間ウェイトの増分値;
				break;
				
			//---- エレクトエッジ ----//
			case eProjType.E_Ball:
				// The ball just fades over the return time; its Return state has no interpolation
				// in BattleMain.
				m_E_Ball.Disappear( Frame.FrameToSecond(frame) );
				break;
		}

		m_ProjState[type][id] = eProjState.Return;	//帰還
	}

	/**
	 * @brief リセット
	 * @note  状態を待機に戻す
	 */

	//--------------------------------------
	// リセット
	//--------------------------------------
	public override void Reset()
	{
		// 誘導弾リセット
		for( int j = 0 ; j < m_ProjName.Length ; j++ )
		{
			for( int i = 0 ; i < m_ProjName[j].Length ; i++ )
			{
				// Every slot is reset, which re-attaches all blades and lasers and hides every
				// beam and light, before the base reset.
				resetProjctile( j, i );	//リセットプロジェクタイル
			}
		}

		base.Reset();
	}
	
	//--------------------------------------
	// 攻撃情報コピー
	//--------------------------------------
	protected void CopyAtkInfo()
	{
		// 攻撃の順番
		EnemyAtkInfoBase.AtkInfo atkInfo = Boss3AtkInfo.GetAtkInfo(1);	//攻撃コンボ
		// Attacks 1 and 2 are kept as Clone results, so RestructAtkInfo rewrites these copies
		// rather than the objects Boss3AtkInfo returns, and GetAtkInfo hands these copies out.
		m_atkInfo2 = atkInfo.Clone();
		atkInfo = Boss3AtkInfo.GetAtkInfo(2);	//攻撃一斉レーザー
		m_atkInfo3 = atkInfo.Clone();
	}
	
	// 攻撃情報作成
	protected void RestructAtkInfo( int atk )
	{
		// This sets how many lasers this attack fires; the count also sizes the new hit array.
		int LaserNum = Helper.GetIRandom(1,8);	//8本はないので

		// ランダム
		ArrayList RandomList = new ArrayList();	//登録エリアリスト
		for( int i = 0 ; i < LaserMax ; i++ )
		{
			RandomList.Add(i);	//0-7
		}

		// atkInfo is the Boss3AtkInfo template whose hits are cloned, and tmp is the stored copy
		// being rewritten.
		EnemyAtkInfoBase.AtkInfo tmp = m_atkInfo2, atkInfo = Boss3AtkInfo.GetAtkInfo(atk);

		//コンボレーザー.
		if( atk == 1 )
			tmp = m_atkInfo2;
		//一斉レーザー.
		else if( atk == 2 )
			tmp = m_atkInfo3;

		tmp.m_Hit = new EnemyAtkInfoBase.AtkInfo.HitInfo[LaserNum];

		for( int i = 0 ; i < LaserNum; i++ )
		{
			// 被らない
			int wkRandum = Helper.GetIRandom(0, RandomList.Count - 1);	//ランダム

			// Hit i keeps the template's timing for position i but is given the randomly chosen
			// laser id and that laser's damage area.
			tmp.m_Hit[i] = atkInfo.m_Hit[i].Clone();
			tmp.m_Hit[i].m_PrjID = (int)RandomList[wkRandum];	//単数
			tmp.m_Hit[i].m_Area = m_LaserDmgArea[(int)RandomList[wkRandum]];	//攻撃エリア

			RandomList.RemoveAt(wkRandum);	//リストに登録してあるやつを消す
		}
		// 当たり判定も調整.
		tmp.m_ReturnEndFrame = tmp.m_Hit[LaserNum-1].m_ReturnFrame + 10;
	}

	//--------------------------------------
	// ダウン完了判定
	//--------------------------------------
	public override bool IsCompleteToDown()
	{
		// Down completes only after the death sequence in BattleMain reaches End.
		if( m_DeathEvPhase != eDeathEvPhase.End )	//最終フェーズじゃなかったら
		{
			return false;
		}

		return true;
	}

	//--------------------------------------
	// 攻撃情報取得
	//--------------------------------------
	protected override EnemyAtkInfoBase.AtkInfo GetAtkInfo( int i )
	{
		// Attacks 1 and 2 return the mutable copies rebuilt by RestructAtkInfo; all other indices
		// come straight from Boss3AtkInfo.
		if(i == 1 ) return m_atkInfo2;
		if(i == 2 ) return m_atkInfo3;
		
		EnemyAtkInfoBase.AtkInfo atkInfo = Boss3AtkInfo.GetAtkInfo(i);
		return atkInfo;
	}

	//--------------------------------------
	// コンボ情報取得
	//--------------------------------------
	protected override EnemyAtkInfoBase.ComboInfo GetComboInfo( int i )
	{
		EnemyAtkInfoBase.ComboInfo comboInfo = Boss3AtkInfo.GetComboInfo(i);
		return comboInfo;
	}

	//----------------------
	// ACT有効判定
	//----------------------
	public override bool IsActEnable(eAct act)
	{
		// The listed acts always report disabled, and any other act reports enabled.
		switch( act )
		{
			// 未実装はパス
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
			case eAct.RndMove:
				return false;
		}

		return true;
	}
}
