/*
 * Copies the game's save state and option settings to and from named values through ISerializable,
 * then points deserialized type names at the running assembly. Each class's GetObjectData writes
 * its keys, and its deserializing constructor reads back the same keys, in the same groups and
 * counts, so both sides must change together. Neither class keeps data of its own. Values are read
 * from and written straight into the UserData singleton and the objects it returns. Loading first
 * checks an auth ID and returns before touching any game state if that check fails. Field-player
 * and field-object keys exist only when the stored game-system mode is the field mode.
 * VersionDeserializationBinder ignores the assembly name recorded in the stream and resolves every
 * type against the executing assembly.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

//-----------------------------------------------------------------------------------------
// シリアライズ・デシリアライズするセーブデータを構築する部分。
//-----------------------------------------------------------------------------------------
[Serializable]
public sealed class SaveData : ISerializable
{
	//-------------------------------------------------------------------------------------
	/// コンストラクタ.
	//-------------------------------------------------------------------------------------
	public SaveData() {}
	
	//-------------------------------------------------------------------------------------
	/// コンストラクタ
	//-------------------------------------------------------------------------------------
	public SaveData( SerializationInfo info, StreamingContext ctxt )
	{
		// The constructor does not fill this object: every value goes into UserData.Instance or
		// into managers it reaches, so deserializing a SaveData is what applies a save.
		var userData = UserData.Instance;
		
		// ユーザ認証を行う。
		if( userData.IsAuthorizedGameData() == false )
		{
			// The stored ID is read only when game data is not yet authorized, and
			// AuthorizeGameData decides the outcome, which is checked again just below.
			string authid = (string)info.GetValue("GameAuthID", typeof(string) );
			userData.AuthorizeGameData( authid );
		}
		
		// 認証に失敗した場合は、なにもロードしない。
		if( userData.IsAuthorizedGameData() == false )
		{
			// Returning here leaves every UserData value as it was before the load.
			return;
		}
		
		// When IsCheckSequence reports true, authorization has already run but no saved value is
		// applied.
		if( userData.IsCheckSequence() )
		{
			return;
		}
		
		//-------------------
		// セーブデータの監視
		//-------------------
		var saveData = new GameSystem.SaveData();
		// saveData is a local snapshot filled from the stream, used for the mode test below and
		// applied by LoadToGameSystem only after all other groups are read. These counts (4 ints,
		// 1 float) must equal the writer's.
		for( int n = 0; n < 4; n++ )
		{
			// Keys are the prefix plus the index, so this loop reads "GS_I_0" to "GS_I_3".
			// SerializationInfo.GetValue throws when a name is absent, so any count larger than
			// the writer's fails the whole load.
			saveData.m_iParam[n] = (int)info.GetValue( "GS_I_" + n, typeof(int) );
		}
		for( int n = 0; n < 1; n++ )
		{
			saveData.m_fParam[n] = (float)info.GetValue( "GS_F_" + n, typeof(float) );
		}
		
		//--------
		// Player
		//--------
		for( int n = 0; n < 11; n++ )
		{
			// Player data is written in place into m_PlayerData: 11 ints, 8 bytes and 4 floats,
			// matching the writer's loops.
			userData.m_PlayerData.m_iParam[n] = (int)info.GetValue( "PLI_" + n, typeof(int) );
		}
		for( int n = 0; n < 8; n++ )
		{
			userData.m_PlayerData.m_bParam[n] = (byte)info.GetValue( "PLB_" + n, typeof(byte) );
		}
		for( int n = 0; n < 4; n++ )
		{
			userData.m_PlayerData.m_fParam[n] = (float)info.GetValue( "PLF_" + n, typeof(float) );
		}
		// The writer adds the field keys under the same GetGSMode test, so the mode restored from
		// the GS_ values tells whether these keys exist.
		if( saveData.GetGSMode() == GameSystem.eMode.eMode_Field ) {
			//-----------------------
			// フィールド・プレイヤー
			//-----------------------
			var saveDataOnField = new PlayerData.SaveDataOnField();
			for( int n = 0; n < 6; n++ )
			{
				saveDataOnField.m_fParam[n] = (float)info.GetValue( "PLSV_F" + n, typeof(float) );
			}
			// The six field floats go into a fresh SaveDataOnField that is handed to the player
			// data rather than copied field by field.
			userData.m_PlayerData.AttachSaveDataOnField( saveDataOnField );
			
			//--------------------
			// 登録オブジェクト群
			//--------------------
			int registObjectCnt = (int)info.GetValue( "FO_NUM", typeof(int) );
			// A stored count of 0 clears the manager's field-object save data instead of attaching
			// an empty array.
			if( registObjectCnt > 0 )
			{
				var foSaveDataArray = new FieldObjectManager.FieldOjectSaveData[registObjectCnt];
				for( int fold = 0; fold < registObjectCnt; fold++ )
				{
					foSaveDataArray[fold] = new FieldObjectManager.FieldOjectSaveData();
					// The enum ID is stored as an int and cast back, so renumbering
					// FieldObject.eID changes what older saves load as.
					foSaveDataArray[fold].m_ID = (FieldObject.eID)(int)info.GetValue( "FO_ID_" + fold, typeof(int) );
					for( int n = 0; n < 6; n++ )
					{
						// Keys combine object index and slot, for example object 2, float 5 gives
						// "FO_F_2_5".
						foSaveDataArray[fold].m_fParam[n] = (float)info.GetValue( "FO_F_" + fold + "_" + n, typeof(float) );
					}
					for( int n = 0; n < 4; n++ ) {
						foSaveDataArray[fold].m_bParam[n] = (byte) info.GetValue( "FO_B_" + fold + "_" + n, typeof(byte) );
					}
				}
			 	FieldObjectManager.Instance.AttachFieldObjectSaveData( foSaveDataArray, registObjectCnt );
			} else {
				FieldObjectManager.Instance.ClearFieldObjectSaveData();
			}
		}
		//-------
		// Items
		//-------
		for( int p = 0; p < 30; p++ )
		{
			// Each of the 30 weapon entries has two keys, a flag ("WP0_FG") and an edge value
			// ("WP0_ED").
			userData.m_ItemData.m_Weapon[p].m_Flag = (int)info.GetValue( "WP" + p + "_FG", typeof(int) );
			userData.m_ItemData.m_Weapon[p].m_Edge = (float)info.GetValue( "WP" + p + "_ED", typeof(float) );
		}
		for( int p = 0; p < 20; p++ )
		{
			userData.m_ItemData.m_Armor[p].m_Flag = (int)info.GetValue( "AR" + p + "_FG", typeof(int) );
		}
		for( int p = 0; p < 48; p++ )
		{
			userData.m_ItemData.m_Item[p].m_Count = (int)info.GetValue( "IT" + p + "_CT", typeof(int) );
		}
		for( int p = 0; p < 82; p++ )
		{
			userData.m_ItemData.m_KeyItem[p].m_Flag = (int)info.GetValue( "KI" + p + "_FG", typeof(int) );
		}
		for( int p = 0; p < 10; p++ )
		{
			userData.m_ItemData.m_EnchantAtk[p].m_Count = (int)info.GetValue( "EC" + p + "_ATK", typeof(int) );
		}
		for( int p = 0; p < 10; p++ )
		{
			userData.m_ItemData.m_EnchantDef[p].m_Count = (int)info.GetValue( "EC" + p + "_DEF", typeof(int) );
		}
		for( int p = 0; p < 10; p++ )
		{
			userData.m_ItemData.m_EnchantAtkFollow[p].m_Count = (int)info.GetValue( "EC" + p + "_AFL", typeof(int) );
		}
		for( int p = 0; p < 10; p++ )
		{
			userData.m_ItemData.m_EnchantAp[p].m_Count = (int)info.GetValue( "EC" + p + "_AP", typeof(int) );
		}
		for( int p = 0; p < 10; p++ )
		{
			userData.m_ItemData.m_EnchantInvincible[p].m_Count = (int)info.GetValue( "EC" + p + "_INV", typeof(int) );
		}
		//-------
		// Quest
		//-------
		for( int q = 0; q < userData.m_QuestData.m_Quest.m_AcceptArray.Length; q++ )
		{
			// The array's current length sets how many keys are read, so it must not exceed the
			// length that was in place when the save was written.
			userData.m_QuestData.m_Quest.m_AcceptArray[q] = (int)info.GetValue( "QU" + q + "_AC", typeof(int) );
		}
		for( int q = 0; q < userData.m_QuestData.m_Quest.m_CompArray.Length; q++ )
		{
			userData.m_QuestData.m_Quest.m_CompArray[q] = (int)info.GetValue( "QU" + q + "_CP", typeof(int) );
		}
		for( int q = 0; q < 8; q++ )
		{
			// Quest values are assigned onto the object Get returns for each of the 8 indices. Its
			// own array lengths set the FP and IP key counts, for example "QU3_FP0".
			var qprocess = userData.m_QuestData.Get( q );
			qprocess.m_QuestID = (GameQuest.eID)(int)info.GetValue( "QU" + q + "_ID", typeof(int) );
			for( int k = 0; k < qprocess.m_FParam.Length; k++ )
			{
				qprocess.m_FParam[k] = (float)info.GetValue( "QU" + q + "_FP" + k, typeof(float) );
			}
			for( int k = 0; k < qprocess.m_IParam.Length; k++ )
			{
				qprocess.m_IParam[k] = (int)info.GetValue( "QU" + q + "_IP" + k, typeof(int) );
			}
		}
		//-------
		// Event
		//-------
		for( int e = 0; e < 4; e++ )
		{
			userData.m_EventData.m_IParam[e] = (int)info.GetValue( "EV" + e, typeof(int) );
			// Each restored event value is also written to the Unity log.
			UnityEngine.Debug.Log( userData.m_EventData.m_IParam[e] );
		}
		// ソリテス　タワー
		LabyrinthData.SolientesTowerData[] towerData = userData.m_LabyrinthData.GetSolientesTowerData();
		for( int q = 0; q < towerData.Length; q++ )
		{
			// The number of tower entries and their flag-array lengths come from the live
			// LabyrinthData, not from the stream, so they have to match what was saved.
			towerData[q].m_AchieveFldID = (GameFieldInfo.eFieldID)(int)info.GetValue( "LBSO_AF" + q, typeof(int) );
			
			for( int r = 0; r < towerData[q].m_FOWithPermFlag.Length; r++ ) 
			{
				towerData[q].m_FOWithPermFlag[r] = (int)info.GetValue( "LBSO_PR" + q + "_" + r, typeof(int) );
			}
			for( int r = 0; r < towerData[q].m_TreasureBoxFlag.Length; r++ ) 
			{
				towerData[q].m_TreasureBoxFlag[r] = (int)info.GetValue( "LBSO_TR" + q + "_" + r, typeof(int) );
			}
		}
		for( int i = 0; i < 5; ++i ) {
			int level    = (int)info.GetValue( "BOMB_LV" + i, typeof(int) );
			int time     = (int)info.GetValue( "BOMB_TM" + i, typeof(int) );
			string userID   = (string)info.GetValue( "BOMB_ID" + i, typeof(string) );
			string userName = (string)info.GetValue( "BOMB_NM" + i, typeof(string) );
			// The loop index is cast to a slot, so slots 0 to 4 of BombData.eBombSlot each get a
			// level, time, ID and name.
			userData.m_BombData.SetBomb( (BombData.eBombSlot)i, level, time, userID, userName );
		}
		// 使用アイテム（01/22追加）
		userData.m_ItemData.m_UIItemSelect = (int)info.GetValue( "UIITEM", typeof(int) );
		
		//--------
		// その他
		//--------
		userData.m_GemeTime  = (float)info.GetValue( "PL_GT", typeof(float) );
		// These are the last keys read. The game-system snapshot is applied only after them, so it
		// is applied last.
		userData.m_KillCount = (int)info.GetValue( "PL_KC", typeof(int) );
		
		//-------------------------
		// コピー後データを再設定
		//-------------------------
		saveData.LoadToGameSystem();
	}
	
	//-------------------------------------------------------------------------------------
	/// シリアル化
	//-------------------------------------------------------------------------------------
	public void GetObjectData( SerializationInfo info, StreamingContext ctxt )
	{
		// Writes the same key names, counts and groups that the deserializing constructor reads,
		// starting with the auth ID used for the load check.
		var userData = UserData.Instance;
		
		//--------
		// 認証む
		//--------
		info.AddValue( "GameAuthID", userData.GetAuthID() );
		
		//-------------------
		// セーブデータの監視
		//-------------------
		var saveData = new GameSystem.SaveData();
		// The snapshot is taken from the live game system before the mode test, so the saved mode
		// and the field section below always agree.
		saveData.SaveFromGameSystem();
		for( int n = 0; n < 4; n++ )
		{
			info.AddValue( "GS_I_" + n, saveData.m_iParam[n] );
		}
		for( int n = 0; n < 1; n++ )
		{
			info.AddValue( "GS_F_" + n, saveData.m_fParam[n] );
		}
		
		//--------
		// Player
		//--------
		for( int n = 0; n < 11; n++ )
		{
			info.AddValue( "PLI_" + n, userData.m_PlayerData.m_iParam[n] );
		}
		for( int n = 0; n < 8; n++ )
		{
			// Byte values are widened to int when stored. The reader asks for typeof(byte), and
			// SerializationInfo converts the value back.
			info.AddValue( "PLB_" + n, (int)userData.m_PlayerData.m_bParam[n] );
		}
		for( int n = 0; n < 4; n++ )
		{
			info.AddValue( "PLF_" + n, userData.m_PlayerData.m_fParam[n] );
		}
		
		if( saveData.GetGSMode() == GameSystem.eMode.eMode_Field ) {
			//-----------------------
			// フィールド・プレイヤー
			//-----------------------
			var saveDataOnField = new PlayerData.SaveDataOnField();
			// SaveFromPlayerAct captures the live player state into the six floats that become the
			// "PLSV_F" keys.
			saveDataOnField.SaveFromPlayerAct();
			for( int n = 0; n < 6; n++ )
			{
				info.AddValue( "PLSV_F" + n, saveDataOnField.m_fParam[n] );
			}
			
			//--------------------
			// 登録オブジェクト群
			//--------------------
			int registObjectCnt = FieldObjectManager.Instance.GetRegistObjectCnt();
			// FO_NUM is written in field mode even when it is 0, because the reader always asks
			// for it in that mode.
			info.AddValue( "FO_NUM", registObjectCnt );
			if( registObjectCnt > 0 )
			{
				var foSaveDataArray = new FieldObjectManager.FieldOjectSaveData[registObjectCnt];
				// SaveFromObject fills the array sized by the count just read. The same count
				// bounds both the array and the keys written.
				FieldObjectManager.Instance.SaveFromObject( ref foSaveDataArray );
				for( int fold = 0; fold < registObjectCnt; fold++ )
				{
					info.AddValue( "FO_ID_" + fold, (int)foSaveDataArray[fold].m_ID );
					for( int n = 0; n < 6; n++ )
					{
						info.AddValue( "FO_F_" + fold + "_" + n, foSaveDataArray[fold].m_fParam[n] );
					}
					for( int n = 0; n < 4; n++ )
					{
						info.AddValue( "FO_B_" + fold + "_" + n, (int)foSaveDataArray[fold].m_bParam[n] );
					}
				}
			}
		}

		//-------
		// Items
		//-------
		for( int p = 0; p < 30; p++ )
		{
			info.AddValue( "WP" + p + "_FG", userData.m_ItemData.m_Weapon[p].m_Flag );
			info.AddValue( "WP" + p + "_ED", userData.m_ItemData.m_Weapon[p].m_Edge );
		}
		for( int p = 0; p < 20; p++ )
		{
			info.AddValue( "AR" + p + "_FG", userData.m_ItemData.m_Armor[p].m_Flag );
		}
		for( int p = 0; p < 48; p++ )
		{
			info.AddValue( "IT" + p + "_CT", userData.m_ItemData.m_Item[p].m_Count );
		}
		for( int p = 0; p < 82; p++ )
		{
			info.AddValue( "KI" + p + "_FG", userData.m_ItemData.m_KeyItem[p].m_Flag );
		}
		for( int p = 0; p < 10; p++ )
		{
			info.AddValue( "EC" + p + "_ATK", userData.m_ItemData.m_EnchantAtk[p].m_Count );
		}
		for( int p = 0; p < 10; p++ )
		{
			info.AddValue( "EC" + p + "_DEF", userData.m_ItemData.m_EnchantDef[p].m_Count );
		}
		for( int p = 0; p < 10; p++ )
		{
			info.AddValue( "EC" + p + "_AFL", userData.m_ItemData.m_EnchantAtkFollow[p].m_Count );
		}
		for( int p = 0; p < 10; p++ )
		{
			info.AddValue( "EC" + p + "_AP", userData.m_ItemData.m_EnchantAp[p].m_Count );
		}
		for( int p = 0; p < 10; p++ )
		{
			info.AddValue( "EC" + p + "_INV", userData.m_ItemData.m_EnchantInvincible[p].m_Count );
		}
		
		//-------
		// Quest
		//-------
		for( int q = 0; q < userData.m_QuestData.m_Quest.m_AcceptArray.Length; q++ )
		{
			info.AddValue( "QU" + q + "_AC", userData.m_QuestData.m_Quest.m_AcceptArray[q] );
		}
		for( int q = 0; q < userData.m_QuestData.m_Quest.m_CompArray.Length; q++ )
		{
			info.AddValue( "QU" + q + "_CP", userData.m_QuestData.m_Quest.m_CompArray[q] );
		}
		for( int q = 0; q < 8; q++ )
		{
			var qprocess = userData.m_QuestData.Get( q );
			// The quest ID enum is stored as an int, and the reader casts it back.
			info.AddValue( "QU" + q + "_ID", (int)(qprocess.m_QuestID) );
			for( int k = 0; k < qprocess.m_FParam.Length; k++ )
			{
				info.AddValue( "QU" + q + "_FP" + k, qprocess.m_FParam[k] );
			}
			for( int k = 0; k < qprocess.m_IParam.Length; k++ )
			{
				info.AddValue( "QU" + q + "_IP" + k, qprocess.m_IParam[k] );
			}
		}
		
		//-------
		// Event
		//-------
		for( int e = 0; e < 4; e++ )
		{
			info.AddValue( "EV" + e, userData.m_EventData.m_IParam[e] );
		}
		
		// ソリテス　タワー
		LabyrinthData.SolientesTowerData[] towerData = userData.m_LabyrinthData.GetSolientesTowerData();
		for( int q = 0; q < towerData.Length; q++ )
		{
			// The achieved field ID is stored as an int per tower entry, followed by its
			// permission and treasure-box flag arrays.
			info.AddValue( "LBSO_AF" + q, (int)towerData[q].m_AchieveFldID );
			for( int r = 0; r < towerData[q].m_FOWithPermFlag.Length; r++ )
			{
				info.AddValue( "LBSO_PR" + q + "_" + r, towerData[q].m_FOWithPermFlag[r] );
			}
			for( int r = 0; r < towerData[q].m_TreasureBoxFlag.Length; r++ )
			{
				info.AddValue( "LBSO_TR" + q + "_" + r, towerData[q].m_TreasureBoxFlag[r] );
			}
		}
		
		//------------
		//  ボム情報
		//------------
		for( int i = 0; i < 5; ++i ) {
			// GetBombArray is called again for each field of the same slot, and four keys are
			// written per slot.
			info.AddValue( "BOMB_LV" + i, userData.m_BombData.GetBombArray( (BombData.eBombSlot)i ).m_Level );
			info.AddValue( "BOMB_TM" + i, userData.m_BombData.GetBombArray( (BombData.eBombSlot)i ).m_Time );
			info.AddValue( "BOMB_ID" + i, userData.m_BombData.GetBombArray( (BombData.eBombSlot)i ).m_UserID );
			info.AddValue( "BOMB_NM" + i, userData.m_BombData.GetBombArray( (BombData.eBombSlot)i ).m_UserName );
		}
		
		// 使用アイテム（01/22追加）
		info.AddValue( "UIITEM", userData.m_ItemData.m_UIItemSelect );
		
		//--------
		// その他
		//--------
		info.AddValue( "PL_GT", userData.m_GemeTime );
		// Play time and kill count close the stream, mirroring the reader's final two reads.
		info.AddValue( "PL_KC", userData.m_KillCount );
	}
	
}

//-----------------------------------------------------------------------------------------
// オプションデータのシリアライズ
//-----------------------------------------------------------------------------------------
[Serializable]
public sealed class SystemDataSerialize: ISerializable
{
	//-------------------------------------------------------------------------------------
	/// コンストラクタ.
	//-------------------------------------------------------------------------------------
	public SystemDataSerialize() {}

	//-------------------------------------------------------------------------------------
	/// コンストラクタ.
	//-------------------------------------------------------------------------------------
	public SystemDataSerialize( SerializationInfo info, StreamingContext ctxt )
	{
		// Loads option settings into the object UserData returns from GetSystemData, with its own
		// auth ID and the same early exits as the game-save loader.
		var userData = UserData.Instance;
		
		// ユーザ認証を行う。
		if( userData.IsAuthorizedSystemData() == false )
		{
			string authid = (string)info.GetValue("SysAuthID", typeof(string) );
			userData.AuthorizeSystemData( authid );
		}
		
		// 認証に失敗した場合は、なにもロードしない。
		if( userData.IsAuthorizedSystemData() == false )
		{
			return;
		}
		
		if( userData.IsCheckSequence() )
		{
			return;
		}
		
		var systemData = userData.GetSystemData();
		
		// If "VERSION" is missing, GetValue throws, the exception is swallowed and version stays
		// 0. A missing version is therefore treated as a mismatch.
		int version = 0;
		try
		{
			version = (int)info.GetValue( "VERSION", typeof(int) );
		}
		catch( System.Exception )
		{
		}
		
		// Any version other than the current one resets the options with Init and skips every
		// remaining key.
		if( version != UserData.Instance.GetVersion() )
		{
			systemData.Init();
			return;
		}
		
		// コンティニューフラグ
		UserData.Instance.SetIsContinue( (bool)info.GetValue( "CONTINUE", typeof(bool) ) );
		// 音
		systemData.EnableSound( (bool)info.GetValue( "OP_SND", typeof(bool) ) );
		systemData.SetVolume_BGM( (float)info.GetValue( "OP_BGM", typeof(float) ) );
		systemData.SetVolume_SE( (float)info.GetValue( "OP_SE", typeof(float) ) );
		// カメラ
		systemData.m_CameraH = (bool)info.GetValue( "OP_CAM", typeof(bool) );
		// メッセージスピード
		systemData.m_MessSpeed = (int)info.GetValue( "OP_SPD", typeof(int) );
		// オートセーブ
		systemData.m_AutoSave = (bool)info.GetValue( "OP_ASV", typeof(bool) );
		// セーブスロットの情報
		for( int n = 0; n < 1; n++ )
		{
			// Only one save slot is read. Each slot stores four values under the suffixes _0 to
			// _3: date, play time, level and location.
			systemData.m_SaveSlot[n].m_Date      = (DateTime)info.GetValue( "SLOT" + n + "_0", typeof(DateTime) );
			systemData.m_SaveSlot[n].m_GemeTime  = (float)info.GetValue( "SLOT" + n + "_1", typeof(float) );
			systemData.m_SaveSlot[n].m_Level     = (int)info.GetValue( "SLOT" + n + "_2", typeof(int) );
			systemData.m_SaveSlot[n].m_Location  = (string)info.GetValue( "SLOT" + n + "_3", typeof(string) );
		}
	}
	
	//-------------------------------------------------------------------------------------
	/// シリアル化
	//-------------------------------------------------------------------------------------
	public void GetObjectData( SerializationInfo info, StreamingContext ctxt )
	{
		var userData = UserData.Instance;
		
		//--------
		// 認証む
		//--------
		info.AddValue( "SysAuthID", userData.GetAuthID() );
		
		// No IsCheckSequence or authorization test runs on the writing side. Values are always
		// taken from the current UserData.
		var systemData = userData.GetSystemData();
		
		
		// The current version is written so that the version comparison on load accepts only
		// settings saved by the same version.
		info.AddValue( "VERSION", userData.GetVersion() );
		// コンティニューフラグ
		info.AddValue( "CONTINUE", userData.IsContinue() );
		// 音
		info.AddValue( "OP_SND", systemData.IsEnableSound() );
		info.AddValue( "OP_BGM", systemData.GetVolume_BGM() );
		info.AddValue( "OP_SE",  systemData.GetVolume_SE() );
		// カメラ
		info.AddValue( "OP_CAM", systemData.m_CameraH );
		// メッセージスピード
		info.AddValue( "OP_SPD", systemData.m_MessSpeed );
		// オートセーブ
		info.AddValue( "OP_ASV", systemData.m_AutoSave );
		// セーブスロットの情報
		for( int n = 0; n < 1; n++ )
		{
			// Slot keys must stay in step with the reader, since it reads each suffix with a fixed
			// type.
			info.AddValue( "SLOT" + n + "_0", systemData.m_SaveSlot[n].m_Date );
			info.AddValue( "SLOT" + n + "_1", systemData.m_SaveSlot[n].m_GemeTime );
			info.AddValue( "SLOT" + n + "_2", systemData.m_SaveSlot[n].m_Level );
			info.AddValue( "SLOT" + n + "_3", systemData.m_SaveSlot[n].m_Location );
		}
	}
}

//-----------------------------------------------------------------------------------------
// データバージョン対応
//-----------------------------------------------------------------------------------------
public sealed class VersionDeserializationBinder : SerializationBinder
{
	public VersionDeserializationBinder() {}
	public override Type BindToType (string assemblyName, string typeName)
	{
		// Only a non-empty assembly name and type name are rebound. Either one empty gives null.
		if( !string.IsNullOrEmpty( assemblyName ) && !string.IsNullOrEmpty( typeName ) )
		{
			Type typeToDeserialize = null;

			// The incoming assembly name is discarded. For example, a type name "SaveData" is
			// looked up as "SaveData, " plus the executing assembly's full name, so saves keep
			// loading when that assembly's identity changes.
			assemblyName = Assembly.GetExecutingAssembly().FullName;
			// Type.GetType returns null when the combined name cannot be resolved, and that null
			// is returned as is.
			typeToDeserialize = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			return typeToDeserialize;
		}
 
		return null;
	}
}
