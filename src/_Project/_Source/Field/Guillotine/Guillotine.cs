/*
 * Animates a guillotine hazard that either swings like a pendulum (eFree) or drops along its up
 * axis and rises again (eCycle). It fades its mesh with the field's color and damages the player
 * on contact while attacking. Update first applies the field color times the FieldLight unlit
 * color to the renderer, then advances the animation only in field mode. Nothing moves while
 * gimmicks are paused.
 */
using UnityEngine;

public class Guillotine : FieldObject {
	public enum eAnimID
	{
		eFree = 0,
		eCycle,
	};

	public eAnimID m_AnimID;
	/// <summary>
	/// Length of one full swing period in eFree mode, in units of Frame.delta.
	/// </summary>
	public float m_FreeAnimFrame = 60f;
	public float m_CycleStartOff = 2.75f;
	public float m_CycleAppearFrame = 5f;
	public float m_CyclePrepareFrame = 5f;
	public float m_CycleAttackFrame = 5f;
	public float m_CycleBackFrame = 20f;
	
	private enum eCycleState
	{
		eCycleAppear = 0,
		eCyclePrepare,
		eCycleAttack,
		eCycleBack,
	};

	private enum eRenderStep
	{
		eDontRender = 0,
		eAlphaRender,
		eRender,
	}

	private float m_CycleTotalFrame;

	private SndPlayer m_SE;

	private Transform m_ThisTransform;

	private Vector3 m_BasePosition = Vector3.zero;
	private Vector3 m_BaseRotation = Vector3.zero;

	private MeshRenderer m_mr;
	private float m_AnimFrame;

	private eCycleState m_CycleState;
	private bool m_bAttacking;
	private eRenderStep m_RS = eRenderStep.eRender;

	void Awake() {
		m_ThisGO = this.gameObject;
	}

	// Use this for initialization
	void Start () {
		m_ThisTransform = transform;

		m_BasePosition = m_ThisTransform.position;
		m_BaseRotation = m_ThisTransform.eulerAngles;

		m_CycleState = eCycleState.eCycleAppear;
		m_AnimFrame = 0f;
		m_bAttacking = false;

		// The cycle runs these four phases in order; with the defaults it lasts 5+5+5+20 = 35
		// units of delta.
		m_CycleTotalFrame = m_CycleAppearFrame + m_CyclePrepareFrame + m_CycleAttackFrame + m_CycleBackFrame;

		m_mr = GetComponentInChildren<MeshRenderer>();
		m_SE = GetComponentInChildren<SndPlayer>();

		// Starts hidden so the first visible frame passes through EnableRender.
		m_RS = eRenderStep.eDontRender;
		m_ID = eID.eGuillotine;

		Helper.SetRenderOrder( m_mr, 1012 );
	}
	
