using UnityEngine;

/// <summary>
/// Singleton. Each Create call clears all three registration lists, even if the instance already
/// exists.
/// </summary>
public sealed class FieldObjectManager
{
	// セーブデータでオブジェクトの生成情報(FOSVD)を持つオブジェクトの最大登録数 / Max # of FOs To Save is determined to save date
	public const int NUMBER_OF_FIELDOBJECT_TO_SAVE = 64;
	
	// フィールドオブジェクト付属フラグを持つオブジェクトの最大登録数 / Max # of FOWPF is determined to save date
	public const int NUMBER_OF_FIELDOBJECT_WITH_PERMANENT_FLAG = 32;

	public const int NUMBER_OF_TREASUER_BOX = 32;

	#region シングルトン
	private static FieldObjectManager m_Instance = null;
	private static readonly object m_Lock = new object();

	public static void Create()
	{
		if (m_Instance == null) {
			m_Instance = new FieldObjectManager();
		}

		m_Instance.InitScene();
	}
	
	public static FieldObjectManager InstanceLock
	{
		get{
			lock (m_Lock){
				return m_Instance;
			}
		}
	}

	/// <summary>
	/// Creates the instance on first use. Instance returns null until something has called Create.
	/// </summary>
	public static FieldObjectManager InstanceAtAwake
	{
		get{
			if (m_Instance == null){
				Create();
			}
			return m_Instance;
		}
	}
	
	public static FieldObjectManager Instance
	{
		get{
			return m_Instance;
		}
	}

	private FieldObjectManager()
	{
		m_FOArrayToSave = new FieldObject[ NUMBER_OF_FIELDOBJECT_TO_SAVE ];
		m_RegistCnt = 0;

		// セーブデータ配列は、セーブデータをロードするタイミングで外部から設定する
		m_FOSVDataArray = null;
		m_LoadedRegistObjectCnt = 0;

		m_FOWithPermFlagArray = new FieldObject[ NUMBER_OF_FIELDOBJECT_WITH_PERMANENT_FLAG ];
		m_FOWithPermFlagCnt = 0;

		m_TreasureBoxArray = new FieldObject[NUMBER_OF_TREASUER_BOX];
		m_TreasureBoxCnt = 0;
	}
	#endregion

	private FieldObject[] m_FOArrayToSave;
	private int m_RegistCnt;					// 登録されたオブジェクトの数 / Registed object count

	private FieldOjectSaveData[] m_FOSVDataArray;
	private int m_LoadedRegistObjectCnt;	// セーブデータからロードされた登録オブジェクト数 / Count of registed objects from save data

	private FieldObject[] m_FOWithPermFlagArray;
	private int m_FOWithPermFlagCnt;		// 登録されたオブジェクトの数 / Count of the objects with permanent flag

	private FieldObject[] m_TreasureBoxArray;
	private int m_TreasureBoxCnt;

	// 外部からセーブデータ配列をセット / Attach the save data area from outer
	public void AttachFieldObjectSaveData( FieldObjectManager.FieldOjectSaveData[] foSvDataArray, int loadedObjCnt )
	{
		// The caller's array is kept by reference. Later writes through SaveFromObject land in
		// that same array.
		m_FOSVDataArray = foSvDataArray;
		m_LoadedRegistObjectCnt = loadedObjCnt;
	}

	// セーブデータ配列をクリアする / Clear the the member pointer about save data area
	public void ClearFieldObjectSaveData()
	{
		m_FOSVDataArray = null;
		m_LoadedRegistObjectCnt = 0;
	}

	// セーブデータ配列へのアクセスポインタがNullかどうか / Whether  the member pointer about save data area null
	public bool IsExistFieldObjectSaveData()
	{
		return m_FOSVDataArray == null ? false: true;
	}

	// 添字指定で、セーブデータ領域の参照を取得 / Get the data area corresponding to idx
	public FieldObjectManager.FieldOjectSaveData GetFieldObjectSaveData( int idx )
	{
		// There is no bounds check, so idx must be a valid index into the attached array.
		return m_FOSVDataArray[ idx ];
	}

	// 保存されたオブジェクトのデータからセーブデータ領域にデータをセット / Set the arg data area from object
	public void SaveFromObject( ref FieldObjectManager.FieldOjectSaveData[] foSvDataArray )
	{
		// Entry i receives the i-th registered object in name order. The destination array needs
		// at least m_RegistCnt slots.
		for( int i = 0; i < m_RegistCnt; i++ )
		{
			// A fresh entry resets the ID to eMax and zeroes all parameters before the object
			// writes its data.
			foSvDataArray[ i ] = new FieldOjectSaveData();	// 明示的に、チェックフラグ以外はクリアしておく / Clear other member without check flag 

			m_FOArrayToSave[ i ].SaveFromObject( ref foSvDataArray[ i ], i );
		}
	}

