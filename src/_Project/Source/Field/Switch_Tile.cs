/*
 * Floor switch that turns on once when Activate is called and sinks by m_PushDepth while on. It
 * stores its on state in one byte of the field-object save data.
 */
using UnityEngine;

/**
 床スイッチクラス
 プレイヤーが踏むとONになり、そのままONを保つ（セーブ対象）
 */
public class Switch_Tile : FieldSwitch
{
	// 踏まれたときに沈む量
	public float m_PushDepth = 0.1f;

	private Transform m_ThisTransform;
	private Vector3 m_BasePosition;
	private SndPlayer m_SE;

	void Awake() {
		m_ThisGO = this.gameObject;
		m_ID = eID.eSwitchTile;
		m_ThisTransform = transform;
		// The unpressed position is kept so UpdatePosition always works from it and repeated loads
		// never sink the tile twice.
		m_BasePosition = m_ThisTransform.position;
		m_SE = GetComponentInChildren<SndPlayer>();

		RegistToFieldObjectManger();
	}

	/**
	 スイッチを踏む
	 */
	public void Activate() {
		if( IsOn() ) {
			// Already on: no second sound and no further sinking.
			return;
		}
		On();
		UpdatePosition();
		if( m_SE != null ) {
			m_SE.ReqPlay();
		}
	}

	private void UpdatePosition() {
		Vector3 pos = m_BasePosition;
		if( IsOn() ) {
			pos.y -= m_PushDepth;
		}
		m_ThisTransform.position = pos;
	}

	// セーブデータ領域からオブジェクトへデータをロードする / Load the data from save data area
	public override void LoadToObject()
	{
		// A negative index means the switch has no save slot, so nothing is loaded.
		if( m_RegistIdx < 0 ) {
			return;
		}
		FieldObjectManager.FieldOjectSaveData foSvData = FieldObjectManager.Instance.GetFieldObjectSaveData( m_RegistIdx );
		if( foSvData.m_bParam[0] != 0 ) {
			On();
		} else {
			Off();
		}
		UpdatePosition();
	}

	// オブジェクトのデータからセーブデータ領域へセーブする / Save the object data
	public override void SaveFromObject( ref FieldObjectManager.FieldOjectSaveData foSvData, int idx )
	{
		foSvData.m_ID = GetID();
		foSvData.m_bParam[0] = (byte)( IsOn() ? 1 : 0 );
	}
}
