/*
 * Holds two field lights and two battle lights, split in Awake by whether the light's object name
 * contains "battle", and switches which pair is enabled. Every LateUpdate it yaws the whole rig
 * about the world up axis so it faces opposite to the active camera's horizontal forward.
 * Guillotine reads m_MatColorForUnlight through GetMatrialColorForUnlight to tint its mesh.
 */
using UnityEngine;

/**
 フィールドライト
 */
public class FieldLight : MonoBehaviour
{
	public Color m_MatColorForUnlight;
	/// <summary>
	/// SwitchToField and SwitchToBattle touch indices 0 and 1 of both arrays, so two lights of each
	/// kind are expected as children.
	/// </summary>
	private Light[] m_FldLightArray = new Light[ 2 ];
	private Light[] m_BtlLightArray = new Light[ 2 ];
	private Transform m_ThisTransform;
	private bool m_bField = true;

	void Awake() {
		m_ThisTransform = transform;
		Light[] lightArray = GetComponentsInChildren<Light>();
		int fldCnt = 0;
		int btlCnt = 0;
		foreach( Light curLight in lightArray ) {
			if( curLight.gameObject.ToString().Contains( "battle" ) ) {
				m_BtlLightArray[btlCnt] = curLight;
				m_BtlLightArray[btlCnt].enabled = false;
				btlCnt++;
			} else {
				m_FldLightArray[fldCnt] = curLight;
				m_FldLightArray[fldCnt].enabled = true;
				fldCnt++;
			}
		}
		m_bField = true;
		GameSystem.InstanceAtAwake.SetFieldLight( this );
	}

	void Start() {}

	void LateUpdate()
	{
		GameSystem gs = GameSystem.Instance;

		Vector3 v3CameraForward = Vector3.zero;

		if( gs.IsBattleMode() ) {
			BattleCamera btlCamera = gs.GetBattleCamera();
			v3CameraForward = -btlCamera.GetTransform().forward;
		} else {
			FieldCamera fldCamera = gs.GetFieldCamera();
			v3CameraForward = -fldCamera.GetTransform().forward;
		}

		v3CameraForward.y = 0.0f;
		v3CameraForward = MathFunc.Normalize( ref v3CameraForward );
		Vector3 v3LightForward = m_ThisTransform.forward;
		Vector3 v3LightRight = m_ThisTransform.right;
		float rotDeg = MathFunc.AngleDegFast( ref v3CameraForward, ref v3LightForward );
		float dot = MathFunc.Dot( ref v3LightRight, ref v3CameraForward );

		// The turn's sign comes from the light's right vector. For example, with light forward +Z
		// and target +X, the dot is 1, so it turns +90° and forward becomes +X.
		m_ThisTransform.eulerAngles += Vector3.up * ( dot > 0.0f ? rotDeg : -rotDeg );
	}

	public bool IsFieldMode()
	{
		return m_bField;
	}

	public void SwitchToField()
	{
		m_FldLightArray[0].enabled = true;
		m_FldLightArray[1].enabled = true;
		m_BtlLightArray[0].enabled = false;
		m_BtlLightArray[1].enabled = false;
		m_bField = true;
	}

	public void SwitchToBattle()
	{
		m_BtlLightArray[0].enabled = true;
		m_BtlLightArray[1].enabled = true;
		m_FldLightArray[0].enabled = false;
		m_FldLightArray[1].enabled = false;
		m_bField = false;
	}

	public Color GetMatrialColorForUnlight()
	{
		return m_MatColorForUnlight;
	}
}
