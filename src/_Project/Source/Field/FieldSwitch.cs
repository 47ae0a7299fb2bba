using UnityEngine;

/**
 フィールドスイッチクラス
 */
public class FieldSwitch : FieldObject
{
	/// <summary>
	/// Starts false. Only subclasses can change it, through On and Off.
	/// </summary>
	private bool m_bOn;

	/**
	 スイッチON
	 */
	protected void On() {
		m_bOn = true;
	}

	/**
	 スイッチOFF
	 */
	protected void Off() {
		m_bOn = false;
	}

	/**
	 スイッチON判定
	 @retval true 	ON
	 @retval false	OFF
	 */
	public bool IsOn() {
		return m_bOn;
	}
}
