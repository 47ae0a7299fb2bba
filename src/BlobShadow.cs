/*
 * A ground shadow that tracks a target transform. Start must run first because it caches the
 * renderer and transform. Appeare attaches the target and fades the shadow in over m_AnimMax frame
 * units. LateUpdate then keeps it under the target at a fixed height and shrinks it as the target
 * rises above its height at attach time. Disappear fades it out from its current alpha, and
 * Deactivate hides it.
 */
using UnityEngine;

public class BlobShadow : MonoBehaviour
{
	public enum eState
	{
		eNonActive = 0,
		eAppeare,
		eMain,
		eDisappear
	};

	/// <summary>
	/// Fade length in Frame.delta units.
	/// </summary>
	private const	float m_AnimMax		= 30.0F;
	private const float SHADOW_HEIGHT = 0.01f;

	private MeshRenderer	m_MR			= null;
	private float			m_AnimCount		= 0.0F;
	private Transform		m_ThisTransform	= null;
	private Transform		m_BaseTransform	= null;

	private float			m_DefHeight		= 0.0f;

	private eState			m_state			= eState.eNonActive;

	private float			m_BaseScale		= 1.0f;
	private float			m_BaseHeight	= 1.5f;
	
	void Awake()
	{
	}

	void Start ()
	{
		Helper.SetRenderOrder(gameObject, 1009);
		
		m_MR			= GetComponentInChildren<MeshRenderer>();
		m_ThisTransform = transform;
		
		m_MR.enabled	= false;
		m_AnimCount		= 0.0F;
		m_state			= eState.eNonActive;
	}
	
	void LateUpdate ()
	{
		switch (m_state)
		{
		case eState.eAppeare:
			
			// 表示位置を更新
			Vector3 tempPos1 = m_BaseTransform.position;
			tempPos1.y = SHADOW_HEIGHT;
			m_ThisTransform.position = tempPos1;
			
			// アニメーション
			m_AnimCount += Frame.delta;
			m_AnimCount = (m_AnimCount < m_AnimMax) ? m_AnimCount : m_AnimMax;
			float col = m_AnimCount / m_AnimMax;
			col = Mathf.Min(col, 1.0F);
			m_MR.material.color = new Color(1.0F, 1.0F, 1.0F, col);
			
			if (m_AnimCount >= m_AnimMax)
			{
				m_state = eState.eMain;
			}
			
			break;

		case eState.eMain:
			
			// 表示位置を更新
			Vector3 tempPos2 = m_BaseTransform.position;
			tempPos2.y = SHADOW_HEIGHT;
			m_ThisTransform.position = tempPos2;
			
			// スケール計算
			float heightDiff = m_BaseTransform.position.y - m_DefHeight;
			// 0 at or below the attach height, rising toward 1 as the target climbs. Example: base
			// 1.5 raised by 1.5 gives 1 - 1.5/3 = 0.5; with m_BaseScale 1 the scale is 0.5.
			float height = 1f - (m_BaseHeight / Mathf.Max(m_BaseHeight, m_BaseHeight + heightDiff));

			height = 1f - (height * m_BaseScale);
	
			m_ThisTransform.localScale = new Vector3(height, 1f, height);
			
			break;
			
		case eState.eDisappear:
			
			// アニメーション
			m_AnimCount -= Frame.delta;
			// Counts down from wherever the fade-in reached, so an interrupted appearance fades
			// out from its current alpha.
			float col1 = m_AnimCount / m_AnimMax;
			col1 = Mathf.Min(col1, 1.0F);
			m_MR.material.color = new Color(1.0F, 1.0F, 1.0F, col1);
			
			if (m_AnimCount <= 0.0F)
			{
				Deactivate();
			}
			
			break;
		}
	}
	
	//============================================================
	// アクセスファンクション
	//============================================================
	
	// 表示
	public void Appeare(Transform baseTransform)
	{
		Vector3 tempPos = baseTransform.position;
		// This initial height is replaced by SHADOW_HEIGHT on the next LateUpdate.
		tempPos.y				= 0.001f;
		m_ThisTransform.position= tempPos;

		m_BaseTransform			= baseTransform;
		m_DefHeight				= m_BaseTransform.position.y;

		m_MR.enabled			= true;
		m_MR.material.color		= new Color(1.0F, 1.0F, 1.0F, 0.0F);
		m_AnimCount				= 0.0F;
		m_state					= eState.eAppeare;
	}

	// 消えていくように
	public void Disappear()
	{
		m_state					= eState.eDisappear;
	}
	
	// 即座に消す
	public void Deactivate()
	{
		m_MR.enabled			= false;
		m_state					= eState.eNonActive;
	}

	// α値
	public float alpha
	{
		get { return m_MR.material.color.a; }
		set { m_MR.material.color = new Color(1.0F, 1.0F, 1.0F, value); }
	}

	// スケールの増加割合
	public void SetBaseScale(float scl)
	{
		m_BaseScale = scl;
	}

	public void SetBaseHeight(float scl)
	{
		m_BaseHeight = scl;
	}

	// 表示完了
	public bool IsInAnimeDone()
	{
		return (m_AnimCount >= m_AnimMax);
	}

	// 非表示完了
	public bool IsOutAnimDone()
	{
		return (m_AnimCount <= 0.0F);
	}
	
	public Transform GetTransform()
	{
		return m_ThisTransform;
	}
}
