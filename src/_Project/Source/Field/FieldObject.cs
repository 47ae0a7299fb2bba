using UnityEngine;

public class FieldObject : MonoBehaviour
{
	/// <summary>
	/// eMax doubles as eInvalid and is the value held by objects and save entries that have no ID
	/// assigned.
	/// </summary>
	public enum eID
	{
		eSceneChanger = 0,
		eDoor,
		eFall,
		eWarp,
		ePoison,
		eSlip,
		eTreasureBox,
		eSwitchTile,				// Field Object To Save
		eSwitchLazer,				// Field Object To Save
		eEnemySymbol,				// Field Object To Save
		eGuillotine,				// Field Object To Save
		eItemSymbol,
		eArrow,						// Field Object To Save
		eSpray,
		eFence,
		eEventTouch,
		eBossBtlEventTouch,

		eMax,
		eInvalid = eMax,
	}

	protected GameObject m_ThisGO;
	/// <summary>
	/// This stays eMax until a subclass assigns its own ID, as Guillotine does in Start.
	/// </summary>
	protected FieldObject.eID m_ID = eID.eMax;
	/// <summary>
	/// This is -1 until registration succeeds, and stays -1 if the manager refuses the
	/// registration.
	/// </summary>
	protected int m_RegistIdx = -1;			// 登録先配列のインデックス / インデックス番号
	protected int m_RegistFOWithPermFlagIdx = -1;	// 登録先配列のインデックス / インデックス番号

	public void RegistToFieldObjectManger()
	{
		m_RegistIdx = FieldObjectManager.InstanceAtAwake.RegistAtAwake( this.gameObject.ToString(), this );
	}

	public void RegistFOWithPermFlagToFieldObjectManager()
	{
		m_RegistFOWithPermFlagIdx = FieldObjectManager.InstanceAtAwake.RegistFOWithPermFlagAtAwake( this.gameObject.ToString(), this );
	}

	public void RegistTreasureBoxToFieldObjectManager()
	{
		// Treasure boxes reuse m_RegistIdx, but the index points into the treasure box list, not
		// the save list.
		m_RegistIdx = FieldObjectManager.InstanceAtAwake.RegistTreasureBoxAtAwake( this.gameObject.ToString(), this );
	}

	// セーブデータ領域からオブジェクトへデータをロードする / Load the data from save data area
	public virtual void LoadToObject()
	{
		FieldObjectManager.FieldOjectSaveData fieldOjectSaveData = FieldObjectManager.Instance.GetFieldObjectSaveData( m_RegistIdx );
	}

	// オブジェクトのデータからセーブデータ領域へセーブする / Save the object data
	public virtual void SaveFromObject( ref FieldObjectManager.FieldOjectSaveData foSvData, int idx )
	{
	}

	public GameObject GetGameObject() { return m_ThisGO; }
	public FieldObject.eID GetID() { return m_ID; }	// オブジェクトのID / Object ID to save

	// Switch判定
	public bool IsSwitchObject()
	{
		switch( this.GetID() )
		{
		case eID.eSwitchTile:
		case eID.eSwitchLazer:
			return true;
		default:
			return false;
		}
	}

	// 生成セーブ判定
	public bool IsNeededToSave()
	{
		switch( this.GetID() )
		{
		case eID.eSwitchTile:
		case eID.eSwitchLazer:
		case eID.eEnemySymbol:
		case eID.eGuillotine:
		case eID.eArrow:
			return true;
		default:
			return false;
		}
	}

	// 属性セーブ判定
	public bool IsObjectWithPermFlag()
	{
		switch (this.GetID())
		{
		case eID.eDoor:
		case eID.eEnemySymbol:
			return true;
		default:
			return false;
		}
	}
}
