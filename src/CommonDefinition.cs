public static class GameLabyrinthInfo
{
	public enum eID
	{
		eInvalid = -1,
		eSolientesVolume = 0,
		
		// ソリエンテス・ボリューム
		//------------------------------
		eSolientesTower = eSolientesVolume + (int)eDifficulty.eNormal,		//< 塔
		eSolientesTower_Hard,
		eSolientesTower_SuperHard,		
		eSolientesVolumeMax,			
	};
	
	public enum eDifficulty
	{
		eInvalid = -1,
		eNormal,
		eHard,
		eSuperHard,
		eMax,
	};
	
	public static eDifficulty GetDifficulty(eID labyID)
	{
		// Tower 0, 1 and 2 become eNormal, eHard and eSuperHard; eInvalid (-1) passes through as
		// eDifficulty.eInvalid.
		if(labyID < eID.eSolientesVolumeMax) return (eDifficulty)labyID;
		return eDifficulty.eInvalid;
	}
};
public static class GameLayer
{
	/// <summary>
	/// プロジェクト設定(Edit > Project Settings > Tags and Layers)を利用する
	/// 上記項目で設定したレイヤー番号を参照する
	/// </summary>
	public enum eLayerID
	{
		eBuiltinLayerStart = 0,
		eLayer_Default = eBuiltinLayerStart,
		eLayer_TransparentFX,
		eLayer_IgnoreRaycast,
		eLayer_Blank0,			///< Unityが利用する何かが入っている
		eLayer_Water,
		eLayer_Blank1,			///< Unityが利用する何かが入っている
		eLayer_Blank2,			///< Unityが利用する何かが入っている
		eLayer_Blank3,			///< Unityが利用する何かが入っている
		eBuiltinLayer_End = eLayer_Blank3,
		
		/// <summary>
		/// The value is 8, so eLayer_FieldTouch through eLayer_EnemySymbol are 8 to 15.
		/// </summary>
		eUserLayerStart,
		eLayer_FieldTouch = eUserLayerStart,	///< フィールド上のタッチ判定レイヤー番号
		eLayer_BattleEnemyCollision,			///< 敵同士のバトル判定で利用するレイヤー
		eLayer_BattleDamage,					///< 攻撃判定で利用するレイヤー
		eLayer_BattleShield,					///< 防御(盾)判定で利用するレイヤー
		eLayer_FieldUI,							///< フィールド上のUIで利用するレイヤー
		eLayer_Player,							///< プレイヤー操作対象になるものに設定するレイヤー
		eLayer_CamToFieldObj,					///< Camera -距離関連-> フィールドオブジェクト間のLineCastで利用するレイヤー
		eLayer_EnemySymbol,						///< Player -距離関連-> 敵シンボル間のLineCastで利用するレイヤー
	};
	
	/// <summary>
	/// 指定した番号のビットを取得するマスクを返す
	/// </summary>
	/// <returns>The mask.</returns>
	/// <param name="id">The layer id.</param>
	static public int GetMask( eLayerID id )
	{
		// eLayer_Player (13) gives 8192.
		return 1 << (int)id;
	}
};