	// Update is called once per frame
	void Update () {
		GameSystem gs = GameSystem.Instance;
		//Pauseの状態確認
		if( gs.IsPausedGimmick() ) {
			return;
		}

		Field fld = gs.GetField();
		if (fld != null) {
			FieldLight fldLight = gs.GetFieldLight();
			Color col = fld.GetFieldColor() * fldLight.GetMatrialColorForUnlight();
			if (col.a <= 0.0f) {
				// m_RS records the last render step applied, so this branch disables the renderer
				// only when it was not already hidden.
				if (m_RS != eRenderStep.eDontRender) {
					Helper.EnableRender(m_mr, false);
					m_RS = eRenderStep.eDontRender;
				}
			} else if (col.a < 1.0f) {
				if (m_RS != eRenderStep.eAlphaRender) {
					Helper.EnableRender(m_mr, true);
					m_RS = eRenderStep.eAlphaRender;
				}
				Helper.SetRenderColor (m_mr, col);
			} else {
				if (m_RS != eRenderStep.eRender) {
					Helper.EnableRender (m_mr, true);
					Helper.SetRenderColor (m_mr, col);
					m_RS = eRenderStep.eAlphaRender;
				}
			}
		}

		if (gs.IsFieldMode()) {
			if (m_AnimID == eAnimID.eFree) {
				Vector3 v = Vector3.zero;
				v = m_BaseRotation;
				// The angle is cos(2π·frame/period)·90. With a period of 60, frame 0 gives 90°,
				// frame 15 gives 0° and frame 30 gives -90°.
				v.z = Mathf.Cos ( m_AnimFrame / m_FreeAnimFrame * Mathf.PI * 2f) * 90f;
				m_ThisTransform.eulerAngles = v;
				m_bAttacking = true;
				// Plays the sound when period/4-3 or 3·period/4-3 falls within this step: 12 and
				// 42 for a period of 60, three units before each 0° crossing. It fires once per
				// crossing whatever the step size.
				if (m_FreeAnimFrame / 4f - 3f > m_AnimFrame &&
				    m_FreeAnimFrame / 4f - 3f <= m_AnimFrame + Frame.delta ||
				    m_FreeAnimFrame * 3f / 4f - 3f > m_AnimFrame &&
				    m_FreeAnimFrame * 3f / 4f - 3f <= m_AnimFrame + Frame.delta) {
					m_SE.ReqPlay();
				}
				m_AnimFrame += Frame.delta;
				if (m_AnimFrame > m_FreeAnimFrame) {
					m_AnimFrame -= m_FreeAnimFrame;
				}
			} else if (m_AnimID == eAnimID.eCycle) {
				float x;
				float y = 0f;
				switch (m_CycleState)
				{
				case eCycleState.eCycleAppear:
					// y scales m_CycleStartOff: appear eases from 1.0 to 0.9, prepare holds 0.9,
					// attack drops to 0 and back rises to 1. With 2.75 that gives 2.75, 2.475, 0
					// and 2.75.
					y = Mathf.Lerp(1f, 0.9f, m_AnimFrame / m_CycleAppearFrame) * m_CycleStartOff;
					m_AnimFrame += Frame.delta;
					if (m_AnimFrame > m_CycleAppearFrame) {
						m_CycleState = eCycleState.eCyclePrepare;
					}
					break;
				case eCycleState.eCyclePrepare:
					y = 0.9f * m_CycleStartOff;
					m_AnimFrame += Frame.delta;
					if (m_AnimFrame > m_CycleAppearFrame + m_CyclePrepareFrame) {
						m_SE.ReqPlay();
						m_CycleState = eCycleState.eCycleAttack;
					}
					break;
				case eCycleState.eCycleAttack:
					// In eCycle mode only this phase damages; m_bAttacking clears when the attack
					// window ends.
					m_bAttacking = true;
					x = m_AnimFrame - (m_CycleAppearFrame + m_CyclePrepareFrame);
					y = Mathf.Lerp(0.9f, 0f, x / m_CycleAttackFrame) * m_CycleStartOff;
					m_AnimFrame += Frame.delta;
					if (m_AnimFrame > m_CycleAppearFrame + m_CyclePrepareFrame + m_CycleAttackFrame) {
						m_CycleState = eCycleState.eCycleBack;
						m_bAttacking = false;
					}
					break;
				case eCycleState.eCycleBack:
					x = m_AnimFrame - (m_CycleAppearFrame + m_CyclePrepareFrame + m_CycleAttackFrame);
					y = Mathf.Lerp(0f, 1f, x / m_CycleBackFrame) * m_CycleStartOff;
					m_AnimFrame += Frame.delta;
					if (m_AnimFrame > m_CycleTotalFrame) {
						m_CycleState = eCycleState.eCycleAppear;
						m_AnimFrame = 0f;
					}
					break;
				}
				// y = 0 puts the blade at its Start position, and the offset follows the current
				// up vector.
				m_ThisTransform.position = m_BasePosition + y * m_ThisTransform.up;
			}
		}
	}

	void OnTriggerEnter(Collider col) {
		if (m_bAttacking == true) {
			PlayerAct player = GameSystem.Instance.GetPlayer();
			if (col.gameObject.Equals (player.GetGameObject ()) == true) {
				Vector3 v1 = Vector3.zero;
				v1 = player.GetTransform ().position - m_ThisTransform.position;
				v1.y = 0f;
				v1 = MathFunc.Normalize(ref v1);
				// Damage is max HP times DAMAGE_LV_TBL[0] times 1.5, pushed along the horizontal
				// direction from the guillotine to the player.
				player.DamageOnField (player.GetHpMax () * PlayerAct.DAMAGE_LV_TBL [0] * 1.5f, v1);
			}
		}
	}
}
