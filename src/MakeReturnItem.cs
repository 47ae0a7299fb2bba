/*
 * On start, joins each configured item ID and count into "id:count," text, encrypts it with
 * Helper.Encrypt, and writes it to a file named m_UserID plus ".dat". It then decrypts the result
 * and logs it.
 */
using System;
using UnityEngine;
using System.IO;

public class MakeReturnItem : MonoBehaviour {
	
	[Serializable]
	public class DatElement
	{
		public GameItem.eID m_ItemID;	//!< @brief IDを入れてください
		public int m_Num;		//!< @brief 所持数を入れてください
	
	};
	
	public string m_UserID;
	public DatElement[] m_OutputData;
	
	void Start () {
		
		// ファイル生成
		StreamWriter writer = new StreamWriter( m_UserID + ".dat",false );
		string  datStr = string.Empty;
		
		
		foreach( DatElement datEle in m_OutputData )
		{
			// Two entries (3, 5) and (7, 1) give "3:5,7:1,", with a trailing comma.
			datStr += (int)datEle.m_ItemID + ":" + datEle.m_Num +",";
		}
				
		//暗号化する
		string enStr = Helper.Encrypt( datStr );
		writer.Write(enStr);
		writer.Close ();
		
		
		//暗号化チェック
		string deStr = Helper.Decrypt( enStr );
		Debug.Log(deStr);
		
	}
	
	
}