	/// <summary>
	/// Keeps the array ordered by name, shorter names first. Names of equal length are compared
	/// character by character.
	/// </summary>
	private static int Regist( ref FieldObject[] refFOArray, ref int refRegistFoCnt, string name, FieldObject fo )
	{
		// これまで格納しているオブジェクトの文字列を比べて、新しいオブジェクトが挿入される場所を決定　大きい位置|小さい位置
		int insertIdx = refRegistFoCnt;
		int newNameLen = name.Length;
		char[] newNameChArr = name.ToCharArray();
		for (int i = 0; i < refRegistFoCnt; ++i) {
			string curFoName = refFOArray[i].ToString();
			int curFoNameLen = curFoName.Length;

			if (newNameLen < curFoNameLen) {
				insertIdx = i;
				break;
			} else if (newNameLen > curFoNameLen) {
				continue;
			} else {
				char[] curFoNameChArr = curFoName.ToCharArray();
				for (int j = 0; j < newNameLen; ++j) {
					if (newNameChArr[j] < curFoNameChArr[j]) {
						insertIdx = i;
						break;
					}
				}

				if (insertIdx != refRegistFoCnt) {
					break;
				}
			}
		}

		// 選ばれた序列における要素を後ろへシフト
		for (int i = refRegistFoCnt - 1; i >= insertIdx; --i) {
			refFOArray[i + 1] = refFOArray[i];
		}

		// 空いた場所に新規オブジェクトを登録する / Regist the new object to new empty area
		refFOArray[insertIdx] = fo;
		refRegistFoCnt++;
		return insertIdx;
	}

	public int RegistAtAwake( string name, FieldObject fo ) {
		// One time loading => Cannot regist more objects than the count of loaded objects from save data
		if( IsExistFieldObjectSaveData() == true && m_RegistCnt >= m_LoadedRegistObjectCnt ) {
			return -1;
		}

		if( m_RegistCnt >= FieldObjectManager.NUMBER_OF_FIELDOBJECT_TO_SAVE ) {
			return -1;
		}

		return Regist( ref m_FOArrayToSave, ref m_RegistCnt, name, fo );
	}

	// フィールドオブジェクト付属フラグを持つオブジェクトを登録する / 最大32個の登録が可能 / Max 32 object registable
	public int RegistFOWithPermFlagAtAwake( string name, FieldObject fo )
	{
		// One time regist cout max is 32
		if( m_FOWithPermFlagCnt >= FieldObjectManager.NUMBER_OF_FIELDOBJECT_WITH_PERMANENT_FLAG ) {
			return -1;
		}

		return Regist( ref m_FOWithPermFlagArray, ref m_FOWithPermFlagCnt, name, fo );
	}

	public int RegistTreasureBoxAtAwake( string name, FieldObject fo )
	{
		// One time regist cout max is 32
		if( m_TreasureBoxCnt >= FieldObjectManager.NUMBER_OF_TREASUER_BOX ) {
			return -1;
		}

		return Regist( ref m_TreasureBoxArray, ref m_TreasureBoxCnt, name, fo );
	}

	public int GetRegistObjectCnt()
	{
		return m_RegistCnt;
	}

	public int GetRegistFOWithPermFlagCnt()
	{
		return m_FOWithPermFlagCnt;
	}

	public int GetRegistTreasureBoxCnt()
	{
		return m_TreasureBoxCnt;
	}

	/// <summary>
	/// Called on every Create, so each scene starts with all three lists empty.
	/// </summary>
	private void InitScene()
	{
		// 登録されたオブジェクトの数をクリアする / 再生成するときは、登録リストをクリアすること
		for( int i = 0; i < FieldObjectManager.NUMBER_OF_FIELDOBJECT_TO_SAVE; ++i )
		{
			m_FOArrayToSave[ i ] = null;
		}
		m_RegistCnt = 0;

		// 属性フラグ配列の更新・再生成等は、リストをクリアすること
		for (int i = 0; i < FieldObjectManager.NUMBER_OF_FIELDOBJECT_WITH_PERMANENT_FLAG; ++i)
		{
			m_FOWithPermFlagArray[ i ] = null;
		}
		m_FOWithPermFlagCnt = 0;

		// 宝箱は、バトル中を同じシーンがコールされるため、ここで、リストをクリアしても、中身は更新されない
		for (int i = 0; i < FieldObjectManager.NUMBER_OF_TREASUER_BOX; ++i)
		{
			m_TreasureBoxArray[ i ] = null;
		}
		m_TreasureBoxCnt = 0;
	}

	// メイン処理 / Main proccess
	public void Main()
	{
		GameSystem gs = GameSystem.Instance;
		EnemySymbol[] enemySymArray = gs.GetEnemySymbolArrayOnField();
		if (enemySymArray == null){
			return;
		}

		foreach (EnemySymbol enemySym in enemySymArray) {
			if (enemySym == null) {
				continue;
			}

			// Null slots in the symbol array are skipped.
			if (enemySym.CheckRevive() == true){
				enemySym.Revive();
			}
		}
	}

	// ファイル等へセーブするためのクラス / Class to save file
	public class FieldOjectSaveData
	{
		/// <summary>
		/// These sizes match the literal lengths of m_fParam and m_bParam below.
		/// </summary>
		public const int NUMBER_OF_FPARAM = 6;		// フィールドオブジェクトの情報を記録するため、汎用的に使用できるFLOAT型の変数の数 / Usable shared variable count
		public const byte NUMBER_OF_BPARAM = 4;		// フィールドオブジェクトの情報を記録するため、汎用的に使用できるbyte型の変数の数 / Usable shared variable count

		public FieldObject.eID m_ID;

		public float[] m_fParam = new float[ 6 ];
		public byte[] m_bParam = new byte[ 4 ];

		public FieldOjectSaveData()
		{
			Init();
		}

		private void Init()
		{
			m_ID = FieldObject.eID.eMax;
		}
	}
}
